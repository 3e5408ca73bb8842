/*
 * Extends the cube model with two nested cell maps, where each CompositeKey leads to its own
 * dictionary of values, and carries them over AMF. Read and write handle these two maps first and
 * then defer to CubeDataModel, so in the stream they precede all base fields. The static
 * constructor registers the server aliases for this class and for CompositeKey.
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
     * Analytical Sparse Data Model for a cube event
     */
    public class CubeDataModelSparse : CubeDataModel
    {

        #region properties

        public Dictionary<CompositeKey, Dictionary<string, object>> CenterData { get; set; }
        /// <summary>
        /// Same key type as CenterData, but each inner dictionary is keyed by the CellProperty type
        /// instead of by string.
        /// </summary>
        public Dictionary<CompositeKey, Dictionary<CellProperty, object>> CenterDataPropEnum { get; set; }

        #endregion

        #region interface methods

        /// <summary>
        /// Reads the two maps in the order WriteExternal writes them, then the base fields.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {      
            CenterData = (Dictionary<CompositeKey, Dictionary<string, object>>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, Dictionary<string, object>>));
            CenterDataPropEnum = (Dictionary<CompositeKey, Dictionary<CellProperty, object>>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, Dictionary<CellProperty, object>>));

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
        static CubeDataModelSparse()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.CubeDataModelSparseImpl",
                                               "oracle.bi.ui.cs.svs.datamodel.CubeDataModelSparse");
            // The dense model registers this alias too; registering it here as well means the key
            // type is mapped whichever of the two classes is used first.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey",
                                               "oracle.bi.ui.cs.fwk.common.CompositeKey");
        }

        #endregion interface methods

    }
}
