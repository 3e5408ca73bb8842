/*
 * Connects a journals add-in to Smart View running in Excel. The core calls StartUp, which keeps
 * the office object, creates the shared JournalsProvider and RibbonHandler, and subscribes to core
 * and Excel events; ShutDown removes the same subscriptions. Sheet activation, refresh, write-back
 * and double-click handlers check whether the current grid's connection carries this extension's
 * ID, and if so they hand work to the ribbon handler. Connection action hooks, cell menu items,
 * context ribbon buttons and web-link XML from SubmitData all open journal dialogs or send
 * entity-detail and create-journal requests through that same static provider and handler. Because
 * of this, StartUp must run before most members are used.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using stdole;
using System.Windows.Forms;
using System.Xml.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Journals
{
    /// <summary>
    /// This is the extension object the core drives. Session state (office object, provider, ribbon
    /// handler) lives in static fields, so static helpers such as ExecuteRemoteRibbonAction and
    /// OpenNewSheetAndActivate can reach it without an instance.
    /// </summary>
    public class CExtension : DefaultExtensionImpl
    {
        /// <summary>
        /// This is the single data provider shared by every handler. StartUp replaces it, and
        /// DataProviders, GetDataProvider and each journal action read it, so they assume StartUp
        /// has already run.
        /// </summary>
        internal static JournalsProvider _providerJournals = null;        
        /// <summary>
        /// IsInEditMode reads the Excel application through this field.
        /// </summary>
        public static CExtension m_oExtension;
        /// <summary>
        /// Holds the Excel application taken from the core, or null when the host is not Excel.
        /// StartUp and ShutDown attach or detach the sheet events only when it is set.
        /// </summary>
        public Application app;
        internal static bool Interactive = true;

        //Used for Menu Actions
        private const string m_sManageJournals = "Manage Journals";
        /// <summary>
        /// These action IDs double as keys. GetConnectionActionHooks registers them, and
        /// OnConnectionActionHook and GetActionImage switch on the same constants, so a changed
        /// value must still match in all three places.
        /// </summary>
        private const string m_sCreateJournal = "Create Journal";
        private const string m_sJournalReports = "Journal Reports";

        /// <summary>
        /// Created by StartUp, or lazily by JournalsRibbonHandler on first access. The event
        /// handlers use this field directly.
        /// </summary>
        static internal RibbonHandler _handler = null;

        /// <summary>
        /// These ribbon button IDs are shared by ContextUI, by the switch in
        /// ExecuteRemoteRibbonAction and by the invalidation list in svcOffice_RefreshOperation.
        /// </summary>
        public const string BUTTON_EntityDetailsAdhoc = "EntityDetailsAdhoc";
        public const string BUTTON_CreateJournalAdhoc = "CreateJournalAdhoc";
        public const string BUTTON_EntityDetailsForm = "EntityDetailsForm";
        public const string BUTTON_CreateJournalForm = "CreateJournalForm";

        /// <summary>
        /// The core office object, saved by StartUp and cleared by ShutDown. Static members use it
        /// to reach Excel and the worksheet grids.
        /// </summary>
        public static SVConnOffice m_oSVOffice;

        /// <summary>
        /// Extension ID - this needs to be unique for every plugin
        /// </summary>
        public const string ID = "Oracle.SmartView.SVFMJournal";
        /// <summary>
        /// Extension Constructor
        /// Here is where there you will initialise
        /// events from the Smart View object model. The framework 
        /// abstracts them into set method which are then
        /// registered with COM interop to end up here.
        /// 
        /// The naming convention for the events is the name 
        /// of the event, followed by the _ sign, followed by
        /// the method name. For example, to capture the worksheet
        /// activated event You would use the following:
        /// 
        /// m_oSVOffice.AppEvents_SheetActivate += new SVConnOffice.AppEvents_SheetActivateEventHandler(this.app_SheetActivate);
        /// </summary>
        public CExtension()
        {
            // Publishing the instance here lets IsInEditMode reach its app field. A later instance
            // replaces an earlier one.
            m_oExtension = this;
        }

        /// <summary>
        /// Destructor where you can clean up unmanaged objects (if needed)
        /// </summary>
        ~CExtension()
        {
            // Only the instance in use clears the shared reference; another instance (e.g. one made
            // just to read the descriptor) going away leaves it to the started one.
            if (m_oExtension == this)
                m_oExtension = null;
        }

        // Action hooks handed out last, kept so their icons can be released on the next call.
        private ActionHookDescriptor[] m_arActionHooks;

        /// <summary>
        /// Called by the core when the extension starts: keeps the core objects, creates the data
        /// provider and the ribbon handler, and hooks the sheet and core events.
        /// </summary>
        public override void StartUp(SVConnOffice svOffice)
        {
            // The provider is created before the handler because the handler receives it, and both
            // exist before any event is hooked, so no handler fires against null fields.
            m_oSVOffice = svOffice;
            _providerJournals = new JournalsProvider();
            _handler = new RibbonHandler(_providerJournals, false);
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).RefreshOperation += svcOffice_RefreshOperation;
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).WriteBack += svcOffice_WriteBackOperation;
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).DoubleClick += svcoffice_DoubleClickOperation;
            ((_ISVConnOfficeEvents5_Event)m_oSVOffice).AfterSaveAdhocAsForm += svcOffice_AfterSaveAdhocAsForm;
            ((_ISVConnOfficeEvents7_Event)m_oSVOffice).CreateContextMenus += svcOffice_CreateContextMenus;
            // The sheet events exist only when the core runs in Excel.
            app = m_oSVOffice.GetOfficeApplication() as Application;
            if (app != null)
            {
                // ShutDown removes these four handlers again. A handler added here without a
                // matching removal there would keep firing after shutdown.
                app.WorkbookActivate += app_WorkbookActivate;
                app.SheetActivate += app_SheetActivate;
                app.SheetDeactivate += Excel_SheetDeactivate;
                app.SheetChange += app_SheetChanged;
            }
        }

        public override void ShutDown()
        {
            // Returns early on a ShutDown without StartUp, or on a second ShutDown, because the
            // casts below need the office object.
            if (m_oSVOffice == null)
                return;
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).RefreshOperation -= svcOffice_RefreshOperation;
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).WriteBack -= svcOffice_WriteBackOperation;
            ((_ISVConnOfficeEvents_Event)m_oSVOffice).DoubleClick -= svcoffice_DoubleClickOperation;
            ((_ISVConnOfficeEvents5_Event)m_oSVOffice).AfterSaveAdhocAsForm -= svcOffice_AfterSaveAdhocAsForm;
            ((_ISVConnOfficeEvents7_Event)m_oSVOffice).CreateContextMenus -= svcOffice_CreateContextMenus;
            if (app != null)
            {
                app.WorkbookActivate -= app_WorkbookActivate;
                app.SheetActivate -= app_SheetActivate;
                app.SheetDeactivate -= Excel_SheetDeactivate;
                app.SheetChange -= app_SheetChanged;
            }
            // The fields are cleared only after every handler has been removed, since the removals
            // go through these same objects.
            m_oSVOffice = null;
            app = null;
        }

        /// <summary>
        /// Has the shape of CommandBarButton's click handler plus a grid cell, so AddCellMenuItem
        /// can resolve the cell and forward to MenuItem_Click or MenuItemCreateJournal_Click.
        /// </summary>
        private delegate void CellMenuClickHandler(CommandBarButton Ctrl, ref bool CancelDefault, ISVGridCell cellInfo);

        /// <summary>
        /// Adds Entity Details and Create Journal to the cell menu of a grid whose connection
        /// supports journals; a click hands the handler the grid cell under the active cell.
        /// </summary>
        private void svcOffice_CreateContextMenus()
        {
            ISVGrid grid = m_oSVOffice.get_WorksheetGrid(null);
            // Short-circuit order keeps the Connection reads behind the null grid check. Items are
            // added only in Excel, only for grids owned by other providers (sheets of this
            // extension return here), and only when the connection supports journals.
            if (app == null || grid == null || grid.Connection.ExtensionProviderID == ID || !Utils.ConnectionUtils.IsJournalSupportedForConnection((ISVConnection2)grid.Connection))
                return;
            // The items go onto Excel's built-in Cell command bar. svcoffice_DoubleClickOperation
            // resets that bar, which removes them again.
            CommandBarControls controls = app.CommandBars["Cell"].Controls;
            // The captions are the resource strings passed through RemoveAmpFromString, not the
            // action constants.
            AddCellMenuItem(controls, Utils.ConnectionUtils.RemoveAmpFromString(Properties.Resources.STR_JOURNAL_ENTITY_DETAILS), MenuItem_Click);
            AddCellMenuItem(controls, Utils.ConnectionUtils.RemoveAmpFromString(Properties.Resources.STR_JOURNAL_CREATE_JOURNAL), MenuItemCreateJournal_Click);
        }

        private void AddCellMenuItem(CommandBarControls controls, string caption, CellMenuClickHandler handler)
        {
            // The cast is needed because Add returns a generic CommandBarControl, and only a
            // CommandBarButton exposes Caption and the Click event.
            CommandBarButton button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton);
            button.Caption = caption;
            button.Click += (CommandBarButton ctrl, ref bool cancel) =>
            {
                // The cell is looked up at click time, not when the menu is built, so the handler
                // sees the current active cell. Excel rows and columns start at 1 while grid cells
                // start at 0: C5 (row 5, column 3) becomes grid cell (4, 2).
                Range cell = app.ActiveCell;
                handler(ctrl, ref cancel, m_oSVOffice.get_WorksheetGrid(null).get_Cell(cell.Row - 1, cell.Column - 1));
            };
        }

        /// <summary>
        /// Function to check if Excel is in cell edit mode
        /// </summary>
        /// <returns></returns>
        public static bool IsInEditMode()
        {
            // Writing the property back with its own value leaves the setting unchanged, so the
            // only observable effect is whether Excel refuses the write. This depends on StartUp
            // having set m_oExtension.app.
            try
            {
                // ReferenceStyle will throw an exception if in cell editing mode
                m_oExtension.app.ReferenceStyle = m_oExtension.app.ReferenceStyle;
            }
            catch (COMException)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method will be used for Option tab customization. 
        /// Make sure listed options belong to OptionTab
        /// For e.g. for "Data Option" tab add "DataOption" to the not supported list. 
        /// Thus making related options grayed out.
        /// </summary>
        /// <param name="optionID"></param>
        /// <param name="isOptionTab"></param>
        /// <returns></returns>
        public override Boolean IsSVOptionSupported(String optionID, Boolean isOptionTab)
        {
            // Only option-tab calls can report unsupported. For those, Formatting and DataOption
            // return false and appear grayed; all other IDs, and every non-tab call, return true.
            if (isOptionTab)
            {
                if (optionID == "Formatting" || optionID == "DataOption")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This method is used for communication between the Client and the Manage tuple properties UI
        /// </summary>
        /// <param name="dataIn"></param>
        /// <returns></returns>
        public override string SubmitData(string dataIn)
        {
            // Routing is by substring, checked in this order: unit-test listing, unit-test
            // execution, then sheet information. Anything else falls through to the host check and
            // web-link handling, and a payload holding two markers goes to the first match.
            if (dataIn.Contains("SVUnitTest_GetTests")) // VBA->in proc: do not remove
            {
                // VBA is requesting tests
                return Journals.CUnitTest.getTests();
            }
            else if (dataIn.Contains("SVUnitTest_ExecTest")) // VBA->in proc: do not remove
            {
                return Journals.CUnitTest.execTest(dataIn);
            }
            else if (dataIn.Contains("GetExtensionSheetInformation"))
            {
                return GetExtensionSheetInformation(dataIn);
            }

            //Check if passed from Excel
            if (!(m_oSVOffice.GetOfficeApplication() is Application))
            {
                // Outside Excel, the request is forwarded unchanged to Smart View in Excel through
                // a new connector, addressed by this extension's ID, and that reply is returned.
                // bPriorExecutionSuccessful is a ref argument the call requires; its result is not
                // read.
                bool bPriorExecutionSuccessful = false;
                string returnValue = ((ISVConnOffice)((ISVConnector)new SVConnectorClass())
                    .GetSmartViewExcelEx(true, ref bPriorExecutionSuccessful))
                        .SendExtensionRequest(ID, dataIn);
                return returnValue;
            }
            //Smartview Primary task will come here iff:
            //1. the call is made from the Excel worksheet
            ProcessWebLinkXML(dataIn);
            // Inside Excel, the payload is treated as web-link or task XML. The caller gets an
            // empty string whether or not ProcessWebLinkXML recognised it.
            return "";
        }

        internal string GetExtensionSheetInformation(string dataIn)
        {
            // LoadXml throws on malformed input. Nothing here catches the exception, so it reaches
            // SubmitData's caller.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dataIn);
            // Only a root element named GetExtensionSheetInformation is answered; any other root
            // gives an empty string.
            if (doc.DocumentElement.Name.Equals("GetExtensionSheetInformation"))
            {
                string out_xml = "";
                Excel.Worksheet activeWorksheet = (Excel.Worksheet)((Application)m_oSVOffice.GetOfficeApplication()).ActiveSheet;
                if (activeWorksheet != null)
                {
                    // Information is produced only when the active sheet has a grid whose
                    // connection belongs to this extension. Otherwise out_xml stays empty and the
                    // empty string is returned.
                    ISVGrid activeSVGrid = m_oSVOffice.get_WorksheetGrid(activeWorksheet);
                    if (activeSVGrid != null)
                    {
                        if (activeSVGrid.Connection.ExtensionProviderID == CExtension.ID)
                        {
                            // The displayed values come from the provider's connection via
                            // GetSVConn2, not from the grid's own Connection object.
                            ISVConnection2 connection = CExtension._providerJournals.GetSVConn2("", false);
                            // The reply has a DisplayInformation root with two section elements.
                            // The first holds server, application, URL and provider properties;
                            // the second holds sheet type and a Yes/No connected flag. Each name
                            // and display name uses the same resource string.
                            out_xml =
                            new XElement("DisplayInformation",
                            new XElement("section",
                            new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTION),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTION),
                            new XElement("property", connection.Server, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_SERVER),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_SERVER)),
                            new XElement("property", connection.App, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_APPLICATION),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_APPLICATION)),
                            new XElement("property", connection.URL, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_URL),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_URL)),
                            new XElement("property", Properties.Resources.STR_SHEET_INFO_PROPERTY_HFM_PROVIDER_NAME, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_PROVIDER),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_PROVIDER))),
                            new XElement("section",
                            new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_GENERAL),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_GENERAL),
                            new XElement("property", Properties.Resources.STR_SHEET_INFO_PROPERTY_JOURNALS_PROVIDER, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_SHEET_TYPE),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_SHEET_TYPE)),
                            new XElement("property", connection.IsConnected() ? Properties.Resources.STR_SHEET_INFO_PROPERTY_YES : Properties.Resources.STR_SHEET_INFO_PROPERTY_NO, new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTED),
                            new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTED)))).ToString();
                        }
                    }
                }
                XmlNode node = doc.SelectSingleNode("/GetExtensionSheetInformation/DisplayInformation");
                if (node != null)
                {
                    XmlNode parent = node.ParentNode;
                    doc.RemoveChild(parent);
                    dataIn = node.OuterXml;
                }
                return out_xml;
            }
            return "";
        }

        public bool ProcessWebLinkXML(string linkXML)
        {
            // A plain substring test runs before any parsing. Text without a webLink or taskxml
            // start tag is rejected without loading XML, and the method returns false.
            if (linkXML.Contains("<webLink>") || linkXML.Contains("<taskxml>"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(linkXML);

                //Check if "webLink" or "taskxml"
                XmlNode node;
                XmlNode node10;
                // Both root forms carry the same children, so only the path prefix differs. A
                // document containing both tags is read as webLink.
                if (linkXML.Contains("<webLink>"))
                {
                    node = doc.SelectSingleNode("webLink/Journal");
                    node10 = doc.SelectSingleNode("webLink/connectionContext");
                }
                else
                {
                    node = doc.SelectSingleNode("taskxml/Journal");
                    node10 = doc.SelectSingleNode("taskxml/connectionContext");
                }
                // A link without connectionContext does nothing and returns false; its Journal
                // part is never read.
                if (node10 == null)
                    return false;
                string outVal;

                // The context may arrive as escaped text or as nested elements, and text wins when
                // present. Links from GetWebLinkForOpenJournal hold only attribute-bearing kvpair
                // elements, so their InnerText is empty and the inner markup starting at root is
                // passed on.
                string cxml = (node10.InnerText.Length > 0 ? node10.InnerText : node10.InnerXml);

                // The connection is made before the action is examined. A link with a context but
                // no Journal element still connects, then returns false.
                _providerJournals.Connect(cxml, out outVal);

                if (node != null)
                {
                    // GetNamedItem yields null for an absent attribute, so a Journal element
                    // without action throws NullReferenceException here.
                    string action = node.Attributes.GetNamedItem("action").InnerText;

                    //Get the active sheet - if there is no active sheet, add a sheet and put focus on it.
                    Excel.Application excelActive = (Excel.Application)m_oSVOffice.GetOfficeApplication();
                    // A workbook is added only when there is neither an active sheet nor an active
                    // workbook.
                    if (excelActive.ActiveSheet == null)
                    {
                        if ((excelActive.ActiveWorkbook == null))
                            excelActive.Workbooks.Add();
                    }

                    // With an active connection, the journal opens on a new sheet: Sheets.Add
                    // inserts it, Move places it after the last sheet of the active workbook, and
                    // Activate makes it current. A failure is logged and the action still runs on
                    // whichever sheet is active.
                    if (((ISVConnOffice8)new SVConnOfficeClass()).GetActiveConnection() != null)
                    {
                        try
                        {
                            Excel.Worksheet activeSheet = excelActive.Sheets.Add();
                            activeSheet.Move(Missing.Value, excelActive.ActiveWorkbook.Sheets[excelActive.ActiveWorkbook.Sheets.Count]);
                            activeSheet.Activate();
                        }
                        catch (Exception e)
                        {
                            Errorlog.LogMessage(e.Message, true);
                        }
                    }

                    // An unrecognised action does no work, but the method still returns true, as
                    // it does for every link that has a Journal element.
                    switch (action)
                    {
                        case "OpenJournal":
                            HFMJournalGUI.JournalProperties journalProperties = new HFMJournalGUI.JournalProperties();
                            // Convert.ToInt32 throws FormatException unless id is integer text, so
                            // links from GetWebLinkForOpenJournal need a numeric journalid.
                            journalProperties.Id = Convert.ToInt32(node.Attributes.GetNamedItem("id").InnerText);
                            journalProperties.Label = node.Attributes.GetNamedItem("label").InnerText;
                            XmlNode node2 = node.SelectSingleNode("backgroundPOV");
                            List<HFMJournalGUI.Dim> dims = new List<HFMJournalGUI.Dim>();
                            // Each child of backgroundPOV becomes one Dim built from its name and
                            // member attributes. A link from GetWebLinkForOpenJournal yields four:
                            // Scenario, Year, Period and Value, in that order.
                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                dims.Add(new HFMJournalGUI.Dim(node3.Attributes.GetNamedItem("name").InnerText, node3.Attributes.GetNamedItem("member").InnerText));
                            }
                            //Load the journal
                            _handler.OpenJournal(journalProperties, false, dims);
                            break;
                        case "ManageJournal":
                            HFMJournalGUI.Manage journalManage = new HFMJournalGUI.Manage();
                            journalManage.ShowDialog();
                            break;
                        case "CreateJournalUI":
                            HFMJournalGUI.CreateJournal journalCreate = new HFMJournalGUI.CreateJournal();
                            journalCreate.ShowDialog();
                            break;
                        case "CreateJournal":
                            XmlNode backgroundPovNode = node.SelectSingleNode("backgroundPOV");
                            List<HFMJournalGUI.Dim> dims1 = new List<HFMJournalGUI.Dim>();
                            foreach (XmlNode node1 in backgroundPovNode.ChildNodes)
                            {
                                dims1.Add(new HFMJournalGUI.Dim(node1.Attributes.GetNamedItem("name").InnerText, node1.Attributes.GetNamedItem("member").InnerText));
                            }

                            // The whole templateLabels text becomes a single array element without
                            // splitting, so "A;B" reaches the handler as one label.
                            string[] arrTemplateLabels = { node.SelectSingleNode("template/templateLabels").InnerText };
                            _handler.CreateJournalForSelectedTemplate(dims1, node.SelectSingleNode("template/templateType").InnerText, arrTemplateLabels);
                            break;
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// SmartView will call this when a new workbook becomes active
        /// </summary>
        private void app_WorkbookActivate(Microsoft.Office.Interop.Excel.Workbook Wb)
        {
            // Workbook activation reuses the sheet-activation logic, passing a null sheet, the
            // same argument the other handlers pass to get_WorksheetGrid.
            app_SheetActivate(null);
        }

        private void Excel_SheetDeactivate(Object Sh)
        {
            // The ribbon is hidden on every sheet deactivation. app_SheetActivate then decides
            // whether the tab shows for the newly active sheet.
            _handler.HideRibbon();
        }

        /// <summary>
        /// SmartView will call this when a new sheet becomes active
        /// </summary>
        private void app_SheetActivate(Object Sh)
        {
            ISVGrid activeSheet = m_oSVOffice.get_WorksheetGrid(Sh);
            if (activeSheet != null)
            {
                // The extension ID on a connection marks the sheets this extension owns. Only
                // those sheets load the stored connection context into the provider and reload
                // journal details before the tab is shown.
                if (activeSheet.Connection.ExtensionProviderID == CExtension.ID)
                {
                    CExtension._providerJournals.UpdateActiveConnection(activeSheet.Connection.ExtensionProviderConnContext);
                    _handler.LoadJournalInfoFromSheet();
                    _handler.TabVisible = true;
                    _handler.ActivateTab();
                    return;
                }
            }
            // Any other sheet, or one without a grid, hides the tab. ActivateTab runs in both
            // branches, after TabVisible has been set.
            _handler.TabVisible = false;
            _handler.ActivateTab();
        }


        /// <summary>
        /// SmartView will call this when sheet data changes
        /// This method is used to auto transform single cell changes in debit/credit dimension to transaction tags
        /// </summary>
        private void app_SheetChanged(Object obj, Microsoft.Office.Interop.Excel.Range ActiveCell)
        {
            Application Excel = (Application)m_oSVOffice.GetOfficeApplication();
            Worksheet sheet = (Worksheet)obj;
            ISVGrid svsheet = m_oSVOffice.get_WorksheetGrid(obj);
            if (svsheet != null)
            {
                if (svsheet.Connection.ExtensionProviderID == CExtension.ID)
                {
                    Microsoft.Office.Interop.Excel.Range range = Excel.Selection as Microsoft.Office.Interop.Excel.Range;
                    if (range != null)
                    {
                        // Only a one-cell selection is handled. Pasting or filling over several
                        // cells leaves both columns as entered.
                        if (range.Cells.Count > 1 || range.Rows.Count > 1 || range.Columns.Count > 1)
                        {
                            return;
                        }
                        else
                        {
                            int activeColumn = ActiveCell.Column;
                            int rowId = ActiveCell.Row;
                            // An empty value (a cleared cell) and the row at JournalGrid.rowStart
                            // are ignored, so clearing a debit does not clear its credit.
                            if (ActiveCell.Value2 != null && rowId != Journals.RibbonHandler.JournalGrid.rowStart)
                            {
                                // Events are switched off while clearing, because Clear would
                                // otherwise raise SheetChange again and re-enter this handler.
                                // They are turned back on after the loop.
                                Excel.EnableEvents = false;
                                foreach (GridItem item in Journals.RibbonHandler.JournalGrid.columns)
                                {
                                    // colID is relative to columnStart. With columnStart 2 and an
                                    // edit in Excel column 5, the item with colID 3 matches.
                                    if (item.colID == activeColumn - Journals.RibbonHandler.JournalGrid.columnStart)
                                    {
                                        // A debit entry clears the cell at the credit offset, and
                                        // a credit entry clears the reverse. With posDebit 4 and
                                        // posCredit 5, a debit typed in column 7 clears column 8
                                        // of the same row, and a credit typed in column 8 clears
                                        // column 7.
                                        if (item.dimension == Journals.Properties.Resources.STR_JOURNAL_DIM_DEBIT)
                                            sheet.Cells[rowId, activeColumn + Journals.RibbonHandler.JournalGrid.posCredit - Journals.RibbonHandler.JournalGrid.posDebit].Clear();
                                        else if (item.dimension == Journals.Properties.Resources.STR_JOURNAL_DIM_CREDIT)
                                            sheet.Cells[rowId, activeColumn - (Journals.RibbonHandler.JournalGrid.posCredit - Journals.RibbonHandler.JournalGrid.posDebit)].Clear();
                                    }
                                }
                                Excel.EnableEvents = true;
                            }
                        }
                    }
                }
            }
            return;
        }

        private static int ord(int iRowID, int iColID, int numColumns, int numRows)
        {
            // Returns -1 for any cell outside the grid, so callers drop selected cells beyond the
            // grid's rows or columns.
            if ((iRowID < 0) || (iColID < 0) || (iRowID >= numRows) || (iColID >= numColumns))
            {
                return -1;
            }
            // This is a row-major index. In a grid 5 columns wide, zero-based row 2 and column 3
            // give 3 + 2 * 5 = 13.
            return iColID + (iRowID * numColumns);
        }

        /// <summary>
        /// Called whenever the user clicks on the custom menu item
        /// </summary>
        /// <param name="Ctrl">Button context</param>
        /// <param name="CancelDefault">Whether or not to cancel the default smartview actions </param>
        /// <param name="cellInfo">Information about the cell the user right-clicked on</param>
        /// <returns></returns>
        private void MenuItemCreateJournal_Click(CommandBarButton Ctrl, ref bool CancelDefault, ISVGridCell cellInfo)
        {
            // The grid comes from a new office object rather than from cellInfo. Its size bounds
            // the ordinals computed below.
            ISVGrid grid = new SVConnOfficeClass().get_WorksheetGrid(null);

            Oracle.SmartView.Interop.SVRC.EssCellRange dims = ((ISVGrid6)grid).Size;

            int numRows = dims.NumRows;
            int numColumns = dims.NumCols;

            Worksheet sheet = app.ActiveSheet;
            Range usedRange = sheet.UsedRange;
            Range range = (Range)app.Selection;

            string reqXml = "<selectedCells>";
            // Each selected cell inside the grid adds its ordinal and a "|" separator. The Replace
            // then turns the final "|</>" into the closing tag, so ordinals 0, 1 and 6 give
            // "<selectedCells>0|1|6</selectedCells>".
            foreach (Range cell in range.Cells)
            {
                int ordinal = ord(cell.Row - 1, cell.Column - 1, numColumns, numRows);
                if (ordinal >= 0)
                {
                    reqXml = reqXml + ordinal.ToString() + "|";
                }
            }
            reqXml = reqXml + "</>";
            //Replace unnecessary trailing "|"
            reqXml = reqXml.Replace("|</>", "</selectedCells>");

            // The selection element is prefixed directly to the grid's XML, so the handler
            // receives two top-level elements in one string, selection first.
            string fxml = reqXml + grid.XML;
            _handler.CreateJournalForSelectedGrid(fxml);
        }

        /// <summary>
        /// Called whenever the user clicks on the custom menu item
        /// </summary>
        /// <param name="Ctrl">Button context</param>
        /// <param name="CancelDefault">Whether or not to cancel the default smartview actions </param>
        /// <param name="cellInfo">Information about the cell the user right-clicked on</param>
        /// <returns></returns>
        private void MenuItem_Click(CommandBarButton Ctrl, ref bool CancelDefault, ISVGridCell cellInfo)
        {
            // When the provider has no connection yet, it adopts the connection of the clicked
            // cell's grid. The second check then tells whether any connection is available.
            if (_providerJournals.GetSVConn2(string.Empty, true) == null)
                _providerJournals.SetSVConn2((ISVConnection2)((ISVGrid)cellInfo.Grid).Connection);

            if (_providerJournals.GetSVConn2(string.Empty, true) != null)//connected
            {
                StringBuilder sb = new StringBuilder();
                // The request is built from the clicked cell's POV. The server reply comes back as
                // the return value and is handed unchanged to the entity-details display.
                HFMJournalGUI.XMLParser.CreateEntityDetailsRequest(sb, cellInfo.POV, null);
                string resFromServer = HFMJournalGUI.HFMJournalReqRes.sendHttpRequest(sb);

                EntityDetails.EntityDetailsHelper entityDetailsHelper = new EntityDetails.EntityDetailsHelper();
                entityDetailsHelper.DisplayEntityDetails(resFromServer);
            }
            else
            {
                // Without a connection nothing is sent, and the error text is logged with the flag
                // true.
                Errorlog.LogMessage(Properties.Resources.STR_JOURNAL_ERR_OPENING_ENTITY_DETAILS, true);
            }
        }

        public static void OpenNewSheetAndActivate()
        {
            // Does nothing before StartUp or after ShutDown. The second argument of Worksheets.Add
            // is the After position, so the new sheet lands right after the active sheet and is
            // then activated.
            if (m_oSVOffice != null)
            {
                Workbook excelTargetWB;
                excelTargetWB = ((Application)m_oSVOffice.GetOfficeApplication()).ActiveWorkbook;
                Worksheet targetSheet = (Worksheet)excelTargetWB.Worksheets.Add(Missing.Value, excelTargetWB.ActiveSheet, Missing.Value, Missing.Value);
                targetSheet.Activate();
            }
        }
        public static RibbonHandler JournalsRibbonHandler
        {
            get
            {
                // Creates the handler on first access if StartUp has not. StartUp always assigns a
                // new one, replacing any handler created here.
                if (_handler == null)
                {
                    _handler = new RibbonHandler(_providerJournals, false);
                }
                return _handler;
            }
        }

        public override ISVRibbonHandler RibbonHandler
        {
            get { return JournalsRibbonHandler; }
        }

        /// <summary>
        /// Called after a user has triggered a smartview refresh operation
        /// This is where you would run any code after a refresh operation
        /// (for example running query that might be part of the workbook)
        /// </summary>
        /// <param name="fRefreshAll">Indicates whether this was a full refresh or a zoom in operation</param>
        private void svcOffice_RefreshOperation(bool fRefreshAll, string sOrigGrid, string sNewGrid)
        {
            ISVConnOffice8 excelOffice = (ISVConnOffice8)new SVConnOfficeClass();
            ISVGrid svgrid = excelOffice.get_WorksheetGrid(null);
            if (svgrid != null)
            {
                if (svgrid.Connection.ExtensionProviderID == CExtension.ID)
                {
                    // On extension sheets, a refresh saves the journal with true and a write-back
                    // (below) saves with false. What that flag does lies in SaveJournal.
                    _handler.SaveJournal(true);
                }
            }
            // Runs after every refresh on any sheet, so all four context buttons are invalidated
            // and their state is queried again.
            excelOffice.InvalidateControls(new string[] { BUTTON_EntityDetailsAdhoc, BUTTON_EntityDetailsForm, BUTTON_CreateJournalAdhoc, BUTTON_CreateJournalForm }, CONTROL_TYPE.Button);
        }

        /// <summary>
        /// Called after a user has triggered a smartview writeback operation
        /// </summary>
        private void svcOffice_WriteBackOperation(string sNewGrid, string sOrigGrid)
        {
            ISVConnOffice8 excelOffice = (ISVConnOffice8)new SVConnOfficeClass();
            ISVGrid svgrid = excelOffice.get_WorksheetGrid(null);
            if (svgrid != null)
            {
                if (svgrid.Connection.ExtensionProviderID == CExtension.ID)
                {
                    _handler.SaveJournal(false);
                }
            }
        }

        /// <summary>
        /// Called when the DblClick event from the Application object is fired
        /// Resets the cell context menu and launches the member selection
        /// when the active sheet belongs to this extension
        /// </summary>
        /// <param name="fLeft">Indicates whether a member list was activated from an expand left operation(true) or an expand right operation(false)  in an ad hoc grid</param>
        /// <param name="obj">Contains the range object that represents the newly created selection on the sheet</param>
        private void svcoffice_DoubleClickOperation(bool fLeft, object obj)
        {
            // The Cell menu reset below runs on every double-click, whichever provider owns the
            // sheet. Only extension sheets then launch member selection, and fLeft and obj are not
            // read.
            ISVConnOffice8 excelOffice = (ISVConnOffice8)new SVConnOfficeClass();
            ISVGrid svgrid = excelOffice.get_WorksheetGrid(null);
            Excel.Application cm_Excel = (Excel.Application)m_oSVOffice.GetOfficeApplication();
            //Reset menu to prevent adding of multiple buttons on single menu
            cm_Excel.CommandBars["Cell"].Reset();
            if (svgrid != null)
            {
                if (svgrid.Connection.ExtensionProviderID == CExtension.ID)
                {
                    _handler.LaunchMemberSelection();
                }
            }
        }

        private void svcOffice_AfterSaveAdhocAsForm(object worksheet, SVGrid savedAdhocGrid, string formNameAndPath)
        {
            MessageBox.Show("AfterSaveAdhocAsForm " + savedAdhocGrid.ToString() + Environment.NewLine + formNameAndPath);
        }

        /// <summary>
        /// A new descriptor is built on each read. Its GUID is the same ID that connections and
        /// sheets are compared against throughout this class.
        /// </summary>
        public override SVExtensionDescriptor descriptor
        {
            get
            {
                return new SVExtensionDescriptor
                {
                    Caption = "Oracle Journals",
                    Description = "Oracle Journals for Financial Management",
                    GUID = CExtension.ID,
                    versionString = "26.100"
                };
            }
        }

        public override string[] DataProviders
        {
            get
            {
                // Lists exactly one provider, the shared one. Reading this before StartUp fails
                // because _providerJournals is still null.
                string[] foo = { _providerJournals.descriptor.GUID };
                return foo;
            }
        }

        public override ISVDataProvider GetDataProvider(string id)
        {
            // Matches on the provider's descriptor GUID; any other ID gets null.
            if (_providerJournals.descriptor.GUID == id)
            {
                return _providerJournals;
            }

            return null;
        }

        /// <summary>
        /// Called whenever the user clicks on a data provider connection object
        /// </summary>
        /// <param name="oConn">ISVConnection object representing the information about the connection
        /// that the user right clicked on</param>
        /// <returns></returns>
        public override ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn)
        {
            try
            {
                // The icons from the previous call are COM pictures. They are released before the
                // array is rebuilt, so repeated right-clicks do not accumulate them.
                if (m_arActionHooks != null)
                {
                    foreach (ActionHookDescriptor descriptor in m_arActionHooks)
                        if (Marshal.IsComObject(descriptor.pIcon))
                            Marshal.ReleaseComObject(descriptor.pIcon);
                }
                // If an exception is logged after this point, the method returns null rather than
                // the released array.
                m_arActionHooks = null;

                ISVConnection2 msuactiveconn = (ISVConnection2)oConn;

                List<ActionHookDescriptor> hooklist = new List<ActionHookDescriptor>();

                // Manage and Create appear only when the connection supports journals, and Reports
                // only when it supports journal reports. A connection supporting neither gets an
                // empty array.
                if (Utils.ConnectionUtils.IsJournalSupportedForConnection(msuactiveconn))
                {
                    hooklist.Add(CreateAction(m_sManageJournals, Properties.Resources.STR_JOURNAL_MANAGE_JOURNALS, "list of journals for the pov", true, true, "action.bmp"));
                    hooklist.Add(CreateAction(m_sCreateJournal, Properties.Resources.STR_JOURNAL_CREATE_JOURNAL, m_sCreateJournal, true, true, "journal_open_16_ena.png"));
                }
                if (Utils.ConnectionUtils.IsJournalReportsSupportedForConnection(msuactiveconn))
                {
                    hooklist.Add(CreateAction(m_sJournalReports, Properties.Resources.STR_JOURNAL_JOURNAL_REPORTS, m_sJournalReports, true, true, "action.bmp"));
                }

        
                m_arActionHooks = hooklist.ToArray();
            }
            catch (Exception e)
            {
                Errorlog.LogMessage(e.Message, true);
            }

            return m_arActionHooks;
        }

        /// <summary>
        /// Booleans become -1 for true and 0 for false, the COM VARIANT_BOOL convention. The icon
        /// is picked by sID through GetActionImage; sIcon only decides, by being non-empty, whether
        /// an icon is attached.
        /// </summary>
        public static ActionHookDescriptor CreateAction(string sID, string sCaption, string sTooltip, bool bAlwaysVisible, bool bAddToMRU, string sIcon, bool bDefaultAction = false)
        {
            ActionHookDescriptor descriptor = new ActionHookDescriptor();
            descriptor.sActionID = sID;
            descriptor.sCaption = sCaption;
            descriptor.sToolTip = sTooltip;
            descriptor.bAlwaysVisible = bAlwaysVisible ? -1 : 0;
            descriptor.bAddToMRU = bAddToMRU ? -1 : 0;
            descriptor.bDefaultActon = bDefaultAction ? -1 : 0;
            if (sIcon.Length > 0)
            {
                descriptor.pIcon = GetActionImage(sID);
            }


            return descriptor;
        }

        public static IPictureDisp GetActionImage(string sID)
        {
            // An unknown ID yields null, which leaves the hook without an icon. Manage and Reports
            // share one image.
            switch (sID)
            {
                case m_sManageJournals:
                    return Utils.PictureConverter.ImageToPictureDisp(Properties.Resources.journal_manage_16_32);
                case m_sCreateJournal:
                    return Utils.PictureConverter.ImageToPictureDisp(Properties.Resources.createjournal_16_png);
                case m_sJournalReports:
                    return Utils.PictureConverter.ImageToPictureDisp(Properties.Resources.journal_manage_16_32);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the webLink form that ProcessWebLinkXML reads: a connectionContext of key/value
        /// pairs from the connection, and a Journal element with action OpenJournal, id, label and
        /// a four-dimension backgroundPOV. Values are inserted as given, so each must already be
        /// valid XML attribute text.
        /// </summary>
        public static string GetWebLinkForOpenJournal(ISVConnection2 oConn, string journalid, string label, string scenario, string year, string period, string value)
        {
            string action = "OpenJournal";
            // Placeholder {3} is the action, so after the connection's URL, server and app in {0}
            // to {2}, journalid fills {4}, label fills {5}, and the four POV members fill {6} to
            // {9}.
            string ret = String.Format("<webLink><connectionContext><root><conn><kvpair key=\"url\" value=\"{0}\"/><kvpair key=\"provider\" value=\"Hyperion Financial Management\"/><kvpair key=\"server\" value=\"{1}\"/><kvpair key=\"app\" value=\"{2}\"/></conn></root></connectionContext><Journal id=\"{4}\" label=\"{5}\" action=\"{3}\"><backgroundPOV><dim name=\"Scenario\" member=\"{6}\"/><dim name=\"Year\" member=\"{7}\"/><dim name=\"Period\" member=\"{8}\"/><dim name=\"Value\" member=\"{9}\"/></backgroundPOV></Journal></webLink>", oConn.URL, oConn.Server, oConn.App, action, journalid, label, scenario, year, period, value);
            return ret;
        }

        public static string GetWebLinkForCreateJournal(ISVConnection2 oConn, string templatetype, string templatelabels, string scenario, string year, string period, string value)
        {
            string action = "CreateJournal";
            // Uses the same envelope with action CreateJournal, and a template element in place of
            // id and label. ProcessWebLinkXML reads templateType and passes templateLabels on as a
            // single label.
            string ret = String.Format("<webLink><connectionContext><root><conn><kvpair key=\"url\" value=\"{0}\"/><kvpair key=\"provider\" value=\"Hyperion Financial Management\"/><kvpair key=\"server\" value=\"{1}\"/><kvpair key=\"app\" value=\"{2}\"/></conn></root></connectionContext><Journal action=\"{3}\"><template><templateType>{4}</templateType><templateLabels>{5}</templateLabels></template><backgroundPOV><dim name=\"Scenario\" member=\"{6}\"/><dim name=\"Year\" member=\"{7}\"/><dim name=\"Period\" member=\"{8}\"/><dim name=\"Value\" member=\"{9}\"/></backgroundPOV></Journal></webLink>", oConn.URL, oConn.Server, oConn.App, action, templatetype, templatelabels, scenario, year, period, value);
            return ret;
        }

        public override void OnConnectionActionHook(SVConnection oConn, string sActionID)
        {
            try
            {
                // The clicked connection becomes the provider's connection before any dialog
                // opens, so the dialogs work against it. An unknown action ID sets it and does
                // nothing else.
                _providerJournals.SetSVConn2((ISVConnection2)oConn);
                switch (sActionID)
                {
                    case m_sManageJournals:
                        HFMJournalGUI.Manage manage = new HFMJournalGUI.Manage();
                        manage.ShowDialog();
                        break;
                    case m_sCreateJournal:
                        HFMJournalGUI.CreateJournal createJournal = new HFMJournalGUI.CreateJournal();
                        createJournal.ShowDialog();
                        break;
                    case m_sJournalReports:
                        HFMJournalGUI.Reports reports = new HFMJournalGUI.Reports();
                        reports.ShowDialog();
                        break;
                }
            }
            catch (Exception e)
            {
                // Dialog failures are logged with the flag false, while the hook-building path
                // above passes true.
                Errorlog.LogMessage(e.Message, false);
            }
        }

        /// <summary>
        /// Defines four ribbon buttons. Ad hoc sheets get the create-journal and entity-details
        /// pair after the IDS_WRITEBACK control; grid design sheets get the other pair after
        /// IDS_INSTRUCTIONS_RIBBON. The returned array lists create-journal before entity-details
        /// in each pair.
        /// </summary>
        public override object[] ContextUI
        {
            get
            {
                ContextRibbonItem adhocDetailsItem = new ContextRibbonItem();
                adhocDetailsItem.ID = BUTTON_EntityDetailsAdhoc;
                adhocDetailsItem.InsertAfter = "IDS_WRITEBACK";
                adhocDetailsItem.ContextID = DOCUMENT_CONTEXT_TYPE.DOCCTX_ADHOC;
                adhocDetailsItem.type = RIBBON_ITEM_TYPE.RIBBON_ITEM_BUTTON;

                ContextRibbonItem adhocMemberSelectionItem = new ContextRibbonItem();
                adhocMemberSelectionItem.ID = BUTTON_CreateJournalAdhoc;
                adhocMemberSelectionItem.InsertAfter = "IDS_WRITEBACK";
                adhocMemberSelectionItem.ContextID = DOCUMENT_CONTEXT_TYPE.DOCCTX_ADHOC;
                adhocMemberSelectionItem.type = RIBBON_ITEM_TYPE.RIBBON_ITEM_BUTTON;

                ContextRibbonItem formDetailsItem = new ContextRibbonItem();
                formDetailsItem.ID = BUTTON_EntityDetailsForm;
                formDetailsItem.InsertAfter = "IDS_INSTRUCTIONS_RIBBON";
                formDetailsItem.ContextID = DOCUMENT_CONTEXT_TYPE.DOCCTX_GRID_DESIGN;
                formDetailsItem.type = RIBBON_ITEM_TYPE.RIBBON_ITEM_BUTTON;

                ContextRibbonItem formMemberSelectionItem = new ContextRibbonItem();
                formMemberSelectionItem.ID = BUTTON_CreateJournalForm;
                formMemberSelectionItem.InsertAfter = "IDS_INSTRUCTIONS_RIBBON";
                formMemberSelectionItem.ContextID = DOCUMENT_CONTEXT_TYPE.DOCCTX_GRID_DESIGN;
                formMemberSelectionItem.type = RIBBON_ITEM_TYPE.RIBBON_ITEM_BUTTON;

                return (new object[] { adhocMemberSelectionItem, adhocDetailsItem, formMemberSelectionItem, formDetailsItem });
            }
        }

        /// <summary>
        /// Handles the context buttons for grids owned by other providers. With no grid, or with a
        /// grid owned by this extension, it returns without action.
        /// </summary>
        public static void ExecuteRemoteRibbonAction(string id)
        {
            ISVGrid grid = new SVConnOfficeClass().get_WorksheetGrid(null);
            Excel.Application app = (Excel.Application)m_oSVOffice.GetOfficeApplication();
            if (grid != null)
            {
                //If our adhoc grid is active we let the normal ribbon take over
                if (grid.Connection.ExtensionProviderID == CExtension.ID)
                    return;

                //Only execute the detail dump if the provider support's it. This is the supported way to ask.
                string[] svactions = ((ISVConnection4)grid.Connection).GetAvailableServicesEx(false, true).Adhoc;
                // Both button kinds, create-journal included, act only when the provider lists
                // "EntityDetails" among the ad hoc services returned by
                // GetAvailableServicesEx(false, true).
                if (Array.IndexOf(svactions, "EntityDetails") >= 0)
                {
                    //ok, we support details
                    if (((ISVGrid6)grid).NeedsRefresh())
                    {
                        // A grid that needs refresh stops both actions with a message, before the
                        // selection is read.
                        MessageBox.Show(Properties.Resources.STR_GRIDNEEDSREFRESH, Properties.Resources.STR_ORACLEHYPERIONSMARTVIEW);
                        return;
                    }

                    Excel.Range range = (Excel.Range)app.Selection;
                    bool onesel = true;
                    if (range.Rows.Count != 1 || range.Columns.Count != 1)
                    {
                        onesel = false;
                    }
                    // Range.Row and Range.Column give the selection's top-left cell, shifted to
                    // zero-based grid indexes. A cell without a POV ends the action, even for
                    // create-journal with a multi-cell selection.
                    ISVGridCell cell = grid.get_Cell(range.Row - 1, range.Column - 1);

                    if (cell.POV == null)
                        return;

                    switch (id)
                    {
                        case BUTTON_EntityDetailsAdhoc:
                        case BUTTON_EntityDetailsForm:
                            {
                                // Entity details needs exactly one cell; onesel is false for any
                                // selection wider or taller than one cell.
                                if (!onesel)
                                {
                                    MessageBox.Show(Properties.Resources.STR_JOURNAL_OPERATIONSUPPORTEDFORONECELL, Properties.Resources.STR_ORACLEHYPERIONSMARTVIEW);
                                    return;
                                }
                                // Uses the same connection fallback and request as MenuItem_Click,
                                // with the cell taken from the selection instead of a right-click.
                                if (_providerJournals.GetSVConn2(string.Empty, true) == null)
                                    _providerJournals.SetSVConn2((ISVConnection2)((ISVGrid)cell.Grid).Connection);

                                if (_providerJournals.GetSVConn2(string.Empty, true) != null)//connected
                                {
                                    StringBuilder sb = new StringBuilder();
                                    HFMJournalGUI.XMLParser.CreateEntityDetailsRequest(sb, cell.POV, null);
                                    string resFromServer = HFMJournalGUI.HFMJournalReqRes.sendHttpRequest(sb);

                                    EntityDetails.EntityDetailsHelper entityDetailsHelper = new EntityDetails.EntityDetailsHelper();
                                    entityDetailsHelper.DisplayEntityDetails(resFromServer);
                                }
                                else
                                {
                                    Errorlog.LogMessage(Properties.Resources.STR_JOURNAL_ERR_OPENING_ENTITY_DETAILS, true);
                                }
                            }
                            break;
                        case BUTTON_CreateJournalAdhoc:
                        case BUTTON_CreateJournalForm:
                            {
                                // Builds the same selectedCells prefix as
                                // MenuItemCreateJournal_Click from the whole selection and appends
                                // the grid XML. Cells outside the grid are dropped by ord.
                                Excel.Range range2 = (Excel.Range)app.Selection;

                                Oracle.SmartView.Interop.SVRC.EssCellRange dims = ((ISVGrid6)grid).Size;

                                string reqXml = "<selectedCells>";
                                int numRows = dims.NumRows;
                                int numColumns = dims.NumCols;

                                foreach (Excel.Range cellsel in range2.Cells)
                                {
                                    int ordinal = ord(cellsel.Row - 1, cellsel.Column - 1, numColumns, numRows);
                                    if (ordinal >= 0)
                                    {
                                        reqXml = reqXml + ordinal.ToString() + "|";
                                    }
                                }
                                reqXml = reqXml + "</>";
                                //Replace unnecessary trailing "|"
                                reqXml = reqXml.Replace("|</>", "</selectedCells>");

                                string fxml = reqXml + grid.XML;
                                _handler.CreateJournalForSelectedGrid(fxml);
                            }
                            break;
                    }
                }
            }
        }
    }


}
