/*
 * Holds one zone of a page header or footer (a caption, a display format and an optional position)
 * and serializes them over AMF. All three values go through CSSerializer as objects, so each can
 * travel as null. ReadExternal expects them in the same order WriteExternal writes them, ahead of
 * the base class's data.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewContainerDefn__PageHeaderFooterZone : AbstractXMLizable
    {
        private Caption caption;
        private DisplayFormat displayFormat;
        /// <summary>
        /// Null means no position was set; the field starts null and stays so unless it is set or
        /// read.
        /// </summary>
        private ViewContainerDefn__PageHeaderFooterZone__Position? position = null;
        public Caption Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }
        public DisplayFormat DisplayFormat
        {
            get
            {
                return this.displayFormat;
            }
            set
            {
                this.displayFormat = value;
            }
        }
        public ViewContainerDefn__PageHeaderFooterZone__Position? Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.caption = (Caption)((object)CSSerializer.ReadObject(input, new double[0]));
            this.displayFormat = (DisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            // The boxed value is unboxed to the nullable enum: a null read gives a null Position,
            // while an object of any type other than the enum throws InvalidCastException.
            this.position = (ViewContainerDefn__PageHeaderFooterZone__Position? )((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.caption, new double[0]);
            CSSerializer.WriteObject(output, this.displayFormat, new double[0]);
            CSSerializer.WriteObject(output, this.position, new double[0]);
            base.WriteExternal(output);
        }
        static ViewContainerDefn__PageHeaderFooterZone()
        {
            // The alias is registered in the static constructor, so it is in place before the
            // first instance is made or any static member is touched.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewContainerDefn$PageHeaderFooterZone", "oracle.bi.ui.cs.svs.metadata.ViewContainerDefn__PageHeaderFooterZone");
        }
    }
}
