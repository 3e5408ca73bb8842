/*
 * Builds a one-sheet .xlsx file from formatting pieces passed in through a COM-exposed interface,
 * and returns the path of the file it wrote. Callers first register fonts, fill colors, number
 * formats, borders and alignments. Each Add method deduplicates by value in its own linked list
 * and returns a zero-based index, while AddCellFormat stores SVStyle objects that refer to those
 * indices. Sheet data, column definitions and merge ranges arrive as raw inner XML strings. Create
 * must come last: it turns the collected lists into a Stylesheet, shifting fill, border and cell
 * format positions past the default entries it puts first, and writes the workbook to a
 * per-instance temp file.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace OfficeTableComponent
{
    /// <summary>
    /// COM-visible through the fixed GUID; with ClassInterfaceType.None no class interface is
    /// generated, so COM clients reach the members only through IWorkbookCreator.
    /// </summary>
    [Guid("5DE612FB-6C85-4F14-B1B7-DD24AC192A46")]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkbookCreator : IWorkbookCreator
    {
        /// <summary>
        /// Font settings as received from AddFont, plus the position assigned in m_fonts.
        /// whatsSetMask says which settings are in force: the FontWeight bit enables the size
        /// element and the FontFormat bit enables the text format flags.
        /// </summary>
        private class FontStruct : IEquatable<FontStruct>
        {
            public int fontWeight;
            public int txtFormatMask;
            public string fontName;
            /// <summary>
            /// 0xF000000 is the no-color value: GetObject writes a Color element only when color
            /// differs from it.
            /// </summary>
            public int color = 0xF000000;
            public int whatsSetMask;
            /// <summary>
            /// Position in m_fonts, set by AddFont when the font is first stored. It equals the
            /// font's position in the written Fonts list, because GenerateStylesheet writes fonts
            /// in list order with nothing ahead of them.
            /// </summary>
            public int index;

            public FontStruct(int _whatsSetMask, int _fontWeight, string _fontName, int _txtFormatMask, int _color)
            {
                this.fontWeight = _fontWeight;
                this.fontName = _fontName;
                this.txtFormatMask = _txtFormatMask;
                this.color = _color;
                this.whatsSetMask = _whatsSetMask;
            }

            /// <summary>
            /// LinkedList.Contains and Find reach this through the default equality comparer, so
            /// fonts are matched field by field. whatsSetMask is part of the match, so two fonts
            /// with the same values but different masks get separate entries.
            /// </summary>
            public bool Equals(FontStruct other)
            {
                // index is not compared, so equal fonts share the font index added first.
                return other != null &&
                    other.whatsSetMask == this.whatsSetMask &&
                    other.color == this.color &&
                    other.fontWeight == this.fontWeight &&
                    other.txtFormatMask == this.txtFormatMask &&
                    other.fontName == this.fontName;
            }
            /// <summary>
            /// Builds the Open XML Font element from the stored settings, adding only the parts
            /// that are set; with nothing set it returns an empty Font.
            /// </summary>
            public Font GetObject()
            {
                List<OpenXmlElement> parts = new List<OpenXmlElement>();
                // fontWeight is written as the FontSize value, and only when it is positive and
                // flagged by the FontWeight bit; a weight of 0 adds no size even with the bit set.
                if (fontWeight > 0 && (whatsSetMask & FontWeight) != 0)
                    parts.Add(new FontSize { Val = fontWeight });

                // The text format flags are read only when FontFormat is set in whatsSetMask;
                // otherwise italic, bold, underline and strike are left off whatever txtFormatMask
                // holds. For example a txtFormatMask of 0x03 gives Italic and Bold.
                if ((whatsSetMask & FontFormat) != 0)
                {
                    if ((txtFormatMask & TXT_FORMAT_ITALIC) != 0)
                        parts.Add(new Italic());
                    if ((txtFormatMask & TXT_FORMAT_BOLD) != 0)
                        parts.Add(new Bold());
                    if ((txtFormatMask & TXT_FORMAT_UNDERLINE) != 0)
                        parts.Add(new Underline());
                    if ((txtFormatMask & TXT_FORMAT_STRIKETHROUGH) != 0)
                        parts.Add(new Strike());
                }

                if (color != 0xF000000)
                    parts.Add(new Color { Rgb = formatColor4OpenXML(color) });

                // A null or empty name adds no FontName element.
                if (fontName != null && fontName.Length > 0)
                    parts.Add(new FontName { Val = fontName });
                return new Font(parts);
            }
        }

        /// <summary>
        /// Border colors and styles for the four sides, with each side's style resolved from its
        /// name and width when the struct is built; index is its position in m_borders.
        /// </summary>
        private class BorderStruct : IEquatable<BorderStruct>
        {
            public int leftBorderColor = 0xF000000;
            public int rightBorderColor = 0xF000000;
            public int bottomBorderColor = 0xF000000;
            public int topBorderColor = 0xF000000;
            public BorderStyleValues leftBorderStyle;
            public BorderStyleValues rightBorderStyle;
            public BorderStyleValues bottomBorderStyle;
            public BorderStyleValues topBorderStyle;
            public int index;

            public BorderStruct(int whatsSetMask, int _leftBorderColor, int _rightBorderColor,
                        int _bottomBorderColor, int _topBorderColor,
                        float _leftBorderWidth, float _rightBorderWidth,
                        float _bottomBorderWidth, float _topBorderWidth,
                        string _leftBorderStyle, string _rightBorderStyle,
                        string _bottomBorderStyle, string _topBorderStyle)
            {
                leftBorderColor = _leftBorderColor;
                rightBorderColor = _rightBorderColor;
                bottomBorderColor = _bottomBorderColor;
                topBorderColor = _topBorderColor;

                // Style names and widths are collapsed into one BorderStyleValues per side right
                // away, so two borders with different inputs that map to the same styles and
                // colors compare equal in AddBorders.
                leftBorderStyle = Convert2Enum(_leftBorderStyle, _leftBorderWidth);
                rightBorderStyle = Convert2Enum(_rightBorderStyle, _rightBorderWidth);
                bottomBorderStyle = Convert2Enum(_bottomBorderStyle, _bottomBorderWidth);
                topBorderStyle = Convert2Enum(_topBorderStyle, _topBorderWidth);
            }

            /// <summary>
            /// index is left out of the comparison, so AddBorders finds an earlier border with the
            /// same colors and styles. Colors are compared even for sides whose style is None,
            /// although GetObject writes no color for those sides.
            /// </summary>
            public bool Equals(BorderStruct other)
            {
                return other != null &&
                    other.leftBorderColor == this.leftBorderColor &&
                    other.rightBorderColor == this.rightBorderColor &&
                    other.bottomBorderColor == this.bottomBorderColor &&
                    other.topBorderColor == this.topBorderColor &&
                    other.leftBorderStyle == this.leftBorderStyle &&
                    other.rightBorderStyle == this.rightBorderStyle &&
                    other.bottomBorderStyle == this.bottomBorderStyle &&
                    other.topBorderStyle == this.topBorderStyle;
            }

            /// <summary>
            /// A recognised style name wins and the width is ignored; any other name, including
            /// null, picks a style from the width alone.
            /// </summary>
            private BorderStyleValues Convert2Enum(string strStyle, float width)
            {
                if (strStyle == "none") return BorderStyleValues.None;
                else if (strStyle == "dotted") return BorderStyleValues.Dotted;
                else if (strStyle == "double") return BorderStyleValues.Double;
                else if (strStyle == "dash") return BorderStyleValues.Dashed;
                else if (strStyle == "dashdot") return BorderStyleValues.DashDot;
                else if (strStyle == "dashdotdot") return BorderStyleValues.DashDotDot;
                else
                {
                    // Width thresholds: below 0.01 counts as no width and gives Thin; 0.3 gives
                    // Hair, 1.0 Thin, 2.0 Medium and 3.0 Thick. The last else is reached only by
                    // NaN, since every comparison with NaN is false, and yields None.
                    if (width < 0.01d) return BorderStyleValues.Thin;
                    else if (width < 0.5d) return BorderStyleValues.Hair;
                    else if (width < 1.5d) return BorderStyleValues.Thin;
                    else if (width < 2.25d) return BorderStyleValues.Medium;
                    else if (width >= 2.25d) return BorderStyleValues.Thick;
                    else return BorderStyleValues.None;
                }
            }

            /// <summary>
            /// Builds the Border element with children in the order left, right, top, bottom,
            /// diagonal, the order the spreadsheet schema requires for these elements; an empty
            /// DiagonalBorder fills the diagonal slot.
            /// </summary>
            public Border GetObject()
            {
                OpenXmlElement[] boElements = new OpenXmlElement[5];

                // A side with style None gets no Color child; other sides carry their color. A
                // color left at 0xF000000 has no bits in the low three bytes and is written as
                // FF000000.
                boElements[0] = leftBorderStyle == BorderStyleValues.None ?
                                new LeftBorder { Style = leftBorderStyle } :
                                new LeftBorder(new Color { Rgb = formatColor4OpenXML(leftBorderColor) })
                                { Style = leftBorderStyle };

                boElements[1] = rightBorderStyle == BorderStyleValues.None ?
                                new RightBorder { Style = rightBorderStyle } :
                                new RightBorder(new Color { Rgb = formatColor4OpenXML(rightBorderColor) })
                                { Style = rightBorderStyle };

                boElements[2] = topBorderStyle == BorderStyleValues.None ?
                                new TopBorder { Style = topBorderStyle } :
                                new TopBorder(new Color { Rgb = formatColor4OpenXML(topBorderColor) })
                                { Style = topBorderStyle };

                boElements[3] = bottomBorderStyle == BorderStyleValues.None ?
                                new BottomBorder { Style = bottomBorderStyle } :
                                new BottomBorder(new Color { Rgb = formatColor4OpenXML(bottomBorderColor) })
                                { Style = bottomBorderStyle };

                boElements[4] = new DiagonalBorder { };

                return new Border(boElements);
            }
        }

        /// <summary>
        /// Alignment settings from AddAlignment, already converted to Open XML values, plus the
        /// position assigned in m_alighments.
        /// </summary>
        private class AlignmentStruct : IEquatable<AlignmentStruct>
        {
            /// <summary>
            /// Stays Center unless the AlignVertical bit is set together with a recognised code.
            /// </summary>
            public VerticalAlignmentValues vertical = VerticalAlignmentValues.Center;
            public HorizontalAlignmentValues horizontal;
            public bool wordWrap;
            public uint indentVal;
            /// <summary>
            /// Kept so GetObject knows whether WrapText was supplied; it is not part of Equals.
            /// </summary>
            public int whatsSetMask;
            public int index;

            public AlignmentStruct(int _whatsSetMask, int vAlign, int hAlign, bool _wordWrap, int indent)
            {
                whatsSetMask = _whatsSetMask;
                // An unrecognised vertical code falls back to Center, the same result as xlCenter.
                if ((whatsSetMask & AlignVertical) != 0)
                {
                    switch (vAlign)
                    {
                        case xlTop: vertical = VerticalAlignmentValues.Top; break;
                        case xlCenter: vertical = VerticalAlignmentValues.Center; break;
                        case xlBottom: vertical = VerticalAlignmentValues.Bottom; break;
                        case xlJustify: vertical = VerticalAlignmentValues.Justify; break;
                        case xlDistributed: vertical = VerticalAlignmentValues.Distributed; break;
                        default: vertical = VerticalAlignmentValues.Center; break;
                    }
                }
                // xlCenter, xlJustify and xlDistributed are shared with the vertical switch.
                // Without the AlignHorizontal bit, horizontal keeps its default value;
                // unrecognised codes map to General.
                if ((whatsSetMask & AlignHorizontal) != 0)
                {
                    switch (hAlign)
                    {
                        case xlLeft: horizontal = HorizontalAlignmentValues.Left; break;
                        case xlCenter: horizontal = HorizontalAlignmentValues.Center; break;
                        case xlRight: horizontal = HorizontalAlignmentValues.Right; break;
                        case xlJustify: horizontal = HorizontalAlignmentValues.Justify; break;
                        case xlDistributed: horizontal = HorizontalAlignmentValues.Distributed; break;
                        case xlCenterAcrossSelection: horizontal = HorizontalAlignmentValues.CenterContinuous; break;
                        case xlFill: horizontal = HorizontalAlignmentValues.Fill; break;
                        case xlGeneral: horizontal = HorizontalAlignmentValues.General; break;
                        default: horizontal = HorizontalAlignmentValues.General; break;
                    }
                }
                if ((whatsSetMask & AlignText) != 0)
                {
                    wordWrap = _wordWrap;
                }
                // Indent is stored whatever the mask says; a negative indent wraps when cast to
                // uint, for example -1 becomes 4294967295.
                indentVal = (uint)indent;
            }

            /// <summary>
            /// whatsSetMask is not compared, so an alignment with the AlignText bit and wordWrap
            /// false matches one without the bit, and whichever was added first decides whether
            /// GetObject writes WrapText.
            /// </summary>
            public bool Equals(AlignmentStruct other)
            {
                return other != null &&
                    other.vertical == this.vertical &&
                    other.horizontal == this.horizontal &&
                    other.wordWrap == this.wordWrap &&
                    other.indentVal == this.indentVal;
            }

            /// <summary>
            /// WrapText is written only when the AlignText bit was set; otherwise the attribute is
            /// omitted rather than written as false.
            /// </summary>
            public Alignment GetObject()
            {
                if ((whatsSetMask & AlignText) != 0)
                {
                    return new Alignment()
                    {
                        Vertical = vertical,
                        Horizontal = horizontal,
                        Indent = indentVal,
                        WrapText = wordWrap
                    };
                }
                else
                {
                    return new Alignment()
                    {
                        Vertical = vertical,
                        Horizontal = horizontal,
                        Indent = indentVal
                    };
                }
            }
        }

        /// <summary>
        /// Wraps a plain value (a fill color or a number format string) with the position it was
        /// given in its list, so these can be deduplicated the same way as fonts and borders.
        /// </summary>
        private class PrimitiveWithIndex<T> : IEquatable<PrimitiveWithIndex<T>>
        {
            private T primitive;
            public int index;

            public PrimitiveWithIndex(T t)
            {
                primitive = t;
            }

            public T Val()
            {
                return primitive;
            }

            public bool Equals(PrimitiveWithIndex<T> other)
            {
                // Equality is on the wrapped value only, using the default comparer for T, so
                // index never affects a lookup.
                return other != null && EqualityComparer<T>.Default.Equals(other.primitive, primitive);
            }
        }

        /// <summary>
        /// Bits of the txtFormatMask passed to AddFont.
        /// </summary>
        private const long TXT_FORMAT_ITALIC = 0x01;
        private const long TXT_FORMAT_BOLD = 0x02;
        private const long TXT_FORMAT_UNDERLINE = 0x04;
        private const long TXT_FORMAT_STRIKETHROUGH = 0x08;

        /// <summary>
        /// Bits of the whatsSetMask values: FontFormat and FontWeight for AddFont, AlignText,
        /// AlignHorizontal and AlignVertical for AddAlignment. BordersSetMask covers the five bits
        /// 0x10 through 0x100 of SVStyle.WhatsSet; any one of them makes a cell format use its
        /// border.
        /// </summary>
        private const int FontFormat = 0x02;
        private const int FontWeight = 0x04;
        private const int BordersSetMask = 0x1F0;
        private const int AlignText = 0x10000;
        private const int AlignHorizontal = 0x20000;
        private const int AlignVertical = 0x40000;

        /// <summary>
        /// Alignment codes that AlignmentStruct translates into Open XML values.
        /// </summary>
        private const int xlTop = -4160;
        private const int xlCenter = -4108;
        private const int xlBottom = -4107;
        private const int xlJustify = -4130;
        private const int xlDistributed = -4117;
        private const int xlLeft = -4131;
        private const int xlRight = -4152;
        private const int xlCenterAcrossSelection = 7;
        private const int xlFill = 5;
        private const int xlGeneral = 1;

        /// <summary>
        /// Target path, fixed when the instance is constructed; Create writes the workbook there
        /// and returns it.
        /// </summary>
        private string m_filepath;

        private int m_numRows;
        private int m_numCols;
        private bool m_createMerges;
        private bool m_addCols;

        /// <summary>
        /// Templates for the Protection child of each CellFormat; GetCellFormatObject clones them
        /// because an Open XML element can belong to only one parent.
        /// </summary>
        private Protection m_unprotected = new Protection { Locked = false };
        private Protection m_protected = new Protection { Locked = true };

        /// <summary>
        /// Registries filled by the Add methods. List position is the index each Add method returns
        /// and the order GenerateStylesheet writes; lookups are linear scans.
        /// </summary>
        private LinkedList<FontStruct> m_fonts = new LinkedList<FontStruct>();
        private LinkedList<PrimitiveWithIndex<int>> m_backgroundColors = new LinkedList<PrimitiveWithIndex<int>>();
        private LinkedList<PrimitiveWithIndex<string>> m_numberFormats = new LinkedList<PrimitiveWithIndex<string>>();
        private LinkedList<BorderStruct> m_borders = new LinkedList<BorderStruct>();
        /// <summary>
        /// Stored without deduplication and converted only when the stylesheet is generated, so
        /// every alignment a style refers to must be registered before Create; ElementAt on
        /// m_alighments throws for an index past the end.
        /// </summary>
        private LinkedList<SVStyle> m_cellFormats = new LinkedList<SVStyle>();
        private LinkedList<AlignmentStruct> m_alighments = new LinkedList<AlignmentStruct>();
        /// <summary>
        /// Worksheet content set as raw inner XML by the Set...XMLStr methods; m_cols and m_merges
        /// go into the worksheet only after their setters have run.
        /// </summary>
        private SheetData m_sheetData = new SheetData();
        private Columns m_cols = new Columns();
        private MergeCells m_merges = new MergeCells();

        public WorkbookCreator()
        {
            // The new GUID in the name gives each instance its own file in the temp folder.
            m_filepath = System.IO.Path.GetTempPath() + @"\svformatting" + Guid.NewGuid().ToString() + ".xlsx";
        }

        public string Create()
        {
            // Writes the package in one pass: workbook part, styles built from everything
            // registered so far, one worksheet, then the sheet entry that links the workbook to
            // that worksheet.
            SpreadsheetDocument document = SpreadsheetDocument.Create(m_filepath, SpreadsheetDocumentType.Workbook);

            WorkbookPart workbookpart = document.AddWorkbookPart();
            workbookpart.Workbook = new Workbook();


            // Add Stylesheet to the previously added WorkbookPart    
            WorkbookStylesPart stylesPart = document.WorkbookPart.AddNewPart<WorkbookStylesPart>();
            // GenerateStylesheet reads all registries at this point, so Add calls made after
            // Create do not reach this file.
            stylesPart.Stylesheet = GenerateStylesheet();
            stylesPart.Stylesheet.Save();

            WorksheetPart sheetPart = workbookpart.AddNewPart<WorksheetPart>();

            // Children are added in the order cols, sheetData, mergeCells, which the worksheet
            // schema requires; cols and mergeCells are left out until their setters have supplied
            // content.
            if (m_addCols)
            {
                if (m_createMerges)
                    sheetPart.Worksheet = new Worksheet(new OpenXmlElement[] { m_cols, m_sheetData, m_merges });
                else
                    sheetPart.Worksheet = new Worksheet(new OpenXmlElement[] { m_cols, m_sheetData });
            }
            else
            {
                if (m_createMerges)
                    sheetPart.Worksheet = new Worksheet(new OpenXmlElement[] { m_sheetData, m_merges });
                else
                    sheetPart.Worksheet = new Worksheet(new OpenXmlElement[] { m_sheetData });
            }

            Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());
            // The single sheet gets SheetId 1 and is tied to the worksheet part through that
            // part's relationship id.
            Sheet sheet = new Sheet()
            {
                Id = document.WorkbookPart.GetIdOfPart(sheetPart),
                SheetId = 1,
                Name = "SVFormattingSheet"
            };
            sheets.Append(sheet);

            workbookpart.Workbook.Save();

            // Closing the document flushes the package to disk before the path is handed back.
            document.Close();
            return m_filepath;
        }
        public void SetSheetDataXMLStr(string innerXML)
        {
            // Replaces the SheetData children with the caller's XML, which must parse as
            // well-formed child elements of sheetData.
            m_sheetData.InnerXml = innerXML;
        }
        public void SetColsXMLStr(string innerXML)
        {
            // Setting the column XML also turns on the cols element in Create.
            m_cols.InnerXml = innerXML;
            m_addCols = true;
        }
        public void SetMergesXmlStr(string innerXML)
        {
            // Setting the merge XML also turns on the mergeCells element in Create.
            m_merges.InnerXml = innerXML;
            m_createMerges = true;
        }
        private static string formatColor4OpenXML(int color)
        {
            // Writes the low byte first, then the second and third bytes, after FF for full alpha;
            // bits above the third byte are dropped. For example 0x0000FF gives FFFF0000 and
            // 0x123456 gives FF563412.
            string retString = String.Format("FF{0:X2}{1:X2}{2:X2}", color & 0x0000ff, (color & 0x00ff00) >> 8, (color & 0xff0000) >> 16);
            return retString;
        }
        //create CellFormat object from a style(SVStyle) object
        private CellFormat GetCellFormatObject(SVStyle style)
        {
            // Stored ids are shifted to stylesheet positions: fills by 2 for the two leading
            // default fills, borders by 1 for the leading empty border, while FontId and
            // NumberFormatId are used as given. A value of -1 marks AlignmentId, NumberFormatId or
            // BackgroundId as unset. BordersId 0 with any border bit set gives BorderId 1; with no
            // border bit, 0 selects the empty default border. Every branch gives a locked or
            // unlocked Protection from the ReadOnly flag of ISVStyle2, and the cast fails if the
            // style object does not support that interface.
            uint borderID = (uint)((style.WhatsSet & BordersSetMask) != 0 ? style.BordersId + 1 : 0);
            // With an alignment, its element is fetched by position from m_alighments and
            // ApplyAlignment is set to true.
            if (style.AlignmentId != -1)
            {
                // When a number format is present, QuotePrefix is not written even if the style
                // asks for it. A NumberFormatId of 0, the General format, still counts as set
                // here.
                if (style.NumberFormatId != -1 && style.BackgroundId != -1)
                {
                    return new CellFormat
                    {
                        NumberFormatId = (uint)style.NumberFormatId,
                        FontId = (uint)style.FontId,
                        FillId = (uint)style.BackgroundId + 2,
                        BorderId = borderID,
                        ApplyNumberFormat = true,
                        ApplyFill = true,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone(),
                    };
                }
                else if (style.NumberFormatId != -1)
                {
                    return new CellFormat
                    {
                        NumberFormatId = (uint)style.NumberFormatId,
                        FontId = (uint)style.FontId,
                        BorderId = borderID,
                        ApplyNumberFormat = true,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                    };
                }
                else if (style.BackgroundId != -1 && style.QuotePrefix == 1)
                {
                    return new CellFormat
                    {
                        FontId = (uint)style.FontId,
                        FillId = (uint)style.BackgroundId + 2,
                        BorderId = borderID,
                        ApplyFill = true,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        QuotePrefix = true,
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                    };
                }
                else if (style.BackgroundId != -1)
                {
                    return new CellFormat
                    {
                        FontId = (uint)style.FontId,
                        FillId = (uint)style.BackgroundId + 2,
                        BorderId = borderID,
                        ApplyFill = true,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                    };
                }
                else if (style.QuotePrefix == 1)
                {
                    return new CellFormat
                    {
                        FontId = (uint)style.FontId,
                        BorderId = borderID,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        QuotePrefix = true,
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                    };
                }
                else
                {
                    return new CellFormat
                    {
                        FontId = (uint)style.FontId,
                        BorderId = borderID,
                        ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                        ApplyAlignment = true,
                        Alignment = m_alighments.ElementAt(style.AlignmentId).GetObject(),
                        ApplyProtection = true,
                        Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                    };
                }
            }

            // Same cases without an alignment: no Alignment child, and ApplyAlignment is written
            // as false.
            if (style.NumberFormatId != -1 && style.BackgroundId != -1)
            {
                return new CellFormat
                {
                    NumberFormatId = (uint)style.NumberFormatId,
                    FontId = (uint)style.FontId,
                    FillId = (uint)style.BackgroundId + 2,
                    BorderId = borderID,
                    ApplyNumberFormat = true,
                    ApplyFill = true,
                    ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                    ApplyAlignment = false,
                    ApplyProtection = true,
                    Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone(),
                };
            }
            if (style.NumberFormatId != -1)
            {
                return new CellFormat
                {
                    NumberFormatId = (uint)style.NumberFormatId,
                    FontId = (uint)style.FontId,
                    BorderId = borderID,
                    ApplyNumberFormat = true,
                    ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                    ApplyAlignment = false,
                    ApplyProtection = true,
                    Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                };
            }
            else if (style.BackgroundId != -1 && style.QuotePrefix == 1)
            {
                return new CellFormat
                {
                    FontId = (uint)style.FontId,
                    FillId = (uint)style.BackgroundId + 2,
                    BorderId = borderID,
                    ApplyFill = true,
                    ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                    ApplyAlignment = false,
                    QuotePrefix = true,
                    ApplyProtection = true,
                    Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                };
            }
            else if (style.BackgroundId != -1)
            {
                return new CellFormat
                {
                    FontId = (uint)style.FontId,
                    FillId = (uint)style.BackgroundId + 2,
                    BorderId = borderID,
                    ApplyFill = true,
                    ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                    ApplyAlignment = false,
                    ApplyProtection = true,
                    Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                };
            }
            else if (style.QuotePrefix == 1)
            {
                return new CellFormat
                {
                    FontId = (uint)style.FontId,
                    BorderId = borderID,
                    ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                    ApplyAlignment = false,
                    QuotePrefix = true,
                    ApplyProtection = true,
                    Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
                };
            }
            return new CellFormat
            {
                FontId = (uint)style.FontId,
                BorderId = borderID,
                ApplyBorder = (style.WhatsSet & BordersSetMask) != 0,
                ApplyAlignment = false,
                ApplyProtection = true,
                Protection = ((ISVStyle2)style).ReadOnly ? (Protection)m_protected.Clone() : (Protection)m_unprotected.Clone()
            };
        }

        //Font related calls
        public int AddFont(int whatsSetMask, int fontWeight, String fontName, int txtFormatMask, int color)
        {
            // Returns the index of an equal font already stored, or appends this one with index
            // equal to the old count; the first font gets 0, and a repeat of it gets 0 again.
            FontStruct t = new FontStruct(whatsSetMask, fontWeight, fontName, txtFormatMask, color);
            if (m_fonts.Contains(t))
            {
                return m_fonts.Find(t).Value.index;
            }
            else
            {
                t.index = m_fonts.Count();
                m_fonts.AddLast(t);
                return t.index;
            }
        }

        public int AddBackground(int color)
        {
            // Fill colors are deduplicated by value; the returned index plus 2 is the FillId a
            // cell format gets, because two default fills come first in the stylesheet.
            PrimitiveWithIndex<int> t = new PrimitiveWithIndex<int>(color);
            if (m_backgroundColors.Contains(t))
            {
                return m_backgroundColors.Find(t).Value.index;
            }
            else
            {
                t.index = m_backgroundColors.Count();
                m_backgroundColors.AddLast(t);
                return t.index;
            }
        }

        public int AddBorders(int whatsSetMask, int leftBorderColor, int rightBorderColor,
                    int bottomBorderColor, int topBorderColor,
                    float leftBorderWidth, float rightBorderWidth,
                    float bottomBorderWidth, float topBorderWidth,
                    string leftBorderStyle, string rightBorderStyle,
                    string bottomBorderStyle, string topBorderStyle)
        {
            // The returned index plus 1 is the BorderId a cell format gets, since the empty
            // default border comes first in the stylesheet.
            BorderStruct t = new BorderStruct(whatsSetMask, leftBorderColor, rightBorderColor,
                                            bottomBorderColor, topBorderColor, leftBorderWidth,
                                            rightBorderWidth, bottomBorderWidth, topBorderWidth,
                                            leftBorderStyle, rightBorderStyle,
                                            bottomBorderStyle, topBorderStyle);
            if (m_borders.Contains(t))
            {
                return m_borders.Find(t).Value.index;
            }
            else
            {
                t.index = m_borders.Count();
                m_borders.AddLast(t);
                return t.index;
            }
        }

        private int ProcessNumberFormattning(string formatString)
        {
            // Built-in formats keep their fixed ids. Any other string gets a value of at least
            // 164, the first id for custom formats, which AddNumberFormat only uses as a signal
            // before taking the id from its own lookup.
            switch (formatString)
            {
                case "General": return 0;
                case "@": return 49; // 49 is the index of the text format in XLSX
                default: return 164 + m_numberFormats.Count();
            }
        }
        public int AddNumberFormat(string formatString)
        {
            int id = ProcessNumberFormattning(formatString);
            // For example "General" returns 0 and "@" returns 49 without being stored; the first
            // custom string such as "0.00" gets 164, a second distinct one 165, and repeating
            // "0.00" returns 164 again.
            if (id < 164) return id;
            PrimitiveWithIndex<string> t = new PrimitiveWithIndex<string>(formatString);
            if (m_numberFormats.Contains(t))
            {
                return 164 + m_numberFormats.Find(t).Value.index;
            }
            else
            {
                t.index = m_numberFormats.Count();
                m_numberFormats.AddLast(t);
                return 164 + t.index;
            }
        }

        public int AddCellFormat(SVStyle style)
        {
            // Every call appends, even for an identical style. The returned value is the style's
            // position in m_cellFormats; in the written stylesheet the same format sits one place
            // later, after the default CellFormat that GenerateStylesheet puts first.
            m_cellFormats.AddLast(style);
            return m_cellFormats.Count() - 1;
        }

        #region SVWorkbookCreator interface functions
        //this function set the table size
        public void SetGridSize(int NumRows, int NumCols)
        {
            m_numRows = NumRows;
            m_numCols = NumCols;
        }

        public int AddAlignment(int whatsSetMask, int vertical, int horizontal,
                bool wrapText, int indent)
        {
            // Deduplicated like fonts; GetCellFormatObject reads SVStyle.AlignmentId as a position
            // in this list when it calls ElementAt.
            AlignmentStruct t = new AlignmentStruct(whatsSetMask, vertical, horizontal, wrapText, indent);
            if (m_alighments.Contains(t))
            {
                return m_alighments.Find(t).Value.index;
            }
            else
            {
                t.index = m_alighments.Count();
                m_alighments.AddLast(t);
                return t.index;
            }
        }
        #endregion

        private Stylesheet GenerateStylesheet()
        {
            // Builds the Stylesheet from the registries in their list order, so every index handed
            // out by the Add methods lines up with a position here once the fixed offsets are
            // added.
            Stylesheet retVal = null;

            #region First create fonts
            // Fonts are written with no default entry, so font index n is position n.
            List<OpenXmlElement> foList = new List<OpenXmlElement>();

            foreach (FontStruct i in m_fonts)
            {
                foList.Add(i.GetObject());
            }

            Fonts fonts = new Fonts(foList);
            #endregion

            #region Create Gray Background - no need for full white. its the default
            List<OpenXmlElement> flList = new List<OpenXmlElement>();
            // The first two fills are the None and Gray125 pattern fills that spreadsheet readers
            // expect in those slots; each registered background then becomes a solid fill from
            // position 2 on.
            flList.Add(new Fill(new PatternFill
            {
                PatternType = PatternValues.None
            }));
            flList.Add(new Fill(new PatternFill
            {
                PatternType = PatternValues.Gray125,
            }));

            foreach (PrimitiveWithIndex<int> i in m_backgroundColors)
            {
                flList.Add(new Fill(new PatternFill(new ForegroundColor { Rgb = formatColor4OpenXML(i.Val()) })
                { PatternType = PatternValues.Solid }));
            }

            Fills fills = new Fills(flList);
            #endregion

            NumberingFormats numbers = null;

            #region Number Fromats for formatting
            // The numFmts element is added only when custom formats exist; each gets id 164 plus
            // its index, matching what AddNumberFormat returned.
            if (m_numberFormats.Count > 0)
            {
                List<OpenXmlElement> fmtList = new List<OpenXmlElement>();
                foreach (PrimitiveWithIndex<string> i in m_numberFormats)
                {
                    fmtList.Add(new NumberingFormat()
                    {
                        NumberFormatId = (uint)(164 + i.index),
                        FormatCode = i.Val()
                    });
                }
                numbers = new NumberingFormats(fmtList);
            }
            #endregion

            #region fill borders for formatting
            List<OpenXmlElement> boList = new List<OpenXmlElement>();
            // An empty Border at position 0 is the default; cell formats without border bits point
            // to it.
            boList.Add(new Border());

            foreach (BorderStruct i in m_borders)
            {
                boList.Add(i.GetObject());
            }

            Borders borders = new Borders(boList);

            #endregion

            #region Load Cell formats
            List<OpenXmlElement> cfList = new List<OpenXmlElement>();
            // An empty CellFormat at position 0 is the default cell format; the stored styles
            // follow from position 1.
            cfList.Add(new CellFormat());
            foreach (SVStyle i in m_cellFormats)
            {
                cfList.Add(GetCellFormatObject(i));
            }
            CellFormats cformats = new CellFormats(cfList);
            #endregion

            // Children are passed in the schema's order: numFmts, fonts, fills, borders, cellXfs.
            if (numbers != null)
                retVal = new Stylesheet(numbers, fonts, fills, borders, cformats);
            else
                retVal = new Stylesheet(fonts, fills, borders, cformats);
            return retVal;
        }
    }
}
