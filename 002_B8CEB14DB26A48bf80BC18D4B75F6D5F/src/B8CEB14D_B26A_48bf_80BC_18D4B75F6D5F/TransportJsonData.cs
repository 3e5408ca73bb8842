/*
 * Defines the data-contract shapes that the program turns into JSON. Newtonsoft.Json and
 * DataContractSerializer both take the key names from the DataMember attributes, and because each
 * class carries DataContract, only the marked members are written. Small wrappers hold one "val".
 * Larger settings are built by composition: constructors take plain strings and ints and create
 * the nested objects, so Borders builds a Left, Right, Top and Bottom, and classes such as Parent
 * or DimHeader build a BackgroundColorInfo and a NumberFormatting. Property initializers give
 * defaults, which the wrapper constructors then overwrite with their arguments.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Carries the same keys as NodeId except the nested metadata, and its type defaults to "cube"
    /// where NodeId's defaults to "doc". srv and app stay null unless assigned, and Newtonsoft then
    /// writes them as null, since only NodeId.metadata opts out of null values.
    /// </summary>
    [DataContract]
    public class Metadata
    {
        [DataMember(Name = "srv")]
        public string srv { get; set; }

        [DataMember(Name = "app")]
        public string app { get; set; }

        [DataMember(Name = "hasEnums")]
        public bool hasEnums { get; set; }

        [DataMember(Name = "cube")]
        public string cube { get; set; }="";

        [DataMember(Name = "formPath")]
        public string formPath { get; set; } = "";

        [DataMember(Name = "formType")]
        public int formType { get; set; } = 8;

        [DataMember(Name = "type")]
        public string type { get; set; } = "cube";
    }

    /// <summary>
    /// Serializes as {"BackgroundColor":{"val":v}}. The capitalised key differs from the
    /// "backgroundColor" key used by HasDetails, Parent and most other wrappers, and a
    /// case-sensitive JSON reader treats the two as different keys.
    /// </summary>
    [DataContract]
    public class ExcelFormulaOnForm
    { 
        public ExcelFormulaOnForm(string v) {
            BackgroundColor = new BackgroundColorInfo(v);
        }

        [DataMember(Name = "BackgroundColor")]
        public BackgroundColorInfo BackgroundColor { get; set; }
    }

    /// <summary>
    /// Same shape and the same capitalised "BackgroundColor" key as ExcelFormulaOnForm; the two are
    /// separate types, so changing one leaves the other's output unchanged.
    /// </summary>
    [DataContract]
    public class Locked {
        public Locked(string v)
        {
            BackgroundColor = new BackgroundColorInfo(v);
        }

        [DataMember(Name = "BackgroundColor")]
        public BackgroundColorInfo BackgroundColor { get; set; }
    }

    /// <summary>
    /// Has the same two keys as Style1, but here Ranges and Style start as null and are written as
    /// null unless assigned.
    /// </summary>
    [DataContract]
    public class CellFormat
    {
        [DataMember(Name = "ranges")]
        public List<RangeData> Ranges { get; set; }

        [DataMember(Name = "style")]
        public StylesInfo Style { get; set; }
    }

    /// <summary>
    /// The constructor forwards its eight arguments to Borders in the same left, right, top, bottom
    /// order, and the result is written under the capitalised key "Borders", unlike DrillThrough's
    /// "borders".
    /// </summary>
    [DataContract]
    public class CellText
    {
        /// <summary>
        /// C# is case-sensitive, so this CellText and the single-val Celltext further down are
        /// unrelated types; a one-letter slip in the case compiles against the wrong one.
        /// </summary>
        public CellText(string lCol, int lwidth, string rCol, int rWidth, string tCol, int tWidth, string bCol, int bWidth) {
            this.Borders = new Borders(lCol,lwidth,rCol,rWidth,tCol,tWidth,bCol,bWidth);
        }

        [DataMember(Name = "Borders")]
        public Borders Borders { get; set; }
    }

    [DataContract]
    public class DocumentAttachment {
        public DocumentAttachment(string lCol, int lwidth, string rCol, int rWidth, string tCol, int tWidth, string bCol, int bWidth) {
            this.Borders = new Borders(lCol, lwidth, rCol, rWidth, tCol, tWidth, bCol, bWidth);
        }

        [DataMember(Name = "Borders")]
        public Borders Borders { get; set; }
    }

    /// <summary>
    /// Uses capitalised keys "BackgroundColor" and "NumberFormatting", whereas Parent, Child,
    /// Member and DimHeader write the same two objects under lower-case keys.
    /// </summary>
    [DataContract]
    public class GridLabel {
        public GridLabel(string color, string numberFormat) {
            BackgroundColor = new BackgroundColorInfo(color);
            this.NumberFormatting = new NumberFormatting(numberFormat);
        }
        [DataMember(Name = "BackgroundColor")]
        public BackgroundColorInfo BackgroundColor { get; set; }

        [DataMember(Name = "NumberFormatting")]
        public NumberFormatting NumberFormatting { get; set; }
    }

    [DataContract]
    public class HasDetails {
        public HasDetails(string v) {
            backgroundColor = new BackgroundColorInfo(v);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }
    }

    /// <summary>
    /// Describes a source by srv, app, cube and form fields, like Metadata, and can nest a Metadata
    /// object.
    /// </summary>
    [DataContract]
    public class NodeId
    {
        [DataMember(Name = "srv")]
        public string srv { get; set; }

        [DataMember(Name = "app")]
        public string app { get; set; }

        [DataMember(Name = "hasEnums")]
        public bool hasEnums { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft leaves the metadata key out entirely when it
        /// is null, and IsRequired=false lets DataContractSerializer read a document that lacks it;
        /// every other member of this class is written even when null.
        /// </summary>
        [DataMember(Name = "metadata", IsRequired = false)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Metadata metadata { get; set; }

        [DataMember(Name = "cube")]
        public string cube { get; set; } = "";

        [DataMember(Name = "formPath")]
        public string formPath { get; set; } = "";

        [DataMember(Name = "formType")]
        public int formType { get; set; } = 8;

        [DataMember(Name = "type")]
        public string type { get; set; } = "doc";
    }

    /// <summary>
    /// All five values are strings, so they are written as quoted text such as "0" rather than as
    /// JSON numbers or booleans.
    /// </summary>
    [DataContract]
    public class RowSuppression
    {
        [DataMember(Name = "zero")]
        public string zero { get; set; } = "0";

        [DataMember(Name = "invalid")]
        public string invalid { get; set; } = "0";

        [DataMember(Name = "missing")]
        public string missing { get; set; } = "0";

        [DataMember(Name = "noaccess")]
        public string noaccess { get; set; } = "0";

        [DataMember(Name = "underscore")]
        public string underscore { get; set; } = "0";
        /// <summary>
        /// Assigns all five properties, so the "0" initializers never survive construction. For
        /// example, new RowSuppression("1","0","1","0","0") writes zero "1" and missing "1", and a
        /// null argument yields null rather than "0".
        /// </summary>
        public RowSuppression(string v1, string v2, string v3, string v4, string v5)
        {
            this.zero = v1;
            this.invalid = v2;
            this.missing = v3;
            this.noaccess = v4;
            this.underscore = v5;
        }
    }
    /// <summary>
    /// Same keys and constructor order as RowSuppression (zero, invalid, missing, noaccess,
    /// underscore), but a separate type, so the row and column settings can change independently.
    /// </summary>
    [DataContract]
    public class ColSuppression
    {
        [DataMember(Name = "zero")]
        public string zero { get; set; } = "0";

        [DataMember(Name = "invalid")]
        public string invalid { get; set; } = "0";

        [DataMember(Name = "missing")]
        public string missing { get; set; } = "0";

        [DataMember(Name = "noaccess")]
        public string noaccess { get; set; } = "0";

        [DataMember(Name = "underscore")]
        public string underscore { get; set; } = "0";

        public ColSuppression(string v1, string v2, string v3, string v4, string v5)
        {
            this.zero = v1;
            this.invalid = v2;
            this.missing = v3;
            this.noaccess = v4;
            this.underscore = v5;
        }
    }
    /// <summary>
    /// Single-val wrapper that serializes as {"val":incSelection}; the "1" initializer is replaced
    /// by whatever the constructor receives, null included.
    /// </summary>
    [DataContract]
    public class IncludeSelection
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "1";

        public IncludeSelection(string incSelection)
        {
            this.val = incSelection;
        }
    }
    /// <summary>
    /// Same single-val pattern as IncludeSelection; the string argument becomes "val" unchanged.
    /// </summary>
    [DataContract]
    public class RepeatMemberLabels
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "1";

        public RepeatMemberLabels(string repeatLbl)
        {
            this.val = repeatLbl;
        }
    }
    /// <summary>
    /// The "#Missing" initializer is only a starting value, because the constructor always replaces
    /// it.
    /// </summary>
    [DataContract]
    public class MissingLabelText
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "#Missing";

        public MissingLabelText(string missingLbl)
        {
            this.val = missingLbl;
        }
    }
    /// <summary>
    /// As with MissingLabelText, the "#NoAccess" default is overwritten by the constructor
    /// argument.
    /// </summary>
    [DataContract]
    public class NoAccessText
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "#NoAccess";

        public NoAccessText(string v1)
        {
            this.val = v1;
        }
    }
    [DataContract]
    public class MeaninglessLabelText
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "#Meaningless";

        public MeaninglessLabelText(string v1)
        {
            this.val = v1;
        }
    }
    /// <summary>
    /// Writes the alias table name as {"val":v}; "Default" applies only to objects that skip this
    /// constructor.
    /// </summary>
    [DataContract]
    public class AliasTableName
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "Default";

        public AliasTableName(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// val is an int, so it is written as a JSON number, for example {"val":1}, not as the quoted
    /// "1" that the string wrappers produce.
    /// </summary>
    [DataContract]
    public class EssIndent
    {
        [DataMember(Name = "val")]
        public int val { get; set; } = 1;

        public EssIndent(int v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// Single-val string wrapper, distinct from CellText, which wraps Borders.
    /// </summary>
    [DataContract]
    public class Celltext
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "1";

        public Celltext(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// Both arguments are strings, so swapping them still compiles; v1 becomes ancestor and v2
    /// becomes mode, for example Zoomin("top","children").
    /// </summary>
    [DataContract]
    public class Zoomin
    {
        [DataMember(Name = "ancestor")]
        public string ancestor { get; set; } = "top";

        [DataMember(Name = "mode")]
        public string mode { get; set; } = "children";

        public Zoomin(string v1, string v2)
        {
            this.ancestor = v1;
            this.mode = v2;
        }
    }
    /// <summary>
    /// Writes its value under "withoutData" rather than "val", so readers expecting the usual
    /// single-val shape will not find it.
    /// </summary>
    [DataContract]
    public class Navigate
    {
        [DataMember(Name = "withoutData")]
        public string withoutData { get; set; } = "0";

        public Navigate(string v)
        {
            this.withoutData = v;
        }
    }
    /// <summary>
    /// Defaults to an empty string, which the constructor replaces; a null argument is written as
    /// null.
    /// </summary>
    [DataContract]
    public class RemoveUnSelectedGroup
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "";

        public RemoveUnSelectedGroup(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// Same empty-string default and replacement rule as RemoveUnSelectedGroup.
    /// </summary>
    [DataContract]
    public class WithinSelectedGroup
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "";

        public WithinSelectedGroup(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// The only wrapper here with a parameterless constructor; val stays 0 until a caller assigns
    /// it.
    /// </summary>
    [DataContract]
    public class IncludeDescriptionInLabel
    {
        [DataMember(Name = "val")]
        public int val { get; set; }

        public IncludeDescriptionInLabel() { }
    }
    /// <summary>
    /// Integer single-val wrapper with no initializer, so only the constructor sets val.
    /// </summary>
    [DataContract]
    public class FormatSetting
    {
        public FormatSetting(int v)
        {
            this.val = v;
        }

        [DataMember(Name = "val")]
        public int val { get; set; }
    }
    /// <summary>
    /// Same integer shape as FormatSetting, kept as a separate type.
    /// </summary>
    [DataContract]
    public class PageMemberIndent
    {
        public PageMemberIndent(int v)
        {
            this.val = v;
        }

        [DataMember(Name = "val")]
        public int val { get; set; }
    }
    /// <summary>
    /// Positional arguments map v1 to formulaRetention, v2 to fill and v3 to comments; all three
    /// are strings, so the compiler will not catch a reordering.
    /// </summary>
    [DataContract]
    public class FormulaRetention
    {
        [DataMember(Name = "formulaRetention")]
        public string formulaRetention { get; set; } = "1";

        [DataMember(Name = "fill")]
        public string fill { get; set; } = "1";

        [DataMember(Name = "comments")]
        public string comments { get; set; } = "1";

        public FormulaRetention(string v1, string v2, string v3)
        {
            this.formulaRetention = v1;
            this.fill = v2;
            this.comments = v3;
        }
    }
    /// <summary>
    /// String single-val wrapper; its "1" default is replaced by the constructor argument.
    /// </summary>
    [DataContract]
    public class UseCellStyles
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "1";

        public UseCellStyles(string v)
        {
            this.val = v;
        }
    }
    [DataContract]
    public class AdjustColumnWidth
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "1";

        public AdjustColumnWidth(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// Its "0" default differs from the "1" of its neighbours, but the constructor overwrites it in
    /// every case.
    /// </summary>
    [DataContract]
    public class UseRowDimensionHeaders
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "0";

        public UseRowDimensionHeaders(string v)
        {
            this.val = v;
        }
    }
    /// <summary>
    /// Takes and writes an int, unlike the string-valued wrappers around it.
    /// </summary>
    [DataContract]
    public class FormatMembersInExcel
    {
        [DataMember(Name = "val")]
        public int val { get; set; } = 1;

        public FormatMembersInExcel(int data)
        {
            this.val = data;
        }
    }
    /// <summary>
    /// The 200000 initializer is replaced by the constructor's data argument, so only callers
    /// decide the written limit.
    /// </summary>
    [DataContract]
    public class StylesGridSizeLimit
    {
        [DataMember(Name = "val")]
        public int val { get; set; } = 200000;

        public StylesGridSizeLimit(int data)
        {
            this.val = data;
        }
    }
    /// <summary>
    /// Empty-string default, replaced by the data argument.
    /// </summary>
    [DataContract]
    public class DoNotLock {
        [DataMember(Name ="val")]
        public string val { get; set; } = "";

        public DoNotLock(string data) {
            this.val = data;
        }
    }
    /// <summary>
    /// Takes the thousands separator first and the decimal separator second; Locale passes its
    /// arguments straight through in that order.
    /// </summary>
    [DataContract]
    public class NumberFormat
    {
        [DataMember(Name = "thousandSeparator")]
        public string ThousandSeparator { get; set; } = ",";

        [DataMember(Name = "decimalSeparator")]
        public string DecimalSeparator { get; set; } = ".";
        public NumberFormat(string thousSepr, string decSepr)
        {
            this.ThousandSeparator = thousSepr;
            this.DecimalSeparator = decSepr;
        }
    }
    /// <summary>
    /// Serializes as {"val":...} with "@" as the initial value. Attribute, Shared, Parent, Child,
    /// Member, DuplicateMember, MemberDrillThrough, DimHeader, GridLabel and Formula each create
    /// one from their numberFormat argument.
    /// </summary>
    [DataContract]
    public class NumberFormatting
    {
        [DataMember(Name = "val")]
        public string val { get; set; } = "@";

        string numberFormat;
        public NumberFormatting(string numberFormat)
        {
            this.numberFormat = numberFormat;
        }
    }

    /// <summary>
    /// Inside this namespace the simple name Attribute binds to this class rather than to
    /// System.Attribute, so code here that means the framework type must qualify it; attribute
    /// syntax such as [DataContract] still resolves to DataContractAttribute.
    /// </summary>
    [DataContract]
    public class Attribute {
        public Attribute(string val)
        {
            this.numberFormatting = new NumberFormatting(val);
        }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Same shape as Attribute, a lone numberFormatting object.
    /// </summary>
    [DataContract]
    public class Shared {
        public Shared(string val)
        {
            this.numberFormatting = new NumberFormatting(val);
        }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Parent, Child and Member produce identical JSON,
    /// {"backgroundColor":{...},"numberFormatting":{...}}, with the colour first and the format
    /// second in each constructor.
    /// </summary>
    [DataContract]
    public class Parent
    {
        public Parent(string colour, string numberFormat)
        {
            this.backgroundColor = new BackgroundColorInfo(colour);
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    [DataContract]
    public class Child
    {
        public Child(string colour, string numberFormat)
        {
            this.backgroundColor = new BackgroundColorInfo(colour);
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    [DataContract]
    public class Member
    {
        public Member(string colour, string numberFormat)
        {
            this.backgroundColor = new BackgroundColorInfo(colour);
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Carries only numberFormatting, with no background colour, as does MemberDrillThrough.
    /// </summary>
    [DataContract]
    public class DuplicateMember
    {
        public DuplicateMember(string numberFormat)
        {
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    [DataContract]
    public class MemberDrillThrough
    {
        public MemberDrillThrough(string numberFormat)
        {
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Holds its setting as a string val, assigned only through the constructor.
    /// </summary>
    [DataContract]
    public class Italic {
        public Italic(string data)
        {
            this.val = data;
        }

        [DataMember(Name = "val")]
        public string val { get; set; }
    }

    /// <summary>
    /// The constructor does not set italic, so it stays null until a caller assigns it, and is then
    /// written as "italic":null.
    /// </summary>
    [DataContract]
    public class FontInfo
    {
        string fontInfo;
        public FontInfo(string fontInfo)
        {
            this.fontInfo = fontInfo;
        }

        [DataMember(Name = "italic")]
        public Italic italic { get; set; }
    }

    /// <summary>
    /// Builds a FontInfo and a NumberFormatting from its two string arguments, in that order.
    /// </summary>
    [DataContract]
    public class Formula {
        public Formula(string fontInfo, string numberFormat)
        {
            this.font = new FontInfo(fontInfo);
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "font")]
        public FontInfo font { get; set; }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Background-only wrapper written under "backgroundColor", like ReadOnlyData and Data.
    /// </summary>
    [DataContract]
    public class Dirty {
        public Dirty(string color)
        {
            this.backgroundColor = new BackgroundColorInfo(color);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }
    }

    /// <summary>
    /// The leaf object shared by every background wrapper here. The colour string is stored
    /// unchanged, with no checking, so a null colour is written as {"val":null}.
    /// </summary>
    [DataContract]
    public class BackgroundColorInfo
    {
        public BackgroundColorInfo(string color)
        {
            this.val = color;
        }

        [DataMember(Name = "val")]
        public string val { get; set; }
    }

    /// <summary>
    /// The initializer is always overwritten by the constructor; Left, Right, Top and Bottom each
    /// create one from their colour argument.
    /// </summary>
    [DataContract]
    public class ColorInfo
    {
        [DataMember(Name = "val")]
        public string val { get; set; }="4f6fd5";
        public ColorInfo(string color)
        {
            this.val = color;
        }
    }

    /// <summary>
    /// Written as a JSON number, for example {"val":1}.
    /// </summary>
    [DataContract]
    public class Width
    {
        public Width(int width)
        {
            this.val = width;
        }

        [DataMember(Name = "val")]
        public int val { get; set; }
    }

    /// <summary>
    /// Left, Right, Top and Bottom are identical apart from their names, each a colour and a width,
    /// and Borders fixes which side each one fills.
    /// </summary>
    [DataContract]
    public class Left
    {
        public Left(string colorData, int widthVal)
        {
            this.color = new ColorInfo(colorData);
            this.width = new Width(widthVal);
        }

        [DataMember(Name = "color")]
        public ColorInfo color { get; set; }

        [DataMember(Name = "width")]
        public Width width { get; set; }
    }

    [DataContract]
    public class Right
    {
        public Right(string colorData, int widthVal)
        {
            this.color = new ColorInfo(colorData);
            this.width = new Width(widthVal);
        }

        [DataMember(Name = "color")]
        public ColorInfo color { get; set; }

        [DataMember(Name = "width")]
        public Width width { get; set; }
    }

    [DataContract]
    public class Top
    {
        public Top(string colorData, int widthVal)
        {
            
            this.color = new ColorInfo(colorData);
            this.width = new Width(widthVal);
        }

        [DataMember(Name = "color")]
        public ColorInfo color { get; set; }

        [DataMember(Name = "width")]
        public Width width { get; set; }
    }

    [DataContract]
    public class Bottom
    {
        public Bottom(string colorData, int widthVal)
        {
            this.color = new ColorInfo(colorData);
            this.width = new Width(widthVal);
        }

        [DataMember(Name = "color")]
        public ColorInfo color { get; set; }

        [DataMember(Name = "width")]
        public Width width { get; set; }
    }

    [DataContract]
    public class Borders
    {
        /// <summary>
        /// Arguments alternate colour then width for left, right, top and bottom. For example, new
        /// Borders("000000",1,"000000",1,"cccccc",2,"cccccc",2) gives width 1 on the left and right
        /// and width 2 on the top and bottom. Swapping a colour with a width fails to compile, but
        /// swapping two sides does not.
        /// </summary>
        public Borders(string lCol, int lwidth, string rCol, int rWidth, string tCol, int tWidth, string bCol, int bWidth)
        {
            this.left = new Left(lCol,lwidth);
            this.right = new Right(rCol, rWidth);
            this.top = new Top(tCol, tWidth);
            this.bottom = new Bottom(bCol, bWidth);
        }

        [DataMember(Name = "left")]
        public Left left { get; set; }

        [DataMember(Name = "right")]
        public Right right { get; set; }

        [DataMember(Name = "top")]
        public Top top { get; set; }

        [DataMember(Name = "bottom")]
        public Bottom bottom { get; set; }
    }

    /// <summary>
    /// The same Borders as CellText and DocumentAttachment, but under the lower-case key "borders".
    /// </summary>
    [DataContract]
    public class DrillThrough
    {
        public DrillThrough(string lCol, int lwidth, string rCol, int rWidth, string tCol, int tWidth, string bCol, int bWidth)
        {
            this.borders = new Borders(lCol, lwidth, rCol, rWidth, tCol, tWidth, bCol, bWidth);
        }

        [DataMember(Name = "borders")]
        public Borders borders { get; set; }
    }

    /// <summary>
    /// Same four keys as RangeData. The constructor order is startRow, startCol, endRow, endCol, so
    /// (1,2,5,6) sets startRow 1, startCol 2, endRow 5 and endCol 6.
    /// </summary>
    [DataContract]
    public class ReadOnlyProperty {
        public ReadOnlyProperty(int stRow, int stCol, int endRow, int endCol)
        {
            this.StartRow = stRow;
            this.StartCol = stCol;
            this.EndRow = endRow;
            this.EndCol = endCol;
        }

        /// <summary>
        /// Custom DataMember variables
        /// </summary>
        [DataMember(Name = "startRow")]
        public int StartRow { get; set; }
        [DataMember(Name = "startCol")]
        public int StartCol { get; set; }
        [DataMember(Name = "endRow")]
        public int EndRow { get; set; }
        [DataMember(Name = "endCol")]
        public int EndCol { get; set; }
    }

    [DataContract]
    public class ReadOnlyData {
        public ReadOnlyData(string val) {
            this.backgroundColor = new BackgroundColorInfo(val);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }
    }

    [DataContract]
    public class Data
    {
        public Data(string val)
        {
            this.backgroundColor = new BackgroundColorInfo(val);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }
    }

    [DataContract]
    public class DimHeader
    {
        public DimHeader(string val, string numberFormat)
        {
            this.backgroundColor = new BackgroundColorInfo(val);
            this.numberFormatting = new NumberFormatting(numberFormat);
        }

        [DataMember(Name = "backgroundColor")]
        public BackgroundColorInfo backgroundColor { get; set; }

        [DataMember(Name = "numberFormatting")]
        public NumberFormatting numberFormatting { get; set; }
    }

    /// <summary>
    /// Has no data members, so it serializes as an empty object {}.
    /// </summary>
    [DataContract]
    public class CommentData {
        public CommentData() {}
    }

    /// <summary>
    /// Writes its string under "val" while the C# property is Val; the DataMember name controls the
    /// key.
    /// </summary>
    [DataContract]
    public class UseThousandsSeparator
    {
        public UseThousandsSeparator(string val)
        {
            this.Val = val;
        }

        [DataMember(Name = "val")]
        public string Val { get; set; }
    }

    /// <summary>
    /// Shadows System.Decimal by its simple name in this namespace, although the keyword decimal
    /// still means the framework type. Val is an object, so the JSON shape follows the runtime
    /// value: Decimal(2) writes {"val":2}, and Decimal("2") writes {"val":"2"}.
    /// </summary>
    [DataContract]
    public class Decimal
    {
        public Decimal(object v)
        {
            this.Val = v;
        }

        [DataMember(Name = "val")]
        public object Val { get; set; }
    }
    /// <summary>
    /// The default address in the initializer is replaced by the constructor argument, so callers
    /// decide the written value.
    /// </summary>
    [DataContract]
    public class IconURL
    {

        [DataMember(Name = "val")]
        public string Val { get; set; } = "https://static.oracle.com/cdn/smartview/1.0/images/taskpane/";

        public IconURL(string v)
        {
            this.Val = v;
        }
    }
    /// <summary>
    /// The "default" initializer is replaced by the data argument.
    /// </summary>
    [DataContract]
    public class ShowCommentsDialog
    {
        [DataMember(Name = "val")]
        public string Val { get; set; } = "default";

        public ShowCommentsDialog(string data)
        {
            this.Val = data;
        }
    }

    /// <summary>
    /// The constructor order matches ReadOnlyProperty: start row, start column, end row, end
    /// column.
    /// </summary>
    [DataContract]
    public class RangeData
    {
        /// <summary>
        /// Initialization to RangeData
        /// </summary>
        public RangeData(int stRow, int stCol, int enRow, int enCol)
        {
            this.StartRow = stRow;
            this.StartCol = stCol;
            this.EndRow = enRow;
            this.EndCol = enCol;
        }

        /// <summary>
        /// Custom DataMember variables
        /// </summary>
        [DataMember(Name = "startRow")]
        public int StartRow { get; set; }
        [DataMember(Name = "startCol")]
        public int StartCol { get; set; }
        [DataMember(Name = "endRow")]
        public int EndRow { get; set; }
        [DataMember(Name = "endCol")]
        public int EndCol { get; set; }
    }

    /// <summary>
    /// Both members start non-null, so a fresh Style1 writes an empty ranges array and a new
    /// StylesInfo instead of nulls, and callers can add to Ranges straight away. The initializer
    /// requires StylesInfo to have an accessible parameterless constructor.
    /// </summary>
    [DataContract]
    public class Style1
    {
        /// <summary>
        /// Custom DataMember variables
        /// </summary>
        [DataMember(Name = "ranges")]
        public List<RangeData> Ranges { get; set; }=new List<RangeData>();
        [DataMember(Name = "style")]
        public StylesInfo Style { get; set; } = new StylesInfo();
    }

    /// <summary>
    /// Writes a single "missing" key, the same name as the one in RowSuppression, but as a separate
    /// object.
    /// </summary>
    [DataContract]
    public class BlockSuppression
    {
        /// <summary>
        /// Custom DataMember variables
        /// </summary>
        [DataMember(Name = "missing")]
        public string Missing { get; set; } = "0";

        public BlockSuppression(string missingVal)
        {
            this.Missing = missingVal;
        }
    }

    /// <summary>
    /// Wraps a NumberFormat. For example, new Locale(".", ",") writes
    /// {"numberFormat":{"thousandSeparator":".","decimalSeparator":","}}.
    /// </summary>
    [DataContract]
    public class Locale
    {
        public Locale(string tSep, string dSep)
        {
            this.NumberFormat = new NumberFormat(tSep, dSep);
        }

        [DataMember(Name = "numberFormat")]
        public NumberFormat NumberFormat { get; set; }
    }
}
