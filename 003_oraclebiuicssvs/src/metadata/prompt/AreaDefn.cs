/*
 * Holds five strings for one area (column, coords, shape, title and value) and transfers each of
 * them through CSSerializer ahead of the AbstractXMLizable fields. ReadExternal and WriteExternal
 * use the same field order, and the static constructor registers the server-side alias. The
 * properties store and return values with no checks.
 */
namespace oracle.bi.ui.cs.svs.metadata.prompt {
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class An area defn
     */
    public class AreaDefn : AbstractXMLizable
    {
        private string column;
        private string coords;
        private string shape;
        private string title;
        private string value;

        public string Column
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

        public string Coords
        {
            get
            {
                return this.coords;
            }
            set
            {
                this.coords = value;
            }
        }

        public string Shape
        {
            get
            {
                return this.shape;
            }
            set
            {
                this.shape = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The field is also named value, so inside this setter only the this. prefix tells
                // it apart from the parameter. Without the prefix the parameter would be assigned
                // to itself and the field would never change.
                this.value = value;
            }
        }

        /// <summary>
        /// All five fields are read as objects and cast to string, in the order column, coords,
        /// shape, title, value. Because they share one type, a reordering would raise no error but
        /// would silently swap contents; for example, a title could land in shape.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            column = (string)CSSerializer.ReadObject(input);
            coords = (string)CSSerializer.ReadObject(input);
            shape = (string)CSSerializer.ReadObject(input);
            title = (string)CSSerializer.ReadObject(input);
            value = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, column);
            CSSerializer.WriteObject(output, coords);
            CSSerializer.WriteObject(output, shape);
            CSSerializer.WriteObject(output, title);
            CSSerializer.WriteObject(output, value);
            base.WriteExternal(output);
            return;
        }

        static AreaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.AreaDefn", "oracle.bi.ui.cs.svs.metadata.prompt.AreaDefn");
        }
    }
}
