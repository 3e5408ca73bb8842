// Stand-in for the Office object model (Microsoft.Office.Interop.Word) for this build: the
// interfaces the add-ins call. VARIANT results are declared dynamic, as through embedded interop types.
using System;
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public partial interface Application : _Application
    {
    }

    public partial interface _Application
    {
        void Activate();
        Document ActiveDocument { get; }
        WdAlertLevel DisplayAlerts { get; set; }
        Documents Documents { get; }
        bool ScreenUpdating { get; set; }
        Selection Selection { get; }
        string StatusBar { get; set; }
        string Version { get; }
    }

    public partial interface Documents : IEnumerable
    {
        /// <summary>
        /// Each of the four arguments must be passed here, by ref, while Word's type library marks
        /// all four optional, so through Word's own interop a caller may leave any of them out.
        /// </summary>
        Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible);
        int Count { get; }
    }

    public partial interface Document : _Document
    {
    }

    public partial interface _Document
    {
        Window ActiveWindow { get; }
        Application Application { get; }
        PageSetup PageSetup { get; }
        void Select();
        Shapes Shapes { get; }
        Tables Tables { get; }
    }

    public partial interface Window
    {
        Selection Selection { get; }
    }

    public partial interface PageSetup
    {
        float PageHeight { get; set; }
        float PageWidth { get; set; }
    }

    public partial interface Selection
    {
        Borders Borders { get; }
        Cells Cells { get; }
        /// <summary>
        /// This stub declares an optional VARIANT argument as a plain object defaulting to null,
        /// unlike Word's interop, which declares it as an optional ref object. Leaving the argument
        /// out here therefore supplies null, while through Word's interop an omitted argument is
        /// passed as missing and Word uses its own default. The same holds for the other optional
        /// object parameters of Selection, Hyperlinks, Tables, Rows, Columns, Cell and Shapes.
        /// </summary>
        void Collapse(object Direction = null);
        int End { get; set; }
        Fields Fields { get; }
        Font Font { get; set; }
        void InsertAfter(string Text);
        void InsertBreak(object Type = null);
        void InsertFormula(object Formula = null, object NumberFormat = null);
        void InsertParagraphAfter();
        int MoveDown(object Unit = null, object Count = null, object Extend = null);
        int MoveEnd(object Unit = null, object Count = null);
        int MoveRight(object Unit = null, object Count = null, object Extend = null);
        int MoveUp(object Unit = null, object Count = null, object Extend = null);
        ParagraphFormat ParagraphFormat { get; set; }
        Field PreviousField();
        Range Range { get; }
        void SelectColumn();
        void SetRange(int Start, int End);
        Shading Shading { get; }
        int Start { get; set; }
        Tables Tables { get; }
        WdSelectionType Type { get; }
        void TypeParagraph();
    }

    public partial interface Range
    {
        Application Application { get; }
        Cells Cells { get; }
        Document Document { get; }
        int End { get; set; }
        Fields Fields { get; }
        Font Font { get; set; }
        dynamic get_Information(WdInformation Type);
        Hyperlinks Hyperlinks { get; }
        InlineShapes InlineShapes { get; }
        void InsertAfter(string Text);
        ParagraphFormat ParagraphFormat { get; set; }
        void Select();
        void SetRange(int Start, int End);
        int Start { get; set; }
        string Text { get; set; }
    }

    public partial interface Font
    {
        int Bold { get; set; }
        WdColor Color { get; set; }
        int Italic { get; set; }
        string Name { get; set; }
        float Size { get; set; }
        int StrikeThrough { get; set; }
        WdUnderline Underline { get; set; }
    }

    public partial interface ParagraphFormat
    {
        WdParagraphAlignment Alignment { get; set; }
        float LeftIndent { get; set; }
        WdLineSpacing LineSpacingRule { get; set; }
        float SpaceAfter { get; set; }
        float SpaceBefore { get; set; }
        int WordWrap { get; set; }
    }

    public partial interface Shading
    {
        WdColor BackgroundPatternColor { get; set; }
    }

    public partial interface Hyperlinks : IEnumerable
    {
        Hyperlink Add(object Anchor, object Address = null, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null, object Target = null);
    }

    public partial interface Hyperlink
    {
        string Address { get; set; }
    }

    public partial interface Tables : IEnumerable
    {
        Table this[int Index] { get; }
        Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null);
        int Count { get; }
    }

    public partial interface Table
    {
        bool AllowAutoFit { get; set; }
        Application Application { get; }
        bool ApplyStyleColumnBands { get; set; }
        bool ApplyStyleFirstColumn { get; set; }
        bool ApplyStyleHeadingRows { get; set; }
        bool ApplyStyleLastColumn { get; set; }
        bool ApplyStyleLastRow { get; set; }
        bool ApplyStyleRowBands { get; set; }
        void AutoFitBehavior(WdAutoFitBehavior Behavior);
        Borders Borders { get; }
        float BottomPadding { get; set; }
        Cell Cell(int Row, int Column);
        Columns Columns { get; }
        void Delete();
        string ID { get; set; }
        float LeftPadding { get; set; }
        float PreferredWidth { get; set; }
        WdPreferredWidthType PreferredWidthType { get; set; }
        Range Range { get; }
        float RightPadding { get; set; }
        Rows Rows { get; }
        void Select();
        float Spacing { get; set; }
        float TopPadding { get; set; }
    }

    public partial interface Rows : IEnumerable
    {
        Row this[int Index] { get; }
        Row Add(object BeforeRow = null);
        int Count { get; }
        WdRowHeightRule HeightRule { get; set; }
        float HorizontalPosition { get; set; }
        WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        WdRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        float VerticalPosition { get; set; }
        int WrapAroundText { get; set; }
    }

    public partial interface Row
    {
        Cells Cells { get; }
        void Delete();
        float Height { get; set; }
        WdRowHeightRule HeightRule { get; set; }
        int Index { get; }
    }

    public partial interface Columns : IEnumerable
    {
        Column this[int Index] { get; }
        Column Add(object BeforeColumn = null);
        int Count { get; }
    }

    public partial interface Column
    {
        Cells Cells { get; }
        void Delete();
        int Index { get; }
        float PreferredWidth { get; set; }
        WdPreferredWidthType PreferredWidthType { get; set; }
        float Width { get; set; }
    }

    public partial interface Cells : IEnumerable
    {
        Cell this[int Index] { get; }
        int Count { get; }
        WdCellVerticalAlignment VerticalAlignment { get; set; }
    }

    public partial interface Cell
    {
        Borders Borders { get; set; }
        int ColumnIndex { get; }
        float Height { get; set; }
        WdRowHeightRule HeightRule { get; set; }
        void Merge(Cell MergeTo);
        float PreferredWidth { get; set; }
        WdPreferredWidthType PreferredWidthType { get; set; }
        Range Range { get; }
        int RowIndex { get; }
        Shading Shading { get; }
        void Split(object NumRows = null, object NumColumns = null);
        WdCellVerticalAlignment VerticalAlignment { get; set; }
        float Width { get; set; }
    }

    public partial interface Borders : IEnumerable
    {
        Border this[WdBorderType Index] { get; }
        bool HasHorizontal { get; }
        bool HasVertical { get; }
    }

    public partial interface Border
    {
        WdColor Color { get; set; }
        WdLineStyle LineStyle { get; set; }
        WdLineWidth LineWidth { get; set; }
        bool Visible { get; set; }
    }

    public partial interface Fields : IEnumerable
    {
        Field this[int Index] { get; }
        int Count { get; }
    }

    public partial interface Field
    {
        Range Code { get; set; }
        void Delete();
        Range Result { get; set; }
    }

    public partial interface ContentControls : IEnumerable
    {
        /// <summary>
        /// Both arguments are required here, with Range passed by ref, while in Word's interop the
        /// type defaults to a rich-text control and the range is optional.
        /// </summary>
        ContentControl Add(WdContentControlType Type, ref object Range);
        int Count { get; }
    }

    public partial interface ContentControl
    {
        void Delete(bool DeleteContents = false);
        bool LockContentControl { get; set; }
        bool LockContents { get; set; }
        Range Range { get; }
        string Tag { get; set; }
        string Title { get; set; }
    }

    public partial interface InlineShapes : IEnumerable
    {
        InlineShape this[int Index] { get; }
        /// <summary>
        /// LinkToFile, SaveWithDocument and Range must all be passed by ref in this stub, while
        /// Word's interop lets a caller omit them.
        /// </summary>
        InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range);
        int Count { get; }
    }

    public partial interface InlineShape
    {
        void Delete();
    }

    public partial interface Shapes : IEnumerable
    {
        Shape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Left = null, object Top = null, object Width = null, object Height = null, object Anchor = null);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height, object Anchor = null);
        int Count { get; }
        /// <summary>
        /// Index is required by ref here, while Word marks it optional.
        /// </summary>
        ShapeRange Range(ref object Index);
    }

    public partial interface Shape
    {
        Range Anchor { get; }
        void Delete();
        FillFormat Fill { get; }
        float Height { get; set; }
        Hyperlink Hyperlink { get; }
        float Left { get; set; }
        LineFormat Line { get; }
        string Name { get; set; }
        TextFrame TextFrame { get; }
        TextFrame2 TextFrame2 { get; }
        float Top { get; set; }
        MsoShapeType Type { get; }
        float Width { get; set; }
    }

    public partial interface TextFrame
    {
        int AutoSize { get; set; }
        Range TextRange { get; }
    }

    public partial interface ShapeRange
    {
        int Count { get; }
        Shape Group();
    }
}
