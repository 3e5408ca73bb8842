/*
 * Draws a report title block in the active Excel sheet, PowerPoint slide or Word document, made of
 * an optional logo, title, report name, subtitle, date line and a "?" help link. Text comes from a
 * title view data model, either passed in or fetched from the server by report path and view name.
 * Formats, the help link and the include-name option come from the report's metadata definition,
 * found by matching the view name. Insert refreshes these fields, picks the host application,
 * places the logo first and stacks the text lines to its right, then groups the shapes and applies
 * the view-level format to the group. All state lives in the m-fields, so a populate step must run
 * before rendering or nothing is drawn.
 */
using PELMELIO.Common;
using PELMELIO.Utils;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.text;
using oracle.bi.ui.cs.svs.model;

namespace PELMELIO.BIPlusObjects;

/// <summary>
/// Holds title text and formats in fields between a populate step and a render step. The three
/// constructors differ in how the report definition is found and in whether a data model is applied
/// at once.
/// </summary>
internal class BITitleView : BIViewBase
{
	/// <summary>
	/// Metadata type used to parse definition XML in the constructors, and, through ToString, the
	/// Type of the report node in the data-model request.
	/// </summary>
	private const MetadataObjDefn__Type ReportObjectType = (MetadataObjDefn__Type)34;

	/// <summary>
	/// Type string for the child view node in the data-model request tree.
	/// </summary>
	private const MetadataObjDefn__Type ViewObjectType = (MetadataObjDefn__Type)1;

	private string mTitle;

	private string mSubTitle;

	/// <summary>
	/// Last path segment of the report path. It is drawn with the title format and is set only when
	/// the view definition includes the name.
	/// </summary>
	private string mReportName;

	private string mHelpURL;

	/// <summary>
	/// Either a logo location taken from the definition or data model, or the path of a temp file
	/// holding logo bytes. The AddLogo methods pass it to AddPicture.
	/// </summary>
	private string mLogoURL;

	/// <summary>
	/// Text of the date line, taken from the data model or built from the current clock in
	/// PopulateWithModels.
	/// </summary>
	private string mFormatDateTime;

	/// <summary>
	/// Format for the title line, and also for the report-name line.
	/// </summary>
	private FormatSpec mTitleFormat;

	private FormatSpec mSubTitleFormat;

	private FormatSpec mTimeFormat;

	/// <summary>
	/// Format applied to the grouped shape, not to any single line.
	/// </summary>
	private FormatSpec mTitleViewFormat;

	/// <summary>
	/// Report metadata definition. It stays null when there is no definition XML and no report
	/// path, and then every metadata-driven format, help link and report name is skipped.
	/// </summary>
	private IMetadataObjDefn mdDefn;

