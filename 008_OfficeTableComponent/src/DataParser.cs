/*
 * Turns an XML grid description into a Slice: a matrix of cell values and texts plus merged
 * ranges, table-style flags, secure flags, per-cell styles and row and column sizes. Parse loads
 * the XML and guesses the data provider when none was given, because the "FR" layout keeps cell
 * contexts, styles and merge data at different paths. It then collects cell-context styles and,
 * for "FR" only, numbered style sections into two maps keyed by id, and hands both to parseSlice.
 * parseSlice merges the two sources for each cell, folds equal results into mCellStylesMap, and
 * formats numbers and dates with the merged number format. Secure flags are computed last because
 * they read the finished cells and mCellStylesMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Drawing;



namespace OfficeTableComponent
{
	class DataParser
	{
		/// <summary>
		/// Element names of the "FR" style section; parseSliceStyles matches each child of a
		/// data/style node by its local name against these.
		/// </summary>
		private const string FR_SLICE_STYLE_XPATH = "data/style";
		private const string FR_STYLE_NODE = "style";
		private const string FR_STYLE_FONT_FAMILY_NODE = "font-family";
		private const string FR_STYLE_FONT_SIZE_NODE = "font-size";
		private const string FR_STYLE_FONT_WEIGHT_NODE = "font-weight";
		private const string FR_STYLE_FONT_STYLE_NODE = "font-style";
		private const string FR_STYLE_TEXT_COLOR_NODE = "text-color";
		private const string FR_STYLE_BG_COLOR_NODE = "bg-color";
		private const string FR_STYLE_BORDER_TOP_STYLE_NODE = "border-top-style";
		private const string FR_STYLE_BORDER_BOTTOM_STYLE_NODE = "border-bottom-style";
		private const string FR_STYLE_BORDER_LEFT_STYLE_NODE = "border-left-style";
		private const string FR_STYLE_BORDER_RIGHT_STYLE_NODE = "border-right-style";
		private const string FR_STYLE_BORDER_TOP_WIDTH_NODE = "border-top-width";
		private const string FR_STYLE_BORDER_BOTTOM_WIDTH_NODE = "border-bottom-width";
		private const string FR_STYLE_BORDER_LEFT_WIDTH_NODE = "border-left-width";
		private const string FR_STYLE_BORDER_RIGHT_WIDTH_NODE = "border-right-width";
		private const string FR_STYLE_TEXT_DECORATION_NODE = "text-decoration";

		/// <summary>
		/// Grid, slice and range paths and attribute names; the paths starting with "//" search
		/// from the document root, even when they are evaluated from an inner node.
		/// </summary>
		private const string SLICE_NODE_XPATH = "//grid/slices/slice";
		private const string GRID_NODE_XPATH = "//grid";
		private const string ROWS_ATTRIBUTE_NAME = "rows";
		private const string COLS_ATTRIBUTE_NAME = "cols";
		private const string VAL_ATTRIBUTE_NAME = "val";
		private const string ROW_START_ATTRIBUTE_NAME = "rowStart";
		private const string COL_START_ATTRIBUTE_NAME = "colStart";
		private const string ROW_END_ATTRIBUTE_NAME = "rowEnd";
		private const string COL_END_ATTRIBUTE_NAME = "colEnd";
		private const string RANGE_START_ATTR = "start";
		private const string RANGE_END_ATTR = "end";

		/// <summary>
		/// Relative paths read from a slice node, from a cell context node or from the grid's objs
		/// and values nodes; the values that range nodes and types nodes hold are split on
		/// VALS_SEPARATOR.
		/// </summary>
		private const string DATA_RANGE_NODE_XPATH = "data/range";
		private const string VALS_NODE_XPATH = "data/range/vals";
		private const string VALS_NODE = "vals";
		private const string TXTS_NODE = "txts";
		private const string TYPES_NODE = "types";
		private const string CELLREF_NODE = "cellref";
		private const string CELLSTYLES_NODE = "cell_styles";
		private const string STATUS_NODE = "status";
		private const string MERGEDATA_NODE_XPATH = "mergeData/merge";
		private const string MERGEDATA_NODE_XPATH2 = "data/mergeData";
		private const string MERGEDATA_NODE_FULL_XPATH = "slices/slice/mergeData";
		private const string MERGEDATA_NODE_FULL_XPATH2 = "slices/slice/data/mergeData";
		private const string TABLE_STYLE_NODE_XPATH = "table_style_options";
		private const string APPLY_SECURE_NODE_XPATH = "applySecure";
		private const string CELL_TYPE_NODE_XPATH = "data/range/types";
		private const string SECURE_TEXT_ATTRIBUTE_NAME = "secureText";
		private const string CELL_CTX_NODE_XPATH = "data/range/cellref";
		private const char VALS_SEPARATOR = '|';
		private const string CELL_CTX_XPATH = "cells/cell";
		private const string CELL_CTX_XPATH2 = "slices/slice/data/cells/cell";
		private const string VALPATH_ATTRIBUTE_NAME = "valPath";
		private const string OBJPATH_ATTRIBUTE_NAME = "objPath";
		private const string TYPE_ATTRIBUTE_NAME = "type";
		private const string OBJS_XPATH = "objs";
		private const string OBJ_XPATH = "objs/obj";
		private const string PLACEMENT_XPATH = "placement";
		private const string WIDTH_XPATH = "width";
		private const string B_COLOR_XPATH = "color";
		private const string B_STYLE_XPATH = "style";
		private const string DEC_PLACES_XPATH = "decimal-places";
		private const string NEG_PREFIX_XPATH = "negative-prefix";
		private const string NEG_SUFFIX_XPATH = "negative-suffix";
		private const string POS_PREFIX_XPATH = "positive-prefix";
		private const string POS_SUFFIX_XPATH = "positive-suffix";
		private const string PERCENTAGE_XPATH = "percentage";
		private const string SCIENTIFIC_XPATH = "scientific";
		private const string FORMAT_STR_XPATH = "format-string";
		private const string DT_FMT_STR_XPATH = "dateFormat";
		private const string VALUES_XPATH = "values";
		private const string FONT_XPATH = "values/font";
		private const string FONT_WEIGHT_XPATH = "values/fontWeight";
		private const string FONT_FRMT_XPATH = "values/format";
		private const string BORDER_COLOR_XPATH = "values/borderColor";
		private const string BACK_COLOR_XPATH = "values/backColor";
		private const string TEXT_COLOR_XPATH = "values/txtColor";
		private const string VALIGH_XPATH = "values/vAlign";
		private const string HALIGH_XPATH = "values/hAlign";
		private const string LEFT_INDENT_XPATH = "./values/leftIndent";
		private const string WORD_WRAP_XPATH = "values/wordWrap";
		private const string UNSECURED_XPATH = "values/unsecured";
		/// <summary>
		/// Child element names of table_style_options; each is read through its "val" attribute,
		/// where 1 means on.
		/// </summary>
		public const string HEADER_ROW_XPATH = "header_row";
		public const string TOTAL_ROW_XPATH = "total_row";
		public const string FIRST_COL_XPATH = "first_column";
		public const string LAST_COL_XPATH = "last_column";
		public const string BANDED_ROWS_XPATH = "banded_rows";
		public const string BANDED_COLS_XPATH = "banded_columns";
		public const string IGNORE_DFLT_BORDERS_XPATH = "ignore_default_borders";
		public const string NO_SPACING_XPATH = "set_spacing_to_zero";
		private const string ROW_FORMAT_XPATH = "./rows/row";
		private const string ROW_HEIGHT_ATTR_XPATH = "height";
		private const string COL_FORMAT_XPATH = "./cols/col";
		private const string COL_WIDTH_ATTR_XPATH = "width";
		private const string ROW_DFLT_HEIGHT_ATTR_XPATH = "./rows/@defaultHeight";
		private const string COL_DFLT_WIDTH_ATTR_XPATH = "./cols/@defaultWidth";
		private const string NEGATIVE_COLOR_XPATH = "negative-color";
		private const string POSITIVE_COLOR_XPATH = "positive-color";
		private const string MISSING_DATA_LABEL_XPATH = "//grid/preferences/missingLabelText";

		/// <summary>
		/// Names accepted in positive-color and negative-color number format definitions; any other
		/// name, "Black" included, is mapped to black by ColorName2RGB.
		/// </summary>
		private const string RED_COLOR = "Red";
		private const string GREEN_COLOR = "Green";
		private const string BLUE_COLOR = "Blue";
		private const string YELLOW_COLOR = "Yellow";
		private const string MAGENTA_COLOR = "Magenta";
		private const string CYAN_COLOR = "Cyan";
		private const string BLACK_COLOR = "Black";
		private const string WHITE_COLOR = "White";

		/// <summary>
		/// 15 &lt;&lt; 24 is 0x0F000000, above every 24-bit value that ColorTranslator.ToOle gives
		/// for a plain RGB color, so the number format code uses it as the "no color chosen"
		/// marker.
		/// </summary>
		private const int noColor = 15 << 24;

		/// <summary>
		/// Raw XML passed to the constructor; Parse reads it once.
		/// </summary>
		private string mData;
		/// <summary>
		/// Empty means unknown, and Parse then tries to detect it; "FR" switches the paths for cell
		/// contexts and turns on the style section.
		/// </summary>
		private string mDataProvider;
		/// <summary>
		/// Result of the latest Parse; it stays null until Parse runs.
		/// </summary>
		private Slice mSlice = null;
		/// <summary>
		/// Set by parseSliceApplySecureData; when it is non-empty parseSlice stops right away, so
		/// the slice has no cells.
		/// </summary>
		private string mSecureString = null;
		/// <summary>
		/// Every distinct merged style that a cell points to, keyed by the id stored in
		/// SliceCellData.mCellStyles; Parse does not clear it, so it grows if Parse runs more than
		/// once.
		/// </summary>
		private SortedDictionary<Int32, CellStyles> mCellStylesMap = new SortedDictionary<Int32, CellStyles>();

		/// <summary>
		/// Cell type codes listed here mark a cell as not secured in parseSliceSecureData; only the
		/// keys are used, the values are null.
		/// </summary>
		private static System.Collections.Hashtable mUnsecuredTypes = null;

		/// <summary>
		/// Maps a color name to an OLE color, in which red sits in the low byte: "Red" gives 255
		/// and "Blue" gives 0xFF0000; unknown names and "Black" give 0.
		/// </summary>
		public static Int32 ColorName2RGB(string name)
		{
			switch (name)
			{
				case RED_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 0));
				case GREEN_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 255, 0)); ;
				case BLUE_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255)); ;
				case YELLOW_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 255, 0)); ;
				case MAGENTA_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)); ;
				case CYAN_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 255, 255)); ;
				case WHITE_COLOR: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 255, 255)); ;
				default: return ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 0));
			}
		}

		public DataParser(string data, string dataProvider)
		{
			mData = data;
			mDataProvider = dataProvider;
		}
		
		public SortedDictionary<Int32, CellStyles> CellStylesMap
		{
			get { return mCellStylesMap; }
		}

		public string SecureString
		{
			get { return mSecureString; }
		}

		public Slice Slice
		{
			get { return mSlice; }
		}


		public string DataProvider
		{
			get { return mDataProvider; }
		}

		/// <summary>
		/// Fills the unsecured type set once per process with the codes 0 and 7.
		/// </summary>
		static DataParser()
		{
			mUnsecuredTypes = new Hashtable();
			mUnsecuredTypes.Add(0, null);
			mUnsecuredTypes.Add(7, null);
		}

		/// <summary>
		/// All three helpers parse with the invariant culture, so "1.5" means one and a half
		/// whatever the user's locale is.
		/// </summary>
		private bool TryParseFloat(string strVal, out float val)
		{
			return float.TryParse(strVal, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out val);
		}
		private bool TryParseDouble(string strVal, out double val)
		{
			return double.TryParse(strVal, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out val);
		}
		private bool TryParseInt(string strVal, out int val)
		{
			return int.TryParse(strVal, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out val);
		}


		/// <summary>
		/// Reads mData with external entity resolution switched off, then runs the steps in a fixed
		/// order. The Slice has to exist before parsePreferences, which writes into its
		/// Preferences, and before parseSlice; the two style maps have to be filled before
		/// parseSlice, which looks up each cell's references in them. If the XML has no grid node,
		/// gridNode is null, and the parse helpers that are handed it use it without a null check.
		/// </summary>
		public Slice Parse()
		{
			StringReader xmlSR = new StringReader(mData);
			XmlTextReader xmlTR = new XmlTextReader(xmlSR);
			xmlTR.XmlResolver = null;
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			xmlDoc.Load(xmlTR);

			if (mDataProvider.Length == 0)
				tryDetermineDataProvider(xmlDoc);

			System.Xml.XmlNode gridNode = xmlDoc.SelectSingleNode(GRID_NODE_XPATH);

			mSlice = new Slice();
			parsePreferences(gridNode);

			SortedDictionary<Int32, CellStyles> ctxMap = new SortedDictionary<int, CellStyles>();
			parseCellCtxes(gridNode, ctxMap);

			SortedDictionary<Int32, CellStyles> styleSectionMap = new SortedDictionary<int, CellStyles>();
			parseStyles(gridNode, styleSectionMap);

			System.Xml.XmlNode sliceNode = xmlDoc.SelectSingleNode(SLICE_NODE_XPATH);
			parseSlice(sliceNode, ctxMap, styleSectionMap);

			return mSlice;
		}

		/// <summary>
		/// Collects cell-context styles by id from the path that fits the provider; when two
		/// contexts share an id, the first one in document order is kept.
		/// </summary>
		private void parseCellCtxes(XmlNode gridNode, SortedDictionary<Int32, CellStyles> ctxMap)
		{
			ctxMap.Clear();
			XmlNodeList ctxNodes = null;
			switch (mDataProvider)
			{
				case "FR":
					ctxNodes = gridNode.SelectNodes(CELL_CTX_XPATH2);
					break;
				default:
					ctxNodes = gridNode.SelectNodes(CELL_CTX_XPATH);
					break;
			}
			foreach (XmlNode ctxNode in ctxNodes)
			{
				KeyValuePair<Int32, CellStyles> ctx = parseCellCtx(ctxNode, gridNode);
				if (!ctxMap.ContainsKey(ctx.Key))
					ctxMap.Add(ctx.Key, ctx.Value);
			}
		}

		/// <summary>
		/// Style sections exist only in the "FR" layout; for other providers the map stays empty,
		/// which parseSlice uses to choose how it builds style ids.
		/// </summary>
		private void parseStyles(XmlNode gridNode, SortedDictionary<Int32, CellStyles> styleSectionMap)
		{
			if (!mDataProvider.Equals("FR"))
				return;
			XmlNode sliceNode = gridNode.SelectSingleNode(SLICE_NODE_XPATH);
			if (sliceNode == null)
				return;

			// SLICE_NODE_XPATH starts with "//", so this reads the first slice in the whole
			// document, the same one that Parse passes to parseSlice.
			parseSliceStyles(sliceNode.SelectNodes(FR_SLICE_STYLE_XPATH), styleSectionMap);
		}

		/// <summary>
		/// Builds one CellStyles from a cell context node. Most properties are stored in the grid's
		/// values node and reached through the valPath attribute, which is an XPath relative to
		/// that node; borders and number formats are stored in the grid's objs node and reached
		/// through objPath. Int32.TryParse writes 0 when it fails, so a non-numeric id becomes 0,
		/// not -1.
		/// </summary>
		private KeyValuePair<Int32, CellStyles> parseCellCtx(XmlNode cellCtxNode, XmlNode gridNode)
		{
			XmlNode _valuesNode = gridNode.SelectSingleNode(VALUES_XPATH);

			CellStyles cs = new CellStyles();
			Int32 csID = -1;
			Int32.TryParse(cellCtxNode.Attributes["id"].Value, out csID);
			cs.ID = csID;
			XmlNode node = null;

			//Font
			XmlNode fontNode = cellCtxNode.SelectSingleNode(FONT_XPATH);
			if (fontNode != null)
			{
				string valPath = fontNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode node1 = _valuesNode.SelectSingleNode(valPath);
				if (node1 != null)
				{
					if (!string.IsNullOrEmpty(node1.InnerText))
						cs.FontFamily = node1.InnerText;
				}
			}
			XmlNode fontWeightNode = cellCtxNode.SelectSingleNode(FONT_WEIGHT_XPATH);
			if (fontWeightNode != null)
			{
				XmlAttribute valAttr = fontWeightNode.Attributes[VAL_ATTRIBUTE_NAME];
				Int32 fSize;
				if ((valAttr != null) && Int32.TryParse(valAttr.Value, out fSize))
				{
					cs.FontSize = fSize;
				}
			}

			// Every values/format node may add one flag, so a cell can be bold and italic at the
			// same time; text that matches no case is ignored.
			XmlNodeList formatNodes = cellCtxNode.SelectNodes(FONT_FRMT_XPATH);
			foreach (XmlNode fontFrmtNode in formatNodes)
			{
				XmlAttribute valPathAttr = fontFrmtNode.Attributes[VALPATH_ATTRIBUTE_NAME];
				if (valPathAttr != null)
				{
					string valPath = valPathAttr.Value;
					XmlNode fValNode = _valuesNode.SelectSingleNode(valPath);
					if (fValNode != null && !string.IsNullOrEmpty(fValNode.InnerText))
					{
						string fValStr = fValNode.InnerText;
						switch (fValStr)
						{
							case "Italic": cs.FontItalic = true;
								break;
							case "Bold": cs.FontBold = true;
								break;
							case "Underline": cs.FontUnderlined = true;
								break;
							case "StrikeThrough": cs.FontStrikeThrough = true;
								break;
						}
					}
				}
			}

			// Number format
			XmlNode objDefsNode = gridNode.SelectSingleNode(OBJS_XPATH);
			XmlNodeList objNodes = cellCtxNode.SelectNodes(OBJ_XPATH);
			foreach (XmlNode objNode in objNodes)
			{
				XmlAttribute typeAttr = objNode.Attributes[TYPE_ATTRIBUTE_NAME];
				if (typeAttr == null)
					continue;
				XmlAttribute objPathAttr = objNode.Attributes[OBJPATH_ATTRIBUTE_NAME];
				if (objPathAttr == null)
					continue;
				string objPath = objPathAttr.Value;
				XmlNode objDefNode = objDefsNode.SelectSingleNode(objPath);
				if (objDefNode == null)
					continue;
				// The border index follows the order used elsewhere in this file: 0 left, 1 top, 2
				// right, 3 bottom. A placement that matches no case keeps index 0 and so writes to
				// the left border. The width is 1 unless a width that parses is given, while color
				// and style are only set when their nodes exist.
				if (typeAttr.Value == "border")
				{
					XmlNode placementNode = objDefNode.SelectSingleNode(PLACEMENT_XPATH);
					if (placementNode == null || string.IsNullOrEmpty(placementNode.InnerText))
						continue;
					
					float borderWidth = 1f;
					XmlNode widthNode = objDefNode.SelectSingleNode(WIDTH_XPATH);
					if (widthNode != null && !string.IsNullOrEmpty(widthNode.InnerText))
					{
						float flbw;
						if (TryParseFloat(widthNode.InnerText, out flbw))				
							borderWidth = flbw;
					}

					XmlNode colorNode = objDefNode.SelectSingleNode(B_COLOR_XPATH);
					Int32 borderColor = 0;
					if (colorNode != null)
						borderColor = getColorFromColorValNode(colorNode);
					
					XmlNode bStyleNode = objDefNode.SelectSingleNode(B_STYLE_XPATH);
					string bStyle = "";
					if ((bStyleNode != null) && !string.IsNullOrEmpty(bStyleNode.InnerText))
						bStyle = bStyleNode.InnerText;

					Int32 borderIndex = 0;
					switch (placementNode.InnerText)
					{
						case "Left": borderIndex = 0; break;
						case "Top": borderIndex = 1; break;
						case "Right": borderIndex = 2; break;
						case "Bottom": borderIndex = 3; break;
					}
					cs.Borders[borderIndex].Width = borderWidth;
					if (colorNode != null)
						cs.Borders[borderIndex].Color = borderColor;
					if (bStyleNode != null)
						cs.Borders[borderIndex].Style = bStyle;
					cs.Borders[borderIndex].Visible = true ;
				}
				else if (typeAttr.Value == "numFrmt")
				{
					//Format string
					XmlNode formatStringNode = objDefNode.SelectSingleNode(FORMAT_STR_XPATH);
					if (formatStringNode != null)
					{
						cs.NumFormat = formatStringNode.InnerText;
						continue;
					}

					//Simple Date
					XmlNode simpleDateFmtNode = objDefNode.SelectSingleNode(DT_FMT_STR_XPATH);
					if (simpleDateFmtNode != null)
					{
						cs.NumFormat = simpleDateFmtNode.InnerText;
						if(cs.NumFormat.IndexOf("AM") != -1)
							cs.NumFormat = cs.NumFormat.Replace("AM/PM", "tt");
						else if (cs.NumFormat.IndexOf("am") != -1)
							cs.NumFormat = cs.NumFormat.Replace("am/pm", "tt");
						else if (cs.NumFormat.IndexOf("A") != -1)
							cs.NumFormat = cs.NumFormat.Replace("A/P", "t");
						else if (cs.NumFormat.IndexOf("a") != -1)
							cs.NumFormat = cs.NumFormat.Replace("a/p", "t");
						else
							cs.NumFormat = cs.NumFormat.Replace("h", "H");
						continue;
					}

					//advance number format?
					Int32 noFmtClr = noColor;
					Int32 noFmtClr2 = noColor;
					string r_decimalSeparator = ".";
					string r_groupSeparator = ",";
					Int32 decimalPlaces = 0;
					string scientific = "";
					bool isPercentage = false;

					// A decimal-places text that does not parse leaves decimalPlaces at 0, because
					// TryParse writes 0 on failure.
					XmlNode dPlacesNode = objDefNode.SelectSingleNode(DEC_PLACES_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
						Int32.TryParse(dPlacesNode.InnerText, out decimalPlaces);

					// The percentage node only has to be present; its text is not read.
					dPlacesNode = objDefNode.SelectSingleNode(PERCENTAGE_XPATH);
					if (dPlacesNode != null)
						isPercentage = true;

					//Scientific		
					dPlacesNode = objDefNode.SelectSingleNode(SCIENTIFIC_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
					{
						scientific = dPlacesNode.InnerText;
						string s = scientific.Substring(0, 2);
						string x = scientific.Substring(2);

						bool invalidscientific = false;
						if (x.Length < 1 || x.Length > 3 || x[x.Length - 1] != '0')
							invalidscientific = true;
						else
						{
							for (int p = 0; p < x.Length - 1; p++)
							{
								if (x[p] != '0' && x[p] != '#')
									invalidscientific = true;
							}
						}

						if (((s != "E+" && s != "E-" && s != "e+" && s != "e-")) || invalidscientific)
							scientific = "";
					}

					//Positive numbers
					dPlacesNode = objDefNode.SelectSingleNode(POSITIVE_COLOR_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
					{
						noFmtClr = ColorName2RGB(dPlacesNode.InnerText);
						if (noFmtClr != noColor)
							cs.PositiveColor = noFmtClr;
					}

					// A positive prefix replaces any NumFormat already built and is quoted so that
					// its characters print as literals; without a prefix the pattern is appended
					// to what NumFormat already holds.
					dPlacesNode = objDefNode.SelectSingleNode(POS_PREFIX_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
						cs.NumFormat = "\"" + dPlacesNode.InnerText + "\"";
					if (String.IsNullOrEmpty(scientific))
					{
						cs.NumFormat += "#";
						cs.NumFormat += r_groupSeparator;
					}
					cs.NumFormat += "##0";
					if (decimalPlaces > 0)
						cs.NumFormat += r_decimalSeparator;
					for (int n = 0; n < decimalPlaces; n++)
						cs.NumFormat += "0";
					if (!string.IsNullOrEmpty(scientific))
						cs.NumFormat += scientific;
					dPlacesNode = objDefNode.SelectSingleNode(POS_SUFFIX_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
						cs.NumFormat += "\"" + dPlacesNode.InnerText + "\"";

					// With the usual "%" symbol, .NET's custom format also multiplies the value by
					// 100.
					if (isPercentage)
						cs.NumFormat += System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol;

					// The semicolon starts the negative section; when no negative part is added
					// below, the format ends with this semicolon.
					cs.NumFormat += ";";
					// Negative numbers

					string negativePrefix = "";
					string negativeSuffix = "";

					// A negative-prefix or negative-suffix node switches off auto-detection even
					// when it is empty, so an empty node means negatives get no sign text from the
					// culture.
					dPlacesNode = objDefNode.SelectSingleNode(NEG_PREFIX_XPATH);
					bool autoDetectNegativeNumberFormatting = true;
					if (dPlacesNode != null) 
					{
                        autoDetectNegativeNumberFormatting = false;

                        if (!string.IsNullOrEmpty(dPlacesNode.InnerText)) // negative prefix 
							negativePrefix = dPlacesNode.InnerText;				
					}

					dPlacesNode = objDefNode.SelectSingleNode(NEG_SUFFIX_XPATH);
					if (dPlacesNode != null)
					{
                        autoDetectNegativeNumberFormatting = false;

                        if (!string.IsNullOrEmpty(dPlacesNode.InnerText)) // negative suffix 
							negativeSuffix = dPlacesNode.InnerText;
					}

					// A negative color also switches off the culture-based sign.
					dPlacesNode = objDefNode.SelectSingleNode(NEGATIVE_COLOR_XPATH);
					if ((dPlacesNode != null) && !string.IsNullOrEmpty(dPlacesNode.InnerText))
					{
						noFmtClr2 = ColorName2RGB(dPlacesNode.InnerText);
						if (noFmtClr2 != noColor)
						{
							autoDetectNegativeNumberFormatting = false;
							cs.NegativeColor = noFmtClr2;
						}
					}

					// Copies the sign placement from the current culture's NumberNegativePattern:
					// 0 gives "(1.00)", 2 gives "- 1.00", 3 gives "1.00-", 4 gives "1.00 -", and
					// every other pattern gives a leading "-".
					if (autoDetectNegativeNumberFormatting)
					{
						try
						{
							int t = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.
								NumberNegativePattern;
							switch (t)
							{
								case 0:
									negativePrefix = "(";
									negativeSuffix = ")";
									break;
								case 2:
									negativePrefix = "- ";
									break;
								case 3:
									negativeSuffix = "-";
									break;
								case 4:
									negativeSuffix = " -";
									break;
								default:
									negativePrefix = "-";
									break;
							}
						}
						catch
						{
							negativePrefix = "-";
						}
					}

					// In a .NET format that has a negative section, the minus sign is not added by
					// itself, so the sign text chosen above is written into the section as a
					// quoted literal, around the same digit pattern as the positive section.
					if (!string.IsNullOrEmpty(negativePrefix)
						|| !string.IsNullOrEmpty(negativeSuffix) || noFmtClr2 != noColor)
					{
						// Because negatives were set.
						if (!string.IsNullOrEmpty(negativePrefix))
							cs.NumFormat += "\"" + negativePrefix + "\"";
						if (string.IsNullOrEmpty(scientific))
						{
							cs.NumFormat += "#";
							cs.NumFormat += r_groupSeparator;
						}
						cs.NumFormat += "##0";
						if (decimalPlaces > 0)
							cs.NumFormat += r_decimalSeparator;
						for (int n = 0; n < decimalPlaces; n++)
							cs.NumFormat += "0";
						if (!string.IsNullOrEmpty(scientific))
							cs.NumFormat += scientific;

						if (!string.IsNullOrEmpty(negativeSuffix))
							cs.NumFormat += "\"" + negativeSuffix + "\"";

						if (isPercentage)
							cs.NumFormat += System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol;

						// When no negative color was found this stores the noColor marker, which
						// parseSlice's isNegSet check treats as unset.
						cs.NegativeColor = noFmtClr2;
					}
				}
		
			}

			// This runs after the objs loop, so a cell-wide border color replaces every border
			// color set by border objs.
			XmlNode borderColorNode = cellCtxNode.SelectSingleNode(BORDER_COLOR_XPATH);
			if (borderColorNode != null)
			{
				string valPath = borderColorNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode border_node = _valuesNode.SelectSingleNode(valPath);
				if (border_node != null)
				{
					Int32 borderColor = getColorFromColorValNode(border_node);
					foreach (CellBorder cb in cs.Borders)
						cb.Color = borderColor;
				}
			}
			XmlNode backColorNode = cellCtxNode.SelectSingleNode(BACK_COLOR_XPATH);
			if (backColorNode != null)
			{
				string valPath = backColorNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode bg_colorNode = _valuesNode.SelectSingleNode(valPath);
				if (bg_colorNode != null)
					cs.BgColor = getColorFromColorValNode(bg_colorNode);
			}
			XmlNode txt_colorNode = cellCtxNode.SelectSingleNode(TEXT_COLOR_XPATH);
			if (txt_colorNode != null)
			{
				string valPath = txt_colorNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode text_colorNode = _valuesNode.SelectSingleNode(valPath);
				if (text_colorNode != null)
					cs.TextColor = getColorFromColorValNode(text_colorNode);
			}
			XmlNode vAlignNode = cellCtxNode.SelectSingleNode(VALIGH_XPATH);
			if(vAlignNode != null)
			{
				string valPath = vAlignNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode valignNode = _valuesNode.SelectSingleNode(valPath);
				if ((valignNode != null) && !string.IsNullOrEmpty(valignNode.InnerText))
				{
					string curValue = valignNode.InnerText;
					switch (curValue)
					{
						case "Top": cs.VAlign = VAlign.ATop; break;
						case "Center": cs.VAlign = VAlign.ACenter; break;
						case "Bottom": cs.VAlign = VAlign.ABottom; break;
					}
				}
			}
			XmlNode hAlignNode = cellCtxNode.SelectSingleNode(HALIGH_XPATH);
			if(hAlignNode != null)
			{
				string valPath = hAlignNode.Attributes[VALPATH_ATTRIBUTE_NAME].Value;
				XmlNode halignNode = _valuesNode.SelectSingleNode(valPath);
				if ((halignNode != null) && !string.IsNullOrEmpty(halignNode.InnerText))
				{
					switch (halignNode.InnerText)
					{
						case "Left": cs.HAlign =HAlign.ALeft ; break;
						case "Center": cs.HAlign = HAlign.ACenter; break;
						case "Right": cs.HAlign = HAlign.ARight; break;
					}
				}
			}
			// The left indent is clamped to the range 0 to 4, so -3 becomes 0 and 9 becomes 4.
			node = cellCtxNode.SelectSingleNode(LEFT_INDENT_XPATH);
			if (node != null)
			{
				XmlAttribute valAttr = node.Attributes[VAL_ATTRIBUTE_NAME];
				int lIndent;
				if ((valAttr != null) && TryParseInt(valAttr.Value, out lIndent))
				{
					if (lIndent < 0)
						lIndent = 0;
					if (lIndent > 4)
						lIndent = 4;
					cs.LeftIndent = lIndent;
				}
			}
			// Only the value 1 turns word wrap on; any other number that parses turns it off.
			XmlNode wordWrapNode = cellCtxNode.SelectSingleNode(WORD_WRAP_XPATH);
			if (wordWrapNode != null)
			{
				XmlAttribute valAttr = wordWrapNode.Attributes[VAL_ATTRIBUTE_NAME];
				int wrapVal;
				if ((valAttr != null) && Int32.TryParse(valAttr.Value, out wrapVal))
					cs.WordWrap = (wrapVal == 1);
			}

			// Unsecured 1 lets parseSliceSecureData mark the cells that use this style as not
			// secured.
			XmlNode unsecuredNode = cellCtxNode.SelectSingleNode(UNSECURED_XPATH);
			if (unsecuredNode != null)
			{
				XmlAttribute valAttr = unsecuredNode.Attributes[VAL_ATTRIBUTE_NAME];
				int unsecVal;
				if ((valAttr != null) && Int32.TryParse(valAttr.Value, out unsecVal))
					cs.Unsecured = (unsecVal == 1);
			}

			return new KeyValuePair<int, CellStyles>(csID, cs);
		}

		/// <summary>
		/// Reads the R, G and B attributes, treating a missing or unparsable one as 0, and returns
		/// an OLE color: R=255, G=128, B=0 gives 0x0080FF, which is 33023. Values outside 0 to 255
		/// make Color.FromArgb throw ArgumentException.
		/// </summary>
		private Int32 getColorFromColorValNode(XmlNode colorValNode)
		{
			XmlAttribute rNode = colorValNode.Attributes["R"];
			Int32 r = 0;
			if (rNode != null)
				Int32.TryParse(rNode.Value, out r);
			XmlAttribute gNode = colorValNode.Attributes["G"];
			Int32 g = 0;
			if (gNode != null)
				Int32.TryParse(gNode.Value, out g);
			XmlAttribute bNode = colorValNode.Attributes["B"];
			Int32 b = 0;
			if (bNode != null)
				Int32.TryParse(bNode.Value, out b);
			System.Drawing.Color color = System.Drawing.Color.FromArgb(r, g, b);
			return ColorTranslator.ToOle(color);
		}


		/// <summary>
		/// Tries mergeData/merge first and, if that finds nothing, reads data/mergeData nodes
		/// directly as merge entries. The list is created only when there are entries and is then
		/// sorted row first, then by column. Each entry needs all four bound attributes; a bound
		/// that does not parse leaves that field at the CellRange default.
		/// </summary>
		private void parseSliceMergeData(XmlNode sliceNode)
		{
			XmlNodeList mergeNodeList = sliceNode.SelectNodes(MERGEDATA_NODE_XPATH);
			if(mergeNodeList.Count == 0)
				mergeNodeList = sliceNode.SelectNodes(MERGEDATA_NODE_XPATH2);

			if (mergeNodeList != null && mergeNodeList.Count > 0)
			{
				if (mSlice.MergeDataList == null)
					mSlice.MergeDataList = new List<CellRange>();
			}

			foreach (XmlNode mergeNode in mergeNodeList)
			{
				CellRange mergeDataItem = new CellRange();
				Int32 tStart;
				if (Int32.TryParse(mergeNode.Attributes[ROW_START_ATTRIBUTE_NAME].Value, out tStart))
					mergeDataItem.mRowStart = tStart;
				if (Int32.TryParse(mergeNode.Attributes[COL_START_ATTRIBUTE_NAME].Value, out tStart))
					mergeDataItem.mColStart = tStart;
				if (Int32.TryParse(mergeNode.Attributes[ROW_END_ATTRIBUTE_NAME].Value, out tStart))
					mergeDataItem.mRowEnd = tStart;
				if (Int32.TryParse(mergeNode.Attributes[COL_END_ATTRIBUTE_NAME].Value, out tStart))
					mergeDataItem.mColEnd = tStart;

				mSlice.MergeDataList.Add(mergeDataItem);
			}
			if (mSlice.MergeDataList != null)
				mSlice.MergeDataList.Sort(new MergeDataComparer());
		}

		/// <summary>
		/// Orders merged ranges by their start cell, row first and then column; ranges with the
		/// same start compare as equal, whatever their ends.
		/// </summary>
		private class MergeDataComparer : IComparer<CellRange>
		{
			public Int32 Compare(CellRange first, CellRange second)
			{
				if (first.mRowStart > second.mRowStart)
					return +1;
				if ((first.mRowStart == second.mRowStart) && (first.mColStart > second.mColStart))
					return +1;
				else if ((first.mRowStart == second.mRowStart) && (first.mColStart == second.mColStart))
					return 0;
				return -1;
			}
		}
		/// <summary>
		/// Each table-style flag is changed only when its node has a "val" attribute that parses as
		/// an integer: 1 sets it and any other number clears it. A missing node leaves the
		/// TableStyle default in place.
		/// </summary>
		private void parseSliceTableStyleData(XmlNode sliceNode)
		{
			XmlNode tableStyleDataNode = sliceNode.SelectSingleNode(TABLE_STYLE_NODE_XPATH);

			if (tableStyleDataNode != null)
			{
				XmlNode header_row_node = tableStyleDataNode.SelectSingleNode(HEADER_ROW_XPATH);
				if ((header_row_node != null) && (header_row_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = header_row_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 a;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out a))
					{
						mSlice.TableStyle.mHeaderRow = (a == 1);
					}
				}

				XmlNode total_row_node = tableStyleDataNode.SelectSingleNode(TOTAL_ROW_XPATH);
				if ((total_row_node != null) && (total_row_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = total_row_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 b;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out b))
					{
						mSlice.TableStyle.mTotalRow = (b == 1);
					}
				}

				XmlNode first_col_node = tableStyleDataNode.SelectSingleNode(FIRST_COL_XPATH);
				if ((first_col_node != null) && (first_col_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = first_col_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 c;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out c))
					{
						mSlice.TableStyle.mFirstColumn = (c == 1);
					}
				}

				XmlNode last_col_node = tableStyleDataNode.SelectSingleNode(LAST_COL_XPATH);
				if ((last_col_node != null) && (last_col_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = last_col_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 d;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out d))
					{
						mSlice.TableStyle.mLastColumn = (d == 1);
					}
				}

				XmlNode banded_row_node = tableStyleDataNode.SelectSingleNode(BANDED_ROWS_XPATH);
				if ((banded_row_node != null) && (banded_row_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = banded_row_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 e;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out e))
					{
						mSlice.TableStyle.mBandedRows = (e == 1);
					}
				}

				XmlNode banded_col_node = tableStyleDataNode.SelectSingleNode(BANDED_COLS_XPATH);
				if ((banded_col_node != null) && (banded_col_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = banded_col_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 f;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out f))
					{
						mSlice.TableStyle.mBandedColumns = (f == 1);
					}
				}

				XmlNode ignore_dflt_borders_node = tableStyleDataNode.SelectSingleNode(IGNORE_DFLT_BORDERS_XPATH);
				if ((ignore_dflt_borders_node != null) && (ignore_dflt_borders_node.Attributes.Count > 0))
				{
					XmlAttribute valAtt = ignore_dflt_borders_node.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 g;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out g))
					{
						mSlice.TableStyle.mIgnoreDefaultBorders = (g == 1);
					}
				}
				XmlNode noSpacingNode = tableStyleDataNode.SelectSingleNode(NO_SPACING_XPATH);
				if ((noSpacingNode != null) && (noSpacingNode.Attributes.Count > 0))
				{
					XmlAttribute valAtt = noSpacingNode.Attributes[VAL_ATTRIBUTE_NAME];
					Int32 h;
					if ((valAtt != null) && Int32.TryParse(valAtt.Value, out h))
					{
						mSlice.TableStyle.mNoSpacing = (h == 1);
					}
				}

			}
		}

		/// <summary>
		/// Builds one CellStyles per "FR" style node, keyed by its num attribute. A missing num
		/// stays -1 and is skipped, but a num that does not parse becomes 0 through TryParse. A
		/// later node with the same num replaces the earlier one.
		/// </summary>
		private void parseSliceStyles(XmlNodeList styleNodes, SortedDictionary<Int32, CellStyles> styleSectionMap)
		{
			if (styleNodes == null)
				return;

			foreach (XmlNode styleNode in styleNodes)
			{
				Int32 sNum = -1;
				XmlAttribute sNumAttr = styleNode.Attributes["num"];
				if (sNumAttr != null)
					Int32.TryParse(sNumAttr.Value, out sNum);
				if (sNum < 0)
					continue; // illegal style index

				CellStyles cs = new CellStyles();
				cs.ID = sNum;

				foreach (XmlNode fNode in styleNode.ChildNodes)
				{
					string fName = fNode.LocalName;
					string val = fNode.InnerText;
					switch (fName)
					{
						case FR_STYLE_FONT_FAMILY_NODE:
							cs.FontFamily = fNode.InnerText;
							break;
						case FR_STYLE_FONT_SIZE_NODE:
							{
								float sizeVal = 0f;
								if (TryParseFloat(val, out sizeVal))
									cs.FontSize = sizeVal;
							}
							break;
						case FR_STYLE_FONT_WEIGHT_NODE:
							switch (val)
							{
								// Only "bold" and "italic" are recognized; the continue moves to
								// the next child node, with the same effect as the break after the
								// switch.
								case "bold": cs.FontBold = true; continue;
							}
							break;
						case FR_STYLE_FONT_STYLE_NODE:
							switch (val)
							{
								case "italic": cs.FontItalic = true; continue;
							}
							break;
						case FR_STYLE_TEXT_COLOR_NODE:
							// FromHtml accepts "#RRGGBB" text and color names; the result is
							// stored in OLE order, like every other color here.
							cs.TextColor = ColorTranslator.ToOle(ColorTranslator.FromHtml(val));
							break;
						case FR_STYLE_BG_COLOR_NODE:
							cs.BgColor = ColorTranslator.ToOle(ColorTranslator.FromHtml(val));
							break;
						// Setting a border's style or width also makes that border visible, with
						// the same indices as parseCellCtx: 0 left, 1 top, 2 right, 3 bottom.
						case FR_STYLE_BORDER_TOP_STYLE_NODE:
							cs.Borders[1].Style = fNode.InnerText;
							cs.Borders[1].Visible = true;
							break;
						case FR_STYLE_BORDER_BOTTOM_STYLE_NODE:
							cs.Borders[3].Style = fNode.InnerText;
							cs.Borders[3].Visible = true;
							break;
						case FR_STYLE_BORDER_LEFT_STYLE_NODE:
							cs.Borders[0].Style = fNode.InnerText;
							cs.Borders[0].Visible = true;
							break;
						case FR_STYLE_BORDER_RIGHT_STYLE_NODE:
							cs.Borders[2].Style = fNode.InnerText;
							cs.Borders[2].Visible = true;
							break;
						case FR_STYLE_BORDER_TOP_WIDTH_NODE:
							{
								float sizeVal = 0f;
								if (TryParseFloat(val, out sizeVal))
								{
									cs.Borders[1].Width = sizeVal;
									cs.Borders[1].Visible = true;
								}
							}
							break;
						case FR_STYLE_BORDER_BOTTOM_WIDTH_NODE:
							{
								float sizeVal = 0f;
								if (TryParseFloat(val, out sizeVal))
								{
									cs.Borders[3].Width = sizeVal;
									cs.Borders[3].Visible = true;
								}
							}
							break;
						case FR_STYLE_BORDER_LEFT_WIDTH_NODE:
							{
								float sizeVal = 0f;
								if (TryParseFloat(val, out sizeVal))
								{
									cs.Borders[0].Width = sizeVal;
									cs.Borders[0].Visible = true;
								}
							}
							break;
						case FR_STYLE_BORDER_RIGHT_WIDTH_NODE:
							{
								float sizeVal = 0f;
								if (TryParseFloat(val, out sizeVal))
								{
									cs.Borders[2].Width = sizeVal;
									cs.Borders[2].Visible = true;
								}
							}
							break;
						case FR_STYLE_TEXT_DECORATION_NODE:
							switch (val)
							{
								case "underline": cs.FontUnderlined = true; break;
								case "line-through": cs.FontStrikeThrough = true; break;
							}
							break;
					}
				}

				styleSectionMap[sNum] = cs;
			}
		}

		/// <summary>
		/// When applySecure is present, the whole slice is treated as secured: the text comes from
		/// secureText, or from the default string when that text is empty, and parseSlice then
		/// returns before it reads any data.
		/// </summary>
		private void parseSliceApplySecureData(XmlNode sliceNode)
		{
			XmlNode applySecureNode = sliceNode.SelectSingleNode(APPLY_SECURE_NODE_XPATH);
			if (applySecureNode != null)
			{
				if (applySecureNode.Attributes.Count > 0)
					mSecureString = applySecureNode.Attributes[SECURE_TEXT_ATTRIBUTE_NAME].Value;
				if (string.IsNullOrEmpty(mSecureString))
					mSecureString = Strings.STR_DEFAULT_SECURE;
			}
		}

		/// <summary>
		/// Turns the pipe-separated type codes of data/range/types into one flag per cell, in
		/// row-major order. A code found in mUnsecuredTypes gives false, while an empty or
		/// non-numeric entry gives true. Cells whose merged style has Unsecured set are then
		/// cleared; for example, with 3 columns, cell (1, 2) is flag 5. This needs mSlice.Cells and
		/// mCellStylesMap, so it has to run after the cell loop in parseSlice.
		/// </summary>
		private void parseSliceSecureData(XmlNode sliceNode)
		{
			XmlNode secureDataItem = sliceNode.SelectSingleNode(CELL_TYPE_NODE_XPATH);

			if (secureDataItem == null)
				return;
			if (mSlice.SecureDataList == null)
				mSlice.SecureDataList = new List<bool>();

			string secureDataItemInnerText = secureDataItem.InnerText;
			string[] types = secureDataItemInnerText.Split(VALS_SEPARATOR);
			foreach (string type in types)
			{
				bool shouldBeSecured = true;
				Int32 itype = 0;
				bool parsed = !string.IsNullOrEmpty(type) && Int32.TryParse(type, out itype);
				if (parsed && mUnsecuredTypes.ContainsKey(itype))
					shouldBeSecured = false;
				mSlice.SecureDataList.Add(shouldBeSecured);
			}
			// Cells with style id -1 have no entry in mCellStylesMap and are skipped; every other
			// id was stored in mCellStylesMap by parseSlice, so the lookup finds it.
			for (int r = 0; r < mSlice.Cells.GetLength(0); r++)
				for (int c = 0; c < mSlice.Cells.GetLength(1); c++)
					if ((mSlice.Cells[r, c].mCellStyles >= 0) && (r * (mSlice.Cells.GetLength(1)) + c < mSlice.SecureDataList.Count) && mCellStylesMap[mSlice.Cells[r, c].mCellStyles].Unsecured)
						mSlice.SecureDataList[r * (mSlice.Cells.GetLength(1)) + c] = false;
		}


		/// <summary>
		/// Fills mSlice from one slice node. The rows and cols attributes are required; if one does
		/// not parse it becomes 0, and a product above Int32.MaxValue is rejected before it can
		/// overflow the flat cell index used by WholeRangeData and the cell loop.
		/// </summary>
		private void parseSlice(XmlNode sliceNode, SortedDictionary<Int32, CellStyles> ctxMap, SortedDictionary<Int32, CellStyles> styleSectionMap)
		{
			parseSliceApplySecureData(sliceNode);
			if (!string.IsNullOrEmpty(mSecureString))
				return;

			parseSliceMergeData(sliceNode);

			parseSliceTableStyleData(sliceNode);

			Int32 rows;
			Int32.TryParse(sliceNode.Attributes[ROWS_ATTRIBUTE_NAME].Value, out rows);
			Int32 cols;

			Int32.TryParse(sliceNode.Attributes[COLS_ATTRIBUTE_NAME].Value, out cols);
			if ((rows < 0) || (cols < 0) || ((long)rows * cols > Int32.MaxValue))
				throw new ArgumentException("Slice node contains wrong dimensions");
			XmlNodeList dataRangeNodes = sliceNode.SelectNodes(DATA_RANGE_NODE_XPATH);
			// Holds the values of all rows * cols cells in one flat row-major buffer; each
			// data/range node fills its own part of it.
			WholeRangeData range = new WholeRangeData(rows * cols, this);

			foreach (XmlNode dataRangeNode in dataRangeNodes)
				parseRange(dataRangeNode, range);

			mSlice.Cells = new SliceCellData[rows, cols];
			for (Int32 row = 0; row < rows; row++)
			{
				for (Int32 col = 0; col < cols; col++)
				{
					mSlice.Cells[row, col] = new SliceCellData();
					// Flat index of the cell, for example row 2, col 1 in a 4-column slice gives
					// 9.
					Int32 i = row * cols + col;
					Int32 cellRef = range.GetCellRef(i);
					Int32 styleSectionRef = range.GetCellStyle(i);
					string value = range.GetVal(i);
					string txt = range.GetTxt(i);
					Int32 type = range.GetType(i);
					CellStyles resultStyle = new CellStyles();
					// A cell with neither a context reference nor a style-section reference gets
					// style id -1, and parseSliceSecureData skips it.
					if (cellRef == -1 && styleSectionRef == -1)
						mSlice.Cells[row, col].mCellStyles = -1;
					else				
					{
						// The context styles are applied first and the style section second, so a
						// property set in both ends up with the style section's value.
						if (ctxMap.ContainsKey(cellRef))
							mergeCellStyles(resultStyle, ctxMap[cellRef]);
						// Style section takes precedence over cell context
						if (styleSectionMap.ContainsKey(styleSectionRef))
							mergeCellStyles(resultStyle, styleSectionMap[styleSectionRef]);
						// Cells whose merged style equals one already stored reuse that id, so the
						// map keeps one entry for each distinct look; the scan walks the whole map
						// for every styled cell.
						bool exists = false;
						foreach (CellStyles existing in mCellStylesMap.Values)
						{
							if (existing.Equals(resultStyle))
							{
								mSlice.Cells[row, col].mCellStyles = existing.ID;
								exists = true;
								break;
							}
						}
						if (!exists)
						{
							// Non-"FR" data has no style sections, so the id is just the context
							// id. Otherwise the style number plus 1 is moved into the upper 16
							// bits: cellRef 5 and style 2 give 5 + 3 * 65536, which is 196613. The
							// plus 1 turns a missing style (-1) into an offset of 0.
							if (styleSectionMap.Count == 0)
								resultStyle.ID = cellRef;
							else
								resultStyle.ID = cellRef + ((styleSectionRef + 1) << 16);
							mSlice.Cells[row, col].mCellStyles = resultStyle.ID;
							mCellStylesMap[resultStyle.ID] = resultStyle;
						}
					}

					mSlice.Cells[row, col].mText = txt;
					mSlice.Cells[row, col].mValue = value;
					mSlice.Cells[row, col].mType = type;
					
					#region Number/Date formatting; negative colors; missing cells etc.

					// Flags are read from the merged style; the noColor marker counts as unset, so
					// a number format with no negative color does not cause a color override.
					bool isSet = resultStyle.IsPropertySet(CellStyleFlags.NumFormat) && (!string.IsNullOrEmpty(resultStyle.NumFormat));
					bool isNegSet = resultStyle.IsPropertySet(CellStyleFlags.NegativeColor) && (!(resultStyle.NegativeColor == noColor));
					bool isPosSet = resultStyle.IsPropertySet(CellStyleFlags.PositiveColor) && (!(resultStyle.PositiveColor == noColor)); 

					// A cell whose value equals the missing-data label keeps its raw text, and no
					// formatting or color override is applied to it.
					if ((mSlice.Preferences.missingLabelText.Length != 0) && (mSlice.Cells[row, col].mValue == mSlice.Preferences.missingLabelText))
					{
						//Missing label text
					}
					else if(type == 2) //for DOUBLE and PERCENTAGE type
					{
						if (isSet | isNegSet | isPosSet)
						{
							double dblValue = double.NaN;
							if (TryParseDouble(value, out dblValue))
							{
								// Among the sources merged here, only parseCellCtx assigns
								// NumFormat, so the format is read from the cell's context; the
								// formatted text replaces both the text and the value of the cell.
								if (isSet)
								{
									mSlice.Cells[row, col].mText = dblValue.ToString(ctxMap[cellRef].NumFormat);
									mSlice.Cells[row, col].mValue = mSlice.Cells[row, col].mText;
								}
								// Zero counts as positive: a negative value gets the negative
								// color and zero or above gets the positive color.
								if (isNegSet && (dblValue < 0))
									mSlice.AddColorOverride(resultStyle.NegativeColor, row, col);
								if (isPosSet && (dblValue >= 0))
									mSlice.AddColorOverride(resultStyle.PositiveColor, row, col);
							}
						}
					}
					else if(type == 1) //for INT type
					{
						if (isSet | isNegSet | isPosSet)
						{
							long lngValue = 0;
							// Integer values are read with long, so numbers beyond Int32 range can
							// still be formatted.
							if (long.TryParse(value, out lngValue))
							{
								if (isSet)
								{
									mSlice.Cells[row, col].mText = lngValue.ToString(ctxMap[cellRef].NumFormat);
									mSlice.Cells[row, col].mValue = mSlice.Cells[row, col].mText;
								}
								if (isNegSet && (lngValue < 0))
									mSlice.AddColorOverride(resultStyle.NegativeColor, row, col);
								if (isPosSet && (lngValue >= 0))
									mSlice.AddColorOverride(resultStyle.PositiveColor, row, col);
							}
						}
					}
					else if((type == 14) ||(type == 25))//for DATE and DATETIME type
					{	
						DateTime dtValue = DateTime.Now;
						// Date values are parsed with the current culture and formatted only when
						// the cell has a context to supply the pattern.
						if (ctxMap.ContainsKey(cellRef) && DateTime.TryParse(value , out dtValue))
						{
							mSlice.Cells[row, col].mText = dtValue.ToString(ctxMap[cellRef].NumFormat);
							mSlice.Cells[row, col].mValue = mSlice.Cells[row, col].mText;
						}
					}

					#endregion
				}
			}

			parseSliceSecureData(sliceNode);


			// Col widths and row heights
			SortedDictionary<Int32, Int32> rowHeight = new SortedDictionary<Int32, Int32>();
			SortedDictionary<Int32, Int32> colWidth = new SortedDictionary<Int32, Int32>();
			// Row heights and column widths are stored only when both parse; otherwise the slice
			// keeps its earlier values and both dictionaries are discarded.
			if (parseRowHeightColWidth(sliceNode, ROW_FORMAT_XPATH, ROW_HEIGHT_ATTR_XPATH, ROW_DFLT_HEIGHT_ATTR_XPATH, rowHeight, rows)
				&& parseRowHeightColWidth(sliceNode, COL_FORMAT_XPATH, COL_WIDTH_ATTR_XPATH, COL_DFLT_WIDTH_ATTR_XPATH, colWidth, cols))
			{
				mSlice.RowHeight = rowHeight;
				mSlice.ColWidth = colWidth;
			}
		}

		/// <summary>
		/// Writes one data/range node into the flat buffer. Both the start and end attributes have
		/// to parse; otherwise the range covers every cell. The else branch resets both because
		/// TryParse may already have written start before end failed. The check allows end = start
		/// - 1, which is an empty range. The counts of vals, types, cellref and cell_styles must
		/// equal the range size, but txts and status counts are not checked here.
		/// </summary>
		private void parseRange(XmlNode rangeNode, WholeRangeData wholeRangeData)
		{
			Int32 start = 0;
			Int32 end = wholeRangeData.Size - 1;
			XmlAttribute attr = null;
			if (   ((attr = rangeNode.Attributes[RANGE_START_ATTR]) != null)
				&& (Int32.TryParse(attr.Value, out start))
				&& ((attr = rangeNode.Attributes[RANGE_END_ATTR]) != null) 
				&& Int32.TryParse(attr.Value, out end)
				)
			{
			}
			else
			{
				start = 0;
				end = wholeRangeData.Size - 1;
			}
			if ((start < 0) || (end >= wholeRangeData.Size) || (end < start - 1))
				throw new ArgumentException("Range node contains wrong bounds");
			Int32 rangeSize = end - start + 1;
			XmlNode valsNode = rangeNode.SelectSingleNode(VALS_NODE);
			string[] values = (valsNode == null) ? null : valsNode.InnerText.Split(VALS_SEPARATOR);
			XmlNode txtsNode = rangeNode.SelectSingleNode(TXTS_NODE);
			string[] texts = (txtsNode == null) ? null : txtsNode.InnerText.Split(VALS_SEPARATOR);
			XmlNode typesNode = rangeNode.SelectSingleNode(TYPES_NODE);
			string[] types = (typesNode == null) ? null : typesNode.InnerText.Split(VALS_SEPARATOR);
			XmlNode cellStylesNode = rangeNode.SelectSingleNode(CELLSTYLES_NODE);
			string[] cellStyles = (cellStylesNode == null) ? null : cellStylesNode.InnerText.Split(VALS_SEPARATOR);
			XmlNode cellRefNode = rangeNode.SelectSingleNode(CELLREF_NODE);
			string[] cellRefs = (cellRefNode == null) ? null : cellRefNode.InnerText.Split(VALS_SEPARATOR);
			XmlNode statusNode = rangeNode.SelectSingleNode(STATUS_NODE);
			string[] statuses = (statusNode == null) ? null : statusNode.InnerText.Split(VALS_SEPARATOR);
			bool rangeItemCountMismatch = false;

			if (!rangeItemCountMismatch && (values != null))
                rangeItemCountMismatch = !(values.Length == rangeSize);
            if (!rangeItemCountMismatch && (types != null))
				rangeItemCountMismatch = !(types.Length == rangeSize);
			if (!rangeItemCountMismatch && (cellRefs != null))
				rangeItemCountMismatch = !(cellRefs.Length == rangeSize);
			if (!rangeItemCountMismatch && (cellStyles != null))
				rangeItemCountMismatch = !(cellStyles.Length == rangeSize);
			if (rangeItemCountMismatch)
				throw new ArgumentException("Range node contains wrong data count");

			wholeRangeData.ApplyRange(mSlice.Preferences, start, end, values, texts, types, cellRefs, cellStyles, statuses);
		}

		/// <summary>
		/// Fills attrVal with sizes for indices 0 to dimSize - 1 and returns false on any bad
		/// input. The default attribute is read with an attribute XPath, and -1 means no default,
		/// so a default of exactly -1 cannot be told apart from none. Each listed node needs a num
		/// and a size that parse, with num inside the dimension. A duplicate num makes Add throw,
		/// and the catch turns that, or a missing attribute, into false. With dimSize 3, default 20
		/// and one node num=1 height=40, the result is {0:20, 1:40, 2:20}.
		/// </summary>
		private bool parseRowHeightColWidth(XmlNode sliceNode, string nodeXPath, string attrXPath, string dfltAttrXPath,
				SortedDictionary<Int32, Int32> attrVal, Int32 dimSize)
		{
			if (mSlice == null || sliceNode == null)
				return false;
			XmlAttribute defaultAttr = (XmlAttribute) sliceNode.SelectSingleNode(dfltAttrXPath);
			Int32 dflt = -1;
			if ((defaultAttr != null) && !TryParseInt(defaultAttr.Value, out dflt))
				return false;
			XmlNodeList formatNodes = sliceNode.SelectNodes(nodeXPath);
			if ((formatNodes == null) && (dflt == -1)) 
				return false;
			if (formatNodes != null)
			{
				try
				{
					for (int i = 0; i < formatNodes.Count; i++)
					{
						Int32 num = -1;
						XmlNode formatNode = formatNodes.Item(i);
						if (!TryParseInt(formatNode.Attributes["num"].Value, out num))
							return false;
						Int32 val = -1;
                        if (!TryParseInt(formatNode.Attributes[attrXPath].Value, out val))
							return false;
                        if ((num < 0) || (num >= dimSize))
							return false;
						attrVal.Add(num, val);
					}
				}
				catch
				{
					return false;
				}
			}
			if (dflt != -1)
			{
				for (Int32 i = 0; i < dimSize; i++)
				{
					if (!attrVal.ContainsKey(i))
						attrVal.Add(i, dflt);
				}
			}
			return true;
		}

		/// <summary>
		/// Decides the provider from the data layout: if only the "FR" cell paths or only the other
		/// cell paths have nodes, that settles it. If both or neither do, the merge data paths are
		/// checked the same way. If that is still undecided, mDataProvider stays empty and the
		/// non-"FR" paths are used.
		/// </summary>
		private void tryDetermineDataProvider(XmlNode xmlDoc)
		{
			XmlNode gridNode = xmlDoc.SelectSingleNode(GRID_NODE_XPATH);
			if (gridNode == null)
				return;

			Int32 typicalCtxCount = gridNode.SelectNodes(CELL_CTX_XPATH).Count;
			Int32 frCtxCount = gridNode.SelectNodes(CELL_CTX_XPATH2).Count;

			if (typicalCtxCount != 0 || frCtxCount != 0)
			{
				if (typicalCtxCount != 0 && frCtxCount != 0)
				{ }
				else
				{
					if (frCtxCount != 0)
						mDataProvider = "FR";
					return;
				}
			}

			Int32 typicalMergeDataCount = gridNode.SelectNodes(MERGEDATA_NODE_FULL_XPATH).Count;
			Int32 frMergeDataCount = gridNode.SelectNodes(MERGEDATA_NODE_FULL_XPATH2).Count;

			if (typicalMergeDataCount != 0 || frMergeDataCount != 0)
			{
				if (typicalMergeDataCount != 0 && frMergeDataCount != 0)
				{ }
				else
				{
					if (frMergeDataCount != 0)
						mDataProvider = "FR";
					return;
				}
			}
		}

		/// <summary>
		/// Copies onto left only the properties that right marks as set, border by border as well,
		/// so right's unset defaults never overwrite values already in left. Each BorderPosition
		/// value cast to int is used as an index into Borders.
		/// </summary>
		private void mergeCellStyles(CellStyles left, CellStyles right)
		{
			if (left == null || right == null)
				return;

			if (right.IsPropertySet(CellStyleFlags.FontFamily))
				left.FontFamily = right.FontFamily;
			if (right.IsPropertySet(CellStyleFlags.FontSize))
				left.FontSize = right.FontSize;
			if (right.IsPropertySet(CellStyleFlags.FontBold))
				left.FontBold = right.FontBold;
			if (right.IsPropertySet(CellStyleFlags.FontItalic))
				left.FontItalic = right.FontItalic;
			if (right.IsPropertySet(CellStyleFlags.FontUnderlined))
				left.FontUnderlined = right.FontUnderlined;
			if (right.IsPropertySet(CellStyleFlags.FontStrikeThrough))
				left.FontStrikeThrough = right.FontStrikeThrough;
			if (right.IsPropertySet(CellStyleFlags.TextColor))
				left.TextColor = right.TextColor;
			if (right.IsPropertySet(CellStyleFlags.BgColor))
				left.BgColor = right.BgColor;

			foreach (BorderPosition bp in Enum.GetValues(typeof(BorderPosition)))
			{
				CellBorder cb = right.Borders[(Int32)bp];
				if (cb.IsPropertySet(CellBorderFlags.Style))
					left.Borders[(Int32)bp].Style = cb.Style;
				if (cb.IsPropertySet(CellBorderFlags.Color))
					left.Borders[(Int32)bp].Color = cb.Color;
				if (cb.IsPropertySet(CellBorderFlags.Width))
					left.Borders[(Int32)bp].Width = cb.Width;
				if (cb.IsPropertySet(CellBorderFlags.Visible))
					left.Borders[(Int32)bp].Visible = cb.Visible;
			}

			if (right.IsPropertySet(CellStyleFlags.HAlign))
				left.HAlign = right.HAlign;
			if (right.IsPropertySet(CellStyleFlags.VAlign))
				left.VAlign = right.VAlign;
			if (right.IsPropertySet(CellStyleFlags.WordWrap))
				left.WordWrap = right.WordWrap;
			if (right.IsPropertySet(CellStyleFlags.LeftIndent))
				left.LeftIndent = right.LeftIndent;
			if (right.IsPropertySet(CellStyleFlags.NumFormat))
				left.NumFormat = right.NumFormat;
			if (right.IsPropertySet(CellStyleFlags.NegativeColor))
				left.NegativeColor = right.NegativeColor;
			if (right.IsPropertySet(CellStyleFlags.PositiveColor))
				left.PositiveColor = right.PositiveColor;
			if (right.IsPropertySet(CellStyleFlags.Unsecured))
				left.Unsecured = right.Unsecured;
		}

		/// <summary>
		/// The missing-data label is read from an absolute path. It is left unchanged when the node
		/// or its val attribute is missing; when it is non-empty, parseSlice leaves cells equal to
		/// it unformatted.
		/// </summary>
		private void parsePreferences(XmlNode gridNode)
		{
			XmlNode missingLabelNode = gridNode.SelectSingleNode(MISSING_DATA_LABEL_XPATH);
			if (missingLabelNode == null)
				return;
			XmlAttribute valAttr = missingLabelNode.Attributes[VAL_ATTRIBUTE_NAME];
			if (valAttr == null)
				return;
			mSlice.Preferences.missingLabelText = valAttr.Value;
		}
	}
}
