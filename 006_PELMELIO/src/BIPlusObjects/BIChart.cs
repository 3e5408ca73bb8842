using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WINFW = oracle.bi.ui.cs.fwk.exception;
using WINSVS = oracle.bi.ui.cs.svs;
using WINSVSMM = oracle.bi.ui.cs.svs.model;
using WINSVSMMCHARTFORMATSPEC = oracle.bi.ui.cs.svs.metadata.chart;
using WINSVSMMFORMATSPEC = oracle.bi.ui.cs.svs.metadata.format;
using WINSVSDATASETBIND = oracle.bi.ui.cs.svs.datamodel;
using WINSVSMD = oracle.bi.ui.cs.svs.metadata;
using WINSVSCOMMON = oracle.bi.ui.cs.svs.common;
using PELMELIO.Common;
using PELMELIO.Properties;
using PELMELIO.Utils;
using static PELMELIO.Properties.Resources;
using SO = Oracle.SmartView.Interop.SVRC;

namespace PELMELIO.BIPlusObjects
{
    class BIChart : BIChartBase
    {
        /// <summary>
        /// Cube-walk settings used when inserting charts. The object is static and shared by every
        /// BIChart instance, and GenerateChartXMLs sets its UseUnFormattedValue on each call, so
        /// that choice carries into every later insert or refresh that passes this option until it
        /// is set again.
        /// </summary>
        public static readonly CubeWalkerHelperOption CHART_CUBEWALKDER_OPTION = new CubeWalkerHelperOption(false, true, false, RenderFormat.ExcelChart, false, false, true);

        /// <summary>
        /// Same settings as CHART_CUBEWALKDER_OPTION except for the third constructor argument,
        /// which is true here. In this class it is passed only when RefreshDataModel records a unit
        /// test.
        /// </summary>
        public static readonly CubeWalkerHelperOption CHART_CUBEWALKDER_REFRESH_OPTION = new CubeWalkerHelperOption(false, true, true, RenderFormat.ExcelChart, false, false, true);

        /// <summary>
        /// Chart type codes kept as strings. They are written into the chartType attribute of the
        /// chart-info XML and compared with string Equals throughout, so a type matches only when
        /// the text matches exactly. FillInExcelChartType chooses among them, and
        /// GenerateChartSeriesCollection and GenerateChartSeries branch on them.
        /// </summary>
        private const string XL_COLUMN_CLUSTERED = "51";
        private const string XL_COLUMN_STACKED = "52";
        private const string XL_COLUMN_STACKED100 = "53";
        private const string XL_3D_COLUMN = "-4100";
        private const string XL_3D_COLUMN_CLUSTERED = "54";
        private const string XL_3D_COLUMN_STACKED = "55";
        private const string XL_3D_COLUMN_STACKED100 = "56";
        private const string XL_BAR_CLUSTERED = "57";
        private const string XL_BAR_STACKED = "58";
        private const string XL_BAR_STACKED100 = "59";
        private const string XL_3D_BAR_CLUSTERED = "60";
        private const string XL_3D_BAR_STACKED = "61";
        private const string XL_3D_BAR_STACKED100 = "62";
        private const string XL_AREA = "1";
        private const string XL_AREA_STACKED = "76";
        private const string XL_AREA_STACKED100 = "77";
        private const string XL_3D_AREA = "-4098";
        private const string XL_3D_AREA_STACKED = "78";
        private const string XL_3D_AREA_STACKED100 = "79";
        private const string XL_LINE = "4";
        private const string XL_LINE_MARKERS = "65";
        private const string XL_3D_LINE = "-4101";
        private const string XL_PIE = "5";
        private const string XL_3D_PIE = "-4102";
        private const string XL_XY_SCATTER = "-4169";
        private const string XL_BUBBLE = "15";
        private const string XL_3D_BUBBLE = "87";
        private const string XL_RADAR = "-4151";
        private const string XL_RADAR_Markers = "81";
        private const string SV_LINEBARCOMBO = "";

        /// <summary>
        /// First chart object of this view, set by the constructors that wrap existing charts.
        /// </summary>
        private SO.ISVChart _chart;
        /// <summary>
        /// All chart objects of this view. Secure loops over this list, and Refresh rewrites the
        /// CustomData of each entry when the prompt definitions change.
        /// </summary>
        private ArrayList _charts;

        private const int SECTION_SPACES = 2;
        /// <summary>
        /// Hashtable keys used by GenerateChartAttrTable. NUMOFPIES holds the pie count and is
        /// present only for pie charts; CHARTFORMATPROPS holds the ChartViewFormatProperty.
        /// </summary>
        private const string NUMOFPIES = "NumOfPies";
        private const string CHARTFORMATPROPS = "ChartFormatPros";

        /// <summary>
        /// Cube walker over the current data model. Each entry point replaces it before generating
        /// XML, and all section, range and header lookups in the XML builders read it, so it must
        /// describe the data model those builders are working on. When the model is not a cube it
        /// keeps whatever value it had before.
        /// </summary>
        CubeWalkerHelper _cubeHelper;

        /// <summary>
        /// Set to true by GenerateChartAttrTable when the view's axis format list defines that
        /// axis. Nothing in this class sets them back to false, so once true on an instance, later
        /// calls skip the default-axis step for that axis.
        /// </summary>
        private bool HasXAxisNonDefaultFormat;
        private bool HasY1AxisNonDefaultFormat;
        private bool HasY2AxisNonDefaultFormat;

        /// <summary>
        /// Decide which axis elements GenerateChartInfoXML writes. GenerateChartSeriesCollection
        /// clears HasXAxis and HasY1Axis for pie charts, and GenerateChartSeries sets HasY2Axis for
        /// line series on an unsynchronised axis. The values stay on the instance across calls.
        /// </summary>
        private bool HasXAxis = true;
        private bool HasY1Axis = true;
        private bool HasY2Axis;

        /// <summary>
        /// Keys into chartPros.Axes for the x, primary y and secondary y axes.
        /// </summary>
        private const string XAXISTYPE = "x";
        private const string Y1AXISTYPE = "y1";
        private const string Y2AXISTYPE = "y2";
        private const string ZAXISTYPE = "z";


        /// <summary>
        /// Number of sections produced by the last GenerateChartXMLs call, or 1 when that call had
        /// no data model.
        /// </summary>
        private int mSectionCount;

        public int SectionCount
        {
            get { return mSectionCount; }
            set { mSectionCount = value; }
        }

        /// <summary>
        /// Largest number of chart-info XMLs in any one section from the last GenerateChartXMLs
        /// call. That is the pie count for pie charts and 1 for other types, and also 1 when there
        /// was no data model.
        /// </summary>
        private int mMaxPiesPerSectionCnt;

        public int MaxPiesPerSectionCnt
        {
            get { return mMaxPiesPerSectionCnt; }
            set { mMaxPiesPerSectionCnt = value; }
        }

        /// <summary>
        /// Builds from a query connection. When the view was copied from Answers, the copied
        /// definition is read from the clipboard XML right away.
        /// </summary>
        public BIChart(PELMELIOServiceManager pelmelioServiceManager, QueryConnection qc)
            : base(pelmelioServiceManager, qc)
        {
            if (qc.ImportSource == ViewImportSource.CopyFromAnswers)
            {
                ProcessClipboardXML(pelmelioServiceManager);
            }
        }

        public BIChart(PELMELIOServiceManager pelmelioServiceManager, string reportpath, string viewname, RenderFormat format)
            : base(pelmelioServiceManager, reportpath, viewname, format)
        {
        }

        public BIChart(PELMELIOServiceManager pelmelioServiceManager, string reportpath, string viewname)
            : base(pelmelioServiceManager, reportpath, viewname)
        {

        }

        /// <summary>
        /// Wraps existing chart objects. The list must hold at least one item, because the first
        /// one becomes _chart.
        /// </summary>
        public BIChart(PELMELIOServiceManager pelmelioServiceManager, QueryConnection qc, ArrayList charts)
            : base(pelmelioServiceManager)
        {
            this.PELMELIOSvsMgr = pelmelioServiceManager;
            _charts = charts;
            _chart = (SO.ISVChart)charts[0];
            this.PELMELIOQueryConnection = qc;
        }

        /// <summary>
        /// Wraps one existing chart and rebuilds its query connection from the chart's CustomData
        /// string, which the refresh code rewrites with QueryConnection.Serialize.
        /// </summary>
        public BIChart(PELMELIOServiceManager pelmelioServiceManager, SO.ISVChart chart)
            : base(pelmelioServiceManager)
        {
            this.PELMELIOSvsMgr = pelmelioServiceManager;
            _chart = chart;
            if (_charts == null)
            {
                _charts = new ArrayList();
            }
            _charts.Add(chart);

            QueryConnection qc = new QueryConnection(((SO.ISVObject)_chart).CustomData);
            this.PELMELIOQueryConnection = qc;
        }

        public BIChart(PELMELIOServiceManager pelmelioServiceManager, BIAdHocViewDefn bIAdHocViewDefn)
            : base(pelmelioServiceManager, bIAdHocViewDefn)
        {

        }

        #region New Chart XML

        /// <summary>
        /// Builds the chart layouts for an ad hoc view and hands them to the layout manager.
        /// GenerateChartXMLs returns one [section, chart, xml] entry per chart, and this view and
        /// that list are wrapped together as a single view entry. The section count becomes the row
        /// count, and the widest section sets the height, which is never below 1: two sections of
        /// three pies give 2 and 3. A null layout list, returned when there is no data model, ends
        /// the call without rendering.
        /// </summary>
        public void InsertUsingLayout(BIAdHocViewDefn adhoc)
        {
            ArrayList megaLayouts = new ArrayList();

            #region APPEND CHART
            int chartSectionCount = 0;
            int chartHeight = 1;

            WINSVSDATASETBIND.DataModel viewDataModel = adhoc.Datamodel;

            int maxRowCount = 1;
            int maxColCount = 1;
            ArrayList chartTableLayouts = GenerateChartXMLs(viewDataModel, adhoc, out maxRowCount, out maxColCount);

            if (chartTableLayouts == null)
            {
                return;
            }
            ArrayList viewLayouts = new ArrayList();
            viewLayouts.Add(this);
            viewLayouts.Add(chartTableLayouts);

            megaLayouts.Add(viewLayouts);

            chartSectionCount += maxRowCount;
            if (chartHeight < maxColCount)
            {
                chartHeight = maxColCount;
            }
            #endregion

            RenderHelper.RenderViewCollectionUsingLayoutManager(megaLayouts, chartSectionCount, chartHeight, true);
        }
        #endregion

