/*
 * Extends PivotViewDefn with one optional trellis view type. That field is written ahead of the
 * pivot fields and read back from the same position, and the static constructor registers the
 * server-side alias.
 */
namespace oracle.bi.ui.cs.svs.metadata.pivot {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A trellis view defn
     */
    public class TrellisViewDefn : PivotViewDefn, ITrellisView
    {
        private TrellisViewDefn__TrellisViewType? viewType;

        public TrellisViewDefn__TrellisViewType? ViewType
        {
            get
            {
                return this.viewType;
            }
            set
            {
                this.viewType = value;
            }
        }

        /// <summary>
        /// If the serializer returns null here, the nullable cast keeps viewType null rather than
        /// turning it into a member of the enum.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            viewType = (TrellisViewDefn__TrellisViewType?)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, viewType);
            base.WriteExternal(output);
            return;
        }

        static TrellisViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.pivot.TrellisViewDefn", "oracle.bi.ui.cs.svs.metadata.pivot.TrellisViewDefn");
        }
    }
}
