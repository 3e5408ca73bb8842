/*
 * Places a BI chart view into the active Office document as a picture object and keeps it
 * refreshable. The chart bytes come from an export service, found either by the catalog report
 * path or from copied or ad hoc report definition XML. They are base64-encoded into a
 * `<chartImage>` CDATA element that the connector's InsertImage and LoadData accept. Before
 * inserting, the report's matching view is checked: page columns or section categories stop the
 * insert with an error, and prompts only show a message. The base class's query connection carries
 * report path, view name and definition XML between calls, and Refresh and Secure act on _chart.
 */
namespace PELMELIO.BIPlusObjects
{
    using System;
    using System.IO;
    using PELMELIO.Common;
    using PELMELIO.Utils;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.svs.common;
    using oracle.bi.ui.cs.svs.export;
    using oracle.bi.ui.cs.svs.metadata;
    using oracle.bi.ui.cs.svs.metadata.chart;
    using System.Windows.Forms;
    using Oracle.SmartView.Interop.SVRC;
    using P = PELMELIO.Properties.Resources;
    using System.Collections;
    using System.Collections.Generic;
    using oracle.bi.ui.cs.svs.editor.report;

    /// <summary>
    /// Chart-image variant of BIChartBase; the constructors pick the data source, and the Insert
    /// overloads and BuildChart turn exported chart bytes into placed images.
    /// </summary>
    internal class BIChartImage : BIChartBase
    {
        /// <summary>
        /// Image already in the document; only the ISVImage constructor sets it, and Refresh and
        /// Secure dereference it.
        /// </summary>
        private ISVImage _chart;
        /// <summary>
        /// Starts true; only the report-path constructor clears it, when the matching view has page
        /// columns or section categories.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }
        private bool isValid = true;

        /// <summary>
        /// Runs the base setup, then checks the named view of a catalog report before any insertion
        /// is tried.
        /// </summary>
        public BIChartImage(PELMELIOServiceManager pelmelioServiceManager, string reportpath, string viewname, RenderFormat format)
            : base(pelmelioServiceManager, reportpath, viewname, format)
        {
            IMetadataObjDefn metaObject = null;
            IReportDescriptor ireport = null;
            MetadataSvsOpts metaSvsOpts = new MetadataSvsOpts();
            metaSvsOpts.PopulatePresentationMetadata = true;

            // A non-empty path means a catalog report. Otherwise ireport stays null and the
            // view checks below are skipped.
            if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != "")
            {
                // Presentation metadata is requested so the view definitions, including chart
                // selections, are filled in.
                metaObject = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaSvsOpts, false);
                ireport = (IReportDescriptor)MetadataDescriptor.create(metaObject);
            }

            // With no report descriptor the list stays null and the view loop is skipped entirely.
            List<oracle.bi.ui.cs.svs.metadata.IView> vws = ireport != null ? ireport.GetViews() : null;
            if (vws != null)
            {
                // The foreach casts every view to ViewDefn; only the view whose name equals the
                // connection's view name is inspected.
                foreach (ViewDefn vwdefn in vws)
                {
                    IViewDescriptor ivwdescr = (IViewDescriptor)(MetadataDescriptor.create(vwdefn));

                    if (PELMELIOQueryConnection.ViewName.Equals(ivwdescr.GetName()))
                    {
                        // The matched view is treated as a graph view so its chart selections can
                        // be read.
                        ChartViewDescriptor vdef = new ChartViewDescriptor((BaseGraphViewDefn)vwdefn);
                        ChartSelections chartselections = vdef.GetChartViewDefn().ChartSelections;
                        // A chart with any page column is rejected: the message is shown, IsValid
                        // becomes false, and the constructor returns before the prompt check.
                        if (chartselections.PageColumns != null && chartselections.PageColumns.Count > 0)//check PageColumns property for page
                        {
                            Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_PAGE_CHARTIMAGE, P.STR_PELMELIO_ERROR_CAPTION,
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            isValid = false;
                            return;
                        }

                        // Section categories are rejected the same way; a Section object with an
                        // empty or null category list passes.
                        if (chartselections.Section != null && chartselections.Section.Categories != null && chartselections.Section.Categories.Count > 0)
                        {
                            Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_SECTION_CHARTIMAGE, P.STR_PELMELIO_ERROR_CAPTION,
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            isValid = false;
                            return;
                        }
                    }
                }
            }

