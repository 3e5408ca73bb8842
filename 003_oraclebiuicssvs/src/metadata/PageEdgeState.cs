/*
 * Holds the state of a page edge as one QDR plus a list of selection groups, and transfers both
 * over AMF ahead of the AbstractXMLizable fields. The static constructor registers two aliases,
 * one for this class and one for SelectionGroup. The alias for the list's element type is
 * therefore in place once this type has been initialized.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.model;

    /**
     * @class A page edge state
     */
    public class PageEdgeState : AbstractXMLizable
    {
        private QDR qdr;
        private List<SelectionGroup> selectionGroups;

        public QDR Qdr
        {
            get
            {
                return this.qdr;
            }
            set
            {
                this.qdr = value;
            }
        }

        public List<SelectionGroup> SelectionGroups
        {
            get
            {
                return this.selectionGroups;
            }
            set
            {
                this.selectionGroups = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // qdr is read before selectionGroups to match WriteExternal. The list is read with
            // ReadGenericObject given the closed List<SelectionGroup> type, unlike qdr, which uses
            // ReadObject and a cast.
            qdr = (QDR)CSSerializer.ReadObject(input);
            selectionGroups = (List<SelectionGroup>)CSSerializer.ReadGenericObject(input, typeof(List<SelectionGroup>));
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, qdr);
            CSSerializer.WriteObject(output, selectionGroups);
            base.WriteExternal(output);
            return;
        }

        static PageEdgeState()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.PageEdgeState", "oracle.bi.ui.cs.svs.metadata.PageEdgeState");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionGroup", "oracle.bi.ui.cs.svs.metadata.SelectionGroup");
        }
    }
}
