/*
 * Adds a column slice number, a row slice number and a link to a LogicalCubeDataModel on top of
 * the shared cube indexes. The three fields are written first, then LogicalCubeDataModelBase's
 * fields, then DataModel's. Reading consumes them in that order.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class LogicalDPCubeDataModel : LogicalCubeDataModelBase
    {
        private int colSlice;
        private int rowSlice;
        /// <summary>
        /// Typed as LogicalCubeDataModel, whose dataPointMap can itself hold LogicalDPCubeDataModel
        /// entries. Writing one model can therefore lead into writing the other.
        /// </summary>
        private LogicalCubeDataModel superModel;

        /// <returns> The colSlice
        /// </returns>
        public int ColSlice
        {
            get
            {
                return colSlice;
            }
            set
            {
                colSlice = value;
            }
        }
        /// <returns> The rowSlice
        /// </returns>
        public int RowSlice
        {
            get
            {
                return rowSlice;
            }
            set
            {
                rowSlice = value;
            }
        }
        /// <returns> The superModel
        /// </returns>
        public LogicalCubeDataModel SuperModel
        {
            get
            {
                return superModel;
            }
            set
            {
                superModel = value;
            }
        }


        static LogicalDPCubeDataModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.LogicalDPCubeDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.LogicalDPCubeDataModel");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The two slice values are read as raw ints with no range check, before the object
            // that follows them.
            colSlice = input.ReadInt();
            rowSlice = input.ReadInt();
            superModel = (LogicalCubeDataModel) CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(colSlice);
            output.WriteInt(rowSlice);
            CSSerializer.WriteObject(output, superModel);
            base.WriteExternal(output);
        }
    }
}
