/*
 * Extends the cube model with two cell maps keyed by CompositeKey and carries them over AMF. Read
 * and write handle these two maps first and then defer to CubeDataModel, so in the stream they
 * come before every base field. The static constructor registers the server aliases for this class
 * and for CompositeKey.
 */
#region namespaces
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.common;
using System.Diagnostics.CodeAnalysis;
using oracle.bi.ui.cs.fwk.service;
#endregion

namespace oracle.bi.ui.cs.svs.datamodel
{
	/**
	 * Analytical Dense Data Model for a cube event
	 */
	public class CubeDataModelDense : CubeDataModel {

        #region properties

        /// <summary>
        /// Each key maps straight to a single value, unlike the sparse model, which maps each key
        /// to a further dictionary.
        /// </summary>
        public Dictionary<CompositeKey, object> CenterData { get; set; }
        public Dictionary<CompositeKey, object> CenterDataPropEnum { get; set; }

        #endregion

        #region interface methods

        public override void ReadExternal(AMFObjectInput input)
        {
            // These two maps must be read in the same order WriteExternal writes them.
            CenterData = (Dictionary<CompositeKey, object>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, object>));
            CenterDataPropEnum = (Dictionary<CompositeKey, object>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, object>));
			
			base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, CenterData);
            CSSerializer.WriteObject(output, CenterDataPropEnum);

			base.WriteExternal(output);
        }

        // Note: Why map java/soe classes to different client classes?
        // Interface here cannot be annotated with Serializable metadata and
        // it doesn't work that way in AMF either.
        static CubeDataModelDense()
        {
            // Without this alias an incoming dense model would not map to this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.CubeDataModelDenseImpl",
                                               "oracle.bi.ui.cs.svs.datamodel.CubeDataModelDense");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey",
                                               "oracle.bi.ui.cs.fwk.common.CompositeKey");
        }

        #endregion interface methods

    }
}