	/// <summary>
	/// Reads the query connection after the base constructor has run. A null or empty report path
	/// leaves mdDefn null.
	/// </summary>
	public BITitleView(PELMELIOServiceManager oProvider, string reportpath, string viewname)
		: base(oProvider, reportpath, viewname, PELMELIO.Common.ViewType.Title, RenderFormat.Default)
	{
		MetadataSvsOpts opts = new MetadataSvsOpts();
		if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != string.Empty)
		{
			mdDefn = oProvider.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, opts, false);
		}
	}

	/// <summary>
	/// Sets the service manager and connection itself. Copy-from-Answers connections parse the
	/// definition XML carried on the connection, and any other source loads the definition by
	/// report path.
	/// </summary>
	public BITitleView(PELMELIOServiceManager oProvider, QueryConnection qc)
	{
		PELMELIOSvsMgr = oProvider;
		PELMELIOQueryConnection = qc;
		MetadataSvsOpts opts = new MetadataSvsOpts();
		if (qc.ImportSource == ViewImportSource.CopyFromAnswers)
		{
			mdDefn = PELMELIOSvsMgr.GetMetadataObjDefn(ReportObjectType, qc.DefnXML, opts, false);
		}
		else if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != string.Empty)
		{
			mdDefn = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, opts, false);
		}
	}

	public BITitleView(PELMELIOServiceManager oProvider, QueryConnection qc, TitleViewDataModel tdm)
	{
		PELMELIOSvsMgr = oProvider;
		PELMELIOQueryConnection = qc;
		MetadataSvsOpts opts = new MetadataSvsOpts();
		if (qc.ImportSource == ViewImportSource.CopyFromAnswers)
		{
			mdDefn = PELMELIOSvsMgr.GetMetadataObjDefn(ReportObjectType, qc.DefnXML, opts, false);
		}
		else if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != string.Empty)
		{
			mdDefn = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, opts, false);
		}
		// Runs after mdDefn is set, because PopulateWithModels reads the definition for formats,
		// help link and report name.
		PopulateWithModels(tdm);
	}

	/// <summary>
	/// Renders the block in a fixed 250 by 50 box. It returns the grouped or single shape, or null
	/// when nothing was drawn or the host is none of the three applications.
	/// </summary>
	public object Insert()
	{
		ISVConnection2 sVConn = PELMELIOExtension.Provider.GetSVConn2(PELMELIOQueryConnection.ConnectionContext);
		ISVConnOffice2 sVConnOffice = new SVConnOfficeClass();
		sVConnOffice.GetOfficeApplication();
		object obj = null;
		// With a report path, the fields are refreshed from the server before drawing. Without
		// one, the values set earlier by PopulateWithModels are drawn.
		if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != string.Empty)
		{
			PopulateTitleView(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName);
		}
		FormatText();
		float top = 1f;
		float left = 1f;
		float width = 250f;
		float height = 50f;
		switch (PELMELIOExtension.OfficeInfo.OfficeApplicationType)
		{
		case OfficeApplications.Excel:
		{
			Microsoft.Office.Interop.Excel.Application app = (Microsoft.Office.Interop.Excel.Application)sVConnOffice.GetOfficeApplication();
			Worksheet activeSheet = (Worksheet)app.ActiveSheet;
			// Excel anchors the block at the active cell's pixel position, while PowerPoint and
			// Word keep the fixed 1,1 origin.
			top = Utility.GetTopPixelFromRowNum(app.ActiveCell.Row);
			left = Utility.GetLeftPixelFromColNum(app.ActiveCell.Column);
			return RenderTitleExcel(activeSheet, left, top, width, height);
		}
		case OfficeApplications.Powerpoint:
		{
			_ = (Microsoft.Office.Interop.PowerPoint.Application)sVConnOffice.GetOfficeApplication();
			Slide activeSlide = Utility.GetActivePPTSlide(sVConnOffice);
			return RenderTitlePowerPoint(activeSlide, left, top, width, height);
		}
		case OfficeApplications.Word:
		{
			Microsoft.Office.Interop.Word.Document activeDocument = ((Microsoft.Office.Interop.Word.Application)sVConnOffice.GetOfficeApplication()).ActiveDocument;
			Microsoft.Office.Interop.Word.Shape shape = RenderTitleWord(activeDocument, left, top, width, height);
			// A null Word result falls through to return null.
			if (shape != null)
			{
				return shape;
			}
			break;
		}
		}
		return obj;
	}

	/// <summary>
	/// Renders the same way as Insert() but also reports where the block landed. A null location is
	/// replaced by a 1,1 origin with a 250 by 50 size, and that default is returned if no shape is
	/// drawn.
	/// </summary>
	public override ViewLocation Insert(ViewLocation ViewLocationObj)
	{
		ISVConnection2 sVConn = PELMELIOExtension.Provider.GetSVConn2(PELMELIOQueryConnection.ConnectionContext);
		ISVConnOffice2 sVConnOffice = new SVConnOfficeClass();
		object officeApplication = sVConnOffice.GetOfficeApplication();
		if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != string.Empty)
		{
			PopulateTitleView(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName);
		}
		FormatText();
		// The given Top and Left place PowerPoint and Word blocks. Excel replaces them with the
		// active cell position below.
		float top = ((ViewLocationObj != null) ? ((float)ViewLocationObj.Top) : 1f);
		float left = ((ViewLocationObj != null) ? ((float)ViewLocationObj.Left) : 1f);
		float width = 250f;
		float height = 50f;
		if (ViewLocationObj == null)
		{
			ViewLocationObj = new ViewLocation();
			ViewLocationObj.Left = Convert.ToInt32(left);
			ViewLocationObj.Top = Convert.ToInt32(top);
			ViewLocationObj.Height = Convert.ToInt32(height);
			ViewLocationObj.Width = Convert.ToInt32(width);
		}
		switch (PELMELIOExtension.OfficeInfo.OfficeApplicationType)
		{
		case OfficeApplications.Excel:
		{
			Microsoft.Office.Interop.Excel.Application app = (Microsoft.Office.Interop.Excel.Application)sVConnOffice.GetOfficeApplication();
			Worksheet activeSheet = (Worksheet)app.ActiveSheet;
			top = Utility.GetTopPixelFromRowNum(app.ActiveCell.Row);
			left = Utility.GetLeftPixelFromColNum(app.ActiveCell.Column);
			Microsoft.Office.Interop.Excel.Shape shape = RenderTitleExcel(activeSheet, left, top, width, height);
			if (shape != null)
			{
				// Convert.ToInt32 rounds to the nearest whole number with halves going to even, so
				// a Left of 12.5 stores 12 and 13.5 stores 14.
				ViewLocationObj.Left = Convert.ToInt32(shape.Left);
				ViewLocationObj.Top = Convert.ToInt32(shape.Top);
				ViewLocationObj.Height = Convert.ToInt32(shape.Height);
				ViewLocationObj.Width = Convert.ToInt32(shape.Width);
			}
			break;
		}
		case OfficeApplications.Powerpoint:
		{
			_ = (Microsoft.Office.Interop.PowerPoint.Application)sVConnOffice.GetOfficeApplication();
			Slide activeSlide = Utility.GetActivePPTSlide(sVConnOffice);
			Microsoft.Office.Interop.PowerPoint.Shape shape = RenderTitlePowerPoint(activeSlide, left, top, width, height);
			if (shape != null)
			{
				ViewLocationObj.Left = Convert.ToInt32(shape.Left);
				ViewLocationObj.Top = Convert.ToInt32(shape.Top);
				ViewLocationObj.Height = Convert.ToInt32(shape.Height);
				ViewLocationObj.Width = Convert.ToInt32(shape.Width);
			}
			break;
		}
		case OfficeApplications.Word:
		{
			Microsoft.Office.Interop.Word.Document activeDocument = ((Microsoft.Office.Interop.Word.Application)sVConnOffice.GetOfficeApplication()).ActiveDocument;
			Microsoft.Office.Interop.Word.Shape shape = RenderTitleWord(activeDocument, left, top, width, height);
			if (shape != null)
			{
				// If reading the Word shape's geometry throws, the location keeps the values it
				// already held.
				try
				{
					ViewLocationObj.Left = Convert.ToInt32(shape.Left);
					ViewLocationObj.Top = Convert.ToInt32(shape.Top);
					ViewLocationObj.Height = Convert.ToInt32(shape.Height);
					ViewLocationObj.Width = Convert.ToInt32(shape.Width);
				}
				catch
				{
				}
			}
			break;
		}
		}
		return ViewLocationObj;
	}

	/// <summary>
	/// Stacks the text lines at one left edge, each starting at the bottom of the one before. The
	/// date line does not move top, so the help box is placed on the same row as the date line.
	/// </summary>
	private Microsoft.Office.Interop.Word.Shape RenderTitleWord(Microsoft.Office.Interop.Word.Document oDoc, float left, float top, float width, float height)
	{
		List<object> list = new List<object>();
		Microsoft.Office.Interop.Word.Shape shape = null;
		Microsoft.Office.Interop.Word.Shape helpShape = null;
		// A logo shifts every text line to its right. Unlike the Excel and PowerPoint versions,
		// the logo is not taken as the result, so a block with only a logo returns null.
		Microsoft.Office.Interop.Word.Shape logoShape = AddLogo(oDoc, left, top, width, height);
		if (logoShape != null)
		{
			// Example: with left 1 and a logo 250 wide, the text lines start at 251.
			left = logoShape.Left + logoShape.Width;
			list.Add(logoShape.Name);
		}
		Microsoft.Office.Interop.Word.Shape titleShape = null;
		if (mTitle != null && mTitle != string.Empty)
		{
			titleShape = AddTitleLine(oDoc, mTitle, mTitleFormat, left, top, width, height);
			list.Add(titleShape.Name);
			// Example: a title at top 1 that autosizes to height 20 puts the next line at top 21.
			top = titleShape.Top + titleShape.Height;
			shape = titleShape;
		}
		if (mReportName != null && mReportName != string.Empty)
		{
			Microsoft.Office.Interop.Word.Shape reportNameShape = AddTitleLine(oDoc, mReportName, mTitleFormat, left, top, width, height);
			list.Add(reportNameShape.Name);
			top = reportNameShape.Top + reportNameShape.Height;
			shape = reportNameShape;
		}
		if (mSubTitle != null && mSubTitle != string.Empty)
		{
			Microsoft.Office.Interop.Word.Shape subTitleShape = AddTitleLine(oDoc, mSubTitle, mSubTitleFormat, left, top, width, height);
			list.Add(subTitleShape.Name);
			top = subTitleShape.Top + subTitleShape.Height;
			shape = subTitleShape;
		}
		if (mFormatDateTime != null && mFormatDateTime != string.Empty)
		{
			Microsoft.Office.Interop.Word.Shape timeShape = AddTitleLine(oDoc, mFormatDateTime, mTimeFormat, left, top, width, height);
			list.Add(timeShape.Name);
			shape = timeShape;
		}
		if (mHelpURL != null && mHelpURL != string.Empty)
		{
			try
			{
				// The help "?" box is anchored to the right edge of the title box, so it needs a
				// title shape. Without a title, titleShape is null and the exception is swallowed,
				// which means no help link is added.
				float left2 = titleShape.Left + titleShape.Width;
				helpShape = oDoc.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left2, top, 10f, height);
				helpShape.TextFrame2.TextRange.Text = "?";
				helpShape.Hyperlink.Address = mHelpURL;
				shape = helpShape;
			}
			catch (Exception)
			{
			}
			if (helpShape != null)
			{
				list.Add(helpShape.Name);
			}
		}
		// Two or more shapes are grouped, and a single shape is returned as is. The group result
		// replaces the last-drawn shape and is null when grouping fails.
		if (list.Count > 1)
		{
			return groupObjects(list, oDoc);
		}
		return shape;
	}

	/// <summary>
	/// Uses the same stacking as the Word version. Excel text boxes are not autosized in
	/// AddTitleLine, so each line keeps its 50-point height and the lines land at top 1, 51, 101
	/// and so on.
	/// </summary>
	private Microsoft.Office.Interop.Excel.Shape RenderTitleExcel(Worksheet oSheet, float left, float top, float width, float height)
	{
		List<object> list = new List<object>();
		Microsoft.Office.Interop.Excel.Shape shape = null;
		Microsoft.Office.Interop.Excel.Shape helpShape = null;
		Microsoft.Office.Interop.Excel.Shape logoShape = AddLogo(oSheet, left, top, width, height);
		if (logoShape != null)
		{
			left = logoShape.Left + logoShape.Width;
			list.Add(logoShape.Name);
			shape = logoShape;
		}
		Microsoft.Office.Interop.Excel.Shape titleShape = null;
		if (mTitle != null && mTitle != string.Empty)
		{
			titleShape = AddTitleLine(oSheet, mTitle, mTitleFormat, left, top, width, height);
			list.Add(titleShape.Name);
			top = titleShape.Top + titleShape.Height;
			shape = titleShape;
		}
		if (mReportName != null && mReportName != string.Empty)
		{
			Microsoft.Office.Interop.Excel.Shape reportNameShape = AddTitleLine(oSheet, mReportName, mTitleFormat, left, top, width, height);
			list.Add(reportNameShape.Name);
			top = reportNameShape.Top + reportNameShape.Height;
			shape = reportNameShape;
		}
		if (mSubTitle != null && mSubTitle != string.Empty)
		{
			Microsoft.Office.Interop.Excel.Shape subTitleShape = AddTitleLine(oSheet, mSubTitle, mSubTitleFormat, left, top, width, height);
			list.Add(subTitleShape.Name);
			top = subTitleShape.Top + subTitleShape.Height;
			shape = subTitleShape;
		}
		if (mFormatDateTime != null && mFormatDateTime != string.Empty)
		{
			Microsoft.Office.Interop.Excel.Shape timeShape = AddTitleLine(oSheet, mFormatDateTime, mTimeFormat, left, top, width, height);
			list.Add(timeShape.Name);
			shape = timeShape;
		}
		if (mHelpURL != null && mHelpURL != string.Empty)
		{
			try
			{
				// The help "?" box sits at the right edge of the title. When there is no title,
				// the null titleShape throws and the catch block leaves the help link off.
				helpShape = oSheet.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, titleShape.Left + titleShape.Width, top, 10f, height);
				helpShape.TextFrame2.TextRange.Text = "?";
				helpShape.Hyperlink.Address = mHelpURL;
				shape = helpShape;
			}
			catch (Exception)
			{
			}
			if (helpShape != null)
			{
				list.Add(helpShape.Name);
			}
		}
		if (list.Count > 1)
		{
			return groupObjects(list, oSheet);
		}
		return shape;
	}

	/// <summary>
	/// Uses the same stacking as the other versions. The logo keeps PowerPoint's own picture size
	/// because AddLogo passes no width or height.
	/// </summary>
	public Microsoft.Office.Interop.PowerPoint.Shape RenderTitlePowerPoint(Slide oSlide, float left, float top, float width, float height)
	{
		List<object> list = new List<object>();
		Microsoft.Office.Interop.PowerPoint.Shape shape = null;
		Microsoft.Office.Interop.PowerPoint.Shape helpShape = null;
		Microsoft.Office.Interop.PowerPoint.Shape logoShape = AddLogo(oSlide, left, top);
		if (logoShape != null)
		{
			left = logoShape.Left + logoShape.Width;
			list.Add(logoShape.Name);
			shape = logoShape;
		}
		Microsoft.Office.Interop.PowerPoint.Shape titleShape = null;
		if (mTitle != null && mTitle != string.Empty)
		{
			titleShape = AddTitleLine(oSlide, mTitle, mTitleFormat, left, top, width, height);
			list.Add(titleShape.Name);
			top = titleShape.Top + titleShape.Height;
			shape = titleShape;
		}
		if (mReportName != null && mReportName != string.Empty)
		{
			Microsoft.Office.Interop.PowerPoint.Shape reportNameShape = AddTitleLine(oSlide, mReportName, mTitleFormat, left, top, width, height);
			list.Add(reportNameShape.Name);
			top = reportNameShape.Top + reportNameShape.Height;
			shape = reportNameShape;
		}
		if (mSubTitle != null && mSubTitle != string.Empty)
		{
			Microsoft.Office.Interop.PowerPoint.Shape subTitleShape = AddTitleLine(oSlide, mSubTitle, mSubTitleFormat, left, top, width, height);
			list.Add(subTitleShape.Name);
			top = subTitleShape.Top + subTitleShape.Height;
			shape = subTitleShape;
		}
		if (mFormatDateTime != null && mFormatDateTime != string.Empty)
		{
			Microsoft.Office.Interop.PowerPoint.Shape timeShape = AddTitleLine(oSlide, mFormatDateTime, mTimeFormat, left, top, width, height);
			list.Add(timeShape.Name);
			shape = timeShape;
		}
		if (mHelpURL != null && mHelpURL != string.Empty && titleShape != null)
		{
			// Unlike Excel and Word, this call is not wrapped in a try block. A help URL with no
			// title is therefore skipped by the check above.
			helpShape = oSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, titleShape.Left + titleShape.Width, top, 10f, height);
			helpShape.TextFrame.TextRange.Text = "?";
			helpShape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
			// The link is set through the mouse-click action, and the URL is also stored as the
			// shape's alternative text.
			helpShape.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address = mHelpURL;
			helpShape.AlternativeText = mHelpURL;
			list.Add(helpShape.Name);
			shape = helpShape;
		}
		if (list.Count > 1)
		{
			return groupObjects(list, oSlide);
		}
		return shape;
	}

	/// <summary>
	/// Finds the shapes by name, groups them and applies the view format. If Group throws, the
	/// first name is dropped and the rest are grouped again. That name is the logo when one was
	/// drawn, otherwise the title. A second failure returns null, and the caller's list loses that
	/// first entry.
	/// </summary>
	private Microsoft.Office.Interop.PowerPoint.Shape groupObjects(List<object> shapeList, Slide oSlide)
	{
		object[] array = shapeList.ToArray();
		Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = oSlide.Shapes.Range(array);
		Microsoft.Office.Interop.PowerPoint.Shape shape = null;
		try
		{
			// A range of fewer than two shapes is not grouped, so the result stays null.
			if (shapeRange.Count >= 2)
			{
				shape = shapeRange.Group();
				ApplyFormat(shape, mTitleViewFormat);
			}
		}
		catch
		{
			// Retry without the first shape. If only one name remains, the count check leaves the
			// result null.
			shapeList.RemoveAt(0);
			array = shapeList.ToArray();
			shapeRange = oSlide.Shapes.Range(array);
			shape = null;
			try
			{
				if (shapeRange.Count >= 2)
				{
					shape = shapeRange.Group();
					ApplyFormat(shape, mTitleViewFormat);
				}
			}
			catch
			{
			}
		}
		return shape;
	}

	/// <summary>
	/// Groups the Excel title shapes by name. It returns null when fewer than two shapes resolve or
	/// when grouping throws.
	/// </summary>
	private Microsoft.Office.Interop.Excel.Shape groupObjects(List<object> shapeList, Worksheet oSheet)
	{
		// Unlike the PowerPoint version, there is no retry without the first shape.
		Microsoft.Office.Interop.Excel.ShapeRange shapeRange = oSheet.Shapes.Range[shapeList.ToArray()];
		Microsoft.Office.Interop.Excel.Shape result = null;
		if (shapeRange.Count >= 2)
		{
			try
			{
				result = shapeRange.Group();
				ApplyFormat(result, mTitleViewFormat);
			}
			catch
			{
			}
		}
		return result;
	}

	private Microsoft.Office.Interop.Word.Shape groupObjects(List<object> shapeList, Microsoft.Office.Interop.Word.Document oDoc)
	{
		// Word's Range takes the name array boxed as an object and passed by ref.
		object source = shapeList.ToArray();
		Microsoft.Office.Interop.Word.ShapeRange shapeRange = oDoc.Shapes.Range(ref source);
		Microsoft.Office.Interop.Word.Shape result = null;
		if (shapeRange.Count >= 2)
		{
			try
			{
				result = shapeRange.Group();
				ApplyFormat(result, mTitleViewFormat);
			}
			catch
			{
			}
		}
		return result;
	}

	/// <summary>
	/// Returns null for null or empty text, which the callers already filter out. Autosizing makes
	/// Height follow the text, and the caller uses that height to place the next line.
	/// </summary>
	private Microsoft.Office.Interop.PowerPoint.Shape AddTitleLine(Slide oSlide, string text, FormatSpec format, float left, float top, float width, float height)
	{
		Microsoft.Office.Interop.PowerPoint.Shape shape = null;
		if (text != null && text != string.Empty)
		{
			shape = oSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, top, width, height);
			shape.TextFrame.TextRange.Text = text;
			shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
			ApplyFormat(shape, format);
		}
		return shape;
	}

	/// <summary>
	/// TextFrame2 is used here for the text, matching what the Excel ApplyFormat writes to.
	/// </summary>
	private Microsoft.Office.Interop.Excel.Shape AddTitleLine(Worksheet oSheet, string text, FormatSpec format, float left, float top, float width, float height)
	{
		Microsoft.Office.Interop.Excel.Shape shape = null;
		if (text != null && text != string.Empty)
		{
			shape = oSheet.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, top, width, height);
			shape.TextFrame2.TextRange.Text = text;
			ApplyFormat(shape, format);
		}
		return shape;
	}

	/// <summary>
	/// Word's TextFrame.AutoSize is an int, so the PowerPoint enum value is cast to it.
	/// </summary>
	private Microsoft.Office.Interop.Word.Shape AddTitleLine(Microsoft.Office.Interop.Word.Document oDoc, string text, FormatSpec format, float left, float top, float width, float height)
	{
		Microsoft.Office.Interop.Word.Shape shape = null;
		if (text != null && text != string.Empty)
		{
			shape = oDoc.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, top, width, height);
			shape.TextFrame.TextRange.Text = text;
			shape.TextFrame.AutoSize = (int)PpAutoSize.ppAutoSizeShapeToFitText;
			ApplyFormat(shape, format);
		}
		return shape;
	}

	/// <summary>
	/// Inserts the logo as a linked picture that is also saved with the file. Any failure, such as
	/// a path that cannot be loaded, returns null and the block is drawn without a logo.
	/// </summary>
	private Microsoft.Office.Interop.PowerPoint.Shape AddLogo(Slide oSlide, float left, float top)
	{
		try
		{
			Microsoft.Office.Interop.PowerPoint.Shape shape = null;
			if (mLogoURL != null && mLogoURL != string.Empty)
			{
				shape = oSlide.Shapes.AddPicture(mLogoURL, MsoTriState.msoCTrue, MsoTriState.msoCTrue, left, top);
				// The GUID name gives the picture a name that the by-name Range lookup in
				// groupObjects can match.
				shape.Name = Guid.NewGuid().ToString();
			}
			return shape;
		}
		catch
		{
			return null;
		}
	}

	private Microsoft.Office.Interop.Excel.Shape AddLogo(Worksheet oSheet, float left, float top, float width, float height)
	{
		try
		{
			Microsoft.Office.Interop.Excel.Shape shape = null;
			if (mLogoURL != null && mLogoURL != string.Empty)
			{
				// Excel and Word logos take the full 250 by 50 box passed by the caller.
				shape = oSheet.Shapes.AddPicture(mLogoURL, MsoTriState.msoCTrue, MsoTriState.msoCTrue, left, top, width, height);
				shape.Name = Guid.NewGuid().ToString();
			}
			return shape;
		}
		catch
		{
			return null;
		}
	}

	private Microsoft.Office.Interop.Word.Shape AddLogo(Microsoft.Office.Interop.Word.Document oDoc, float left, float top, float width, float height)
	{
		try
		{
			Microsoft.Office.Interop.Word.Shape shape = null;
			if (mLogoURL != null && mLogoURL != string.Empty)
			{
				shape = oDoc.Shapes.AddPicture(mLogoURL, MsoTriState.msoCTrue, MsoTriState.msoCTrue, left, top, width, height);
				shape.Name = Guid.NewGuid().ToString();
			}
			return shape;
		}
		catch
		{
			return null;
		}
	}

	private void ApplyFormat(Microsoft.Office.Interop.PowerPoint.Shape TextBox, FormatSpec textFormat)
	{
		if (textFormat == null)
		{
			return;
		}
		try
		{
			if (textFormat.Font != null)
			{
				if (textFormat.Font.Size != null)
				{
					TextBox.TextFrame.TextRange.Font.Size = (float)Convert.ToDouble(textFormat.Font.Size);
				}
				if (textFormat.Font.Color != null)
				{
					int colorRGBValue = GetColorRGBValue(textFormat.Font.Color.Value);
					TextBox.TextFrame.TextRange.Font.Color.RGB = colorRGBValue;
				}
				if (textFormat.Font.Family != null)
				{
					TextBox.TextFrame.TextRange.Font.Name = textFormat.Font.Family;
				}
				Font__FontStyle? style = textFormat.Font.Style;
				Font__FontEffects? effects = textFormat.Font.Effects;
				// Style and effects have their own try blocks, so a failure in them still lets
				// fill and border run.
				try
				{
					// Enum.Equals here is object.Equals on the boxed nullable, so a null style
					// matches nothing. BOLDITALIC sets both flags.
					if (Enum.Equals(style, Font__FontStyle.BOLD))
					{
						TextBox.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
					}
					if (Enum.Equals(style, Font__FontStyle.ITALIC))
					{
						TextBox.TextFrame.TextRange.Font.Italic = MsoTriState.msoTrue;
					}
					if (Enum.Equals(style, Font__FontStyle.BOLDITALIC))
					{
						TextBox.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
						TextBox.TextFrame.TextRange.Font.Italic = MsoTriState.msoTrue;
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (Enum.Equals(effects, Font__FontEffects.UNDERLINE))
					{
						TextBox.TextFrame.TextRange.Font.Underline = MsoTriState.msoTrue;
					}
					if (Enum.Equals(effects, Font__FontEffects.STRIKETHROUGH))
					{
						TextBox.TextFrame.TextRange.Font.Underline = MsoTriState.msoTrue;
					}
				}
				catch (Exception)
				{
				}
			}
			// A missing CellProp or background colour throws inside this try and skips only the
			// fill.
			try
			{
				TextBox.Fill.ForeColor.RGB = GetColorRGBValue(textFormat.CellProp.BackgroundColor.Value);
				TextBox.Fill.Visible = MsoTriState.msoTrue;
			}
			catch (Exception)
			{
			}
			// The border is drawn only when the position string is BOTTOM_HORIZ_SHADOW or the
			// position number is 28. A null PositionNumber together with any other string throws,
			// and the outer catch ends the method.
			if (textFormat.Border == null || (!Enum.Equals(textFormat.Border.PositionString, Border__BorderPositionByString.BOTTOM_HORIZ_SHADOW) && textFormat.Border.PositionNumber.Value != 28))
			{
				return;
			}
			Border__BorderStyle? style2 = textFormat.Border.Style;
			if (style2.HasValue)
			{
				switch (style2.GetValueOrDefault())
				{
				case Border__BorderStyle.THIN:
					TextBox.Line.Style = MsoLineStyle.msoLineThinThin;
					break;
				// MEDIUM doubles the current line weight, so a weight of 0.75 becomes 1.5.
				case Border__BorderStyle.MEDIUM:
					TextBox.Line.Style = MsoLineStyle.msoLineThickBetweenThin;
					TextBox.Line.Weight *= 2f;
					break;
				// NONE and THICK both map to a single line. Any other style leaves the line style
				// unchanged.
				case Border__BorderStyle.NONE:
				case Border__BorderStyle.THICK:
					TextBox.Line.Style = MsoLineStyle.msoLineSingle;
					break;
				}
			}
			if (textFormat.Border.Color != null)
			{
				int colorRGBValue2 = GetColorRGBValue(textFormat.Border.Color.Value);
				TextBox.Line.ForeColor.RGB = colorRGBValue2;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Runs the same steps as the PowerPoint version, but through TextFrame2. Font colour goes
	/// through the font fill, underline uses a single-line underline style, and strikethrough sets
	/// StrikeThrough.
	/// </summary>
	private void ApplyFormat(Microsoft.Office.Interop.Excel.Shape TextBox, FormatSpec textFormat)
	{
		if (textFormat == null)
		{
			return;
		}
		try
		{
			if (textFormat.Font != null)
			{
				if (textFormat.Font.Size != null)
				{
					TextBox.TextFrame2.TextRange.Font.Size = (float)Convert.ToDouble(textFormat.Font.Size);
				}
				if (textFormat.Font.Color != null)
				{
					int colorRGBValue = GetColorRGBValue(textFormat.Font.Color.Value);
					TextBox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = colorRGBValue;
				}
				if (textFormat.Font.Family != null)
				{
					TextBox.TextFrame2.TextRange.Font.Name = textFormat.Font.Family;
				}
				Font__FontStyle? style = textFormat.Font.Style;
				Font__FontEffects? effects = textFormat.Font.Effects;
				try
				{
					if (Enum.Equals(style, Font__FontStyle.BOLD))
					{
						TextBox.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
					}
					if (Enum.Equals(style, Font__FontStyle.ITALIC))
					{
						TextBox.TextFrame2.TextRange.Font.Italic = MsoTriState.msoTrue;
					}
					if (Enum.Equals(style, Font__FontStyle.BOLDITALIC))
					{
						TextBox.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
						TextBox.TextFrame2.TextRange.Font.Italic = MsoTriState.msoTrue;
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (Enum.Equals(effects, Font__FontEffects.UNDERLINE))
					{
						TextBox.TextFrame2.TextRange.Font.UnderlineStyle = MsoTextUnderlineType.msoUnderlineSingleLine;
					}
					if (Enum.Equals(effects, Font__FontEffects.STRIKETHROUGH))
					{
						TextBox.TextFrame2.TextRange.Font.StrikeThrough = MsoTriState.msoTrue;
					}
				}
				catch (Exception)
				{
				}
			}
			try
			{
				TextBox.Fill.ForeColor.RGB = GetColorRGBValue(textFormat.CellProp.BackgroundColor.Value);
				TextBox.Fill.Visible = MsoTriState.msoTrue;
			}
			catch (Exception)
			{
			}
			if (textFormat.Border == null || (!Enum.Equals(textFormat.Border.PositionString, Border__BorderPositionByString.BOTTOM_HORIZ_SHADOW) && textFormat.Border.PositionNumber.Value != 28))
			{
				return;
			}
			Border__BorderStyle? style2 = textFormat.Border.Style;
			if (style2.HasValue)
			{
				switch (style2.GetValueOrDefault())
				{
				case Border__BorderStyle.THIN:
					TextBox.Line.Style = MsoLineStyle.msoLineThinThin;
					break;
				case Border__BorderStyle.MEDIUM:
					TextBox.Line.Style = MsoLineStyle.msoLineThickBetweenThin;
					TextBox.Line.Weight *= 2f;
					break;
				case Border__BorderStyle.NONE:
				case Border__BorderStyle.THICK:
					TextBox.Line.Style = MsoLineStyle.msoLineSingle;
					break;
				}
			}
			if (textFormat.Border.Color != null)
			{
				int colorRGBValue2 = GetColorRGBValue(textFormat.Border.Color.Value);
				TextBox.Line.ForeColor.RGB = colorRGBValue2;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Runs the same steps as the other versions. Word font flags are ints with 1 meaning on, and
	/// the font colour is the RGB value cast to WdColor.
	/// </summary>
	private void ApplyFormat(Microsoft.Office.Interop.Word.Shape TextBox, FormatSpec textFormat)
	{
		if (textFormat == null)
		{
			return;
		}
		try
		{
			if (textFormat.Font != null)
			{
				if (textFormat.Font.Size != null)
				{
					TextBox.TextFrame.TextRange.Font.Size = (float)Convert.ToDouble(textFormat.Font.Size);
				}
				if (textFormat.Font.Color != null)
				{
					WdColor color = (WdColor)GetColorRGBValue(textFormat.Font.Color.Value);
					TextBox.TextFrame.TextRange.Font.Color = color;
				}
				if (textFormat.Font.Family != null)
				{
					TextBox.TextFrame.TextRange.Font.Name = textFormat.Font.Family;
				}
				Font__FontStyle? style = textFormat.Font.Style;
				Font__FontEffects? effects = textFormat.Font.Effects;
				try
				{
					if (Enum.Equals(style, Font__FontStyle.BOLD))
					{
						TextBox.TextFrame.TextRange.Font.Bold = 1;
					}
					if (Enum.Equals(style, Font__FontStyle.ITALIC))
					{
						TextBox.TextFrame.TextRange.Font.Italic = 1;
					}
					if (Enum.Equals(style, Font__FontStyle.BOLDITALIC))
					{
						TextBox.TextFrame.TextRange.Font.Bold = 1;
						TextBox.TextFrame.TextRange.Font.Italic = 1;
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (Enum.Equals(effects, Font__FontEffects.UNDERLINE))
					{
						TextBox.TextFrame.TextRange.Font.Underline = WdUnderline.wdUnderlineSingle;
					}
					if (Enum.Equals(effects, Font__FontEffects.STRIKETHROUGH))
					{
						TextBox.TextFrame.TextRange.Font.StrikeThrough = 1;
					}
				}
				catch (Exception)
				{
				}
			}
			try
			{
				TextBox.Fill.ForeColor.RGB = GetColorRGBValue(textFormat.CellProp.BackgroundColor.Value);
				TextBox.Fill.Visible = MsoTriState.msoTrue;
			}
			catch (Exception)
			{
			}
			if (textFormat.Border == null || (!Enum.Equals(textFormat.Border.PositionString, Border__BorderPositionByString.BOTTOM_HORIZ_SHADOW) && textFormat.Border.PositionNumber.Value != 28))
			{
				return;
			}
			Border__BorderStyle? style2 = textFormat.Border.Style;
			if (style2.HasValue)
			{
				switch (style2.GetValueOrDefault())
				{
				case Border__BorderStyle.THIN:
					TextBox.Line.Style = MsoLineStyle.msoLineThinThin;
					break;
				case Border__BorderStyle.MEDIUM:
					TextBox.Line.Style = MsoLineStyle.msoLineThickBetweenThin;
					TextBox.Line.Weight *= 2f;
					break;
				case Border__BorderStyle.NONE:
				case Border__BorderStyle.THICK:
					TextBox.Line.Style = MsoLineStyle.msoLineSingle;
					break;
				}
			}
			if (textFormat.Border.Color != null)
			{
				int colorRGBValue = GetColorRGBValue(textFormat.Border.Color.Value);
				TextBox.Line.ForeColor.RGB = colorRGBValue;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Turns a string of one leading character and six hex digits into the integer colour Office
	/// uses, with red in the lowest byte. The leading character is skipped, not checked. Null or
	/// empty input gives 0, and a shorter string or non-hex digits throw, which the callers' try
	/// blocks catch.
	/// </summary>
	private int GetColorRGBValue(string p)
	{
		int num = 0;
		if (p != null && p != "")
		{
			int red = int.Parse(p.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
			int green = int.Parse(p.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
			int blue = int.Parse(p.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
			// Pure white returns ToWin32(White), which is 0x00FFFFFF with a zero top byte.
			if (red == 255 && green == 255 && blue == 255)
			{
				num = ColorTranslator.ToWin32(System.Drawing.Color.White);
			}
			else
			{
				// Red and blue are swapped into FromArgb, so ToArgb yields alpha, blue, green, red
				// from high to low byte. Example: "#336699" gives red 51, green 102, blue 153 and
				// the value 0xFF996633, a negative int because the alpha byte is 255.
				System.Drawing.Color color = System.Drawing.Color.FromArgb(255, blue, green, red);
				num = color.ToArgb();
			}
		}
		return num;
	}

	/// <summary>
	/// Joins the four text lines with CRLF. Null fields concatenate as empty strings.
	/// </summary>
	private string FormatText()
	{
		string text = mTitle + "\r\n" + mReportName + "\r\n" + mSubTitle + "\r\n" + mFormatDateTime;
		return text;
	}

	/// <summary>
	/// Fills the text from a data model already in hand, then reads the matching view in mdDefn.
	/// From that view it takes the formats, help link, logo fallback, report name and date line.
	/// Each part is skipped when its source is null.
	/// </summary>
	public void PopulateWithModels(TitleViewDataModel tdm)
	{
		if (tdm != null)
		{
			// Each server string goes through Utility.Decode before it is stored.
			mTitle = Utility.Decode(tdm.Title);
			mSubTitle = Utility.Decode(tdm.SubTitle);
			mFormatDateTime = Utility.Decode(tdm.CreatedTime);
			byte[] logoBytes = tdm.LogoBytes;
			if (logoBytes != null)
			{
				// Logo bytes go to a new temp file whose path becomes mLogoURL, because AddPicture
				// loads from a path. This path takes precedence over the definition's LogoUrl
				// below.
				mLogoURL = Path.GetTempFileName();
				BinaryWriter binaryWriter = new BinaryWriter(new FileStream(mLogoURL, FileMode.Create, FileAccess.Write), System.Text.Encoding.UTF8);
				binaryWriter.Write(logoBytes);
				binaryWriter.Flush();
				binaryWriter.Close();
			}
		}
		if (mdDefn != null)
		{
			List<IView> views = ((IReportDescriptor)MetadataDescriptor.create((MetadataObjDefn)mdDefn)).GetViews();
			if (views == null)
			{
				return;
			}
			{
				foreach (ViewDefn item in views)
				{
					IViewDescriptor viewDescriptor = (IViewDescriptor)MetadataDescriptor.create(item);
					viewDescriptor.GetMetadataType();
					// ViewName must be non-null. The first view with an equal name is used, and
					// the loop ends after it.
					if (!base.PELMELIOQueryConnection.ViewName.Equals(viewDescriptor.GetName()))
					{
						continue;
					}
					// The matched view must be a TitleViewDefn, or this cast throws.
					TitleViewDefn titleViewDefn = (TitleViewDefn)item;
					if (titleViewDefn.DisplayFormat != null)
					{
						mTitleViewFormat = titleViewDefn.DisplayFormat.FormatSpec;
					}
					CaptionDisplayFormat title = titleViewDefn.Title;
					if (title != null && title.DisplayFormat != null)
					{
						mTitleFormat = title.DisplayFormat.FormatSpec;
					}
					CaptionDisplayFormat subTitle = titleViewDefn.SubTitle;
					if (subTitle != null && subTitle.DisplayFormat != null)
					{
						mSubTitleFormat = subTitle.DisplayFormat.FormatSpec;
					}
					mHelpURL = titleViewDefn.HelpUrl;
					if (mLogoURL == null)
					{
						mLogoURL = titleViewDefn.LogoUrl;
					}
					if (titleViewDefn.IncludeName)
					{
						if (base.PELMELIOQueryConnection.ReportPath != null)
						{
							// Keeps the text after the last '/', so "/shared/Sales/Q1" gives "Q1".
							// With no slash, LastIndexOf returns -1 and the whole path is kept.
							int num = base.PELMELIOQueryConnection.ReportPath.LastIndexOf("/");
							mReportName = base.PELMELIOQueryConnection.ReportPath.Substring(num + 1);
						}
						else
						{
							mReportName = "";
						}
					}
					TitleViewDefn__DisplayType? startedDisplay = titleViewDefn.StartedDisplay;
					// When the definition has a created-time part, the date line is rebuilt from
					// the current clock and replaces the data model's CreatedTime text. With no
					// display type, the date line is blanked.
					if (titleViewDefn.CreatedTime != null)
					{
						mTimeFormat = titleViewDefn.CreatedTime.DisplayFormat.FormatSpec;
						if (!startedDisplay.HasValue)
						{
							mFormatDateTime = string.Empty;
							break;
						}
						switch (startedDisplay.GetValueOrDefault())
						{
						// DATE gives the short date in the current culture, and DATETIME adds the
						// long time after a space.
						case TitleViewDefn__DisplayType.DATE:
							mFormatDateTime = DateTime.Now.ToShortDateString();
							break;
						case TitleViewDefn__DisplayType.DATETIME:
							mFormatDateTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
							break;
						case TitleViewDefn__DisplayType.TIME:
							mFormatDateTime = DateTime.Now.ToShortTimeString();
							break;
						default:
							mFormatDateTime = string.Empty;
							break;
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Fetches the title view's data model from the server, then reads formats and help link from
	/// mdDefn. Insert calls it before each render when a report path is set.
	/// </summary>
	protected void PopulateTitleView(string reportpath, string viewName)
	{
		TitleViewDataModel titleViewDataModel = null;
		DataModelSvsOpts dataModelSvsOpts = new DataModelSvsOpts();
		// The request tree has one report node keyed by path, holding one view node keyed by view
		// name.
		ObjectIdTreeNode objectIdTreeNode = new ObjectIdTreeNode();
		objectIdTreeNode.NodeKey = reportpath;
		objectIdTreeNode.Type = ReportObjectType.ToString() ?? "";
		ObjectIdTreeNode item = new ObjectIdTreeNode
		{
			Type = ViewObjectType.ToString() ?? "",
			NodeKey = viewName
		};
		objectIdTreeNode.Children = objectIdTreeNode.Children ?? new List<ObjectIdTreeNode>();
		objectIdTreeNode.Children.Add(item);
		DataModelList dataModels = PELMELIOSvsMgr.GetDataModels(objectIdTreeNode, dataModelSvsOpts);
		// The first response entry is cast to DataModelList and throws if it is anything else. The
		// text fields change only when that list starts with a TitleViewDataModel.
		if (dataModels.DmList.Count > 0)
		{
			DataModelList firstList = (DataModelList)dataModels.DmList[0];
			if (firstList.DmList.Count > 0 && firstList.DmList[0] is TitleViewDataModel)
			{
				titleViewDataModel = (TitleViewDataModel)firstList.DmList[0];
				if (titleViewDataModel != null)
				{
					mTitle = Utility.Decode(titleViewDataModel.Title);
					mSubTitle = Utility.Decode(titleViewDataModel.SubTitle);
					mFormatDateTime = Utility.Decode(titleViewDataModel.CreatedTime);
					// LogoUrl is stored first. Logo bytes, when present, replace it with a
					// temp-file path.
					mLogoURL = Utility.Decode(titleViewDataModel.LogoUrl);
					if (titleViewDataModel.LogoBytes != null)
					{
						mLogoURL = null;
						byte[] logoBytes = titleViewDataModel.LogoBytes;
						if (logoBytes != null)
						{
							mLogoURL = Path.GetTempFileName();
							BinaryWriter binaryWriter = new BinaryWriter(new FileStream(mLogoURL, FileMode.Create, FileAccess.Write), System.Text.Encoding.UTF8);
							binaryWriter.Write(logoBytes);
							binaryWriter.Flush();
							binaryWriter.Close();
						}
					}
				}
			}
		}
		TitleViewDefn titleViewDefn = null;
		if (mdDefn != null)
		{
			List<IView> views = ((IReportDescriptor)MetadataDescriptor.create((MetadataObjDefn)mdDefn)).GetViews();
			if (views != null)
			{
				foreach (ViewDefn view in views)
				{
					IViewDescriptor viewDescriptor = (IViewDescriptor)MetadataDescriptor.create(view);
					viewDescriptor.GetMetadataType();
					if (viewName.Equals(viewDescriptor.GetName()))
					{
						titleViewDefn = (TitleViewDefn)view;
						break;
					}
				}
				// When no view has that name, the method returns without setting the help link,
				// report name or formats.
				if (titleViewDefn == null)
				{
					return;
				}
				// Unlike PopulateWithModels, this method reads no created-time settings, so
				// mTimeFormat and the data model's date text stand.
				mHelpURL = titleViewDefn.HelpUrl;
				// The view, title and subtitle formats are applied whether or not the report
				// name is included.
				if (titleViewDefn.IncludeName && mReportName == null)
				{
					// The report name is filled only while it is still null, so a value from an
					// earlier populate call is kept. It is the last path segment, taken the same
					// way as in PopulateWithModels.
					int num = reportpath.LastIndexOf("/");
					mReportName = reportpath.Substring(num + 1);
				}
				if (titleViewDefn.DisplayFormat != null)
				{
					mTitleViewFormat = titleViewDefn.DisplayFormat.FormatSpec;
				}
				CaptionDisplayFormat title = titleViewDefn.Title;
				if (title != null && title.DisplayFormat != null)
				{
					mTitleFormat = title.DisplayFormat.FormatSpec;
				}
				CaptionDisplayFormat subTitle = titleViewDefn.SubTitle;
				if (subTitle != null && subTitle.DisplayFormat != null)
				{
					mSubTitleFormat = subTitle.DisplayFormat.FormatSpec;
				}
			}
		}
	}
}
