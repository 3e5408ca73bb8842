/*
 * Static helpers that an Office add-in uses to place BI report views into Excel, Word and
 * PowerPoint and to manage them afterwards. Insertion starts at InsertView with a render format.
 * It reads the report or dashboard metadata, picks a chart, chart image, title or table wrapper
 * and calls its Insert. Compound views and dashboard pages are first expanded into a
 * SortedDictionary of tagged path strings and passed to InsertCompoundView, which places them on
 * one sheet or on one sheet per view. Those insert loops retry after reconnecting when the service
 * reports an expired session, and their finally blocks always show the add-in's ribbon tab. Other
 * helpers read and rewrite the connection data stored on inserted objects (properties dialog,
 * prompts, page edges, pivot tables), convert between cell indexes and positions, and export
 * workbook canvases as images for refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using PELMELIO.BIPlusObjects;
using PELMELIO.Common;
using PELMELIO.Properties;
using PELMELIO.UI;
using Newtonsoft.Json;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.metadata.dashboard;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using ChartType = PELMELIO.Common.ChartType;
using Oracle.SmartView.Interop.SVRC;
using XlMousePointer = Microsoft.Office.Interop.Excel.XlMousePointer;
using WpaSlide = Microsoft.Office.Interop.PowerPoint.Slide;
using Application = Microsoft.Office.Interop.Excel.Application;
namespace PELMELIO.Utils
{
	using NODE_TYPE = CConnectionTree.NODE_TYPE;

	/// <summary>
	/// Holds only static members and nested activation helper types, with no instance fields, so
	/// every method reaches Office and the service through its arguments or by creating
	/// SVConnOfficeClass or SVConnectorClass itself.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Base for the per-host helpers returned by GetPageActivationHelper. A derived constructor
		/// switches to the given page at once (Word's does nothing); the caller does its work on
		/// that page and then calls RestoreActivePage, which switches back only when restoring was
		/// requested and a page was given.
		/// </summary>
		public abstract class PageActivationHelper
		{
			protected object _page;

			/// <summary>
			/// Whether the constructor should remember the page that was active before it switched.
			/// </summary>
			protected bool _bRestoreActivePage;

			public PageActivationHelper(object page, bool bRestoreActivepage)
			{
				_page = page;
				_bRestoreActivePage = bRestoreActivepage;
			}

			public abstract void RestoreActivePage();
		}

		public class ExcelPageActivationHelper : PageActivationHelper
		{
			/// <summary>
			/// The sheet that was active before the constructor switched; it stays null unless
			/// restoring was requested, which makes RestoreActivePage a no-op.
			/// </summary>
			protected Microsoft.Office.Interop.Excel._Worksheet _wksheet;

			public ExcelPageActivationHelper(object page, bool bRestoreActivepage = false)
				: base(page, bRestoreActivepage)
			{
				// A null page does nothing and leaves nothing to restore.
				if (page != null)
				{
					Microsoft.Office.Interop.Excel._Worksheet wksheet = page as Microsoft.Office.Interop.Excel._Worksheet;
					// ActiveSheet is read before the Activate call below; reading it afterwards
					// would only capture the sheet being switched to.
					if (bRestoreActivepage)
					{
						_wksheet = (Microsoft.Office.Interop.Excel._Worksheet)wksheet.Application.ActiveSheet;
					}
					wksheet.Activate();
				}
			}

			public override void RestoreActivePage()
			{
				if (_wksheet != null)
				{
					_wksheet.Activate();
				}
			}
		}

		public class WordPageActivationHelper : PageActivationHelper
		{
			public WordPageActivationHelper(object page, bool bRestoreActivepage = false)
				: base(page, bRestoreActivepage)
			{
			}

			/// <summary>
			/// Word documents have no page switching here, so there is nothing to restore.
			/// </summary>
			public override void RestoreActivePage()
			{
			}
		}

		public class PowerPointPageActivationHelper : PageActivationHelper
		{
			/// <summary>
			/// The slide that was selected in the active window before the constructor selected the
			/// given one; null unless restoring was requested.
			/// </summary>
			protected Microsoft.Office.Interop.PowerPoint._Slide _slide;

			public PowerPointPageActivationHelper(object page, bool bRestoreActivepage = false)
				: base(page, bRestoreActivepage)
			{
				Microsoft.Office.Interop.PowerPoint._Slide slide = null;
				if (page != null)
				{
					slide = (Microsoft.Office.Interop.PowerPoint._Slide)page;
					if (_bRestoreActivePage)
					{
						// The current selection is recorded by SlideID and looked up again with
						// FindBySlideID, giving a slide object from the active presentation that
						// RestoreActivePage can select later.
						int slideID = slide.Application.ActiveWindow.Selection.SlideRange.SlideID;
						_slide = slide.Application.ActivePresentation.Slides.FindBySlideID(slideID);
					}
					slide.Select();
				}
			}

			public override void RestoreActivePage()
			{
				if (_slide != null)
				{
					_slide.Select();
				}
			}
		}

		public const int HSV_EXCEL_FORMATTING = 30;

		[DllImport("HsAddin.dll")]
		internal static extern long HypGetOption([MarshalAs(UnmanagedType.Struct)] object option, [MarshalAs(UnmanagedType.Struct)] out object value, [MarshalAs(UnmanagedType.Struct)] object sheetName);
		/// <summary>
		/// Saves the image as GIF bytes, then wraps their Base64 text in a chartImage element
		/// inside a CDATA section, as in
		/// &lt;chartImage&gt;&lt;![CDATA[...]]&gt;&lt;/chartImage&gt;. Failures are written to the
		/// console and not rethrown; a failure before the markup starts returns an empty string.
		/// </summary>
		public static string ImageToXML(Image image)
		{
			byte[] array = null;
			string text = "";
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				image.Save(memoryStream, ImageFormat.Gif);
				array = memoryStream.ToArray();
				try
				{
					text = "<chartImage><![CDATA[";
					string str = Convert.ToBase64String(array);
					text += str;
					text += "]]></chartImage>";
				}
				catch (Exception ex)
				{
					throw new Exception("Error in converting base64Encoded bytes " + ex.Message);
				}
			}
			catch (Exception ex2)
			{
				Console.WriteLine("Exception caught in process: {0}", ex2.ToString());
			}
			return text;
		}
		/// <summary>
		/// Same wrapping as ImageToXML, but the bytes are the file's own contents, read in full and
		/// not re-encoded, so the file keeps its own image format. The length is cast to int so
		/// that one ReadBytes call covers the file.
		/// </summary>
		public static string ImageFileToXML(string fileName)
		{
			byte[] array = null;
			string text = "";
			try
			{
				FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				BinaryReader binaryReader = new BinaryReader(fileStream);
				long length = new FileInfo(fileName).Length;
				array = binaryReader.ReadBytes((int)length);
				fileStream.Close();
				fileStream.Dispose();
				binaryReader.Close();
				try
				{
					text = "<chartImage><![CDATA[";
					string str = Convert.ToBase64String(array);
					text += str;
					text += "]]></chartImage>";
				}
				catch (Exception ex)
				{
					throw new Exception("Error in converting base64Encoded bytes " + ex.Message);
				}
			}
			catch (Exception ex2)
			{
				Console.WriteLine("Exception caught in process: {0}", ex2.ToString());
			}
			return text;
		}
		/// <summary>
		/// Builds SmartViewCopy/Objects/Object/customData with one Object per list entry, in list
		/// order. Each entry is assigned as InnerXml, so it must be a well-formed XML fragment or
		/// an XmlException is thrown; entries are read as strings, so a non-string item fails the
		/// cast. An empty list gives &lt;SmartViewCopy&gt;&lt;Objects /&gt;&lt;/SmartViewCopy&gt;.
		/// </summary>
		internal static string GenerateSmartViewCopyXML(ArrayList CopiedMetadata)
		{
			XmlDocument xmlDocument = new XmlDocument();

			XmlElement xmlElement = xmlDocument.CreateElement("SmartViewCopy");

			xmlDocument.AppendChild(xmlElement);

			XmlElement xmlElement2 = xmlDocument.CreateElement("Objects");

			xmlElement.AppendChild(xmlElement2);

			foreach (string copiedData in CopiedMetadata)
			{
				XmlElement xmlElement3 = xmlDocument.CreateElement("Object");

				xmlElement2.AppendChild(xmlElement3);

				XmlElement xmlElement4 = xmlDocument.CreateElement("customData");

				xmlElement4.InnerXml = copiedData;

				xmlElement3.AppendChild(xmlElement4);
			}
			return xmlDocument.OuterXml;
		}
		/// <summary>
		/// Releases the runtime callable wrapper only when the runtime type name shows a COM
		/// object; managed objects pass through untouched, and errors from the release are ignored.
		/// </summary>
		internal static void SafeComRelease(object obj)
		{
			if (obj.GetType().FullName == "System.__ComObject")
			{
				try
				{
					Marshal.ReleaseComObject(obj);
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// Ampersands are replaced first, so the entities added by the later replacements are not
		/// encoded a second time. A backtick becomes &amp;apos; and an apostrophe &amp;#39;, and
		/// Decode maps each back. Null and empty input is returned as is.
		/// </summary>
		internal static string Encode(string s)
		{
			if (s == null || s.Equals(string.Empty))
			{
				return s;
			}
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;")
				.Replace("`", "&apos;")
				.Replace("'", "&#39;");
		}
		/// <summary>
		/// Replaces entities in a fixed order starting with &amp;amp;, reversing the pairs used by
		/// Encode. Example: Encode("a&lt;b`") gives "a&amp;lt;b&amp;apos;", and Decode turns that
		/// back into "a&lt;b`".
		/// </summary>
		internal static string Decode(string s)
		{
			if (s == null || s.Equals(string.Empty))
			{
				return s;
			}
			return s.Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"")
				.Replace("&apos;", "`")
				.Replace("&#39;", "'");
		}
		internal static void ParseSQLFormula(string sql, out string folder, out string column)
		{
			folder = string.Empty;
			column = string.Empty;
			// The whole string must be two double-quoted names joined by a dot. "Sales"."Revenue"
			// gives folder Sales and column Revenue; for "A"."B"."C" the greedy folder group takes
			// A"."B and the column is C. Without a match both outputs stay empty.
			Regex regex = new Regex("^\"(?<folder>.+)\"\\.\"(?<column>.+)\"$");
			Match match = regex.Match(sql);
			if (match.Success)
			{
				folder = match.Groups["folder"].Value;
				column = match.Groups["column"].Value;
			}
		}
		/// <summary>
		/// Returns a three-slot array: slot 0 is 1 when at least one anchor element was found, and
		/// slots 1 and 2 hold the href value and the link text. Each match overwrites the slots, so
		/// with several links the last one wins. With no anchor, slot 0 is 0 and both other slots
		/// hold the input unchanged.
		/// </summary>
		internal static object[] findUris(string htmlString)
		{
			object[] array = new object[3];
			MatchCollection matchCollection = Regex.Matches(input: htmlString, pattern: "<a[\\s]+[^>]*?href[\\s]?=[\\s\\\"']+(?<url>.*?)[\\\"\\']+.*?>(?<displayText>[^<]+|.*?)?<\\/a>", options: RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
			if (matchCollection.Count > 0)
			{
				foreach (Match item in matchCollection)
				{
					string value = item.Groups["url"].Value;
					string value2 = item.Groups["displayText"].Value;
					array[0] = 1;
					array[1] = value;
					array[2] = value2;
				}
				return array;
			}
			array[0] = 0;
			array[1] = htmlString;
			array[2] = htmlString;
			return array;
		}
		/// <summary>
		/// Maps each QueryID found at customData/Persist/QueryID to its Object node; when QueryIDs
		/// repeat, the first Object is kept. XPath is case-sensitive, so this reads the capitalised
		/// names while parseClipboardCopyXML reads persist and queryID. An Object lacking those
		/// elements causes a NullReferenceException.
		/// </summary>
		internal static Hashtable parseCopyXML(string copiedXML)
		{
			Hashtable hashtable = new Hashtable();

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(copiedXML);
			string xpath = "SmartViewCopy/Objects/Object";
			foreach (XmlNode item in xmlDocument.SelectNodes(xpath))
			{
				// xpath is reassigned inside the loop, but SelectNodes was evaluated once before
				// the loop, so this does not change which Objects are visited.
				xpath = "customData/Persist";
				XmlNode xmlNode = item.SelectSingleNode(xpath);
				xpath = "QueryID";
				string innerText = xmlNode.SelectSingleNode(xpath).InnerText;
				if (innerText != null && !hashtable.ContainsKey(innerText))
				{
					hashtable[innerText] = item;
				}
			}
			return hashtable;
		}
		/// <summary>
		/// All three overloads show the message only while the extension runs interactively;
		/// otherwise the message is dropped, nothing is thrown and the caller simply continues.
		/// </summary>
		internal static void ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (PELMELIOExtension.Interactive)
			{
				CommonUtils.MessageBoxCultured.Show(text, caption, buttons, icon);
			}
		}
		internal static void ShowMessage(string text, string caption)
		{
			if (PELMELIOExtension.Interactive)
			{
				CommonUtils.MessageBoxCultured.Show(text, caption);
			}
		}
		internal static void ShowMessage(string text, string caption, MessageBoxButtons buttons)
		{
			if (PELMELIOExtension.Interactive)
			{
				CommonUtils.MessageBoxCultured.Show(text, caption, buttons);
			}
		}
		/// <summary>
		/// Same as parseCopyXML except for the lower-case element names customData/persist and
		/// queryID.
		/// </summary>
		internal static Hashtable parseClipboardCopyXML(string copiedXML)
		{
			Hashtable hashtable = new Hashtable();

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(copiedXML);
			string xpath = "SmartViewCopy/Objects/Object";
			foreach (XmlNode item in xmlDocument.SelectNodes(xpath))
			{
				xpath = "customData/persist";
				XmlNode xmlNode = item.SelectSingleNode(xpath);
				xpath = "queryID";
				string innerText = xmlNode.SelectSingleNode(xpath).InnerText;
				if (innerText != null && !hashtable.ContainsKey(innerText))
				{
					hashtable[innerText] = item;
				}
			}
			return hashtable;
		}
		/// <summary>
		/// Any failure, such as a host that is not Excel or an active sheet that is not a
		/// worksheet, is swallowed and gives null.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.Worksheet GetActiveWorkSheet(ISVConnOffice2 oSVConnOffice2)
		{
			Microsoft.Office.Interop.Excel.Worksheet result = null;
			try
			{
				Application application = (Application)oSVConnOffice2.GetOfficeApplication();
				result = (Microsoft.Office.Interop.Excel.Worksheet)application.ActiveSheet;
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Adds one worksheet directly after the active sheet through the Before, After, Count and
		/// Type arguments of Sheets.Add; errors go back to the caller.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.Worksheet AddNewSheetAfterCurrent(Application oExcel)
		{
			Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)oExcel.ActiveSheet;
			try
			{
				return (Microsoft.Office.Interop.Excel.Worksheet)oExcel.Sheets.Add(Type.Missing, worksheet, 1, Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Same as AddNewSheetAfterCurrent, but places the new worksheet after the given sheet.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.Worksheet AddNewSheetAfter(Microsoft.Office.Interop.Excel.Worksheet oSheet, Application oExcel)
		{
			try
			{
				return (Microsoft.Office.Interop.Excel.Worksheet)oExcel.Sheets.Add(Type.Missing, oSheet, 1, Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Reads the slide shown in the first document window's view and returns the same slide
		/// from the active presentation by its SlideIndex. Any failure, for example a view that
		/// shows no slide, gives null.
		/// </summary>
		internal static WpaSlide GetActivePPTSlide(ISVConnOffice2 oSVConnOffice2)
		{
			WpaSlide result = null;
			try
			{
				Microsoft.Office.Interop.PowerPoint.Application application = (Microsoft.Office.Interop.PowerPoint.Application)oSVConnOffice2.GetOfficeApplication();
				Microsoft.Office.Interop.PowerPoint.DocumentWindow documentWindow = application.ActivePresentation.Application.Windows[1];
				Microsoft.Office.Interop.PowerPoint.View view = documentWindow.View;
				WpaSlide slide = (WpaSlide)view.Slide;
				result = application.ActivePresentation.Slides[slide.SlideIndex];
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Inserts a slide right after the active one and reuses its custom layout, so active slide
		/// 3 gives a new slide 4. With no active slide it goes in at position 1 with the layout
		/// indexed by ppLayoutText. The new slide is then shown in the first window so later
		/// inserts land on it. On failure the previously active slide, possibly null, is returned.
		/// </summary>
		internal static WpaSlide AddNewPPTSlide(ISVConnOffice2 oSVConnOffice2)
		{
			WpaSlide activePPTSlide = GetActivePPTSlide(oSVConnOffice2);
			Microsoft.Office.Interop.PowerPoint.Application application = (Microsoft.Office.Interop.PowerPoint.Application)oSVConnOffice2.GetOfficeApplication();
			try
			{
				int num = 0;
				Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout = application.ActivePresentation.SlideMaster.CustomLayouts[(object)Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutText];
				if (activePPTSlide != null)
				{
					num = activePPTSlide.SlideIndex;
					customLayout = activePPTSlide.CustomLayout;
				}
				WpaSlide wpaSlide = application.ActivePresentation.Slides.AddSlide(num + 1, customLayout);
				application.ActivePresentation.Application.Windows[1].View.Slide = wpaSlide;
				return wpaSlide;
			}
			catch
			{
			}
			return activePPTSlide;
		}
		/// <summary>
		/// Builds a rectangular range on the named sheet from two corner cells, using Excel's
		/// 1-based row and column numbers; 2, 1, 5, 3 spans A2:C5. The sheet is looked up by name
		/// in the host's Worksheets, which throws when it is missing.
		/// </summary>
		public static Microsoft.Office.Interop.Excel.Range GetRange(string sheetname, int r1, int c1, int r2, int c2)
		{
			ISVConnOffice2 svcon = new SVConnOfficeClass();
			Application application = (Application)svcon.GetOfficeApplication();
			Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)application.Worksheets[sheetname];
			Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[r1, c1];
			Microsoft.Office.Interop.Excel.Range range2 = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[r2, c2];
			return worksheet.Range[range, range2];
		}
		/// <summary>
		/// Returns the active worksheet name in Excel, the active slide's name in PowerPoint and
		/// the active document's name in Word; for any other host the result stays empty.
		/// </summary>
		public static string GetActiveDocName(ISVConnOffice2 oSVConnOffice2)
		{
			string result = string.Empty;
			switch (PELMELIOExtension.OfficeInfo.OfficeApplicationType)
			{
			case OfficeApplications.Excel:
				result = GetActiveWorkSheet(oSVConnOffice2).Name;
				break;
			case OfficeApplications.Powerpoint:
				result = GetActivePPTSlide(oSVConnOffice2).Name;
				break;
			case OfficeApplications.Word:
				result = ((Microsoft.Office.Interop.Word.Application)PELMELIOExtension.OfficeInfo.OfficeApplication).ActiveDocument.Name;
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns null unless the model describes a cube. Otherwise it returns one string per
		/// section slice from WalkCubeModel, indexed by slice, or a single string for slice 0 when
		/// there are no slices; 3 slices give walks for 0, 1 and 2. The flag passed to the walker
		/// is true for a first insert and false on refresh.
		/// </summary>
		public static string[] GenerateXML(DataModel viewDataModel, CubeWalkerHelper cubeHelper, bool isRefresh = false)
		{
			string[] array = null;
			StringBuilder stringBuilder = new StringBuilder();
			string text = "";
			bool document = !isRefresh;
			if (viewDataModel != null && DataModelDescriptor.create(viewDataModel) is CubeDataModelDescriptor)
			{
				int numSectoinSlices = cubeHelper.GetNumSectoinSlices();
				array = ((numSectoinSlices > 0) ? new string[numSectoinSlices] : new string[1]);
				if (numSectoinSlices == 0)
				{
					StringBuilder stringBuilder2 = new StringBuilder();
					stringBuilder2.Append(cubeHelper.WalkCubeModel(null, 0, document));
					text = stringBuilder2.ToString();
					array[0] = text;
				}
				else
				{
					for (int i = 0; i < numSectoinSlices; i++)
					{
						StringBuilder stringBuilder3 = new StringBuilder();
						stringBuilder3.Append(cubeHelper.WalkCubeModel(null, i, document));
						text = stringBuilder3.ToString();
						array[i] = text;
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Skips the first character and parses three two-digit hex pairs. Pure white returns
		/// ColorTranslator.ToWin32(Color.White), 0x00FFFFFF. Any other colour is packed opaque with
		/// red and blue swapped: #102030 becomes Color.FromArgb(255, 0x30, 0x20, 0x10).ToArgb(),
		/// which is 0xFF302010. Null or empty gives 0, and a string shorter than seven characters
		/// throws from Substring.
		/// </summary>
		internal static int GetColorRGBValue(string p)
		{
			int num = 0;
			if (p != null && p != "")
			{
				int red = int.Parse(p.Substring(1, 2), NumberStyles.HexNumber);
				int green = int.Parse(p.Substring(3, 2), NumberStyles.HexNumber);
				int blue = int.Parse(p.Substring(5, 2), NumberStyles.HexNumber);
				if (red == 255 && green == 255 && blue == 255)
				{
					num = ColorTranslator.ToWin32(Color.White);
				}
				else
				{
					Color color = Color.FromArgb(255, blue, green, red);
					num = color.ToArgb();
				}
			}
			return num;
		}
		/// <summary>
		/// Gives the same value as the one-argument overload and also returns the parsed red, green
		/// and blue components, all 0 for null or empty input.
		/// </summary>
		internal static int GetColorRGBValue(string p, out int red, out int green, out int blue)
		{
			int num = 0;
			red = (green = (blue = 0));
			if (p != null && p != "")
			{
				red = int.Parse(p.Substring(1, 2), NumberStyles.HexNumber);
				green = int.Parse(p.Substring(3, 2), NumberStyles.HexNumber);
				blue = int.Parse(p.Substring(5, 2), NumberStyles.HexNumber);
				if (red == 255 && green == 255 && blue == 255)
				{
					num = ColorTranslator.ToWin32(Color.White);
				}
				else
				{
					Color color = Color.FromArgb(255, blue, green, red);
					num = color.ToArgb();
				}
			}
			return num;
		}

		/// <summary>
		/// Activates the cell at the given 1-based row and column on the active worksheet.
		/// </summary>
		public static void setExcelActiveCell(int r, int c)
		{
			Microsoft.Office.Interop.Excel.Worksheet activeWorkSheet = GetActiveWorkSheet(new SVConnOfficeClass());
			((Microsoft.Office.Interop.Excel.Range)activeWorkSheet.Cells[r, c]).Activate();
		}

		/// <summary>
		/// Turns a position into a cell at 15 units per row and 19 per column. The row is Top/15
		/// plus 1, then plus 1 more unless that is zero; the column is Left/19, raised to 1 when
		/// zero. Example: Top 30 and Left 95 give row 4, column 5. Nothing happens when RowIndex
		/// and ColumnIndex are both zero.
		/// </summary>
		public static void setExcelActiveCell(ViewLocation viewLocation)
		{
			if (viewLocation != null && (viewLocation.RowIndex != 0 || viewLocation.ColumnIndex != 0))
			{
				if (viewLocation != null)
				{
					Microsoft.Office.Interop.Excel.Worksheet activeWorkSheet = GetActiveWorkSheet(new SVConnOfficeClass());
					int num = (int)viewLocation.Top / 15 + 1;
					int num2 = (int)viewLocation.Left / 19;
					if (num == 0)
					{
						num = 1;
					}
					else
					{
						num++;
					}
					if (num2 == 0)
					{
						num2 = 1;
					}
					((Microsoft.Office.Interop.Excel.Range)activeWorkSheet.Cells[num, num2]).Activate();
				}
			}
		}

		/// <summary>
		/// Converts a cell range into a ViewLocation with the same 15-per-row and 19-per-column
		/// factors, so rows 2 to 5 give Top 30 and Height 60. r and c are stored unchanged as the
		/// row and column indexes.
		/// </summary>
		internal static ViewLocation GetCellPixelLocation(BIViewLocation tableViewLocation, int r, int c)
		{
			return new ViewLocation
			{
				Top = (float)(tableViewLocation.rangeStartRow * 15),
				Left = (float)(tableViewLocation.rangeStartCol * 19),
				Height = (float)((tableViewLocation.rangeEndRow - tableViewLocation.rangeStartRow + 1) * 15),
				Width = (float)((tableViewLocation.rangeEndCol - tableViewLocation.rangeStartCol + 1) * 19),
				RowIndex = r,
				ColumnIndex = c
			};
		}

		/// <summary>
		/// Returns null when nothing is selected. With several objects selected an error message is
		/// shown, but the first object is still returned and callers go on with it.
		/// </summary>
		internal static ISVObject GetSelectedObject()
		{
			ISVConnOffice2 svcon = new SVConnOfficeClass();
			object officeApplication = svcon.GetOfficeApplication();
			var selectedObjects = svcon.SelectedSVObjects;
			if (selectedObjects == null || selectedObjects.Length == 0)
			{
				return null;
			}
			if (selectedObjects.Length > 1)
			{
				CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_MULTIPLE_SELECT, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return selectedObjects[0];
		}
		/// <summary>
		/// Splits the formula on every '.' and fills the three outputs only when there are exactly
		/// three parts, as in SA.Tbl.Col; any other count, including a name with a dot inside it,
		/// leaves all three empty.
		/// </summary>
		internal static void ParseSqlFormula(string sqlformula, out string sa, out string tbl, out string colname)
		{
			sa = "";
			tbl = "";
			colname = "";
			char[] separator =
			{
				'.'
			};
			string[] array = sqlformula.Split(separator);
			if (array.Length == 3)
			{
				sa = array[0];
				tbl = array[1];
				colname = array[2];
			}
		}
		/// <summary>
		/// Walks up the parent chain from column to table to subject area. A null column throws; a
		/// missing table or subject area leaves the names after it empty.
		/// </summary>
		internal static void GetPColInfo(PresentationColumn pcol, out string colName, out string tblName, out string saName)
		{
			colName = "";
			tblName = "";
			saName = "";
			if (pcol == null)
			{
				throw new Exception("Null Presentation Column");
			}
			colName = pcol.NameDescr.Name;
			PresentationTable presentationTable = (PresentationTable)pcol.Parent;
			if (presentationTable != null)
			{
				tblName = presentationTable.NameDescr.Name;
				SubjectArea subjectArea = (SubjectArea)presentationTable.Parent;
				if (subjectArea != null)
				{
					saName = subjectArea.NameDescr.Name;
				}
			}
		}
		/// <summary>
		/// Asks whether to insert each view on a new sheet or all views on one sheet. Choice 0 maps
		/// to NewSheet, 1 to SameSheet, and any other result, such as a dismissed dialog, to None.
		/// An empty views map returns None without a dialog, which makes the callers stop.
		/// </summary>
		internal static OptionSelector.SelectedOption GetSelectedOption(SortedDictionary<int, string> views)
		{
			OptionSelector.SelectedOption result = OptionSelector.SelectedOption.None;
			if (views.Count > 0)
			{
				SVConnOfficeClass sVConnOfficeClass = new SVConnOfficeClass();
				CustomTaskDlgChoice customTaskDlgChoice = default(CustomTaskDlgChoice);
				customTaskDlgChoice.Caption = Resources.STR_CMPD_VW_INSERT_OPT_NEWSHEET;
				customTaskDlgChoice.Description = Resources.STR_CMPD_VW_INSERT_OPT_NEWSHEET_DETAIL;
				CustomTaskDlgChoice customTaskDlgChoice2 = new CustomTaskDlgChoice();
				customTaskDlgChoice2.Caption = Resources.STR_CMPD_VW_INSERT_OPT_ONESHEET;
				customTaskDlgChoice2.Description = Resources.STR_CMPD_VW_INSERT_OPT_SAMESHEET_DETAIL;
				switch (((ISVConnOffice3)sVConnOfficeClass).LaunchCustomTaskDlg(Resources.STR_CMPD_VW_INSERT_OPTION_QUESTION_STMT,
					"", new CustomTaskDlgChoice[2]
					{
							customTaskDlgChoice,
							customTaskDlgChoice2
					}, 0, false, CUSTOM_TASK_DIALOG_STYLE.CUSTOM_TASK_DIALOG_STYLE_AUTOCLOSE, null))
				{
				case 0:
					result = OptionSelector.SelectedOption.NewSheet;
					break;
				case 1:
					result = OptionSelector.SelectedOption.SameSheet;
					break;
				default:
					result = OptionSelector.SelectedOption.None;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Picks the helper for the current host type; for an unknown host it returns null, so
		/// callers must check before calling RestoreActivePage.
		/// </summary>
		public static PageActivationHelper GetPageActivationHelper(object page, bool bRestoreActivepage)
		{
			PageActivationHelper pageActivationHelper = null;
			switch (PELMELIOExtension.OfficeInfo.OfficeApplicationType)
			{
			case OfficeApplications.Excel:
				return new ExcelPageActivationHelper(page, bRestoreActivepage);
			case OfficeApplications.Word:
				return new WordPageActivationHelper(page, bRestoreActivepage);
			case OfficeApplications.Powerpoint:
				return new PowerPointPageActivationHelper(page, bRestoreActivepage);
			default:
				return pageActivationHelper;
			}
		}
		/// <summary>
		/// Inserts each view of a compound layout in key order. Every entry is a two-character type
		/// tag, a report path, a backslash and a view name. Word always uses the same-sheet layout;
		/// elsewhere the caller's option is used or the user is asked, and None ends the method
		/// before anything is inserted.
		/// </summary>
		internal static void InsertCompoundView(PELMELIOServiceManager pelmelioSvsMgr, SortedDictionary<int, string> views, BIReportPrompt[] prompts, OptionSelector.SelectedOption selectedOpt, List<SVPrompt> svPrompts)
		{
			// The loop normally runs once. It repeats only after an expired-session error, when
			// the provider reconnects and the whole insert starts again from the first view; any
			// other error shows a message and ends it. The finally block reactivates the ribbon
			// after every pass.
			while (true)
			{
				try
				{
					new SVConnectorClass();
					ISVConnOffice2 iSVConnOffice2 = new SVConnOfficeClass();
					Microsoft.Office.Interop.Excel.Application uiDispatch = null;
					Microsoft.Office.Interop.PowerPoint.Application uiDispatch2 = null;
					object officeApplication = iSVConnOffice2.GetOfficeApplication();
					if (officeApplication is Microsoft.Office.Interop.Word.Application)
					{
						selectedOpt = OptionSelector.SelectedOption.SameSheet;
					}
					else if (OptionSelector.SelectedOption.None == selectedOpt)
					{
						selectedOpt = GetSelectedOption(views);
					}
					if (OptionSelector.SelectedOption.None == selectedOpt)
					{
						break;
					}
					// The host is found by trying casts, Excel first and then PowerPoint. The cast
					// that succeeds leaves the other variable null, which tells
					// CreateNewSheetOrSlide what to add; in Word both stay null.
					try
					{
						uiDispatch = (Microsoft.Office.Interop.Excel.Application)iSVConnOffice2.GetOfficeApplication();
					}
					catch
					{
						try
						{
							uiDispatch2 = (Microsoft.Office.Interop.PowerPoint.Application)iSVConnOffice2.GetOfficeApplication();
						}
						catch
						{
						}
					}
					// Start position for the same-sheet layout. rowMaxHeights and colMaxWidths
					// live for the whole loop and are passed to CalculateViewLocation with each
					// view's key.
					ViewLocation viewLocation = new ViewLocation();
					viewLocation.Left = 1f;
					viewLocation.Top = 1f;
					viewLocation.RowIndex = 0;
					viewLocation.ColumnIndex = 0;
					Hashtable rowMaxHeights = new Hashtable();
					Hashtable colMaxWidths = new Hashtable();
					foreach (int key in views.Keys)
					{
						string text = views[key];
						NODE_TYPE nodeType = CConnectionTree.GetNodeType(text);
						// Drops the two-character tag and splits at the last backslash: for
						// TV/shared/Sales\Table1 the report path is /shared/Sales and the view
						// name is Table1. A string without a backslash makes Substring(0, -1)
						// throw, which the generic catch reports.
						string text2 = text.Substring(2);
						int num = text2.LastIndexOf('\\');
						string viewName = text2.Substring(num + 1);
						text2 = text2.Substring(0, num);
						if (selectedOpt == OptionSelector.SelectedOption.NewSheet)
						{
							CreateNewSheetOrSlide(iSVConnOffice2, uiDispatch, uiDispatch2);
						}
						// A generic VIEW tag, as dashboard pages give, is resolved into a specific
						// chart or table type from the report metadata. If that fails it stays
						// VIEW, InsertView matches no case for it, and nothing is inserted for
						// that view.
						if (nodeType == NODE_TYPE.VIEW)
						{
							nodeType = getViewTypeWhenDashPageDoesntGiveYou(pelmelioSvsMgr, text2, viewName);
						}
						if (selectedOpt != OptionSelector.SelectedOption.NewSheet)
						{
							// The location returned by InsertView becomes the base for the next
							// view; a null return keeps the previous base.
							ViewLocation viewLocation2 = ViewLocation.CalculateViewLocation(rowMaxHeights, colMaxWidths, viewLocation, key);
							viewLocation2 = InsertView(pelmelioSvsMgr, nodeType, text2, viewName, viewLocation2, prompts, svPrompts);
							if (viewLocation2 != null)
							{
								viewLocation = viewLocation2;
							}
						}
						else
						{
							// On new sheets each view gets a default location, since every view
							// has its own page.
							InsertView(pelmelioSvsMgr, nodeType, text2, viewName, null, prompts, svPrompts);
						}
					}
					break;
				}
				catch (BISvsException ex)
				{
					// OBI-00002 with the message Expired is the one error handled by reconnecting
					// with the service manager's connection context and retrying.
					if (ex.GetCode() == "OBI-00002" && ex.GetMessage() == "Expired")
					{
						PELMELIOExtension.Provider.Connect(pelmelioSvsMgr.ConnectionContext,out string event_id);
						continue;
					}
					ShowMessage(ex.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
				}
				catch (Exception ex2)
				{
					ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
					break;
				}
				finally
				{
					ActivateOBIEERibbonAndTOC();
				}
			}
		}

		/// <summary>
		/// Makes the add-in's ribbon tab visible and active, optionally refreshes the document
		/// contents pane for the provider tag, and brings Word or PowerPoint to the front; Excel is
		/// not activated here. Errors are only traced, so a failure here does not escape the
		/// finally blocks that call it.
		/// </summary>
		internal static void ActivateOBIEERibbonAndTOC(bool UpdateTOC = true)
		{
			try
			{
				PELMELIOExtension.PELMELIORibbonHandler.TabVisible = true;
				ISVConnOffice4 iSVConnOffice = new SVConnOfficeClass();
				iSVConnOffice.ActivateRibbonTab(Resources.STR_PELMELIO_RIBBON_NAME_TAG);
				if (UpdateTOC)
				{
					iSVConnOffice.UpdateDocumentContents("Oracle.SmartView.OBIEE.TelraLin");
				}
				object officeApplication = iSVConnOffice.GetOfficeApplication();
				Microsoft.Office.Interop.Word.Application application = officeApplication as Microsoft.Office.Interop.Word.Application;
				if (application != null)
				{
					application.Activate();
					return;
				}
				Microsoft.Office.Interop.PowerPoint.Application uiDispatch = officeApplication as Microsoft.Office.Interop.PowerPoint.Application;
				if (uiDispatch != null)
				{
					uiDispatch.Activate();
				}
			}
			catch (Exception ex)
			{
				ISVConnector iSVConnector = new SVConnectorClass();
				iSVConnector.Trace("OBIEE ActivateOBIEERibbonAndTOC exception: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.TRACE_INTERNAL);
			}
		}
		/// <summary>
		/// Variant used after the compound view's data model list has been fetched. It does not ask
		/// about the layout, since the caller decides, and it passes the list to each InsertView.
		/// The retry loop and error handling match the other overload, except that reconnecting
		/// passes an empty connection string.
		/// </summary>
		internal static void InsertCompoundView(PELMELIOServiceManager pelmelioSvsMgr, SortedDictionary<int, string> views, DataModelList dml, OptionSelector.SelectedOption selectedOpt, BIReportPrompt[] prompts, List<SVPrompt> svPrompts)
		{
			while (true)
			{
				try
				{
					SVConnectorClass sVConnectorClass = new SVConnectorClass();
					ISVConnOffice2 iSVConnOffice = new SVConnOfficeClass();
					Microsoft.Office.Interop.Excel.Application uiDispatch = null;
					Microsoft.Office.Interop.PowerPoint.Application uiDispatch2 = null;
					// Detects the host by casts as in the other overload. If the host is none of
					// Excel, PowerPoint or Word, the last cast throws and the generic catch
					// reports it.
					try
					{
						uiDispatch = (Microsoft.Office.Interop.Excel.Application)iSVConnOffice.GetOfficeApplication();
					}
					catch
					{
						try
						{
							uiDispatch2 = (Microsoft.Office.Interop.PowerPoint.Application)iSVConnOffice.GetOfficeApplication();
						}
						catch
						{
							_ = (Microsoft.Office.Interop.Word.Application)iSVConnOffice.GetOfficeApplication();
						}
					}
					ViewLocation viewLocation = new ViewLocation();
					viewLocation.Left = 1f;
					viewLocation.Top = 1f;
					viewLocation.RowIndex = 0;
					viewLocation.ColumnIndex = 0;
					Hashtable rowMaxHeights = new Hashtable();
					Hashtable colMaxWidths = new Hashtable();
					foreach (int key in views.Keys)
					{
						string text = views[key];
						NODE_TYPE nodeType = CConnectionTree.GetNodeType(text);
						string text2 = text.Substring(2);
						int num = text2.LastIndexOf('\\');
						string viewName = text2.Substring(num + 1);
						text2 = text2.Substring(0, num);
						if (selectedOpt == OptionSelector.SelectedOption.NewSheet)
						{
							CreateNewSheetOrSlide(iSVConnOffice, uiDispatch, uiDispatch2);
						}
						if (nodeType == NODE_TYPE.VIEW)
						{
							nodeType = getViewTypeWhenDashPageDoesntGiveYou(pelmelioSvsMgr, text2, viewName);
						}
						if (selectedOpt != OptionSelector.SelectedOption.NewSheet)
						{
							ViewLocation viewLocation2 = ViewLocation.CalculateViewLocation(rowMaxHeights, colMaxWidths, viewLocation, key);
							viewLocation2 = InsertView(pelmelioSvsMgr, dml, nodeType, text2, viewName, viewLocation2, prompts);
							if (viewLocation2 != null)
							{
								viewLocation = viewLocation2;
							}
						}
						else
						{
							InsertView(pelmelioSvsMgr, dml, nodeType, text2, viewName, null, prompts);
						}
					}
					break;
				}
				catch (BISvsException ex)
				{
					if (ex.GetCode() == "OBI-00002" && ex.GetMessage() == "Expired")
					{
						PELMELIOExtension.Provider.Connect(string.Empty, out string event_id);
						continue;
					}
					ShowMessage(ex.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
				}
				catch (Exception ex2)
				{
					ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
					break;
				}
				finally
				{
					ActivateOBIEERibbonAndTOC();
				}
			}
		}
		/// <summary>
		/// Trims the name and fetches the subject area with lazy loading turned off.
		/// </summary>
		internal static SubjectArea GetSubjectAreaByName(PELMELIOServiceManager pelmelioSvsMgr, string s)
		{
			RPDMetadataSvsOpts rPDMetadataSvsOpts = new RPDMetadataSvsOpts();
			rPDMetadataSvsOpts.Lazy = false;
			return pelmelioSvsMgr.RPDMetadataSvs.getSubjectArea(s.Trim(), rPDMetadataSvsOpts);
		}
		/// <summary>
		/// Returns the first view whose name matches exactly, case-sensitive, or null. Each item is
		/// cast to ViewDefn, so every entry must be one.
		/// </summary>
		internal static ViewDefn SearchViewByName(List<IView> views, string viewName)
		{
			foreach (ViewDefn item in views)
			{
				if (item.NameDescr.Name.Equals(viewName))
				{
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// Wraps a selected document object in the matching view class: chart, chart image or
		/// table. A table gets a one-item related-object list and a QueryConnection rebuilt from
		/// its CustomData. Any other object gives null.
		/// </summary>
		internal static BIViewBase GetBIView(PELMELIOServiceManager Provider, ISVObject selectedObj)
		{
			BIViewBase bIViewBase = null;
			if (selectedObj is ISVChart)
			{
				bIViewBase = new BIChart(Provider, (ISVChart)selectedObj);
			}
			else if (selectedObj is ISVImage)
			{
				bIViewBase = new BIChartImage(Provider, (ISVImage)selectedObj);
			}
			else if (selectedObj is ISVTable)
			{
				ArrayList arrayList = new ArrayList();
				arrayList.Add(selectedObj);
				QueryConnection svConnArgs = new QueryConnection(selectedObj.CustomData);
				bIViewBase = new BITableView(Provider, svConnArgs, arrayList);
			}
			return bIViewBase;
		}
		/// <summary>
		/// Label for the stored refresh preference; an unlisted value falls back to the
		/// refresh-data label.
		/// </summary>
		private static string GetRefreshPreference(BIViewBase BIObj)
		{
			switch (BIObj.PELMELIOQueryConnection.RefreshPreference)
			{
			case RefreshOption.Locked:
				return Resources.STR_PELMELIO_TOC_PROP_NOREFRESH;
			case RefreshOption.Replace:
				return Resources.STR_PELMELIO_TOC_PROP_REPLACEVIEW;
			case RefreshOption.AllowDataRefresh:
				return Resources.STR_PELMELIO_TOC_PROP_REFRESHDATA;
			default:
				return Resources.STR_PELMELIO_TOC_PROP_REFRESHDATA;
			}
		}
		/// <summary>
		/// Combo index for the stored preference, in the label order of GetAllRefreshPreferences: 0
		/// is no refresh, 1 refresh data, 2 replace view. Unlisted values fall back to 1.
		/// </summary>
		private static int GetRefreshPreferenceComnboIndex(BIViewBase BIObj)
		{
			switch (BIObj.PELMELIOQueryConnection.RefreshPreference)
			{
			case RefreshOption.Locked:
				return 0;
			case RefreshOption.AllowDataRefresh:
				return 1;
			case RefreshOption.Replace:
				return 2;
			default:
				return 1;
			}
		}
		/// <summary>
		/// Labels in combo index order. The replace-view entry is added only for catalog items, so
		/// other views offer indexes 0 and 1 only.
		/// </summary>
		private static string[] GetAllRefreshPreferences(bool isCatItem)
		{
			string[] array = null;
			if (isCatItem)
			{
				array = new string[3];
			}
			else
			{
				array = new string[2];
			}
			array[0] = Resources.STR_PELMELIO_TOC_PROP_NOREFRESH;
			array[1] = Resources.STR_PELMELIO_TOC_PROP_REFRESHDATA;
			if (isCatItem)
			{
				array[2] = Resources.STR_PELMELIO_TOC_PROP_REPLACEVIEW;
			}
			return array;
		}
		/// <summary>
		/// Name-value rows for the general section: connection context, display style, import
		/// source, catalog path, view name and last refresh time. Path and name values start with
		/// U+202A, the Unicode left-to-right embedding mark, so they lay out left to right under
		/// right-to-left cultures.
		/// </summary>
		private static ArrayList GetGeneralProperties(BIViewBase BIObj)
		{
			ArrayList arrayList = new ArrayList();
			NameValuePair item = new NameValuePair();
			item.name = Resources.STR_PELMELIO_TOC_PROP_ANALYTICSURL;
			item.value = BIObj.PELMELIOQueryConnection.ConnectionContext;
			arrayList.Add(item);
			NameValuePair item2 = new NameValuePair();
			item2.name = Resources.STR_PELMELIO_DSGN_DISPLAY_STYLE;
			item2.value = EnumUtils.ConvertToText(BIObj.PELMELIOQueryConnection.RenderFormat);
			arrayList.Add(item2);
			NameValuePair item3 = new NameValuePair();
			item3.name = Resources.STR_PELMELIO_TOC_PROP_VIEWSOURCE;
			item3.value = BIObj.PELMELIOQueryConnection.ImportSource.ToString();
			arrayList.Add(item3);
			NameValuePair item4 = new NameValuePair();
			item4.name = Resources.STR_PELMELIO_TOC_PROP_CATALOGPATH;
			item4.value = "\u202A" + BIObj.PELMELIOQueryConnection.ReportPath;
			arrayList.Add(item4);
			NameValuePair item5 = new NameValuePair();
			item5.name = Resources.STR_PELMELIO_TOC_PROP_VIEWNAME;
			string viewDisplayName = "";
			if (BIObj.PELMELIOQueryConnection.ViewStructure != null)
			{
				viewDisplayName = BIObj.PELMELIOQueryConnection.ViewStructure.ViewDisplayName;
			}
			else
			{
				viewDisplayName = BIObj.PELMELIOQueryConnection.ViewName;
			}
			// Shows the display name, then the internal name in parentheses, as in Revenue Chart
			// (chart1); without a view structure both parts are the view name.
			item5.value = "\u202A" + viewDisplayName + " (" + BIObj.PELMELIOQueryConnection.ViewName + ")";
			arrayList.Add(item5);
			NameValuePair item6 = new NameValuePair();
			item6.name = Resources.STR_LAST_REFRESH;
			// ViewStructure is read here with the same null check used just above.
			if (BIObj.PELMELIOQueryConnection.ViewStructure != null)
			{
				item6.value = BIObj.PELMELIOQueryConnection.ViewStructure.RefreshTime;
			}
			// The last-refresh row is added even without a view structure, with its value left
			// unset.
			arrayList.Add(item6);
			return arrayList;
		}
		/// <summary>
		/// Returns the display values of the saved page selections. With none saved, it returns one
		/// line saying default pages exist when the view structure has pages, and otherwise one
		/// line saying there are no page prompts.
		/// </summary>
		private static ArrayList GetPageProperties(BIViewBase BIObj)
		{
			ArrayList arrayList = new ArrayList();
			ArrayList pagesSelection = BIObj.PELMELIOQueryConnection.PagesSelection;
			if (pagesSelection != null && pagesSelection.Count > 0)
			{
				{
					foreach (SVPagePrompt item in pagesSelection)
					{
						arrayList.Add(item.PersistedPagePromptValuePair.DisplayValue);
					}
					return arrayList;
				}
			}
			if (BIObj.PELMELIOQueryConnection.ViewStructure != null && BIObj.PELMELIOQueryConnection.ViewStructure.Pages.Count > 0)
			{
				arrayList.Add(Resources.STR_PELMELIO_DEFAULT_PAGE_PROMPTS_DEFINED);
				return arrayList;
			}
			arrayList.Add(Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED);
			return arrayList;
		}
		/// <summary>
		/// One name-value pair per saved prompt: the name is its persisted formula and the value is
		/// its display values, each followed by " ; ", so values A and B give "A ; B ; ". With no
		/// saved prompts, a single pair carries only the no-prompts text and no name.
		/// </summary>
		private static ArrayList GetPromptProperties(BIViewBase BIObj)
		{
			ArrayList arrayList = new ArrayList();
			new Dictionary<string, string>();
			string text = "";
			if (BIObj.PELMELIOQueryConnection.PromptsSelection == null || BIObj.PELMELIOQueryConnection.PromptsSelection.Count <= 0)
			{
				NameValuePair item = new NameValuePair();
				item.value = Resources.STR_PELMELIO_NO_PROMPTS_DEFINED;
				arrayList.Add(item);
			}
			if (BIObj.PELMELIOQueryConnection.PromptsSelection != null)
			{
				foreach (SVPrompt item2 in BIObj.PELMELIOQueryConnection.PromptsSelection)
				{
					NameValuePair item3 = new NameValuePair();
					text = "";
					SVPrompt sVPrompt = (SVPrompt)item2;
					foreach (SVPrompt.PromptValuePair persistedPromptValuePair in sVPrompt.PersistedPromptValuePairList)
					{
						SVPrompt.PromptValuePair promptValuePair = (SVPrompt.PromptValuePair)persistedPromptValuePair;
						text += promptValuePair.DisplayValue.ToString();
						text += " ; ";
					}
					item3.name = sVPrompt.PersistedFormula;
					item3.value = text;
					arrayList.Add(item3);
				}
			}
			return arrayList;
		}
		/// <summary>
		/// Shows the properties dialog for a selected view and applies a changed refresh option. A
		/// chart can span several related objects, so each one gets its own BIChart wrapper; other
		/// views use the one wrapper passed in. ShowDialog is modal, so nothing below it runs until
		/// the dialog closes.
		/// </summary>
		internal static void ShowViewProperties(PELMELIOServiceManager Provider, ISVObject isvObj, BIViewBase BIObj)
		{
			ArrayList allRelatedObjects = BIObj.GetAllRelatedObjects();
			ArrayList arrayList = new ArrayList();
			if (isvObj is ISVChart)
			{
				foreach (ISVObject2 item in allRelatedObjects)
				{
					// Each wrapper here is built from its related item, so each keeps its own
					// connection settings.
					new QueryConnection(item.CustomData);
					BIChart value = new BIChart(Provider, (ISVChart)item);
					arrayList.Add(value);
				}
			}
			else
			{
				arrayList.Add(BIObj);
			}
			bool allowRefreshAll = false;
			// Replace-view is offered only for catalog imports.
			allowRefreshAll = BIObj.PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog;
			PELMELIO.UI.OBIeeContentProperties obIeeContentProperties = new PELMELIO.UI.OBIeeContentProperties();
			ArrayList list = GetGeneralProperties(BIObj);
			ArrayList list2 = GetPromptProperties(BIObj);
			ArrayList list3 = GetPageProperties(BIObj);
			int refreshPreferenceComnboIndex = GetRefreshPreferenceComnboIndex(BIObj);
			obIeeContentProperties.PopulateGeneralProperties(list);
			obIeeContentProperties.PopulateRefreshOptionCombo(GetAllRefreshPreferences(allowRefreshAll), refreshPreferenceComnboIndex);
			obIeeContentProperties.PopulatePromptProperties(list2);
			obIeeContentProperties.PopulatePageProperties(list3);
			DialogResult dialogResult = obIeeContentProperties.ShowDialog();
			obIeeContentProperties.Focus();
			if (dialogResult == DialogResult.OK)
			{
				int changedRefreshOption = obIeeContentProperties.GetChangedRefreshOption();
				// Writes back only when the user picked a different index. Each related object's
				// CustomData is re-serialised from its wrapper. The wrapper list lines up with the
				// related objects by position, except for non-chart views, where the single
				// wrapper serves every related object.
				if (refreshPreferenceComnboIndex != changedRefreshOption)
				{
					int num = 0;
					foreach (ISVObject item2 in allRelatedObjects)
					{
						BIViewBase bIViewBase = null;
						if (arrayList.Count == 1)
						{
							bIViewBase = (BIViewBase)arrayList[0];
						}
						else
						{
							bIViewBase = (BIViewBase)arrayList[num];
						}
						switch (changedRefreshOption)
						{
						case 0:
							bIViewBase.PELMELIOQueryConnection.RefreshPreference = RefreshOption.Locked;
							break;
						case 1:
							bIViewBase.PELMELIOQueryConnection.RefreshPreference = RefreshOption.AllowDataRefresh;
							break;
						case 2:
							bIViewBase.PELMELIOQueryConnection.RefreshPreference = RefreshOption.Replace;
							break;
						default:
							bIViewBase.PELMELIOQueryConnection.RefreshPreference = RefreshOption.AllowDataRefresh;
							break;
						}
						item2.CustomData = bIViewBase.PELMELIOQueryConnection.Serialize();
						num++;
					}
					// Excel pivot output also writes the updated connection to the first tagged
					// table on the pivot's source sheet. The destination sheet is the part before
					// '|', so Sheet1|Pivot1 gives Sheet1, and that sheet's tagged pivot table
					// leads to the source sheet.
					if (BIObj.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)
					{
						switch (changedRefreshOption)
						{
						case 0:
							BIObj.PELMELIOQueryConnection.RefreshPreference = RefreshOption.Locked;
							break;
						case 1:
							BIObj.PELMELIOQueryConnection.RefreshPreference = RefreshOption.AllowDataRefresh;
							break;
						case 2:
							BIObj.PELMELIOQueryConnection.RefreshPreference = RefreshOption.Replace;
							break;
						default:
							BIObj.PELMELIOQueryConnection.RefreshPreference = RefreshOption.AllowDataRefresh;
							break;
						}
						object[] tables = null;
						Microsoft.Office.Interop.Excel.PivotTable pivotSourceTable = GetPivotSourceTable(BIObj.PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|')[0], ref tables);
						if (pivotSourceTable != null && tables != null)
						{
							((ISVObject)tables[0]).CustomData = BIObj.PELMELIOQueryConnection.Serialize();
						}
					}
				}
			}
		}
		/// <summary>
		/// Prompts cannot be edited for chart images or Excel tables, which get an information
		/// message instead. Otherwise the given prompts are set as predefined before the prompt
		/// editor opens.
		/// </summary>
		internal static void DoEditPrompt(PELMELIOServiceManager Provider, ISVObject selectedObj, BIReportPrompt[] prompts)
		{
			BIViewBase bIView = GetBIView(Provider, selectedObj);
			if (bIView != null)
			{
				if (bIView is BIChartImage)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_CHARTIMAGE_NOPROMPTS, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (bIView.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_EXCELTABLE_NOPROMPTS, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					bIView.SetPredefinedPrompts(prompts);
					bIView.EditPrompt(true);
				}
			}
		}
		/// <summary>
		/// Page prompts are refused for Excel tables, Excel pivots and chart images, checked in
		/// that order.
		/// </summary>
		internal static void DoEditPagePrompt(PELMELIOServiceManager Provider, ISVObject selectedObj, string[] pages)
		{
			BIViewBase bIView = GetBIView(Provider, selectedObj);
			if (bIView != null)
			{
				if (bIView.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_NOPAGE_EXCELTABLE, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (bIView.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_NOPAGE_EXCELPIVOT, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (bIView is BIChartImage)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_CHARTIMAGE_NOPAGEPROMPTS, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					bIView.EditPage(pages);
				}
			}
		}
		/// <summary>
		/// Keeps only the prompt list models, in their original order; PopulateSVPrompts pairs them
		/// by position with the report's prompts.
		/// </summary>
		internal static List<PromptListDataModel> GetPromptDataModelList(DataModelList lmd)
		{
			List<PromptListDataModel> list = new List<PromptListDataModel>();
			foreach (IDataModel dm in lmd.DmList)
			{
				new List<SVPrompt.PromptValuePair>();
				if (dm is PromptListDataModel)
				{
					list.Add((PromptListDataModel)dm);
				}
			}
			return list;
		}
		/// <summary>
		/// Builds one SVPrompt per column filter prompt across all prompt steps, pairing the nth
		/// prompt with the nth prompt data model. Any other kind of prompt throws. If the reference
		/// carries no definition, it is fetched by path first. More column prompts than prompt
		/// models makes the list index throw.
		/// </summary>
		internal static List<SVPrompt> PopulateSVPrompts(PELMELIOServiceManager pelmelioSvsMgr, MetadataObjRef objRef, string reportPath, DataModelList lmd)
		{
			List<SVPrompt> list = new List<SVPrompt>();
			List<PromptListDataModel> promptDataModelList = GetPromptDataModelList(lmd);
			ReportDefn reportDefn = (ReportDefn)objRef.ObjDefn;
			if (reportDefn == null)
			{
				reportDefn = (ReportDefn)pelmelioSvsMgr.GetMetadataObjDefn(objRef.ObjPath, new MetadataSvsOpts(), false);
			}
			int num = 0;
			List<PromptStepDefn> promptSteps = reportDefn.PromptCollection.PromptSteps;
			if (promptSteps != null)
			{
				foreach (PromptStepDefn item in promptSteps)
				{
					List<PromptDefn> prompts = item.Prompts;
					if (prompts == null)
					{
						continue;
					}
					foreach (PromptDefn item2 in prompts)
					{
						ColumnFilterPromptDefn columnFilterPromptDefn = item2 as ColumnFilterPromptDefn;
						if (columnFilterPromptDefn != null)
						{
							SVPrompt item3 = new SVPrompt(pelmelioSvsMgr, promptDataModelList[num], columnFilterPromptDefn, reportPath);
							list.Add(item3);
							num++;
						}
						else
						{
							throw new Exception(Resources.STR_JBPS_NON_COLUMN_PROMPT_NOT_SUPPORTED);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// Reads the first view container of the report and returns its child views keyed by layout
		/// position, row times 10 plus column; row 2 column 1 gets 21, so the SortedDictionary
		/// yields views row by row. Each value is a type tag, the report path, a backslash and the
		/// view name, the form InsertCompoundView parses. A repeated key throws from Add, and a
		/// non-report path gives an empty map.
		/// </summary>
		public static SortedDictionary<int, string> GetViewsPositionInCompoundView(PELMELIOServiceManager PELMELIOSvsManager, string reportPath)
		{
			SortedDictionary<int, string> sortedDictionary = new SortedDictionary<int, string>();
			IMetadataObjDefn metadataObjDefn = PELMELIOSvsManager.GetMetadataObjDefn(reportPath, null, false);
			if (metadataObjDefn != null)
			{
				MetadataObjDefn metadataObjDefn2 = (MetadataObjDefn)metadataObjDefn;
				if (metadataObjDefn2 is ReportDefn)
				{
					foreach (ViewDefn view in ((ReportDefn)metadataObjDefn2).Views)
					{
						if (!(view is ViewContainerDefn))
						{
							continue;
						}
						foreach (ViewRefDefn child in ((ViewContainerDefn)view).Children)
						{
							string text = "";
							string text2 = "";
							ViewLayoutDefn viewLayout = ((ViewDefn)child).ViewLayout;
							int key = ((int)viewLayout.Row) * 10 + (int)viewLayout.Column;
							MetadataObjDefn__Type? type = ((ViewDefn)child.RefView).Type;
							if (type.HasValue)
							{
								switch (type.GetValueOrDefault())
								{
								case MetadataObjDefn__Type.GuidedNavigationView:
									break;
								case MetadataObjDefn__Type.TITLE_VIEW:
									text = "LV";
									break;
								case MetadataObjDefn__Type.FILTERS_VIEW:
									text = "FV";
									break;
								case MetadataObjDefn__Type.TABLE_VIEW:
									text = "TV";
									break;
								case MetadataObjDefn__Type.PIVOT_TABLE_VIEW:
									text = "PV";
									break;
								case MetadataObjDefn__Type.DVT_CHART_VIEW:
								{
									// Chart views get a tag computed by CConnectionTree from the
									// chart's type, subtype and effect.
									ChartViewDescriptor chartViewDescriptor = new ChartViewDescriptor((ChartViewDefn)(ViewDefn)child.RefView);
									text = CConnectionTree.getChartViewTag(chartViewDescriptor.GetChartType(), chartViewDescriptor.GetChartSubtype(), chartViewDescriptor.GetEffect());
									break;
								}
								case MetadataObjDefn__Type.GraphView:
									text = "GC";
									break;
								case MetadataObjDefn__Type.FlashView:
									text = "FC";
									break;
								}
							}
							text2 = text2 + text + reportPath + "\\" + ((MetadataObjDefn)child).NameDescr.Name;
							sortedDictionary.Add(key, text2);
						}
						// Stops after the first container; any further containers in the report
						// are not read.
						break;
					}
				}
			}
			return sortedDictionary;
		}
		/// <summary>
		/// Finds the specific node type of a named view by loading the report with presentation
		/// metadata and turning the view's tag back into a node type. A missing report, or any
		/// error (which is shown), returns the generic VIEW type.
		/// </summary>
		internal static NODE_TYPE getViewTypeWhenDashPageDoesntGiveYou(PELMELIOServiceManager pelmelioSvsMgr, string reportPath, string viewName)
		{
			try
			{
				MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
				metadataSvsOpts.PopulatePresentationMetadata = true;
				IMetadataObjDefn metadataObjDefn = pelmelioSvsMgr.GetMetadataObjDefn(reportPath, metadataSvsOpts, false);
				if (metadataObjDefn != null)
				{
					List<IView> views = ((IReportDescriptor)MetadataDescriptor.create((ReportDefn)metadataObjDefn)).GetViews();
					ViewDefn e = SearchViewByName(views, viewName);
					MetadataDescriptor.create(e).GetMetadataType();
					return CConnectionTree.GetNodeType(CConnectionTree.getViewTag(e));
				}
			}
			catch (PELMELIOException ex)
			{
				ShowMessage(ex.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex2)
			{
				ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
			}
			return NODE_TYPE.VIEW;
		}
		/// <summary>
		/// In Excel it adds a worksheet after the active one and activates it; in PowerPoint it
		/// adds and shows a slide after the current one. With neither application given, as in
		/// Word, nothing happens and views go on in the same document.
		/// </summary>
		internal static void CreateNewSheetOrSlide(ISVConnOffice2 oSVConnOffice2, Application oExcel, Microsoft.Office.Interop.PowerPoint.Application oPPT)
		{
			if (oExcel != null)
			{
				AddNewSheetAfterCurrent(oExcel).Activate();
			}
			if (oPPT != null)
			{
				_ = AddNewPPTSlide(oSVConnOffice2).SlideIndex;
			}
		}
		/// <summary>
		/// Inserts one view of a compound layout whose data was already fetched, choosing the
		/// wrapper from the node type. Chart types become Excel charts, the listed gauge, funnel
		/// and similar types become images, TITLE a title view, and PIVOTTABLE or TABLE a table
		/// view. The type lists are disjoint, so at most one insert runs. An unmatched type returns
		/// the given location, or a new empty one when none was given.
		/// </summary>
		internal static ViewLocation InsertView(PELMELIOServiceManager PELMELIOSvsManager, DataModelList dml, NODE_TYPE viewtype, string reportPath, string viewName, ViewLocation vwLocation, BIReportPrompt[] prompts)
		{
			if (vwLocation == null)
			{
				vwLocation = new ViewLocation();
			}
			switch (viewtype)
			{
			case NODE_TYPE.STACK_BAR:
			case NODE_TYPE.HUNDRED_STACK_BAR:
			case NODE_TYPE.LINE_BAR:
			case NODE_TYPE.STACKED_LINE_BAR:
			case NODE_TYPE.BAR:
			case NODE_TYPE.HORIZONTAL_BAR:
			case NODE_TYPE.HORIZONTAL_STACK_BAR:
			case NODE_TYPE.HORIZONTAL_HUNDRED_STACK_BAR:
			case NODE_TYPE.SCATTER:
			case NODE_TYPE.CHART:
			case NODE_TYPE.LINE:
			case NODE_TYPE.PIE:
			case NODE_TYPE.BUBBLE:
			case NODE_TYPE.AREA:
			case NODE_TYPE.HUNDRED_STACK_AREA:
			case NODE_TYPE.RADAR:
				{
					RenderFormat format = RenderFormat.ExcelChart;
					BIViewBase bIViewBase = new BIChart(PELMELIOSvsManager, reportPath, viewName, format);
					bIViewBase.SetPredefinedPrompts(prompts);
					PELMELIOServiceManager.SearchModel(dml, viewName);
					vwLocation = bIViewBase.Insert(vwLocation);
					break;
				}
			}
			switch (viewtype)
			{
			case NODE_TYPE.LAST_STAGE_ONLY_FUNNEL:
			case NODE_TYPE.VERTICAL_BAR_GAUGE:
			case NODE_TYPE.HORIZONTAL_BAR_GAUGE:
			case NODE_TYPE.BULB_GAUGE:
			case NODE_TYPE.NON_STANDARD_FUNNEL:
			case NODE_TYPE.LINE_TIME_SERIES:
			case NODE_TYPE.PARETO:
			case NODE_TYPE.QUADRANT:
			case NODE_TYPE.GAUGE:
			case NODE_TYPE.FUNNEL:
			case NODE_TYPE.WATERFALL:
				{
					RenderFormat format2 = RenderFormat.Image;
					BIViewBase bIViewBase2 = new BIChartImage(PELMELIOSvsManager, reportPath, viewName, format2);
					bIViewBase2.SetPredefinedPrompts(prompts);
					vwLocation = bIViewBase2.Insert(vwLocation);
					break;
				}
			}
			if (viewtype == NODE_TYPE.TITLE)
			{
				BIViewBase bIViewBase3 = new BITitleView(PELMELIOSvsManager, reportPath, viewName);
				vwLocation = bIViewBase3.Insert(vwLocation);
			}
			if (NODE_TYPE.PIVOTTABLE == viewtype || NODE_TYPE.TABLE == viewtype)
			{
				ViewType viewtype2 = ViewType.None;
				RenderFormat renderFormat = RenderFormat.Default;
				if (NODE_TYPE.PIVOTTABLE == viewtype)
				{
					viewtype2 = ViewType.Pivot;
					renderFormat = RenderFormat.Pivot;
				}
				if (NODE_TYPE.TABLE == viewtype)
				{
					viewtype2 = ViewType.Table;
					renderFormat = RenderFormat.Table;
				}
				PELMELIOServiceManager.SearchModel(dml, viewName);
				BITableView bIViewBase4 = new BITableView(PELMELIOSvsManager, reportPath, viewName, viewtype2, renderFormat);
				bIViewBase4.SetPredefinedPrompts(prompts);
				vwLocation = bIViewBase4.Insert(vwLocation, null);
			}
			return vwLocation;
		}
		/// <summary>
		/// Only for Excel: converts the active cell to units at 15 per row and 19 per column, so
		/// cell C4 gives Top 60 and Left 57. Other hosts get null.
		/// </summary>
		public static ViewLocation GetViewLocation()
		{
			ViewLocation viewLocation = null;
			if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
			{
				Application application = (Application)new SVConnOfficeClass().GetOfficeApplication();
				viewLocation = new ViewLocation();
				viewLocation.Top = application.ActiveCell.Row * 15;
				viewLocation.Left = application.ActiveCell.Column * 19;
				viewLocation.RowIndex = 0;
				viewLocation.ColumnIndex = 0;
			}
			return viewLocation;
		}
		/// <summary>
		/// Same dispatch as the overload that takes a data model list, but without that list; here
		/// the title check comes before the chart checks.
		/// </summary>
		internal static ViewLocation InsertView(PELMELIOServiceManager PELMELIOSvsManager, NODE_TYPE viewtype, string reportPath, string viewName, ViewLocation vwLocation, BIReportPrompt[] prompts, List<SVPrompt> svPrompts)
		{
			if (vwLocation == null)
			{
				vwLocation = new ViewLocation();
			}
			if (viewtype == NODE_TYPE.TITLE)
			{
				BIViewBase bIViewBase = new BITitleView(PELMELIOSvsManager, reportPath, viewName);
				vwLocation = bIViewBase.Insert(vwLocation);
			}
			switch (viewtype)
			{
			case NODE_TYPE.STACK_BAR:
			case NODE_TYPE.HUNDRED_STACK_BAR:
			case NODE_TYPE.LINE_BAR:
			case NODE_TYPE.STACKED_LINE_BAR:
			case NODE_TYPE.BAR:
			case NODE_TYPE.HORIZONTAL_BAR:
			case NODE_TYPE.HORIZONTAL_STACK_BAR:
			case NODE_TYPE.HORIZONTAL_HUNDRED_STACK_BAR:
			case NODE_TYPE.SCATTER:
			case NODE_TYPE.CHART:
			case NODE_TYPE.LINE:
			case NODE_TYPE.PIE:
			case NODE_TYPE.BUBBLE:
			case NODE_TYPE.AREA:
			case NODE_TYPE.HUNDRED_STACK_AREA:
			case NODE_TYPE.RADAR:
				{
					RenderFormat format = RenderFormat.ExcelChart;
					BIViewBase bIViewBase2 = new BIChart(PELMELIOSvsManager, reportPath, viewName, format);
					bIViewBase2.SetPredefinedPrompts(prompts);
					vwLocation = bIViewBase2.Insert(vwLocation);
					break;
				}
			}
			switch (viewtype)
			{
			case NODE_TYPE.LAST_STAGE_ONLY_FUNNEL:
			case NODE_TYPE.VERTICAL_BAR_GAUGE:
			case NODE_TYPE.HORIZONTAL_BAR_GAUGE:
			case NODE_TYPE.BULB_GAUGE:
			case NODE_TYPE.NON_STANDARD_FUNNEL:
			case NODE_TYPE.LINE_TIME_SERIES:
			case NODE_TYPE.PARETO:
			case NODE_TYPE.QUADRANT:
			case NODE_TYPE.GAUGE:
			case NODE_TYPE.FUNNEL:
			case NODE_TYPE.WATERFALL:
				{
					RenderFormat format2 = RenderFormat.Image;
					BIViewBase bIViewBase3 = new BIChartImage(PELMELIOSvsManager, reportPath, viewName, format2);
					bIViewBase3.SetPredefinedPrompts(prompts);
					vwLocation = bIViewBase3.Insert(vwLocation);
					break;
				}
			}
			if (NODE_TYPE.PIVOTTABLE == viewtype || NODE_TYPE.TABLE == viewtype)
			{
				ViewType viewtype2 = ViewType.None;
				RenderFormat renderFormat = RenderFormat.Default;
				if (NODE_TYPE.PIVOTTABLE == viewtype)
				{
					viewtype2 = ViewType.Pivot;
					renderFormat = RenderFormat.Pivot;
				}
				if (NODE_TYPE.TABLE == viewtype)
				{
					viewtype2 = ViewType.Table;
					renderFormat = RenderFormat.Table;
				}
				BITableView bIViewBase4 = new BITableView(PELMELIOSvsManager, reportPath, viewName, viewtype2, renderFormat);
				bIViewBase4.SetPredefinedPrompts(prompts);
				vwLocation = bIViewBase4.Insert(vwLocation, null);
			}
			return vwLocation;
		}
		/// <summary>
		/// Lists the views placed on a dashboard page as tagged entry strings. A report showing one
		/// view gives a VV-tagged entry, and a report shown whole adds every entry of its compound
		/// layout. Items that are not report views, or that fail, are skipped by the empty catch.
		/// </summary>
		internal static string[] GetViewsInDashoardPage(PELMELIOServiceManager PELMELIOSvsManager, DashboardPageDefn dashDefn)
		{
			List<string> list = new List<string>();
			List<DashboardViewDefn> dashboardViews = new DashboardPageDescriptor(dashDefn).GetDashboardViews();
			if (dashboardViews != null && dashboardViews.Count > 0)
			{
				foreach (DashboardViewDefn item in dashboardViews)
				{
					MetadataDescriptor.create(item).GetMetadataType();
					try
					{
						string reportPath = ((DashboardReportViewDefn)item).Path;
						string text = ((DashboardReportViewDefn)item).ShowView;
						if (text == null)
						{
							text = "compoundView!1";
							foreach (string value in GetViewsPositionInCompoundView(PELMELIOSvsManager, reportPath).Values)
							{
								list.Add(value);
							}
						}
						else
						{
							list.Add("VV" + reportPath + "\\" + text);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return list.ToArray();
		}
		/// <summary>
		/// The dashboard page's views as [report path, view name] lists, in page order. A report
		/// shown whole gives one entry per view of its compound layout.
		/// </summary>
		internal static ArrayList GetViewReportListInDashoardPage(PELMELIOServiceManager PELMELIOSvsManager, DashboardPageDefn dashDefn)
		{
			ArrayList list = new ArrayList();
			foreach (string entry in GetViewsInDashoardPage(PELMELIOSvsManager, dashDefn))
			{
				// Strips the two-character tag and splits at the last backslash, so
				// VV/shared/Sales\Chart1 gives [/shared/Sales, Chart1].
				int num = entry.LastIndexOf('\\');
				list.Add(new List<string> { entry.Substring(2, num - 2), entry.Substring(num + 1) });
			}
			return list;
		}
		/// <summary>
		/// Fetches the data for a whole compound view. With prompt steps, the prompt runs first and
		/// a cancelled prompt returns null; the chosen values are then applied to get the data.
		/// Without prompts the data list is requested directly. A non-report path, or an error
		/// (which is shown), also returns null, and svPrompts is set only after prompting succeeds.
		/// </summary>
		internal static DataModelList GetDataModelListOfCompoundView(PELMELIOServiceManager PELMELIOSvsManager, string reportPath, BIReportPrompt[] PredefinedPrompts, out List<SVPrompt> svPrompts)
		{
			DataModelList lmd = null;
			svPrompts = null;
			try
			{
				if (PELMELIOSvsManager.GetMetadataObjDefn(reportPath, null, false) is ReportDefn reportDefn)
				{
					BIViewBase bIViewBase = new BIViewBase(PELMELIOSvsManager, reportPath);
					bIViewBase.SetPredefinedPrompts(PredefinedPrompts);
					MetadataObjRef objRef = bIViewBase.CreateMetaDataObjRef(reportPath, null, reportDefn, MetadataObjDefn__Type.REPORT, true);
					if (reportDefn.PromptCollection != null && reportDefn.PromptCollection.PromptSteps.Count > 0)
					{
						if (!bIViewBase.RunPrompt(objRef, true))
						{
							return null;
						}
						svPrompts = bIViewBase.PELMELIOQueryConnection.ViewStructure.Prompts;
						lmd = PELMELIOSvsManager.ApplyPrompts(objRef, bIViewBase.PELMELIOQueryConnection.PromptsSelection, bIViewBase.PELMELIOQueryConnection.ViewStructure.Prompts, null);
					}
					else
					{
						lmd = PELMELIOSvsManager.GetDataModelList(objRef, null, RenderFormat.Default);
					}
				}
			}
			catch (PELMELIOException ex)
			{
				ShowMessage(ex.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex2)
			{
				ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
			}
			return lmd;
		}
		/// <summary>
		/// Inserts at the active cell's location from GetViewLocation, which is null outside Excel.
		/// </summary>
		internal static void InsertView(string reportPath, string viewName, PELMELIOServiceManager PELMELIOSvsManager, RenderFormat renderFormat, BIReportPrompt[] PredefinedPrompts, OptionSelector.SelectedOption selectedOption = OptionSelector.SelectedOption.None)
		{
			InsertView(reportPath, viewName, PELMELIOSvsManager, renderFormat, GetViewLocation(), PredefinedPrompts, selectedOption);
		}
		/// <summary>
		/// Main entry for inserting a report view or a dashboard page. The metadata is read first
		/// to learn the view's type, and a path that is neither a report nor a dashboard page
		/// throws. An explicit render format picks the wrapper directly; Default picks it from the
		/// view's type and sends compound views and dashboard pages through InsertCompoundView.
		/// </summary>
		internal static void InsertView(string reportPath, string viewName, PELMELIOServiceManager PELMELIOSvsManager, RenderFormat renderFormat, ViewLocation vwLocation, BIReportPrompt[] PredefinedPrompts, OptionSelector.SelectedOption selectedOpt = OptionSelector.SelectedOption.None)
		{
			while (true)
			{
				try
				{
					MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
					metadataSvsOpts.PopulatePresentationMetadata = true;
					IMetadataObjDefn metadataObjDefn = PELMELIOSvsManager.GetMetadataObjDefn(reportPath, metadataSvsOpts, false);
					MetadataObjDefn__Type metadataObjDefn__Type = MetadataObjDefn__Type.GuidedNavigationView;
					if (metadataObjDefn != null)
					{
						if (metadataObjDefn is ReportDefn)
						{
							// Takes the metadata type of the named view within the report.
							metadataObjDefn__Type = MetadataDescriptor.create(SearchViewByName(((IReportDescriptor)MetadataDescriptor.create((ReportDefn)metadataObjDefn)).GetViews(), viewName)).GetMetadataType().Value;
						}
						else
						{
							if (!(metadataObjDefn is DashboardPageDefn))
							{
								throw new Exception("Invalid report path");
							}
							metadataObjDefn__Type = MetadataObjDefn__Type.DASHBOARD_PAGE;
						}
					}
					else
					{
						throw new Exception("Invalid report path");
					}
					switch (renderFormat)
					{
					case RenderFormat.Image:
					{
						BIViewBase bIViewBase4 = new BIChartImage(PELMELIOSvsManager, reportPath, viewName, renderFormat);
						bIViewBase4.SetPredefinedPrompts(PredefinedPrompts);
						bIViewBase4.Insert(vwLocation);
						break;
					}
					case RenderFormat.ExcelChart:
					{
						BIViewBase bIViewBase3 = new BIChart(PELMELIOSvsManager, reportPath, viewName, renderFormat);
						bIViewBase3.SetPredefinedPrompts(PredefinedPrompts);
						bIViewBase3.Insert(vwLocation);
						break;
					}
					case RenderFormat.ExcelPivot:
					{
						// Excel pivot and Excel table output use their own insert methods, which
						// take no location.
						BIViewBase bIViewBase5 = new BITableView(PELMELIOSvsManager, reportPath, viewName, ViewType.Pivot, renderFormat);
						((BITableView)bIViewBase5).InsertAsExcelPivot("", "", "");
						break;
					}
					case RenderFormat.ExcelTable:
					{
						BIViewBase bIViewBase2 = new BITableView(PELMELIOSvsManager, reportPath, viewName, ViewType.Table, renderFormat);
						((BITableView)bIViewBase2).InsertAsList("", null);
						break;
					}
					case RenderFormat.Default:
						switch (metadataObjDefn__Type)
						{
						case MetadataObjDefn__Type.DVT_CHART_VIEW:
							if (renderFormat == RenderFormat.Image)
							{
								BIViewBase bIViewBase7 = new BIChartImage(PELMELIOSvsManager, reportPath, viewName, RenderFormat.ExcelChart);
								bIViewBase7.SetPredefinedPrompts(PredefinedPrompts);
								bIViewBase7.Insert(vwLocation);
							}
							else
							{
								BIViewBase bIViewBase6 = new BIChart(PELMELIOSvsManager, reportPath, viewName, RenderFormat.ExcelChart);
								bIViewBase6.SetPredefinedPrompts(PredefinedPrompts);
								bIViewBase6.Insert(vwLocation);
							}
							break;
						case MetadataObjDefn__Type.TITLE_VIEW:
						{
							BITitleView bITitleView = new BITitleView(PELMELIOSvsManager, reportPath, viewName);
							bITitleView.Insert(vwLocation);
							break;
						}
						case MetadataObjDefn__Type.TABLE_VIEW:
						{
							BITableView bITableView2 = new BITableView(PELMELIOSvsManager, reportPath, viewName, ViewType.Table, RenderFormat.Table);
							bITableView2.SetPredefinedPrompts(PredefinedPrompts);
							bITableView2.Insert(vwLocation, null);
							break;
						}
						case MetadataObjDefn__Type.PIVOT_TABLE_VIEW:
						{
							BITableView bITableView = new BITableView(PELMELIOSvsManager, reportPath, viewName, ViewType.Pivot, RenderFormat.Pivot);
							bITableView.SetPredefinedPrompts(PredefinedPrompts);
							bITableView.Insert(vwLocation, null);
							break;
						}
						case MetadataObjDefn__Type.COMPOUND_VIEW:
						{
							// The layout question is settled before any data is fetched: Word
							// forces same-sheet, and a None answer returns at once. A null data
							// list, from a cancelled prompt or an error, also returns without
							// inserting.
							SortedDictionary<int, string> viewsPositionInCompoundView = GetViewsPositionInCompoundView(PELMELIOSvsManager, reportPath);
							if (((ISVConnOffice2)new SVConnOfficeClass()).GetOfficeApplication() is Microsoft.Office.Interop.Word.Application)
							{
								selectedOpt = OptionSelector.SelectedOption.SameSheet;
							}
							else if (OptionSelector.SelectedOption.None == selectedOpt)
							{
								selectedOpt = GetSelectedOption(viewsPositionInCompoundView);
							}
							if (OptionSelector.SelectedOption.None == selectedOpt)
							{
								return;
							}
							List<SVPrompt> svPrompts = null;
							DataModelList dataModelListOfCompoundView = GetDataModelListOfCompoundView(PELMELIOSvsManager, reportPath, PredefinedPrompts, out svPrompts);
							if (dataModelListOfCompoundView == null)
							{
								return;
							}
							InsertCompoundView(PELMELIOSvsManager, viewsPositionInCompoundView, dataModelListOfCompoundView, selectedOpt, PredefinedPrompts, svPrompts);
							break;
						}
						case MetadataObjDefn__Type.DASHBOARD_PAGE:
						{
							if (!(metadataObjDefn is DashboardPageDefn dashboardPageDefn))
							{
								break;
							}
							string[] viewsInDashoardPage = GetViewsInDashoardPage(PELMELIOSvsManager, dashboardPageDefn);
							// Dashboard entries keep page order with keys 0, 10, 20 and so on;
							// this call uses the overload without a data model list and passes no
							// prompts.
							SortedDictionary<int, string> sortedDictionary = new SortedDictionary<int, string>();
							for (int i = 0; i < viewsInDashoardPage.Length; i++)
							{
								if (viewsInDashoardPage[i] != null)
								{
									string value = viewsInDashoardPage[i];
									sortedDictionary.Add(i * 10, value);
								}
							}
							InsertCompoundView(PELMELIOSvsManager, sortedDictionary, null, selectedOpt, null);
							break;
						}
						}
						break;
					}
					break;
				}
				catch (BISvsException ex)
				{
					// Expired sessions reconnect and retry the whole insert. When not interactive,
					// other errors are rethrown to the caller instead of shown.
					if (ex.GetCode() == "OBI-00002" && ex.GetMessage() == "Expired")
					{
						PELMELIOExtension.Provider.Connect("",out string event_id);
						continue;
					}
					if (!PELMELIOExtension.Interactive)
					{
						throw ex;
					}
					ShowMessage(ex.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
				}
				catch (Exception ex2)
				{
					if (!PELMELIOExtension.Interactive)
					{
						throw ex2;
					}
					ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
					break;
				}
				finally
				{
					ActivateOBIEERibbonAndTOC();
				}
			}
		}
		/// <summary>
		/// Returns the display names of the view's page-edge columns, or null when there are none
		/// or the view is an image. The report is found by catalog path, by ad hoc definition XML
		/// or from copied XML, depending on the import source. When no page selection is saved, the
		/// view's default page state is passed to GetNonDefaultPageSelections first.
		/// </summary>
		internal static string[] GetPageEdges(PELMELIOServiceManager pelmelioSvsMgr, ref BIViewBase biView)
		{
			if (biView == null || biView.PELMELIOQueryConnection == null || biView.PELMELIOQueryConnection.RenderFormat == RenderFormat.Image)
			{
				return null;
			}
			ArrayList arrayList = null;
			MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
			metadataSvsOpts.PopulatePresentationMetadata = true;
			IMetadataObjDefn metadataObjDefn = null;
			MetadataObjDefn metadataObjDefn2 = null;
			ReportDefn reportDefn = null;
			IReportDescriptor reportDescriptor = null;
			MetadataObjRef metadataObjRef = null;
			if (biView.PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
			{
				metadataObjDefn = pelmelioSvsMgr.GetMetadataObjDefn(biView.PELMELIOQueryConnection.ReportPath, metadataSvsOpts, false);
			}
			else if (biView.PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
			{
				metadataObjDefn = pelmelioSvsMgr.GetMetadataObjDefn(MetadataObjDefn__Type.REPORT, biView.PELMELIOQueryConnection.DefnXML, metadataSvsOpts, false);
			}
			if (metadataObjDefn != null)
			{
				metadataObjDefn2 = (MetadataObjDefn)metadataObjDefn;
				if (metadataObjDefn2 is ReportDefn)
				{
					reportDefn = (ReportDefn)metadataObjDefn2;
					reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
					metadataObjRef = new MetadataObjRef();
					metadataObjRef.ObjDefn = reportDefn;
					metadataObjRef.ObjType = MetadataObjDefn__Type.REPORT;
				}
			}
			else if (biView.PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers)
			{
				metadataObjRef = pelmelioSvsMgr.GetCopiedXMLMetadataObj(biView.PELMELIOQueryConnection.DefnXML);
				if (metadataObjRef != null)
				{
					metadataObjRef.ObjType = MetadataObjDefn__Type.REPORT;
					reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(metadataObjRef.ObjDefn);
					metadataObjDefn = metadataObjRef.ObjDefn;
					if (metadataObjDefn != null)
					{
						metadataObjDefn2 = (MetadataObjDefn)metadataObjDefn;
						if (metadataObjDefn2 is ReportDefn)
						{
							reportDefn = (ReportDefn)metadataObjDefn2;
						}
					}
				}
			}
			if (reportDescriptor != null)
			{
				IViewDescriptor viewDescriptorByName = reportDescriptor.GetViewDescriptorByName(biView.PELMELIOQueryConnection.ViewName);
				ViewDescriptor viewDescriptor = (ViewDescriptor)viewDescriptorByName;
				MetadataObjDefn__Type? metadataType = viewDescriptorByName.GetMetadataType();
				// Views other than table, pivot and chart leave the list null and give null.
				if (!(metadataType == MetadataObjDefn__Type.TABLE_VIEW) && !(metadataType == MetadataObjDefn__Type.PIVOT_TABLE_VIEW))
				{
					if (metadataType == MetadataObjDefn__Type.DVT_CHART_VIEW)
					{
						ChartViewDescriptor chartViewDescriptor = (ChartViewDescriptor)viewDescriptor;
						if (chartViewDescriptor.GetChartViewDefn().ChartSelections.PageColumns == null || chartViewDescriptor.GetChartViewDefn().ChartSelections.PageColumns.Count <= 0)
						{
							return null;
						}
						if (biView.PELMELIOQueryConnection.PagesSelection == null || biView.PELMELIOQueryConnection.PagesSelection.Count <= 0)
						{
							if (chartViewDescriptor.GetChartViewDefn().PageEdgeState != null)
							{
								List<StaticMemberGroup> memberGroupList = chartViewDescriptor.GetChartViewDefn().PageEdgeState.Qdr.MemberGroupList;
								biView.GetNonDefaultPageSelections(memberGroupList);
							}
						}
						{
							ChartSelections chartSelections = chartViewDescriptor.GetChartViewDefn().ChartSelections;
							new ArrayList();
							arrayList = new ArrayList();
							foreach (string pageColumn in chartSelections.PageColumns)
							{
								string displayName = ((ColumnDefn)reportDescriptor.GetCriteriaDescriptor().GetColumnByID(pageColumn)).NameDescr.DisplayName;
								arrayList.Add(displayName);
							}
						}
					}
				}
				else
				{
					TableViewDefn tableViewDefn = (TableViewDefn)viewDescriptor.GetViewDefn();
					bool flag = false;
					List<IEdgeBase> edges = tableViewDefn.Edges;
					// A page edge with no layers, or no page edge at all, means there are no page
					// prompts, so the method returns null.
					foreach (EdgeDefn item in edges)
					{
						if (item.Type.Value == EdgeType.PAGE_EDGE)
						{
							if (item.Layers.Count <= 0)
							{
								return null;
							}
							flag = true;
							break;
						}
					}
					if (!flag)
					{
						return null;
					}
					if (biView.PELMELIOQueryConnection.PagesSelection == null || biView.PELMELIOQueryConnection.PagesSelection.Count <= 0)
					{
						if (tableViewDefn.PageEdgeState != null)
						{
							List<StaticMemberGroup> memberGroupList2 = tableViewDefn.PageEdgeState.Qdr.MemberGroupList;
							biView.GetNonDefaultPageSelections(memberGroupList2);
						}
					}
					// A fresh list is made for each page edge with layers, so the names returned
					// are those of the last such edge.
					foreach (EdgeDefn item2 in edges)
					{
						if (item2.Type.Value != EdgeType.PAGE_EDGE || item2.Layers.Count <= 0)
						{
							continue;
						}
						arrayList = new ArrayList();
						new ArrayList();
						foreach (LayerDefn layer in item2.Layers)
						{
							string columnID = layer.ColumnID;
							string displayName2 = ((ColumnDefn)reportDescriptor.GetCriteriaDescriptor().GetColumnByID(columnID)).NameDescr.DisplayName;
							arrayList.Add(displayName2);
						}
					}
				}
			}
			if (arrayList == null)
			{
				return null;
			}
			return (string[])arrayList.ToArray(typeof(string));
		}
		/// <summary>
		/// Returns the first pivot table on the sheet whose Tag equals the add-in's tag string, or
		/// null. PivotTables.Item is 1-based, hence the loop from 1 to Count.
		/// </summary>
		public static Microsoft.Office.Interop.Excel.PivotTable GetPivotTables(Microsoft.Office.Interop.Excel.Worksheet sheet)
		{
			Microsoft.Office.Interop.Excel.PivotTables pivotTables = (Microsoft.Office.Interop.Excel.PivotTables)sheet.PivotTables(Type.Missing);
			if (pivotTables.Count > 0)
			{
				for (int i = 1; i <= pivotTables.Count; i++)
				{
					Microsoft.Office.Interop.Excel.PivotTable pivotTable = pivotTables.Item(i);
					if (pivotTable.Tag.Equals("Oracle.SmartView.OBIEE.TelraLin"))
					{
						return pivotTable;
					}
				}
				return null;
			}
			return null;
		}
		/// <summary>
		/// Resolves the sheet by name in the current Excel host, then hands over to the worksheet
		/// overload.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.PivotTable GetPivotSourceTable(string sheetname, ref object[] tables)
		{
			Application application = ((ISVConnOffice2)new SVConnOfficeClass()).GetOfficeApplication() as Application;
			return GetPivotSourceTable((Microsoft.Office.Interop.Excel.Worksheet)application.Worksheets[sheetname], ref tables);
		}
		/// <summary>
		/// Finds the sheet's tagged pivot table and collects the tagged tables on the sheet its
		/// SourceData names, so a source of Data!R1C1:R10C5 gives sheet Data. The found tables go
		/// before any already in tables: with 2 there and 1 found, the result is [found, old1,
		/// old2]. With no tagged pivot it returns null and leaves tables untouched.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.PivotTable GetPivotSourceTable(Microsoft.Office.Interop.Excel.Worksheet currentSheet, ref object[] tables)
		{
			Microsoft.Office.Interop.Excel.PivotTable pivotTables = GetPivotTables(currentSheet);
			if (pivotTables == null)
			{
				return null;
			}
			Application application = currentSheet.Application;
			ISVConnOffice2 sVConnOfficeClass = new SVConnOfficeClass();
			if (pivotTables != null)
			{
				string str = ((string)pivotTables.SourceData.ToString()).Split('!')[0];
				Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)application.Worksheets[str];
				object[] array = sVConnOfficeClass.get_Tables(worksheet, "Oracle.SmartView.OBIEE.TelraLin");
				if (tables != null && tables.Length != 0)
				{
					object[] array2 = new object[tables.Length + array.Length];
					Array.Copy(array, array2, array.Length);
					Array.Copy(tables, 0, array2, array.Length, tables.Length);
					tables = array2;
				}
				else
				{
					tables = array;
				}
			}
			return pivotTables;
		}
		/// <summary>
		/// Expects a sheet name and a pivot table name joined by '|', as in Sheet1|PivotTable1; a
		/// string without '|' throws IndexOutOfRangeException.
		/// </summary>
		internal static Microsoft.Office.Interop.Excel.PivotTable GetPivotTable(string p)
		{

			string[] array = p.Split('|');

			Application application = ((ISVConnOffice2)new SVConnOfficeClass()).GetOfficeApplication() as Application;
			Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)application.Worksheets[array[0]];
			return (Microsoft.Office.Interop.Excel.PivotTable)worksheet.PivotTables(array[1]);
		}
		/// <summary>
		/// When not interactive the exception is rethrown; otherwise it is shown, using the custom
		/// message text for a PELMELIOException.
		/// </summary>
		internal static void ShowException(Exception e)
		{
			if (!PELMELIOExtension.Interactive)
			{
				throw e;
			}
			if (e is PELMELIOException)
			{
				ShowMessage(((PELMELIOException)e).ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
			}
		}
		/// <summary>
		/// Same layout question as the overload that takes views, but it needs no view list; Word
		/// always gets SameSheet without a dialog.
		/// </summary>
		internal static OptionSelector.SelectedOption GetSelectedOption()
		{
			OptionSelector.SelectedOption result = OptionSelector.SelectedOption.None;
			object officeApplication = ((ISVConnOffice2)new SVConnOfficeClass()).GetOfficeApplication();
			if (officeApplication is Microsoft.Office.Interop.Word.Application)
			{
				result = OptionSelector.SelectedOption.SameSheet;
				return result;
			}
			SVConnOfficeClass sVConnOfficeClass = new SVConnOfficeClass();
			CustomTaskDlgChoice customTaskDlgChoice = default(CustomTaskDlgChoice);
			customTaskDlgChoice.Caption = Resources.STR_CMPD_VW_INSERT_OPT_NEWSHEET;
			customTaskDlgChoice.Description = Resources.STR_CMPD_VW_INSERT_OPT_NEWSHEET_DETAIL;
			CustomTaskDlgChoice customTaskDlgChoice2 = new CustomTaskDlgChoice();
			customTaskDlgChoice2.Caption = Resources.STR_CMPD_VW_INSERT_OPT_ONESHEET;
			customTaskDlgChoice2.Description = Resources.STR_CMPD_VW_INSERT_OPT_SAMESHEET_DETAIL;
			switch (((ISVConnOffice3)sVConnOfficeClass).LaunchCustomTaskDlg(Resources.STR_CMPD_VW_INSERT_OPTION_QUESTION_STMT,
				"", new CustomTaskDlgChoice[2]
				{
					customTaskDlgChoice,
					customTaskDlgChoice2
				}, 0, false, CUSTOM_TASK_DIALOG_STYLE.CUSTOM_TASK_DIALOG_STYLE_AUTOCLOSE, null))
			{
			case 0:
				result = OptionSelector.SelectedOption.NewSheet;
				break;
			case 1:
				result = OptionSelector.SelectedOption.SameSheet;
				break;
			default:
				result = OptionSelector.SelectedOption.None;
				break;
			}
			return result;
		}
		/// <summary>
		/// Runs the prompt dialog only when the report has prompt steps; otherwise it returns null
		/// with cancel false. A null result with cancel false can therefore mean no prompts, an
		/// error, or a refused prompt layout.
		/// </summary>
		public static List<SVPrompt> GetPromptSelection(PELMELIOServiceManager PELMELIOSvsManager, IMetadataObjDefn objDefn, string reportPath, BIReportPrompt[] oldPrompts, out bool cancel)
		{
			List<SVPrompt> result = null;
			ReportDefn reportDefn = (ReportDefn)objDefn;
			MetadataObjRef objRef = CreateMetaDataObjRef(reportPath, null, reportDefn, MetadataObjDefn__Type.REPORT);
			if (reportDefn.PromptCollection != null && reportDefn.PromptCollection.PromptSteps.Count > 0)
			{
				result = RunPrompt(PELMELIOSvsManager, objRef, reportPath, oldPrompts, out cancel);
			}
			else
			{
				cancel = false;
			}
			return result;
		}
		public static MetadataObjRef CreateMetaDataObjRef(string reportPath, string reportXML, ReportDefn reportDefn, MetadataObjDefn__Type type)
		{
			MetadataObjRef metadataObjRef = new MetadataObjRef();
			metadataObjRef.ObjPath = reportPath;
			metadataObjRef.ObjXml = reportXML;
			metadataObjRef.ObjType = type;
			metadataObjRef.ObjDefn = reportDefn;
			return metadataObjRef;
		}
		/// <summary>
		/// True when any prompt is marked required; an empty list gives false.
		/// </summary>
		public static bool IsPromptRequired(List<SVPrompt> svPrompts)
		{
			bool result = false;
			foreach (SVPrompt svPrompt in svPrompts)
			{
				if (svPrompt.Defn.Required)
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Builds the prompts for the report and collects values for them, and refuses reports with
		/// two or more prompt steps. With no earlier prompts the dialog is shown and Cancel sets
		/// cancel; with earlier prompts the dialog stays hidden and GeneratePromptSelectionResult
		/// applies them. Errors are shown and give null with cancel false.
		/// </summary>
		public static List<SVPrompt> RunPrompt(PELMELIOServiceManager PELMELIOSvsManager, MetadataObjRef objRef, string reportPath, BIReportPrompt[] oldPrompts, out bool cancel)
		{
			cancel = false;
			try
			{
				DataModelList reportPromptDataModelList = PELMELIOSvsManager.GetReportPromptDataModelList(objRef);
				if (reportPromptDataModelList == null)
				{
					ShowMessage(Resources.STR_PELMELIO_NO_PROMPTS_DEFINED, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK);
					return null;
				}
				List<PromptStepDefn> promptSteps = ((ReportDefn)objRef.ObjDefn).PromptCollection.PromptSteps;
				if (promptSteps != null && promptSteps.Count >= 2)
				{
					CommonUtils.MessageBoxCultured.Show(Resources.STR_JBPS_PROMPT_PAGE_BREAK_NOT_SUPPORTED, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
				List<SVPrompt> svPrompts = PopulateSVPrompts(PELMELIOSvsManager, objRef, reportPath, reportPromptDataModelList);
				if (svPrompts == null)
				{
					return null;
				}
				PromptDialog promptDialog = new PromptDialog(PELMELIOSvsManager, objRef, svPrompts, null, true);
				promptDialog.Focus();
				promptDialog.StartPosition = FormStartPosition.CenterScreen;
				if (oldPrompts == null)
				{
					if (promptDialog.ShowDialog() == DialogResult.OK)
					{
						object promptSelections = promptDialog.PromptSelections;
					}
					else
					{
						cancel = true;
						return null;
					}
				}
				else
				{
					promptDialog.GeneratePromptSelectionResult(oldPrompts);
				}
				return svPrompts;
			}
			catch (PELMELIOException ex)
			{
				ShowMessage(ex.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex2)
			{
				ShowMessage(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
			}
			return null;
		}
		/// <summary>
		/// Rewrites the object's stored connection data with a new connection context and keeps the
		/// rest of the serialised settings.
		/// </summary>
		public static void SetSVObjeConnection(ISVObject svObj, string connectionContext)
		{
			QueryConnection queryConnection = new QueryConnection(svObj.CustomData);
			queryConnection.ConnectionContext = connectionContext;
			svObj.CustomData = queryConnection.Serialize();
		}
		/// <summary>
		/// XmlConvert.VerifyXmlChars throws on characters not allowed in XML; any exception,
		/// including the one for null input, gives false.
		/// </summary>
		public static bool IsValidXmlString(string text)
		{
			try
			{
				XmlConvert.VerifyXmlChars(text);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Both overloads write the message and stack trace to the connector's trace at the
		/// internal level.
		/// </summary>
		public static void TraceException(PELMELIOException ex)
		{
			ISVConnector iSVConnector = new SVConnectorClass();
			iSVConnector.Trace(ex.ExceptionMessage() + "\n" + ex.StackTrace, TraceLevel.TRACE_INTERNAL);
		}
		public static void TraceException(Exception ex)
		{
			ISVConnector iSVConnector = new SVConnectorClass();
			iSVConnector.Trace(ex.Message + "\n" + ex.StackTrace, TraceLevel.TRACE_INTERNAL);
		}
		/// <summary>
		/// Maps the display subtype to the add-in's own enum member of the same name; null or an
		/// unlisted value gives DEFAULT.
		/// </summary>
		internal static ChartSubType ConvertChartDisplayToChartSubType(ChartDisplay__ChartSubType? displayType)
		{
			ChartSubType result = ChartSubType.DEFAULT;
			if (!displayType.HasValue)
			{
				return result;
			}
			if (displayType.HasValue)
			{
				switch (displayType.GetValueOrDefault())
				{
				case ChartDisplay__ChartSubType.BASIC:
					result = ChartSubType.BASIC;
					break;
				case ChartDisplay__ChartSubType.BULB:
					result = ChartSubType.BULB;
					break;
				case ChartDisplay__ChartSubType.DEFAULT:
					result = ChartSubType.DEFAULT;
					break;
				case ChartDisplay__ChartSubType.DIAL:
					result = ChartSubType.DIAL;
					break;
				case ChartDisplay__ChartSubType.FILLED_BAR:
					result = ChartSubType.FILLED_BAR;
					break;
				case ChartDisplay__ChartSubType.HORIZONTAL:
					result = ChartSubType.HORIZONTAL;
					break;
				case ChartDisplay__ChartSubType.HORIZONTAL_HUNDRED_PCT_STACKED:
					result = ChartSubType.HORIZONTAL_HUNDRED_PCT_STACKED;
					break;
				case ChartDisplay__ChartSubType.HORIZONTAL_STACKED:
					result = ChartSubType.HORIZONTAL_STACKED;
					break;
				case ChartDisplay__ChartSubType.HUNDRED_PCT_STACKED:
					result = ChartSubType.HUNDRED_PCT_STACKED;
					break;
				case ChartDisplay__ChartSubType.LAST_STAGE_ONLY:
					result = ChartSubType.LAST_STAGE_ONLY;
					break;
				case ChartDisplay__ChartSubType.LED_BAR:
					result = ChartSubType.LED_BAR;
					break;
				case ChartDisplay__ChartSubType.NON_STANDARD:
					result = ChartSubType.NON_STANDARD;
					break;
				case ChartDisplay__ChartSubType.STACKED:
					result = ChartSubType.STACKED;
					break;
				case ChartDisplay__ChartSubType.STANDARD:
					result = ChartSubType.STANDARD;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Same mapping for chart types; null or an unlisted value gives Invalid.
		/// </summary>
		internal static ChartType ConvertChartDisplayToChartType(ChartDisplay__ChartType? displayType)
		{
			ChartType result = ChartType.Invalid;
			if (!displayType.HasValue)
			{
				return result;
			}
			switch (displayType.Value)
			{
			case ChartDisplay__ChartType.AREA:
				result = ChartType.AREA;
				break;
			case ChartDisplay__ChartType.BAR:
				result = ChartType.BAR;
				break;
			case ChartDisplay__ChartType.BUBBLE:
				result = ChartType.BUBBLE;
				break;
			case ChartDisplay__ChartType.FUNNEL:
				result = ChartType.FUNNEL;
				break;
			case ChartDisplay__ChartType.GAUGE:
				result = ChartType.GAUGE;
				break;
			case ChartDisplay__ChartType.LINE_BAR:
				result = ChartType.LINE_BAR;
				break;
			case ChartDisplay__ChartType.LINE_TIME_SERIES:
				result = ChartType.LINE_TIME_SERIES;
				break;
			case ChartDisplay__ChartType.PARETO:
				result = ChartType.PARETO;
				break;
			case ChartDisplay__ChartType.QUADRANT:
				result = ChartType.QUADRANT;
				break;
			case ChartDisplay__ChartType.RADAR:
				result = ChartType.RADAR;
				break;
			case ChartDisplay__ChartType.WATERFALL:
				result = ChartType.WATERFALL;
				break;
			case ChartDisplay__ChartType.LINE:
				result = ChartType.LINE;
				break;
			case ChartDisplay__ChartType.PIE:
				result = ChartType.PIE;
				break;
			case ChartDisplay__ChartType.SCATTER:
				result = ChartType.SCATTER;
				break;
			}
			return result;
		}
		/// <summary>
		/// Funnel, gauge, time series line, pareto, waterfall and quadrant charts default to image
		/// output; every other type, including an unknown one, defaults to an Excel chart.
		/// </summary>
		internal static RenderFormat GetDefaultRenderTypeForChart(ChartViewDescriptor chartViewDescriptor)
		{
			ChartDisplay__ChartType? chartType = chartViewDescriptor.GetChartType();
			if (chartType == ChartDisplay__ChartType.FUNNEL
				|| chartType == ChartDisplay__ChartType.GAUGE
				|| chartType == ChartDisplay__ChartType.LINE_TIME_SERIES
				|| chartType == ChartDisplay__ChartType.PARETO
				|| chartType == ChartDisplay__ChartType.WATERFALL
				|| chartType == ChartDisplay__ChartType.QUADRANT)
			{
				return RenderFormat.Image;
			}
			return RenderFormat.ExcelChart;
		}
		/// <summary>
		/// Row count for a height at 15 units per row, rounding the height up and adding one: 31.2
		/// gives 32 / 15 + 1 = 3.
		/// </summary>
		internal static int GetRowSpanFromHeight(float p)
		{
			int num = (int)Math.Ceiling(p) / 15 + 1;
			if (num == 0)
			{
				num = 1;
			}
			return num;
		}
		/// <summary>
		/// Column count for a width at 50 units per column: 120 gives 120 / 50 + 1 = 3.
		/// </summary>
		internal static int GetColSpanFromWidth(float p)
		{
			int num = (int)Math.Ceiling(p) / 50 + 1;
			if (num == 0)
			{
				num = 1;
			}
			return num;
		}
		/// <summary>
		/// Left edge of a 1-based column at 50 units per column, so column 3 starts at 100; the row
		/// version below uses 15, so row 3 starts at 30.
		/// </summary>
		internal static float GetLeftPixelFromColNum(int c)
		{
			return (c - 1) * 50;
		}
		internal static float GetTopPixelFromRowNum(int r)
		{
			return (r - 1) * 15;
		}
		/// <summary>
		/// Trims the name, removes : \ / ? * [ ] ! and spaces, then cuts it to Excel's 31-character
		/// limit, so "Q1 Sales/West" becomes Q1SalesWest. Input made only of removed characters
		/// gives an empty string.
		/// </summary>
		public static string GenerateExcelSheetName(string name)
		{
			name = name.Trim();
			name = Regex.Replace(name, "[:\\\\/?*\\[\\]! ]", "");
			if (name.Length > 31)
			{
				name = name.Substring(0, 31);
			}
			return name;
		}
		/// <summary>
		/// Builds a culture from the connector's locale with underscores turned into hyphens, so
		/// en_US becomes en-US.
		/// </summary>
		internal static CultureInfo GetCurrentSmartViewCulture(PELMELIOServiceManager _PELMELIOSvsManager)
		{
			ISVConnector iSVConnector = new SVConnectorClass();
			return new CultureInfo(iSVConnector.descriptor.Locale.Replace("_", "-"));
		}

		/// <summary>
		/// Only Excel's cursor is changed; other hosts are left as they are.
		/// </summary>
		internal static void SetWaitCursor(object officeApp, bool bWait)
		{
			if (officeApp is Microsoft.Office.Interop.Excel.Application)
			{
				Microsoft.Office.Interop.Excel.Application app = (Microsoft.Office.Interop.Excel.Application)officeApp;
				if (bWait)
				{
					app.Cursor = XlMousePointer.xlWait;
					return;
				}
				app.Cursor = XlMousePointer.xlDefault;
			}
		}
		/// <summary>
		/// Collects the pictures on the sheet whose alternative text starts with OAC, the marker
		/// GenerateImagesInExcel writes; other shapes are skipped.
		/// </summary>
		internal static List<Microsoft.Office.Interop.Excel.Shape> GetOACImages(Microsoft.Office.Interop.Excel.Worksheet activeSheet)
		{
			List<Microsoft.Office.Interop.Excel.Shape> list = new List<Microsoft.Office.Interop.Excel.Shape>();
			foreach (Microsoft.Office.Interop.Excel.Shape shape in activeSheet.Shapes)
			{
				if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPicture)
				{
					continue;
				}
				if (shape.AlternativeText.StartsWith("OAC"))
				{
					list.Add(shape);
				}
			}
			return list;
		}
		/// <summary>
		/// PowerPoint variant: every shape type is checked, matching on alternative text as
		/// GenerateImagesInPPT writes it.
		/// </summary>
		internal static List<Microsoft.Office.Interop.PowerPoint.Shape> GetOACImagesInPPT(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
		{
			List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
			{
				if (shape.AlternativeText.StartsWith("OAC"))
				{
					list.Add(shape);
				}
			}
			return list;
		}
		/// <summary>
		/// Word variant: matches content controls by Tag, which GenerateImagesInWord sets.
		/// </summary>
		internal static List<Microsoft.Office.Interop.Word.ContentControl> GetOACImagesInWord(Microsoft.Office.Interop.Word._Application oWord)
		{
			List<Microsoft.Office.Interop.Word.ContentControl> list = new List<Microsoft.Office.Interop.Word.ContentControl>();
			foreach (Microsoft.Office.Interop.Word.ContentControl contentControl in oWord.ActiveDocument.ContentControls)
			{
				if (contentControl.Tag.StartsWith("OAC"))
				{
					list.Add(contentControl);
				}
			}
			return list;
		}
		/// <summary>
		/// With no content control, a new picture control is created and tagged "OAC|" plus the
		/// export path, and the image is added to it. An existing control has its pictures
		/// replaced with the new image.
		/// </summary>
		internal static void GenerateImagesInWord(string exportURLPart, object officeApp, Microsoft.Office.Interop.Word.Document wd, Microsoft.Office.Interop.Word.ContentControl cc = null)
		{
			SetWaitCursor(officeApp, true);
			string canvasId;
			// The export and download finish before any content control is touched, and the
			// document changes only if the image file exists.
			string text = GenerateImagesForRefresh(exportURLPart, out canvasId);
			SetWaitCursor(officeApp, true);
			if (File.Exists(text))
			{
				if (cc == null)
				{
					Microsoft.Office.Interop.Word.ContentControls contentControls = wd.ContentControls;
					Microsoft.Office.Interop.Word.WdContentControlType type = Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlPicture;
					object missing = Type.Missing;
					cc = (contentControls.Add(type, ref missing));
					cc.LockContentControl = false;
					cc.LockContents = false;
					// The canvas id goes into the title and the export path into the tag, which
					// GetOACImagesInWord matches later.
					cc.Title = canvasId;
					cc.Tag = "OAC|" + exportURLPart;
					object missing2 = Type.Missing;
					object missing3 = Type.Missing;
					cc.Range.InlineShapes.AddPicture(text, ref missing, ref missing2, ref missing3);
				}
				else
				{
					// Deleting from the highest index down keeps the lower indexes valid while
					// shapes are removed.
					for (int num = cc.Range.InlineShapes.Count; num > 0; num--)
					{
						cc.Range.InlineShapes[num].Delete();
					}
					Microsoft.Office.Interop.Word.InlineShapes inlineShapes = cc.Range.InlineShapes;
					string fileName = text;
					object missing = Type.Missing;
					object missing2 = Type.Missing;
					object missing3 = Type.Missing;
					inlineShapes.AddPicture(fileName, ref missing, ref missing2, ref missing3);
				}
			}
		}
		/// <summary>
		/// Adds the exported image as an embedded picture (not linked, saved with the file) at 50,
		/// 50 with size 800 by 400, and marks its alternative text with OAC| plus the export path
		/// so that GetOACImagesInPPT finds it on refresh.
		/// </summary>
		internal static void GenerateImagesInPPT(string exportURLPart, Microsoft.Office.Interop.PowerPoint.Slide slide, object officeApp, Microsoft.Office.Interop.PowerPoint.Presentation presentation)
		{
			SetWaitCursor(officeApp, true);
			string canvasId;
			string text = GenerateImagesForRefresh(exportURLPart, out canvasId);
			SetWaitCursor(officeApp, false);
			if (File.Exists(text))
			{
				Microsoft.Office.Interop.PowerPoint.Shape item = slide.Shapes.AddPicture(text, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 50f, 50f, 800f, 400f);
				item.AlternativeText = "OAC|" + exportURLPart;
			}
		}
		/// <summary>
		/// Excel counterpart of GenerateImagesInPPT, with the same placement and marker.
		/// </summary>
		internal static void GenerateImagesInExcel(string exportURLPart, object officeApp, Microsoft.Office.Interop.Excel.Worksheet ws)
		{
			SetWaitCursor(officeApp, true);
			string canvasId;
			string text = GenerateImagesForRefresh(exportURLPart, out canvasId);
			SetWaitCursor(officeApp, false);
			if (File.Exists(text))
			{
				Microsoft.Office.Interop.Excel.Shape item = ws.Shapes.AddPicture(text, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 50f, 50f, 800f, 400f);
				item.AlternativeText = "OAC|" + exportURLPart;
			}
		}
		/// <summary>
		/// Exports one workbook canvas as a PNG and returns the file path. The URL part must
		/// contain a workbooks/{id}/exports/{id} path; for .../workbooks/W1/exports/C7 the workbook
		/// id is W1 and the canvas id is C7, and without a match both stay empty. The export, poll
		/// and download run synchronously by blocking on their tasks.
		/// </summary>
		private static string GenerateImagesForRefresh(string exportURLPart, out string canvasId)
		{
			string empty = string.Empty;
			canvasId = string.Empty;
			string pattern = "/api/dv/catalog/workbooks/([^/]+)/exports/([^/]+)";
			Match match = Regex.Match(exportURLPart, pattern);
			if (match.Success && match.Groups.Count == 3)
			{
				empty = match.Groups[1].Value;
				canvasId = match.Groups[2].Value;
			}
			string path = CreateDirectory(empty);
			// The export is created with this base path and no extension. The downloaded image is
			// then written to the same base path plus "." and the output format, for example
			// {temp folder}\{workbookId}/{canvasId}.png.
			string text = path + "/" + canvasId;
			string outputFormat = "png";
			string workRequestId = JsonConvert.DeserializeObject<OACExportResponse>(OACCatalogHelper.CreateExport(empty, canvasId, text, outputFormat).Result).getWorkRequestId();
			// The download is tried once polling ends, whatever the final status, and the path is
			// returned either way; callers check File.Exists before using it.
			PollForStatus(workRequestId);
			string imagePath = text + "." + outputFormat;
			OACCatalogHelper.GetImage(empty, workRequestId, imagePath).Wait();
			return imagePath;
		}
		internal static string CreateDirectory(string workbookId)
		{
			// The folder is under the temp folder, one per workbook id. Creation errors are
			// swallowed and the path is returned anyway.
			string text = Path.Combine(Path.GetTempPath(), workbookId);
			try
			{
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				return text;
			}
			catch
			{
				return text;
			}
		}
		/// <summary>
		/// Writes the message to Excel's status bar; the Word version below does the same for Word.
		/// </summary>
		internal static void ShowStatus(string message, Microsoft.Office.Interop.Excel._Application excelApp)
		{
			excelApp.StatusBar = message;
		}
		internal static void ShowStatusInWord(string message, Microsoft.Office.Interop.Word._Application wordApp)
		{
			wordApp.StatusBar = message;
		}
		internal static bool PollForStatus(string workRequestId)
		{
			string text = null;
			// Loops until the service reports a status that ends the request: "SUCCEEDED",
			// "FAILED", "CANCELED", or an empty or missing one. Until then it polls every five
			// seconds on the calling thread.
			while (text == null || (text != "" && text != "SUCCEEDED" && text != "FAILED" && text != "CANCELED"))
			{
				OACWorkRequestStatus oACWorkRequestStatus = JsonConvert.DeserializeObject<OACWorkRequestStatus>(OACCatalogHelper.CheckStatus(workRequestId).Result);
				text = oACWorkRequestStatus.status ?? "";
				Convert.ToInt32(oACWorkRequestStatus.percentComplete);
				// The sleep follows every check, including the last, so even a first-try success
				// returns only after five seconds.
				System.Threading.Thread.Sleep(5000);
			}
			// Any ending status other than SUCCEEDED, including an empty one, shows a message box
			// and returns false.
			if (text != "SUCCEEDED")
			{
				System.Windows.Forms.MessageBox.Show("Request failed : " + text);
			}
			return text == "SUCCEEDED";
		}
		/// <summary>
		/// Removes the text between /exports/ and the next '|', along with that '|', so
		/// .../exports/abc|C7 becomes .../exports/C7.
		/// </summary>
		internal static string RemoveWorkRequestId(string resourceURI)
		{
			string pattern = "(/exports/)[^|]+\\|";
			return Regex.Replace(resourceURI, pattern, "$1");
		}
	}
}
