/*
 * Turns the table held in mSlice into a single XML string. A subclass's GetData fills the cell
 * grid and a map of numbered cell styles. OptimizeStyles then hides some borders around merged
 * ranges and folds equal styles together. Finally GetXML writes cell contents as pipe-separated
 * row-major runs, and writes each remaining style as a cell element that points by id into shared
 * lists of borders, colors, fonts, text formats and alignments. Those ids come from first-seen
 * dictionaries and counters that GetXML resets on every call, so ids start at 0 each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Drawing;


namespace OfficeTableComponent
{
    /// <summary>
    /// Subclasses supply the data through GetData and InitSlice; everything from style optimization
    /// to XML output is done here.
    /// </summary>
    public abstract class Serializer
    {
        /// <summary>
        /// Maps a 1-based adjusted ordinal to the row-major ordinals it covers. A merged range
        /// collapses into one entry listing all of its cells, and every other cell gets its own
        /// single-item entry. It is rebuilt before GetData runs, so GetData can read it.
        /// </summary>
        protected Dictionary<int, List<int>>
                m_merged2AbsoluteOrd = new Dictionary<int, List<int>>();

        /// <summary>
        /// Style key to style. Each cell refers to its style through the integer mCellStyles, and
        /// those keys become the cell ids and the cellref values in the output. OptimizeStyles
        /// indexes this map with the cells' keys, so every key a cell uses must be present.
        /// </summary>
        protected SortedDictionary<int, CellStyles> mCellStylesMap;
        /// <summary>
        /// Next free id for borders, colors and fonts. GetXML zeroes them, and the Get*Id helpers
        /// hand out values in first-seen order.
        /// </summary>
        int mBorderCounter, mColorCounter, mFontCounter;
        /// <summary>
        /// The table being serialized; GetXML returns an empty string while it is null, and
        /// InitSlice is what sets it.
        /// </summary>
        protected Slice mSlice;

        /// <summary>
        /// Runs after the style map, the merged-ordinal map and the row height and column width
        /// collections have been reset. It must fill mSlice.Cells and mCellStylesMap, and it may
        /// add row heights and column widths.
        /// </summary>
        protected abstract void GetData();

        /// <summary>
        /// Builds the whole document in one pass. The root grid element gets preferences, objs,
        /// values and slices as children, in that order, even though the slice element is assembled
        /// before the shared lists it references.
        /// </summary>
        public string GetXML()
        {
            using (var profiler = new ProfilerClientNS.ProfilerClient())
            {
                // No slice means no output at all, not an empty grid element.
                if (this.mSlice == null)
                    return "";


                // A fresh map on every call, so styles from an earlier call never leak into this
                // one.
                this.mCellStylesMap = new SortedDictionary<int, CellStyles>();

                // Must run before GetData, because it reads the merge list and the grid size that
                // InitSlice set, and GetData may use the result.
                createAdjustedOrdsMap();
                // Heights and widths are cleared here so that only what GetData adds in this call
                // gets written.
                mSlice.RowHeight.Clear();
                mSlice.ColWidth.Clear();

                mBorderCounter = 0;
                mColorCounter = 0;
                mFontCounter = 0;

                // The slice must exist with its Cells array before this point, because
                // createAdjustedOrdsMap above already reads the array's dimensions.
                GetData();

                // Logs the number of style-map entries before optimization, and the block below
                // logs it again after.
                var cellDataSerializeProcCount = new ProfilerClientNS.ProfilerClient("Number of cells read/serialized " + mCellStylesMap.Count);
                cellDataSerializeProcCount.EndOfMethod("");

                // Runs before any XML is written, because it reassigns cells' style keys and
                // deletes unused styles, and the loops below read the results.
                OptimizeStyles();

                var optimizeProcCount = new ProfilerClientNS.ProfilerClient("Styles after optimization " + mCellStylesMap.Count);
                optimizeProcCount.EndOfMethod("");
                // write xml


                string values = "";
                string texts = "";
                bool hasTexts = false;

                string types = "";
                string cellRefs = "";
                // Builds four parallel pipe-separated strings in row-major order. The separator is
                // added after every cell except the very last one, so a 2x2 grid with values a, b,
                // c, d gives "a|b|c|d".
                for (int row = 0; row < mSlice.Cells.GetLength(0); row++)
                {
                    for (int cell = 0; cell < mSlice.Cells.GetLength(1); cell++)
                    {
                        // Each cell is read through the fields mValue, mText, mType and
                        // mCellStyles, so every element of Cells must be filled by GetData.
                        values += mSlice.Cells[row, cell].mValue;

                        if (row != mSlice.Cells.GetLength(0) - 1 || cell != mSlice.Cells.GetLength(1) - 1)
                            values += "|";

                        // Only cells of this type add to texts, and a txts element is written only
                        // if at least one such cell exists. The separator test still uses the
                        // grid's last cell, not the last text cell.
                        if (mSlice.Cells[row, cell].mType == 35)
                        {
                            hasTexts = true;
                            texts += mSlice.Cells[row, cell].mText;
                            if (row != mSlice.Cells.GetLength(0) - 1 || cell != mSlice.Cells.GetLength(1) - 1)
                                texts += "|";
                        }

                        types += mSlice.Cells[row, cell].mType;

                        if (row != mSlice.Cells.GetLength(0) - 1 || cell != mSlice.Cells.GetLength(1) - 1)
                            types += "|";

                        // Records each cell's style key after OptimizeStyles has remapped it, so
                        // these keys match the cell ids written from mCellStylesMap.
                        cellRefs += mSlice.Cells[row, cell].mCellStyles;

                        if (row != mSlice.Cells.GetLength(0) - 1 || cell != mSlice.Cells.GetLength(1) - 1)
                            cellRefs += "|";

                    }
                }

                // The attribute values written below are produced with default ToString calls, so
                // their number format follows the current culture.
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement gridEl = xmlDoc.CreateElement("grid");
                xmlDoc.AppendChild(gridEl);

                XmlElement prefEl = xmlDoc.CreateElement("preferences");
                XmlElement formatSet = xmlDoc.CreateElement("FormatSetting");
                formatSet.SetAttribute("val", "1");
                prefEl.AppendChild(formatSet);
                gridEl.AppendChild(prefEl);

                // The rows and cols attributes give the grid size that the flat runs in the range
                // element below are read against.
                XmlElement slicesEl = xmlDoc.CreateElement("slices");
                XmlElement slice = xmlDoc.CreateElement("slice");
                slice.SetAttribute("rows", mSlice.Cells.GetLength(0).ToString());
                slice.SetAttribute("cols", mSlice.Cells.GetLength(1).ToString());
                // Row and column sizes are written only when GetData added entries, with one
                // element per key.
                if (mSlice.RowHeight != null && mSlice.RowHeight.Count != 0)
                {
                    XmlElement rowsEl = xmlDoc.CreateElement("rows");
                    foreach (var rt in mSlice.RowHeight)
                    {
                        XmlElement rowEl = xmlDoc.CreateElement("row");
                        rowEl.SetAttribute("num", rt.Key.ToString());
                        rowEl.SetAttribute("height", rt.Value.ToString());
                        rowsEl.AppendChild(rowEl);
                    }

                    slice.AppendChild(rowsEl);
                }

                if (mSlice.ColWidth != null && mSlice.ColWidth.Count != 0)
                {
                    XmlElement colsEl = xmlDoc.CreateElement("cols");
                    foreach (var ct in mSlice.ColWidth)
                    {
                        XmlElement colEl = xmlDoc.CreateElement("col");
                        colEl.SetAttribute("num", ct.Key.ToString());
                        colEl.SetAttribute("width", ct.Value.ToString());
                        colsEl.AppendChild(colEl);
                    }

                    slice.AppendChild(colsEl);
                }


                // A mergeData element is always written, and it is empty when the merge list is
                // null.
                var mergeListEl = xmlDoc.CreateElement("mergeData");
                if (mSlice.MergeDataList != null)
                {
                    foreach (var merge in mSlice.MergeDataList)
                    {
                        XmlElement mergeEl = xmlDoc.CreateElement("merge");
                        mergeEl.SetAttribute("rowStart", merge.mRowStart.ToString());
                        mergeEl.SetAttribute("colStart", merge.mColStart.ToString());
                        mergeEl.SetAttribute("rowEnd", merge.mRowEnd.ToString());
                        mergeEl.SetAttribute("colEnd", merge.mColEnd.ToString());
                        mergeListEl.AppendChild(mergeEl);
                    }
                }
                slice.AppendChild(mergeListEl);

                // Each table option becomes a child element whose val is "1" or "0".
                if (mSlice.TableStyle != null)
                {
                    XmlElement tableStyleEl = xmlDoc.CreateElement("table_style_options");

                    XmlElement headerEl = xmlDoc.CreateElement("header_row");
                    headerEl.SetAttribute("val", mSlice.TableStyle.mHeaderRow ? "1" : "0");
                    tableStyleEl.AppendChild(headerEl);

                    XmlElement totalRowEl = xmlDoc.CreateElement("total_row");
                    totalRowEl.SetAttribute("val", mSlice.TableStyle.mTotalRow ? "1" : "0");
                    tableStyleEl.AppendChild(totalRowEl);

                    XmlElement firstColumnEl = xmlDoc.CreateElement("first_column");
                    firstColumnEl.SetAttribute("val", mSlice.TableStyle.mFirstColumn ? "1" : "0");
                    tableStyleEl.AppendChild(firstColumnEl);

                    XmlElement lastColumnEl = xmlDoc.CreateElement("last_column");
                    lastColumnEl.SetAttribute("val", mSlice.TableStyle.mLastColumn? "1" : "0");
                    tableStyleEl.AppendChild(lastColumnEl);

                    XmlElement bandedRowsEl = xmlDoc.CreateElement("banded_rows");
                    bandedRowsEl.SetAttribute("val", mSlice.TableStyle.mBandedRows ? "1" : "0");
                    tableStyleEl.AppendChild(bandedRowsEl);

                    XmlElement bandedColumnsEl = xmlDoc.CreateElement("banded_columns");
                    bandedColumnsEl.SetAttribute("val", mSlice.TableStyle.mBandedColumns ? "1" : "0");
                    tableStyleEl.AppendChild(bandedColumnsEl);

                    XmlElement setSpacinToZeroEl = xmlDoc.CreateElement("set_spacing_to_zero");
                    setSpacinToZeroEl.SetAttribute("val", mSlice.TableStyle.mNoSpacing? "1" : "0");
                    tableStyleEl.AppendChild(setSpacinToZeroEl);

                    slice.AppendChild(tableStyleEl);
                }

                XmlElement dataEl = xmlDoc.CreateElement("data");

                // The border dictionary uses CellBorderEx.EqualityComparer, so two borders with
                // equal content share one id. Colors are keyed by their integer value and fonts by
                // family name.
                Dictionary<CellBorderEx, int> uniqueBorders = new Dictionary<CellBorderEx, int>(new CellBorderEx.EqualityComparer());
                Dictionary<int, int> uniqueColors = new Dictionary<int, int>();
                Dictionary<string, int> uniqueFonts = new Dictionary<string, int>(); 
                XmlElement cells = xmlDoc.CreateElement("cells");
                // One cell element per surviving style, in ascending key order because the map is
                // a SortedDictionary.
                foreach (var elem in mCellStylesMap)
                {
                    XmlElement cell = xmlDoc.CreateElement("cell");
                    cell.SetAttribute("id", elem.Key.ToString());

                    XmlElement objs = xmlDoc.CreateElement("objs");

                    XmlElement obj1 = xmlDoc.CreateElement("obj");
                    // Borders are looked up in the order left, bottom, right, top. A border that
                    // is not visible gets -1 and no obj element, so objs can hold anywhere from
                    // zero to four references.
                    int borderId = GetBorderId(elem.Value, BorderPosition.Left, ref uniqueBorders);
                    string objPath = "";
                    if (borderId != -1)
                    {
                        objPath = @"borders//border[@id='" + borderId.ToString() + "']";
                        obj1.SetAttribute("objPath", objPath);
                        obj1.SetAttribute("type", "border");
                        objs.AppendChild(obj1);
                    }
                    XmlElement obj2 = xmlDoc.CreateElement("obj");
                    borderId = GetBorderId(elem.Value, BorderPosition.Bottom, ref uniqueBorders);
                    if (borderId != -1)
                    {
                        objPath = @"borders//border[@id='" + borderId.ToString() + "']";
                        obj2.SetAttribute("objPath", objPath);
                        obj2.SetAttribute("type", "border");
                        objs.AppendChild(obj2);
                    }
                    XmlElement obj3 = xmlDoc.CreateElement("obj");
                    borderId = GetBorderId(elem.Value, BorderPosition.Right, ref uniqueBorders);
                    if (borderId != -1)
                    {
                        objPath = @"borders//border[@id='" + borderId.ToString() + "']";
                        obj3.SetAttribute("objPath", objPath);
                        obj3.SetAttribute("type", "border");
                        objs.AppendChild(obj3);
                    }
                    XmlElement obj4 = xmlDoc.CreateElement("obj");
                    borderId = GetBorderId(elem.Value, BorderPosition.Top, ref uniqueBorders);
                    if (borderId != -1)
                    {
                        objPath = @"borders//border[@id='" + borderId.ToString() + "']";
                        obj4.SetAttribute("objPath", objPath);
                        obj4.SetAttribute("type", "border");
                        objs.AppendChild(obj4);
                    }


                    cell.AppendChild(objs);

                    XmlElement valuesEl = xmlDoc.CreateElement("values");

                    int colorId = 0;
                    // A color is referenced only when its top byte is zero. The same test applies
                    // to the text color below, so a value with any bit set in that byte writes no
                    // element.
                    if ((elem.Value.BgColor & 0xFF000000) == 0)
                    {
                        XmlElement bgColor = xmlDoc.CreateElement("backColor");
                        colorId = GetColorId(elem.Value.BgColor, ref uniqueColors);
                        objPath = @"colors//color[@id='" + colorId.ToString() + "']";
                        bgColor.SetAttribute("valPath", objPath);
                        valuesEl.AppendChild(bgColor);
                    }

                    if ((elem.Value.TextColor & 0xff000000) == 0)
                    {
                        XmlElement txtColor = xmlDoc.CreateElement("txtColor");
                        colorId = GetColorId(elem.Value.TextColor, ref uniqueColors);
                        objPath = @"colors//color[@id='" + colorId.ToString() + "']";
                        txtColor.SetAttribute("valPath", objPath);
                        valuesEl.AppendChild(txtColor);
                    }

                    XmlElement fontEl= xmlDoc.CreateElement("font");
                    // Every cell references a font, even one with an empty family name, which
                    // simply gets its own id.
                    int fontId = GetFontId(elem.Value.FontFamily, ref uniqueFonts);
                    objPath = @"fonts//font[@id='" + fontId.ToString() + "']";
                    fontEl.SetAttribute("valPath", objPath);
                    valuesEl.AppendChild(fontEl);

                    XmlElement hAlign = xmlDoc.CreateElement("hAlign");
                    // The alignment's integer value is used directly as the id. The hAlign and
                    // vAlign lists written later only hold ids 0, 1 and 2, so only those values
                    // resolve.
                    objPath = @"hAlign//align[@id='" + (int)elem.Value.HAlign + "']";
                    hAlign.SetAttribute("valPath", objPath);
                    valuesEl.AppendChild(hAlign);

                    XmlElement vAlign = xmlDoc.CreateElement("vAlign");
                    objPath = @"vAlign//align[@id='" + (int)elem.Value.VAlign + "']";
                    vAlign.SetAttribute("valPath", objPath);
                    valuesEl.AppendChild(vAlign);

                    // The element named fontWeight carries FontSize as it stands.
                    XmlElement fontWeight= xmlDoc.CreateElement("fontWeight");
                    fontWeight.SetAttribute("val", elem.Value.FontSize.ToString());
                    valuesEl.AppendChild(fontWeight);

                    // Fixed ids 0 to 3 (italic, bold, underline, strikethrough) match the txtFrmts
                    // list built later. A cell can carry several format elements at once.
                    if (elem.Value.FontItalic)
                    {
                        XmlElement format = xmlDoc.CreateElement("format");
                        format.SetAttribute("valPath", @"txtFrmts//frmt[@id='0']");
                        valuesEl.AppendChild(format);
                    }

                    if (elem.Value.FontBold)
                    {
                        XmlElement format = xmlDoc.CreateElement("format");
                        format.SetAttribute("valPath", @"txtFrmts//frmt[@id='1']");
                        valuesEl.AppendChild(format);
                    }

                    if (elem.Value.FontUnderlined)
                    {
                        XmlElement format = xmlDoc.CreateElement("format");
                        format.SetAttribute("valPath", @"txtFrmts//frmt[@id='2']");
                        valuesEl.AppendChild(format);
                    }

                    if (elem.Value.FontStrikeThrough)
                    {
                        XmlElement format = xmlDoc.CreateElement("format");
                        format.SetAttribute("valPath", @"txtFrmts//frmt[@id='3']");
                        valuesEl.AppendChild(format);
                    }

                    XmlElement wordWrapEl = xmlDoc.CreateElement("wordWrap");
                    wordWrapEl.SetAttribute("val", elem.Value.WordWrap ? "1" : "0");
                    valuesEl.AppendChild(wordWrapEl);

                    // Zero and negative indents are left out entirely.
                    if (elem.Value.LeftIndent > 0)
                    {
                        XmlElement leftIndentEl = xmlDoc.CreateElement("leftIndent");
                        leftIndentEl.SetAttribute("val", elem.Value.LeftIndent.ToString());
                        valuesEl.AppendChild(leftIndentEl);
                    }
                    

                    cell.AppendChild(valuesEl);

                    cells.AppendChild(cell);
                }
                dataEl.AppendChild(cells);

                XmlElement rangeEl = xmlDoc.CreateElement("range");
                rangeEl.SetAttribute("start", "0");
                // The last flat index of the grid, for example 3 rows by 4 columns gives an end of
                // 11.
                rangeEl.SetAttribute("end", (mSlice.Cells.GetLength(0) * mSlice.Cells.GetLength(1) - 1).ToString());
                XmlElement valsEl = xmlDoc.CreateElement("vals");
                valsEl.InnerText = values;
                rangeEl.AppendChild(valsEl);

                // txts is written only when some cell had the text type, while vals, types and
                // cellref are always written.
                if (hasTexts)
                {
                    XmlElement txtsEl = xmlDoc.CreateElement("txts");
                    txtsEl.InnerText = texts;
                    rangeEl.AppendChild(txtsEl);
                }

                XmlElement typesEl = xmlDoc.CreateElement("types");
                typesEl.InnerText = types;
                rangeEl.AppendChild(typesEl);

                XmlElement cellrefEl = xmlDoc.CreateElement("cellref");
                cellrefEl.InnerText = cellRefs;
                rangeEl.AppendChild(cellrefEl);

                dataEl.AppendChild(rangeEl);
                slice.AppendChild(dataEl);

                XmlElement objsEl = xmlDoc.CreateElement("objs");
                XmlElement bordersEl = xmlDoc.CreateElement("borders");
                objsEl.AppendChild(bordersEl);
                // Writes each distinct border under the id GetBorderId gave it. Dictionary
                // enumeration order is not guaranteed, but readers find entries by their id
                // attribute.
                foreach (var elem in uniqueBorders)
                {
                    XmlElement borderEl = xmlDoc.CreateElement("border");
                    borderEl.SetAttribute("id", elem.Value.ToString());
                    XmlElement placementEl = xmlDoc.CreateElement("placement");
                    placementEl.InnerText = elem.Key.GetPosition();
                    borderEl.AppendChild(placementEl);
                    XmlElement widthEl = xmlDoc.CreateElement("width");
                    widthEl.InnerText = elem.Key.CellBorder.Width.ToString();
                    borderEl.AppendChild(widthEl);
                    XmlElement colorEl= xmlDoc.CreateElement("color");
                    // The border color is split from its low three bytes as R, G, B, for example
                    // 0x00336699 gives R=153, G=102, B=51. When the top byte is non-zero, the
                    // color element is left without attributes.
                    if ((elem.Key.CellBorder.Color & 0xFF000000) == 0)
                    {
                        colorEl.SetAttribute("R", (elem.Key.CellBorder.Color & 0x000000FF).ToString());
                        colorEl.SetAttribute("G", ((elem.Key.CellBorder.Color & 0x0000FF00) >> 8).ToString());
                        colorEl.SetAttribute("B", ((elem.Key.CellBorder.Color & 0x00FF0000) >> 16).ToString());
                    }
                    borderEl.AppendChild(colorEl);
                    XmlElement styleEl = xmlDoc.CreateElement("style");
                    styleEl.InnerText = elem.Key.CellBorder.Style;
                    borderEl.AppendChild(styleEl);

                    bordersEl.AppendChild(borderEl);
                }

                XmlElement valuesEl1 = xmlDoc.CreateElement("values");
                XmlElement colorsEl = xmlDoc.CreateElement("colors");
                // Keys only enter uniqueColors through GetColorId, which is called only after the
                // top-byte check, so every key here passes this test.
                foreach (var elem in uniqueColors)
                {
                    if ((elem.Key & 0xFF000000) == 0)
                    {
                        XmlElement colorEl = xmlDoc.CreateElement("color");
                        colorEl.SetAttribute("id", elem.Value.ToString());
                        colorEl.SetAttribute("R", (elem.Key & 0x000000FF).ToString());
                        colorEl.SetAttribute("G", ((elem.Key & 0x0000FF00) >> 8).ToString());
                        colorEl.SetAttribute("B", ((elem.Key & 0x00FF0000) >> 16).ToString());
                        colorsEl.AppendChild(colorEl);
                    }
                }
                valuesEl1.AppendChild(colorsEl);

                XmlElement fontsEl = xmlDoc.CreateElement("fonts");
                // Font ids and names come straight from the first-seen dictionary.
                foreach(var elem in uniqueFonts)
                {
                    XmlElement fontEl = xmlDoc.CreateElement("font");
                    fontEl.SetAttribute("id", elem.Value.ToString());
                    fontEl.InnerText = elem.Key;
                    fontsEl.AppendChild(fontEl);
                }
                valuesEl1.AppendChild(fontsEl);

                // The static format and alignment lists are written on every call. Their ids are
                // the fixed values that the per-cell references above point to.
                XmlElement txtFrmtsEl = xmlDoc.CreateElement("txtFrmts");
                XmlElement tfEl1 = xmlDoc.CreateElement("frmt");
                tfEl1.SetAttribute("id", "0");
                tfEl1.InnerText = "Italic";
                txtFrmtsEl.AppendChild(tfEl1);

                XmlElement tfEl2 = xmlDoc.CreateElement("frmt");
                tfEl2.SetAttribute("id", "1");
                tfEl2.InnerText = "Bold";
                txtFrmtsEl.AppendChild(tfEl2);

                XmlElement tfEl3 = xmlDoc.CreateElement("frmt");
                tfEl3.SetAttribute("id", "2");
                tfEl3.InnerText = "Underline";
                txtFrmtsEl.AppendChild(tfEl3);

                XmlElement tfEl4 = xmlDoc.CreateElement("frmt");
                tfEl4.SetAttribute("id", "3");
                tfEl4.InnerText = "StrikeThrough";
                txtFrmtsEl.AppendChild(tfEl4);
                valuesEl1.AppendChild(txtFrmtsEl);

                // Horizontal ids 0, 1 and 2 stand for Left, Center and Right.
                XmlElement hAlignEl = xmlDoc.CreateElement("hAlign");
                    XmlElement haEl1 = xmlDoc.CreateElement("align");
                    haEl1.SetAttribute("id", "0");
                    haEl1.InnerText = "Left";
                    hAlignEl.AppendChild(haEl1);

                    XmlElement haEl2 = xmlDoc.CreateElement("align");
                    haEl2.SetAttribute("id", "1");
                    haEl2.InnerText = "Center";
                    hAlignEl.AppendChild(haEl2);

                    XmlElement haEl3 = xmlDoc.CreateElement("align");
                    haEl3.SetAttribute("id", "2");
                    haEl3.InnerText = "Right";
                    hAlignEl.AppendChild(haEl3);
                valuesEl1.AppendChild(hAlignEl);

                XmlElement vAlignEl = xmlDoc.CreateElement("vAlign");
                    XmlElement vaEl1 = xmlDoc.CreateElement("align");
                    vaEl1.SetAttribute("id", "0");
                    vaEl1.InnerText = "Top";
                    vAlignEl.AppendChild(vaEl1);

                    XmlElement vaEl2 = xmlDoc.CreateElement("align");
                    vaEl2.SetAttribute("id", "1");
                    vaEl2.InnerText = "Center";
                    vAlignEl.AppendChild(vaEl2);

                    XmlElement vaEl3 = xmlDoc.CreateElement("align");
                    vaEl3.SetAttribute("id", "2");
                    vaEl3.InnerText = "Bottom";
                    vAlignEl.AppendChild(vaEl3);
                valuesEl1.AppendChild(vAlignEl);


                // The shared lists are placed before slices in the root, even though the slice's
                // cell elements reference them.
                gridEl.AppendChild(objsEl);
                gridEl.AppendChild(valuesEl1);

                slicesEl.AppendChild(slice);
                gridEl.AppendChild(slicesEl);

                // OuterXml returns the document without an XML declaration, since none was added.
                return xmlDoc.OuterXml;
            }
        }

        /// <summary>
        /// Gives each visible border a stable id for this call; for example, the first visible
        /// border ever seen gets 0 and an equal one seen later reuses 0. The position is part of
        /// the key, so an equal border on a different side gets a new id.
        /// </summary>
        private int GetBorderId(CellStyles style, BorderPosition pos, ref Dictionary<CellBorderEx, int> uniqueBorders)
        {
            // Visibility may already have been switched off by OptimizeStyles for borders next to
            // merged ranges.
            if (!style.Borders[(int)pos].Visible)
            {
                return -1;
            }


            // Wraps the border together with its position, so that GetPosition can later fill the
            // placement element.
            CellBorderEx borderEx = new CellBorderEx(pos, style.Borders[(int)pos]);
            if (!uniqueBorders.ContainsKey(borderEx))
            {
                uniqueBorders.Add(borderEx, this.mBorderCounter);
                mBorderCounter++;
            }

            return uniqueBorders[borderEx];
        }

        /// <summary>
        /// The first color seen gets mColorCounter, which then advances. Repeated colors return the
        /// id they first received.
        /// </summary>
        private int GetColorId(int rgb, ref Dictionary<int, int> uniqueColors)
        {

            if (!uniqueColors.ContainsKey(rgb))
            {
                uniqueColors.Add(rgb, this.mColorCounter);
                mColorCounter++;
            }
            return uniqueColors[rgb];

        }

        /// <summary>
        /// Same first-seen numbering as for colors, keyed by family name with exact string
        /// matching.
        /// </summary>
        private int GetFontId(string fontName, ref Dictionary<string, int> uniqueFonts)
        {

            if (!uniqueFonts.ContainsKey(fontName))
            {
                uniqueFonts.Add(fontName, this.mFontCounter);
                mFontCounter++;
            }

            return uniqueFonts[fontName];
        }

        

        /// <summary>
        /// Walks every row-major ordinal. A merged range's top-left cell starts a new adjusted
        /// ordinal listing all cells in the range, its other cells are skipped, and each unmerged
        /// cell gets its own ordinal. For example, in a 2x3 grid with (0,0)-(0,1) merged: 1 maps to
        /// [0,1], ordinal 1 is skipped, then 2 to [2], 3 to [3], 4 to [4] and 5 to [5].
        /// </summary>
        void createAdjustedOrdsMap()
        {
            m_merged2AbsoluteOrd.Clear();
            int adjustedOrd = 1;
            int numCols = mSlice.Cells.GetLength(1);
            bool foundmergedFlag;
            for (int ord = 0; ord < (mSlice.Cells.GetLength(0) * mSlice.Cells.GetLength(1)); ord++)
            {
                foundmergedFlag = false;
                foreach (var merge in mSlice.MergeDataList)
                {
                    // Row and column come from the ordinal: ord / numCols is the row and ord %
                    // numCols is the column.
                    if ((ord / numCols == merge.mRowStart) && (ord % numCols) == merge.mColStart)
                    {
                        m_merged2AbsoluteOrd.Add(adjustedOrd, new List<int>());
                        int row = merge.mRowStart;
                        int col = merge.mColStart;
                        int currOrd = -1;
                        do
                        {
                            // Fills the range row by row, from mColStart to mColEnd in each row,
                            // until it passes mRowEnd. The loop always runs at least once, so even
                            // a one-cell range adds its own ordinal.
                            currOrd = row * numCols + col;
                            m_merged2AbsoluteOrd[adjustedOrd].Add(currOrd);
                            if (col < merge.mColEnd)
                            {
                                col++;
                            }
                            else
                            {
                                row++;
                                col = merge.mColStart;
                            }
                        } while (row <= merge.mRowEnd);

                        foundmergedFlag = true;
                        adjustedOrd++;

                        break;
                    }
                    else if ((ord / numCols) >= merge.mRowStart
                            && (ord % numCols) >= merge.mColStart
                            && (ord / numCols) <= merge.mRowEnd
                            && (ord % numCols) <= merge.mColEnd)
                    {
                        // The ordinal lies inside a merged range but is not that range's top-left
                        // cell, so it adds no entry of its own.
                        foundmergedFlag = true;
                        break;
                    }
                }
                // Only cells outside every merged range get a one-cell entry here.
                if (!foundmergedFlag)
                {
                    m_merged2AbsoluteOrd.Add(adjustedOrd, new List<int>());
                    m_merged2AbsoluteOrd[adjustedOrd].Add(ord);
                    adjustedOrd++;
                }
            }
        }

        /// <summary>
        /// consolidate similar styles from merged cells.
        /// remove unused styles.
        /// </summary>
        private void OptimizeStyles()
        {
            // Border checks run first on the original style keys. Only then are equal styles
            // merged and the cells' keys rewritten, so the merged styles already include any
            // hidden borders.
            using (var profiler = new ProfilerClientNS.ProfilerClient())
            {
                //check borders visibility in merged cells
                foreach (CellRange merge in mSlice.MergeDataList)
                {
                    // The merged range's look is taken from its top-left cell's style, and border
                    // visibility is changed on that shared style entry. Every cell using the same
                    // key therefore sees the change.
                    int cellStyle = mSlice.Cells[merge.mRowStart, merge.mColStart].mCellStyles;
                    //left or right
                    if (merge.mRowStart != merge.mRowEnd)
                    {
                        // For a range taller than one row, this checks the column just left of it.
                        // If the right border of any neighbour differs from that of the neighbour
                        // in the top row, the range's left border is hidden.
                        if (merge.mColStart != 0)
                        {
                            bool isDiff = false;
                            int prevStyle = mSlice.Cells[merge.mRowStart, merge.mColStart - 1].mCellStyles;
                            // For example, a merge over rows 2 to 4 compares the neighbours in
                            // rows 3 and 4 against the one in row 2.
                            for (int curRow = merge.mRowStart + 1; curRow < merge.mRowEnd + 1; curRow++)
                            {
                                int curStyle = mSlice.Cells[curRow, merge.mColStart - 1].mCellStyles;

                                // Borders are compared only when both sides are non-null, so a
                                // null border never counts as a difference.
                                if (this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Right] != null &&
                                    this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Right] != null &&
                                    !this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Right].Equals(this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Right]))
                                {
                                    isDiff = true;
                                    break;
                                }
                            }
                            if (isDiff)
                            {
                                this.mCellStylesMap[cellStyle].Borders[(int)BorderPosition.Left].Visible = false;
                            }
                        }

                        // The same test on the right side uses the neighbours' left borders, and
                        // is skipped when the range touches the last column.
                        if (merge.mColEnd + 1 < this.mSlice.Cells.GetLength(1))
                        {
                            bool isDiff = false;
                            int prevStyle = mSlice.Cells[merge.mRowStart, merge.mColEnd + 1].mCellStyles;
                            for (int curRow = merge.mRowStart + 1; curRow < merge.mRowEnd + 1; curRow++)
                            {
                                int curCol = merge.mColEnd + 1;
                                int curStyle = mSlice.Cells[curRow, curCol].mCellStyles;

                                if (this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Left] != null &&
                                    this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Left] != null &&
                                    !this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Left].Equals(this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Left]))
                                {
                                    isDiff = true;
                                    break;
                                }
                            }
                            if (isDiff)
                            {
                                this.mCellStylesMap[cellStyle].Borders[(int)BorderPosition.Right].Visible = false;
                            }
                        }
                    }

                    //top or bottom
                    if (merge.mColStart != merge.mColEnd)
                    {
                        // For a range wider than one column, this checks the row above it,
                        // comparing bottom borders across the range's columns against the first
                        // column. Any difference hides the range's top border.
                        if (merge.mRowStart != 0)
                        {
                            bool isDiff = false;
                            int prevStyle = mSlice.Cells[merge.mRowStart - 1, merge.mColStart].mCellStyles;

                            for (int curCol = merge.mColStart + 1; curCol < merge.mColEnd + 1; curCol++)
                            {
                                int curStyle = mSlice.Cells[merge.mRowStart - 1, curCol].mCellStyles;

                                if (this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Bottom] != null &&
                                    this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Bottom] != null &&
                                    !this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Bottom].Equals(this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Bottom]))
                                {
                                    isDiff = true;
                                    break;
                                }
                            }
                            if (isDiff)
                            {
                                mCellStylesMap[cellStyle].Borders[(int)BorderPosition.Top].Visible = false;
                            }
                        }
                        // The same test below the range uses the neighbours' top borders, and is
                        // skipped at the grid's last row.
                        if (merge.mRowEnd + 1 < this.mSlice.Cells.GetLength(0))
                        {
                            bool isDiff = false;
                            int prevStyle = mSlice.Cells[merge.mRowEnd + 1, merge.mColStart].mCellStyles;
                            for (int curCol = merge.mColStart + 1; curCol < merge.mColEnd + 1; curCol++)
                            {
                                int curStyle = mSlice.Cells[merge.mRowEnd + 1, curCol].mCellStyles;

                                if (this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Top] != null &&
                                    this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Top] != null &&
                                    !this.mCellStylesMap[prevStyle].Borders[(int)BorderPosition.Top].Equals(this.mCellStylesMap[curStyle].Borders[(int)BorderPosition.Top]))
                                {
                                    isDiff = true;
                                    break;
                                }
                            }
                            if (isDiff)
                            {
                                mCellStylesMap[cellStyle].Borders[(int)BorderPosition.Bottom].Visible = false;
                            }
                        }
                    }
                }

                //optimize cell styles map
                SortedDictionary<int, List<CellRange>> styleCellRange = new SortedDictionary<int, List<CellRange>>();


                // Two style keys count as equal when their CellStyles objects are Equal.
                // CreateStyleRange uses this to group cells that can share one style.
                styleCompareFunc comparator = (int key1, int key2) =>
                {
                    return this.mCellStylesMap[key1].Equals(mCellStylesMap[key2]);
                };

                // Fills styleCellRange with one surviving style key per group and the cell ranges
                // that use it.
                StyleOptimazer.CreateStyleRange(ref mSlice, ref styleCellRange, comparator);


                List<int> cellStylesForDeletion = new List<int>();

                // Any style key that CreateStyleRange did not keep is deleted, which also drops
                // styles no cell references.
                foreach (var styleRange in mCellStylesMap)
                {
                    if (!styleCellRange.ContainsKey(styleRange.Key))
                    {
                        cellStylesForDeletion.Add(styleRange.Key);
                    }
                }

                // Deletion happens in a second loop because the map cannot be changed while it is
                // being enumerated.
                foreach (int forDel in cellStylesForDeletion)
                {
                    if (mCellStylesMap.ContainsKey(forDel))
                        mCellStylesMap.Remove(forDel);
                }


                //replace old styles with optimized styles
                foreach (var styleRange in styleCellRange)
                {
                    foreach (CellRange range in styleRange.Value)
                    {
                        for (int row = range.mRowStart; row < range.mRowEnd + 1; row++)
                        {
                            for (int col = range.mColStart; col < range.mColEnd + 1; col++)
                            {
                                // Range bounds are handled as 1-based, so one is subtracted to
                                // index Cells. Each cell in the range is pointed at the surviving
                                // key.
                                mSlice.Cells[row - 1, col - 1].mCellStyles = styleRange.Key;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Creates the slice with the given merge list and an empty numRows by numCols grid.
        /// GetData still has to fill every cell before serialization reads it.
        /// </summary>
        protected void InitSlice(List<CellRange> mergeList, int numRows, int numCols)
        {
            this.mSlice = new Slice();
            this.mSlice.MergeDataList = mergeList;
            this.mSlice.Cells = new SliceCellData[numRows, numCols];
        }
    }

    
}
