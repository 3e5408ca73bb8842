/*
 * Describes a view selector: a list of selectable view items and a caption, serialized before the
 * ViewDefn base data. ReadExternal reads the list with its generic type supplied, then the
 * caption, then the base fields, mirroring WriteExternal. The static constructor also registers
 * the alias for the item type, so it is in place whenever this class is used.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewSelectorDefn : ViewDefn
    {
        private List<ViewSelectorDefn__ViewSelectorViewItem> viewList;
        private ViewSelectorDefn__ViewSelectorCaption viewSelectorCaption;
        public List<ViewSelectorDefn__ViewSelectorViewItem> ViewList
        {
            get
            {
                return this.viewList;
            }
            set
            {
                this.viewList = value;
            }
        }
        public ViewSelectorDefn__ViewSelectorCaption ViewSelectorCaption
        {
            get
            {
                return this.viewSelectorCaption;
            }
            set
            {
                this.viewSelectorCaption = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            // Passing the closed list type lets the typed list be built and cast directly; a null
            // result leaves ViewList null.
            this.viewList = (List<ViewSelectorDefn__ViewSelectorViewItem>)((object)CSSerializer.ReadGenericObject(input, typeof(List<ViewSelectorDefn__ViewSelectorViewItem>), new double[0]));
            this.viewSelectorCaption = (ViewSelectorDefn__ViewSelectorCaption)((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.viewList, new double[0]);
            CSSerializer.WriteObject(output, this.viewSelectorCaption, new double[0]);
            // Base ViewDefn data goes last, after the list and caption, the same position
            // ReadExternal expects it.
            base.WriteExternal(output);
        }
        static ViewSelectorDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewSelectorDefn", "oracle.bi.ui.cs.svs.metadata.ViewSelectorDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewSelectorDefn$ViewSelectorViewItem", "oracle.bi.ui.cs.svs.metadata.ViewSelectorDefn__ViewSelectorViewItem");
        }
    }
}
