/*
 * Extends the shared logical cube indexes with a map from CompositeKey to a jagged array of
 * logical cube models, plus a reference to a CubeDataModel. These two fields go on the wire first,
 * then LogicalCubeDataModelBase's indexes, then DataModel's fields. Read and write keep that
 * order.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class LogicalCubeDataModel : LogicalCubeDataModelBase
    {
        /// <summary>
        /// Each key gives an array of arrays, so the inner arrays may differ in length. Entries can
        /// be any ILogicalCubeDataModel, including LogicalDPCubeDataModel instances.
        /// </summary>
        private Dictionary<CompositeKey, ILogicalCubeDataModel[][]> dataPointMap;
        private CubeDataModel masterModel;

        /// <returns> The dataPointMap
        /// </returns>
        public Dictionary<CompositeKey, ILogicalCubeDataModel[][]> DataPointMap
        {
            get
            {
                return dataPointMap;
            }
            set
            {
                dataPointMap = value;
            }
        }
        /// <returns> The masterModel
        /// </returns>
        public CubeDataModel MasterModel
        {
            get
            {
                return masterModel;
            }
            set
            {
                masterModel = value;
            }
        }


        static LogicalCubeDataModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.LogicalCubeDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.LogicalCubeDataModel");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey", "oracle.bi.ui.cs.fwk.common.CompositeKey");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            dataPointMap = (Dictionary<CompositeKey, ILogicalCubeDataModel[][]>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, ILogicalCubeDataModel[][]>));
            // A null or a CubeDataModel is accepted here. Any other type in this position throws
            // on the cast.
            masterModel = (CubeDataModel) CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, dataPointMap);
            CSSerializer.WriteObject(output, masterModel);
            base.WriteExternal(output);
        }
    }
}