        /// <summary>
        /// The original method to insert a chart
        /// </summary>
        public void Insert(BIAdHocViewDefn adhoc)
        {
            WINSVSDATASETBIND.DataModel viewDataModel = adhoc.Datamodel;
            // Handle excetions of null data
            if (viewDataModel != null)
            {
                // A BI service error while building the descriptor is reported to the user as the
                // empty-result message.
                WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = null;
                try
                {
                    vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(viewDataModel);
                }
                catch (WINFW.BISvsException)
                {
                    throw new PELMELIOException(null, STR_JBPS_EMPTY_RESULT, null);
                }
                // Only cube-shaped models get a new cube walker; otherwise GenerateXML receives
                // whatever _cubeHelper already held.
                if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                {
                    WINSVSCOMMON.MetadataObjRef metaobjRef = CreateMetaDataObjRef(this.PELMELIOQueryConnection.ReportPath, this.PELMELIOQueryConnection.DefnXML, null, WINSVSMD.MetadataObjDefn__Type.REPORT, false);

                    _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                    (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
                }
                // One data XML per section. BuildChart pairs entry i with the i-th list of
                // chart-info XMLs.
                List<string> dataXMLList = new List<string>(PELMELIO.Utils.Utility.GenerateXML(viewDataModel, _cubeHelper, false));

                ArrayList chartInfoXMLList = GenerateChartInfoXMLList(adhoc, viewDataModel);

                // With a null location, BuildChart neither moves nor resizes the inserted charts.
                BuildChart(chartInfoXMLList, dataXMLList, null);
            }
        }

        /// <summary>
        /// Reads the report definition from the connection's DefnXML with presentation metadata,
        /// finds the chart view named by the ad hoc definition, and turns its format into the
        /// attribute table that drives XML generation. It also installs a fresh
        /// BIChartViewStructure on the connection, which the table overload fills with the chart
        /// type. Any earlier view structure on the connection is replaced.
        /// </summary>
        public ArrayList GenerateChartInfoXMLList(BIAdHocViewDefn adhoc, WINSVSDATASETBIND.DataModel viewDataModel)
        {
            BIChartViewStructure chartStruct = new BIChartViewStructure();
            PELMELIOQueryConnection.ViewStructure = chartStruct;

            WINSVSMD.MetadataSvsOpts metaOpt = new WINSVSMD.MetadataSvsOpts();
            metaOpt.PopulatePresentationMetadata = true;
            WINSVSMD.IReportDescriptor rptDescr = (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create(
                PELMELIOSvsMgr.GetMetadataObjDefn(WINSVSMD.MetadataObjDefn__Type.REPORT, PELMELIOQueryConnection.DefnXML, metaOpt, false));

            WINSVSMD.ChartViewDescriptor viewDesc = rptDescr.GetViewDescriptorByName(adhoc.ViewName) as WINSVSMD.ChartViewDescriptor;

            Hashtable chartAttrs = GenerateChartAttrTable((WINSVSMD.chart.ChartViewDefn)viewDesc.GetChartViewDefn(), rptDescr);
            return GenerateChartInfoXMLList(chartAttrs, viewDataModel);
        }

        /// <summary>
        /// Inserts the view from a data model the caller already holds, after storing the given
        /// prompts on the connection's view structure. The report is read by path, and the view
        /// whose name equals the connection's ViewName supplies the chart-info XMLs. Nothing is
        /// built when the refresh preference is Replace, and the incoming location is then returned
        /// unchanged. Errors are shown in a message box and return null.
        /// </summary>
        public PELMELIO.Utils.ViewLocation Insert(WINSVSDATASETBIND.DataModel ViewModel, List<SVPrompt> svPrompts, PELMELIO.Utils.ViewLocation vwLocation)
        {
            try
            {
                List<string> dataXMLList = new List<string>();
                ArrayList chartInfoXMLList = new ArrayList();
                // Prompts are stored before any XML is built. This line needs ViewStructure to be
                // non-null already.
                PELMELIOQueryConnection.ViewStructure.Prompts = svPrompts;

                if (ViewModel != null)
                {
                    WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(ViewModel);
                    if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                    {
                        WINSVSCOMMON.MetadataObjRef metaobjRef = CreateMetaDataObjRef(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.DefnXML, null,
                            WINSVSMD.MetadataObjDefn__Type.REPORT, false);
                        _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                        (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
                    }

                    string[] dataXMLs = PELMELIO.Utils.Utility.GenerateXML(ViewModel, _cubeHelper, false);
                    dataXMLList = new List<string>(dataXMLs);
                    WINSVSMD.MetadataSvsOpts metaOpt = new WINSVSMD.MetadataSvsOpts();

                    WINSVSMD.IReportDescriptor rptDescr = (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create(
                        PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaOpt, false));

                    List<WINSVSMD.IView> viewDefns = rptDescr.GetViews();
                    if (viewDefns != null)
                    {
                        // Every view is scanned. If more than one view has the connection's
                        // ViewName the last match wins, and with no match the list stays empty.
                        foreach (WINSVSMD.ViewDefn vd in viewDefns)
                        {
                            WINSVSMD.IViewDescriptor viewDescr =
                                (WINSVSMD.IViewDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)vd);

                            if (this.PELMELIOQueryConnection.ViewName.Equals(viewDescr.GetName()))
                            {
                                chartInfoXMLList = GenerateChartInfoXMLList(ViewModel, vd, rptDescr);
                            }
                        }
                    }
                    if (PELMELIOQueryConnection.RefreshPreference != RefreshOption.Replace)
                    {
                        vwLocation = BuildChart(chartInfoXMLList, dataXMLList, vwLocation);
                    }
                    // When unit-test capture is on, the per-section lists are flattened into one
                    // array in section order and recorded together with the data XMLs.
                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                    {
                        List<string>[] chartInfoXMLs = (List<string>[])chartInfoXMLList.ToArray(typeof(List<string>));
                        ArrayList tmpList = new ArrayList();
                        foreach (List<string> xmls in chartInfoXMLs)
                        {
                            tmpList.AddRange(xmls);
                        }
                        string[] chartInfoXMLs2 = (string[])tmpList.ToArray(typeof(String));
                        PELMELIO.Common.UnitTestCreator.GenerateUnitTest(this.PELMELIOQueryConnection, CHART_CUBEWALKDER_OPTION, dataXMLs, chartInfoXMLs2, "View.xml");
                    }
                }
                return vwLocation;
            }
            catch (PELMELIOException ex1)
            {
                Utility.ShowMessage(ex1.ExceptionMessage(), STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex2)
            {
                Utility.ShowMessage(ex2.Message, STR_PELMELIO_ERROR_CAPTION);
            }
            return null;

        }

        /// <summary>
        /// Same flow as the overload above, with these differences: it fetches the data model
        /// itself for the connection's report and view in ExcelChart format, reads the report with
        /// presentation metadata, always builds the charts, and records a unit test only when
        /// bAddTestCase is set. Errors are shown in a message box and return null.
        /// </summary>
        public override PELMELIO.Utils.ViewLocation Insert(PELMELIO.Utils.ViewLocation vwLocation)
        {
            try
            {
                List<string> dataXMLList = new List<string>();
                ArrayList chartInfoXMLList = new ArrayList();

                WINSVSDATASETBIND.DataModel ViewModel = GetViewDataModel(PELMELIOQueryConnection.ReportPath,
                    PELMELIOQueryConnection.ViewName, RenderFormat.ExcelChart);

                if (ViewModel != null)
                {
                    WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(ViewModel);

                    if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                    {
                        WINSVSCOMMON.MetadataObjRef metaobjRef = CreateMetaDataObjRef(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.DefnXML, null,
                            WINSVSMD.MetadataObjDefn__Type.REPORT, false);

                        _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                        (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
                    }

                    string[] dataXMLs = PELMELIO.Utils.Utility.GenerateXML(ViewModel, _cubeHelper, false);
                    dataXMLList = new List<string>(dataXMLs);

                    WINSVSMD.MetadataSvsOpts repDefnOpt = new WINSVSMD.MetadataSvsOpts();
                    repDefnOpt.PopulatePresentationMetadata = true;

                    WINSVSMD.IReportDescriptor rptDescr = (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create(
                       PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, repDefnOpt, false));

                    List<WINSVSMD.IView> viewDefns = rptDescr.GetViews();
                    if (viewDefns != null)
                    {
                        foreach (WINSVSMD.ViewDefn vd in viewDefns)
                        {
                            WINSVSMD.IViewDescriptor viewDescr =
                                (WINSVSMD.IViewDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)vd);

                            if (this.PELMELIOQueryConnection.ViewName.Equals(viewDescr.GetName()))
                            {
                                chartInfoXMLList = GenerateChartInfoXMLList(ViewModel, vd, rptDescr);
                            }
                        }
                    }

                    vwLocation = BuildChart(chartInfoXMLList, dataXMLList, vwLocation);

                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase)
                    {
                        List<string>[] chartInfoXMLs = (List<string>[])chartInfoXMLList.ToArray(typeof(List<string>));
                        ArrayList tmpList = new ArrayList();
                        foreach (List<string> xmls in chartInfoXMLs)
                        {
                            tmpList.AddRange(xmls);
                        }
                        string[] chartInfoXMLs2 = (string[])tmpList.ToArray(typeof(String));
                        PELMELIO.Common.UnitTestCreator.GenerateUnitTest(this.PELMELIOQueryConnection, CHART_CUBEWALKDER_OPTION, dataXMLs, chartInfoXMLs2, "View.xml");
                    }
                }
                return vwLocation;
            }
            catch (PELMELIOException ex1)
            {
                Utility.ShowMessage(ex1.ExceptionMessage(), STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex2)
            {
                Utility.ShowMessage(ex2.Message, STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }

        /// <summary>
        /// Returns an ArrayList with one List&lt;string&gt; per section, each holding that
        /// section's chart-info XMLs. Non-pie charts give one XML per section. Pie charts give
        /// NUMOFPIES XMLs per section, each bound to its own data column. A NUMOFPIES value of -99
        /// means the pie slices come from category columns: the pie count is then the width of
        /// section 0's column edge, and hasCategory is passed on. A cube with no section slices is
        /// handled as a single section with index -1.
        /// </summary>
        public ArrayList GenerateChartInfoXMLList(Hashtable table, WINSVSDATASETBIND.DataModel viewDataModel)
        {
            ArrayList chartXMLList = new ArrayList();
            WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(viewDataModel);
            // The cube walker is rebuilt here, so the section and range lookups below describe
            // this data model even if the caller had set _cubeHelper for another one.
            if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
            {
                WINSVSCOMMON.MetadataObjRef metaobjRef = CreateMetaDataObjRef(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.DefnXML, null,
                    WINSVSMD.MetadataObjDefn__Type.REPORT, false);

                _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
            }

            // The format property is required. GenerateChartAttrTable always stores it, and type
            // is read from it here without a null check.
            ChartViewFormatProperty chartPros = (ChartViewFormatProperty)table[CHARTFORMATPROPS];
            string type = chartPros.Type;

            // Marks the connection's view as a chart and records the chart type code on the view
            // structure. GetRefreshChartInfo later reads that code back as the old chart type.
            this.PELMELIOQueryConnection.VwType = PELMELIO.Common.ViewType.Chart;

            BIChartViewStructure chartStruct = PELMELIOQueryConnection.ViewStructure as BIChartViewStructure;
            if (chartStruct != null)
            {
                chartStruct.ChartType = type;
            }

            // With zero section slices a single list is produced, and the section index -1 stands
            // for that one section in the XML builders.
            int sectionCnt = this._cubeHelper.GetNumSectoinSlices();
            if (table[NUMOFPIES] == null)
            {
                if (sectionCnt == 0)
                {
                    List<String> infoXMLs = new List<string>();
                    infoXMLs.Add(GenerateChartInfoXML(table, _cubeHelper));
                    chartXMLList.Add(infoXMLs);
                }
                else
                {
                    for (int i = 0; i < sectionCnt; i++)
                    {
                        List<String> infoXMLs = new List<string>();
                        infoXMLs.Add(GenerateChartInfoXML(table, _cubeHelper, i, -1, false));
                        chartXMLList.Add(infoXMLs);
                    }
                }
            }
            else
            {
                int pieCntPerSection = -1;
                bool hasCategory = false;
                // Example: if section 0's column edge spans columns 3 to 6, there are 6 - 3 + 1 =
                // 4 pies per section, one per column.
                if (table[NUMOFPIES].ToString().Equals("-99"))
                {
                    GridRangeArea segment = this._cubeHelper.GetColumnEdgeArea(0);
                    pieCntPerSection = segment.colEnd - segment.colStart + 1;
                    hasCategory = true;
                }
                else
                {
                    // Otherwise NUMOFPIES is the measure column count, or 1, as computed by
                    // GenerateChartAttrTable.
                    pieCntPerSection = Convert.ToInt32(table[NUMOFPIES]);
                    table[CHARTFORMATPROPS] = chartPros;
                }

                if (sectionCnt == 0)
                {
                    List<String> infoXMLs = new List<string>();
                    for (int j = 0; j < pieCntPerSection; j++)
                    {
                        infoXMLs.Add(GenerateChartInfoXML(table, _cubeHelper, -1, j, hasCategory));
                    }
                    chartXMLList.Add(infoXMLs);
                }
                else
                {
                    for (int i = 0; i < sectionCnt; i++)
                    {
                        List<String> infoXMLs = new List<string>();
                        for (int j = 0; j < pieCntPerSection; j++)
                        {
                            infoXMLs.Add(GenerateChartInfoXML(table, _cubeHelper, i, j, hasCategory));
                        }
                        chartXMLList.Add(infoXMLs);
                    }
                }
            }
            return chartXMLList;
        }

        /// <summary>
        /// Delegates to the attribute-table overload for a view definition from the catalog. Errors
        /// are shown in a message box and return null instead of propagating.
        /// </summary>
        public ArrayList GenerateChartInfoXMLList(WINSVSDATASETBIND.DataModel viewDataModel, WINSVSMD.ViewDefn view, WINSVSMD.IReportDescriptor repDescr)
        {
            try
            {
                Hashtable chartAttrs = GenerateChartAttrTable((WINSVSMMCHARTFORMATSPEC.ChartViewDefn)view, repDescr);
                return GenerateChartInfoXMLList(chartAttrs, viewDataModel);
            }
            catch (PELMELIOException ex1)
            {
                Utility.ShowMessage(ex1.ExceptionMessage(), STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex2)
            {
                Utility.ShowMessage(ex2.Message, STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }

        protected string[] getDataUsingQueryConnection(string queryConnection)
        {
            try
            {
                QueryConnection qc = new QueryConnection(queryConnection);
                if (queryConnection != null && queryConnection != string.Empty && qc.PromptsSelection != null && qc.PromptsSelection.Count > 0)
                {
                    WINSVSMD.MetadataSvsOpts metaOpt = new WINSVSMD.MetadataSvsOpts();
                    WINSVSMD.IMetadataObjDefn metaObj = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaOpt, false);
                    if (metaObj is WINSVSMD.ReportDefn)
                    {
                        PELMELIOSvsMgr.GetFilteredDataModel((WINSVSMD.ReportDefn)metaObj, qc.ReportPath, qc.ViewName, qc.PromptsSelection);
                    }
                }
                return null;
            }
            catch (PELMELIOException ex1)
            {
                Utility.ShowMessage(ex1.ExceptionMessage(), STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex2)
            {
                Utility.ShowMessage(ex2.Message, STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }
      
        /// <summary>
        /// Builds a comma-separated default x-axis title from the ad hoc view's column labels.
        /// Scatter charts use the x-axis ids, other types the row dimension ids, and pie charts get
        /// nothing. Example: labels A and B give "A,B" once the trailing comma is cut. Unlike the
        /// descriptor-based overload, this one always assigns the title, so a pie chart gets an
        /// empty one.
        /// </summary>
        private void FillInDefaultAxisXTitle(BIAdHocViewDefn adhocView, ChartViewFormatProperty.Axis axis)
        {
            StringBuilder sb = new StringBuilder();
            if (!adhocView.ChartType.ToString().ToUpperInvariant().Equals("PIE"))
            {
                if (adhocView.ChartType.ToString().ToUpperInvariant().Equals("SCATTER"))
                {
                    foreach (string ID in adhocView.XAxisIds.Values)
                    {
                        sb.Append(adhocView.ColumnIdColumnFormulaLabelPairsTable[ID].ToString());
                        sb.Append(",");
                    }
                }
                else
                {
                    foreach (string ID in adhocView.RowDimIds)
                    {
                        sb.Append(adhocView.ColumnIdColumnFormulaLabelPairsTable[ID].ToString());
                        sb.Append(",");
                    }
                }
            }

            string titleLabel = sb.ToString();
            if (!titleLabel.Equals(string.Empty))
            {
                titleLabel = titleLabel.Substring(0, titleLabel.Length - 1);
            }
            axis.TitleLabel.Text = titleLabel;
        }
        /// <summary>
        /// Y-axis counterpart of the method above. Scatter charts take the y-axis ids, other types
        /// the measure ids, and pie charts get an empty title.
        /// </summary>
        private void FillInDefaultAxisYTitle(BIAdHocViewDefn adhocView, ChartViewFormatProperty.Axis axis)
        {
            StringBuilder sb = new StringBuilder();
            if (!adhocView.ChartType.ToString().ToUpperInvariant().Equals("PIE"))
            {
                if (adhocView.ChartType.ToString().ToUpperInvariant().Equals("SCATTER"))
                {
                    foreach (string ID in adhocView.YAxisIds.Values)
                    {
                        sb.Append(adhocView.ColumnIdColumnFormulaLabelPairsTable[ID].ToString());
                        sb.Append(",");
                    }
                }
                else
                {
                    foreach (string ID in adhocView.MsrDimIds)
                    {
                        sb.Append(adhocView.ColumnIdColumnFormulaLabelPairsTable[ID].ToString());
                        sb.Append(",");
                    }
                }
            }

            string titleLabel = sb.ToString();
            if (!titleLabel.Equals(string.Empty))
            {
                titleLabel = titleLabel.Substring(0, titleLabel.Length - 1);
            }
            axis.TitleLabel.Text = titleLabel;

        }

        private ChartViewFormatProperty GenerateChartViewFormatPropertyTable(WINSVSMMCHARTFORMATSPEC.ChartViewDefn chartDefn, WINSVSMD.IReportDescriptor repDescr)
        {
            ChartViewFormatProperty chartFormatPros = new ChartViewFormatProperty();

            return chartFormatPros;
        }

        /// <summary>
        /// Recomputes the pie count with the same rules GenerateChartAttrTable uses for NUMOFPIES;
        /// RefreshDataModel calls it. Non-pie charts give -1. With no categories the result is 1,
        /// or the number of real measure columns when measure labels sit on the category. With
        /// categories the result is that measure count if every category column is a measure, and
        /// -99 as soon as one is not. If no measure column is a real measure, the count is forced
        /// to 1; with no measure columns at all, 0 == 0, so this also gives 1.
        /// </summary>
        private int GetTotalNumOfPieChart(WINSVSMMCHARTFORMATSPEC.ChartViewDefn chartDefn, WINSVSMD.IReportDescriptor repDescr)
        {
            WINSVSMD.ChartViewDescriptor chartDesc = new WINSVSMD.ChartViewDescriptor((WINSVSMMCHARTFORMATSPEC.BaseGraphViewDefn)chartDefn);

            Hashtable table = new System.Collections.Hashtable();
            ChartViewFormatProperty chartPros = new ChartViewFormatProperty();
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? type = chartDesc.GetChartType();
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartSubType? subtype = chartDesc.GetChartSubtype();
            // A nullable enum formats as its value name, or as an empty string when it has no
            // value, so a missing type matches no branch below.
            string stype = type.ToString();
            string ssubtype = subtype.ToString();
            int noOfPies = -1;

            if (stype.ToUpperInvariant().Equals("PIE"))
            {
                int numOfCategories = chartDefn.ChartSelections.Categories.Count;
                int numOfMeasureColumns = chartDefn.ChartSelections.MeasureColumns.Count;
                int numOfValidMeasureColumns = 0;
                int numOfTextMeasureColumns = 0;
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn column in chartDefn.ChartSelections.MeasureColumns)
                {
                    string colID = column.ColumnId;
                    WINSVSMD.ICriteria criteriaDefn = chartDefn.ReportCriteria;
                    if (((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(colID)).IsMeasureColumn)
                    {
                        numOfValidMeasureColumns++;
                    }
                    else
                    {
                        numOfTextMeasureColumns++;
                    }
                }

                if (numOfTextMeasureColumns == numOfMeasureColumns)
                {
                    numOfValidMeasureColumns = 1;
                }

                int numOfSeriesGenerators = chartDefn.ChartSelections.SeriesGenerators.Count;

                if (numOfCategories == 0)
                {
                    if (!chartDefn.ChartSelections.MeasureLabelsOnCategory)
                    {
                        noOfPies = 1;
                    }
                    else
                    {
                        noOfPies = numOfValidMeasureColumns;
                    }
                }
                else
                {
                    List<WINSVSMMCHARTFORMATSPEC.ChartSelections__Category> categories = chartDefn.ChartSelections.Categories;
                    bool valid = true;
                    foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__Category cat in categories)
                    {
                        string colID = cat.ColumnId;
                        WINSVSMD.ICriteria criteriaDefn = chartDefn.ReportCriteria;
                        if (((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(colID)).IsMeasureColumn)
                        {
                            continue;
                        }
                        else
                        {
                            noOfPies = -99;
                            valid = false;
                            break;
                        }
                    }
                    if (valid == true)
                    {
                        noOfPies = numOfValidMeasureColumns;
                    }
                }
            }
            return noOfPies;
        }

        /// <summary>
        /// Turns a chart view definition into the Hashtable the XML builders read. CHARTFORMATPROPS
        /// holds a ChartViewFormatProperty with the title, section flag, data-label, legend, axis,
        /// canvas, series-colour and plot-area settings, plus the chart type code. NUMOFPIES is
        /// added only for pie charts. Most format reads sit inside empty catch blocks, so a missing
        /// or malformed part of the format spec leaves that setting at its default instead of
        /// failing the whole chart.
        /// </summary>
        private Hashtable GenerateChartAttrTable(WINSVSMMCHARTFORMATSPEC.ChartViewDefn chartDefn, WINSVSMD.IReportDescriptor repDescr)
        {
            WINSVSMD.ChartViewDescriptor chartDesc = new WINSVSMD.ChartViewDescriptor((WINSVSMMCHARTFORMATSPEC.BaseGraphViewDefn)chartDefn);

            Hashtable table = new System.Collections.Hashtable();
            ChartViewFormatProperty chartPros = new ChartViewFormatProperty();
            // Measurement axis is a continuous number scale of the same magnitude as your chart values and is plotted along the Y axis.
            // Category axis is an ordinal scale representing the major category groups and is plotted along the horizontal or X axis.
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? type = chartDesc.GetChartType();
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartSubType? subtype = chartDesc.GetChartSubtype();

            // TITLE
            string title = string.Empty;
            // The caption is used when present. When it is absent or blank, the title becomes the
            // measure column names joined with commas.
            if (chartDesc.GetTitleCaption() != null)
            {
                title = ((WINSVSMM.NameDescr)chartDesc.GetTitleCaption()).DisplayName;
            }
            try
            {
                // Example: measures named Revenue and Cost give "Revenue,Cost". With no measure
                // columns, Substring(0, -1) throws, the catch below swallows the exception, and
                // the title stays empty.
                if (title == null || title.Equals(string.Empty))
                {
                    title = string.Empty;
                    List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> cols = chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                    foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in cols)
                    {
                        title += ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        title += ",";
                    }
                    title = title.Substring(0, title.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            // Chart Selections

            // Series
            WINSVSMMCHARTFORMATSPEC.ChartSelections chartSelectionsDesc = chartDesc.GetChartViewDefn().ChartSelections;
            // SeriesGeneratorCount keeps its default when the view has no series generators;
            // AddBubbleSeriesColor tests this value.
            if (chartSelectionsDesc.SeriesGenerators != null)
            {
                chartPros.SeriesGeneratorCount = chartSelectionsDesc.SeriesGenerators.Count;
            }
            // Any section in the selections turns on the sub-title written by
            // GenerateChartInfoXML.
            if (chartSelectionsDesc.Section != null)
            {
                chartPros.HasSection = true;
            }

            chartPros.Title = title;

            WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__CanvasFormat canvasFormat = chartDefn.FormatSpec.CanvasFormat;
            if (canvasFormat != null)
            {
                try
                {
                    // Only SHOW_LABELS_WHERE_DATA_AVAILABLE makes labels visible. The three
                    // display modes listed below hide them, and any other mode keeps the IsHidden
                    // value FillInFontFormat produced. GenerateChartSeries writes a dataLabels
                    // block only when labels are not hidden.
                    WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels labels = canvasFormat.DataLabels;
                    ChartViewFormatProperty.LabelFormat labelformat = FillInFontFormat(labels.TextFormat.Font);
                    WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay labelDisp = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay)labels.Display;
                    if (labelDisp.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay.SHOW_LABELS_WHERE_DATA_AVAILABLE))
                    {
                        labelformat.IsHidden = false;
                    }
                    else if (labelDisp.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay.SHOW_NO_LABELS) ||
                        labelDisp.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay.SHOW_FIRST_LAST_LABELS_ONLY) ||
                        labelDisp.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__DataLabels__DataLabelsDisplay.SHOW_FIRST_LABEL_ONLY))
                    {
                        labelformat.IsHidden = true;
                    }
                    chartPros.ChartCanvas.ChartDataLabel.Label = labelformat;
                }
                catch (Exception)
                {
                }
            }

            if (chartDefn.FormatSpec.LegendFormat != null)
            {
                try
                {
                    // Each named legend position maps to a fixed numeric code string for the
                    // legend's position attribute, and an unrecognised position gets the same code
                    // as RIGHT. NONE switches the legend off and leaves the position null.
                    WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__LegendFormat__LegendPosition position = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__LegendFormat__LegendPosition)chartDefn.FormatSpec.LegendFormat.Position;
                    string svPosition = null;
                    if (position.ToString().ToUpperInvariant().Equals("BOTTOM"))
                    {
                        svPosition = "-4107";
                    }
                    else if (position.ToString().ToUpperInvariant().Equals("TOP"))
                    {
                        svPosition = "-4160";
                    }
                    else if (position.ToString().ToUpperInvariant().Equals("RIGHT"))
                    {
                        svPosition = "-4152";
                    }
                    else if (position.ToString().ToUpperInvariant().Equals("LEFT"))
                    {
                        svPosition = "-4131";
                    }
                    else if (position.ToString().ToUpperInvariant().Equals("NONE"))
                    {
                        chartPros.Legend.HasLegend = false;
                    }
                    else
                    {
                        svPosition = "-4152";
                    }
                    // Stored as a flag. GenerateChartInfoXML writes it as transparency 1 when true
                    // and 0 when false.
                    bool transparency = chartDefn.FormatSpec.LegendFormat.TransparentFill;
                    chartPros.Legend.Position = svPosition;
                    chartPros.Legend.Transparency = transparency;

                    // Colour and line style are read in separate try blocks, so a missing colour
                    // does not drop the line style, and the reverse.
                    WINSVSMMFORMATSPEC.Border border = chartDefn.FormatSpec.LegendFormat.Border;
                    if (border != null)
                    {
                        try
                        {
                            string color = border.Color.Value;
                            chartPros.Legend.Border.Color = color;
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            string lineStyle = border.Style.Value.ToString();
                            chartPros.Legend.Border.LineStyle = lineStyle;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    WINSVSMMFORMATSPEC.Color cl = chartDefn.FormatSpec.LegendFormat.FillColor;
                    if (cl != null)
                    {
                        try
                        {
                            string backGroundColor = cl.Value;
                            chartPros.Legend.BackgroundColor = backGroundColor;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Legend text takes the font's colour, effect name, style name, size and
                    // family. If any of these cannot be read, the catch drops the whole legend
                    // label.
                    WINSVSMMFORMATSPEC.TextFormat textFormat = chartDefn.FormatSpec.LegendFormat.TextFormat;
                    if (textFormat != null)
                    {
                        try
                        {
                            WINSVSMMFORMATSPEC.Font font = textFormat.Font;
                            WINSVSMMFORMATSPEC.Color fcolor = textFormat.Color;

                            string color = font.Color.Value;
                            string fontEffect = ((WINSVSMMFORMATSPEC.Font__FontEffects)font.Effects).ToString();
                            string style = ((WINSVSMMFORMATSPEC.Font__FontStyle)font.Style).ToString();
                            string size = font.Size;
                            string family = font.Family;

                            ChartViewFormatProperty.LabelFormat labelFormat = new ChartViewFormatProperty.LabelFormat();
                            labelFormat.Color = color;
                            labelFormat.Effect = fontEffect;
                            labelFormat.Family = family;
                            labelFormat.Size = size;
                            labelFormat.Style = style;

                            chartPros.Legend.Label = labelFormat;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxesFormat axesFormat = chartDefn.FormatSpec.AxesFormat;

            // Each axis format entry produces one Axis, filled with tick-label and title
            // formatting and stored under its axis type. Entries with no axis type are dropped.
            List<WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat> axisFormats = chartDefn.FormatSpec.AxesFormat.AxisFormats;
            foreach (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat formatItem in axisFormats)
            {
                ChartViewFormatProperty.Axis axis = new ChartViewFormatProperty.Axis();

                // Axis Labels
                WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel axisLabel = formatItem.Label;
                if (axisLabel != null)
                {
                    try
                    {
                        axis.DataFormat = axisLabel.DataFormat;
                        // The rotation enum becomes an orientation angle string. Left rotations
                        // give positive degrees, right rotations negative ones, and ROTATE_NULL
                        // gives "0". For 15 and 60 the code uses the constants XL_BUBBLE and
                        // XL_3D_BAR_CLUSTERED, whose string values are "15" and "60". Any other
                        // rotation leaves Orientation unset.
                        ChartViewFormatProperty.LabelFormat tickerlabel = this.FillInFontFormat(axisLabel.Format.Font);

                        if (axisLabel.Rotation != null)
                        {
                            if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_NULL))
                            {
                                tickerlabel.Orientation = "0";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_LEFT_15))
                            {
                                tickerlabel.Orientation = XL_BUBBLE;
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_LEFT_30))
                            {
                                tickerlabel.Orientation = "30";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_LEFT_45))
                            {
                                tickerlabel.Orientation = "45";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_LEFT_60))
                            {
                                tickerlabel.Orientation = XL_3D_BAR_CLUSTERED;
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_LEFT_90))
                            {
                                tickerlabel.Orientation = "90";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_RIGHT_15))
                            {
                                tickerlabel.Orientation = "-15";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_RIGHT_30))
                            {
                                tickerlabel.Orientation = "-30";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_RIGHT_45))
                            {
                                tickerlabel.Orientation = "-45";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_RIGHT_60))
                            {
                                tickerlabel.Orientation = "-60";
                            }
                            else if (axisLabel.Rotation.Value.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisLabel__Rotation.ROTATE_RIGHT_90))
                            {
                                tickerlabel.Orientation = "-90";
                            }
                        }
                        tickerlabel.IsHidden = axisLabel.Display;

                        axis.TickerLabel = tickerlabel;
                    }
                    catch (Exception)
                    {
                    }
                }

                WINSVSMMFORMATSPEC.Title chartTitle = formatItem.Title;
                if (chartTitle != null)
                {
                    try
                    {
                        // Title font effects map to STRIKETHROUGH, UNDERLINE or an empty string.
                        // Styles map to BOLD, BOLDREGULAR, ITALIC or REGULAR, and REGULAR also
                        // covers NONE and CAPS. FillInFontFormat uses the same mapping.
                        axis.TitleLabel.Text = ((WINSVSMM.NameDescr)chartTitle.Caption).DisplayName;
                        if (chartTitle.Format != null && chartTitle.Format.Font != null)
                        {
                            axis.TitleLabel.Color = chartTitle.Format.Font.Color.Value;
                            axis.TitleLabel.Family = chartTitle.Format.Font.Family;
                            axis.TitleLabel.Size = chartTitle.Format.Font.Size;

                            if (chartTitle.Format.Font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.NONE) ||
                                chartTitle.Format.Font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.NONE))
                            {
                                axis.TitleLabel.Effect = string.Empty;
                            }
                            else if (chartTitle.Format.Font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.STRIKETHROUGH))
                            {
                                axis.TitleLabel.Effect = "STRIKETHROUGH";
                            }
                            else if (chartTitle.Format.Font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.UNDERLINE))
                            {
                                axis.TitleLabel.Effect = "UNDERLINE";
                            }
                            if (chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.BOLD))
                            {
                                axis.TitleLabel.Style = "BOLD";
                            }
                            else if (chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.BOLD_REGULAR))
                            {
                                axis.TitleLabel.Style = "BOLDREGULAR";
                            }
                            else if (chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.ITALIC))
                            {
                                axis.TitleLabel.Style = "ITALIC";
                            }
                            else if (chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.REGULAR) ||
                                chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.NONE) ||
                                chartTitle.Format.Font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.CAPS))
                            {
                                axis.TitleLabel.Style = "REGULAR";
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Axis Type  if Axis type is not define in the prefilled chart XML, do not insert the axis item
                if (formatItem.Axis != null)
                {
                    try
                    {
                        // X_Axis = 0, Y_Axis = 1, Y2_Axis = 2
                        WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat__AxisType axisType = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat__AxisType)formatItem.Axis;
                        // A blank title is replaced with the default built from the view's columns
                        // before the axis is stored. The matching Has...NonDefaultFormat flag then
                        // records that the view supplied this axis.
                        if (axisType.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat__AxisType.X_Axis))
                        {
                            axis.Type = XAXISTYPE;
                            if (axis.TitleLabel.Text == null || axis.TitleLabel.Text.Equals(string.Empty))
                            {
                                FillInDefaultAxisXTitle(chartDesc, repDescr, axis);
                            }
                            chartPros.Axes.Add(axis.Type, axis);
                            HasXAxisNonDefaultFormat = true;
                        }
                        else if (axisType.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat__AxisType.Y_Axis))
                        {
                            axis.Type = Y1AXISTYPE;
                            if (axis.TitleLabel.Text == null || axis.TitleLabel.Text.Equals(string.Empty))
                            {
                                FillInDefaultAxisY1Title(chartDesc, repDescr, axis);
                            }
                            chartPros.Axes.Add(axis.Type, axis);
                            HasY1AxisNonDefaultFormat = true;
                        }
                        else if (axisType.Equals(WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__AxisFormat__AxisType.Y2_Axis))
                        {
                            axis.Type = Y2AXISTYPE;
                            if (axis.TitleLabel.Text == null || axis.TitleLabel.Text.Equals(string.Empty))
                            {
                                FillInDefaultAxisY2Title(chartDesc, repDescr, axis);
                            }
                            chartPros.Axes.Add(axis.Type, axis);
                            HasY2AxisNonDefaultFormat = true;
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Use default format if some axes do not have format defined
            if (!HasXAxisNonDefaultFormat)
            {

                // An axis the view did not format still gets an entry with a default title built
                // from the columns, so GenerateChartInfoXML finds an Axis for each axis it writes.
                try
                {
                    ChartViewFormatProperty.Axis xaxis = (ChartViewFormatProperty.Axis)chartPros.Axes[XAXISTYPE];
                    if (xaxis == null)
                    {
                        xaxis = new ChartViewFormatProperty.Axis();
                    }
                    FillInDefaultAxisXTitle(chartDesc, repDescr, xaxis);
                    xaxis.Type = XAXISTYPE;
                    chartPros.Axes.Add(xaxis.Type, xaxis);
                }
                catch (Exception)
                {
                }
            }
            if (!HasY1AxisNonDefaultFormat)
            {
                try
                {
                    ChartViewFormatProperty.Axis y1axis = (ChartViewFormatProperty.Axis)chartPros.Axes[Y1AXISTYPE];
                    if (y1axis == null)
                    {
                        y1axis = new ChartViewFormatProperty.Axis();
                    }
                    FillInDefaultAxisY1Title(chartDesc, repDescr, y1axis);
                    y1axis.Type = Y1AXISTYPE;
                    chartPros.Axes.Add(y1axis.Type, y1axis);
                }
                catch (Exception)
                {
                }
            }
            if (!HasY2AxisNonDefaultFormat)
            {
                try
                {
                    ChartViewFormatProperty.Axis y2axis = (ChartViewFormatProperty.Axis)chartPros.Axes[Y2AXISTYPE];
                    if (y2axis == null)
                    {
                        y2axis = new ChartViewFormatProperty.Axis();
                    }
                    FillInDefaultAxisY2Title(chartDesc, repDescr, y2axis);
                    y2axis.Type = Y2AXISTYPE;
                    chartPros.Axes.Add(y2axis.Type, y2axis);
                }
                catch (Exception)
                {
                }
            }


            // 'chartprops
            WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__CanvasFormat canvasFormats2 = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__CanvasFormat)chartDefn.FormatSpec.CanvasFormat;
            // Canvas background colour and gradient flag. GenerateChartInfoXML writes the colour
            // into the chartArea fill.
            if (canvasFormats2 != null)
            {
                try
                {
                    if (canvasFormats2.BgColor != null)
                    {
                        chartPros.ChartCanvas.BackgroundColor = canvasFormats2.BgColor.Value;
                    }
                    chartPros.ChartCanvas.IsGradient = canvasFormats2.ShowGradient;
                }
                catch (Exception)
                {
                }
            }

            // Series colours are keyed by the rule's series position. AddSeriesColor looks them up
            // at series index + 1, so positions are 1-based: position 1 colours series 0.
            WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__SeriesFormat seriesFormats = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__SeriesFormat)chartDefn.FormatSpec.SeriesFormat;
            if (seriesFormats != null)
            {
                if (seriesFormats.FormatGroups != null)
                {
                    foreach (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__SeriesFormat__SeriesFormatGroup group in seriesFormats.FormatGroups)
                    {
                        if (group.FormatRules != null)
                        {
                            foreach (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__SeriesFormat__SeriesFormatRule sFormats in group.FormatRules)
                            {
                                if (sFormats != null)
                                {
                                    if (sFormats.VisualFormat != null && sFormats.VisualFormat.Color != null)
                                    {
                                        ChartViewFormatProperty.SeriesFormat sFormatClone = new ChartViewFormatProperty.SeriesFormat(sFormats.VisualFormat.Color.Value);
                                        chartPros.seriesFormats.Add(sFormats.SeriesCondition.Position, sFormatClone);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // PlotAreaFormat
            WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__PlotAreaFormat plotAreaFormats = (WINSVSMMCHARTFORMATSPEC.ChartFormatSpec__PlotAreaFormat)chartDefn.FormatSpec.PlotAreaFormat;
            // Plot area fill colour, written into the plotArea block by GenerateChartInfoXML.
            if (plotAreaFormats != null)
            {
                try
                {
                    if (plotAreaFormats.FillColor != null)
                    {
                        chartPros.ChartPlotArea.BackgroundColor = plotAreaFormats.FillColor.Value;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The effect name decides between the flat and the 3D type codes in
            // FillInExcelChartType.
            WINSVSMMCHARTFORMATSPEC.ChartStyle__ChartEffect? effect = chartDefn.ChartDisplay.Style.Effect;

            string stype = type.ToString();
            string ssubtype = subtype.ToString();
            // The type code is chosen from the upper-cased type, subtype and effect names.
            FillInExcelChartType(chartDesc, chartPros, stype, ssubtype, effect.ToString());

            // Number of pies = -1: no section, 1 section; -99: pie with non-measure columns on rows or columns
            // For charting, we are going to render section number of charts, each section has numberofpies graphs
            if (stype.ToUpperInvariant().Equals("PIE"))
            {
                // Same pie counting as GetTotalNumOfPieChart, but the result goes into the table.
                // Non-pie charts get no NUMOFPIES entry, which GenerateChartInfoXMLList reads as
                // one chart per section. Example: two measure columns of which one is a real
                // measure, no categories, and measure labels on the category give NUMOFPIES = 1.
                int numOfCategories = chartDefn.ChartSelections.Categories.Count;
                int numOfMeasureColumns = chartDefn.ChartSelections.MeasureColumns.Count;
                int numOfValidMeasureColumns = 0;
                int numOfTextMeasureColumns = 0;
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn column in chartDefn.ChartSelections.MeasureColumns)
                {
                    string colID = column.ColumnId;
                    WINSVSMD.ICriteria criteriaDefn = chartDefn.ReportCriteria;
                    if (((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(colID)).IsMeasureColumn)
                    {
                        numOfValidMeasureColumns++;
                    }
                    else
                    {
                        numOfTextMeasureColumns++;
                    }
                }

                if (numOfTextMeasureColumns == numOfMeasureColumns)
                {
                    numOfValidMeasureColumns = 1;
                }

                int numOfSeriesGenerators = chartDefn.ChartSelections.SeriesGenerators.Count;

                if (numOfCategories == 0)
                {
                    if (!chartDefn.ChartSelections.MeasureLabelsOnCategory)
                    {
                        table.Add(NUMOFPIES, 1);
                    }
                    else
                    {
                        table.Add(NUMOFPIES, numOfValidMeasureColumns);
                    }
                }
                else
                {
                    List<WINSVSMMCHARTFORMATSPEC.ChartSelections__Category> categories = chartDefn.ChartSelections.Categories;
                    bool valid = true;
                    foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__Category cat in categories)
                    {
                        string colID = cat.ColumnId;
                        WINSVSMD.ICriteria criteriaDefn = chartDefn.ReportCriteria;
                        if (((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(colID)).IsMeasureColumn)
                        {
                            continue;
                        }
                        else
                        {
                            table.Add(NUMOFPIES, -99);
                            valid = false;
                            break;
                        }
                    }
                    if (valid == true)
                    {
                        table.Add(NUMOFPIES, numOfValidMeasureColumns);
                    }
                }


            }


            // The format property is always stored, even when parts of it could not be read.
            table.Add(CHARTFORMATPROPS, chartPros);
            return table;
        }

        /// <summary>
        /// Default x-axis title for a chart descriptor. Scatter and bubble charts use the display
        /// names of the X_MEASURE columns; other types use the names of the category columns. The
        /// names are joined with commas. An empty result leaves the axis title as it was.
        /// </summary>
        private static void FillInDefaultAxisXTitle(WINSVSMD.ChartViewDescriptor chartDesc, WINSVSMD.IReportDescriptor repDescr, ChartViewFormatProperty.Axis axis)
        {
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? type = chartDesc.GetChartType();
            string titleLabel = string.Empty;
            if (type.Value.ToString().ToUpperInvariant().Equals("SCATTER"))
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns)
                {
                    if (col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE)
                    {
                        string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        titleLabel += colTitle;
                        titleLabel += ",";
                    }
                }
            }
            else if (type.Value.ToString().ToUpperInvariant().Equals("BUBBLE"))
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns)
                {
                    if (col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE)
                    {
                        string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        titleLabel += colTitle;
                        titleLabel += ",";
                    }
                }
            }
            else
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__Category col in chartDesc.GetChartViewDefn().ChartSelections.Categories)
                {
                    string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                    titleLabel += colTitle;
                    titleLabel += ",";
                }
            }

            if (!titleLabel.Equals(string.Empty))
            {
                titleLabel = titleLabel.Substring(0, titleLabel.Length - 1);
                axis.TitleLabel.Text = titleLabel;
            }
        }

        /// <summary>
        /// Default primary y-axis title: the display names of the Y_MEASURE and Y1_MEASURE columns,
        /// joined with commas. All three branches select the same columns. Nothing is assigned when
        /// no column qualifies.
        /// </summary>
        private static void FillInDefaultAxisY1Title(WINSVSMD.ChartViewDescriptor chartDesc, WINSVSMD.IReportDescriptor repDescr, ChartViewFormatProperty.Axis axis)
        {
            string yaxis = string.Empty;
            WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? type = chartDesc.GetChartType();
            if (type.Value.ToString().ToUpperInvariant().Equals("SCATTER"))
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns)
                {
                    if (col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE ||
                        col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y1_MEASURE)
                    {
                        string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        yaxis += colTitle;
                        yaxis += ",";
                    }
                }
            }
            else if (type.Value.ToString().ToUpperInvariant().Equals("BUBBLE"))
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns)
                {
                    if (col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE ||
                        col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y1_MEASURE)
                    {
                        string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        yaxis += colTitle;
                        yaxis += ",";
                    }
                }
            }
            else
            {
                foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn col in chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns)
                {
                    if (col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE ||
                        col.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y1_MEASURE)
                    {
                        string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(col.ColumnId)).NameDescr.DisplayName;
                        yaxis += colTitle;
                        yaxis += ",";
                    }
                }
            }
            if (!yaxis.Equals(string.Empty))
            {
                yaxis = yaxis.Substring(0, yaxis.Length - 1);
                axis.TitleLabel.Text = yaxis;
            }
        }

        /// <summary>
        /// Default secondary y-axis title from the Y2_MEASURE columns. An empty result leaves the
        /// title untouched, so a chart with no such column keeps whatever text the axis already
        /// had.
        /// </summary>
        private static void FillInDefaultAxisY2Title(WINSVSMD.ChartViewDescriptor chartDesc, WINSVSMD.IReportDescriptor repDescr, ChartViewFormatProperty.Axis axis)
        {
            List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
            string y2Axis = string.Empty;

            foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
            {
                if (measureCol.MeasureType.Value == WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y2_MEASURE)
                {
                    string colTitle = ((WINSVSMD.ColumnDefn)repDescr.GetCriteriaDescriptor().GetColumnByID(measureCol.ColumnId)).NameDescr.DisplayName;
                    y2Axis += colTitle;
                    y2Axis += ",";
                }
            }

            if (!y2Axis.Equals(string.Empty))
            {
                y2Axis = y2Axis.Substring(0, y2Axis.Length - 1);
                axis.TitleLabel.Text = y2Axis;
            }
        }

        /// <summary>
        /// Copies colour, family and size from a font and maps its effect and style enums to the
        /// strings the chart XML expects. A null font gives an empty LabelFormat. If any read
        /// throws, the partly filled format is returned as it is; a missing colour, which is read
        /// first, leaves every other field unset as well.
        /// </summary>
        private ChartViewFormatProperty.LabelFormat FillInFontFormat(WINSVSMMFORMATSPEC.Font font)
        {
            ChartViewFormatProperty.LabelFormat labelformat = new ChartViewFormatProperty.LabelFormat();
            if (font != null)
            {
                try
                {
                    labelformat.Color = font.Color.Value;
                    labelformat.Family = font.Family;
                    labelformat.Size = font.Size;

                    if (font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.NONE) ||
                        font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.NONE))
                    {
                        labelformat.Effect = string.Empty;
                    }
                    else if (font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.STRIKETHROUGH))
                    {
                        labelformat.Effect = "STRIKETHROUGH";
                    }
                    else if (font.Effects.Value.Equals(WINSVSMMFORMATSPEC.Font__FontEffects.UNDERLINE))
                    {
                        labelformat.Effect = "UNDERLINE";
                    }
                    if (font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.BOLD))
                    {
                        labelformat.Style = "BOLD";
                    }
                    else if (font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.BOLD_REGULAR))
                    {
                        labelformat.Style = "BOLDREGULAR";
                    }
                    else if (font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.ITALIC))
                    {
                        labelformat.Style = "ITALIC";
                    }
                    else if (font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.REGULAR) ||
                        font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.NONE) || font.Style.Value.Equals(WINSVSMMFORMATSPEC.Font__FontStyle.CAPS))
                    {
                        labelformat.Style = "REGULAR";
                    }
                }
                catch (Exception)
                {
                    return labelformat;
                }
            }
            return labelformat;
        }

        /// <summary>
        /// Chooses the chart type code from the view's type, subtype and effect names, all compared
        /// upper-cased, and stores it in chartFormatPros.Type. BAR and LINE_BAR share the bar
        /// branch. With EFFECT_3D, BAR gets the 3D code while LINE_BAR keeps the flat one: BAR +
        /// HORIZONTAL + EFFECT_3D gives XL_3D_BAR_CLUSTERED, and LINE_BAR + HORIZONTAL + EFFECT_3D
        /// gives XL_BAR_CLUSTERED. A type or subtype not listed here leaves Type unchanged.
        /// </summary>
        private void FillInExcelChartType(WINSVSMD.ChartViewDescriptor chartViewDesc, ChartViewFormatProperty chartFormatPros, string stype, string ssubtype, string seffect)
        {
            switch (stype.ToUpperInvariant())
            {
                case "BAR":
                case "LINE_BAR":
                    // DEFAULT, BASIC and STANDARD all give clustered columns.
                    if (ssubtype.ToUpperInvariant().Equals("DEFAULT") || ssubtype.ToUpperInvariant().Equals("BASIC") || ssubtype.ToUpperInvariant().Equals("STANDARD"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_COLUMN_CLUSTERED;    // Excel VBA chart type constant
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_COLUMN_CLUSTERED;    // Excel VBA chart type constant
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_COLUMN_CLUSTERED;
                        }
                    }
                    else if (ssubtype.ToUpperInvariant().Equals("HORIZONTAL"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_BAR_CLUSTERED;
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_BAR_CLUSTERED;
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_BAR_CLUSTERED;
                        }
                    }
                    else if (ssubtype.ToUpperInvariant().Equals("STACKED"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_COLUMN_STACKED;
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_COLUMN_STACKED;
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_COLUMN_STACKED;
                        }
                    }
                    else if (ssubtype.ToUpperInvariant().Equals("HORIZONTAL_STACKED"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_BAR_STACKED;
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_BAR_STACKED;
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_BAR_STACKED;
                        }
                    }
                    else if (ssubtype.ToUpperInvariant().Equals("HUNDRED_PCT_STACKED"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_COLUMN_STACKED100;
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_COLUMN_STACKED100;
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_COLUMN_STACKED100;
                        }
                    }
                    else if (ssubtype.ToUpperInvariant().Equals("HORIZONTAL_HUNDRED_PCT_STACKED"))
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            if (stype.ToUpperInvariant().Equals("LINE_BAR"))
                            {
                                chartFormatPros.Type = XL_BAR_STACKED100;
                            }
                            else
                            {
                                chartFormatPros.Type = XL_3D_BAR_STACKED100;
                            }
                        }
                        else
                        {
                            chartFormatPros.Type = XL_BAR_STACKED100;
                        }
                    }

                    // Line series of a line-bar combination are drawn as lines on the column chart
                    if (stype.ToUpperInvariant().Equals("LINE_BAR") && chartViewDesc != null)
                    {
                        // For a line-bar combination, the column ids drawn as lines are recorded
                        // along with the axis sync flag. GenerateChartSeriesCollection turns these
                        // ids into series positions, and GenerateChartSeries marks those series as
                        // line type, moving them to axis group 2 when the axes are not
                        // synchronised.
                        List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartViewDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                        ArrayList lineSeriesList = new ArrayList();
                        foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
                        {
                            if (measureCol.RiserType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__RiserType.LINE))
                            {
                                lineSeriesList.Add(measureCol.ColumnId);
                            }
                        }
                        chartFormatPros.LineSeriesList = lineSeriesList;
                        chartFormatPros.SyncAxis = chartViewDesc.GetChartViewDefn().FormatSpec.AxesFormat.SyncAxis;
                    }

                    break;
                case "LINE":
                    //<EnumValue Value="XL_1_DIMENTIONAL_LINE  4"/>
                    //<EnumValue Value="XL_1_DIMENTIONAL_LINE_WITH_MARKERS = 65"/>
                    //<EnumValue Value="XL_2_DIMENTIONAL_LINE =  -4101"/>           '3d Line
                    if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                    {
                        // Line charts use the marker variant unless the effect is 3D.
                        chartFormatPros.Type = XL_3D_LINE;
                    }
                    else
                    {
                        chartFormatPros.Type = XL_LINE_MARKERS;
                    }

                    break;
                case "AREA":
                    //<EnumValue Value="XL_AREA_, 1"/> 'Area Chart
                    //<EnumValue Value="XL_AREA_STACKED = 76"/>
                    //<EnumValue Value="XL_AREA_STACKED100 = 77"/>
                    //<EnumValue Value="XL_AREA_3D = -4098"/>                            '3D Area.
                    //<EnumValue Value="XL_AREA_3D_STACKED = 78"/>
                    //<EnumValue Value="XL_AREA_3D_STACKED100 = 79"/>
                    if (ssubtype.ToUpperInvariant().Equals("DEFAULT") || ssubtype.ToUpperInvariant().Equals("STACKED"))
                    {
                        // DEFAULT and STACKED area subtypes both give stacked area; every other
                        // area subtype is treated as 100% stacked.
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            chartFormatPros.Type = XL_3D_AREA_STACKED;
                        }
                        else
                        {
                            chartFormatPros.Type = XL_AREA_STACKED;
                        }
                    }
                    else
                    {
                        if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                        {
                            chartFormatPros.Type = XL_3D_AREA_STACKED100;
                        }
                        else
                        {
                            chartFormatPros.Type = XL_AREA_STACKED100;
                        }
                    }

                    break;
                case "RADAR":
                    // Radar charts always use the marker variant, whatever the subtype or effect.
                    chartFormatPros.Type = XL_RADAR_Markers;

                    break;
                case "BUBBLE":
                    if (seffect.ToUpperInvariant().Equals("EFFECT_3D"))
                    {
                        chartFormatPros.Type = XL_3D_BUBBLE;
                    }
                    else
                    {
                        chartFormatPros.Type = XL_BUBBLE;
                    }
                    // Bubble measures are split into x, y and size maps keyed by the measure's
                    // position in the selection list, stored as a string; for example "0" is the
                    // first column. GenerateChartSeriesCollection parses these keys back into row
                    // offsets within each measure group.
                    if (chartViewDesc != null)
                    {
                        List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartViewDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                        Hashtable xAxisMeasureHash = new Hashtable();
                        Hashtable yAxisMeasureHash = new Hashtable();
                        Hashtable bubbleSizeMeasureHash = new Hashtable();
                        int i = 0;
                        foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
                        {
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE))
                            {
                                xAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE))
                            {
                                yAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.SYMBOL_MEASURE))
                            {
                                bubbleSizeMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            i++;
                        }
                        chartFormatPros.XAxisMeasureList = xAxisMeasureHash;
                        chartFormatPros.YAxisMeasureList = yAxisMeasureHash;
                        chartFormatPros.BubbleSizeMeasureList = bubbleSizeMeasureHash;
                    }
                    break;
                case "PIE":
                    // <EnumValue Value="XL_PIE_ 5"/>       'Pie Chart
                    chartFormatPros.Type = seffect.ToUpperInvariant().Equals("EFFECT_3D") ? XL_3D_PIE : XL_PIE;
                    break;
                case "SCATTER":
                    // Scatter uses the same position-keyed x and y maps as bubble, without a size
                    // map.
                    chartFormatPros.Type = XL_XY_SCATTER;
                    if (chartViewDesc != null)
                    {
                        List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartViewDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                        Hashtable xAxisMeasureHash = new Hashtable();
                        Hashtable yAxisMeasureHash = new Hashtable();
                        int i = 0;
                        foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
                        {
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE))
                            {
                                xAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE))
                            {
                                yAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            i++;
                        }
                        chartFormatPros.XAxisMeasureList = xAxisMeasureHash;
                        chartFormatPros.YAxisMeasureList = yAxisMeasureHash;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the section part of an existing chart title with the header of section
        /// sectionIndex. The text after the last newline is taken as the section part: "Sales" over
        /// "East", with header West, becomes "Sales" over "West". A title with no newline is
        /// replaced by the header outright. An empty or missing title, or an empty header, leaves
        /// the title unchanged.
        /// </summary>
        private static void RefreshChartTitle(SO.ISVChart chart, int sectionIndex, CubeWalkerHelper _cubeHelper)
        {
            string tempSectionTitle = _cubeHelper.GetSectionHeader(sectionIndex);

            if (tempSectionTitle != null && !tempSectionTitle.Equals(string.Empty))
            {
                string existingChartTitle = chart.Title;
                if (existingChartTitle != null && !existingChartTitle.Equals(string.Empty))
                {
                    if (existingChartTitle.Contains(Environment.NewLine))
                    {
                        int idx = existingChartTitle.LastIndexOf(Environment.NewLine);
                        existingChartTitle = existingChartTitle.Remove(idx);
                        existingChartTitle += Environment.NewLine;
                        existingChartTitle += tempSectionTitle;
                    }
                    else
                    {
                        existingChartTitle = tempSectionTitle;
                    }
                }
                chart.Title = existingChartTitle;
            }
        }


        /// <summary>
        /// Writes the inner elements of one axis into buf; the caller writes the enclosing axis
        /// element. A null axis writes a complete default axis element whose tick labels use size
        /// 12. Otherwise the title block appears only when there is title text, and the scale and
        /// gridline elements are written empty. Tick labels get a fixed orientation code and the
        /// ticker font, with size 12 when no size is set. TickerLabel must be non-null on a
        /// non-null axis.
        /// </summary>
        private static void FillInAxisFormat(StringBuilder buf, ChartViewFormatProperty.Axis axis)
        {
            // 'Type 1
            if (axis == null)
            {
                // 'Axis group is PrimaryColorScale or SecondaryColorScale
                buf.Append("<axis axisGroup=\"1\" axisType=\"1\">");
                // 'Font Format
                buf.Append("<tickLabels>");
                buf.Append("<font>");
                buf.Append("<size>");
                buf.Append("12");
                buf.Append("</size>");
                buf.Append("</font>");
                buf.Append("</tickLabels>");
                buf.Append("</axis>");
                return;
            }

            // 'Title Label
            if (axis.TitleLabel != null && axis.TitleLabel.Text != null && !axis.TitleLabel.Text.Equals(string.Empty))
            {
                //Title
                buf.Append("<axisTitle>");
                buf.Append("<caption>");
                // The caption is escaped with SecurityElement.Escape so characters such as & and <
                // stay valid inside the XML.
                buf.Append(System.Security.SecurityElement.Escape(axis.TitleLabel.Text));
                buf.Append("</caption>");
                buf.Append("<font>");
                buf.Append("<name>");
                buf.Append(axis.TitleLabel.Family);
                buf.Append("</name>");
                buf.Append("<color>");
                buf.Append(axis.TitleLabel.Color);     // 'Format like &H8B5A00
                buf.Append("</color>");
                buf.Append("<size>");
                if (axis.TitleLabel.Size == null || axis.TitleLabel.Size.Equals(string.Empty))
                {
                    buf.Append("12");
                }
                else
                {
                    buf.Append(axis.TitleLabel.Size);
                }
                buf.Append("</size>");
                buf.Append("</font>");
                buf.Append("<orientation>");
                buf.Append("</orientation>");
                buf.Append("</axisTitle>");
            }

            buf.Append("<maximumScale>");
            buf.Append("</maximumScale>");
            buf.Append("<minimumScale>");
            buf.Append("</minimumScale>");

            buf.Append("<majorGridlines>");
            buf.Append("<color>");
            buf.Append("</color>");
            buf.Append("</majorGridlines>");
            buf.Append("<minorGridlines>");
            buf.Append("</minorGridlines>");
            buf.Append("<tickLabels>");
            buf.Append("<orientation>");
            // 'xlDownward = -4170
            // 'xlUpward = -4171
            // 'xlVertical = -4166
            // 'xlHorizontal = -4128
            buf.Append("-4128");
            buf.Append("</orientation>");
            buf.Append("<font>");
            buf.Append("<name>");
            buf.Append(axis.TickerLabel.Family);
            buf.Append("</name>");
            buf.Append("<color>");
            buf.Append(axis.TickerLabel.Color);   // 'Format like &H8B5A00
            buf.Append("</color>");
            buf.Append("<size>");
            if (axis.TickerLabel.Size == null || axis.TickerLabel.Size.Equals(string.Empty))
            {
                buf.Append("12");
            }
            else
            {
                buf.Append(axis.TickerLabel.Size);
            }
            buf.Append("</size>");
            buf.Append("</font>");
            buf.Append("</tickLabels>");
        }


        /// <summary>
        /// Overloads that know only a type code, used at refresh time. They delegate to the
        /// series-only builder below with a default section and pie of -1.
        /// </summary>
        private string GenerateChartInfoXML(string chartType, CubeWalkerHelper cubHelper, ChartViewFormatProperty chartPros)
        {
            return GenerateChartInfoXML(chartType, cubHelper, -1, -1, false, chartPros);
        }

        private string GenerateChartInfoXML(string chartType, CubeWalkerHelper cubHelper)
        {
            return GenerateChartInfoXML(chartType, cubHelper, -1, -1, false, null);
        }

        private string GenerateChartInfoXML(string chartType, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx, bool hasCategory)
        {
            return GenerateChartInfoXML(chartType, cubHelper, sectionIdx, pieIdx, false, null);
        }

        /// <summary>
        /// Series-only chart-info XML: a seriesCollection inside properties/chart, with no
        /// chartType attribute, title, legend, chart area or axes. GetRefreshChartInfo uses it to
        /// reload an existing chart's data ranges.
        /// </summary>
        private string GenerateChartInfoXML(string chartType, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx, bool hasCategory, ChartViewFormatProperty chartPros)
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<properties>");
            buf.Append("<chart>");
            buf.Append("<seriesCollection>");

            GenerateChartSeriesCollection(chartPros, cubHelper, sectionIdx, pieIdx, hasCategory, buf, chartType);

            buf.Append("</seriesCollection>");
            buf.Append("</chart>");
            buf.Append("</properties>");
            return buf.ToString();
        }

        /// <summary>
        /// Whole-chart XML for the default section and pie. Both are -1, which the series builder
        /// maps to 0.
        /// </summary>
        private string GenerateChartInfoXML(Hashtable chartAttrs, CubeWalkerHelper cubHelper)
        {
            return GenerateChartInfoXML(chartAttrs, cubHelper, -1, -1, false);
        }

        /// <summary>
        /// Assembles the full chart-info XML for one chart, in this order: chart type attribute,
        /// title, optional section sub-title, legend, chart area, plot area, series collection and
        /// axes. The type comes from the format property, or from a "type" entry when no property
        /// is stored. An empty type returns null, and the refresh callers treat null as nothing to
        /// load.
        /// </summary>
        private string GenerateChartInfoXML(Hashtable chartAttrs, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx, bool hasCategory)
        {
            StringBuilder buf = new StringBuilder();

            ChartViewFormatProperty chartPros = (ChartViewFormatProperty)chartAttrs[CHARTFORMATPROPS];

            #region PROFILE CHART
            // Reused for the transparency values of the legend and the plot area.
            double scale = 1;

            string type = null;
            if (chartPros != null)
            {
                type = chartPros.Type;
            }
            else
            {
                type = (string)chartAttrs["type"];
            }
            if (type == null || type.Equals(string.Empty))
            {
                return null;
            }

            // Pie charts take their title from cell ranges instead of the text title and write no
            // x or primary y axis.
            bool isPie = false;
            if (type.Equals(XL_PIE) || type.Equals(XL_3D_PIE))
            {
                isPie = true;
            }

            buf.Append("<properties>");
            buf.Append("<chart chartType=\"" + type + "\">");

            // Title
            if (isPie)
            {
                // The pie title is bound to the pie's column header cells, so a pie chart never
                // gets the text title.
                GeneratePieChartTitle(buf, cubHelper, sectionIdx, pieIdx);
            }
            else if (chartPros != null && chartPros.Title != null)
            {
                buf.Append("<chartTitle>");
                buf.Append("<text>");
                buf.Append(SecurityElement.Escape(chartPros.Title));
                buf.Append("</text>");
                buf.AppendLine("</chartTitle>");
            }
            // sub title, section name
            if (chartPros != null && chartPros.HasSection)
            {
                // The sub-title text is the literal z_axis, written for any view that has a
                // section.
                buf.Append("<chartSubTitle>");
                buf.Append("<text>");
                buf.Append("z_axis");
                buf.Append("</text>");
                buf.AppendLine("</chartSubTitle>");
            }
            // 'Legend
            if (chartPros != null && chartPros.Legend != null)
            {
                // Legend position, border, background and transparency come straight from the
                // format property. Transparency is written as 1 when the flag is true and 0
                // otherwise.
                buf.Append("<legend position=\"");
                buf.Append(chartPros.Legend.Position);
                buf.AppendLine("\">");
                buf.Append("<border>");
                buf.Append("<color>");

                buf.Append(chartPros.Legend.Border.Color);
                buf.Append("</color>");
                buf.Append("<weight>");
                buf.Append(chartPros.Legend.Border.Weight);
                buf.Append("</weight>");
                buf.Append("<lineStyle>");
                buf.Append(chartPros.Legend.Border.LineStyle);
                buf.Append("</lineStyle>");
                buf.AppendLine("</border>");
                buf.Append("<fill>");
                buf.Append("<solid>");
                buf.Append("<color>");
                buf.Append(chartPros.Legend.BackgroundColor);
                buf.Append("</color>");
                buf.Append("<transparency>");
                scale = 1;
                if (chartPros.Legend.Transparency == false)
                {
                    scale = 0;
                }
                buf.Append(scale);
                buf.Append("</transparency>");
                buf.Append("</solid>");
                buf.Append("</fill>");
                buf.Append("</legend>");
            }

            // Chart Area
            buf.Append("<chartArea>");
            buf.Append("<fill>");
            buf.Append("<solid>");
            if (chartPros != null && chartPros.ChartCanvas != null)
            {
                buf.Append("<color>");
                buf.Append(chartPros.ChartCanvas.BackgroundColor);
                buf.Append("</color>");
            }

            buf.Append("<transparency>");
            scale = 0;
            buf.Append("</transparency>");
            buf.Append("</solid>");
            buf.Append("</fill>");
            buf.Append("</chartArea>");
            // 'Plot Area Format blocks
            if (chartPros != null && chartPros.ChartPlotArea != null)
            {
                // The plot area fill uses the stored colour with transparency 0.
                buf.Append("<plotArea>");
                buf.Append("<fill>");
                buf.Append("<solid>");
                buf.Append("<color>");
                buf.Append(chartPros.ChartPlotArea.BackgroundColor);
                buf.Append("</color>");
                buf.Append("<transparency>");
                scale = 0;
                buf.Append(scale);
                buf.Append("</transparency>");
                buf.Append("</solid>");
                buf.Append("</fill>");

                buf.Append("</plotArea>");
            }
            #endregion

            #region GENERATE SECTION LAYER
            // Series are generated before the axes block because GenerateChartSeriesCollection
            // clears HasXAxis and HasY1Axis for pies, and GenerateChartSeries sets HasY2Axis for
            // line series on the secondary axis. The axes code below reads those flags.
            buf.Append("<seriesCollection>");
            GenerateChartSeriesCollection(chartPros, cubHelper, sectionIdx, pieIdx, hasCategory, buf, type);
            buf.Append("</seriesCollection>");
            #endregion

            #region GENERATE AXES LAYER
            buf.Append("<axes>");
            // 'Axis Type
            ChartViewFormatProperty.Axis axis = null;
            // Axis groups and types: x is group 1 type 1, primary y is group 1 type 2, secondary y
            // is group 2 type 2. chartPros must be non-null whenever one of these flags is set,
            // since Axes is read without a check.
            if (HasXAxis)
            {
                axis = (ChartViewFormatProperty.Axis)chartPros.Axes[XAXISTYPE];
                buf.Append("<axis axisGroup=\"1\" axisType=\"1\">");
                FillInAxisFormat(buf, axis);
                buf.Append("</axis>");
            }

            if (HasY1Axis)
            {
                axis = (ChartViewFormatProperty.Axis)chartPros.Axes[Y1AXISTYPE];
                buf.Append("<axis axisGroup=\"1\" axisType=\"2\">");
                FillInAxisFormat(buf, axis);
                buf.Append("</axis>");
            }
            if (HasY2Axis)
            {
                axis = (ChartViewFormatProperty.Axis)chartPros.Axes[Y2AXISTYPE];
                buf.Append("<axis axisGroup=\"2\" axisType=\"2\">");
                FillInAxisFormat(buf, axis);
                buf.Append("</axis>");
            }

            buf.AppendLine("</axes>");
            #endregion

            #region FINISH CHART
            buf.Append("</chart>");
            buf.Append("</properties>");
            return buf.ToString();
            #endregion

        }

        /// <summary>
        /// Writes a self-closing chartTitle element pointing at the header cells of the pie's
        /// column: column-edge layers 1 to the layer count at column pieIdx + 1, merged with
        /// COMBINE. Example: pie 0 reads column 1 of the column edge. The return value is the whole
        /// buffer so far, which the caller ignores.
        /// </summary>
        private string GeneratePieChartTitle(StringBuilder buf, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx)
        {
            int numColLayers = cubHelper.GetNumColLayers();
            GridRangeArea areaRng = cubHelper.GetColumnEdgeLayerArea(1, numColLayers, pieIdx + 1, 1);

            buf.Append("<chartTitle");
            buf.Append(" startRow=\"");
            buf.Append(areaRng.rowStart);
            buf.Append("\" endRow=\"");
            buf.Append(areaRng.rowEnd);
            buf.Append("\" startCol=\"");
            buf.Append(areaRng.colStart);
            buf.Append("\" endCol=\"");
            buf.Append(areaRng.colEnd);
            buf.Append("\" merge=\"");
            buf.Append((int)WINSVS.model.EdgeMerge.COMBINE);
            buf.Append("\"");
            buf.Append("/>");

            return buf.ToString();
        }

        /// <summary>
        /// Rebuilds a pie chart's title on refresh from the formatted header values of every column
        /// layer at the pie's column, joined with commas, followed by a newline and the section
        /// header when there is one. Example: layer values East and Q1 give "East,Q1". Layer values
        /// come from the cubHelper argument and the section header from the _cubeHelper field. With
        /// no column layers the title is left unchanged.
        /// </summary>
        private void RefreshPieChartTitle(SO.ISVChart chart, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx)
        {
            int numColLayers = cubHelper.GetNumColLayers();
            string title = string.Empty;
            for (int i = 0; i < numColLayers; i++)
            {
                // Formatted value of column layer i at column pieIdx in the given section.
                string data = Convert.ToString(cubHelper.GetValue(WINSVS.model.EdgeType.COLUMN_EDGE, i, pieIdx, WINSVS.datamodel.CellProperty.FORMATTED_VALUE, sectionIdx));
                title += data;
                title += ",";
            }

            string tempSectionTitle = _cubeHelper.GetSectionHeader(sectionIdx);

            if (title != null && !title.Equals(string.Empty))
            {
                title = title.Substring(0, title.Length - 1);
                if (tempSectionTitle != null && !tempSectionTitle.Equals(string.Empty))
                {
                    title += Environment.NewLine;
                    title += tempSectionTitle;
                }
                chart.Title = title;
            }
        }

        /// <summary>
        /// Appends a colour attribute for series idx, using the colour stored under key idx + 1
        /// with # turned into 0x: "#FF0000" becomes "0xFF0000". The appended text starts with a
        /// closing quote, so it must be called while the id attribute is still open. When no colour
        /// is stored nothing is written, and the caller's own closing quote ends the id.
        /// </summary>
        private void AddSeriesColor(ChartViewFormatProperty chartPros, int idx, StringBuilder buf)
        {
            if (chartPros != null && chartPros.seriesFormats.ContainsKey( idx + 1))
            {
                buf.Append("\" color=\"");
                buf.Append(chartPros.seriesFormats[idx + 1].Color.Replace("#", "0x"));
            }
        }

        /// <summary>
        /// Writes one series element for row slice idx of a bar, line, area or similar chart. The x
        /// range is the section's column edge, merged with COMBINE. The y range is data row idx +
        /// 1, one row high, across all column slices of the section, so idx 0 reads data row 1.
        /// Line series of a line-bar chart get the line type, and data labels are added when the
        /// format says they are visible.
        /// </summary>
        private void GenerateChartSeries(ChartViewFormatProperty chartPros, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx, bool hasCategory, StringBuilder buf, string chartType, ArrayList lineSeiresIndexList, int idx, int indexID)
        {
            GridRangeArea rangeArea1 = cubHelper.GetColumnEdgeArea(sectionIdx);
            GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(idx + 1, 1, 1, cubHelper.GetNumColumnSlices(sectionIdx));
            buf.Append("<series id=\"");
            buf.Append(indexID);
            AddSeriesColor(chartPros, idx, buf);

            if (chartPros != null && chartPros.LineSeriesList != null && chartPros.LineSeriesList.Count > 0)
            {
                if (!chartPros.SyncAxis)
                {

                    // lineSeiresIndexList holds positions as strings, so idx is compared in string
                    // form. The list is non-null here because GenerateChartSeriesCollection builds
                    // it under the same condition. Without axis sync the series also goes to axis
                    // group 2 and switches on HasY2Axis.
                    if (lineSeiresIndexList.Contains(idx.ToString()))
                    {
                        buf.Append("\" type=\"");
                        buf.Append(XL_LINE);
                        buf.Append("\" axisGroup=\"");
                        buf.Append("2");
                        this.HasY2Axis = true;
                    }

                }
                else
                {
                    if (lineSeiresIndexList.Contains(idx.ToString()))
                    {
                        buf.Append("\" type=\"");
                        buf.Append(XL_LINE);
                    }
                }
            }

            // Closes the series start tag; every attribute appended above belongs to it.
            buf.Append("\">");
            buf.Append("<x_axis startRow=\"");
            buf.Append(rangeArea1.rowStart);
            buf.Append("\" endRow=\"");
            buf.Append(rangeArea1.rowEnd);
            buf.Append("\" startCol=\"");
            buf.Append(rangeArea1.colStart);
            buf.Append("\" endCol=\"");
            buf.Append(rangeArea1.colEnd);
            buf.Append("\" merge=\"");
            buf.Append((int)WINSVS.model.EdgeMerge.COMBINE);
            buf.Append("\"/>");
            buf.Append("<y_axis startRow=\"");
            buf.Append(rangeArea2.rowStart);
            buf.Append("\" endRow=\"");
            buf.Append(rangeArea2.rowEnd);
            buf.Append("\" startCol=\"");
            buf.Append(rangeArea2.colStart);
            buf.Append("\" endCol=\"");
            buf.Append(rangeArea2.colEnd);
            buf.Append("\"/>");

            #region INSERT DATA LABLES

            // Handling Data Label Placement. Position variable will map to positions here that differ between chart types. 
            if (chartPros != null && !chartPros.ChartCanvas.ChartDataLabel.Label.IsHidden)
            {
                // Label position code: "2" for the column, 3D bar and pie codes listed below, and
                // "0" only for XL_LINE and XL_3D_LINE. Every other type, including XL_LINE_MARKERS
                // and the flat bar codes, leaves the position empty. Values are shown with a
                // semicolon separator, and the 100% stacked types also show the percentage.
                buf.Append("<dataLabels>");
                buf.Append("<position>");
                // Types which do not support Center or InsideEnd are 
                if (chartType.Equals(XL_3D_BAR_CLUSTERED) || chartType.Equals(XL_3D_BAR_STACKED) || chartType.Equals(XL_3D_BAR_STACKED100)
                    || chartType.Equals(XL_3D_COLUMN) || chartType.Equals(XL_3D_COLUMN_CLUSTERED) || chartType.Equals(XL_COLUMN_CLUSTERED) || chartType.Equals(XL_3D_COLUMN_STACKED) || chartType.Equals(XL_3D_COLUMN_STACKED100)
                    || chartType.Equals(XL_COLUMN_STACKED) || chartType.Equals(XL_3D_PIE) || chartType.Equals(XL_PIE))
                {
                    buf.Append("2");
                }
                // Types which do not support InsideBase are
                else if (chartType.Equals(XL_LINE) || chartType.Equals(XL_3D_LINE))
                {
                    buf.Append("0");
                }

                buf.Append("</position>");
                buf.Append("<separator>");
                buf.Append(";");
                buf.Append("</separator>");
                buf.Append("<orientation>");
                buf.Append("0");
                buf.Append("</orientation>");

                if (chartType.Equals(XL_COLUMN_STACKED100) || chartType.Equals(XL_3D_COLUMN_STACKED100) ||
                    chartType.Equals(XL_BAR_STACKED100) || chartType.Equals(XL_3D_BAR_STACKED100) ||
                    chartType.Equals(XL_AREA_STACKED100) || chartType.Equals(XL_3D_AREA_STACKED100))
                {
                    buf.Append("<content showValue=\"1\" showPercentageValue=\"1\"/>");
                }
                else
                {
                    buf.Append("<content showValue=\"1\"/>");
                }

                buf.Append("</dataLabels>");
            }
            #endregion

            buf.Append("</series>");
        }

        /// <summary>
        /// Bubble series colour. When SeriesGeneratorCount is 0 or more, a colour attribute is
        /// always written: the stored colour at seriesIdx + 1 if both that key and key 1 are
        /// present, otherwise the fixed default "0x004472C4". A negative count falls back to
        /// AddSeriesColor. Like AddSeriesColor, the text starts with a closing quote for the id
        /// attribute.
        /// </summary>
        private void AddBubbleSeriesColor(ChartViewFormatProperty chartPros, int seriesIdx, StringBuilder buf)
        {
            if (chartPros != null && chartPros.SeriesGeneratorCount >= 0)
            {
                buf.Append("\" color=\"");
                // For Bubble pie, a Series generator is needed it has x,y measures 
                if (chartPros.seriesFormats.ContainsKey(1) && chartPros.seriesFormats.ContainsKey(seriesIdx + 1))
                {
                    buf.Append(chartPros.seriesFormats[seriesIdx + 1].Color.Replace("#", "0x"));
                }
                else
                {
                    buf.Append("0x004472C4");     // 'Default excel 2013 bubble color        
                }
            }
            else
            {
                AddSeriesColor(chartPros, seriesIdx, buf);
            }
        }

        /// <summary>
        /// Writes the series elements for one chart into buf, with a layout chosen by type code.
        /// Bar, line, area and similar types get a z_axis plus one series per row slice. Bubble and
        /// scatter get one series for each combination of row group, column slice and x/y (and
        /// size) measure. Pie gets a single series over one data column. A section index of -1
        /// means section 0. The returned string is the whole buffer, which callers ignore.
        /// </summary>
        private string GenerateChartSeriesCollection(ChartViewFormatProperty chartPros, CubeWalkerHelper cubHelper, int sectionIdx, int pieIdx, bool hasCategory, StringBuilder buf, string chartType)
        {
            if (sectionIdx == -1)
            {
                sectionIdx = 0;
            }
            bool isBubble = false;
            bool isPie = false;
            bool isScatter = false;
            bool isStacked = false;
            if (chartType.Equals(XL_BUBBLE) || chartType.Equals(XL_3D_BUBBLE))
            {
                isBubble = true;
            }

            if (chartType.Equals(XL_PIE) || chartType.Equals(XL_3D_PIE))
            {
                isPie = true;
            }

            if (chartType.Equals(XL_XY_SCATTER))
            {
                isScatter = true;
            }
            // Only XL_COLUMN_STACKED and XL_3D_COLUMN_STACKED set isStacked; for these two codes
            // the series order and the z_axis rows are reversed below.
            if (chartType.Equals(XL_3D_COLUMN_STACKED) || chartType.Equals(XL_COLUMN_STACKED))
            {
                isStacked = true;
            }


            if (!isBubble && !isPie && !isScatter)
            {
                // The z_axis element spans the section's row edge with LOOP merge. It carries
                // range attributes only when there are row layers and is otherwise written bare.
                // For stacked columns the start and end rows are swapped.
                GridRangeArea rangeArea1 = cubHelper.GetRowEdgeArea(sectionIdx);
                buf.Append("<z_axis");
                if (cubHelper.GetNumRowLayers() > 0)
                {
                    buf.Append(" startRow=\"");
                    buf.Append(isStacked ? rangeArea1.rowEnd : rangeArea1.rowStart);
                    buf.Append("\" endRow=\"");
                    buf.Append(isStacked ? rangeArea1.rowStart : rangeArea1.rowEnd);
                    buf.Append("\" startCol=\"");
                    buf.Append(rangeArea1.colStart);
                    buf.Append("\" endCol=\"");
                    buf.Append(rangeArea1.colEnd);
                    buf.Append("\" merge=\"");
                    buf.Append((int)WINSVS.model.EdgeMerge.LOOP);
                    buf.Append("\"");
                }
                buf.Append("/>");

                int numRowSlices = cubHelper.GetNumRowSlices(sectionIdx);
                ArrayList lineSeiresIndexList = null;
                // Maps line-series column ids to their position in the cube's measure order.
                // Example: with cube measures m1, m2 and m3 and m3 drawn as a line, the list holds
                // "2". GenerateChartSeries compares these positions with the row slice index, so
                // the third row slice becomes a line series.
                if (chartPros != null && chartPros.LineSeriesList != null && chartPros.LineSeriesList.Count > 0)
                {
                    int measureIdx = 0;
                    lineSeiresIndexList = new ArrayList();
                    foreach (string id in cubHelper.GetMeasureColumnsOrderInCube())
                    {
                        foreach (String mId in chartPros.LineSeriesList)
                        {
                            if (id.Equals(mId))
                            {
                                lineSeiresIndexList.Add(measureIdx.ToString());
                                break;
                            }
                        }
                        measureIdx++;
                    }
                }


                // Series ids normally equal the row slice index. For stacked columns the slices
                // are walked backwards while the ids still count up: with 3 slices, slice 2 gets
                // id 0, slice 1 gets id 1 and slice 0 gets id 2.
                if (!isStacked)
                {
                    for (int i = 0; i < numRowSlices; i++)
                    {
                        GenerateChartSeries(chartPros, cubHelper, sectionIdx, pieIdx, hasCategory, buf, chartType, lineSeiresIndexList, i, i);
                        // for backward compatibility, we set created loop index = value index
                    }
                }
                else
                {
                    for (int i = numRowSlices - 1; i >= 0; i--)
                    {
                        GenerateChartSeries(chartPros, cubHelper, sectionIdx, pieIdx, hasCategory, buf, chartType, lineSeiresIndexList, i, (numRowSlices - i - 1));
                    }

                }
            }
            else if (isBubble)
            {
                // Bubble data is laid out as groups of allValidCnt consecutive rows, one row per
                // x, y and size measure, so the number of groups is the row slice count divided by
                // allValidCnt. Example: one x, one y and one size measure over 6 row slices give 2
                // groups; in group 1, the x measure at position 0 is row 0 + 1 + 1 * 3 = 4. With
                // no bubble measures allValidCnt is 0 and the division throws
                // DivideByZeroException.
                GridRangeArea axisRangeArea = cubHelper.GetRowEdgeArea(sectionIdx);
                ArrayList xIndexList = new System.Collections.ArrayList(chartPros.XAxisMeasureList.Keys);
                ArrayList yIndexList = new System.Collections.ArrayList(chartPros.YAxisMeasureList.Keys);
                ArrayList sizeIndexList = new System.Collections.ArrayList(chartPros.BubbleSizeMeasureList.Keys);

                int allValidCnt = xIndexList.Count + yIndexList.Count + sizeIndexList.Count;
                int numRowSlices = cubHelper.GetNumRowSlices(sectionIdx) / allValidCnt;
                int numColSlices = cubHelper.GetNumColumnSlices(true, sectionIdx);
                int rowLayerCount = cubHelper.GetNumRowLayers();
                int colLayerCount = cubHelper.GetNumColLayers();
                int indexID = 0;
                // Without column slices every series reads data column 1 (j stays 0) and is named
                // from the y, x and size row labels. The name is a ref: list of
                // R{row}C{col}:R{row}C{col} ranges separated by commas.
                if (numColSlices <= 0)
                {
                    int j = 0;
                    for (int i = 0; i < numRowSlices; i++)
                    {
                        for (int xAxisIdx = 0; xAxisIdx < xIndexList.Count; xAxisIdx++)
                        {
                            int xIdx = Convert.ToInt32(xIndexList[xAxisIdx]);
                            for (int yAxisIdx = 0; yAxisIdx < yIndexList.Count; yAxisIdx++)
                            {
                                int yIdx = Convert.ToInt32(yIndexList[yAxisIdx]);
                                for (int szIdx = 0; szIdx < sizeIndexList.Count; szIdx++)
                                {
                                    int sizeIdx = Convert.ToInt32(sizeIndexList[szIdx]);
                                    GridRangeArea rangeArea1 = cubHelper.GetDataEdgeArea(xIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                    GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(yIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                    GridRangeArea rangeArea3 = cubHelper.GetDataEdgeArea(sizeIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                    // 'Table 1
                                    GridRangeArea xLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, xIdx + 1 + i * allValidCnt, 1);
                                    GridRangeArea yLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, yIdx + 1 + i * allValidCnt, 1);
                                    GridRangeArea szLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, sizeIdx + 1 + i * allValidCnt, 1);
                                    buf.Append("<series id=\"");
                                    buf.Append(indexID);
                                    AddBubbleSeriesColor(chartPros, indexID, buf);
                                    buf.Append("\" name=\"");
                                    buf.Append("ref:");
                                    buf.Append("R");
                                    buf.Append(yLabelAreaRng.rowStart);
                                    buf.Append("C");
                                    buf.Append(yLabelAreaRng.colStart);
                                    buf.Append(":");
                                    buf.Append("R");
                                    buf.Append(yLabelAreaRng.rowEnd);
                                    buf.Append("C");
                                    buf.Append(yLabelAreaRng.colEnd);
                                    buf.Append(",");
                                    buf.Append("R");
                                    buf.Append(xLabelAreaRng.rowStart);
                                    buf.Append("C");
                                    buf.Append(xLabelAreaRng.colStart);
                                    buf.Append(":");
                                    buf.Append("R");
                                    buf.Append(xLabelAreaRng.rowEnd);
                                    buf.Append("C");
                                    buf.Append(xLabelAreaRng.colEnd);
                                    buf.Append(",");
                                    buf.Append("R");
                                    buf.Append(szLabelAreaRng.rowStart);
                                    buf.Append("C");
                                    buf.Append(szLabelAreaRng.colStart);
                                    buf.Append(":");
                                    buf.Append("R");
                                    buf.Append(szLabelAreaRng.rowEnd);
                                    buf.Append("C");
                                    buf.Append(szLabelAreaRng.colEnd);
                                    buf.Append("\">");
                                    buf.Append("<x_axis endCol=\"");
                                    buf.Append(rangeArea1.colEnd);
                                    buf.Append("\" startCol=\"");
                                    buf.Append(rangeArea1.colStart);
                                    buf.Append("\" endRow=\"");
                                    buf.Append(rangeArea1.rowEnd);
                                    buf.Append("\" startRow=\"");
                                    buf.Append(rangeArea1.rowStart);
                                    buf.Append("\"/>");
                                    buf.Append("<y_axis endCol=\"");
                                    buf.Append(rangeArea2.colEnd);
                                    buf.Append("\" startCol=\"");
                                    buf.Append(rangeArea2.colStart);
                                    buf.Append("\" endRow=\"");
                                    buf.Append(rangeArea2.rowEnd);
                                    buf.Append("\" startRow=\"");
                                    buf.Append(rangeArea2.rowStart);
                                    buf.Append("\"/>");
                                    buf.Append("<bubbleSize endCol=\"");
                                    buf.Append(rangeArea3.colEnd);
                                    buf.Append("\" startCol=\"");
                                    buf.Append(rangeArea3.colStart);
                                    buf.Append("\" endRow=\"");
                                    buf.Append(rangeArea3.rowEnd);
                                    buf.Append("\" startRow=\"");
                                    buf.Append(rangeArea3.rowStart);
                                    buf.Append("\"/>");
                                    buf.Append("</series>");
                                    indexID++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With column slices, each column gets its own series for every group and
                    // measure combination, and the series name starts with that column's header
                    // range from column-edge layers 1 to the layer count.
                    for (int j = 0; j < numColSlices; j++)
                    {
                        GridRangeArea colLayerAreaRng = cubHelper.GetColumnEdgeLayerArea(1, colLayerCount, j + 1, 1);
                        for (int i = 0; i < numRowSlices; i++)
                        {
                            for (int xAxisIdx = 0; xAxisIdx < xIndexList.Count; xAxisIdx++)
                            {
                                int xIdx = Convert.ToInt32(xIndexList[xAxisIdx]);
                                for (int yAxisIdx = 0; yAxisIdx < yIndexList.Count; yAxisIdx++)
                                {
                                    int yIdx = Convert.ToInt32(yIndexList[yAxisIdx]);
                                    for (int szIdx = 0; szIdx < sizeIndexList.Count; szIdx++)
                                    {
                                        int sizeIdx = Convert.ToInt32(sizeIndexList[szIdx]);
                                        GridRangeArea rangeArea1 = cubHelper.GetDataEdgeArea(xIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                        GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(yIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                        GridRangeArea rangeArea3 = cubHelper.GetDataEdgeArea(sizeIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                        // 'Table 1
                                        GridRangeArea xLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, xIdx + 1 + i * allValidCnt, 1);
                                        GridRangeArea yLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, yIdx + 1 + i * allValidCnt, 1);
                                        GridRangeArea szLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, sizeIdx + 1 + i * allValidCnt, 1);
                                        buf.Append("<series id=\"");
                                        buf.Append(indexID);
                                        AddBubbleSeriesColor(chartPros, indexID, buf);
                                        buf.Append("\" name=\"");
                                        buf.Append("ref:");
                                        buf.Append("R");
                                        buf.Append(colLayerAreaRng.rowStart);
                                        buf.Append("C");
                                        buf.Append(colLayerAreaRng.colStart);
                                        buf.Append(":");
                                        buf.Append("R");
                                        buf.Append(colLayerAreaRng.rowEnd);
                                        buf.Append("C");
                                        buf.Append(colLayerAreaRng.colEnd);
                                        buf.Append(",");
                                        buf.Append("R");
                                        buf.Append(yLabelAreaRng.rowStart);
                                        buf.Append("C");
                                        buf.Append(yLabelAreaRng.colStart);
                                        buf.Append(":");
                                        buf.Append("R");
                                        buf.Append(yLabelAreaRng.rowEnd);
                                        buf.Append("C");
                                        buf.Append(yLabelAreaRng.colEnd);
                                        buf.Append(",");
                                        buf.Append("R");
                                        buf.Append(xLabelAreaRng.rowStart);
                                        buf.Append("C");
                                        buf.Append(xLabelAreaRng.colStart);
                                        buf.Append(":");
                                        buf.Append("R");
                                        buf.Append(xLabelAreaRng.rowEnd);
                                        buf.Append("C");
                                        buf.Append(xLabelAreaRng.colEnd);
                                        buf.Append(",");
                                        buf.Append("R");
                                        buf.Append(szLabelAreaRng.rowStart);
                                        buf.Append("C");
                                        buf.Append(szLabelAreaRng.colStart);
                                        buf.Append(":");
                                        buf.Append("R");
                                        buf.Append(szLabelAreaRng.rowEnd);
                                        buf.Append("C");
                                        buf.Append(szLabelAreaRng.colEnd);
                                        buf.Append("\">");
                                        buf.Append("<x_axis endCol=\"");
                                        buf.Append(rangeArea1.colEnd);
                                        buf.Append("\" startCol=\"");
                                        buf.Append(rangeArea1.colStart);
                                        buf.Append("\" endRow=\"");
                                        buf.Append(rangeArea1.rowEnd);
                                        buf.Append("\" startRow=\"");
                                        buf.Append(rangeArea1.rowStart);
                                        buf.Append("\"/>");
                                        buf.Append("<y_axis endCol=\"");
                                        buf.Append(rangeArea2.colEnd);
                                        buf.Append("\" startCol=\"");
                                        buf.Append(rangeArea2.colStart);
                                        buf.Append("\" endRow=\"");
                                        buf.Append(rangeArea2.rowEnd);
                                        buf.Append("\" startRow=\"");
                                        buf.Append(rangeArea2.rowStart);
                                        buf.Append("\"/>");
                                        buf.Append("<bubbleSize endCol=\"");
                                        buf.Append(rangeArea3.colEnd);
                                        buf.Append("\" startCol=\"");
                                        buf.Append(rangeArea3.colStart);
                                        buf.Append("\" endRow=\"");
                                        buf.Append(rangeArea3.rowEnd);
                                        buf.Append("\" startRow=\"");
                                        buf.Append(rangeArea3.rowStart);
                                        buf.Append("\"/>");
                                        buf.Append("</series>");
                                        indexID++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (isScatter)
            {
                // Scatter follows the bubble layout without size measures: groups of x plus y
                // rows, with one series per x/y pair in each group.
                ArrayList xIndexList = new System.Collections.ArrayList(chartPros.XAxisMeasureList.Keys);
                ArrayList yIndexList = new System.Collections.ArrayList(chartPros.YAxisMeasureList.Keys);
                GridRangeArea axisRangeArea = cubHelper.GetRowEdgeArea(sectionIdx);
                int allValidCnt = xIndexList.Count + yIndexList.Count;
                int numRowSlices = cubHelper.GetNumRowSlices(sectionIdx) / allValidCnt;


                int numColSlices = cubHelper.GetNumColumnSlices(true, sectionIdx);
                int rowLayerCount = cubHelper.GetNumRowLayers();
                int colLayerCount = cubHelper.GetNumColLayers();
                int indexID = 0;
                // With no column slices the series use data column 1, and the colour follows the
                // running series id.
                if (numColSlices <= 0)
                {
                    int j = 0;
                    for (int i = 0; i < numRowSlices; i++)
                    {
                        for (int xAxisIdx = 0; xAxisIdx < xIndexList.Count; xAxisIdx++)
                        {
                            int xIdx = Convert.ToInt32(xIndexList[xAxisIdx]);
                            for (int yAxisIdx = 0; yAxisIdx < yIndexList.Count; yAxisIdx++)
                            {
                                int yIdx = Convert.ToInt32(yIndexList[yAxisIdx]);
                                GridRangeArea rangeArea1 = cubHelper.GetDataEdgeArea(xIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(yIdx + 1 + i * (allValidCnt), j + 1, 1, 1);
                                // 'Table 1
                                GridRangeArea xLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, xIdx + 1 + i * allValidCnt, 1);
                                GridRangeArea yLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, yIdx + 1 + i * allValidCnt, 1);
                                buf.Append("<series id=\"");
                                buf.Append(indexID);
                                AddSeriesColor(chartPros, indexID, buf);
                                buf.Append("\" name=\"");
                                buf.Append("ref:");
                                buf.Append("R");
                                buf.Append(yLabelAreaRng.rowStart);
                                buf.Append("C");
                                buf.Append(yLabelAreaRng.colStart);
                                buf.Append(":");
                                buf.Append("R");
                                buf.Append(yLabelAreaRng.rowEnd);
                                buf.Append("C");
                                buf.Append(yLabelAreaRng.colEnd);
                                buf.Append(",");
                                buf.Append("R");
                                buf.Append(xLabelAreaRng.rowStart);
                                buf.Append("C");
                                buf.Append(xLabelAreaRng.colStart);
                                buf.Append(":");
                                buf.Append("R");
                                buf.Append(xLabelAreaRng.rowEnd);
                                buf.Append("C");
                                buf.Append(xLabelAreaRng.colEnd);
                                buf.Append("\">");
                                buf.Append("<x_axis endCol=\"");
                                buf.Append(rangeArea1.colEnd);
                                buf.Append("\" startCol=\"");
                                buf.Append(rangeArea1.colStart);
                                buf.Append("\" endRow=\"");
                                buf.Append(rangeArea1.rowEnd);
                                buf.Append("\" startRow=\"");
                                buf.Append(rangeArea1.rowStart);
                                buf.Append("\"/>");
                                buf.Append("<y_axis endCol=\"");
                                buf.Append(rangeArea2.colEnd);
                                buf.Append("\" startCol=\"");
                                buf.Append(rangeArea2.colStart);
                                buf.Append("\" endRow=\"");
                                buf.Append(rangeArea2.rowEnd);
                                buf.Append("\" startRow=\"");
                                buf.Append(rangeArea2.rowStart);
                                buf.Append("\"/>");
                                buf.Append("</series>");
                                indexID++;
                            }
                        }
                    }
                }
                // With column slices each column repeats the groups. Here the colour is chosen by
                // the y measure's index instead of the running id, so series for the same y
                // measure share a colour.
                for (int j = 0; j < numColSlices; j++)
                {
                    GridRangeArea colLayerAreaRng = cubHelper.GetColumnEdgeLayerArea(1, colLayerCount, j + 1, 1);
                    for (int i = 0; i < numRowSlices; i++)
                    {
                        for (int xAxisIdx = 0; xAxisIdx < xIndexList.Count; xAxisIdx++)
                        {
                            int xIdx = Convert.ToInt32(xIndexList[xAxisIdx]);
                            for (int yAxisIdx = 0; yAxisIdx < yIndexList.Count; yAxisIdx++)
                            {
                                int yIdx = Convert.ToInt32(yIndexList[yAxisIdx]);
                                GridRangeArea rangeArea1 = cubHelper.GetDataEdgeArea(xIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(yIdx + 1 + i * allValidCnt, j + 1, 1, 1);
                                // 'Table 1
                                GridRangeArea xLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, xIdx + 1 + i * allValidCnt, 1);
                                GridRangeArea yLabelAreaRng = cubHelper.GetRowEdgeArea(1, rowLayerCount, yIdx + 1 + i * allValidCnt, 1);
                                buf.Append("<series id=\"");
                                buf.Append(indexID);
                                AddSeriesColor(chartPros, yAxisIdx, buf);
                                buf.Append("\" name=\"");
                                buf.Append("ref:");
                                buf.Append("R");
                                buf.Append(colLayerAreaRng.rowStart);
                                buf.Append("C");
                                buf.Append(colLayerAreaRng.colStart);
                                buf.Append(":");
                                buf.Append("R");
                                buf.Append(colLayerAreaRng.rowEnd);
                                buf.Append("C");
                                buf.Append(colLayerAreaRng.colEnd);
                                buf.Append(",");
                                buf.Append("R");
                                buf.Append(yLabelAreaRng.rowStart);
                                buf.Append("C");
                                buf.Append(yLabelAreaRng.colStart);
                                buf.Append(":");
                                buf.Append("R");
                                buf.Append(yLabelAreaRng.rowEnd);
                                buf.Append("C");
                                buf.Append(yLabelAreaRng.colEnd);
                                buf.Append(",");
                                buf.Append("R");
                                buf.Append(xLabelAreaRng.rowStart);
                                buf.Append("C");
                                buf.Append(xLabelAreaRng.colStart);
                                buf.Append(":");
                                buf.Append("R");
                                buf.Append(xLabelAreaRng.rowEnd);
                                buf.Append("C");
                                buf.Append(xLabelAreaRng.colEnd);
                                buf.Append("\">");
                                buf.Append("<x_axis endCol=\"");
                                buf.Append(rangeArea1.colEnd);
                                buf.Append("\" startCol=\"");
                                buf.Append(rangeArea1.colStart);
                                buf.Append("\" endRow=\"");
                                buf.Append(rangeArea1.rowEnd);
                                buf.Append("\" startRow=\"");
                                buf.Append(rangeArea1.rowStart);
                                buf.Append("\"/>");
                                buf.Append("<y_axis endCol=\"");
                                buf.Append(rangeArea2.colEnd);
                                buf.Append("\" startCol=\"");
                                buf.Append(rangeArea2.colStart);
                                buf.Append("\" endRow=\"");
                                buf.Append(rangeArea2.rowEnd);
                                buf.Append("\" startRow=\"");
                                buf.Append(rangeArea2.rowStart);
                                buf.Append("\"/>");
                                buf.Append("</series>");
                                indexID++;
                            }
                        }
                    }
                }
            }
            else
            {
                // Pie charts write no x or primary y axis, and these flags stay cleared on this
                // instance afterwards. A pie index of -1 means the first data column.
                HasXAxis = false;
                HasY1Axis = false;
                if (pieIdx == -1)
                {
                    pieIdx = 0;
                }
                // ' Only one set of value for pie chart, otherewise it makes every value into one pie
                if (!hasCategory)
                {
                    // Without category pies, one series with id pieIdx reads data column pieIdx +
                    // 1 across all row slices of the section. Its labels come from the row edge
                    // and are written only when rowStart is not negative. Every stored series
                    // colour is listed by position for the slices.
                    GridRangeArea rangeArea1 = cubHelper.GetRowEdgeArea(sectionIdx);
                    GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(1, pieIdx + 1, cubHelper.GetNumRowSlices(sectionIdx), 1);

                    buf.Append("<series id=\"");
                    buf.Append(pieIdx);
                    buf.Append("\">");
                    buf.Append("<colors>");
                    if (chartPros != null && chartPros.seriesFormats != null)
                    {
                        foreach (KeyValuePair<int, ChartViewFormatProperty.SeriesFormat> color in chartPros.seriesFormats)
                        {
                            buf.Append("<color pos=\"");
                            buf.Append(color.Key);
                            buf.Append("\" color=\"");
                            buf.Append(color.Value.Color.Replace("#", "0x"));
                            buf.Append("\" />");
                        }
                    }
                    buf.Append("</colors>");
                    if (rangeArea1.rowStart >= 0)
                    {
                        buf.Append("<x_axis startRow=\"");
                        buf.Append(rangeArea1.rowStart);
                        buf.Append("\" endRow=\"");
                        buf.Append(rangeArea1.rowEnd);
                        buf.Append("\" startCol=\"");
                        buf.Append(rangeArea1.colStart);
                        buf.Append("\" endCol=\"");
                        buf.Append(rangeArea1.colEnd);
                        buf.Append("\" merge=\"");
                        buf.Append((int)WINSVS.model.EdgeMerge.LOOP);
                        buf.Append("\"/>");
                    }
                    buf.Append("<y_axis startRow=\"");
                    buf.Append(rangeArea2.rowStart);
                    buf.Append("\" endRow=\"");
                    buf.Append(rangeArea2.rowEnd);
                    buf.Append("\" startCol=\"");
                    buf.Append(rangeArea2.colStart);
                    buf.Append("\" endCol=\"");
                    buf.Append(rangeArea2.colEnd);
                    buf.Append("\"/>");
                    buf.Append("</series>");
                }
                else
                {
                    // With category pies the series id is always 0. The labels come from row-edge
                    // layers 1 to the row layer count for the section, and the values are data
                    // column pieIdx + 1 over all row slices.
                    int numColLayers = cubHelper.GetNumColLayers();
                    int numRowLayers = cubHelper.GetNumRowLayers();
                    GridRangeArea rangeArea1 = cubHelper.GetRowEdgeLayerArea(1, numRowLayers, sectionIdx);
                    GridRangeArea rangeArea2 = cubHelper.GetDataEdgeArea(1, pieIdx + 1, cubHelper.GetNumRowSlices(sectionIdx), 1);
                    GridRangeArea rangeArea3 = cubHelper.GetColumnEdgeLayerArea(1, numColLayers, pieIdx + 1, 1);

                    buf.Append("<series id=\"");
                    buf.Append(0);
                    buf.Append("\">");
                    buf.Append("<colors>");
                    if (chartPros != null)
                    {
                        foreach (KeyValuePair<int, ChartViewFormatProperty.SeriesFormat> color in chartPros.seriesFormats)
                        {
                            buf.Append("<color pos=\"");
                            buf.Append(color.Key);
                            buf.Append("\" color=\"");
                            buf.Append(color.Value.Color.Replace("#", "0x"));
                            buf.Append("\" />");
                        }
                    }
                    buf.Append("</colors>");
                    buf.Append("<x_axis startRow=\"");
                    buf.Append(rangeArea1.rowStart);
                    buf.Append("\" endRow=\"");
                    buf.Append(rangeArea1.rowEnd);
                    buf.Append("\" startCol=\"");
                    buf.Append(rangeArea1.colStart);
                    buf.Append("\" endCol=\"");
                    buf.Append(rangeArea1.colEnd);
                    buf.Append("\" merge=\"");
                    buf.Append((int)WINSVS.model.EdgeMerge.LOOP);
                    buf.Append("\"/>");
                    buf.Append("<y_axis startRow=\"");
                    buf.Append(rangeArea2.rowStart);
                    buf.Append("\" endRow=\"");
                    buf.Append(rangeArea2.rowEnd);
                    buf.Append("\" startCol=\"");
                    buf.Append(rangeArea2.colStart);
                    buf.Append("\" endCol=\"");
                    buf.Append(rangeArea2.colEnd);
                    buf.Append("\"/>");
                    buf.Append("</series>");

                }
            }
            return buf.ToString();
        }

        /// <summary>
        /// Builds the layout entries for a catalog, copied or ad hoc chart view for the layout
        /// manager. It picks the metadata reference from the import source, builds the cube walker,
        /// decides whether data values must be unformatted, generates the data XMLs and chart-info
        /// lists, and pairs them. Each entry is an ArrayList [section number, chart number, merged
        /// XML], both numbers 1-based. maxRowCount is the section count and maxColCount the largest
        /// per-section chart count; they are also stored in SectionCount and MaxPiesPerSectionCnt.
        /// </summary>
        public ArrayList GenerateChartXMLs(WINSVSDATASETBIND.DataModel viewDataModel, WINSVSMD.ReportDefn reportDefn, WINSVSMD.ViewDefn viewDef, out int maxRowCount, out int maxColCount)
        {
            try
            {
                List<string> dataXMLList = new List<string>();
                ArrayList chartInfoXMLList = new ArrayList();

                WINSVSCOMMON.MetadataObjRef metaobjRef = new WINSVSCOMMON.MetadataObjRef();
                // Catalog views are referenced by report path. Copied and ad hoc views reuse the
                // stored metadata reference when there is one, and otherwise derive it from the
                // connection's definition XML. Any other import source leaves the reference empty.
                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                {
                    metaobjRef.ObjType = WINSVSMD.MetadataObjDefn__Type.REPORT;
                    metaobjRef.ObjPath = PELMELIOQueryConnection.ReportPath;
                }
                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers)
                {
                    if (PELMELIOMetadataObjRef == null)
                    {
                        metaobjRef = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                    }
                    else
                    {
                        metaobjRef = PELMELIOMetadataObjRef;
                    }
                }

                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
                {
                    if (PELMELIOMetadataObjRef == null)
                    {
                        metaobjRef.ObjType = WINSVSMD.MetadataObjDefn__Type.REPORT;
                        metaobjRef.ObjXml = PELMELIOQueryConnection.DefnXML;
                    }
                    else
                    {
                        metaobjRef = PELMELIOMetadataObjRef;
                    }
                }
                // Handle excetions of null data
                if (viewDataModel != null)
                {
                    WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(viewDataModel);

                    if (vmdDescr != null)
                    {
                        try
                        {
                            // Tracing the data model layout is only diagnostic; a failure to print
                            // it is ignored.
                            m_svc.Trace("DataModel Layout from server: " + Environment.NewLine + vmdDescr.PrintDataModel(true), SO.TraceLevel.TRACE_FINE);
                        }
                        catch (Exception)
                        {

                        }
                    }

                    if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                    {
                        _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                        (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
                    }

                    WINSVSMD.IReportDescriptor repDescr = (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create(reportDefn);
                    List<WINSVSMD.IColumn> col = repDescr.GetCriteriaDescriptor().GetColumns();

                    // Formatted charting values may carry a currency character that cannot be parsed back into a number,
                    // so the server culture is compared against the column formats below
                    CultureInfo serversystemInfo = Thread.CurrentThread.CurrentCulture;
                    string serverCurrency = serversystemInfo.NumberFormat.CurrencySymbol;

                    // The view's format is read first because label visibility and chart type
                    // decide the value mode on the shared option, and that mode must be settled
                    // before the data XML is generated below.
                    ChartViewFormatProperty chartPros = (ChartViewFormatProperty)GenerateChartAttrTable((WINSVSMD.chart.ChartViewDefn)viewDef, repDescr)[CHARTFORMATPROPS];

                    // 100% stacked charts with visible data labels use unformatted data values
                    if (chartPros != null && !chartPros.ChartCanvas.ChartDataLabel.Label.IsHidden && (chartPros.Type == XL_COLUMN_STACKED100 ||
                        (chartPros.Type == XL_3D_COLUMN_STACKED100 || chartPros.Type == XL_BAR_STACKED100 || chartPros.Type == XL_3D_BAR_STACKED100 ||
                        chartPros.Type == XL_AREA_STACKED100 || chartPros.Type == XL_3D_AREA_STACKED100)))
                    {
                        CHART_CUBEWALKDER_OPTION.UseUnFormattedValue = true;
                    }
                    else
                    {
                        // Formatted values are restored here unless the currency check below
                        // switches them off again. Because the option is static, this also affects
                        // later charts of any view.
                        CHART_CUBEWALKDER_OPTION.UseUnFormattedValue = false;
                    }

                    // for charting about currency: if the locale or currency symbol of a measure does not match the server culture, use unformatted data
                    foreach (WINSVSMD.IColumn abCol in col)
                    {
                        // The first measure column whose currency format has a locale different
                        // from the current thread culture, or a currency symbol different from
                        // that culture's, switches to unformatted values and ends the scan. A
                        // matching locale skips the symbol check for that column.
                        WINSVSMD.ColumnDefn colDef = (WINSVSMD.ColumnDefn)abCol;

                        // confirm whehter we have to use unformatted data for charting integration
                        if (colDef.IsMeasureColumn && colDef.DisplayFormat != null && colDef.DisplayFormat.FormatSpec != null && colDef.DisplayFormat.FormatSpec.DataFormat != null)
                        {
                            WINSVSMMFORMATSPEC.DataFormat dataFormat = colDef.DisplayFormat.FormatSpec.DataFormat;
                            if (dataFormat is WINSVSMMFORMATSPEC.CurrencyFormat)
                            {
                                WINSVSMMFORMATSPEC.CurrencyFormat currencyFormat = (WINSVSMMFORMATSPEC.CurrencyFormat)dataFormat;
                                if (currencyFormat.Locale != null)
                                {
                                    if (((CultureInfo)(object)(currencyFormat.Locale)).Equals(serversystemInfo))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        CHART_CUBEWALKDER_OPTION.UseUnFormattedValue = true;
                                        m_svc.Trace("Encountered mismatched locale. Chart will use UNFormatted data values", SO.TraceLevel.TRACE_WARNING);
                                        break;
                                    }
                                }
                                // charting formatted value api will give symobol instead of iso symbol when returning formatted value
                                string currencySymbol = "";
                                if (currencyFormat != null && currencyFormat.CurrencySymbol != null)
                                {
                                    currencySymbol = currencyFormat.CurrencySymbol;
                                    // Only the text after the last colon is compared, ignoring
                                    // case: a symbol of "a:$" compares as "$". With no colon,
                                    // LastIndexOf gives -1 and the whole string is used.
                                    currencySymbol = currencySymbol.Substring(currencySymbol.LastIndexOf(':') + 1);
                                    if (serverCurrency.ToLower().Equals(currencySymbol.ToLower()))
                                    {

                                    }
                                    else
                                    {
                                        CHART_CUBEWALKDER_OPTION.UseUnFormattedValue = true;
                                        m_svc.Trace("Encountered mismatched currency symbol in locale. Chart will use UNFormatted data values", SO.TraceLevel.TRACE_WARNING);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    string[] dataXMLs = PELMELIO.Utils.Utility.GenerateXML(viewDataModel, _cubeHelper, false);
                    dataXMLList = new List<string>(dataXMLs);

                    WINSVSMD.IViewDescriptor viewDescr =
                        (WINSVSMD.IViewDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)viewDef);

                    chartInfoXMLList = GenerateChartInfoXMLList(viewDataModel, viewDef, repDescr);

                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                    {
                        List<string>[] chartInfoXMLs = (List<string>[])chartInfoXMLList.ToArray(typeof(List<string>));
                        ArrayList tmpList = new ArrayList();
                        foreach (List<string> xmls in chartInfoXMLs)
                        {
                            tmpList.AddRange(xmls);
                        }
                        string[] chartInfoXMLs2 = (string[])tmpList.ToArray(typeof(String));
                        PELMELIO.Common.UnitTestCreator.GenerateUnitTest(this.PELMELIOQueryConnection, CHART_CUBEWALKDER_OPTION, dataXMLs, chartInfoXMLs2, "View.xml");
                    }
                    // Pairs chart-info list i with data XML i, so dataXMLList needs at least as
                    // many entries as there are sections. Example: two sections with three pies
                    // each give six entries, maxRowCount 2 and maxColCount 3.
                    ArrayList dataLayouts = new System.Collections.ArrayList();
                    int maxRow = 0;
                    for (int i = 0; i < chartInfoXMLList.Count; i++)
                    {
                        List<string> xmlList = (List<string>)chartInfoXMLList[i];

                        string dataXML = dataXMLList[i];

                        if (maxRow < xmlList.Count)
                        {
                            maxRow = xmlList.Count;
                        }
                        for (int j = 0; j < xmlList.Count; j++)
                        {
                            ArrayList layout = new System.Collections.ArrayList();
                            layout.Add(i + 1);
                            String chartInfoXML = xmlList[j];
                            string finalXML = AddChartInfoToDataXml(dataXML, chartInfoXML);
                            layout.Add(j + 1);
                            layout.Add(finalXML);
                            dataLayouts.Add(layout);
                        }
                    }
                    maxRowCount = chartInfoXMLList.Count;
                    maxColCount = maxRow;
                    mSectionCount = maxRowCount;
                    mMaxPiesPerSectionCnt = maxRow;
                    return dataLayouts;
                }
            }
            catch (PELMELIOException ex)
            {              
                // Errors are traced with the view's display name and rethrown. BI service errors
                // become a PELMELIOException with the service-failed message.
                m_svc.Trace(PELMELIOQueryConnection.ViewStructure.ViewDisplayName + "\r\n" + ex.ExceptionMessage(), SO.TraceLevel.TRACE_ERROR);
                throw ex;
            }
            catch (WINFW.BISvsException ex)
            {             
                m_svc.Trace(ex.Message, SO.TraceLevel.TRACE_ERROR);
                throw new PELMELIOException(null, STR_JBPS_ERROR_SERVICE_FAILED, ex);  
            }
            catch (Exception ex)
            {             
                m_svc.Trace(PELMELIOQueryConnection.ViewStructure.ViewDisplayName + "\r\n" + ex.Message, SO.TraceLevel.TRACE_ERROR);
                throw ex; 
            }

            // Reached only when the data model is null.
            maxRowCount = 1;
            maxColCount = 1;
            mSectionCount = maxRowCount;
            mMaxPiesPerSectionCnt = 1;

            return null;
        }

        /// <summary>
        /// Ad hoc counterpart of the overload above. The chart-info lists come from the ad hoc
        /// definition, the metadata reference is set only for the AdHocDesigner source, and no
        /// label or currency check changes the value mode. A data model whose descriptor cannot be
        /// built becomes the empty-result PELMELIOException; every exception is traced and rethrown
        /// as it is.
        /// </summary>
        public ArrayList GenerateChartXMLs(WINSVSDATASETBIND.DataModel viewDataModel, BIAdHocViewDefn adhoc, out int maxRowCount, out int maxColCount)
        {
            try
            {
                List<string> dataXMLList = new List<string>();
                ArrayList chartInfoXMLList = new ArrayList();

                WINSVSCOMMON.MetadataObjRef metaobjRef = new WINSVSCOMMON.MetadataObjRef();

                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
                {
                    if (PELMELIOMetadataObjRef == null)
                    {
                        metaobjRef.ObjType = WINSVSMD.MetadataObjDefn__Type.REPORT;
                        metaobjRef.ObjXml = PELMELIOQueryConnection.DefnXML;
                    }
                    else
                    {
                        metaobjRef = PELMELIOMetadataObjRef;
                    }
                }
                // Handle excetions of null data
                if (viewDataModel != null)
                {
                    WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = null;
                    try
                    {
                        vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(viewDataModel);
                    }
                    catch (Exception)
                    {
                        maxRowCount = 1;
                        maxColCount = 1;
                        throw new PELMELIOException(null, STR_JBPS_EMPTY_RESULT, null);
                    }

                    if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                    {
                        _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                        (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);
                    }

                    string[] dataXMLs = PELMELIO.Utils.Utility.GenerateXML(viewDataModel, _cubeHelper, false);
                    dataXMLList = new List<string>(dataXMLs);

                    chartInfoXMLList = GenerateChartInfoXMLList(adhoc, viewDataModel);

                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                    {
                        List<string>[] chartInfoXMLs = (List<string>[])chartInfoXMLList.ToArray(typeof(List<string>));
                        ArrayList tmpList = new ArrayList();
                        foreach (List<string> xmls in chartInfoXMLs)
                        {
                            tmpList.AddRange(xmls);
                        }
                        string[] chartInfoXMLs2 = (string[])tmpList.ToArray(typeof(String));
                        PELMELIO.Common.UnitTestCreator.GenerateUnitTest(this.PELMELIOQueryConnection, CHART_CUBEWALKDER_OPTION, dataXMLs, chartInfoXMLs2, "View.xml");
                    }

                    ArrayList dataLayouts = new System.Collections.ArrayList();
                    int maxRow = 0;
                    for (int i = 0; i < chartInfoXMLList.Count; i++)
                    {
                        List<string> xmlList = (List<string>)chartInfoXMLList[i];

                        string dataXML = dataXMLList[i];

                        if (maxRow < xmlList.Count)
                        {
                            maxRow = xmlList.Count;
                        }
                        for (int j = 0; j < xmlList.Count; j++)
                        {
                            ArrayList layout = new System.Collections.ArrayList();
                            layout.Add(i + 1);
                            String chartInfoXML = xmlList[j];
                            string finalXML = AddChartInfoToDataXml(dataXML, chartInfoXML);
                            layout.Add(j + 1);
                            layout.Add(finalXML);
                            dataLayouts.Add(layout);
                        }
                    }
                    maxRowCount = chartInfoXMLList.Count;
                    maxColCount = maxRow;
                    mSectionCount = maxRowCount;
                    mMaxPiesPerSectionCnt = maxRow;
                    return dataLayouts;
                }
            }
            catch (Exception ex)
            {
                m_svc.Trace(ex.Message, SO.TraceLevel.TRACE_ERROR);
                throw;
            }
            maxRowCount = 1;
            maxColCount = 1;
            mSectionCount = maxRowCount;
            mMaxPiesPerSectionCnt = 1;
            return null;
        }
           
        /// <summary>
        /// Inserts one chart into the workbook from merged XML through the connector's
        /// InsertChart2, using the provider name below, and then persists it. sectionIndex and
        /// chartIndex are 1-based here and are passed to Persist 0-based.
        /// </summary>
        internal SO.ISVChart InsertChart(String dataxml, int sectionIndex, int chartIndex)
        {
            SO.SVConnector connector = new SO.SVConnectorClass();
            SO.ISVConnOffice5 connOffice5 = new SO.SVConnOfficeClass();
            SO.ISVChart chart = connOffice5.InsertChart2(null, "Oracle.SmartView.OBIEE.TelraLin", dataxml, true);
     
            //Write the persist xml for the chart
            Persist(chart, sectionIndex - 1, chartIndex - 1);

            return chart;
        }

        /// <summary>
        /// Appends the header of section sectionIndex, 1-based here, on a new line under the
        /// chart's existing title. Example: title Sales with header East becomes Sales, a newline,
        /// then East. With no title the header alone becomes the title. An empty header leaves the
        /// title unchanged.
        /// </summary>
        internal void SetSVChartTitle(SO.ISVChart chart, int sectionIndex)
        {
            string title = chart.Title;
            if (title != null && !title.Equals(string.Empty))
            {
                title += Environment.NewLine;
            }
        
            string sectionTitle = this._cubeHelper.GetSectionHeader(sectionIndex-1);

            if (!sectionTitle.Equals(string.Empty))
            {

                title += sectionTitle;
                chart.Title = title;
            }
        }


        /// <summary>
        /// Traces the XML, inserts the chart, adds its section header to the title and persists the
        /// chart with 0-based indices, then returns the chart's position and size as a
        /// ViewLocation. The indices are 1-based; RefreshDataModel passes a chart index of 0 when
        /// it adds charts for new sections.
        /// </summary>
        internal PELMELIO.Utils.ViewLocation BuildChart(String dataxml, int sectionIndex, int chartIndex)
        {
            m_svc.Trace(Environment.NewLine, SO.TraceLevel.TRACE_FINE);
            m_svc.Trace("BIChart:BuildChart with xml: " + Environment.NewLine + dataxml, SO.TraceLevel.TRACE_FINE);
            SO.SVConnector connector = new SO.SVConnectorClass();
            SO.ISVConnOffice5 connOffice5 = new SO.SVConnOfficeClass();
            SO.ISVChart chart = connOffice5.InsertChart2(null, "Oracle.SmartView.OBIEE.TelraLin", dataxml, true);
            SetSVChartTitle(chart, sectionIndex);
            //Write the persist xml for the chart
            Persist(chart, sectionIndex - 1, chartIndex  - 1);

            return new PELMELIO.Utils.ViewLocation()
            {
                Left = ((SO.ISVObject2)chart).left,
                Width = ((SO.ISVObject2)chart).Width,
                Height = ((SO.ISVObject2)chart).Height,
                Top = ((SO.ISVObject2)chart).top
            };
        }

        #region BIChart Refresh

        /// <summary>
        /// Compares the current report definition with the structure saved on the connection and
        /// reports the first difference, checked in this order: missing report, non-report object,
        /// missing view, unsupported view type, then for chart views the pages, section columns,
        /// measures, categories and series generators. Comparisons are by position, so reordering
        /// columns counts as a change. Copied and ad hoc views are not checked and report
        /// NOTCHANGED, as do view types not listed here.
        /// </summary>
        public override ViewChangeStatus IsViewChanged()
        {
            WINSVSMD.MetadataSvsOpts metaOption = new WINSVSMD.MetadataSvsOpts();
            metaOption.PopulatePresentationMetadata = true;
            StringBuilder sb = new StringBuilder();
            WINSVSMD.MetadataObjDefn metaObj = null;
            if (ViewImportSource.CopyFromAnswers != PELMELIOQueryConnection.ImportSource && ViewImportSource.AdHocDesigner != PELMELIOQueryConnection.ImportSource)
            {
                WINSVSMD.IMetadataObjDefn metaObj1 = PELMELIOSvsMgr.GetMetadataObjDefn(this.PELMELIOQueryConnection.ReportPath, metaOption, false);
                if (metaObj1 == null)
                {
                    return ViewChangeStatus.REPORTNOTEXISTS;
                }
                metaObj = (WINSVSMD.MetadataObjDefn)metaObj1;
            }
            else
            {
                return ViewChangeStatus.NOTCHANGED;
            }

            WINSVSMD.ReportDefn reportDefn = null;
            if (metaObj is WINSVSMD.ReportDefn)
            {
                reportDefn = (WINSVSMD.ReportDefn)metaObj;

            }
            else
            {
                return ViewChangeStatus.VIEWCHANGED;
            }
            WINSVSMD.IViewDescriptor viewDescriptor = ((WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create(reportDefn)).GetViewDescriptorByName(this.PELMELIOQueryConnection.ViewName);
            if (viewDescriptor == null)
            {
                return ViewChangeStatus.VIEWNOTEXISTS;
            }
            WINSVSMD.ViewDescriptor vd = (WINSVSMD.ViewDescriptor)viewDescriptor;
            WINSVSMD.MetadataObjDefn__Type? type = ((WINSVSMD.IMetadataDescriptor)viewDescriptor).GetMetadataType();
            // MXVIEW and NOTIFICATION views cannot be refreshed as charts.
            if (type == WINSVSMD.MetadataObjDefn__Type.MXVIEW)
            {
                return ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED;
            }
            if (type == WINSVSMD.MetadataObjDefn__Type.NOTIFICATION)
            {
                return ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED;
            }
            else if (type == WINSVSMD.MetadataObjDefn__Type.MXCHARTVIEW)
            {
                WINSVSMD.ChartViewDescriptor cvd = (WINSVSMD.ChartViewDescriptor)vd;
                WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? chartType = cvd.GetChartType();
                // Line time-series, Pareto and waterfall chart types are reported as unsupported.
                if (chartType.Value.ToString().ToUpperInvariant().Equals("LINETIMESERIES"))
                {
                    return ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED;
                }

                if (chartType.Value.ToString().ToUpperInvariant().Equals("PARETO"))
                {
                    return ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED;
                }

                if (chartType.Value.ToString().ToUpperInvariant().Equals("WATERFALL"))
                {
                    return ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED;
                }


                // The saved view structure must be a BIChartViewStructure with non-null Pages,
                // Sections, Measures and Categories lists; Series may be null.
                WINSVSMMCHARTFORMATSPEC.ChartSelections chartselections = cvd.GetChartViewDefn().ChartSelections;
                List<string> pageColumns = chartselections.PageColumns;
                ArrayList previousPages = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).Pages;
                if (previousPages.Count != pageColumns.Count)
                {
                    return ViewChangeStatus.VIEWCHANGED;
                }
                else
                {
                    for (int i = 0; i < previousPages.Count; i++)
                    {
                        if (!pageColumns[i].Equals(previousPages[i]))
                        {
                            return ViewChangeStatus.VIEWCHANGED;
                        }
                    }
                }

                // Section columns are compared by column id. A view without a section compares as
                // an empty list.
                WINSVSMMCHARTFORMATSPEC.ChartSelections__Section chartCurtainColumn = chartselections.Section;
                ArrayList prevSectionLayer = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).Sections;
                List<WINSVSMMCHARTFORMATSPEC.ChartSelections__Category> curSecLayerIds = new List<WINSVSMMCHARTFORMATSPEC.ChartSelections__Category>();
                if (chartCurtainColumn != null)
                {
                    curSecLayerIds = chartCurtainColumn.Categories;
                }

                if (prevSectionLayer.Count != curSecLayerIds.Count)
                {
                    return ViewChangeStatus.VIEWCHANGED;
                }
                else
                {
                    for (int i = 0; i < prevSectionLayer.Count; i++)
                    {
                        if (!curSecLayerIds[i].ColumnId.Equals(prevSectionLayer[i]))
                        {
                            return ViewChangeStatus.VIEWCHANGED;
                        }
                    }
                }

                List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> curMeasures = chartselections.MeasureColumns;
                ArrayList prevMeasures = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).Measures;
                if (prevMeasures.Count != curMeasures.Count)
                {
                    return ViewChangeStatus.VIEWCHANGED;
                }
                else
                {
                    for (int i = 0; i < prevMeasures.Count; i++)
                    {
                        WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn item = curMeasures[i];
                        // What counts as a changed measure depends on the chart type. Pie, scatter
                        // and bubble compare column id and measure type, line-bar also compares
                        // the riser type, and other types compare only the column id.
                        if (cvd.GetChartType().Value.ToString().ToUpperInvariant().Equals("PIE"))
                        {
                            if (item.ColumnId.Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).ColumnID))
                            {
                                if (item.MeasureType.Value.ToString().Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).MeasureType))
                                {
                                    continue;
                                }                                
                            }
                            return ViewChangeStatus.VIEWCHANGED;                          
                        }
                            
                        else if (cvd.GetChartType().Value.ToString().ToUpperInvariant().Equals("SCATTER"))
                        {
                            if (item.ColumnId.Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).ColumnID))
                            {
                                if (item.MeasureType.Value.ToString().Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).MeasureType))
                                {
                                    continue;
                                }
                            }
                            return ViewChangeStatus.VIEWCHANGED;                            
                        }
                        else if (cvd.GetChartType().Value.ToString().ToUpperInvariant().Equals("BUBBLE"))
                        {
                            if (item.ColumnId.Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).ColumnID))
                            {
                                if (item.MeasureType.Value.ToString().Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).MeasureType))
                                {
                                    continue;
                                }
                            }
                            return ViewChangeStatus.VIEWCHANGED;
                        }
                        else if (cvd.GetChartType().Value.ToString().ToUpperInvariant().Equals("LINE_BAR"))
                        {
                            if (item.ColumnId.Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).ColumnID))
                            {
                                if (item.RiserType.Value.ToString().Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).RiserType))
                                {
                                    if (item.MeasureType.Value.ToString().Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).MeasureType))
                                    {
                                        continue;
                                    }
                                }
                            }
                            return ViewChangeStatus.VIEWCHANGED;
                        }
                        else
                        {
                            if (!item.ColumnId.Equals(((BIChartViewStructure.MeasureObject)prevMeasures[i]).ColumnID))
                            {
                                return ViewChangeStatus.VIEWCHANGED;
                            }
                        }
                    }
                }

                List<WINSVSMMCHARTFORMATSPEC.ChartSelections__Category> curCategories = chartselections.Categories;
                ArrayList preCategories = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).Categories;
                if (preCategories.Count != curCategories.Count)
                {
                    return ViewChangeStatus.VIEWCHANGED;
                }
                else
                {
                    for (int i = 0; i < preCategories.Count; i++)
                    {
                        if (!curCategories[i].ColumnId.Equals(preCategories[i]))
                        {
                            return ViewChangeStatus.VIEWCHANGED;
                        }
                    }
                }
                // Series generators: with no saved list, the view is unchanged unless the current
                // list has entries. With a saved list, a null current list is a change but an
                // empty one is not, and otherwise the counts and ids must match position by
                // position.
                ArrayList prevSeries = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).Series;
                List<WINSVSMMCHARTFORMATSPEC.ChartSelections__SeriesGenerator> curSeries = chartselections.SeriesGenerators;
                if (prevSeries == null)
                {
                    if (curSeries == null)
                    {
                        return ViewChangeStatus.NOTCHANGED;
                    }
                    else if (curSeries.Count > 0)
                    {
                        return ViewChangeStatus.VIEWCHANGED;
                    }
                    return ViewChangeStatus.NOTCHANGED;
                }
                else
                {
                    if (curSeries == null)
                    {
                        return ViewChangeStatus.VIEWCHANGED;
                    }
                    else if (curSeries.Count <= 0)
                    {
                        return ViewChangeStatus.NOTCHANGED;
                    }
                    else if (curSeries.Count != prevSeries.Count)
                    {
                        return ViewChangeStatus.VIEWCHANGED;
                    }
                    else
                    {
                        for (int i = 0; i < prevSeries.Count; i++)
                        {
                            if (!curSeries[i].ColumnId.Equals(prevSeries[i]))
                            {
                                return ViewChangeStatus.VIEWCHANGED;
                            }
                        }
                    }
                }
            }
            else
            {
                return ViewChangeStatus.NOTCHANGED;
            }
            return ViewChangeStatus.NOTCHANGED;
        }

        /// <summary>
        /// Calls Secure on each chart object. An exception from any chart is swallowed and ends the
        /// loop, so the charts after it are not secured.
        /// </summary>
        public override void Secure()
        {
            try
            {
                SO.ISVObject2 t = null;
                foreach (SO.ISVObject chart in this._charts)
                {
                    t = (SO.ISVObject2)chart;
                    t.Secure();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds an ad hoc chart in place by deleting every related object and inserting the
        /// charts again from the ad hoc definition. When exactly one chart existed, its top-left
        /// position is remembered and reapplied if the result is again a single chart. With several
        /// charts, the new charts keep the positions the insert gives them.
        /// </summary>
        public void Refresh(BIAdHocViewDefn biAdhoc)
        {
            System.Windows.Point? position = null; // For Chart, we only work on top left side
            ArrayList objs = this.GetAllRelatedObjects();
            SO.ISVObject2 chart = null;
            if (objs.Count == 1) // Only work for single object
            {
                chart = objs[0] as SO.ISVObject2;
                if (chart != null)
                {
                    position = new System.Windows.Point()
                    {
                        X = chart.left,
                        Y = chart.top
                    };
                }
            }
            
            foreach (SO.ISVObject2 obj in objs)
            {
                if (obj != null)
                {
                    obj.Delete();
                }
            }

            // The connector supplies the Office application. When it is Excel, the first cell is
            // selected before inserting, as the note below explains.
            Microsoft.Office.Interop.Excel.Application obiappexcel = (((SO.ISVConnOffice2)new SO.SVConnOfficeClass()).GetOfficeApplication() as Microsoft.Office.Interop.Excel.Application);
            if (obiappexcel != null)
            {
                // if not selecting the first cell, it may give wrong top position for shape
                ((Microsoft.Office.Interop.Excel.Range)obiappexcel.Cells[1, Type.Missing]).Select();
            }

            this.InsertUsingLayout(biAdhoc);

            // For Chart, we only work on top left side
            if (position != null)
            {
                objs = this.GetAllRelatedObjects();
                if (objs != null && objs.Count == 1)
                {
                    SO.ISVObject2 changedchart = (SO.ISVObject2)objs[0];
                    changedchart.top = (int)position.Value.Y;
                    changedchart.left = (int)position.Value.X;
                }
            }
        }
        
        #region BIChart Refresh
        /// <summary>
        /// Refreshes the chart with current server data. The checks run in the order noted below,
        /// and most failures throw a PELMELIOException whose message names the report path and
        /// view. Locked connections never refresh. The Replace preference deletes the charts and
        /// inserts the view again with a fresh connection. Any prompt definition change clears the
        /// stored prompt selections on every chart and throws. Otherwise the data model is fetched
        /// and RefreshDataModel reloads the charts.
        /// </summary>
        public override void Refresh()
        {
            WINSVSDATASETBIND.DataModel datamodel = null;
            try
            {
                // Order: 1. Report not exists    2.  ViewName not exists   3.  view changed      4.  prompt missing       5. prompt changed
                m_svc.Trace("Refreshing chart  " + PELMELIOQueryConnection.ViewName, SO.TraceLevel.TRACE_INFO);

                // A failed connection ends the refresh without a message.
                if (!this.Connect())
                {
                    return;
                }

                string reportPath = this.PELMELIOQueryConnection.ReportPath;

                // Copied and ad hoc views have no report path, so messages show the import source
                // name in its place.
                if (reportPath == null || reportPath == "")
                {
                    ViewImportSource temp = PELMELIOQueryConnection.ImportSource;
                    reportPath = temp.ToString();
                }

                if (this.PELMELIOQueryConnection.RefreshPreference == RefreshOption.Locked)
                {
                    // Refresh failed, keep data unchanged
                    String msg = STR_JBPS_REFRESH_FAILED_NOREFRESH + "\n" + reportPath + "/" + this.PELMELIOQueryConnection.ViewName;
                    throw new PELMELIOException(null, msg, null);
                }

                ViewChangeStatus status = ViewChangeStatus.NOTCHANGED;
                status = IsViewChanged();

                // EXCEPTIONTHROW ends the refresh without a message.
                if (status == ViewChangeStatus.EXCEPTIONTHROW)
                {
                    return;
                }

                if (status == ViewChangeStatus.REPORTNOTEXISTS)
                {
                    String msg = STR_JBPS_ERROR_ANALYSIS_NOT_EXISTS + "\n" + reportPath + "/" + this.PELMELIOQueryConnection.ViewName;
                    throw new PELMELIOException(null, msg, null);
                }

                if (status == ViewChangeStatus.VIEWNOTEXISTS)
                {
                    String msg = STR_JBPS_ERROR_VIEW_NOT_EXISTS + "\n" + reportPath + "/" + this.PELMELIOQueryConnection.ViewName;
                    throw new PELMELIOException(null, msg, null);
                }

                if (status == ViewChangeStatus.CHARTCHANGEDTOUNSUPPORTED)
                {
                    // Refresh failed, changed to unsupported format
                    String msg = STR_PELMELIO_REFRESH_VIEW_CHANGED_NOT_SUPPROT_AS_NATIVE;
                    throw new PELMELIOException(null, msg, null);
                }

                if (this.PELMELIOQueryConnection.RefreshPreference == RefreshOption.Replace)
                {
                    status = ViewChangeStatus.VIEWCHANGED;
                }

                if (status == ViewChangeStatus.VIEWCHANGED)
                {
                    if (this.PELMELIOQueryConnection.RefreshPreference != RefreshOption.Replace)
                    {
                        String msg = STR_JBPS_VIEW_DEFN_CHANGED;
                        throw new PELMELIOException(null, msg, null);
                    }

                    // The old connection is kept only to copy its report path, refresh preference,
                    // render format, import source and view name into a new one. The view
                    // structure is then rebuilt from the catalog definition before the view is
                    // inserted again with no location.
                    QueryConnection queryConn = this.PELMELIOQueryConnection;
                    foreach (SO.ISVObject2 obj in this.GetAllRelatedObjects())
                    {
                        if (obj != null)
                        {
                            obj.Delete();
                        }
                    }
                    this.PELMELIOQueryConnection = new QueryConnection(PELMELIOSvsMgr);
                    this.PELMELIOQueryConnection.ReportPath = queryConn.ReportPath;
                    this.PELMELIOQueryConnection.RefreshPreference = queryConn.RefreshPreference;
                    this.PELMELIOQueryConnection.RenderFormat = queryConn.RenderFormat;
                    this.PELMELIOQueryConnection.ImportSource = queryConn.ImportSource;
                    this.PELMELIOQueryConnection.ViewName = queryConn.ViewName;

                    PopulateViewStructure(ViewImportSource.Catalog, PELMELIOSvsMgr, GetViewDefn(PELMELIOSvsMgr, false));

                    ViewLocation viewLocation = null;
                    Utility.InsertView(this.PELMELIOQueryConnection.ReportPath, this.PELMELIOQueryConnection.ViewName, this.PELMELIOSvsMgr, RenderFormat.Default, viewLocation, null, PELMELIO.UI.OptionSelector.SelectedOption.None);

                    return;
                }
                
                // PROMPTREMOVED throws its own message unless the preference is Replace; every
                // other change is handled below.
                PromptDefnChangeStatus promptstatus = IsPromptDefnChanged();

                // PROMPTREMOVED represent that no promots has defined for a view earlier by user in its AQC. 
                // Then user adds prompts on a view, change its suppress option to computed.
                if (promptstatus == PromptDefnChangeStatus.PROMPTREMOVED && this.PELMELIOQueryConnection.RefreshPreference != RefreshOption.Replace)
                {
                    String msg = STR_JBPS_PROMPT_DEFN_REMOVED;
                    throw new PELMELIOException(null, msg, null);
                }

                // Any change other than the case above resets the saved prompt list in each
                // chart's CustomData, so the next refresh starts without the old selections, and
                // then reports the change.
                if (promptstatus != PromptDefnChangeStatus.NOTCHANGED)
                {
                    status = ViewChangeStatus.PROMPTCHANGED;
                    // Reset the prompt selection since the prompts have been changed 
                    foreach (SO.ISVObject chart in _charts)
                    {
                        QueryConnection obQueryConnection = new QueryConnection(chart.CustomData);
                        obQueryConnection.ViewStructure.Prompts = new List<SVPrompt>();
                        chart.CustomData = obQueryConnection.Serialize();
                    }
                    {
                        String msg = STR_JBPS_PROMPT_DEFN_CHANGED + "\n" + reportPath + "/" + this.PELMELIOQueryConnection.ViewName;
                        throw new PELMELIOException(null, msg, null);
                    }

                }

                if (promptstatus == PromptDefnChangeStatus.PROMPTCHANGED || promptstatus == PromptDefnChangeStatus.EXCEPTIONTHROW)
                {
                    if (PELMELIOQueryConnection.RefreshPreference != RefreshOption.Replace)
                    {
                        String msg = STR_JBPS_PROMPT_DEFN_CHANGED;
                        throw new PELMELIOException(null, msg, null);
                    }

                }

                // refresh xml streaming and regenerate datasetbind
                WINSVSMD.MetadataObjDefn metaobjDefn = null;
                WINSVSMD.MetadataSvsOpts metaOpt = new WINSVSMD.MetadataSvsOpts();
                metaOpt.PopulatePresentationMetadata = true;
                // Copied and ad hoc views read the report from their stored definition XML;
                // catalog views read it by path. Both ask for presentation metadata.
                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers || PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
                {
                    WINSVSMD.IMetadataObjDefn temp = PELMELIOSvsMgr.GetMetadataObjDefn(WINSVSMD.MetadataObjDefn__Type.REPORT, PELMELIOQueryConnection.DefnXML, metaOpt, false);
                    metaobjDefn = (WINSVSMD.MetadataObjDefn)temp;
                }
                else
                {
                    WINSVSMD.IMetadataObjDefn temp = PELMELIOSvsMgr.GetMetadataObjDefn(this.PELMELIOQueryConnection.ReportPath, metaOpt, false);
                    metaobjDefn = (WINSVSMD.MetadataObjDefn)temp;
                }
                if (this.PELMELIOQueryConnection.RefreshPreference == RefreshOption.Replace)
                {
                    if (metaobjDefn != null)
                    {
                        if (metaobjDefn is WINSVSMD.ReportDefn)
                        {
                            WINSVSMD.ReportDefn reportDef = (WINSVSMD.ReportDefn)metaobjDefn;
                            WINSVSCOMMON.MetadataObjRef metaobjdefnRef = CreateMetaDataObjRef(PELMELIOQueryConnection.ReportPath, null, reportDef, WINSVSMD.MetadataObjDefn__Type.REPORT, false);

                            WINSVSDATASETBIND.DataModelList dataModelList = null;


                            if (reportDef.PromptCollection != null && reportDef.PromptCollection.PromptSteps.Count > 0)
                            {
                                bool prompt = this.RunPrompt(metaobjdefnRef, false);
                                // if user press OK, refresh with updated prompts, otherwise, stop
                                if (prompt)
                                {
                                    dataModelList = PELMELIOSvsMgr.ApplyPrompts(metaobjdefnRef, this.PELMELIOQueryConnection.PromptsSelection, (List<SVPrompt>)this.PELMELIOQueryConnection.ViewStructure.Prompts, this.PELMELIOQueryConnection.ViewName);
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                List<string> viewlist = new List<string>();
                                viewlist.Add(this.PELMELIOQueryConnection.ViewName);
                                dataModelList = PELMELIOSvsMgr.GetDataModelList(metaobjdefnRef, viewlist, RenderFormat.ExcelChart);
                            }
                            
                            if (dataModelList != null && dataModelList.DmList.Count > 0)
                            {
                                datamodel = PELMELIOSvsMgr.GetViewModel(dataModelList, this.PELMELIOQueryConnection.ViewName);
                            }
                            if (datamodel != null)
                            {
                                WINSVSMD.IReportDescriptor repDescr = 
                                    (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)metaobjDefn);
                                List<WINSVSMD.IView> viewDefns = repDescr.GetViews();
                                if (viewDefns != null)
                                {
                                    foreach (WINSVSMD.ViewDefn vd in viewDefns)
                                    {
                                        WINSVSMD.IViewDescriptor viewDescr =
                                            (WINSVSMD.IViewDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)vd);

                                        if (PELMELIOQueryConnection.ViewName.Equals(viewDescr.GetName()))
                                        {
                                            RefreshDataModel(datamodel, (WINSVSMD.ViewDescriptor)viewDescr, repDescr, false);
                                        }
                                    }
                                }
                            }
                        }

                    }

                }
                else
                {
                    // GetDataModelForRefresh supplies the data, and the view in the report that
                    // matches by name drives RefreshDataModel. A null data model leaves the charts
                    // as they are.
                    datamodel = GetDataModelForRefresh();
                    if (datamodel != null)
                    {
                        WINSVSMD.IReportDescriptor repDescr = (WINSVSMD.IReportDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)metaobjDefn);
                        List<WINSVSMD.IView> viewDefns = repDescr.GetViews();
                        if (viewDefns != null)
                        {
                            foreach (WINSVSMD.ViewDefn vd in viewDefns)
                            {
                                WINSVSMD.IViewDescriptor viewDescr =
                                    (WINSVSMD.IViewDescriptor)WINSVSMD.MetadataDescriptor.create((WINSVSMD.IMetadataObjDefn)vd);

                                if (this.PELMELIOQueryConnection.ViewName.Equals(viewDescr.GetName()))
                                {
                                    RefreshDataModel(datamodel, (WINSVSMD.ViewDescriptor)viewDescr, repDescr, false);
                                }
                            }
                        }
                    }
                }

            }
            catch (PELMELIOException exx)
            {
                // PELMELIOExceptions pass through unchanged and any other exception is wrapped
                // with the same message. In either case the completion trace below is skipped.
                throw exx;
            }
            catch (Exception exx)
            {
                throw new Exception(exx.Message, exx);

            }
            m_svc.Trace("Refreshing chart DONE! " + PELMELIOQueryConnection.ViewName, SO.TraceLevel.TRACE_INFO);
        }

        /// <summary>
        /// Stores the new page selections on the connection and reloads the charts. The true flag
        /// lets RefreshDataModel add charts for sections that did not exist before.
        /// </summary>
        public override void RefreshDataWithNewPrompts(WINSVSDATASETBIND.DataModel ViewModel, WINSVSMD.ViewDescriptor viewDesc, WINSVSDATASETBIND.GFPSelections gfp, ArrayList pageSelections, WINSVSMD.IReportDescriptor repDescr)
        {
            PELMELIOQueryConnection.PagesSelection = pageSelections;
            RefreshDataModel(ViewModel, viewDesc, repDescr, true);
        }

        /// <summary>
        /// Reloads every existing chart of this view from a new data model; only cube data models
        /// are processed. Charts are grouped by the section index saved in their CustomData. Each
        /// chart is reloaded with its section's data XML, or deleted when its section no longer
        /// exists; pie charts are also deleted when the section now needs fewer pies. Pie sections
        /// then get new charts up to the current pie count. With bRefreshDataWithNewPrompts, every
        /// section beyond the charts already handled gets a new chart.
        /// </summary>
        private void RefreshDataModel(WINSVSDATASETBIND.DataModel ViewModel, WINSVSMD.ViewDescriptor viewDesc, WINSVSMD.IReportDescriptor repDescr,
            bool bRefreshDataWithNewPrompts = false)
        {
            StringBuilder sb = new StringBuilder();
            Hashtable chartInfoTable = new Hashtable();

            WINSVSCOMMON.MetadataObjRef metaobjRef = new WINSVSCOMMON.MetadataObjRef();
            m_svc.Trace("RefreshDataModel for chart ! " + PELMELIOQueryConnection.ViewName, SO.TraceLevel.TRACE_INFO);
            // The metadata reference is chosen by import source the same way as in
            // GenerateChartXMLs; the cube walker needs it.
            if (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
            {
                if (PELMELIOMetadataObjRef == null)
                {
                    metaobjRef.ObjXml = PELMELIOQueryConnection.DefnXML;
                    metaobjRef.ObjType = WINSVSMD.MetadataObjDefn__Type.REPORT;
                }
                else
                {
                    metaobjRef = PELMELIOMetadataObjRef;
                }
            }
            else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
            {
                metaobjRef.ObjPath = PELMELIOQueryConnection.ReportPath;
                metaobjRef.ObjType = WINSVSMD.MetadataObjDefn__Type.REPORT;
            }
            else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers)
            {
                if (PELMELIOMetadataObjRef == null)
                {
                    metaobjRef = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                }
                else
                {
                    metaobjRef = PELMELIOMetadataObjRef;
                }
            }

            // Handle execeptions of null data
            if (ViewModel != null)
            {
                WINSVSDATASETBIND.IDataModelDescriptor vmdDescr = null;
                try
                {
                    // A descriptor that cannot be built is reported as an empty result.
                    vmdDescr = WINSVSDATASETBIND.DataModelDescriptor.create(ViewModel);
                }
                catch (WINFW.BISvsException)
                {
                    throw new PELMELIOException(null, STR_JBPS_EMPTY_RESULT, null);
                }

                bool isPie = false;
                WINSVSMD.ChartViewDescriptor cvdesc = new WINSVSMD.ChartViewDescriptor((WINSVSMMCHARTFORMATSPEC.ChartViewDefn)viewDesc.GetViewDefn());
                WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartType? type = cvdesc.GetChartType();
                WINSVSMMCHARTFORMATSPEC.ChartDisplay__ChartSubType? subtype = cvdesc.GetChartSubtype();
                // The nullable enum formats as its name, so a missing type is not treated as a
                // pie.
                if (type.ToString().ToUpperInvariant().Equals("PIE"))
                {
                    isPie = true;
                }

              
                if (vmdDescr is WINSVSDATASETBIND.CubeDataModelDescriptor)
                {
                    _cubeHelper = new CubeWalkerHelper(PELMELIOSvsMgr, metaobjRef, this.PELMELIOQueryConnection.ViewName,
                        (WINSVSDATASETBIND.ICubeDataModelDescriptor)vmdDescr, CHART_CUBEWALKDER_OPTION);

                    List<String> dataXMLs = new List<string>(PELMELIO.Utils.Utility.GenerateXML(ViewModel, _cubeHelper, true));
                    List<string> infoXMLs = new List<string>();
                    List<string> infoXMLsForUT = new List<string>();
                    ArrayList chartObjList = this.GetAllRelatedObjects();
                    Hashtable chartObjTable = new Hashtable();
                    // Groups chart objects by the section index stored in each chart's CustomData,
                    // so the charts of one section are reloaded together.
                    foreach (SO.ISVObject2 chartObj in chartObjList)
                    {
                        if (chartObj != null)
                        {
                            QueryConnection chartQCClone = new QueryConnection(chartObj.CustomData);

                            if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                            {
                                infoXMLsForUT.Add(chartObj.CustomData);
                            }

                            int sectionIndex = chartQCClone.CurrentSectionIndex;

                            if (chartObjTable.ContainsKey(sectionIndex))
                            {
                                ((ArrayList)chartObjTable[sectionIndex]).Add(chartObj);
                            }
                            else
                            {
                                ArrayList list = new ArrayList();

                                list.Add(chartObj);
                                chartObjTable.Add(sectionIndex, list);
                            }

                        }
                    }


                    // cnt is the running section index given to charts with the Replace
                    // preference. cnt2 counts every chart handled, and the loop that adds sections
                    // at the end starts from it.
                    int cnt = 0;
                    int cnt2 = 0;
                    QueryConnection queryConnClone = null;

                    foreach (int sectionidx in chartObjTable.Keys)
                    {
                        ArrayList chartList = (ArrayList)chartObjTable[sectionidx];

                        if (isPie)
                        {
                            // The pie count is recomputed from the current definition. As in
                            // GenerateChartInfoXMLList, -99 becomes the width of section 0's
                            // column edge.
                            int numOfPies = GetTotalNumOfPieChart((WINSVSMD.chart.ChartViewDefn)viewDesc.GetViewDefn(), repDescr);
                            if (numOfPies == -99)
                            {
                                GridRangeArea segment = this._cubeHelper.GetColumnEdgeArea(0);
                                numOfPies = segment.colEnd - segment.colStart + 1;
                            }
                            int pieCnt = 0;

                            foreach (SO.ISVObject chart in chartList)
                            {
                                if (chart != null)
                                {
                                    ((SO.ISVChart2)chart).UseFormattedData = true;
                                    QueryConnection chartQC = new QueryConnection(chart.CustomData);
                                    if (queryConnClone == null)
                                    {
                                        queryConnClone = chartQC;
                                    }
                                    // Replace charts are renumbered in the order they are visited:
                                    // the n-th one gets section n, as long as n is below the
                                    // number of data XMLs.
                                    if (chartQC.RefreshPreference == RefreshOption.Replace)
                                    {
                                        if (cnt < dataXMLs.Count)
                                        {
                                            chartQC.CurrentSectionIndex = cnt;
                                            string refreshXML = null;
                                            try
                                            {
                                                refreshXML = GetRefreshChartInfo(ViewModel, viewDesc, repDescr, chartQC, _cubeHelper);
                                                if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                                                {
                                                    infoXMLs.Add(refreshXML);

                                                }
                                            }
                                            catch (Exception)
                                            {
                                                m_svc.Trace("Current chart index is invalid:" + chartQC.CurrentChartIndex, SO.TraceLevel.TRACE_ERROR);
                                            }

                                            if (refreshXML != null)
                                            {
                                                chart.LoadData(AddChartInfoToDataXml(dataXMLs[cnt], refreshXML), true);
                                                RefreshChartTitle((SO.ISVChart)chart, cnt, _cubeHelper);
                                                chart.CustomData = chartQC.Serialize();
                                            }
                                        }
                                        cnt++;
                                        cnt2++;
                                    }
                                    else
                                    {
                                        if (sectionidx < dataXMLs.Count)
                                        {
                                            // Charts beyond the current pie count are deleted.
                                            // pieCnt advances only after a chart loads
                                            // successfully, so a failed load does not use up a pie
                                            // slot, and the loop below fills that slot with a new
                                            // chart.
                                            if (pieCnt >= numOfPies)
                                            {
                                                ((SO.ISVObject2)chart).Delete();
                                            }
                                            else
                                            {
                                                string refreshXML = null;
                                                try
                                                {
                                                    refreshXML = GetRefreshChartInfo(ViewModel, viewDesc, repDescr, chartQC, _cubeHelper);
                                                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                                                    {
                                                        infoXMLs.Add(refreshXML);

                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    m_svc.Trace("Current chart index is invalid:" + chartQC.CurrentChartIndex, SO.TraceLevel.TRACE_ERROR);
                                                }

                                                if (refreshXML != null)
                                                {                                                    
                                                    try
                                                    {
                                                        m_svc.Trace("RefreshDataModel for chart loadData() starting " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                        chart.LoadData(AddChartInfoToDataXml(dataXMLs[sectionidx], refreshXML), true);                                                        
                                                        RefreshPieChartTitle((SO.ISVChart)chart, _cubeHelper, sectionidx, pieCnt);
                                                        pieCnt++;
                                                        m_svc.Trace("RefreshDataModel for chart loadData() Done! " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        m_svc.Trace("RefreshDataModel for chart loadData() failed " + PELMELIOQueryConnection.ViewName + "\n" + ex.Message, SO.TraceLevel.TRACE_ERROR);                                                   
                                                    }
                                                    chart.CustomData = chartQC.Serialize();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ((SO.ISVObject2)chart).Delete();
                                        }
                                        cnt2++;
                                    }
                                }
                            }

                            // Adds the pie charts this section now needs beyond the existing ones.
                            // A section whose XML cannot be built stops adding pies.
                            while (pieCnt < numOfPies)
                            {
                                string refreshXML = null;
                                try
                                {
                                    // New pie charts are built from the full attribute table for
                                    // this section and pie, merged with the section's data XML,
                                    // and inserted and persisted by BuildChart with 1-based
                                    // indices.
                                    Hashtable table = GenerateChartAttrTable((WINSVSMD.chart.ChartViewDefn)viewDesc.GetViewDefn(), repDescr);
                                    refreshXML = GenerateChartInfoXML(table, _cubeHelper, sectionidx, pieCnt, false);
                                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                                    {
                                        infoXMLs.Add(refreshXML);

                                    }
                                }
                                catch (Exception)
                                {
                                    m_svc.Trace("Current chart index is invalid:" + sectionidx, SO.TraceLevel.TRACE_ERROR);
                                }
                                if (refreshXML != null)
                                {
                                    m_svc.Trace("RefreshDataModel for BuildChart starting " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                    string finalXML = AddChartInfoToDataXml(dataXMLs[sectionidx], refreshXML);
                                    BuildChart(finalXML, sectionidx + 1, pieCnt+ 1);
                                    pieCnt++;
                                    m_svc.Trace("RefreshDataModel for BuildChart Done! " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Non-pie charts have one chart per section. Each one is reloaded with
                            // its section's data XML, or deleted when the section no longer exists
                            // in the new data.
                            foreach (SO.ISVObject chart in chartList)
                            {
                                if (chart != null)
                                {
                                    ((SO.ISVChart2)chart).UseFormattedData = true;
                                    QueryConnection chartQC = new QueryConnection(chart.CustomData);
                                    if (queryConnClone == null)
                                    {
                                        queryConnClone = chartQC;
                                    }
                                    if (chartQC.RefreshPreference == RefreshOption.Replace)
                                    {
                                        if (cnt < dataXMLs.Count)
                                        {
                                            chartQC.CurrentSectionIndex = cnt;
                                            string refreshXML = null;
                                            try
                                            {
                                                refreshXML = GetRefreshChartInfo(ViewModel, viewDesc, repDescr, chartQC, _cubeHelper);
                                                if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                                                {
                                                    infoXMLs.Add(refreshXML);

                                                }
                                            }
                                            catch (Exception)
                                            {
                                                m_svc.Trace("Current section index is invalid:" + chartQC.CurrentSectionIndex, SO.TraceLevel.TRACE_ERROR);
                                            }

                                            if (refreshXML != null)
                                            {
                                                try
                                                {
                                                    m_svc.Trace("RefreshDataModel for chart loadData() starting " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                    chart.LoadData(AddChartInfoToDataXml(dataXMLs[cnt], refreshXML), true);
                                                    RefreshChartTitle((SO.ISVChart)chart, cnt, _cubeHelper);
                                                    m_svc.Trace("RefreshDataModel for chart loadData() Done! " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_svc.Trace("RefreshDataModel for chart loadData() failed " + PELMELIOQueryConnection.ViewName + "\n" + ex.Message, SO.TraceLevel.TRACE_ERROR);
                                                }
                                                chart.CustomData = chartQC.Serialize();
                                            }
                                        }
                                        cnt++;
                                        cnt2++;
                                    }
                                    else
                                    {
                                        if (sectionidx < dataXMLs.Count)
                                        {
                                            string refreshXML = null;
                                            try
                                            {
                                                refreshXML = GetRefreshChartInfo(ViewModel, viewDesc, repDescr, chartQC, _cubeHelper);
                                                if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                                                {
                                                    infoXMLs.Add(refreshXML);

                                                }
                                            }
                                            catch (Exception)
                                            {
                                                m_svc.Trace("Current section index is invalid:" + chartQC.CurrentSectionIndex, SO.TraceLevel.TRACE_ERROR);
                                            }
                                            if (refreshXML != null)
                                            {
                                                try
                                                {
                                                    m_svc.Trace("RefreshDataModel for chart loadData() starting " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                    chart.LoadData(AddChartInfoToDataXml(dataXMLs[sectionidx], refreshXML), true);
                                                    RefreshChartTitle((SO.ISVChart)chart, sectionidx, _cubeHelper);
                                                    m_svc.Trace("RefreshDataModel for chart loadData() Done! " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                                }
                                                catch (Exception ex)
                                                {

                                                    m_svc.Trace("RefreshDataModel for chart loadData() failed " + PELMELIOQueryConnection.ViewName + "\n" + ex.Message, SO.TraceLevel.TRACE_ERROR);
                                                }
                                                chart.CustomData = chartQC.Serialize();
                                            }
                                        }
                                        else
                                        {
                                            ((SO.ISVObject2)chart).Delete();
                                        }
                                        cnt2++;
                                    }

                                }
                            }

                        }

                    }
                    // Insert additional charts based on newly selected prompt values/gfp selections
                    if (bRefreshDataWithNewPrompts)
                    {
                        // Each section from cnt2 onward gets a new chart. Example: with 2 charts
                        // handled and 4 data XMLs, charts are built for sections 2 and 3. Failures
                        // are traced and the loop moves on to the next section.
                        for (int k = cnt2; k < dataXMLs.Count; k++)
                        {
                            queryConnClone.CurrentSectionIndex = k;
                            string refreshXML = null;
                            try
                            {
                                Hashtable table = GenerateChartAttrTable((WINSVSMD.chart.ChartViewDefn)viewDesc.GetViewDefn(), repDescr);
                                refreshXML = GenerateChartInfoXML(table, _cubeHelper, queryConnClone.CurrentSectionIndex, queryConnClone.CurrentChartIndex, false);
                            }
                            catch (Exception)
                            {
                                m_svc.Trace("Current section index is invalid:" + queryConnClone.CurrentSectionIndex + "or Current chart index is invalid:" + queryConnClone.CurrentChartIndex, SO.TraceLevel.TRACE_ERROR);
                            }
                            try
                            {
                                m_svc.Trace("RefreshDataModel for chart loadData() starting " + PELMELIOQueryConnection.ViewName + "\n", SO.TraceLevel.TRACE_FINE);
                                string finalXML = AddChartInfoToDataXml(dataXMLs[k], refreshXML);
                                BuildChart(finalXML, k + 1, 0);
                            }
                            catch (Exception ex)
                            {
                                m_svc.Trace("RefreshDataModel for chart loadData() failed " + PELMELIOQueryConnection.ViewName + "\n" + ex.Message, SO.TraceLevel.TRACE_ERROR);
                            }
                        }
                    }
                    // In unit-test capture mode, the data XMLs, the regenerated info XMLs and the
                    // charts' earlier CustomData are recorded with the refresh option.
                    if (PELMELIO.Common.UnitTestCreator.bAddTestCase || PELMELIO.Common.UnitTestCreator.bCreateMetadataXML)
                    {

                        string[] dataXMLs2 = dataXMLs.ToArray();
                        string[] infoXMLs2 = infoXMLs.ToArray();
                        PELMELIO.Common.UnitTestCreator.GenerateUnitTest(this.PELMELIOQueryConnection, CHART_CUBEWALKDER_REFRESH_OPTION, dataXMLs2, infoXMLs2, infoXMLsForUT, "View.xml");
                    }
                }

            }
        }

        /// <summary>
        /// Builds the chart-info XML for one existing chart on refresh, after copying the current
        /// prompts and page selections onto the chart's own connection. Under Replace it
        /// regenerates the full list for the view and picks [section][pie] by the chart's saved
        /// indices; indices outside the new list throw, and the callers trace that. Otherwise it
        /// keeps the chart type recorded when the view was inserted and builds only a series
        /// collection for the chart's section and pie.
        /// </summary>
        internal string GetRefreshChartInfo(WINSVSDATASETBIND.DataModel ViewModel, WINSVSMD.ViewDescriptor viewDesc, WINSVSMD.IReportDescriptor repDescr, QueryConnection thisChartQC, CubeWalkerHelper cubeHelper)
        {
            thisChartQC.ViewStructure.Prompts = PELMELIOQueryConnection.ViewStructure.Prompts;
            thisChartQC.PagesSelection = PELMELIOQueryConnection.PagesSelection;
            int currentSectionIndex = thisChartQC.CurrentSectionIndex;
            int currentPieIndex = thisChartQC.CurrentChartIndex;

            string refreshXML = null;
            if (this.PELMELIOQueryConnection.RefreshPreference == RefreshOption.Replace)
            {
                refreshXML = ((List<string>)GenerateChartInfoXMLList(ViewModel, viewDesc.GetViewDefn(), repDescr)[currentSectionIndex])[currentPieIndex];
            }
            else
            {
                string oldType = ((BIChartViewStructure)this.PELMELIOQueryConnection.ViewStructure).ChartType;
                WINSVSMD.ChartViewDescriptor chartViewDesc = (WINSVSMD.ChartViewDescriptor)viewDesc;
                ChartViewFormatProperty chartFormatPros = new ChartViewFormatProperty();
              
                // Bubble and scatter need their measure maps rebuilt from the current view,
                // because the series builder reads those maps from the format property.
                if (oldType.Equals(XL_BUBBLE) || oldType.Equals(XL_3D_BUBBLE))
                {
                    if (chartViewDesc != null)
                    {
                        List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartViewDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                        Hashtable xAxisMeasureHash = new Hashtable();
                        Hashtable yAxisMeasureHash = new Hashtable();
                        Hashtable bubbleSizeMeasureHash = new Hashtable();
                        int i = 0;
                        foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
                        {
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE))
                            {
                                xAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE))
                            {
                                yAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.SYMBOL_MEASURE))
                            {
                                bubbleSizeMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            i++;
                        }
                        chartFormatPros.XAxisMeasureList = xAxisMeasureHash;
                        chartFormatPros.YAxisMeasureList = yAxisMeasureHash;
                        chartFormatPros.BubbleSizeMeasureList = bubbleSizeMeasureHash;
                        refreshXML = GenerateChartInfoXML(oldType, cubeHelper, currentSectionIndex, currentPieIndex, false, chartFormatPros);
                    }
                }
                else if (oldType.Equals(XL_XY_SCATTER))
                {
                    chartFormatPros.Type = XL_XY_SCATTER;
                    if (chartViewDesc != null)
                    {
                        List<WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn> measureCols = chartViewDesc.GetChartViewDefn().ChartSelections.MeasureColumns;
                        Hashtable xAxisMeasureHash = new Hashtable();
                        Hashtable yAxisMeasureHash = new Hashtable();
                        int i = 0;
                        foreach (WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureColumn measureCol in measureCols)
                        {
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.X_MEASURE))
                            {
                                xAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            if (measureCol.MeasureType.Equals(WINSVSMMCHARTFORMATSPEC.ChartSelections__MeasureType.Y_MEASURE))
                            {
                                yAxisMeasureHash.Add(i.ToString(), measureCol.ColumnId);
                            }
                            i++;
                        }
                        chartFormatPros.XAxisMeasureList = xAxisMeasureHash;
                        chartFormatPros.YAxisMeasureList = yAxisMeasureHash;
                        refreshXML = GenerateChartInfoXML(oldType, cubeHelper, currentSectionIndex, currentPieIndex, false, chartFormatPros);
                    }
                }
                else
                {
                    // Other types need no format property; the type code comes from the chart's
                    // own view structure.
                    refreshXML = GenerateChartInfoXML(((BIChartViewStructure)thisChartQC.ViewStructure).ChartType, cubeHelper, currentSectionIndex, currentPieIndex, false);
                }
            }
            
            return refreshXML;
        }

        #endregion
        #endregion

        /// <summary>
        /// Inserts the charts of all sections into the workbook and lays them out in a grid.
        /// gridDataXMLList holds one data XML per section, and chartInfoXMLList holds one list of
        /// info XMLs per section, matched by index. Each chart gets its section header added to the
        /// title and is persisted with 0-based section and in-row indices. The returned location
        /// describes the last chart placed. Any exception is shown in a message box and returns
        /// null.
        /// </summary>
        public ViewLocation BuildChart(ArrayList chartInfoXMLList, List<string> gridDataXMLList, ViewLocation viewLocationIn)
        {
            try
            {
                SO.SVConnector connector = new SO.SVConnectorClass();
                SO.ISVConnOffice2 connOffice = new SO.SVConnOfficeClass();
                SO.ISVConnOffice5 connOffice5 = new SO.SVConnOfficeClass();
                string tagdata = string.Empty;
                ViewLocation viewLocationOut = new ViewLocation();

                // A new 32-digit hex id without hyphens (Guid format "N") identifies this insert
                // on the connection.
                string id = System.Guid.NewGuid().ToString("N");
                this.PELMELIOQueryConnection.ID = id;

                Hashtable table = new Hashtable();
                ArrayList objects = new ArrayList();
                ArrayList ids = null;
                int gridDataCnt = 0;
                ViewLayoutTable viewPool = new ViewLayoutTable();
                int chartRowIdx = 0;

                // Example with a start location at left 0, top 0 and grid cells 300 wide and 200
                // high: section 0 places its charts at (0,0) and (300,0), and section 1 starts at
                // (0,200).
                foreach (string gridDataXML in gridDataXMLList)
                {
                    int chartCntInRow = 0;
                    // The grid positions in locPool contribute only width and height; when a start
                    // location is given, each chart's position comes from that location.
                    int displayTop = chartRowIdx * viewPool.RowHeight;
                    if (chartRowIdx > 0)
                    {
                        // After the first chart, viewLocationIn and viewLocationOut refer to the
                        // same object, so this moves the shared location down by one chart height.
                        viewLocationIn.Top = viewLocationOut.Top + viewLocationOut.Height;
                    }
                    chartRowIdx++;
                    SO.ISVChart chart = null;
                    ids = new ArrayList();
                    List<string> infoXMLs = (List<string>)chartInfoXMLList[gridDataCnt];

                    ArrayList locPool = new ArrayList();
                    for (int i = 0; i < infoXMLs.Count; i++)
                    {
                        int displayLeft = i * viewPool.ColumnWidth;
                        int displayTop2 = displayTop;
                        int displayWidth = viewPool.ColumnWidth;
                        int displayHeight = viewPool.RowHeight;

                        ViewLocation location = new ViewLocation();
                        location.Left = displayLeft;
                        location.Width = displayWidth;
                        location.Height = displayHeight;
                        location.Top = displayTop2;

                        locPool.Add(location);
                    }

                    int cnt = 0;
                    int colidx = 0;                  
                    Single left = 0;
                    // The row's starting column index and left edge are remembered so that every
                    // section starts at the same left position.
                    if (viewLocationIn != null)
                    {
                        colidx = viewLocationIn.ColumnIndex;
                        left = viewLocationIn.Left;
                    }

                    foreach (string info in infoXMLs)
                    {
                        // Each info XML is merged with the section's data XML and inserted as a
                        // separate chart.
                        chart = connOffice5.InsertChart2(null, "Oracle.SmartView.OBIEE.TelraLin", AddChartInfoToDataXml(gridDataXML, info), true);

                        // Add section title to be more readable
                        string title = chart.Title;
                        if (title != null && !title.Equals(string.Empty))
                        {
                            title += Environment.NewLine; // For excel, use environment.new line as it will give \r
                        }
                        // Section header by 0-based index. An empty header leaves the title
                        // unchanged; a non-empty one goes on a new line below any existing title.
                        string sectionTitle = _cubeHelper.GetSectionHeader(gridDataCnt);

                        if (!sectionTitle.Equals(string.Empty))
                        {
                            title += sectionTitle;
                            chart.Title = title;
                        }

                        //Write the persist xml for the chart
                        Persist(chart, gridDataCnt, chartCntInRow);

                        if (locPool[cnt] != null)
                        {
                            ViewLocation location = (ViewLocation)locPool[cnt];

                            if (viewLocationIn != null)
                            {
                                location.Left = viewLocationIn.Left;
                                location.Top = viewLocationIn.Top;
                                ((SO.ISVObject2)chart).left = (int)location.Left;
                                ((SO.ISVObject2)chart).top = (int)location.Top;
                                ((SO.ISVObject2)chart).Height = (int)location.Height;
                                ((SO.ISVObject2)chart).Width = (int)location.Width;
                            }
                        }

                        if (viewLocationIn != null)
                        {
                            viewLocationOut.Left = ((SO.ISVObject2)chart).left + ((SO.ISVObject2)chart).Width;
                            viewLocationOut.Width = ((SO.ISVObject2)chart).Width;
                            viewLocationOut.Height = ((SO.ISVObject2)chart).Height;
                            viewLocationOut.Top = ((SO.ISVObject2)chart).top;

                            viewLocationOut.RowIndex = viewLocationIn.RowIndex;
                            viewLocationOut.ColumnIndex = viewLocationIn.ColumnIndex;
                        }

                        ids.Add(((SO.ISVObject)chart).ID);
                        table.Add(((SO.ISVObject)chart).ID, chart);
                        // From here on both names refer to one object, so the next chart starts
                        // where this one ends: its left is this chart's left plus its width.
                        viewLocationIn = viewLocationOut;
                        chartCntInRow++;
                        cnt++;
                    }

                    // Return to the start of the row for the next section
                    viewLocationOut.ColumnIndex = colidx;
                    viewLocationOut.Left = left;

                    objects.Add(ids);
                    gridDataCnt++;
                }

                return viewLocationOut;
            }
            catch (Exception ex)
            {
                Utility.ShowMessage(ex.Message, STR_PELMELIO_ERROR_CAPTION);
                return null;
            }
        }
    }
}
