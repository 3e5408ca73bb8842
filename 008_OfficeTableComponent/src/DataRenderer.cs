/*
 * Renders a Slice of cell data into an Office table through abstract hooks that subclasses
 * implement, and keeps per-table metadata in a custom XML part of the document. That metadata is
 * merge ranges, secured-cell flags, a custom string and two dontAsk values, stored in a smartview
 * element keyed by tableID. Init must be called before Render, because the render and save paths
 * read mSlice. Render finds or creates the table, turns off screen updating, then runs
 * setTableData. setTableData loads the stored metadata, calls the hooks in a fixed order and
 * writes the metadata back by replacing the matching part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ProfilerClientNS;

namespace OfficeTableComponent
{
	public abstract class DataRenderer: ITableShape
	{	
		/// <summary>
		/// Names of the child elements written under the smartview element and read back from it.
		/// </summary>
		private const string MERGE_DATA_NODE = "mergeData";
		private const string SECURE_DATA_NODE = "secureData";
		private const string CUSTOM_DATA_NODE = "customData";
		private const string DONTASKROW_DATA_NODE = "dontAskRow";
		private const string DONTASKCOL_DATA_NODE = "dontAskCol";

        /// <summary>
        /// Bit flags that Render can combine; the default, 3, renders both formatting and data.
        /// </summary>
        public const int RENDER_FORMATTING = 1;
        public const int RENDER_DATA = 2;
        protected int mRenderFlags = RENDER_FORMATTING | RENDER_DATA;

		protected const string NO_TABLE_ERROR = "A table shape doesn't exist yet";

		/// <summary>
		/// Free text kept in the customData element; it is reloaded from the document on every
		/// CustomData read.
		/// </summary>
		private string mCustomData;
        protected Slice mSlice;
        protected string mTableID;
		/// <summary>
		/// Style definitions keyed by style id; the comparison delegates in optimizeCellStyles look
		/// both keys up here.
		/// </summary>
		protected SortedDictionary<int, CellStyles> mCellStylesMap;
		/// <summary>
		/// Filled from the stored mergeData element. Saving writes mSlice.MergeDataList instead, so
		/// this holds what the last save wrote, not the current slice.
		/// </summary>
		protected List<CellRange> mPrevMergeDataList;
		/// <summary>
		/// Filled from the stored secureData element; saving writes mSlice.SecureDataList instead.
		/// </summary>
		protected List<bool> mSecureDataList;
		protected string mSecureString;
		/// <summary>
		/// Set to 0 when the stored part has no matching element. Otherwise it is read back and
		/// saved unchanged, unless a subclass sets it through DontAskRow or DontAskCol.
		/// </summary>
		long mDontAskRow;
		long mDontAskCol;
		/// <summary>
		/// One map per style aspect, rebuilt by optimizeCellStyles through StyleOptimazer before
		/// setCellStyles runs.
		/// </summary>
		protected SortedDictionary<int, List<CellRange>> m_bgRanges;
		protected SortedDictionary<int, List<CellRange>> m_fontRanges;
		protected SortedDictionary<int, List<CellRange>> m_borderRanges;
		protected SortedDictionary<int, List<CellRange>> m_alignmentRanges;
		protected SortedDictionary<int, List<CellRange>> m_miscRanges;
		protected SortedDictionary<int, List<CellRange>> m_coloredRanges;


        protected DataRenderer()
        {

        }

		protected abstract void findExistingTable();
		protected abstract void createTable();
		protected abstract void doUnMerge();
		protected abstract void adjustTableRowsCols();
		protected abstract void setCellText(int rowIndex, int colIndex);
		protected abstract void setCellStyles();
		protected abstract void setRowHeightColWidth();
		protected abstract void mergeCells();
		protected abstract void secureCells(bool ignoreSecuredList);
		protected abstract Object getTable();
		protected abstract Microsoft.Office.Core.CustomXMLParts getDocumentCustomXmlParts();
		protected virtual void postProcessTable()
		{

		}

		public abstract void InitSerializer(ref Serializer serializer);
		public abstract void selectTable(bool AddToSelection);
		public abstract void SetShapeDimension(ShapeDimension dim, int val);
		public abstract int GetShapeDimension(ShapeDimension dim);
		public abstract void Delete();
		public abstract void SetScreenUpdate(bool update);

        public string TableID { get { return mTableID; } }

		/// <summary>
		/// Stores references to the slice and the style map; it must precede Render, CustomData's
		/// setter and CutSlice, which all read mSlice.
		/// </summary>
		public void Init(Slice slice, SortedDictionary<int, CellStyles> cellStylesMap)
		{
            mSlice = slice;
			mCellStylesMap = cellStylesMap;
        }

		/// <summary>
		/// A non-empty string makes setTableData secure cells only and skip every other rendering
		/// step.
		/// </summary>
		public void InitSecure(string secureString)
		{
			mSecureString = secureString;
		}

		/// <summary>
		/// Secures with ignoreSecuredList set to true; it does nothing when no secure string was
		/// given.
		/// </summary>
		public void SecureAllCells()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			if (!string.IsNullOrEmpty(mSecureString))
			{
				secureCells(true);
				profiler.EndOfMethod("");
				return;
			}
		}

        /// <summary>
        /// The getter reloads from the document first, so a matching part overrides the cached
        /// value. The setter rewrites the whole smartview element, merge and secure lists from
        /// mSlice included.
        /// </summary>
        public string CustomData
        {
			get
			{
				loadCustomXMLNode();
				return mCustomData;
			}
            set
            {
				mCustomData = value;
				saveCustomXMLNode();
            }
        }

		/// <summary>
		/// A formatting-only render needs a table that is already bound: finding or creating a
		/// table happens only when RENDER_DATA is set. For example, Render(RENDER_FORMATTING) on a
		/// fresh renderer throws InvalidOperationException.
		/// </summary>
		public void Render(int renderFlags = RENDER_FORMATTING|RENDER_DATA)
		{
			mRenderFlags = renderFlags;
			if (getTable() == null && (mRenderFlags & RENDER_DATA) != RENDER_DATA)
				throw new System.InvalidOperationException(NO_TABLE_ERROR);

			if (getTable() == null)
				findExistingTable();

			if (getTable() == null)
				createTable();

			// Screen updating is restored on success and on failure; the bare throw rethrows the
			// original exception.
			SetScreenUpdate(false);
            try
            {
                setTableData();
            }
            catch
            {
                SetScreenUpdate(true);
                throw;
            }
            SetScreenUpdate(true);
		}

		/// <summary>
		/// Loading comes first so the metadata fields reflect the document before the hooks run.
		/// saveCustomXMLNode at the end then writes the loaded dontAsk and custom values back
		/// instead of overwriting them.
		/// </summary>
		void setTableData()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			loadCustomXMLNode();

			// In secure mode, unmerging, filling, styling, merging and saving are all skipped.
			if (!string.IsNullOrEmpty(mSecureString))
			{
				secureCells(false);
				profiler.EndOfMethod("");
				return;
			}

			// Unmerge
			if ((mRenderFlags & RENDER_DATA) == RENDER_DATA)
				doUnMerge();

            // Adjust number of rows and columns
            adjustTableRowsCols();

			// Fills the m_*Ranges maps only when formatting, so they are current before
			// setCellStyles runs.
			if ((mRenderFlags & RENDER_FORMATTING) == RENDER_FORMATTING)
				optimizeCellStyles();

            // Set text in cells (formatting alone keeps the table's values) and styles
            if ((mRenderFlags & RENDER_DATA) == RENDER_DATA)
            for (int rowIndex = 1; rowIndex <= mSlice.Cells.GetLength(0); rowIndex++)
			{
                // setCellText receives one-based indexes: a 3-by-2 slice yields calls (1,1)
                // through (3,2), six in all.
                for (int colIndex = 1; colIndex <= mSlice.Cells.GetLength(1); colIndex++)
                {
					setCellText(rowIndex, colIndex);
                }
			}
			if ((mRenderFlags & RENDER_FORMATTING) == RENDER_FORMATTING)
			{
				setCellStyles();
				setRowHeightColWidth();
			}
            // Merging, post-processing and saving run for every flag combination.
            mergeCells();
			postProcessTable();
            saveCustomXMLNode();
			profiler.EndOfMethod("");
		}


		/// <summary>
		/// Reads the smartview element of this part whose tableID equals mTableID, parsing a copy
		/// with XmlDocument. The mergeData, secureData and customData elements are read without
		/// null checks, so a matching element must contain them. The dontAsk elements are optional
		/// and default to 0.
		/// </summary>
		protected void processCustomXMLPart(Microsoft.Office.Core.CustomXMLPart customXMLPart)
		{
			ProfilerClient profiler = new ProfilerClient(null);
			Microsoft.Office.Core.CustomXMLNode customXMLNode = customXMLPart.SelectSingleNode(string.Format("smartview[@tableID='{0}']", mTableID));
			if (customXMLNode != null)
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(customXMLNode.XML);
				XmlNode mergeDataNode = xmlDocument.DocumentElement.SelectSingleNode(MERGE_DATA_NODE);
				XmlSerializer mergeDataDeSerializer = new XmlSerializer(typeof(List<CellRange>));
				StringReader mergeDataReader = new StringReader(mergeDataNode.InnerXml);
				XmlReader mergeDataXmlReader = new XmlTextReader(mergeDataReader);
				// The element's inner XML is the serialized list root written by
				// buildMergeDataNode, so it deserializes straight back to List<CellRange>.
				mPrevMergeDataList = (List<CellRange>)mergeDataDeSerializer.Deserialize(mergeDataXmlReader);

				XmlNode secureDataNode = xmlDocument.DocumentElement.SelectSingleNode(SECURE_DATA_NODE);
				XmlSerializer secureDataDeSerializer = new XmlSerializer(typeof(List<bool>));
				StringReader secureDataReader = new StringReader(secureDataNode.InnerXml);
				XmlReader secureDataXmlReader = new XmlTextReader(secureDataReader);
				mSecureDataList = (List<bool>)secureDataDeSerializer.Deserialize(secureDataXmlReader);

				XmlNode customDataNode = xmlDocument.DocumentElement.SelectSingleNode(CUSTOM_DATA_NODE);
				mCustomData = customDataNode.InnerText;

				XmlNode dontAskRowNode = xmlDocument.DocumentElement.SelectSingleNode(DONTASKROW_DATA_NODE);
				if (dontAskRowNode == null)
					mDontAskRow = 0;
				else
					mDontAskRow = Convert.ToInt64(dontAskRowNode.InnerText);

				XmlNode dontAskColNode = xmlDocument.DocumentElement.SelectSingleNode(DONTASKCOL_DATA_NODE);
				if (dontAskColNode == null)
					mDontAskCol = 0;
				else
					mDontAskCol = Convert.ToInt64(dontAskColNode.InnerText);
			}
			profiler.EndOfMethod("");
		}


		/// <summary>
		/// Visits every part. If several match, the last one processed sets the fields; if none
		/// matches, the fields keep their earlier values.
		/// </summary>
		protected void loadCustomXMLNode()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			Microsoft.Office.Core.CustomXMLParts customXMLParts = getDocumentCustomXmlParts();
			foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in customXMLParts)
			{
				processCustomXMLPart(customXMLPart);
			}
			profiler.EndOfMethod("");	
		}


		/// <summary>
		/// Serializes the slice's merge ranges with an invariant-culture writer and reparses the
		/// result. Returning only the root element drops the XML declaration the serializer writes,
		/// leaving a fragment that can be assigned to InnerXml.
		/// </summary>
		private string buildMergeDataNode()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			XmlSerializer mergeDataSerializer = new XmlSerializer(typeof(List<CellRange>));
			StringBuilder sb = new StringBuilder();
			StringWriter writer = new StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture);
			mergeDataSerializer.Serialize(writer, mSlice.MergeDataList);
			string xmltext = sb.ToString();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmltext);
			profiler.EndOfMethod("");
			return xmlDoc.DocumentElement.OuterXml;
		}


		/// <summary>
		/// Same round trip as buildMergeDataNode, for the slice's secured-cell flags.
		/// </summary>
		private string buildSecureDataNode()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			XmlSerializer mergeDataSerializer = new XmlSerializer(typeof(List<bool>));
			StringBuilder sb = new StringBuilder();
			StringWriter writer = new StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture);
			mergeDataSerializer.Serialize(writer, mSlice.SecureDataList);
			string xmltext = sb.ToString();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmltext);
			profiler.EndOfMethod("");
			return xmlDoc.DocumentElement.OuterXml;
		}


		/// <summary>
		/// Builds &lt;smartview tableID=...&gt; with five children: the slice's merge and secure
		/// lists, then the custom text and dontAsk values currently held in fields.
		/// </summary>
		protected virtual void saveCustomXMLNode()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			XmlDocument xmlDocument = new XmlDocument();
			XmlNode customDataXmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "smartview", String.Empty);
            XmlAttribute attribute = xmlDocument.CreateAttribute("tableID");
            attribute.Value = mTableID;
            customDataXmlNode.Attributes.Append(attribute);

			XmlNode mergeDataXmlNode = xmlDocument.CreateNode(XmlNodeType.Element, MERGE_DATA_NODE, string.Empty);
			mergeDataXmlNode.InnerXml = buildMergeDataNode();
			customDataXmlNode.AppendChild(mergeDataXmlNode);

			XmlNode secureDataXmlNode = xmlDocument.CreateNode(XmlNodeType.Element, SECURE_DATA_NODE, string.Empty);
			secureDataXmlNode.InnerXml = buildSecureDataNode();
			customDataXmlNode.AppendChild(secureDataXmlNode);

			XmlNode customData = xmlDocument.CreateNode(XmlNodeType.Element, CUSTOM_DATA_NODE, string.Empty);
			customData.InnerText = mCustomData;
			customDataXmlNode.AppendChild(customData);

			XmlNode dontAskRowNode = xmlDocument.CreateNode(XmlNodeType.Element, DONTASKROW_DATA_NODE, string.Empty);
			dontAskRowNode.InnerText = mDontAskRow.ToString();
			customDataXmlNode.AppendChild(dontAskRowNode);

			XmlNode dontAskColNode = xmlDocument.CreateNode(XmlNodeType.Element, DONTASKCOL_DATA_NODE, string.Empty);
			dontAskColNode.InnerText = mDontAskCol.ToString();
			customDataXmlNode.AppendChild(dontAskColNode);

            Microsoft.Office.Core.CustomXMLParts customXMLParts = getDocumentCustomXmlParts();

			// Only the first part containing this table's element is deleted before the new part
			// is added.
			foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in customXMLParts)
			{
				Microsoft.Office.Core.CustomXMLNode customXMLNode = customXMLPart.SelectSingleNode(string.Format("smartview[@tableID='{0}']", mTableID));
				if (customXMLNode != null)
				{
					customXMLPart.Delete();
					break;
				}
			}

			Microsoft.Office.Core.CustomXMLPart newCustomXMLPart = customXMLParts.Add("");
			newCustomXMLPart.LoadXML(customDataXmlNode.OuterXml);
			profiler.EndOfMethod("");
		}

		/// <summary>
		/// Protected so subclasses can change the value; it is persisted on the next save.
		/// </summary>
		protected long DontAskRow
		{
			get { return mDontAskRow; }
			set { mDontAskRow = value; }
		}

		protected long DontAskCol
		{
			get { return mDontAskCol; }
			set { mDontAskCol = value; }
		}

		/// <summary>
		/// Null or empty ids are ignored. The search must use the old mTableID, so the field is
		/// reassigned only afterwards. The tableID attribute of the first matching part is renamed
		/// in place, keeping the stored metadata attached to the new id. If no part matches, only
		/// the field changes.
		/// </summary>
		public virtual void SetTableId(string id)
		{
			if (string.IsNullOrEmpty(id))
				return;
			Microsoft.Office.Core.CustomXMLParts customXMLParts = getDocumentCustomXmlParts();
			foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in customXMLParts)
			{
				Microsoft.Office.Core.CustomXMLNode customXMLNode = customXMLPart.SelectSingleNode(string.Format("smartview[@tableID='{0}']", mTableID));
				if (customXMLNode != null)
				{
					foreach (Microsoft.Office.Core.CustomXMLNode attribute in customXMLNode.Attributes)
					{
						if (string.Compare(attribute.BaseName, "tableID")==0)
						{
							attribute.NodeValue = id;
							break;
						}
					}
					break;
				}
			}
			mTableID = id;
		}

		/// <summary>
		/// Each delegate decides whether two style keys are equal for one aspect: background, font,
		/// borders, alignment, or wrap and indent. CreateStyleRange groups cells by that test into
		/// the matching map, and colored ranges are built without a comparer.
		/// </summary>
		private void optimizeCellStyles()
		{
			ProfilerClient profiler = new ProfilerClient(null);
			styleCompareFunc cmp1 = delegate (int key1, int key2)
			{
				return (mCellStylesMap[key1].BgColor == mCellStylesMap[key2].BgColor);
			};

			StyleOptimazer.CreateStyleRange(ref mSlice, ref m_bgRanges, cmp1);

			styleCompareFunc cmp2 = delegate (int key1, int key2)
			{
				return ( mCellStylesMap[key1].FontBold == mCellStylesMap[key2].FontBold &&
						 mCellStylesMap[key1].FontItalic == mCellStylesMap[key2].FontItalic &&
						 mCellStylesMap[key1].FontUnderlined == mCellStylesMap[key2].FontUnderlined &&
						 mCellStylesMap[key1].FontStrikeThrough == mCellStylesMap[key2].FontStrikeThrough &&
						 mCellStylesMap[key1].FontFamily == mCellStylesMap[key2].FontFamily &&
						 mCellStylesMap[key1].FontSize == mCellStylesMap[key2].FontSize &&
						 mCellStylesMap[key1].TextColor == mCellStylesMap[key2].TextColor);
			};

			StyleOptimazer.CreateStyleRange(ref mSlice, ref m_fontRanges, cmp2);

			styleCompareFunc cmp3 = delegate(int key1, int key2)
			{
				return (mCellStylesMap[key1].Borders == mCellStylesMap[key2].Borders);
			};

			StyleOptimazer.CreateStyleRange(ref mSlice, ref m_borderRanges, cmp3);

			styleCompareFunc cmp4 = delegate(int key1, int key2)
			{
				return ( mCellStylesMap[key1].HAlign == mCellStylesMap[key2].HAlign &&
						 mCellStylesMap[key1].VAlign == mCellStylesMap[key2].VAlign);
			};

			StyleOptimazer.CreateStyleRange(ref mSlice, ref m_alignmentRanges, cmp4);

			styleCompareFunc cmp5 = delegate(int key1, int key2)
			{
				return ( mCellStylesMap[key1].WordWrap == mCellStylesMap[key2].WordWrap &&
						 mCellStylesMap[key1].WordWrap == mCellStylesMap[key2].WordWrap &&
						 mCellStylesMap[key1].LeftIndent == mCellStylesMap[key2].LeftIndent &&
						 mCellStylesMap[key1].LeftIndent == mCellStylesMap[key2].LeftIndent);

			};

			StyleOptimazer.CreateStyleRange(ref mSlice, ref m_miscRanges, cmp5);

			StyleOptimazer.CreateColoredRange(ref mSlice, ref m_coloredRanges);
			profiler.EndOfMethod("");
		}

		/// <summary>
		/// Shrinks the slice to at most rowsCnt by colsCnt and never grows it. Array.Copy treats
		/// the two-dimensional arrays as flat, row-major data.
		/// </summary>
		protected void CutSlice(int rowsCnt, int colsCnt)
		{
			int maxRowsSize = mSlice.Cells.GetLength(0) > rowsCnt ? rowsCnt : mSlice.Cells.GetLength(0);
			int maxColsSize = mSlice.Cells.GetLength(1) > colsCnt ? colsCnt : mSlice.Cells.GetLength(1);
			SliceCellData[,] newCells = new SliceCellData[maxRowsSize, maxColsSize];
			int minRows = Math.Min(mSlice.Cells.GetLength(0), newCells.GetLength(0));
			int minCols = Math.Min(mSlice.Cells.GetLength(1), newCells.GetLength(1));
			// When columns shrink, rows are copied one at a time. For 3x5 cut to 3x2, row i copies
			// 2 cells from offset i*5 to offset i*2. Otherwise the column count is unchanged, so
			// one contiguous prefix of minRows*minCols cells fits.
			if (mSlice.Cells.GetLength(1) > colsCnt)
			{
				for (int i = 0; i < minRows; ++i)
				{
					Array.Copy(mSlice.Cells, i * mSlice.Cells.GetLength(1), newCells, i * newCells.GetLength(1), minCols);
				}
			}
			else
			{
				Array.Copy(mSlice.Cells, newCells, minRows * minCols);
			}
			mSlice.Cells = newCells;
            // Normalize MergeDataList
            if (mSlice.MergeDataList != null)
            {
                List<CellRange> rangesToRemove = new List<CellRange>();
                foreach (CellRange mergeData in mSlice.MergeDataList)
                {
                    // Ranges starting past the new bounds are dropped; the others are clamped to
                    // the last index. With 4 columns left, columns 2..6 become 2..3.
                    if (mergeData.mColStart >= maxColsSize || mergeData.mRowStart >= maxRowsSize)
                    {
                        rangesToRemove.Add(mergeData);
                    }
                    else
                    {
                        if (mergeData.mColEnd >= maxColsSize)
                            mergeData.mColEnd = maxColsSize - 1;
                        if (mergeData.mRowEnd >= maxRowsSize)
                            mergeData.mRowEnd = maxRowsSize - 1;
                    }
                }
                // Removal happens after the loop because a list cannot change while it is being
                // enumerated.
                foreach (var mergeData in rangesToRemove)
                    mSlice.MergeDataList.Remove(mergeData);
            }
			// Row heights and column widths for indexes at or beyond the requested counts are
			// removed, again collected first so the dictionaries are not changed mid-enumeration.
			List<int> rowsToRemove = new List<int>();
			foreach (int rowIndex in mSlice.RowHeight.Keys)
			{
				if (rowIndex >= rowsCnt )
					rowsToRemove.Add(rowIndex);
			}
			foreach (int rowIndex in rowsToRemove)
				mSlice.RowHeight.Remove(rowIndex);
			List<int> colsToRemove = new List<int>();
			foreach (int colIndex in mSlice.ColWidth.Keys)
			{
				if (colIndex >= colsCnt)
					colsToRemove.Add(colIndex);
			}
			foreach (int colIndex in colsToRemove)
				mSlice.ColWidth.Remove(colIndex);
        }
    }
}
