/*
 * Places a view definition on a layout grid using four integers (column, depth, extent and row)
 * plus the ViewDefn itself. Unlike the other metadata classes here, it implements IExternalizable
 * directly, so its stream carries no base class data. The stream is four ints followed by one
 * object, read and written in the same order. Both methods are virtual, so a subclass can extend
 * the stream.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewLayoutDefn : IExternalizable
    {
        /// <summary>
        /// The four ints default to 0 when not set or read, and no range is checked here.
        /// </summary>
        private int column;
        private int depth;
        private int extent;
        private int row;
        private ViewDefn viewDefn;
        public int Column
        {
            get
            {
                return this.column;
            }
            set
            {
                this.column = value;
            }
        }
        public int Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }
        public int Extent
        {
            get
            {
                return this.extent;
            }
            set
            {
                this.extent = value;
            }
        }
        public int Row
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = value;
            }
        }
        public ViewDefn ViewDefn
        {
            get
            {
                return this.viewDefn;
            }
            set
            {
                this.viewDefn = value;
            }
        }
        public virtual void ReadExternal(AMFObjectInput input)
        {
            this.column = input.ReadInt(new double[0]);
            this.depth = input.ReadInt(new double[0]);
            this.extent = input.ReadInt(new double[0]);
            this.row = input.ReadInt(new double[0]);
            // The cast accepts any ViewDefn subclass, such as ViewRefDefn or ViewSelectorDefn,
            // keeps a null read as null, and throws if the object read is not a ViewDefn.
            this.viewDefn = (ViewDefn)((object)CSSerializer.ReadObject(input, new double[0]));
        }
        public virtual void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(this.column, new double[0]);
            output.WriteInt(this.depth, new double[0]);
            output.WriteInt(this.extent, new double[0]);
            output.WriteInt(this.row, new double[0]);
            CSSerializer.WriteObject(output, this.viewDefn, new double[0]);
        }
        static ViewLayoutDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewLayoutDefn", "oracle.bi.ui.cs.svs.metadata.ViewLayoutDefn");
        }
    }
}