            // Prompts are only reported: IsValid stays true and construction finishes normally.
            if (metaObject != null)
            {
                var meta = (oracle.bi.ui.cs.svs.metadata.MetadataObjDefn)metaObject;
                if (meta is oracle.bi.ui.cs.svs.metadata.ReportDefn)
                {
                    var repDef = (oracle.bi.ui.cs.svs.metadata.ReportDefn)(meta);
                    if (repDef.PromptCollection != null && repDef.PromptCollection.PromptSteps.Count > 0)
                        Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_PROMPT_CHARTIMAGE, null,
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Wraps an existing query connection with no checks; _chart stays null.
        /// </summary>
        public BIChartImage(PELMELIOServiceManager pelmelioServiceManager, QueryConnection qc)
        {
            this.PELMELIOSvsMgr = pelmelioServiceManager;
            this.PELMELIOQueryConnection = qc;
        }

        /// <summary>
        /// Rebuilds the object for an image already in the document, feeding the image's CustomData
        /// to a new QueryConnection so later refreshes know the report and view.
        /// </summary>
        public BIChartImage(PELMELIOServiceManager pelmelioServiceManager, ISVImage chart)
        {
            this.PELMELIOSvsMgr = pelmelioServiceManager;
            _chart = chart;
            QueryConnection qc = new QueryConnection(_chart.CustomData);
            this.PELMELIOQueryConnection = qc;
        }

        /// <summary>
        /// Ad hoc definition setup is left entirely to the base class.
        /// </summary>
        public BIChartImage(PELMELIOServiceManager pelmelioServiceManager, BIAdHocViewDefn bIAdHocViewDefn)
            : base(pelmelioServiceManager, bIAdHocViewDefn) { }

        /// <summary>
        /// Definition-XML setup is left entirely to the base class.
        /// </summary>
        public BIChartImage(PELMELIOServiceManager pelmelioServiceManager, string xml, string viewname, ViewType type) :
            base(pelmelioServiceManager, xml, viewname, type) { }

        /// <summary>
        /// Loads the report, repeats the view checks, exports the chart, wraps it as chartImage XML
        /// and places one image at vwLocation, returning the placed location.
        /// </summary>
        public override ViewLocation Insert(ViewLocation vwLocation)
        {
            ExportSvsOpts opts = null;
            ExportSvs svc = PELMELIOSvsMgr.ExportSvs;
            MetadataSvsOpts metaSvsOpts = new MetadataSvsOpts();
            metaSvsOpts.PopulatePresentationMetadata = true;
            IMetadataObjDefn metaObject = null;
            IReportDescriptor ireport = null;

            // A non-empty report path means a catalog insert; otherwise the copied definition XML
            // held by the connection is the source.
            if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != "")
            {
                metaObject = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaSvsOpts, false);
                ireport = (IReportDescriptor)MetadataDescriptor.create(metaObject);
                // As in the constructor, a prompted report only shows a message and the insert
                // continues.
                if (metaObject != null)
                {
                    var meta = (oracle.bi.ui.cs.svs.metadata.MetadataObjDefn)metaObject;
                    if (meta is oracle.bi.ui.cs.svs.metadata.ReportDefn)
                    {
                        var repDef = (oracle.bi.ui.cs.svs.metadata.ReportDefn)(meta);
                        if (repDef.PromptCollection != null && repDef.PromptCollection.PromptSteps.Count > 0)
                            Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_PROMPT_CHARTIMAGE, null,
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MetadataObjRef mor;
                // Copy-paste path: the copied XML is turned into a metadata object, which is also
                // kept for the export step below.
                mor = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                metaObject = mor.ObjDefn;
                ireport = (IReportDescriptor)MetadataDescriptor.create(mor.ObjDefn);
            }

            List<oracle.bi.ui.cs.svs.metadata.IView> vws = ireport.GetViews();
            if (vws != null)
            {
                foreach (ViewDefn vwdefn in vws)
                {
                    IViewDescriptor ivwdescr = (IViewDescriptor)(MetadataDescriptor.create(vwdefn));

                    if (PELMELIOQueryConnection.ViewName.Equals(ivwdescr.GetName()))
                    {
                        ChartViewDescriptor vdef = new ChartViewDescriptor((BaseGraphViewDefn)vwdefn);
                        ChartSelections chartselections = vdef.GetChartViewDefn().ChartSelections;
                        // On a page-column or section view the input location is returned
                        // unchanged and nothing is inserted.
                        if (chartselections.PageColumns != null && chartselections.PageColumns.Count > 0)//check PageColumns property for page
                        {
                            Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_PAGE_CHARTIMAGE, P.STR_PELMELIO_ERROR_CAPTION,
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return vwLocation;
                        }

                        if (chartselections.Section != null && chartselections.Section.Categories != null && chartselections.Section.Categories.Count > 0)
                        {
                            Utility.ShowMessage(P.STR_PELMELIO_DOES_NOT_SUPPORT_SECTION_CHARTIMAGE, P.STR_PELMELIO_ERROR_CAPTION,
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return vwLocation;
                        }
                    }
                }
            }

            ViewExportResult viewXmlData = null;

            // Catalog reports are exported as SVG with null export options.
            if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != "")
            {   // Insert Action
                viewXmlData = svc.exportReportView(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, OutputForm.SVG, opts);
            }
            else
            {   // Copy-Paste Action
                // Copy-paste reports reuse the metadata object built above, cast to IReport.
                viewXmlData = PELMELIOSvsMgr.GetChartImage((IReport)metaObject, PELMELIOQueryConnection.ViewName);
            }

            // Stays empty when the export returned nothing, and the empty string is still handed
            // to BuildChart.
            string imageDataXml = "";
            if (viewXmlData != null && viewXmlData.Data != null)
            {
                try
                {
                    // Example: data bytes 1, 2, 3 become "AQID", giving
                    // `<chartImage><![CDATA[AQID]]></chartImage>`.
                    imageDataXml = "<chartImage><![CDATA[";
                    string base64 = Convert.ToBase64String(viewXmlData.Data);
                    imageDataXml += base64;
                    imageDataXml += "]]></chartImage>";
                }
                catch (Exception e)
                {
                    // The new exception carries only the original message text.
                    throw new Exception("Error in converting base64Encoded bytes " + e.Message);
                }
            }

            List<string> data = new List<string>();
            data.Add(imageDataXml);

            // A one-element list makes BuildChart place exactly one image.
            return BuildChart(data, vwLocation);
        }

        /// <summary>
        /// Same export and wrapping as Insert, but returns the chartImage XML instead of placing
        /// it; reportDefn is used only when the report path is empty.
        /// </summary>
        public string GenerateChartImageXML(ReportDefn reportDefn)
        {
            ViewExportResult viewXmlData = null;
            ExportSvsOpts opts = null;
            ExportSvs svc = PELMELIOSvsMgr.ExportSvs;

            MetadataSvsOpts metaSvsOpts = new MetadataSvsOpts();
            metaSvsOpts.PopulatePresentationMetadata = true;
            // Any export exception is swallowed, leaving viewXmlData null.
            try
            {
                if (PELMELIOQueryConnection.ReportPath != null && PELMELIOQueryConnection.ReportPath != "")
                {   // Insert Action
                    viewXmlData = svc.exportReportView(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, OutputForm.SVG, opts);
                }
                else
                {   // Copy-Paste Action
                    viewXmlData = PELMELIOSvsMgr.GetChartImage((IReport)reportDefn, PELMELIOQueryConnection.ViewName);
                }
            }
            catch (Exception)
            {
                // just catch the error. This will happen for the reports with prompts
            }
            string imageDataXml = "";
            if (viewXmlData != null && viewXmlData.Data != null)
            {
                try
                {
                    imageDataXml = "<chartImage><![CDATA[";
                    string base64 = Convert.ToBase64String(viewXmlData.Data);
                    imageDataXml += base64;
                    imageDataXml += "]]></chartImage>";
                }
                catch (Exception e)
                {
                    throw new Exception("Error in converting base64Encoded bytes " + e.Message);
                }
            }
            // Empty string when the export failed or returned no data.
            return imageDataXml;
        }

        /// <summary>
        /// Exports an ad hoc chart and places it without a location or view checks.
        /// </summary>
        public void Insert(BIAdHocViewDefn adhoc)
        {
            ReportEditorSvs report = PELMELIOSvsMgr.ReportEditorSvs;
            ReportEditorSvsOpts opts = new ReportEditorSvsOpts();
            opts.Stateful = true;
            // The editor session is initialized as stateful before the subject area is set on it.
            report.initialize(opts);

            report.setSubjectArea(MetadataDescriptor.GetName(adhoc.ChosenSubjectArea));
            // A fixed view name is exported from the ad hoc report definition XML.
            string viewstr = "dvtchart!1";
            ExportSvsOpts params1 = null;
            ViewExportResult viewXmlData = PELMELIOSvsMgr.ExportSvs.exportReportViewXML(adhoc.ReportDefnXML, viewstr, OutputForm.SVG, params1);
            string imageDataXml = "";
            if (viewXmlData != null && viewXmlData.Data != null)
            {
                try
                {
                    imageDataXml = "<chartImage><![CDATA[";
                    string base64 = Convert.ToBase64String(viewXmlData.Data);
                    imageDataXml += base64;
                    imageDataXml += "]]></chartImage>";
                }
                catch (Exception e)
                {
                    throw new Exception("Error in converting base64Encoded bytes " + e.Message);
                }
            }
            List<string> data = new List<string>();
            data.Add(imageDataXml);
            // The private overload is used, so no location comes back and placement errors are
            // swallowed.
            BuildChart(data);
        }

        /// <summary>
        /// Places one image from ready-made chartImage XML and reports where the connector put it.
        /// </summary>
        public ViewLocation BuildChart(string imageDataXml)
        {
            ISVImage chart = BuildChartImage(imageDataXml);
            return new ViewLocation() { Left = chart.left, Width = chart.Width, Height = chart.Height, Top = chart.top };
        }

        /// <summary>
        /// Creates the chart image.
        /// </summary>
        public ISVImage BuildChartImage(string imageDataXml)
        {
            SVConnectorClass connectorClass = new SVConnectorClass();
            ISVConnOffice2 svConnOffice = new SVConnOfficeClass();
            // Inserts through the Office connector with a fixed provider identifier string and the
            // chart XML as payload.
            ISVImage chart = svConnOffice.InsertImage(null, "Oracle.SmartView.OBIEE.TelraLin", imageDataXml);
            // The log line records report path, view name and whether an image came back.
            if (chart == null)
                LogFile.WriteToLog("Inserting ChartImage ," + PELMELIOQueryConnection.ReportPath + " ," + PELMELIOQueryConnection.ViewName + " failed");
            else
                LogFile.WriteToLog("Inserting ChartImage ," + PELMELIOQueryConnection.ReportPath + " ," + PELMELIOQueryConnection.ViewName + " succeeded");
            // Persisted through the base class with indexes 0, 0, before the image is returned.
            Persist(chart, 0, 0);
            return chart;
        }

        /// <summary>
        /// Places each section as an image, stacking the sections vertically from viewLocationIn,
        /// and returns the location of the last image.
        /// </summary>
        public ViewLocation BuildChart(List<string> allsections, ViewLocation viewLocationIn)
        {
            try
            {
                SVConnectorClass connectorClass = new SVConnectorClass();
                ISVConnOffice2 svConnOffice = new SVConnOfficeClass();
                string chartXml = string.Empty;

                ViewLocation viewLocation = new ViewLocation();
                // A fresh 32-hex-digit GUID without hyphens becomes the connection's ID before any
                // image is inserted.
                string shapename = System.Guid.NewGuid().ToString("N");
                PELMELIOQueryConnection.ID = shapename;
                ArrayList polygons = new ArrayList();
                ViewLayoutTable viewLayoutTable = new ViewLayoutTable();

                int chartCount = 0;
                foreach (string section in allsections)
                {
                    int vwTableHeight = viewLayoutTable.RowHeight;

                    // From the second section on, the next image starts at the bottom of the
                    // previous one; if the first has Top 100 and height 200, the second gets Top
                    // 300.
                    if (chartCount > 0)
                        viewLocationIn.Top = viewLocation.Top + viewLocation.Height;
                    chartCount++;

                    int locCol = 0;
                    int plLeft = 0;
                    int plTop = 0;
                    // A null input location leaves these at 0.
                    if (viewLocationIn != null)
                    {
                        locCol = viewLocationIn.ColumnIndex;
                        plLeft = (int)viewLocationIn.Left;
                        plTop = (int)viewLocationIn.Top;
                    }

                    ISVImage chart = null;
                    ArrayList charts = new ArrayList();

                    int x = 0;
                    int y = 0;
                    int numSections = allsections.Count;

                    chart = svConnOffice.InsertImage(null, "Oracle.SmartView.OBIEE.TelraLin", section);

                    charts.Add(chart);

                    // The image is persisted before its position and size are set below.
                    Persist(chart, x, y);

                    x++;
                    y++;

                    ViewLocation viewLoc = new ViewLocation();
                    // Without an input location one is created from viewLoc with row and column 0,
                    // so later sections have a location to stack on.
                    if (viewLocationIn != null)
                    {
                        viewLoc.Left = viewLocationIn.Left;
                        viewLoc.Top = viewLocationIn.Top;
                    }
                    else
                    {
                        viewLocationIn = new ViewLocation();
                        viewLocationIn.Left = viewLoc.Left;
                        viewLocationIn.Top = viewLoc.Top;
                        viewLocationIn.RowIndex = 0;
                        viewLocationIn.ColumnIndex = 0;
                    }

                    // Set the size of the chart
                    chart.left = (int)viewLoc.Left;
                    chart.top = (int)viewLoc.Top;
                    chart.Height = viewLayoutTable.RowHeight;
                    chart.Width = viewLayoutTable.ColumnWidth;

                    // viewLocationIn is never null here, because the branch above creates it when
                    // needed.
                    if (viewLocationIn != null)
                    {
                        viewLocation.Left = chart.left;
                        viewLocation.Width = chart.Width;
                        viewLocation.Height = chart.Height;
                        viewLocation.Top = chart.top;
                        viewLocation.RowIndex = viewLocationIn.RowIndex;
                        viewLocation.ColumnIndex = viewLocationIn.ColumnIndex;
                    }
                }
                return viewLocation;
            }
            catch (Exception e)
            {
                // Any failure shows its message and returns null, which Insert passes on to its
                // caller.
                Utility.ShowMessage(e.Message, P.STR_PELMELIO_ERROR_CAPTION);
                return null;
            }
        }

        /// <summary>
        /// Inserts and persists each section with no positioning; exceptions are swallowed.
        /// </summary>
        private void BuildChart(List<string> allsections)
        {
            ISVImage chart = null;
            try
            {
                SVConnectorClass connectorClass = new SVConnectorClass();
                ISVConnOffice2 svConnOffice = new SVConnOfficeClass();
                string chartXml = string.Empty;

                ArrayList charts = new ArrayList();

                int x = 0;
                int y = 0;
                int numSections = allsections.Count;
                foreach (string section in allsections)
                {
                    chart = svConnOffice.InsertImage(null, "Oracle.SmartView.OBIEE.TelraLin", section);
                    charts.Add(chart);
                    // The two indexes rise together: the first section gets (0, 0), the second (1,
                    // 1).
                    Persist(chart, x, y);
                    x++;
                    y++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reconnects, fetches fresh chart bytes according to how the view was imported, and
        /// reloads them into the existing image.
        /// </summary>
        public override void Refresh()
        {
            if (!Connect())
                return;
            ExportSvs exportSvs = PELMELIOSvsMgr.ExportSvs;

            ViewExportResult viewResult = null;

            try
            {
                ViewImportSource source = PELMELIOQueryConnection.ImportSource;
                // Any other import source leaves viewResult null, so an empty string is loaded.
                switch (source)
                {
                    case ViewImportSource.AdHocDesigner:

                        MetadataSvs metadataSvs = PELMELIOSvsMgr.MetadataSvs;
                        MetadataSvsOpts opts = new MetadataSvsOpts();
                        // Ad hoc views parse the stored definition XML as a report before
                        // exporting.
                        IReport ireport = (IReport)metadataSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT, PELMELIOQueryConnection.DefnXML, opts);
                        viewResult = PELMELIOSvsMgr.GetChartImage(ireport, PELMELIOQueryConnection.ViewName);
                        break;

                    case ViewImportSource.Catalog:
                        viewResult = PELMELIOSvsMgr.GetChartImage(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName);
                        break;

                    case ViewImportSource.CopyFromAnswers:

                        // Views copied from Answers go through the same copied-XML conversion that
                        // Insert uses.
                        MetadataObjRef objRef = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                        IReport report = (IReport)objRef.ObjDefn;
                        viewResult = PELMELIOSvsMgr.GetChartImage(report, PELMELIOQueryConnection.ViewName);
                        break;

                }

            }
            catch (PELMELIOException pelmelio)
            {
                throw pelmelio;
            }
            catch (Exception e)
            {
                throw e;
            }

            string imageDataXml = "";
            if (viewResult != null && viewResult.Data != null)
            {
                try
                {
                    imageDataXml = "<chartImage><![CDATA[";
                    string base64 = Convert.ToBase64String(viewResult.Data);
                    imageDataXml += base64;
                    imageDataXml += "]]></chartImage>";
                }
                catch (Exception e)
                {
                    throw new Exception("Error in converting base64Encoded bytes " + e.Message);
                }
            }

            // The existing image is reloaded in place, receiving the empty string when no data
            // came back.
            _chart.LoadData(imageDataXml, true);

        }

        /// <summary>
        /// Securing is delegated entirely to the image already in the document.
        /// </summary>
        public override void Secure()
        {
            ISVConnOffice2 service = new SVConnOfficeClass();

            _chart.Secure();
        }


        /// <summary>
        /// Exports the catalog view, writes the bytes to a temporary file, inserts it as a plain
        /// picture, then deletes the file.
        /// </summary>
        public void TestInsert()
        {

            ExportSvsOpts opts = null;
            ViewExportResult viewResult = PELMELIOSvsMgr.ExportSvs.exportReportView(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, OutputForm.SVG, opts);

            string pngChartFilePath = Path.Combine(Path.GetTempPath(), "exportTest.png");
            if (viewResult != null && viewResult.Data != null)
            {
                // Write of a byte array writes the raw bytes; the encoding affects only string
                // writes.
                BinaryWriter writer = new BinaryWriter(new FileStream(pngChartFilePath, FileMode.Create, FileAccess.Write), System.Text.Encoding.UTF8);
                writer.Write(viewResult.Data);
                writer.Flush();
                writer.Close();
            }

            // Runs even when nothing was written; TestInsertImage swallows the resulting failure.
            TestInsertImage(pngChartFilePath);
            DeleteTempFile(pngChartFilePath);
        }

        /// <summary>
        /// Deletion errors are ignored, so a leftover temp file is never reported.
        /// </summary>
        private void DeleteTempFile(string filePath)
        {
            if (filePath != string.Empty)
            {
                try
                {
                    File.Delete(filePath);
                }
                catch
                {
                    ; //do nothing
                }
            }
        }

        /// <summary>
        /// Adds the file as a picture at (10, 10), 640 by 330 points, not linked and saved with the
        /// document, in the active sheet, slide or document.
        /// </summary>
        private void TestInsertImage(string filePath)
        {
            if (filePath != string.Empty)
            {
                try
                {
                    OfficeApplications app = PELMELIOExtension.OfficeInfo.OfficeApplicationType;
                    // Office applications other than Excel, PowerPoint and Word get no picture.
                    switch (app)
                    {
                        case OfficeApplications.Excel:
                            Microsoft.Office.Interop.Excel.Application xlApp = (Microsoft.Office.Interop.Excel.Application)(new SVConnOfficeClass()).GetOfficeApplication();
                            ((Worksheet)xlApp.ActiveSheet).Shapes.AddPicture(filePath, MsoTriState.msoFalse, MsoTriState.msoTrue, 10, 10, 640, 330);
                            break;
                        case OfficeApplications.Powerpoint:
                            // The active slide comes from a Utility helper rather than the
                            // application object.
                            Microsoft.Office.Interop.PowerPoint.Slide pptSlide = Utility.GetActivePPTSlide(new SVConnOfficeClass());
                            pptSlide.Shapes.AddPicture(filePath, MsoTriState.msoFalse, MsoTriState.msoTrue, 10, 10, 640, 330);
                            break;
                        case OfficeApplications.Word:
                            Microsoft.Office.Interop.Word.Application wdApp = (Microsoft.Office.Interop.Word.Application)(new SVConnOfficeClass()).GetOfficeApplication();
                            Microsoft.Office.Interop.Word.Shapes wdShapes = wdApp.ActiveDocument.Shapes;
                            wdShapes.AddPicture(filePath, MsoTriState.msoFalse, MsoTriState.msoTrue, 10f, 10f, 640f, 330f);
                            break;
                    }
                }
                catch
                {
                    ; //do nothing
                }
            }
        }
    }
}
