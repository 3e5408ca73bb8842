/*
 * Carries a column's metadata and serializes it over AMF. That metadata covers the aggregation
 * rule, code data type and SQL formula, headings, dimension selection, display format, flags, id
 * and rpd data type. Fields go out in the order they are declared, with the MetadataObjDefn base
 * written last, and ReadExternal mirrors that order exactly. The three booleans use the stream's
 * own ReadBoolean and WriteBoolean, while every other field, the nullable enums included, passes
 * through CSSerializer as an object. codeDataType and codeSqlFormula are tagged client version 4,
 * both by attribute and in their serializer calls.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.rpd;
namespace oracle.bi.ui.cs.svs.metadata {
    public class ColumnDefn : oracle.bi.ui.cs.svs.metadata.MetadataObjDefn, oracle.bi.ui.cs.svs.metadata.IColumn, oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn, oracle.bi.ui.cs.svs.model.tree.ITreeNode, oracle.bi.ui.cs.fwk.service.IAsyncInvocResult, oracle.bi.ui.cs.fwk.util.IExternalizable {
        /// <summary>
        /// Nullable so an absent rule round-trips as null. The cast from the serializer's object
        /// unboxes a boxed AggregationRule, yields null for null, and throws InvalidCastException
        /// for anything else.
        /// </summary>
        private System.Nullable<oracle.bi.ui.cs.svs.model.AggregationRule> aggRule;
        /// <summary>
        /// Version 4 here matches the {4.0} arrays in this field's read and write calls, as it does
        /// for codeSqlFormula below.
        /// </summary>
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 4d })]
        private System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType> codeDataType;
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 4d })]
        private string codeSqlFormula;
        private oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat columnHeading;
        private oracle.bi.ui.cs.svs.metadata.DimensionSelection dimSelection;
        private oracle.bi.ui.cs.svs.metadata.format.DisplayFormat displayFormat;
        /// <summary>
        /// A plain bool with no null state: it defaults to false until ReadExternal runs, and is
        /// written with WriteBoolean rather than through CSSerializer.
        /// </summary>
        private bool doubleColumn;
        private string formatPattern;
        /// <summary>
        /// Stored apart from dimSelection; nothing in this class ties this flag to whether
        /// dimSelection is null.
        /// </summary>
        private bool hasDimensionSelection;
        private string id;
        private bool isMeasureColumn;
        private System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType> rpdDataType;
        private oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat tableHeading;
        public System.Nullable<oracle.bi.ui.cs.svs.model.AggregationRule> AggRule { get { return this.aggRule; } set { this.aggRule = value; } }
        public System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType> CodeDataType { get { return this.codeDataType; } set { this.codeDataType = value; } }
        public string CodeSqlFormula { get { return this.codeSqlFormula; } set { this.codeSqlFormula = value; } }
        public oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat ColumnHeading { get { return this.columnHeading; } set { this.columnHeading = value; } }
        public oracle.bi.ui.cs.svs.metadata.DimensionSelection DimSelection { get { return this.dimSelection; } set { this.dimSelection = value; } }
        public oracle.bi.ui.cs.svs.metadata.format.DisplayFormat DisplayFormat { get { return this.displayFormat; } set { this.displayFormat = value; } }
        public bool DoubleColumn { get { return this.doubleColumn; } set { this.doubleColumn = value; } }
        public string FormatPattern { get { return this.formatPattern; } set { this.formatPattern = value; } }
        public bool HasDimensionSelection { get { return this.hasDimensionSelection; } set { this.hasDimensionSelection = value; } }
        public string Id { get { return this.id; } set { this.id = value; } }
        public bool IsMeasureColumn { get { return this.isMeasureColumn; } set { this.isMeasureColumn = value; } }
        public System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType> RpdDataType { get { return this.rpdDataType; } set { this.rpdDataType = value; } }
        public oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat TableHeading { get { return this.tableHeading; } set { this.tableHeading = value; } }
        /// <summary>
        /// Consumes the thirteen fields in the exact order WriteExternal emits them, then the base
        /// state. Putting a ReadBoolean where an object read belongs, or the reverse, would
        /// misparse every later field.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.aggRule = ((System.Nullable<oracle.bi.ui.cs.svs.model.AggregationRule>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            // The {4.0} array matches the ClientVersion(4) on codeDataType and the matching write
            // call.
            this.codeDataType = ((System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 4.0 })));
            this.codeSqlFormula = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 4.0 })));
            this.columnHeading = ((oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.dimSelection = ((oracle.bi.ui.cs.svs.metadata.DimensionSelection)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.displayFormat = ((oracle.bi.ui.cs.svs.metadata.format.DisplayFormat)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            // Booleans come from the stream's ReadBoolean, which takes the same kind of version
            // array as the object reads, empty here.
            this.doubleColumn = input.ReadBoolean(new System.Double[] {  });
            this.formatPattern = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.hasDimensionSelection = input.ReadBoolean(new System.Double[] {  });
            this.id = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.isMeasureColumn = input.ReadBoolean(new System.Double[] {  });
            this.rpdDataType = ((System.Nullable<oracle.bi.ui.cs.svs.metadata.rpd.DataType>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.tableHeading = ((oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        /// <summary>
        /// Writes the fields in declaration order, then the base. A new field needs the same
        /// position and version array in ReadExternal.
        /// </summary>
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            // Casting the nullable to object boxes the underlying enum value, or gives null when
            // it has none.
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.aggRule, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.codeDataType, new System.Double[] { 4.0 });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.codeSqlFormula, new System.Double[] { 4.0 });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.columnHeading, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.dimSelection, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.displayFormat, new System.Double[] {  });
            output.WriteBoolean(this.doubleColumn, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.formatPattern, new System.Double[] {  });
            output.WriteBoolean(this.hasDimensionSelection, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.id, new System.Double[] {  });
            output.WriteBoolean(this.isMeasureColumn, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.rpdDataType, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.tableHeading, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once before first use and registers this type's alias.
        /// </summary>
        static ColumnDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnDefn", "oracle.bi.ui.cs.svs.metadata.ColumnDefn");
        }
    }
}
