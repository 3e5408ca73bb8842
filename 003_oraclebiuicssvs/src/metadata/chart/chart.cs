/*
 * Chart format metadata is carried in these classes as plain objects that are moved to and from an
 * AMF stream. Each class keeps private fields behind get/set properties. ReadExternal fills those
 * fields from an AMFObjectInput, and WriteExternal emits them to an AMFObjectOutput. Both methods
 * visit the fields in the same sequence, so a change to one must be mirrored in the other or later
 * values are misread. A static constructor pairs a server-side class name, whose nested parts are
 * joined by '$', with the client type name, whose nested parts are joined by a double underscore.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model.expression;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.chart {


    /// <summary>
    /// Holds a name and a list of series format rules. The static constructor also registers the
    /// rule type's alias, so that alias exists once this group type is initialized, even before the
    /// rule type's own static constructor has run.
    /// </summary>
    public class ChartFormatSpec__SeriesFormat__SeriesFormatGroup : AbstractXMLizable, IExternalizable {

        /// <summary>
        /// May be null after reading if the stream holds no list; code walking FormatRules should
        /// allow for that.
        /// </summary>
        private List<ChartFormatSpec__SeriesFormat__SeriesFormatRule> formatRules;

        private string name;

        public List<ChartFormatSpec__SeriesFormat__SeriesFormatRule> FormatRules {
            get {
                return this.formatRules;
            } set {
                this.formatRules = value;
            }
        }

        public string Name {
            get {
                return this.name;
            } set {
                this.name = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input) {
            // The closed generic list type is passed so the serializer knows which collection to
            // build. The direct cast throws InvalidCastException if a different non-null type
            // comes back.
            formatRules = (List<ChartFormatSpec__SeriesFormat__SeriesFormatRule>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__SeriesFormat__SeriesFormatRule>));
            name = (string)CSSerializer.ReadObject(input);
            // Base state is read after this class's own fields because WriteExternal writes it in
            // that position; swapping either call shifts every later value.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            // The list goes first and the name second, which is exactly the order ReadExternal
            // expects.
            CSSerializer.WriteObject(output, formatRules);
            CSSerializer.WriteObject(output, name);
            base.WriteExternal(output);
        }

        static ChartFormatSpec__SeriesFormat__SeriesFormatGroup() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat$SeriesFormatGroup", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat__SeriesFormatGroup");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat$SeriesFormatRule", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat__SeriesFormatRule");
        }
    }

    /// <summary>
    /// One rule ties a series condition to the visual format used when that condition applies.
    /// Position is kept as a number alongside them.
    /// </summary>
    public class ChartFormatSpec__SeriesFormat__SeriesFormatRule : AbstractXMLizable, IExternalizable {

        /// <summary>
        /// Plain int, so it can never be absent. An unset rule carries 0, and that 0 is written
        /// like any other value.
        /// </summary>
        private int position;

        private ChartFormatSpec__SeriesFormat__SeriesCondition seriesCondition;

        private ChartFormatSpec__VisualFormat visualFormat;

        public int Position {
            get {
                return this.position;
            } set {
                this.position = value;
            }
        }

        public ChartFormatSpec__SeriesFormat__SeriesCondition SeriesCondition {
            get {
                return this.seriesCondition;
            } set {
                this.seriesCondition = value;
            }
        }

        public ChartFormatSpec__VisualFormat VisualFormat {
            get {
                return this.visualFormat;
            } set {
                this.visualFormat = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input) {
            // Read as a raw int rather than through CSSerializer, so it must stay paired with the
            // WriteInt call in WriteExternal. Replacing one side with a serializer call would
            // change the stream layout.
            position = input.ReadInt();
            // Condition and visual format are read as whole objects. Either may be null if null
            // was written, so callers should check before dereferencing.
            seriesCondition = (ChartFormatSpec__SeriesFormat__SeriesCondition)CSSerializer.ReadObject(input);
            visualFormat = (ChartFormatSpec__VisualFormat)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            output.WriteInt(position);
            CSSerializer.WriteObject(output, seriesCondition);
            CSSerializer.WriteObject(output, visualFormat);
            base.WriteExternal(output);
        }

        /// <summary>
        /// Registers the same alias the group's static constructor registers; whichever type is
        /// touched first makes it available.
        /// </summary>
        static ChartFormatSpec__SeriesFormat__SeriesFormatRule() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat$SeriesFormatRule", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat__SeriesFormatRule");
        }
    }

    public class ChartFormatSpec__TotalLabel : AbstractXMLizable, IExternalizable {

        private Caption caption;

        /// <summary>
        /// Nullable enum, so "no mode" is distinct from any defined TitleMode value.
        /// </summary>
        private Title__TitleMode? mode;

        private string totalType;

        public Caption Caption {
            get {
                return this.caption;
            } set {
                this.caption = value;
            }
        }

        public Title__TitleMode? Mode {
            get {
                return this.mode;
            } set {
                this.mode = value;
            }
        }

        public string TotalType {
            get {
                return this.totalType;
            } set {
                this.totalType = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input) {
            caption = (Caption)CSSerializer.ReadObject(input);
            // A null from the reader leaves Mode without a value. A boxed value must unbox to
            // TitleMode or the cast throws.
            mode = (Title__TitleMode?)CSSerializer.ReadObject(input);
            totalType = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, caption);
            CSSerializer.WriteObject(output, mode);
            CSSerializer.WriteObject(output, totalType);
            base.WriteExternal(output);
        }

        static ChartFormatSpec__TotalLabel() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$TotalLabel", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__TotalLabel");
        }
    }

    /// <summary>
    /// Total label settings shared by every entry in the map: one display format, plus the
    /// truncation options.
    /// </summary>
    public class ChartFormatSpec__TotalLabels : AbstractXMLizable, IExternalizable {

        private DisplayFormat displayFormat;

        /// <summary>
        /// Keyed by string; each value is the label configuration for that key. Duplicate keys
        /// cannot exist in a Dictionary, so a stream can yield at most one label per key.
        /// </summary>
        private Dictionary<string, ChartFormatSpec__TotalLabel> totalLabelsMap;

        /// <summary>
        /// A plain bool written with WriteBoolean, so it is always present in the stream.
        /// TruncateLength beside it is nullable and may be absent.
        /// </summary>
        private bool truncate;

        private double? truncateLength;

        public DisplayFormat DisplayFormat {
            get {
                return this.displayFormat;
            } set {
                this.displayFormat = value;
            }
        }

        public Dictionary<string, ChartFormatSpec__TotalLabel> TotalLabelsMap {
            get {
                return this.totalLabelsMap;
            } set {
                this.totalLabelsMap = value;
            }
        }

        public bool Truncate {
            get {
                return this.truncate;
            } set {
                this.truncate = value;
            }
        }

        public double? TruncateLength {
            get {
                return this.truncateLength;
            } set {
                this.truncateLength = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input) {
            displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
            // Read with the full generic dictionary type so keys and values come back typed. A
            // null here leaves TotalLabelsMap null rather than empty.
            totalLabelsMap = (Dictionary<string, ChartFormatSpec__TotalLabel>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, ChartFormatSpec__TotalLabel>));
            // Raw boolean read, paired with WriteBoolean in WriteExternal.
            truncate = input.ReadBoolean();
            // Goes through CSSerializer because the field is nullable. A null from the stream
            // leaves TruncateLength with no value, even when Truncate is true.
            truncateLength = (double?)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, displayFormat);
            CSSerializer.WriteObject(output, totalLabelsMap);
            output.WriteBoolean(truncate);
            CSSerializer.WriteObject(output, truncateLength);
            base.WriteExternal(output);
        }

        /// <summary>
        /// Also registers the TotalLabel alias, since the map values deserialized here are of that
        /// type and may be needed before TotalLabel itself is touched.
        /// </summary>
        static ChartFormatSpec__TotalLabels() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$TotalLabels", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__TotalLabels");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$TotalLabel", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__TotalLabel");
        }
    }

    /// <summary>
    /// Groups one visual setting per chart kind (bubble, line, pie, symbol) with a color and a
    /// name. Any of these references may be null when a format does not use that kind.
    /// </summary>
    public class ChartFormatSpec__VisualFormat : AbstractXMLizable, IExternalizable {

        private ChartFormatSpec__VisualFormat__BubbleVisual bubbleVisual;

        private Color color;

        private ChartFormatSpec__VisualFormat__LineVisual lineVisual;

        private string name;

        private ChartFormatSpec__VisualFormat__PieVisual pieVisual;

        private ChartFormatSpec__VisualFormat__SymbolVisual symbolVisual;

        public ChartFormatSpec__VisualFormat__BubbleVisual BubbleVisual {
            get {
                return this.bubbleVisual;
            } set {
                this.bubbleVisual = value;
            }
        }

        public Color Color {
            get {
                return this.color;
            } set {
                this.color = value;
            }
        }

        public ChartFormatSpec__VisualFormat__LineVisual LineVisual {
            get {
                return this.lineVisual;
            } set {
                this.lineVisual = value;
            }
        }

        public string Name {
            get {
                return this.name;
            } set {
                this.name = value;
            }
        }

        public ChartFormatSpec__VisualFormat__PieVisual PieVisual {
            get {
                return this.pieVisual;
            } set {
                this.pieVisual = value;
            }
        }

        public ChartFormatSpec__VisualFormat__SymbolVisual SymbolVisual {
            get {
                return this.symbolVisual;
            } set {
                this.symbolVisual = value;
            }
        }

        /// <summary>
        /// The read order (bubble, color, line, name, pie, symbol) must match the write order field
        /// for field.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) {
            bubbleVisual = (ChartFormatSpec__VisualFormat__BubbleVisual)CSSerializer.ReadObject(input);
            color = (Color)CSSerializer.ReadObject(input);
            lineVisual = (ChartFormatSpec__VisualFormat__LineVisual)CSSerializer.ReadObject(input);
            name = (string)CSSerializer.ReadObject(input);
            pieVisual = (ChartFormatSpec__VisualFormat__PieVisual)CSSerializer.ReadObject(input);
            symbolVisual = (ChartFormatSpec__VisualFormat__SymbolVisual)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// Same six fields in the same order as ReadExternal, then the base state last.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, bubbleVisual);
            CSSerializer.WriteObject(output, color);
            CSSerializer.WriteObject(output, lineVisual);
            CSSerializer.WriteObject(output, name);
            CSSerializer.WriteObject(output, pieVisual);
            CSSerializer.WriteObject(output, symbolVisual);
            base.WriteExternal(output);
        }

        static ChartFormatSpec__VisualFormat() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualFormat");
        }
    }

    /// <summary>
    /// Unlike the formats above, this type does not derive from AbstractXMLizable, so there is no
    /// base state to read or write. The methods are virtual, and an override must call them to keep
    /// these two fields in the stream.
    /// </summary>
    public class ChartFormatSpec__VisualFormat__BubbleVisual : IExternalizable {

        private Color bubbleColor;

        /// <summary>
        /// Nullable, so a bubble visual can carry a color while leaving the bubble type unset.
        /// </summary>
        private ChartStyle__BubbleType? bubbleType;

        public Color BubbleColor {
            get {
                return this.bubbleColor;
            } set {
                this.bubbleColor = value;
            }
        }

        public ChartStyle__BubbleType? BubbleType {
            get {
                return this.bubbleType;
            } set {
                this.bubbleType = value;
            }
        }

        /// <summary>
        /// Color comes first, then the optional bubble type, matching WriteExternal.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input) {
            bubbleColor = (Color)CSSerializer.ReadObject(input);
            bubbleType = (ChartStyle__BubbleType?)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, bubbleColor);
            CSSerializer.WriteObject(output, bubbleType);
        }

        static ChartFormatSpec__VisualFormat__BubbleVisual() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualFormat$BubbleVisual", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualFormat__BubbleVisual");
        }
    }

    public class ChartFormatSpec__VisualFormat__LineVisual : IExternalizable {

        /// <summary>
        /// Nullable style combined with a non-nullable width. A line visual with no style still
        /// writes a width, 0 if never set.
        /// </summary>
        private ChartFormatSpec__VisualFormat__LineStyle? lineStyle;

        private int lineWidth;

        public ChartFormatSpec__VisualFormat__LineStyle? LineStyle {
            get {
                return this.lineStyle;
            } set {
                this.lineStyle = value;
            }
        }

        public int LineWidth {
            get {
                return this.lineWidth;
            } set {
                this.lineWidth = value;
            }
        }

        public virtual void ReadExternal(AMFObjectInput input) {
            lineStyle = (ChartFormatSpec__VisualFormat__LineStyle?)CSSerializer.ReadObject(input);
            // Raw int read after the style object, mirroring WriteExternal.
            lineWidth = input.ReadInt();
        }

        public virtual void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, lineStyle);
            output.WriteInt(lineWidth);
        }

        static ChartFormatSpec__VisualFormat__LineVisual() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualFormat$LineVisual", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualFormat__LineVisual");
        }
    }

    /// <summary>
    /// The single flag is written as a raw boolean, so an instance always occupies one boolean in
    /// the stream.
    /// </summary>
    public class ChartFormatSpec__VisualFormat__PieVisual : IExternalizable {

        private bool explodeWedge;

        public bool ExplodeWedge {
            get {
                return this.explodeWedge;
            } set {
                this.explodeWedge = value;
            }
        }

        public virtual void ReadExternal(AMFObjectInput input) {
            explodeWedge = input.ReadBoolean();
        }

        public virtual void WriteExternal(AMFObjectOutput output) {
            output.WriteBoolean(explodeWedge);
        }

        static ChartFormatSpec__VisualFormat__PieVisual() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualFormat$PieVisual", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualFormat__PieVisual");
        }
    }

    public class ChartFormatSpec__VisualFormat__SymbolVisual : IExternalizable {

        /// <summary>
        /// Nullable symbol kind, so a symbol visual may specify only a color.
        /// </summary>
        private ChartFormatSpec__VisualFormat__Symbol? symbol;

        private Color symbolColor;

        public ChartFormatSpec__VisualFormat__Symbol? Symbol {
            get {
                return this.symbol;
            } set {
                this.symbol = value;
            }
        }

        public Color SymbolColor {
            get {
                return this.symbolColor;
            } set {
                this.symbolColor = value;
            }
        }

        public virtual void ReadExternal(AMFObjectInput input) {
            // The symbol is read before its color, the same order WriteExternal uses.
            symbol = (ChartFormatSpec__VisualFormat__Symbol?)CSSerializer.ReadObject(input);
            symbolColor = (Color)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, symbol);
            CSSerializer.WriteObject(output, symbolColor);
        }

        static ChartFormatSpec__VisualFormat__SymbolVisual() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualFormat$SymbolVisual", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualFormat__SymbolVisual");
        }
    }

    /// <summary>
    /// Extends the marker base class: its own fields are read and written first, then the base's
    /// through the base call. Position and width each exist as a plain value and as
    /// column-reference and expression alternatives.
    /// </summary>
    public class ChartFormatSpec__VisualLineMarker : ChartFormatSpec__VisualMarkerBase, IExternalizable {

        private double linePos;

        /// <summary>
        /// The 4.1 in this attribute is repeated as a literal in the ReadObject and WriteObject
        /// calls for this field. Nothing in code links them, so a change to one must be made to all
        /// three.
        /// </summary>
        [ClientVersion(new double[] { 4.1 })]
        private ChartFormatSpec__ColumnRef linePosColumnRef;

        [ClientVersion(new double[] { 4.1 })]
        private Expression linePosExpr;

        /// <summary>
        /// Unlike the neighbouring expression fields, this one has no ClientVersion attribute and
        /// is passed to the serializer without a version array.
        /// </summary>
        private Expression linePosition;

        /// <summary>
        /// Raw int width, always written. A marker that relies on the column reference or
        /// expression still writes a width, 0 if unset.
        /// </summary>
        private int lineWidth;

        [ClientVersion(new double[] { 4.1 })]
        private ChartFormatSpec__ColumnRef lineWidthColumnRef;

        [ClientVersion(new double[] { 4.1 })]
        private Expression lineWidthExpr;

        public double LinePos {
            get {
                return this.linePos;
            } set {
                this.linePos = value;
            }
        }

        public ChartFormatSpec__ColumnRef LinePosColumnRef {
            get {
                return this.linePosColumnRef;
            } set {
                this.linePosColumnRef = value;
            }
        }

        public Expression LinePosExpr {
            get {
                return this.linePosExpr;
            } set {
                this.linePosExpr = value;
            }
        }

        public Expression LinePosition {
            get {
                return this.linePosition;
            } set {
                this.linePosition = value;
            }
        }

        public int LineWidth {
            get {
                return this.lineWidth;
            } set {
                this.lineWidth = value;
            }
        }

        public ChartFormatSpec__ColumnRef LineWidthColumnRef {
            get {
                return this.lineWidthColumnRef;
            } set {
                this.lineWidthColumnRef = value;
            }
        }

        public Expression LineWidthExpr {
            get {
                return this.lineWidthExpr;
            } set {
                this.lineWidthExpr = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input) {
            // The double position is read as a primitive before any object, so a stream must begin
            // with it for this class.
            linePos = input.ReadDouble();
            // The version array { 4.1 } is passed here and again in WriteExternal for the same
            // field. Both calls must receive matching arrays for the read to line up with what was
            // written.
            linePosColumnRef = (ChartFormatSpec__ColumnRef)CSSerializer.ReadObject(input, new double[] { 4.1 });
            linePosExpr = (Expression)CSSerializer.ReadObject(input, new double[] { 4.1 });
            // Read without a version array, matching the plain WriteObject call for linePosition.
            linePosition = (Expression)CSSerializer.ReadObject(input);
            lineWidth = input.ReadInt();
            // The width alternatives follow the raw width in the same order as on the write side:
            // column reference, then expression.
            lineWidthColumnRef = (ChartFormatSpec__ColumnRef)CSSerializer.ReadObject(input, new double[] { 4.1 });
            lineWidthExpr = (Expression)CSSerializer.ReadObject(input, new double[] { 4.1 });
            // Base marker state comes last, after all seven fields of this class.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            // Order here is position, position column, position expression, position, width, width
            // column, width expression, then base. ReadExternal follows the same order.
            output.WriteDouble(linePos);
            CSSerializer.WriteObject(output, linePosColumnRef, new double[] { 4.1 });
            CSSerializer.WriteObject(output, linePosExpr, new double[] { 4.1 });
            CSSerializer.WriteObject(output, linePosition);
            output.WriteInt(lineWidth);
            CSSerializer.WriteObject(output, lineWidthColumnRef, new double[] { 4.1 });
            CSSerializer.WriteObject(output, lineWidthExpr, new double[] { 4.1 });
            base.WriteExternal(output);
        }

        static ChartFormatSpec__VisualLineMarker() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualLineMarker", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualLineMarker");
        }
    }

    /// <summary>
    /// Has no fields of its own. Both stream methods only delegate to AbstractXMLizable, so its
    /// serialized form is whatever the base writes, and the static constructor registers its alias.
    /// </summary>
    public class ChartInteraction : AbstractXMLizable, IExternalizable {

        public override void ReadExternal(AMFObjectInput input) {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) {
            base.WriteExternal(output);
        }

        static ChartInteraction() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartInteraction", "oracle.bi.ui.cs.svs.metadata.chart.ChartInteraction");
        }
    }
}
