// Stand-in for the Office object model (Microsoft.Office.Interop.PowerPoint) for this build: the
// interfaces the add-ins call. VARIANT results are declared dynamic, as through embedded interop types.
using System;
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface Application : _Application
    {
    }

    public partial interface _Application
    {
        /// <summary>
        /// Each interface here carries only some of the members that PowerPoint declares for it.
        /// Its optional size and position parameters keep the type library's -1 defaults, which
        /// leave the value for the implementation to choose.
        /// </summary>
        void Activate();
        Presentation ActivePresentation { get; }
        DocumentWindow ActiveWindow { get; }
        PpAlertLevel DisplayAlerts { get; set; }
        Presentations Presentations { get; }
        string Version { get; }
        DocumentWindows Windows { get; }
    }

    public partial interface Presentations : IEnumerable
    {
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
        int Count { get; }
    }

    public partial interface Presentation : _Presentation
    {
    }

    public partial interface _Presentation
    {
        Application Application { get; }
        CustomXMLParts CustomXMLParts { get; }
        string Name { get; }
        Master SlideMaster { get; }
        Slides Slides { get; }
        DocumentWindows Windows { get; }
    }

    public partial interface DocumentWindows : IEnumerable
    {
        DocumentWindow this[int Index] { get; }
        int Count { get; }
    }

    public partial interface DocumentWindow
    {
        void Activate();
        Selection Selection { get; }
        View View { get; }
    }

    public partial interface View
    {
        dynamic Slide { get; set; }
    }

    public partial interface Selection
    {
        SlideRange SlideRange { get; }
    }

    public partial interface Master
    {
        CustomLayouts CustomLayouts { get; }
    }

    public partial interface CustomLayouts : IEnumerable
    {
        CustomLayout this[object Index] { get; }
        int Count { get; }
    }

    public partial interface CustomLayout
    {
        string Name { get; set; }
    }

    public partial interface Slides : IEnumerable
    {
        Slide this[object Index] { get; }
        Slide AddSlide(int Index, CustomLayout pCustomLayout);
        int Count { get; }
        Slide FindBySlideID(int SlideID);
        dynamic _Index(int Index);
    }

    public partial interface Slide : _Slide
    {
    }

    public partial interface _Slide
    {
        Application Application { get; }
        CustomLayout CustomLayout { get; set; }
        string Name { get; set; }
        dynamic Parent { get; }
        void Select();
        Shapes Shapes { get; }
        int SlideID { get; }
        int SlideIndex { get; }
    }

    public partial interface SlideRange
    {
        Application Application { get; }
        int SlideID { get; }
        int SlideIndex { get; }
    }

    public partial interface Shapes : IEnumerable
    {
        Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1);
        Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        dynamic Application { get; }
        int Count { get; }
        dynamic Parent { get; }
        ShapeRange Range(object Index = null);
    }

    public partial interface Shape
    {
        ActionSettings ActionSettings { get; }
        string AlternativeText { get; set; }
        void Delete();
        FillFormat Fill { get; }
        float Height { get; set; }
        float Left { get; set; }
        LineFormat Line { get; }
        string Name { get; set; }
        dynamic Parent { get; }
        void Select(MsoTriState Replace = MsoTriState.msoTrue);
        Table Table { get; }
        TextFrame TextFrame { get; }
        float Top { get; set; }
        MsoShapeType Type { get; }
        MsoTriState Visible { get; set; }
        float Width { get; set; }
    }

    public partial interface ShapeRange
    {
        int Count { get; }
        Shape Group();
    }

    public partial interface ActionSettings : IEnumerable
    {
        ActionSetting this[PpMouseActivation Index] { get; }
    }

    public partial interface ActionSetting
    {
        PpActionType Action { get; set; }
        Hyperlink Hyperlink { get; }
    }

    public partial interface Hyperlink
    {
        string Address { get; set; }
        string TextToDisplay { get; set; }
    }

    public partial interface LineFormat
    {
        ColorFormat BackColor { get; set; }
        ColorFormat ForeColor { get; set; }
        MsoLineStyle Style { get; set; }
        float Transparency { get; set; }
        MsoTriState Visible { get; set; }
        float Weight { get; set; }
    }

    public partial interface TextFrame
    {
        PpAutoSize AutoSize { get; set; }
        TextRange TextRange { get; }
    }

    public partial interface TextRange
    {
        ActionSettings ActionSettings { get; }
        void Delete();
        Font Font { get; }
        int IndentLevel { get; set; }
        ParagraphFormat ParagraphFormat { get; }
        string Text { get; set; }
    }

    public partial interface Font
    {
        MsoTriState Bold { get; set; }
        ColorFormat Color { get; }
        MsoTriState Italic { get; set; }
        string Name { get; set; }
        float Size { get; set; }
        MsoTriState Underline { get; set; }
    }

    public partial interface ParagraphFormat
    {
        PpParagraphAlignment Alignment { get; set; }
        PpBaselineAlignment BaseLineAlignment { get; set; }
        MsoTriState WordWrap { get; set; }
    }

    public partial interface Table
    {
        Application Application { get; }
        Cell Cell(int Row, int Column);
        Columns Columns { get; }
        bool FirstCol { get; set; }
        bool FirstRow { get; set; }
        bool HorizBanding { get; set; }
        bool LastCol { get; set; }
        bool LastRow { get; set; }
        Rows Rows { get; }
        bool VertBanding { get; set; }
    }

    public partial interface Rows : IEnumerable
    {
        Row this[int Index] { get; }
        Row Add(int BeforeRow = -1);
        int Count { get; }
    }

    public partial interface Row
    {
        void Delete();
        float Height { get; set; }
    }

    public partial interface Columns : IEnumerable
    {
        Column this[int Index] { get; }
        Column Add(int BeforeColumn = -1);
        int Count { get; }
    }

    public partial interface Column
    {
        void Delete();
        float Width { get; set; }
    }

    public partial interface Cell
    {
        Borders Borders { get; }
        void Merge(Cell MergeTo);
        Shape Shape { get; }
        void Split(int NumRows, int NumColumns);
    }

    public partial interface Borders : IEnumerable
    {
        LineFormat this[PpBorderType BorderType] { get; }
    }
}
