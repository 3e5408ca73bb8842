/*
 * Describes one layer of a table edge: the column it is bound to, its levels, header and member
 * caption formats, drill state, aggregation rule and a set of optional layout flags. WriteExternal
 * sends seventeen fields in declaration order and then the AbstractXMLizable part. ReadExternal
 * reads the same seventeen in the same order before calling the base. Fifteen of them go through
 * CSSerializer as objects. The two plain bool fields use the stream's own ReadBoolean and
 * WriteBoolean, so their position in the sequence is fixed the same way, but they can never be
 * null.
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
    
    public class LayerDefn : AbstractXMLizable, ILayerBase, IExternalizable
    {
        /// <summary>
        /// Null means no rule is set for this layer, kept distinct from every AggregationRule
        /// value.
        /// </summary>
        private System.Nullable<AggregationRule> aggRule;
        /// <summary>
        /// Held as a string exactly as received; nothing here checks it against any column.
        /// </summary>
        private string columnID;
        private DrillState drillState;
        private string duplicateId;
        private oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat headerFormat;
        /// <summary>
        /// These nullable flags have three states; null stays null in this class and is passed to
        /// WriteObject unchanged.
        /// </summary>
        private System.Nullable<bool> hideDetails;
        private System.Nullable<bool> insertPageBreak;
        /// <summary>
        /// Unlike the neighbouring flags these are plain bool, so a freshly constructed layer
        /// reports false for both until ReadExternal or a setter changes them.
        /// </summary>
        private bool isHierarchicalColumn;
        private bool isMeasureColumn;
        /// <summary>
        /// Element types are known only through ILevelBase; the static constructor pairs the
        /// server's LevelBase name with that interface.
        /// </summary>
        private List<ILevelBase> levels;
        private oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat memberFormat;
        private System.Nullable<bool> newDropDown;
        private System.Nullable<bool> newRow;
        private System.Nullable<bool> running;
        private System.Nullable<bool> showOnce;
        private System.Nullable<LayerDefn__LayerDefnType> type;
        private System.Nullable<LayerDefn__VisibilityType> visibility;

        /// <summary>
        /// Registers the layer's own name and the LevelBase to ILevelBase pairing once, before the
        /// first instance or static use of LayerDefn.
        /// </summary>
        static LayerDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.LayerDefn", "oracle.bi.ui.cs.svs.metadata.table.LayerDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.LevelBase", "oracle.bi.ui.cs.svs.metadata.table.ILevelBase");
        }

        public LayerDefn()
        {
        }

        /// <summary>
        /// Order defines the format: each value is taken from the stream at the position
        /// WriteExternal gave it. Inserting, removing or reordering a line here without the same
        /// change in WriteExternal misaligns every following read.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.aggRule = (System.Nullable<AggregationRule>)CSSerializer.ReadObject(input, new double[0]);
            this.columnID = (string)CSSerializer.ReadObject(input, new double[0]);
            // Reference casts such as DrillState and CaptionDisplayFormat turn a null into null,
            // but throw InvalidCastException on an object of another type, leaving the later
            // fields unassigned.
            this.drillState = (DrillState)CSSerializer.ReadObject(input, new double[0]);
            this.duplicateId = (string)CSSerializer.ReadObject(input, new double[0]);
            this.headerFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            this.hideDetails = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.insertPageBreak = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            // The two bools are read raw rather than through CSSerializer, matching
            // WriteExternal's WriteBoolean calls; switching either side alone to the CSSerializer
            // path would break that pairing.
            this.isHierarchicalColumn = input.ReadBoolean(new double[0]);
            this.isMeasureColumn = input.ReadBoolean(new double[0]);
            // Levels comes back through ReadGenericObject, which receives the closed
            // List<ILevelBase> type.
            this.levels = (List<ILevelBase>)CSSerializer.ReadGenericObject(input, typeof(List<ILevelBase>), new double[0]);
            this.memberFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            this.newDropDown = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.newRow = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.running = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.showOnce = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            this.type = (System.Nullable<LayerDefn__LayerDefnType>)CSSerializer.ReadObject(input, new double[0]);
            this.visibility = (System.Nullable<LayerDefn__VisibilityType>)CSSerializer.ReadObject(input, new double[0]);
            // The base part is read last because WriteExternal writes it last.
            base.ReadExternal(input);
        }

        /// <summary>
        /// Writes the seventeen fields in declaration order and then the base part; null references
        /// and unset nullable flags are handed to WriteObject unchanged.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.aggRule, new double[0]);
            CSSerializer.WriteObject(output, this.columnID, new double[0]);
            CSSerializer.WriteObject(output, this.drillState, new double[0]);
            CSSerializer.WriteObject(output, this.duplicateId, new double[0]);
            CSSerializer.WriteObject(output, this.headerFormat, new double[0]);
            CSSerializer.WriteObject(output, this.hideDetails, new double[0]);
            CSSerializer.WriteObject(output, this.insertPageBreak, new double[0]);
            // Written with the stream's own boolean call; a plain bool has no null state, so false
            // is sent when the flag was never set.
            output.WriteBoolean(this.isHierarchicalColumn, new double[0]);
            output.WriteBoolean(this.isMeasureColumn, new double[0]);
            CSSerializer.WriteObject(output, this.levels, new double[0]);
            CSSerializer.WriteObject(output, this.memberFormat, new double[0]);
            CSSerializer.WriteObject(output, this.newDropDown, new double[0]);
            CSSerializer.WriteObject(output, this.newRow, new double[0]);
            CSSerializer.WriteObject(output, this.running, new double[0]);
            CSSerializer.WriteObject(output, this.showOnce, new double[0]);
            CSSerializer.WriteObject(output, this.type, new double[0]);
            CSSerializer.WriteObject(output, this.visibility, new double[0]);
            base.WriteExternal(output);
        }

        public System.Nullable<AggregationRule> AggRule
        {
            get
            {
                return this.aggRule;
            }
            set
            {
                this.aggRule = value;
            }
        }
        public string ColumnID
        {
            get
            {
                return this.columnID;
            }
            set
            {
                this.columnID = value;
            }
        }
        public DrillState DrillState
        {
            get
            {
                return this.drillState;
            }
            set
            {
                this.drillState = value;
            }
        }
        public string DuplicateId
        {
            get
            {
                return this.duplicateId;
            }
            set
            {
                this.duplicateId = value;
            }
        }
        public CaptionDisplayFormat HeaderFormat
        {
            get
            {
                return this.headerFormat;
            }
            set
            {
                this.headerFormat = value;
            }
        }
        public System.Nullable<bool> HideDetails
        {
            get
            {
                return this.hideDetails;
            }
            set
            {
                this.hideDetails = value;
            }
        }
        public System.Nullable<bool> InsertPageBreak
        {
            get
            {
                return this.insertPageBreak;
            }
            set
            {
                this.insertPageBreak = value;
            }
        }
        public bool IsHierarchicalColumn
        {
            get
            {
                return this.isHierarchicalColumn;
            }
            set
            {
                this.isHierarchicalColumn = value;
            }
        }
        public bool IsMeasureColumn
        {
            get
            {
                return this.isMeasureColumn;
            }
            set
            {
                this.isMeasureColumn = value;
            }
        }
        /// <summary>
        /// Returns and stores the list reference itself, so edits through it change what the next
        /// WriteExternal sends.
        /// </summary>
        public List<ILevelBase> Levels
        {
            get
            {
                return this.levels;
            }
            set
            {
                this.levels = value;
            }
        }
        public CaptionDisplayFormat MemberFormat
        {
            get
            {
                return this.memberFormat;
            }
            set
            {
                this.memberFormat = value;
            }
        }
        public System.Nullable<bool> NewDropDown
        {
            get
            {
                return this.newDropDown;
            }
            set
            {
                this.newDropDown = value;
            }
        }
        public System.Nullable<bool> NewRow
        {
            get
            {
                return this.newRow;
            }
            set
            {
                this.newRow = value;
            }
        }
        public System.Nullable<bool> Running
        {
            get
            {
                return this.running;
            }
            set
            {
                this.running = value;
            }
        }
        public System.Nullable<bool> ShowOnce
        {
            get
            {
                return this.showOnce;
            }
            set
            {
                this.showOnce = value;
            }
        }
        /// <summary>
        /// Uses the nested LayerDefn__LayerDefnType enum; null means no type was set.
        /// </summary>
        public System.Nullable<LayerDefn__LayerDefnType> Type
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
        public System.Nullable<LayerDefn__VisibilityType> Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                this.visibility = value;
            }
        }
    }
}
