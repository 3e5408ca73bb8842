// Stand-in declarations for the add-in core's type library (SVRC): the enums, descriptor structs
// and interfaces that the extensions use and that no part declares. Called members only; no
// GUIDs are known for these, so they are plain managed interfaces (the coclass interfaces carry
// made-up GUIDs only because C# honours [CoClass] on [ComImport] interfaces alone).
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Runtime.InteropServices;
    using stdole;

    // ---- enums
    public enum ActivationType { ActivationTypeDefault }
    public enum ConnectionSubitemType { SubitemTypeNone }
    public enum NodeID4MRU { MRU_NoTVIMPL }
    public enum SVDashBoardDataSourceType { SV_DASHBOARD_DATASOURCE_TYPE_CONNECTION, SV_DASHBOARD_DATASOURCE_TYPE_TEMP_FORM }
    public enum SVObjectType { SV_OBJ_TABLE, SV_OBJ_CHART, SV_OBJ_IMAGE, SV_OBJ_REPORT, SV_OBJ_TEXT, OBJ_TABLE = SV_OBJ_TABLE, OBJ_IMAGE = SV_OBJ_IMAGE }
    public enum SVREPORT_COMPOUND_VIEW_INSERT_OPTION { SV_CVIO_GROUP_SUBVIEWS, SV_CVIO_ITERATE_OVER_SUBVIEWS }
    public enum SVREPORT_RENDER_FORMAT { SV_RF_EXCEL_TABLE, SV_RF_EXCEL_PIVOT, SV_RF_EXCEL_CHART, SV_RF_PDF }
    public enum UserInterfaceType { UserInterfaceTypeTaskpane, UserInterfaceTypeSettings }
    public enum CONTROL_TYPE { CONTROL_RIBBON, CT_TAB, SVOMCTRL_BUTTON, Button = CONTROL_RIBBON }
    public enum EssExportOptions { gridExportGetDataCell = 3 }
    public enum CUSTOM_TASK_DIALOG_STYLE { CUSTOM_TASK_DIALOG_STYLE_AUTOCLOSE }
    public enum DATA_PROVIDER_AVAILABLE_SERVICES { AS_NONE }
    public enum DOCUMENT_CONTEXT_TYPE { DOCCTX_ADHOC, DOCCTX_GRID_DESIGN }
    public enum GRID_DIMENSION_TYPE { GRID_ANY_DIM, GRID_ROW_DIM, GRID_COL_DIM, GRID_POV_DIM, GRID_PAGE_DIM, SVDIMENSION_PAGE = GRID_PAGE_DIM }
    /// <summary>Where a grid dimension sits (ISVGridDimension.type); callers read the name's first three letters.</summary>
    public enum DIMENSION_TYPE { ROW_DIMENSION, COLUMN_DIMENSION, POV_DIMENSION, PAGE_DIMENSION, USER_VARIABLE_DIMENSION }
    public enum MenuItemType { MIT_BUTTON, MIT_HDR, MenuItem_DynamicSubMenu, MenuElement_Button = MIT_BUTTON }
    public enum RIBBON_ITEM_TYPE
    {
        ITEM_TYPE_BUTTON, ITEM_TYPE_SEPARATOR, ITEM_TYPE_CHECKBOX, ITEM_TYPE_TOGGLE_BUTTON, ITEM_TYPE_MENU_BUTTON,
        ITEM_TYPE_LABEL, ITEM_EDIT_BOX, ITEM_TYPE_SPLIT_BUTTON,
        RIT_BUTTON = ITEM_TYPE_BUTTON, ITEM_BUTTON = ITEM_TYPE_BUTTON, RIBBON_ITEM_BUTTON = ITEM_TYPE_BUTTON,
        RIT_SEPARATOR = ITEM_TYPE_SEPARATOR, RIT_SPLIT_BUTTON = ITEM_TYPE_SPLIT_BUTTON
    }
    /// <summary>Trace levels; the extensions name the same levels under several spellings.</summary>
    public enum TraceLevel
    {
        TRACE_OFF, TRACE_SEVERE, TRACE_ERROR, TRACE_WARNING, TRACE_INFO, TRACE_FINE, TRACE_INTERNAL, TRACE_VIEWER, TRACE_ALL,
        TRACE_NORMAL = TRACE_INFO, EXCEPTION = TRACE_SEVERE,
        ERROR = TRACE_ERROR, Error = TRACE_ERROR, TL_ERROR = TRACE_ERROR, TraceError = TRACE_ERROR, TraceLevelError = TRACE_ERROR, traceError = TRACE_ERROR,
        WARNING = TRACE_WARNING,
        INFO = TRACE_INFO, Info = TRACE_INFO, TraceLevelInfo = TRACE_INFO, traceInfo = TRACE_INFO, L_INFORMATION_TRACE_LEVEL = TRACE_INFO,
        DEBUG = TRACE_FINE, Debug = TRACE_FINE, TRC_LVL_DEBUG = TRACE_FINE, Verbose = TRACE_FINE, logDETAILED = TRACE_FINE
    }

    // ---- descriptor structs
    public partial struct ActionHookDescriptor { public string sActionID, sCaption, sToolTip; public IPictureDisp pIcon; public int bAddToMRU, bAlwaysVisible, bDefaultActon; }
    public partial struct DataProviderDescriptor { public string GUID, Caption; public DATA_PROVIDER_AVAILABLE_SERVICES services; }
    public partial struct SVExtensionDescriptor { public string GUID, Caption, Description, versionString; }
    public partial struct SVConnectorDescriptor { public string Version, Locale, WorkspaceURL; }
    public partial struct UIProviderDescriptor { public string Caption, CustomData, externalSource, progID; public ActivationType activation; public UserInterfaceType type; }
    public partial struct ModelessWindowDescriptor { public string Caption, ID; }
    public partial struct RibbonDropDown { public string ID; }
    public partial struct RibbonDropDownItem { public string ID, Label; }
    public partial struct RibbonElement { public string ID, Label; }
    public partial struct RibbonGroup { public string groupID, tabID; }
    public partial struct RibbonGroupButton { public string ID; }
    public partial struct RibbonItem { public string ID, groupID; public RIBBON_ITEM_TYPE type; }
    public partial struct RibbonMenuItem { public string ID, Label, parentID; public MenuItemType nMenuItemType; }
    public partial struct ContextRibbonItem { public string ID, InsertAfter; public DOCUMENT_CONTEXT_TYPE ContextID; public RIBBON_ITEM_TYPE type; }
    public partial struct Connection { public string Server, URL, application, Cube, urlAPS; }
    public partial struct ConnDisplayProperty { public string Name, value; }
    public partial struct CustomTaskDlgChoice { public string Caption, Description; }
    public partial struct EssCellRange { public int RowStart, ColStart, NumRows, NumCols; }
    public partial struct AttributeDimension { public string Name, BaseDimension, type; }
    public partial struct CubeHierarchyDimension { }
    public partial struct CubeHierarchyMember { }
    public partial struct BIRefreshStatus { public string viewName, errMsg; public int isSuccess; }
    public partial struct BIReportPrompt { public string[] values; }
    public partial struct POVDimension { public string dimName, memberName; }
    public partial struct AvailableServices { public string[] Adhoc, Forms; }
    public partial struct SmartViewOfficeMenu { public string Caption, Tag; }
    public partial struct SVReportProperty { public string Name, value; }
    public partial struct SVLayoutItemPosition { public int Row, Col, rowSpan, colSpan; }
    /// <summary>A grid slice as the core hands it over: its descriptor XML.</summary>
    public partial class Slice { public string descriptor; }

    // ---- interfaces the extensions implement (the core calls them)
    public partial interface ISVConnExtension
    {
        SVExtensionDescriptor descriptor { get; }
        void StartUp(SVConnOffice svOffice);
        void ShutDown();
        ISVDataProvider GetDataProvider(string id);
        string[] DataProviders { get; }
        UIProviderDescriptor[] UIControls { get; }
        ISVRibbonHandler RibbonHandler { get; }
        string SubmitData(string dataIn);
        void OnDataSourceConnection(Connection connection, bool fConnected);
        ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn);
        void OnConnectionActionHook(SVConnection oConn, string sActionID);
        ISVConnectionSubtree GetConnectionSubtree(SVConnection connection);
    }
    public partial interface ISVConnExtension2 : ISVConnExtension
    {
        object[] ContextUI { get; }
    }
    public partial interface ISVConnExtension3 : ISVConnExtension2
    {
        ISVExtensionDocumentContents GetDocumentContents(object document);
        void OnSingleSignOnConnection(string URL, string cookie);
        ActionHookDescriptor[] GetConnectionSubitemActionHooks(SVConnection Connection, ConnectionSubitemType subitemType, string subitemName, string subitemPath);
        void OnConnectionSubitemActionHook(SVConnection Connection, ConnectionSubitemType subitemType, string subitemName, string subitemPath, string actionID);
    }
    public partial interface ISVConnExtension4 : ISVConnExtension3 { IExtComments GetCommentsHandler(); }
    public partial interface ISVConnExtension5 : ISVConnExtension4
    {
        void OnSetProxyCredential(string user, string password);
        bool IsSVOptionSupported(string optionID, bool isOptionTab);
    }
    public partial interface ISVConnExtension6 : ISVConnExtension5 { }
    public partial interface ISVConnExtension7 : ISVConnExtension6
    {
        bool Install(string context);
        bool Uninstall(string context);
    }
    public partial interface ISVDataProvider
    {
        DataProviderDescriptor descriptor { get; }
        bool Connect(string connectionContext, out string sessionID);
        bool Disconnect(string sessionID);
        string CreateNewConnectionContext();
        string get_ConnectionContextDisplay(string connectionContext);
        bool ExecuteRequest(string sessionID, string request, out string response);
        ISVConnectionSubtree GetConnectionSubtree(string connectionContext);
    }
    public partial interface ISVDataProvider2 : ISVDataProvider
    {
        string ModifyConnectionContext(string oldConnectionContext);
        bool ShowInDataSourceManager { get; }
        string GetConnectionQuickConnectInfo(string connectionContext, out string[] Path);
        ISVSharedConnectionContextSubtree GetSharedConnectionContextSubtree(string sharedConnectionContext);
    }
    public partial interface ISVDataProvider3 : ISVDataProvider2
    {
        bool Connect2(string connectionContext, string user, string password, out string sessionID);
    }
    public partial interface ISVRibbonHandler
    {
        void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items);
        void OnClick(string id, bool fIsSet);
        string GetLabel(string id);
        string GetSuperTip(string id);
        string GetScreenTip(string id);
        bool IsVisible(string id);
        bool IsEnabled(string id);
        bool IsLarge(string id);
        string GetEditBoxText(string ID);
        IPictureDisp GetImage(string id);
        void GetComboBox(string ID, out RibbonDropDown combo, out RibbonDropDownItem[] items);
        void GetDropDown(string ID, out RibbonDropDown DropDown, out RibbonDropDownItem[] items);
        string GetKeyTip(string ID);
        bool GetShowImage(string ID);
        bool GetShowLabel(string ID);
        bool IsSet(string ID);
        void SelectionChanged(string ID, ref string selectedId, int cSelectedIndex);
        void TextChanged(string ID, ref string Text);
    }
    public partial interface ISVRibbonHandler2 : ISVRibbonHandler
    {
        new void GetComboBox(string ID, out RibbonDropDown combo, out RibbonDropDownItem[] items);
        new void GetDropDown(string ID, out RibbonDropDown DropDown, out RibbonDropDownItem[] items);
        new string GetKeyTip(string ID);
        new string GetScreenTip(string ID);
        new bool GetShowImage(string ID);
        new bool GetShowLabel(string ID);
        new bool IsSet(string ID);
        new void SelectionChanged(string ID, ref string selectedId, int cSelectedIndex);
        new void TextChanged(string ID, ref string Text);
        void GetGroupButton(string ID, out RibbonGroupButton groupButton, out RibbonElement Button);
        int GetItemCount(string ID);
        int GetItemHeight(string ID);
        IPictureDisp GetItemImage(string ID, int item);
        string GetItemLabel(string ID, int item);
        string GetItemScreentip(string ID, int item);
        string GetItemSupertip(string ID, int item);
        int GetItemWidth(string ID);
        void GetMenuButton(string ID, out RibbonElement MenuButton, out RibbonMenuItem[] items);
        void GetSplitButton(string ID, out RibbonElement SplitButton, out RibbonMenuItem[] items);
        void GetSubContent(string ID, out RibbonMenuItem[] items);
        void OnItemClick(string ID, int index);
    }
    public partial interface ISVExtensionDocumentContents
    {
        string[] GetDropdownItems();
        string GetDropdownItemName(string itemID);
        string GetDropdownItemTooltip(string itemID);
        IPictureDisp GetDropdownItemIcon(string itemID);
        int GetDropdownItemIndent(string itemID);
        string[] GetDropdownItemNonSelectableParentGroups(string itemID);
        ActionHookDescriptor[] GetDropdownItemActions(string itemID);
        void OnDropdownItemAction(string itemID, string actionID);
        ISVConnectionSubtree GetDocumentContentsSubtree(string dropdownItemID);
    }
    public partial interface ISVConnectionSubtree
    {
        string[] GetNodeChildren(string nodeGUID, out bool bSort);
        bool IsLeafNode(string nodeGUID);
        string GetNodeParent(string nodeGUID);
        string GetNodeName(string nodeGUID);
        string GetNodeTooltip(string nodeGUID);
        IPictureDisp GetNodeIcon(string nodeGUID);
        NodeID4MRU GetMRUNodeID(string nodeGUID);
        ActionHookDescriptor[] GetActions(string nodeGUID);
        void OnAction(string nodeGUID, string actionID);
    }
    public partial interface ISVSharedConnectionContextSubtree { }
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnectionSubtreeEvents { }
    public partial interface IExtComments { }
    public partial interface IBIReport3 { }
    public partial interface IDashboardBuilder { }
    public partial interface ISVUserHomeHelper { }
    public partial interface IActivator { }
    public partial interface ISVLayoutAreaInfo { object page { get; set; } }

    // ---- core objects (the stand-in core implements them)
    public partial interface ISVConnection
    {
        bool IsConnected();
        bool Disconnect();
    }
    public partial interface ISVConnection2 : ISVConnection
    {
        bool Connect();
        string Server { get; set; }
        string URL { get; set; }
        string App { get; set; }
        string Cube { get; set; }
        string XML { get; set; }
        string Session { get; }
        string ProviderDisplayName { get; }
        string ExtensionProviderID { get; set; }
        string ExtensionProviderConnContext { get; set; }
        bool SendXMLRequest(bool fAddSessionInfo, string request, out string response);
        bool SendXMLRequestEx(bool fAddSessionInfo, bool fCompress, string request, out string response);
    }
    public partial interface ISVConnection3 : ISVConnection2 { }
    public partial interface ISVConnection4 : ISVConnection3
    {
        AvailableServices GetAvailableServicesEx(bool fForms, bool fAdhoc);
    }
    public partial interface ISVConnection5 : ISVConnection4 { }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E01"), CoClass(typeof(SVConnectionClass))]
    public partial interface SVConnection : ISVConnection5 { }

    public partial interface ISVConnector
    {
        SVConnectorDescriptor descriptor { get; }
        object GetSmartViewExcelEx(bool fCreate, ref bool fIsWorkbookNew);
        void Render(ref string xml);
        string SendHttpRequest(string URL, ref string request, bool fPost);
        void Trace(string message, TraceLevel level);
    }
    public partial interface ISVConnector2 : ISVConnector
    {
        bool CreateModifyHTTPProviderConnectionContext(bool fModify, ISVConnection2 connection);
        AttributeDimension[] GetAttributeInfo(string connectionXML);
        bool GetMembersEx(SVConnection connection, bool f1, bool f2, bool f3, bool f4, string memberOption, MSDimension[] dimensions, ref MSDimension[] dimensionsOut);
        string[] GetUserDefinedAttributes(string connectionXML, string dimension);
        bool CreateModifyHTTPProviderConnectionUrlOnlyContext(bool fModify, ref string connectionContext);
    }
    public partial interface ISVConnector3 : ISVConnector2
    {
        string Login(object connection, bool f1, bool f2);
        void Logout(object connectionInfo);
        void TraceEx(string message, string source, string details, TraceLevel level);
        TraceLevel CurrentTraceLevel { get; }
    }
    public partial interface ISVConnector6 : ISVConnector3 { }
    public partial interface ISVConnector7 : ISVConnector6
    {
        string GetVanityURL(string URL, out bool fGot);
    }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E02"), CoClass(typeof(SVConnectorClass))]
    public partial interface SVConnector : ISVConnector7 { }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E03"), CoClass(typeof(SVConnector2Class))]
    public partial interface SVConnector2 : SVConnector { }

    public partial interface ISVGrid
    {
        SVConnection Connection { get; }
        string XML { get; }
        ISVGridCell get_Cell(int row, int col);
    }
    public partial interface ISVGrid2 : ISVGrid { void ShowPOVToolbar(bool fShow); bool PovToolbarVisible { get; set; } }
    public partial interface ISVGrid6 : ISVGrid2
    {
        void ApplySelectedMembersToGrid(GRID_DIMENSION_TYPE type);
        ISVGridDimension[] GetDimensions(GRID_DIMENSION_TYPE type);
        bool IsForm { get; }
        bool NeedsRefresh();
        string Serialize(int options);
        EssCellRange Size { get; }
        string formName { get; }
        string formPath { get; }
    }
    public partial interface SVGrid : ISVGrid6 { }
    public partial interface ISVGridCell
    {
        object Grid { get; }
        POVDimension[] POV { get; }
    }
    public partial interface ISVGridDimension
    {
        int ID { get; }
        string Name { get; }
        DIMENSION_TYPE type { get; }
    }
    public partial interface ISVGridPOVDimension : ISVGridDimension { string POVMemberName { get; } string POVDisplayMemberName { get; } }
    public partial interface ISVGridPageDimension : ISVGridDimension { string SelectedMemberName { get; } string DisplaySelectedMemberName { get; } }
    public partial interface ISVGridUVDimension : ISVGridDimension { string UVName { get; } string UVDisplayName { get; } string UserVar { get; } }
    public partial interface ISVGridRowColDimension : ISVGridDimension { int RowColPos { get; } }

    public partial interface ISVTable : ISVObject4 { }
    public partial interface ISVTableSpreadsheet { EssCellRange range { get; } }
    public partial interface SVSpreadsheetTable : ISVTable, ISVTableSpreadsheet { }
    public partial interface ISVChart : ISVObject4 { string Title { get; set; } }
    public partial interface ISVChart2 : ISVChart { bool UseFormattedData { get; set; } }
    public partial interface ISVChart3 : ISVChart2
    {
        int ChartType { get; set; }
        bool HasLegend { get; set; }
        int LabelPosition { get; set; }
        int LegendPosition { get; set; }
        void SetAxisProperties(params object[] args);
        void SetSolidBackground(float transparency, int rgb);
    }
    public partial interface ISVImage : ISVObject4 { }
    public partial interface ISVLayout
    {
        void Init(ISVLayoutAreaInfo areaInfo, string extID, int rows, int cols, bool fitToPage);
        ISVObject2 AddChart(string chartXML, SVLayoutItemPosition position, bool f);
        ISVObject2 AddSVObject(SVObjectType type, object data, SVLayoutItemPosition position);
        void AttachShape(object shape, SVLayoutItemPosition position);
    }
    public partial interface SVStyle : ISVStyle2 { }
    public partial interface SVView { string XML { get; } }
    public partial interface SVComment { }
    public partial interface SVCommentThread { }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E04"), CoClass(typeof(MSDimensionClass))]
    public partial interface MSDimension
    {
        string Name { get; set; }
        MSMember[] Members { get; set; }
        bool Selected { get; set; }
    }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E05"), CoClass(typeof(MSMemberClass))]
    public partial interface MSMember
    {
        string Name { get; set; }
        string Description { get; set; }
        bool HasFilter { get; }
        bool IsDTS { get; }
        string GetDisplayName(bool fUseFilterExpr = false);
    }

    // ---- the office connector chain (ISVConnOffice2 and ISVConnOffice16 are 009's own)
    public partial interface ISVConnOffice
    {
        object GetOfficeApplication();
        string SendExtensionRequest(string extensionID, string dataIn);
        SVGrid get_WorksheetGrid(object worksheet);
        void Trace(string message, TraceLevel level);
    }
    public partial interface ISVConnOffice2 : ISVConnOffice
    {
        ISVImage InsertImage(object document, string extID, string data);
        SVSpreadsheetTable InsertTable(object document, string extID, string data);
        void InvalidateControls(string[] ids, CONTROL_TYPE type = CONTROL_TYPE.CONTROL_RIBBON);
        object OpenForm(object document, SVConnection connection, string formName, string formPath, object a, string b, string c, object d);
        ISVObject[] SelectedSVObjects { get; }
        ISVChart[] get_Charts(object document, string extID);
        ISVImage[] get_Images(object document, string extID);
        ISVObject[] get_SVObjects(object document, string extID);
        object[] get_Tables(object document, string extID);
        object get_table(object document, string ID);
    }
    public partial interface ISVConnOffice3 : ISVConnOffice2
    {
        SVSpreadsheetTable InsertSpreadsheetTable(object document, object range, string extID, string data);
        int LaunchCustomTaskDlg(string question, string details, CustomTaskDlgChoice[] choices, int defaultChoice, bool f, CUSTOM_TASK_DIALOG_STYLE style, object parent);
        object InsertMenu(object parentMenu, SmartViewOfficeMenu menu, CONTROL_TYPE type);
    }
    public partial interface ISVConnOffice4 : ISVConnOffice3
    {
        void Copy();
        void Paste();
        void UpdateDocumentContents(string updateExtensionID);
        object get_Chart(object document, string ID);
        object get_Image(object document, string ID);
        ISVObject get_SVObject(object document, string ID);
    }
    public partial interface ISVConnOffice5 : ISVConnOffice4
    {
        ISVLayout CreateSVLayout(object document, string extID, int rows, int cols, bool fitToPage);
        ISVChart InsertChart2(object document, string extID, string data, bool f);
    }
    public partial interface ISVConnOffice8 : ISVConnOffice5
    {
        object GetActiveConnection();
        void OpenJournalAdhoc(object worksheet, SVConnection connection, string label, string schema, object a, bool f1, bool f2);
    }
    public partial interface ISVConnOffice11 : ISVConnOffice8
    {
        bool DisplayLoginDialog(ref string user, ref string password, ConnDisplayProperty[] properties, bool f);
    }
    public partial interface ISVConnOffice15 : ISVConnOffice11
    {
        void ShowPanelEx(bool bShow, UIProviderDescriptor panel);
    }
    [ComImport, Guid("0B7E3C55-52D4-4C8B-9E21-6A1C2F3D4E06"), CoClass(typeof(SVConnOfficeClass))]
    public partial interface SVConnOffice : ISVConnOffice16, _ISVConnOfficeEvents2_Event, _ISVConnOfficeEvents_Event, _ISVConnOfficeEvents4_Event, _ISVConnOfficeEvents5_Event, _ISVConnOfficeEvents7_Event { }
}

namespace SVRCLib
{
    /// <summary>The core's type library under its raw name; its types are declared in Oracle.SmartView.Interop.SVRC.</summary>
    public static partial class TypeLibrary { }
}
