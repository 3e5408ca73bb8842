/*
 * Carries the settings of one page header or footer, two flags and a list of zones, and moves them
 * through an AMF stream. ReadExternal takes the values in exactly the order WriteExternal puts
 * them out, then hands the rest of the stream to the base class. Any field added to one method
 * must be added at the same place in the other. The static constructor registers name aliases for
 * this class and for its zone class.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewContainerDefn__PageHeaderFooter : AbstractXMLizable
    {
        private bool show;
        private bool showOnDashboard;
        private List<ViewContainerDefn__PageHeaderFooterZone> zones;
        public bool Show
        {
            get
            {
                return this.show;
            }
            set
            {
                this.show = value;
            }
        }
        public bool ShowOnDashboard
        {
            get
            {
                return this.showOnDashboard;
            }
            set
            {
                this.showOnDashboard = value;
            }
        }
        public List<ViewContainerDefn__PageHeaderFooterZone> Zones
        {
            get
            {
                return this.zones;
            }
            set
            {
                this.zones = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.show = input.ReadBoolean(new double[0]);
            this.showOnDashboard = input.ReadBoolean(new double[0]);
            // The closed generic list type is passed in, so the result can be cast straight to the
            // typed list; if the read yields null, the cast keeps it null, so Zones can be null
            // after reading.
            this.zones = (List<ViewContainerDefn__PageHeaderFooterZone>)((object)CSSerializer.ReadGenericObject(input, typeof(List<ViewContainerDefn__PageHeaderFooterZone>), new double[0]));
            // Own fields come first in the stream and base fields last, matching WriteExternal.
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(this.show, new double[0]);
            output.WriteBoolean(this.showOnDashboard, new double[0]);
            CSSerializer.WriteObject(output, this.zones, new double[0]);
            base.WriteExternal(output);
        }
        static ViewContainerDefn__PageHeaderFooter()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewContainerDefn$PageHeaderFooter", "oracle.bi.ui.cs.svs.metadata.ViewContainerDefn__PageHeaderFooter");
            // Registering the zone alias here as well puts it in place as soon as this class is
            // first used, whether or not the zone class's own static constructor has run yet.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewContainerDefn$PageHeaderFooterZone", "oracle.bi.ui.cs.svs.metadata.ViewContainerDefn__PageHeaderFooterZone");
        }
    }
}
