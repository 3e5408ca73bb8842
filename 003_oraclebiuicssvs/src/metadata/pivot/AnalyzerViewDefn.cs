/*
 * Extends the pivot view with a logical edge, a list of meas splice column ids and an optional
 * meas splice target edge. It transfers the three over AMF ahead of the PivotViewDefn fields.
 * Reading and writing use the same order: logicalEdge, measSpliceColumnIds, then
 * measSpliceTargetEdge. The static constructor registers the server-side alias.
 */
namespace oracle.bi.ui.cs.svs.metadata.pivot {
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.table;
    using oracle.bi.ui.cs.svs.model;

    /**
     * @class An analyzer view defn
     */
    public class AnalyzerViewDefn : PivotViewDefn
    {
        private EdgeDefn logicalEdge;
        private List<string> measSpliceColumnIds;
        /// <summary>
        /// Nullable, so an unset target edge stays distinct from every EdgeType value, and a null
        /// from the serializer casts to null in ReadExternal instead of throwing.
        /// </summary>
        private EdgeType? measSpliceTargetEdge;

        public EdgeDefn LogicalEdge
        {
            get
            {
                return this.logicalEdge;
            }
            set
            {
                this.logicalEdge = value;
            }
        }

        public List<string> MeasSpliceColumnIds
        {
            get
            {
                return this.measSpliceColumnIds;
            }
            set
            {
                this.measSpliceColumnIds = value;
            }
        }

        public EdgeType? MeasSpliceTargetEdge
        {
            get
            {
                return this.measSpliceTargetEdge;
            }
            set
            {
                this.measSpliceTargetEdge = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            logicalEdge = (EdgeDefn)CSSerializer.ReadObject(input);
            // Read with ReadGenericObject and the closed List<string> type, while the other two
            // fields use ReadObject with a cast.
            measSpliceColumnIds = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>));
            measSpliceTargetEdge = (EdgeType?)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, logicalEdge);
            CSSerializer.WriteObject(output, measSpliceColumnIds);
            CSSerializer.WriteObject(output, measSpliceTargetEdge);
            base.WriteExternal(output);
            return;
        }

        static AnalyzerViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.pivot.AnalyzerViewDefn", "oracle.bi.ui.cs.svs.metadata.pivot.AnalyzerViewDefn");
        }
    }
}
