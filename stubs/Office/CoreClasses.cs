// Stand-in for the Office object model (Microsoft.Office.Core) for this build: custom XML parts
// kept as XML documents, command bars with buttons that raise Click, the file dialog, and the
// fill, line and text formats of shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Core
{
    public partial class CustomXMLPartsClass : CustomXMLParts
    {
        /// <summary>
        /// Keeps custom XML parts, command bars and their controls, file dialogs and shape formats
        /// as in-memory objects, so no call here reaches a running Office application.
        /// </summary>
        private readonly List<CustomXMLPartClass> items = new List<CustomXMLPartClass>();

        public int Count { get { return items.Count; } }

        public CustomXMLPart this[object Index]
        {
            get { return Index is string ? items.FirstOrDefault(p => p.Id == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>Adds a part holding XML (an empty part to fill with LoadXML when XML is empty).</summary>
        public CustomXMLPart Add(string XML = "", object SchemaCollection = null)
        {
            CustomXMLPartClass part = new CustomXMLPartClass(this);
            if (!string.IsNullOrEmpty(XML))
                part.LoadXML(XML);
            items.Add(part);
            return part;
        }

        internal void Remove(CustomXMLPartClass part)
        {
            items.Remove(part);
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class CustomXMLPartClass : CustomXMLPart
    {
        private readonly CustomXMLPartsClass parts;
        private readonly XmlDocument document = new XmlDocument();

        internal CustomXMLPartClass(CustomXMLPartsClass parts)
        {
            this.parts = parts;
            Id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        }

        public string Id { get; private set; }
        public string XML { get { return document.OuterXml; } }

        /// <summary>Loads the XML into an empty part; false when the part already holds XML or the text is not well-formed.</summary>
        public bool LoadXML(string XML)
        {
            if (document.DocumentElement != null)
                return false;
            try
            {
                document.LoadXml(XML);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public CustomXMLNode SelectSingleNode(string XPath)
        {
            XmlNode node = document.SelectSingleNode(XPath);
            return node == null ? null : new CustomXMLNodeClass(node);
        }

        public void Delete()
        {
            parts.Remove(this);
        }
    }

    public partial class CustomXMLNodesClass : CustomXMLNodes
    {
        private readonly List<CustomXMLNode> items;

        internal CustomXMLNodesClass(IEnumerable<CustomXMLNode> nodes)
        {
            items = nodes.ToList();
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public partial class CustomXMLNodeClass : CustomXMLNode
    {
        private readonly XmlNode node;

        internal CustomXMLNodeClass(XmlNode node)
        {
            this.node = node;
        }

        public string BaseName { get { return node.LocalName; } }
        public string XML { get { return node.OuterXml; } }

        public string NodeValue
        {
            get { return node is XmlElement ? node.InnerText : node.Value; }
            set { if (node is XmlElement) node.InnerText = value; else node.Value = value; }
        }

        public CustomXMLNodes Attributes
        {
            get { return new CustomXMLNodesClass(node.Attributes == null ? Enumerable.Empty<CustomXMLNode>() : node.Attributes.Cast<XmlNode>().Select(a => (CustomXMLNode)new CustomXMLNodeClass(a))); }
        }
    }

    public partial class CommandBarsClass : CommandBars
    {
        private readonly Dictionary<string, CommandBarClass> bars = new Dictionary<string, CommandBarClass>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A bar by name (made on first use, e.g. the "Cell" context menu).</summary>
        public CommandBar this[object Index]
        {
            get
            {
                // Any name gives a bar, made empty on first use. Office instead fails for a name
                // it has no bar for, and its built-in bars such as Cell already hold their own
                // controls.
                string name = Convert.ToString(Index);
                CommandBarClass bar;
                if (!bars.TryGetValue(name, out bar))
                    bars[name] = bar = new CommandBarClass(name);
                return bar;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return bars.Values.ToList().GetEnumerator();
        }
    }

    public partial class CommandBarClass : CommandBar
    {
        private readonly CommandBarControlsClass controls;

        internal CommandBarClass(string name)
        {
            Name = name;
            controls = new CommandBarControlsClass(this);
        }

        public string Name { get; private set; }
        public CommandBarControls Controls { get { return controls; } }

        /// <summary>Restores the built-in bar: the controls added to it go.</summary>
        public void Reset()
        {
            // This only clears the added controls and leaves the bar empty, whereas Office's Reset
            // puts a built-in bar's own controls back.
            controls.items.Clear();
        }
    }

    public partial class CommandBarControlsClass : CommandBarControls
    {
        private readonly object parent;
        internal readonly List<CommandBarControlClass> items = new List<CommandBarControlClass>();

        internal CommandBarControlsClass(object parent)
        {
            this.parent = parent;
        }

        public int Count { get { return items.Count; } }

        public CommandBarControl this[object Index]
        {
            get { return Index is string ? items.FirstOrDefault(c => c.Caption == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }

        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            // Only the popup type gets a popup object, and every other type becomes a plain button
            // carrying that Type. Id, Parameter and Temporary are ignored here, unlike Office,
            // where an Id adds the built-in control it names.
            MsoControlType type = Type == null || Type is System.Reflection.Missing ? MsoControlType.msoControlButton : (MsoControlType)Convert.ToInt32(Type);
            CommandBarControlClass control = type == MsoControlType.msoControlPopup ? new CommandBarPopupClass(this, parent) : new CommandBarControlClass(this, parent, type);
            int before = Before == null || Before is System.Reflection.Missing ? items.Count : Convert.ToInt32(Before) - 1;
            items.Insert(Math.Max(0, Math.Min(before, items.Count)), control);
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    /// <summary>A command bar button or popup; Execute() clicks it.</summary>
    public partial class CommandBarControlClass : CommandBarButton
    {
        private readonly CommandBarControlsClass owner;
        private readonly object parent;

        internal CommandBarControlClass(CommandBarControlsClass owner, object parent, MsoControlType type)
        {
            this.owner = owner;
            this.parent = parent;
            Type = type;
            Enabled = true;
            Visible = true;
        }

        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public MsoControlType Type { get; private set; }
        public MsoButtonState State { get; set; }
        public object Parent { get { return parent; } }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public void Delete(object Temporary = null)
        {
            owner.items.Remove(this);
        }

        /// <summary>Clicks the button: raises Click with this button; as through COM, a handler's exception goes no further than a trace.</summary>
        public void Execute()
        {
            if (!Enabled || Click == null)
                return;
            foreach (_CommandBarButtonEvents_ClickEventHandler handler in Click.GetInvocationList())
            {
                bool cancel = false;
                try
                {
                    handler(this, ref cancel);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("Click handler failed: " + e);
                }
            }
        }
    }

    public partial class CommandBarPopupClass : CommandBarControlClass, CommandBarPopup
    {
        private readonly CommandBarControlsClass controls;

        internal CommandBarPopupClass(CommandBarControlsClass owner, object parent) : base(owner, parent, MsoControlType.msoControlPopup)
        {
            controls = new CommandBarControlsClass(this);
        }

        public CommandBarControls Controls { get { return controls; } }
    }

    /// <summary>Application.FileDialog[type]: one dialog per kind.</summary>
    public partial class FileDialogs
    {
        private readonly Dictionary<MsoFileDialogType, FileDialogClass> dialogs = new Dictionary<MsoFileDialogType, FileDialogClass>();

        public FileDialog this[MsoFileDialogType Type]
        {
            get
            {
                FileDialogClass dialog;
                if (!dialogs.TryGetValue(Type, out dialog))
                    dialogs[Type] = dialog = new FileDialogClass();
                return dialog;
            }
        }
    }

    /// <summary>A file dialog with no window: Show() picks InitialFileName (-1) or, with none set, is cancelled (0).</summary>
    public partial class FileDialogClass : FileDialog, FileDialogSelectedItems
    {
        private readonly List<string> selected = new List<string>();

        public string InitialFileName { get; set; }
        public FileDialogSelectedItems SelectedItems { get { return this; } }
        public string Item { get { return selected.FirstOrDefault(); } }
        public int Count { get { return selected.Count; } }

        string FileDialogSelectedItems.Item(int Index)
        {
            return selected[Index - 1];
        }

        public int Show()
        {
            // No window opens, so the result comes only from InitialFileName with any trailing
            // slash or backslash dropped. Office instead shows the dialog and returns what the
            // user picks.
            selected.Clear();
            if (string.IsNullOrEmpty(InitialFileName))
                return 0;
            selected.Add(InitialFileName.TrimEnd('\\', '/'));
            return -1;
        }

        public IEnumerator GetEnumerator()
        {
            return selected.ToList().GetEnumerator();
        }
    }

    public partial class ColorFormatClass : ColorFormat
    {
        public int RGB { get; set; }
    }

    public partial class FillFormatClass : FillFormat
    {
        public FillFormatClass()
        {
            ForeColor = new ColorFormatClass { RGB = 16777215 };
            Visible = MsoTriState.msoTrue;
        }

        public ColorFormat ForeColor { get; set; }
        public MsoTriState Visible { get; set; }
    }

    /// <summary>The line of a shape or table border (Office and PowerPoint line formats).</summary>
    public partial class LineFormatClass : LineFormat, Microsoft.Office.Interop.PowerPoint.LineFormat
    {
        public LineFormatClass()
        {
            ForeColor = new ColorFormatClass();
            BackColor = new ColorFormatClass { RGB = 16777215 };
            Style = MsoLineStyle.msoLineSingle;
            Visible = MsoTriState.msoTrue;
            Weight = 0.75f;
        }

        public ColorFormat ForeColor { get; set; }
        public ColorFormat BackColor { get; set; }
        public MsoLineStyle Style { get; set; }
        public MsoTriState Visible { get; set; }
        public float Weight { get; set; }
        public float Transparency { get; set; }
    }

    public partial class TextFrame2Class : TextFrame2
    {
        private readonly TextRange2Class textRange = new TextRange2Class();

        public TextRange2 TextRange { get { return textRange; } }
    }

    public partial class TextRange2Class : TextRange2
    {
        private readonly Font2Class font = new Font2Class();

        public TextRange2Class()
        {
            Text = "";
        }

        public string Text { get; set; }
        public Font2 Font { get { return font; } }
    }

    public partial class Font2Class : Font2
    {
        private readonly FillFormatClass fill = new FillFormatClass();

        public Font2Class()
        {
            // These are fixed Calibri 11 black defaults, whereas Office takes a new shape's text
            // format from the document's theme.
            Bold = Italic = StrikeThrough = MsoTriState.msoFalse;
            Size = 11;
            Name = "Calibri";
            UnderlineStyle = MsoTextUnderlineType.msoNoUnderline;
            fill.ForeColor.RGB = 0;
        }

        public MsoTriState Bold { get; set; }
        public MsoTriState Italic { get; set; }
        public float Size { get; set; }
        public MsoTextUnderlineType UnderlineStyle { get; set; }
        public FillFormat Fill { get { return fill; } }
        public MsoTriState StrikeThrough { get; set; }
        public string Name { get; set; }
    }
}
