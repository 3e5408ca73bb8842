/*
 * Groups the page settings of a view container: a margins flag, orientation, page size and print
 * rows as strings, and a header and a footer that are each a ViewContainerDefn__PageHeaderFooter.
 * ReadExternal and WriteExternal walk the same six fields in the same order and end with the base
 * class. The header and footer are therefore nested and serialized by their own methods in the
 * middle of this object's stream. Only the margins flag is written as a raw boolean; the other
 * five go through CSSerializer and so can be null.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewContainerDefn__PageProps : AbstractXMLizable
    {
        private bool disableMargins;
        /// <summary>
        /// Orientation, page size and print rows are kept as free strings; nothing here checks
        /// their values.
        /// </summary>
        private string orientation;
        private ViewContainerDefn__PageHeaderFooter pageFooter;
        private ViewContainerDefn__PageHeaderFooter pageHeader;
        private string pageSize;
        private string printRows;
        public bool DisableMargins
        {
            get
            {
                return this.disableMargins;
            }
            set
            {
                this.disableMargins = value;
            }
        }
        public string Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                this.orientation = value;
            }
        }
        public ViewContainerDefn__PageHeaderFooter PageFooter
        {
            get
            {
                return this.pageFooter;
            }
            set
            {
                this.pageFooter = value;
            }
        }
        public ViewContainerDefn__PageHeaderFooter PageHeader
        {
            get
            {
                return this.pageHeader;
            }
            set
            {
                this.pageHeader = value;
            }
        }
        public string PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
            }
        }
        public string PrintRows
        {
            get
            {
                return this.printRows;
            }
            set
            {
                this.printRows = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.disableMargins = input.ReadBoolean(new double[0]);
            this.orientation = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            // Footer comes before header in the stream, following the alphabetical field order.
            // Swapping these two lines without also swapping them in WriteExternal would put a
            // footer into PageHeader.
            this.pageFooter = (ViewContainerDefn__PageHeaderFooter)((object)CSSerializer.ReadObject(input, new double[0]));
            this.pageHeader = (ViewContainerDefn__PageHeaderFooter)((object)CSSerializer.ReadObject(input, new double[0]));
            this.pageSize = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            this.printRows = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            // The flag is written directly rather than through CSSerializer, so it has no null
            // form and always takes its place in the stream.
            output.WriteBoolean(this.disableMargins, new double[0]);
            CSSerializer.WriteObject(output, this.orientation, new double[0]);
            CSSerializer.WriteObject(output, this.pageFooter, new double[0]);
            CSSerializer.WriteObject(output, this.pageHeader, new double[0]);
            CSSerializer.WriteObject(output, this.pageSize, new double[0]);
            CSSerializer.WriteObject(output, this.printRows, new double[0]);
            base.WriteExternal(output);
        }
        static ViewContainerDefn__PageProps()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewContainerDefn$PageProps", "oracle.bi.ui.cs.svs.metadata.ViewContainerDefn__PageProps");
        }
    }
}
