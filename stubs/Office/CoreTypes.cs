// Stand-in for the Office object model (Microsoft.Office.Core) for this build: the shared
// Office interfaces (command bars, custom XML parts, shape text and lines) the add-ins call.
using System;
using System.Collections;

namespace Microsoft.Office.Core
{
    public partial interface CommandBars : IEnumerable
    {
        /// <summary>
        /// Each interface here carries only some of the members Office declares for it, so calls to
        /// any other member do not compile against these.
        /// </summary>
        CommandBar this[object Index] { get; }
    }

    public partial interface CommandBar
    {
        CommandBarControls Controls { get; }
        void Reset();
    }

    public partial interface CommandBarControls : IEnumerable
    {
        CommandBarControl this[object Index] { get; }
        CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null);
        int Count { get; }
    }

    public partial interface CommandBarControl
    {
        string Caption { get; set; }
        void Delete(object Temporary = null);
        bool Enabled { get; set; }
        dynamic Parent { get; }
        string Tag { get; set; }
        MsoControlType Type { get; }
        bool Visible { get; set; }
    }

    public partial interface CommandBarButton : CommandBarControl, _CommandBarButtonEvents_Event
    {
        MsoButtonState State { get; set; }
    }

    public partial interface _CommandBarButtonEvents_Event
    {
        event _CommandBarButtonEvents_ClickEventHandler Click;
    }

    public partial interface CommandBarPopup : CommandBarControl
    {
        CommandBarControls Controls { get; }
    }

    public partial interface CustomXMLParts : IEnumerable
    {
        CustomXMLPart this[object Index] { get; }
        CustomXMLPart Add(string XML = "", object SchemaCollection = null);
        int Count { get; }
    }

    public partial interface CustomXMLPart
    {
        void Delete();
        bool LoadXML(string XML);
        CustomXMLNode SelectSingleNode(string XPath);
        string XML { get; }
    }

    public partial interface CustomXMLNodes : IEnumerable
    {
        int Count { get; }
    }

    public partial interface CustomXMLNode
    {
        CustomXMLNodes Attributes { get; }
        string BaseName { get; }
        string NodeValue { get; set; }
        string XML { get; }
    }

    public partial interface FillFormat
    {
        MsoTriState Visible { get; set; }
    }

    public partial interface LineFormat
    {
        ColorFormat ForeColor { get; }
        MsoLineStyle Style { get; set; }
        MsoTriState Visible { get; set; }
        float Weight { get; set; }
    }

    public partial interface TextFrame2
    {
        TextRange2 TextRange { get; }
    }

    public partial interface TextRange2
    {
        Font2 Font { get; }
        string Text { get; set; }
    }
}
