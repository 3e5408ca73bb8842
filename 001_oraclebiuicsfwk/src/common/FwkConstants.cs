/*
 * Gathers package roots, assembly names, a client version and an error code as static readonly
 * values in an internal class, so only this assembly can see them.
 */
using System;

namespace oracle.bi.ui.cs.fwk.common
{
    class FwkConstants
    {
        /// <summary>
        /// Because these are static readonly rather than const, their values are read at run time
        /// instead of being copied into callers when they are compiled.
        /// </summary>
        public static readonly String NANSERVER_PKG_ROOT = "oracle.bi.nanserver";
        public static readonly String CS_PKG_ROOT = "oracle.bi.ui.cs";
        public static readonly String CS_FWK_PKG_ROOT = "oracle.bi.ui.cs.fwk";
        public static readonly String CS_SVS_PKG_ROOT = "oracle.bi.ui.cs.svs";
        public static readonly String CS_UTEST_PKG_ROOT = "oracle.bi.ui.cs.unittest";

        public static readonly String FWK_ASSEMBLY_NAME = "bifwk";
        public static readonly String SVS_ASSEMBLY_NAME = "bisvs";
        public static readonly String UTEST_ASSEMBLY_NAME = "biunittest";

        public static readonly String INNER_CLS_SUBST = "__";

        public static readonly String CLIENT_VERSION_STRING = "4.2";

        public static readonly double DEFAULT_VERSION = 1.0;

        public static readonly String ERROR_CODE_CONN_FAILED = "OBI-00002";

        public string GetClientVersion()
        {
            return FwkConstants.CLIENT_VERSION_STRING;
        }
    }
}
