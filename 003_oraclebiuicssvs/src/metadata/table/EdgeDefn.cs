/*
 * Models one edge of a table layout: its layers, grand-total displays, display format, sort order,
 * edge type and several optional section flags. Apart from the alias registration and the two
 * externalization hooks, the class is a set of plain properties. WriteExternal streams the ten
 * fields in declaration order, which is alphabetical by field name, and then lets
 * AbstractXMLizable2 write its part. ReadExternal consumes the same sequence and then calls the
 * base. Layers and grand totals are held as lists of interfaces, and the static constructor pairs
 * the server's element names with those interfaces.
 */
namespace oracle.bi.ui.cs.svs.metadata.table
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.svs.model;
    using System;
    using System.Collections.Generic;
    
    public class EdgeDefn : AbstractXMLizable2, IEdgeBase, IExternalizable
    {
        /// <summary>
        /// The flags are bool?, so each can be unset as well as true or false; callers must handle
        /// null rather than assume a default.
        /// </summary>
        private System.Nullable<bool> dependent;
        private oracle.bi.ui.cs.svs.metadata.format.DisplayFormat displayFormat;
        private List<IDisplayGrandTotal> displayGrandTotals;
        private List<ILayerBase> layers;
        /// <summary>
        /// Section headings and page breaks use nested enum types whose names carry a double
        /// underscore; null means no value is set.
        /// </summary>
        private System.Nullable<EdgeDefn__SectionHeadingsType> sectionHeadings;
        private System.Nullable<EdgeDefn__PageBreakType> sectionPageBreak;
        private System.Nullable<bool> sectionShowBlankRows;
        private System.Nullable<bool> showColumnHeader;
        private ColumnOrder sortOrder;
        private System.Nullable<EdgeType> type;

        /// <summary>
        /// Runs once, before the first instance is made or a static member is used, so the three
        /// aliases exist only after the type has been touched. The two interface aliases pair the
        /// server's DisplayGrandTotal and LayerBase names with IDisplayGrandTotal and ILayerBase.
        /// </summary>
        static EdgeDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.EdgeDefn", "oracle.bi.ui.cs.svs.metadata.table.EdgeDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.DisplayGrandTotal", "oracle.bi.ui.cs.svs.metadata.table.IDisplayGrandTotal");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.LayerBase", "oracle.bi.ui.cs.svs.metadata.table.ILayerBase");
        }

        public EdgeDefn()
        {
        }

        /// <summary>
        /// Reads exactly ten values and only then the base part. A mismatch in count or order with
        /// WriteExternal shifts every later read onto the wrong value, which can end in an
        /// InvalidCastException.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.dependent = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.displayFormat = (oracle.bi.ui.cs.svs.metadata.format.DisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            // Lists go through ReadGenericObject with the closed List type passed in, while scalar
            // and object fields use ReadObject and a cast.
            this.displayGrandTotals = (List<IDisplayGrandTotal>)CSSerializer.ReadGenericObject(input, typeof(List<IDisplayGrandTotal>), new double[0]);
            this.layers = (List<ILayerBase>)CSSerializer.ReadGenericObject(input, typeof(List<ILayerBase>), new double[0]);
            this.sectionHeadings = (System.Nullable<EdgeDefn__SectionHeadingsType>)CSSerializer.ReadObject(input, new double[0]);
            this.sectionPageBreak = (System.Nullable<EdgeDefn__PageBreakType>)CSSerializer.ReadObject(input, new double[0]);
            this.sectionShowBlankRows = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.showColumnHeader = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.sortOrder = (ColumnOrder)CSSerializer.ReadObject(input, new double[0]);
            this.type = (System.Nullable<EdgeType>)CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        /// <summary>
        /// Field order here and in ReadExternal must be changed together; null fields are passed to
        /// WriteObject as they stand.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.dependent, new double[0]);
            CSSerializer.WriteObject(output, this.displayFormat, new double[0]);
            CSSerializer.WriteObject(output, this.displayGrandTotals, new double[0]);
            CSSerializer.WriteObject(output, this.layers, new double[0]);
            CSSerializer.WriteObject(output, this.sectionHeadings, new double[0]);
            CSSerializer.WriteObject(output, this.sectionPageBreak, new double[0]);
            CSSerializer.WriteObject(output, this.sectionShowBlankRows, new double[0]);
            CSSerializer.WriteObject(output, this.showColumnHeader, new double[0]);
            CSSerializer.WriteObject(output, this.sortOrder, new double[0]);
            CSSerializer.WriteObject(output, this.type, new double[0]);
            base.WriteExternal(output);
        }

        public System.Nullable<bool> Dependent
        {
            get
            {
                return this.dependent;
            }
            set
            {
                this.dependent = value;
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
        /// <summary>
        /// The getter returns the held list itself, so changes made through it alter this edge's
        /// state and what WriteExternal later sends.
        /// </summary>
        public List<IDisplayGrandTotal> DisplayGrandTotals
        {
            get
            {
                return this.displayGrandTotals;
            }
            set
            {
                this.displayGrandTotals = value;
            }
        }
        public List<ILayerBase> Layers
        {
            get
            {
                return this.layers;
            }
            set
            {
                this.layers = value;
            }
        }
        public System.Nullable<EdgeDefn__SectionHeadingsType> SectionHeadings
        {
            get
            {
                return this.sectionHeadings;
            }
            set
            {
                this.sectionHeadings = value;
            }
        }
        public System.Nullable<EdgeDefn__PageBreakType> SectionPageBreak
        {
            get
            {
                return this.sectionPageBreak;
            }
            set
            {
                this.sectionPageBreak = value;
            }
        }
        public System.Nullable<bool> SectionShowBlankRows
        {
            get
            {
                return this.sectionShowBlankRows;
            }
            set
            {
                this.sectionShowBlankRows = value;
            }
        }
        public System.Nullable<bool> ShowColumnHeader
        {
            get
            {
                return this.showColumnHeader;
            }
            set
            {
                this.showColumnHeader = value;
            }
        }
        /// <summary>
        /// Read with a plain reference cast, so a null in the stream leaves SortOrder null.
        /// </summary>
        public ColumnOrder SortOrder
        {
            get
            {
                return this.sortOrder;
            }
            set
            {
                this.sortOrder = value;
            }
        }
        public System.Nullable<EdgeType> Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
