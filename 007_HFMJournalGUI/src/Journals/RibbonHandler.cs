/*
 * Supplies the custom Excel ribbon tab for journals and carries out its button actions. The host
 * calls the ribbon callbacks, which read two static fields, JournalItemProperties and JournalGrid,
 * to decide labels, edit-box text and which buttons are enabled. Open, create, refresh and save
 * flows send XML requests through HFMJournalReqRes. They parse the response's properties,
 * possibleActions and grid elements into those static fields. They then render the grid on the
 * active worksheet with OpenJournalAdhoc and persist the journal state in the sheet's "SVJournal"
 * storage, which LoadJournalInfoFromSheet reads back. Every state change is followed by
 * InvalidateControls so the host re-queries the affected controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Journals.Utils;
using Journals.Properties;
using System.Drawing;
using System.Text;
using System.Xml;
using HFMJournalGUI;
using Oracle.SmartView.Interop.SVRC;
using Microsoft.Office.Interop.Excel;
using stdole;
using System.Linq;
using SVRC = Oracle.SmartView.Interop.SVRC;
using Application = Microsoft.Office.Interop.Excel.Application;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using CheckBox = System.Windows.Forms.CheckBox;

namespace Journals
{
    /// <summary>
    /// Implements both ribbon-handler interfaces: the public members serve the callbacks used here,
    /// and the explicit ISVRibbonHandler/ISVRibbonHandler2 members return fixed defaults for
    /// control kinds this tab does not declare. An instance built with the parameterless
    /// constructor has a null _svcOffice, so TabVisible, ActivateTab, HideRibbon and the
    /// journal-opening methods need the two-argument constructor.
    /// </summary>
    public class RibbonHandler : ISVRibbonHandler, ISVRibbonHandler2
    {
        #region CONSTANTS

        /// <summary>
        /// Ribbon ids: each constant appears in GetRibbonDescriptor and again in the switch
        /// statements of GetLabel, GetSuperTip, IsEnabled, GetImage and OnClick, so renaming an id
        /// or adding a control means updating every one of those switches.
        /// </summary>
        private const string TAB_ID = "HFM_Journals_ExtRibbon";
        private const string GROUP_Data = "Group_Data";
        private const string GROUP_JournalDeployment = "Group_JournalDeployment";
        private const string GROUP_JournalProperties = "Group_JournalProperties";
        private const string BUTTON_Analyze = "Analyze";
        private const string BUTTON_MemberSelection = "MemberSelection";
        private const string BUTTON_Refresh = "Refresh";
        private const string BUTTON_Save = "Journals_Save";
        private const string BUTTON_Scan = "Scan";
        private const string BUTTON_Post = "Post";
        private const string BUTTON_UnPost = "UnPost";
        private const string BUTTON_Submit = "Submit";
        private const string BUTTON_UnSubmit = "UnSubmit";
        private const string BUTTON_Approve = "Approve";
        private const string BUTTON_Reject = "Reject";      
        /// <summary>
        /// The five edit boxes only display journal properties; IsEnabled always returns false for
        /// them and GetEditBoxText supplies their text from JournalItemProperties.
        /// </summary>
        private const string EDITBOX_Status = "Edit_Status";
        private const string EDITBOX_BalanceType = "Edit_BalanceType";
        private const string EDITBOX_Type = "Edit_Type";
        private const string EDITBOX_Group = "Edit_Group";
        private const string EDITBOX_SecurityClass = "Edit_SecurityClass";
        private const string BUTTON_EditJournalProperties = "EditJournalProperties";
        /// <summary>
        /// The group that holds only the Save button; GetRibbonDescriptor stores it in a variable
        /// named groupSaveJournals, and GetLabel resolves its caption from the PROCESS resource
        /// string.
        /// </summary>
        private const string GROUP_ProcessJournals = "ProcessJournals";

        #endregion

        #region DATA MEMBERS

        /// <summary>
        /// Value returned by IsVisible for the tab id; the TabVisible setter uses its previous
        /// value to detect a hidden-to-visible change.
        /// </summary>
        private bool _bTabVisible;
        /// <summary>
        /// Connection to the ribbon host, created only by the two-argument constructor and used for
        /// tab activation and control invalidation.
        /// </summary>
        private ISVConnOffice2 _svcOffice;
        /// <summary>
        /// Set when the tab goes from hidden to visible and cleared by HideRibbon; it is internal
        /// so other classes can read it, and nothing in this class reads it back.
        /// </summary>
        internal bool _bActivateTab;
        /// <summary>
        /// The journal currently shown on the ribbon, shared by all instances because it is static.
        /// Opening, creating, loading from a sheet or UpdateJournalProperties replace it wholesale,
        /// while the parse loops, SaveJournal and the properties dialog change its fields in place.
        /// </summary>
        internal static HFMJournalGUI.JournalProperties JournalItemProperties = new HFMJournalGUI.JournalProperties();
        /// <summary>
        /// Grid layout of the current journal, also static. The open, refresh and create flows
        /// rebuild it from the response grid XML, and the save, scan, validate, action and
        /// member-selection code read its POV list and row/column positions.
        /// </summary>
        internal static Grid JournalGrid = new Grid();
        /// <summary>
        /// Provider handed to the two-argument constructor; the code shown uses
        /// CExtension._providerJournals to get connections instead of this field.
        /// </summary>
        JournalsProvider _Provider = null;

        #endregion

        #region ACCESSORS & MUTATORS

        /// <summary>
        /// Returns the Id of the shared current journal; create flows set it to -1 until a save
        /// returns a real journalID.
        /// </summary>
        public int getJournalID()
        {
            return JournalItemProperties.Id;
        }

        #endregion
        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Seeds the tab visibility and creates the SVConnOfficeClass used for every invalidation
        /// and tab activation done through _svcOffice.
        /// </summary>
        public RibbonHandler(JournalsProvider oProvider, bool bTabVisible)
        {
            _bTabVisible = bTabVisible;
            _Provider = oProvider;
            _svcOffice = new SVConnOfficeClass();
        }

        /// <summary>
        /// Leaves _svcOffice null, so only callbacks that avoid _svcOffice, such as GetLabel,
        /// GetImage or IsEnabled, are usable on such an instance.
        /// </summary>
        public RibbonHandler()
        {
        }

        /// <summary>
        /// Write-only property. Setting it to true while it was false asks the host to re-query the
        /// whole tab and flags _bActivateTab; any other change only stores the value, so hiding the
        /// tab needs a separate invalidation, as HideRibbon does.
        /// </summary>
        public bool TabVisible
        {
            set
            {
                // The invalidation is needed only on a false-to-true change; setting true when
                // already visible does nothing but store the value again.
                if (_bTabVisible == false)
                {
                    if (value)
                    {
                        _svcOffice.InvalidateControls(new string[] { TAB_ID }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                        _bActivateTab = true;
                    }
                }
                // Stored after the check so the check sees the previous state; IsVisible returns
                // this value the next time the host asks about the tab.
                _bTabVisible = value;
            }
        }

        /// <summary>
        /// Declares the tab's four groups and seventeen controls to the host. Each item carries the
        /// group id it belongs to and each group carries TAB_ID, so all controls land on the single
        /// journals tab.
        /// </summary>
        public void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items)
        {
            RibbonGroup groupData = new RibbonGroup();
            groupData.groupID = GROUP_Data;
            groupData.tabID = TAB_ID;

            RibbonGroup groupJournalDeployment = new RibbonGroup();
            groupJournalDeployment.groupID = GROUP_JournalDeployment;
            groupJournalDeployment.tabID = TAB_ID;

            RibbonGroup groupJournalProperties = new RibbonGroup();
            groupJournalProperties.groupID = GROUP_JournalProperties;
            groupJournalProperties.tabID = TAB_ID;

            // Groups the Save button on its own; IsLarge returns true only for that button, giving
            // it the large ribbon size.
            RibbonGroup groupSaveJournals = new RibbonGroup();
            groupSaveJournals.groupID = GROUP_ProcessJournals;
            groupSaveJournals.tabID = TAB_ID;

            RibbonItem btnAnalyze = new RibbonItem();
            btnAnalyze.groupID = GROUP_Data;
            btnAnalyze.ID = BUTTON_Analyze;            
            btnAnalyze.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnMemberSelection = new RibbonItem();
            btnMemberSelection.groupID = GROUP_Data;
            btnMemberSelection.ID = BUTTON_MemberSelection;            
            btnMemberSelection.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnRefresh = new RibbonItem();
            btnRefresh.groupID = GROUP_Data;
            btnRefresh.ID = BUTTON_Refresh;            
            btnRefresh.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            // Save is the only item placed in GROUP_ProcessJournals; every other button sits in
            // the data, deployment or properties group.
            RibbonItem btnSave = new RibbonItem();
            btnSave.groupID = GROUP_ProcessJournals;
            btnSave.ID = BUTTON_Save;            
            btnSave.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnScan = new RibbonItem();
            btnScan.groupID = GROUP_Data;
            btnScan.ID = BUTTON_Scan;            
            btnScan.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnPost = new RibbonItem();
            btnPost.groupID = GROUP_JournalDeployment;
            btnPost.ID = BUTTON_Post;            
            btnPost.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnUnPost = new RibbonItem();
            btnUnPost.groupID = GROUP_JournalDeployment;
            btnUnPost.ID = BUTTON_UnPost;            
            btnUnPost.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnSubmit = new RibbonItem();
            btnSubmit.groupID = GROUP_JournalDeployment;
            btnSubmit.ID = BUTTON_Submit;            
            btnSubmit.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnUnSubmit = new RibbonItem();
            btnUnSubmit.groupID = GROUP_JournalDeployment;
            btnUnSubmit.ID = BUTTON_UnSubmit;            
            btnUnSubmit.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnApprove = new RibbonItem();
            btnApprove.groupID = GROUP_JournalDeployment;
            btnApprove.ID = BUTTON_Approve;            
            btnApprove.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem btnReject = new RibbonItem();
            btnReject.groupID = GROUP_JournalDeployment;
            btnReject.ID = BUTTON_Reject;
            btnReject.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            RibbonItem ebStatus = new RibbonItem();
            ebStatus.groupID = GROUP_JournalProperties;
            ebStatus.ID = EDITBOX_Status;
            ebStatus.type = RIBBON_ITEM_TYPE.ITEM_EDIT_BOX;

            RibbonItem ebBalanceType = new RibbonItem();
            ebBalanceType.groupID = GROUP_JournalProperties;
            ebBalanceType.ID = EDITBOX_BalanceType;
            ebBalanceType.type = RIBBON_ITEM_TYPE.ITEM_EDIT_BOX;

            RibbonItem ebType = new RibbonItem();
            ebType.groupID = GROUP_JournalProperties;
            ebType.ID = EDITBOX_Type;
            ebType.type = RIBBON_ITEM_TYPE.ITEM_EDIT_BOX;

            RibbonItem ebGroup = new RibbonItem();
            ebGroup.groupID = GROUP_JournalProperties;
            ebGroup.ID = EDITBOX_Group;
            ebGroup.type = RIBBON_ITEM_TYPE.ITEM_EDIT_BOX;

            RibbonItem ebSecurityClass = new RibbonItem();
            ebSecurityClass.groupID = GROUP_JournalProperties;
            ebSecurityClass.ID = EDITBOX_SecurityClass;
            ebSecurityClass.type = RIBBON_ITEM_TYPE.ITEM_EDIT_BOX;

            RibbonItem btnEditJournalProperties = new RibbonItem();
            btnEditJournalProperties.groupID = GROUP_JournalProperties;
            btnEditJournalProperties.ID = BUTTON_EditJournalProperties;            
            btnEditJournalProperties.type = RIBBON_ITEM_TYPE.ITEM_BUTTON;

            // The four ids handled in OnClick, GetLabel and IsVisible, such as
            // "EntityDetailsAdhoc", are not among these items; this handler answers callbacks for
            // them but does not declare them here.
            items = new RibbonItem[] { btnAnalyze, btnMemberSelection, btnRefresh, btnScan,
                btnPost, btnUnPost, btnSubmit, btnUnSubmit, btnApprove, btnReject,
                ebStatus, ebBalanceType, ebType, ebGroup, ebSecurityClass, btnEditJournalProperties, btnSave };
            // Groups are returned in the order data, deployment, properties, process.
            groups = new RibbonGroup[] { groupData, groupJournalDeployment, groupJournalProperties, groupSaveJournals };
        }

        /// <summary>
        /// Dispatches ribbon button clicks by control id. Nothing runs while a cell is in edit
        /// mode; the user gets a warning and the click is dropped. Action buttons map to lower-case
        /// action names consumed by onJournalActions, and the four extra ids are forwarded to
        /// CExtension.ExecuteRemoteRibbonAction.
        /// </summary>
        public void OnClick(string id, bool fIsSet)
        {
            // Checked before the switch so every button, including the remote actions, is blocked
            // while Excel is editing a cell.
            if (CExtension.IsInEditMode())
            {
                MessageBox.Show(Journals.Properties.Resources.STR_EDITMODEWARNING, Journals.Properties.Resources.STR_ORACLEHYPERIONSMARTVIEW,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            switch (id)
            {
                case BUTTON_Analyze:
                    LaunchAdhocforJournals();
                    break;
                // Opens the properties dialog on the shared journal properties; on Cancel nothing
                // is written, otherwise the edited properties and the current grid XML are
                // rewritten to the sheet storage.
                case BUTTON_EditJournalProperties:
                    {
                        DialogResult result = EditJournalProperty();
                        if (DialogResult.Cancel == result)
                            return;

                        // A fresh office connection is created here instead of using _svcOffice
                        // because StorageWrite belongs to the ISVConnOffice8 interface.
                        ISVConnOffice8 oSVConnOffice8 = new SVConnOfficeClass();
                        Microsoft.Office.Interop.Excel.Application oExcel = (Microsoft.Office.Interop.Excel.Application)oSVConnOffice8.GetOfficeApplication();
                        // The "SVJournal" key is the same one the open, create and refresh flows
                        // write and LoadJournalInfoFromSheet reads, so the sheet keeps the edited
                        // properties for later sessions.
                        oSVConnOffice8.StorageWrite((object)oExcel.ActiveSheet, "SVJournal", HFMJournalGUI.XMLParser.GetCustomXMLForJournalInfostorage(ref JournalItemProperties, JournalGrid.GridXml));
                        break;
                    }
                case BUTTON_Scan:
                    ScanJournal();
                    break;
                // Save and Refresh share SaveJournal: false saves the grid and reopens the journal
                // with its new id, true sends a refresh request and redraws the grid from the
                // response.
                case BUTTON_Save:
                    SaveJournal(false);
                    break;
                case BUTTON_Refresh:
                    SaveJournal(true);
                    break;
                // The lower-case action words passed here must match the words
                // CreatePerformJournalActionRequest expects and the tokens parsed from
                // possibleActions.
                case BUTTON_Post:
                    onJournalActions("post");
                    break;
                case BUTTON_UnPost:
                    onJournalActions("unpost");
                    break;
                case BUTTON_Submit:
                    onJournalActions("submit");
                    break;
                case BUTTON_UnSubmit:
                    onJournalActions("unsubmit");
                    break;
                case BUTTON_Approve:
                    onJournalActions("approve");
                    break;
                case BUTTON_Reject:
                    onJournalActions("reject");
                    break;
                case BUTTON_MemberSelection:
                    LaunchMemberSelection();
                    break;
                // These four ids are not declared in GetRibbonDescriptor; the click is handed on
                // by id to CExtension.ExecuteRemoteRibbonAction.
                case "EntityDetailsAdhoc":
                    CExtension.ExecuteRemoteRibbonAction("EntityDetailsAdhoc");
                    break;
                case "CreateJournalAdhoc":
                    CExtension.ExecuteRemoteRibbonAction("CreateJournalAdhoc");
                    break;
                case "EntityDetailsForm":
                    CExtension.ExecuteRemoteRibbonAction("EntityDetailsForm");
                    break;
                case "CreateJournalForm":
                    CExtension.ExecuteRemoteRibbonAction("CreateJournalForm");
                    break;
            }
        }

        /// <summary>
        /// Maps a control id to its caption. The tab caption is a literal with an ampersand; all
        /// group and control captions come from the resource strings. Unknown ids get an empty
        /// string.
        /// </summary>
        public string GetLabel(string id)
        {
            switch (id)
            {
                // ActivateTab activates the tab by the text "Oracle Journals", the same text as
                // this caption without the ampersand, so the two must change together.
                case TAB_ID:
                    return "Oracle &Journals";
                case GROUP_Data:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_DATA;
                case GROUP_JournalDeployment:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_DEPLOYMENT;
                case GROUP_JournalProperties:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_PROPERTIES;
                case GROUP_ProcessJournals:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_PROCESS;
                case BUTTON_Analyze:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_ANALYSE;
                case BUTTON_MemberSelection:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_MEMBER_SELECTION;
                case BUTTON_Refresh:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_REFRESH;
                case BUTTON_Save:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SAVE;
                case BUTTON_Scan:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SCAN;
                case BUTTON_Post:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_POST;
                case BUTTON_UnPost:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_UNPOST;
                case BUTTON_Submit:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUBMIT;
                case BUTTON_UnSubmit:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_UNSUBMIT;
                case BUTTON_Approve:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_APPROVE;
                case BUTTON_Reject:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_REJECT;
                case EDITBOX_Status:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_STATUS;
                case EDITBOX_BalanceType:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_BALANCE_TYPE;
                case EDITBOX_Type:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_TYPE;
                case EDITBOX_Group:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_GROUP;
                case EDITBOX_SecurityClass:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SECURITY_CLASS;
                case BUTTON_EditJournalProperties:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_EDIT_PROPERTIES;
                // The Adhoc and Form variants of each remote action share one caption, so the same
                // control shows the same text in either placement.
                case "EntityDetailsAdhoc":
                    return Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS;
                case "CreateJournalAdhoc":
                    return Journals.Properties.Resources.STR_JOURNAL_CREATE_JOURNAL;
                case "EntityDetailsForm":
                    return Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS;
                case "CreateJournalForm":
                    return Journals.Properties.Resources.STR_JOURNAL_CREATE_JOURNAL;
            }
            // Reached for any id not listed, including the default case of GetSuperTip, which
            // therefore also yields an empty string for unknown ids.
            return string.Empty;
        }

        /// <summary>
        /// Returns the long tooltip for a control from the resource strings; ids without a
        /// dedicated tooltip, such as the tab and the groups, fall back to their caption.
        /// </summary>
        public string GetSuperTip(string id)
        {
            switch (id)
            {
                case BUTTON_Analyze:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_ANALYZE;
                case BUTTON_MemberSelection:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_MEMBER_SELECTION;
                case BUTTON_Refresh:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_REFRESH;
                case BUTTON_Save:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_SAVE;
                case BUTTON_Scan:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_SCAN;
                case BUTTON_Post:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_POST;
                case BUTTON_UnPost:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_UNPOST;
                case BUTTON_Submit:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_SUBMIT;
                case BUTTON_UnSubmit:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_UNSUBMIT;
                case BUTTON_Approve:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_APPROVE;
                case BUTTON_Reject:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_REJECT;
                case EDITBOX_Status:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_STATUS;
                case EDITBOX_BalanceType:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_BALANCE_TYPE;
                case EDITBOX_Type:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_TYPE;
                case EDITBOX_Group:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_GROUP;
                case EDITBOX_SecurityClass:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_SECURITY_CLASS;
                case BUTTON_EditJournalProperties:
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_EDIT_PROPERTIES;
                case "CreateJournalAdhoc":
                case "CreateJournalForm":
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_CREATE_JOURNAL;
                case "EntityDetailsAdhoc":
                case "EntityDetailsForm":
                    return Journals.Properties.Resources.STR_JOURNAL_RIBBON_SUPERTIP_ENTITY_DETAILS;
                // The fallback means adding a control with a label but no tooltip resource still
                // shows the label as its tooltip.
                default:
                    return GetLabel(id);
            }
        }

        /// <summary>
        /// The class's public screen tip is the caption; calls made through ISVRibbonHandler2 reach
        /// the explicit GetScreenTip below, which returns an empty string.
        /// </summary>
        public string GetScreenTip(string id)
        {
            return GetLabel(id);
        }

        /// <summary>
        /// Parameterless delegate used only to run ActivateTab through BeginInvoke, so IsVisible
        /// does not wait on the activation calls.
        /// </summary>
        private delegate void AsyncActivateCall();
        /// <summary>
        /// Brings the journals tab to the front by its caption and then invalidates the edit boxes,
        /// the action and editing buttons, and the four remote ids. The host then re-reads their
        /// text and enabled state from the current JournalItemProperties.
        /// </summary>
        internal void ActivateTab()
        {
            // The caption "Oracle Journals" must match the text GetLabel returns for TAB_ID with
            // its ampersand removed.
            _svcOffice.ActivateRibbonTab("Oracle Journals");
            _svcOffice.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
            _svcOffice.InvalidateControls(new string[] { BUTTON_Post, BUTTON_UnPost, BUTTON_Submit, BUTTON_UnSubmit, BUTTON_Approve, BUTTON_Reject, BUTTON_MemberSelection, BUTTON_Save, BUTTON_Scan }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
            // The remote-action ids are invalidated as well, so their IsVisible and IsEnabled
            // answers are recomputed against the current connection and worksheet grid.
            _svcOffice.InvalidateControls(new string[] { "EntityDetailsAdhoc", "CreateJournalAdhoc", "EntityDetailsForm", "CreateJournalForm" }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
        }

        /// <summary>
        /// Visibility callback: the tab follows _bTabVisible, the four remote ids follow the active
        /// connection's journal support, and every other control is always visible.
        /// </summary>
        public bool IsVisible(string id)
        {
            switch (id)
            {
                case TAB_ID:
                    // Each time the host asks about the tab, ActivateTab is queued through
                    // BeginInvoke and the method returns at once, so the activation and
                    // invalidations run after this callback has answered.
                    AsyncActivateCall ac = new AsyncActivateCall(ActivateTab);
                    ac.BeginInvoke(null, null);
                    // Returned without waiting for the asynchronous ActivateTab to finish.
                    return _bTabVisible;
                case "EntityDetailsAdhoc":
                case "CreateJournalAdhoc":
                case "EntityDetailsForm":
                case "CreateJournalForm":
                    {
                        // The active connection is looked up on every query, so the remote ids
                        // appear or disappear as the user switches connections once the host
                        // re-queries them.
                        ISVConnOffice8 oSVConnOffice8 = new SVConnOfficeClass();
                        ISVConnection2 conn = (ISVConnection2)oSVConnOffice8.GetActiveConnection();
                        if (ConnectionUtils.IsJournalSupportedForConnection(conn))
                        {
                            return true;
                        }
                        return false;
                    }
                // Buttons and edit boxes inside the tab are always visible; their availability is
                // handled by IsEnabled instead.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Supplies the five read-only property boxes. When ConnectionUtils.StatusMap has entries,
        /// the stored codes for status, balance type and type are translated through the three
        /// maps; when it is empty, the display values saved in StoredProperties are shown. Group
        /// and security class are shown as stored, with null turned into an empty string.
        /// </summary>
        public string GetEditBoxText(string ID)
        {
            // Only StatusMap's count is checked; the balance-type and journal-type maps are read
            // in the same branch without their own check.
            if (ConnectionUtils.StatusMap.Count > 0)
            {
                switch (ID)
                {
                    case EDITBOX_Status:
                        // Indexes the maps by the raw code stored on the journal, for example a
                        // status code parsed from the "status" node of the open response.
                        return ConnectionUtils.StatusMap[JournalItemProperties.Status];
                    case EDITBOX_BalanceType:
                        return ConnectionUtils.BalanceTypesMap[JournalItemProperties.BalanceType];
                    case EDITBOX_Type:
                        return ConnectionUtils.JournalTypesMap[JournalItemProperties.Type];
                    case EDITBOX_Group:
                        return String.IsNullOrEmpty(JournalItemProperties.Group) ? string.Empty : JournalItemProperties.Group;
                    case EDITBOX_SecurityClass:
                        return String.IsNullOrEmpty(JournalItemProperties.SecurityClass) ? string.Empty : JournalItemProperties.SecurityClass;
                }
            }
            else
            {
                // Used when no map is loaded, for instance when properties came from sheet storage
                // before a connection filled the maps.
                switch (ID)
                {
                    case EDITBOX_Status:
                        return JournalItemProperties.StoredProperties.StatusDispVal;
                    case EDITBOX_BalanceType:
                        return JournalItemProperties.StoredProperties.BalanceTypeDispVal;
                    case EDITBOX_Type:
                        return JournalItemProperties.StoredProperties.TypeDispVal;
                    case EDITBOX_Group:
                        return String.IsNullOrEmpty(JournalItemProperties.Group) ? string.Empty : JournalItemProperties.Group;
                    case EDITBOX_SecurityClass:
                        return String.IsNullOrEmpty(JournalItemProperties.SecurityClass) ? string.Empty : JournalItemProperties.SecurityClass;
                }
            }
            // Any id other than the five edit boxes gets an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Enabled-state callback. Property boxes are always disabled; the six workflow buttons
        /// follow the flags parsed from the server's possibleActions; editing buttons are off for
        /// read-only journals; the remote ids need a worksheet grid; everything else is enabled.
        /// </summary>
        public bool IsEnabled(string id)
        {
            switch (id)
            {
                // Edit boxes are display-only; their text changes only through GetEditBoxText
                // after an invalidation.
                case EDITBOX_Status:
                case EDITBOX_BalanceType:
                case EDITBOX_Type:
                case EDITBOX_Group:
                case EDITBOX_SecurityClass:
                    return false;
                // Each flag starts false in a new AllowedJournalActions and is set only when its
                // word appears in possibleActions, so an empty possibleActions disables all six
                // buttons.
                case BUTTON_Post:
                    return JournalItemProperties.Actions.Post;
                case BUTTON_UnPost:
                    return JournalItemProperties.Actions.UnPost;
                case BUTTON_Submit:
                    return JournalItemProperties.Actions.Submit;
                case BUTTON_UnSubmit:
                    return JournalItemProperties.Actions.UnSubmit;
                case BUTTON_Approve:
                    return JournalItemProperties.Actions.Approve;
                case BUTTON_Reject:
                    return JournalItemProperties.Actions.Reject;
                // Member selection, Save and Scan all change the journal, so they follow the
                // ReadOnly flag parsed from the "readonly" node, where any text other than "0"
                // counts as read-only.
                case BUTTON_MemberSelection:
                case BUTTON_Save:
                case BUTTON_Scan:
                    return !JournalItemProperties.ReadOnly;
                case "EntityDetailsForm":
                case "CreateJournalForm":
                case "EntityDetailsAdhoc":
                case "CreateJournalAdhoc":
                    // Enabled only when CExtension holds an office object and it reports a grid
                    // for a null sheet argument.
                    if (CExtension.m_oSVOffice != null && CExtension.m_oSVOffice.get_WorksheetGrid(null) != null)
                        return true;
                    return false;
            }
            // Analyze, Refresh, Edit Properties and any unknown id are always enabled.
            return true;
        }

        /// <summary>
        /// Only the Save button is drawn in the large ribbon size; all others are normal.
        /// </summary>
        public bool IsLarge(string id)
        {
            if (id == BUTTON_Save)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the icon for a control by wrapping one embedded resource image in a one-element
        /// array and converting it through PictureConverter.GetPictureFromResx; First() takes that
        /// single result. Ids without an icon, such as groups and the tab, get null.
        /// </summary>
        public IPictureDisp GetImage(string id)
        {
            switch (id)
            {
                case BUTTON_Analyze:
                    // Each case builds the one-element sequence, so the result is the same as
                    // converting the resource image directly.
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.adhoc })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_MemberSelection:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.member_selection })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Refresh:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.refresh })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Save:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_save_32 })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Scan:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_scan_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Post:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_post_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_UnPost:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_unpost_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Submit:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_submit_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_UnSubmit:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_unsubmit_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Approve:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_approve_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_Reject:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_reject_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case EDITBOX_Status:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_status_16 })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case EDITBOX_BalanceType:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_balance_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case EDITBOX_Type:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_type_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case EDITBOX_Group:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_group_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case EDITBOX_SecurityClass:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.journal_securityclass_16_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case BUTTON_EditJournalProperties:
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.editproperties_ena })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case "EntityDetailsAdhoc":
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.entitydetails_16_png })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case "CreateJournalAdhoc":
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.createjournal_16_png })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case "EntityDetailsForm":
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.entitydetails_16_png })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
                case "CreateJournalForm":
                    return ((IEnumerable<Image>)(new Image[] { Journals.Properties.Resources.createjournal_16_png })).Select(pic => { return PictureConverter.GetPictureFromResx(pic); }).First();
            }
            // Null tells the host there is no image for this id.
            return null;
        }

        #endregion

        #region INTERFACE IMPLEMENTATIONS


        /// <summary>
        /// The explicit ISVRibbonHandler2 members below answer for control kinds this tab does not
        /// declare: combo boxes, drop-downs, group buttons, menus and split buttons get empty
        /// objects with null item arrays, and counts and sizes are zero.
        /// </summary>
        void ISVRibbonHandler2.GetComboBox(string ID, out RibbonDropDown combo, out RibbonDropDownItem[] items)
        {
            combo = new RibbonDropDown();
            items = null;
        }

        void ISVRibbonHandler2.GetDropDown(string ID, out RibbonDropDown DropDown, out RibbonDropDownItem[] items)
        {
            DropDown = new RibbonDropDown();
            items = null;
        }

        void ISVRibbonHandler2.GetGroupButton(string ID, out RibbonGroupButton groupButton, out RibbonElement Button)
        {
            groupButton = new RibbonGroupButton();
            Button = new RibbonElement();
        }

        /// <summary>
        /// Zero items, matching the null item arrays returned for combo boxes and drop-downs.
        /// </summary>
        int ISVRibbonHandler2.GetItemCount(string ID)
        {
            return 0;
        }

        int ISVRibbonHandler2.GetItemHeight(string ID)
        {
            return 0;
        }

        /// <summary>
        /// List-item images reuse the control's own icon and ignore the item index.
        /// </summary>
        IPictureDisp ISVRibbonHandler2.GetItemImage(string ID, int item)
        {
            return GetImage(ID);
        }

        string ISVRibbonHandler2.GetItemLabel(string ID, int item)
        {
            return "";
        }

        string ISVRibbonHandler2.GetItemScreentip(string ID, int item)
        {
            return "";
        }

        string ISVRibbonHandler2.GetItemSupertip(string ID, int item)
        {
            return "";
        }

        int ISVRibbonHandler2.GetItemWidth(string ID)
        {
            return 0;
        }

        string ISVRibbonHandler2.GetKeyTip(string ID)
        {
            return "";
        }

        void ISVRibbonHandler2.GetMenuButton(string ID, out RibbonElement MenuButton, out RibbonMenuItem[] items)
        {
            MenuButton = new RibbonElement();
            items = null;
        }

        /// <summary>
        /// Unlike the public GetScreenTip, this explicit member returns an empty string, so which
        /// text the host shows depends on the interface it calls through.
        /// </summary>
        string ISVRibbonHandler2.GetScreenTip(string ID)
        {
            return "";
        }

        /// <summary>
        /// Every control shows both its image and its label.
        /// </summary>
        bool ISVRibbonHandler2.GetShowImage(string ID)
        {
            return true;
        }

        bool ISVRibbonHandler2.GetShowLabel(string ID)
        {
            return true;
        }

        void ISVRibbonHandler2.GetSplitButton(string ID, out RibbonElement SplitButton, out RibbonMenuItem[] items)
        {
            items = null;
            SplitButton = new RibbonElement();
        }

        void ISVRibbonHandler2.GetSubContent(string ID, out RibbonMenuItem[] items)
        {
            items = null;
        }

        /// <summary>
        /// Always reports the set state, for either interface.
        /// </summary>
        bool ISVRibbonHandler2.IsSet(string ID)
        {
            return true;
        }

        /// <summary>
        /// Item clicks, selection changes and text changes are ignored: the edit boxes are disabled
        /// and no list controls are declared.
        /// </summary>
        void ISVRibbonHandler2.OnItemClick(string ID, int index)
        { }

        void ISVRibbonHandler2.SelectionChanged(string ID, ref string selectedId, int cSelectedIndex)
        { }

        void ISVRibbonHandler2.TextChanged(string ID, ref string Text)
        { }

        /// <summary>
        /// ISVRibbonHandler has its own explicit copies of these defaults, returning the same
        /// values as the ISVRibbonHandler2 versions.
        /// </summary>
        void ISVRibbonHandler.GetComboBox(string ID, out RibbonDropDown combo, out RibbonDropDownItem[] items)
        {
            combo = new RibbonDropDown();
            items = null;
        }

        void ISVRibbonHandler.GetDropDown(string ID, out RibbonDropDown DropDown, out RibbonDropDownItem[] items)
        {
            DropDown = new RibbonDropDown();
            items = null;
        }

        string ISVRibbonHandler.GetKeyTip(string ID)
        {
            return "";
        }

        bool ISVRibbonHandler.GetShowImage(string ID)
        {
            return true;
        }

        bool ISVRibbonHandler.GetShowLabel(string ID)
        {
            return true;
        }

        bool ISVRibbonHandler.IsSet(string ID)
        {
            return true;
        }

        void ISVRibbonHandler.SelectionChanged(string ID, ref string selectedId, int cSelectedIndex)
        { }

        void ISVRibbonHandler.TextChanged(string ID, ref string Text)
        { }
        #endregion

        #region INTERNAL FUNCTIONS
        /// <summary>
        /// Hides the tab. The TabVisible setter invalidates only on a change to true, so the
        /// explicit invalidation afterwards is what makes the host re-query IsVisible and remove
        /// the tab.
        /// </summary>
        internal void HideRibbon()
        {
            // Cleared first so the state no longer says the tab is being activated.
            _bActivateTab = false;
            TabVisible = false;
            // Without this call the tab would stay on screen until the host next queried
            // visibility for another reason.
            _svcOffice.InvalidateControls(new string[] { TAB_ID }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
        }

        /// <summary>
        /// Opens an existing journal on the active worksheet. It sends an open request for the
        /// journal's Id with POV members, copies properties and allowed actions from the response
        /// into the shared JournalItemProperties, wraps the returned grid in a connection link, and
        /// renders it with OpenJournalAdhoc. Any exception is logged instead of thrown, so callers
        /// continue with whatever state was reached.
        /// </summary>
        internal void OpenJournal(HFMJournalGUI.JournalProperties selectedJournalItemProperties, bool isRefresh = false, List<Dim> DimListParam = null)
        {
            try
            {
                // Replaces the shared current journal before the request, so even a failed open
                // leaves the ribbon pointing at the selected journal.
                JournalItemProperties = selectedJournalItemProperties;
                // A connection is fetched through the journals provider with an empty name;
                // GetJournalProperties is then called with it before the response is handled.
                SVRC.ISVConnection2 conn = CExtension._providerJournals.GetSVConn2("", true);
                // On refresh the grid replaces the current sheet ("0"); otherwise "1" goes into
                // the link's OpenInNewSheet element.
                string openInNew = isRefresh ? "0" : "1";
                Journals.Utils.ConnectionUtils.GetJournalProperties(conn);
                ISVConnOffice8 oSVOffice = new SVConnOfficeClass();
                oSVOffice.GetOfficeApplication();
                Application oExcel = (Application)oSVOffice.GetOfficeApplication();
                Worksheet oSheet = (Worksheet)oExcel.ActiveSheet;
                StringBuilder request = new StringBuilder();
                // Caller-supplied dimensions are used as given; a null list becomes an empty one
                // so the defaults below can fill it.
                List<Dim> parameters = DimListParam != null ? DimListParam : new List<Dim>();
                // Refresh ignores any passed dimensions and reuses the POV of the grid already on
                // the sheet, so a re-open keeps the same Scenario, Year, Period and Value.
                if (isRefresh == true)
                {
                    parameters = JournalGrid.GetPOVDimList();
                }
                else if (parameters.Count == 0)
                {
                    // With no caller list and no refresh, the four POV dimensions come from
                    // Manage's current scenario, year, period and value members.
                    parameters.Add(new Dim("Scenario", HFMJournalGUI.Manage.csScenario));
                    parameters.Add(new Dim("Year", HFMJournalGUI.Manage.csYear));
                    parameters.Add(new Dim("Period", HFMJournalGUI.Manage.csPeriod));
                    parameters.Add(new Dim("Value", HFMJournalGUI.Manage.csValue));
                }
                // The journal Id is sent as text; for a journal created but never saved this is
                // "-1".
                XMLParser.CreateOpenJournal(request, parameters, JournalItemProperties.Id.ToString());               
                string strResponse = HFMJournalReqRes.sendHttpRequest(request);
                // A blank response or one ResponseOK rejects leaves the sheet and ribbon controls
                // untouched, although JournalItemProperties was already replaced above.
                if (!string.IsNullOrWhiteSpace(strResponse) && XMLParser.ResponseOK(strResponse))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(strResponse);
                    // GetElementsByTagName returns a list, possibly empty, instead of null; only
                    // the first properties element is read.
                    XmlNodeList properties = doc.GetElementsByTagName("properties");
                    if (properties != null)
                    {
                        XmlNode node = properties.Item(0);
                        if (node.HasChildNodes)
                        {
                            XmlNodeList childNodes = node.ChildNodes;
                            // Each known child name overwrites one field; unknown names are
                            // skipped. This loop has no "label" case, so the Label passed in is
                            // kept, while LaunchGrid also reads a label node.
                            for (int i = 0; i < childNodes.Count; ++i)
                            {
                                if (childNodes.Item(i).Name == "type")
                                {
                                    JournalItemProperties.Type = childNodes.Item(i).InnerText;
                                }
                                else if (childNodes.Item(i).Name == "balance_type")
                                {
                                    JournalItemProperties.BalanceType = childNodes.Item(i).InnerText;
                                }
                                else if (childNodes.Item(i).Name == "status")
                                {
                                    JournalItemProperties.Status = childNodes.Item(i).InnerText;
                                }
                                else if (childNodes.Item(i).Name == "group")
                                {
                                    JournalItemProperties.Group = childNodes.Item(i).InnerText;
                                }
                                else if (childNodes.Item(i).Name == "security")
                                {
                                    JournalItemProperties.SecurityClass = childNodes.Item(i).InnerText;
                                }
                                else if (childNodes.Item(i).Name == "readonly")
                                {
                                    // Any text other than exactly "0" makes the journal read-only;
                                    // for example "1" and "true" both count as read-only.
                                    JournalItemProperties.ReadOnly = !childNodes.Item(i).InnerText.Equals("0");
                                }
                                else if (childNodes.Item(i).Name == "description")
                                {
                                    JournalItemProperties.Description = childNodes.Item(i).InnerText;
                                }
                            }
                        }
                    }

                    // The property boxes are refreshed as soon as the new values are stored,
                    // before the actions and grid are processed.
                    _svcOffice.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);

                    // A fresh actions object is made before parsing, so actions allowed for the
                    // previously shown journal never carry over.
                    JournalItemProperties.Actions = new AllowedJournalActions();
                    properties = doc.GetElementsByTagName("possibleActions");
                    if (properties != null)
                    {
                        XmlNode node = properties.Item(0);
                        if (node != null && !string.IsNullOrEmpty(node.InnerXml))
                        {
                            // possibleActions holds pipe-separated words, for example
                            // "submit|approve" turns on only Submit and Approve; unrecognised
                            // words are ignored.
                            string[] actions = node.InnerXml.Split(new char[] { '|' });
                            foreach (string strAction in actions)
                            {
                                switch (strAction)
                                {
                                    case "post":
                                        JournalItemProperties.Actions.Post = true;
                                        break;
                                    case "unpost":
                                        JournalItemProperties.Actions.UnPost = true;
                                        break;
                                    case "submit":
                                        JournalItemProperties.Actions.Submit = true;
                                        break;
                                    case "unsubmit":
                                        JournalItemProperties.Actions.UnSubmit = true;
                                        break;
                                    case "approve":
                                        JournalItemProperties.Actions.Approve = true;
                                        break;
                                    case "reject":
                                        JournalItemProperties.Actions.Reject = true;
                                        break;
                                }
                            }
                        }
                    }
                    // Invalidating the action buttons makes IsEnabled re-read the flags just
                    // parsed.
                    _svcOffice.InvalidateControls(new string[] { BUTTON_Post, BUTTON_UnPost, BUTTON_Submit, BUTTON_UnSubmit, BUTTON_Approve, BUTTON_Reject, BUTTON_MemberSelection, BUTTON_Save, BUTTON_Scan }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                    string strSchemaGrid = strResponse;
                    // The raw grid element is kept separately as gridXml because Grid.InitGrid and
                    // the sheet storage need it without the link wrapper added below.
                    strSchemaGrid = doc.GetElementsByTagName("grid").Item(0).OuterXml;
                    string gridXml = strSchemaGrid;
                    new SVConnectorClass();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(strSchemaGrid);
                    // The connection's own XML is encoded so it can sit inside the
                    // extension_provider_conn_context attribute of the link.
                    string strEncodedXML = XMLParser.EncodeXML(conn.XML, true);
                    XmlDocument xmlConnProp = new XmlDocument();
                    // Builds the link document OpenJournalAdhoc receives: the target application,
                    // a dataSource carrying the connection's server, URL, app and cube plus the
                    // encoded context, and the new-sheet flag. The {n} placeholders are filled in
                    // argument order, so placeholder 4 receives "hfm" as the type.
                    xmlConnProp.LoadXml(string.Format("<link>" +
                                                      "<OfficeTarget>EXCEL</OfficeTarget>" +
                                                      "<connection><dataSource extension_provider_id=\"{5}\" extension_provider_conn_context=\"{6}\" type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection>" +
                                                      "<OpenInNewSheet>{7}</OpenInNewSheet></link>",
                                                      conn.Server, conn.URL, conn.App, conn.Cube, "hfm", "Oracle.SmartView.SVFMJournal", strEncodedXML, openInNew));
                    // The grid element is imported from its own document before appending, since
                    // XmlNode.AppendChild requires a node owned by the target document; the link
                    // then holds the connection and the grid side by side.
                    xmlConnProp.SelectSingleNode("link").AppendChild(xmlConnProp.ImportNode(xmlDoc.FirstChild, true));
                    strSchemaGrid = xmlConnProp.OuterXml;

                    // A protected sheet is unprotected before rendering, since the new grid cannot
                    // be written into protected cells; a read-only journal is protected again
                    // afterwards.
                    if (oSheet.ProtectContents || oSheet.ProtectDrawingObjects || oSheet.ProtectScenarios)
                    {
                        oSheet.Unprotect(Type.Missing);
                    }

                    // Scale and decimal places are reset to "Default" for this sheet by name, so
                    // values render with default number settings.
                    SmartViewOptions.HypSetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SCALE, "Default", oSheet.Name);
                    SmartViewOptions.HypSetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_DECIMALPLACES, "Default", oSheet.Name);
                    // Renders the grid on the captured sheet under the journal's label; this call
                    // passes false for the argument that the create flows fill from ReadOnly, and
                    // read-only protection is applied separately below.
                    oSVOffice.OpenJournalAdhoc((object)oSheet, (SVRC.SVConnection)conn, JournalItemProperties.Label, strSchemaGrid, null, false, true);
                    // Read-only journals get every cell locked and the sheet protected, so the
                    // user cannot type over posted or locked values.
                    if (JournalItemProperties.ReadOnly == true)
                    {
                        oExcel.ActiveSheet.Cells.Locked = true;
                        // In Excel's Protect order this passes no password, drawing objects false,
                        // contents true, scenarios false, user-interface-only false, and true for
                        // every Allow option from formatting through pivot tables.
                        oExcel.ActiveSheet.Protect(Type.Missing, false, true, false, false, true, true, true,
                            true, true, true, true, true, true, true, true);
                    }
                    // The grid model is rebuilt from the unwrapped grid XML so POV lists and
                    // row/column positions match what was just rendered.
                    JournalGrid = new Grid();
                    JournalGrid.InitGrid(gridXml);
                    // Persists properties and grid XML in the sheet under "SVJournal", the key
                    // LoadJournalInfoFromSheet reads back later.
                    oSVOffice.StorageWrite((object)oExcel.ActiveSheet, "SVJournal", HFMJournalGUI.XMLParser.GetCustomXMLForJournalInfostorage(ref JournalItemProperties, gridXml));
                    // Setting TabVisible true invalidates the tab if it was hidden; ActivateTab
                    // then brings it forward and refreshes its controls.
                    TabVisible = true;
                    ActivateTab();
                }
            }
            catch (Exception e)
            {
                // Errors are logged with LogMessage's second argument set to true and not
                // rethrown, so callers such as onJournalActions carry on.
                Errorlog.LogMessage(e.Message, true);
            }
        }

        /// <summary>
        /// Applies an already received journal response, used here for the refresh path of
        /// SaveJournal. It follows the same steps as OpenJournal but does not send a request, also
        /// reads the "label" node, and uses the caller's ISVConnOffice8 for invalidation instead of
        /// _svcOffice. Exceptions are not caught here.
        /// </summary>
        internal void LaunchGrid(string strResponse, ISVConnOffice8 oSVConnOffice8, bool isRefresh = false)
        {
            Application oExcel = (Application)oSVConnOffice8.GetOfficeApplication();
            Worksheet oWorksheet = (Worksheet)oExcel.ActiveSheet;

            // Nothing happens for a blank or rejected response; the caller's sheet is left as it
            // was.
            if (!string.IsNullOrWhiteSpace(strResponse) && XMLParser.ResponseOK(strResponse))
            {
                SVRC.ISVConnection2 conn = CExtension._providerJournals.GetSVConn2("", true);
                Journals.Utils.ConnectionUtils.GetJournalProperties(conn);
                // SaveJournal passes isRefresh true, so its refresh redraws into the current sheet
                // rather than a new one.
                string openInNew = isRefresh ? "0" : "1";
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strResponse);

                XmlNodeList properties = doc.GetElementsByTagName("properties");
                if (properties != null)
                {
                    XmlNode node = properties.Item(0);
                    if (node.HasChildNodes)
                    {
                        XmlNodeList childNodes = node.ChildNodes;
                        for (int i = 0; i < childNodes.Count; ++i)
                        {
                            if (childNodes.Item(i).Name == "type")
                            {
                                JournalItemProperties.Type = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "balance_type")
                            {
                                JournalItemProperties.BalanceType = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "status")
                            {
                                JournalItemProperties.Status = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "group")
                            {
                                JournalItemProperties.Group = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "security")
                            {
                                JournalItemProperties.SecurityClass = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "readonly")
                            {
                                JournalItemProperties.ReadOnly = !childNodes.Item(i).InnerText.Equals("0");
                            } else if (childNodes.Item(i).Name == "description")
                            {
                                JournalItemProperties.Description = childNodes.Item(i).InnerText;
                            } else if (childNodes.Item(i).Name == "label")
                            {
                                // The label from the response replaces the journal's label, so a
                                // server-side label change shows after refresh.
                                JournalItemProperties.Label = childNodes.Item(i).InnerText;
                            }
                        }
                    }
                }

                // Controls are invalidated through the passed connection object, so this method
                // also works when _svcOffice is null.
                oSVConnOffice8.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);

                JournalItemProperties.Actions = new AllowedJournalActions();
                properties = doc.GetElementsByTagName("possibleActions");
                if (properties != null)
                {
                    XmlNode node = properties.Item(0);
                    if (node != null && !string.IsNullOrEmpty(node.InnerXml))
                    {
                        string[] actions = node.InnerXml.Split(new char[] { '|' });
                        foreach (string strAction in actions)
                        {
                            switch (strAction)
                            {
                                case "post":
                                    JournalItemProperties.Actions.Post = true;
                                    break;
                                case "unpost":
                                    JournalItemProperties.Actions.UnPost = true;
                                    break;
                                case "submit":
                                    JournalItemProperties.Actions.Submit = true;
                                    break;
                                case "unsubmit":
                                    JournalItemProperties.Actions.UnSubmit = true;
                                    break;
                                case "approve":
                                    JournalItemProperties.Actions.Approve = true;
                                    break;
                                case "reject":
                                    JournalItemProperties.Actions.Reject = true;
                                    break;
                            }
                        }
                    }
                }

                // Reparsed actions may differ from before the refresh, for example after a status
                // change, so the buttons are re-queried.
                oSVConnOffice8.InvalidateControls(new string[] { BUTTON_Post, BUTTON_UnPost, BUTTON_Submit, BUTTON_UnSubmit, BUTTON_Approve, BUTTON_Reject, BUTTON_MemberSelection, BUTTON_Save, BUTTON_Scan }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                string strSchemaGrid = strResponse;
                strSchemaGrid = doc.GetElementsByTagName("grid").Item(0).OuterXml;
                string gridXml = strSchemaGrid;
                new SVConnectorClass();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strSchemaGrid);
                string strEncodedXML = XMLParser.EncodeXML(conn.XML, true);                
                XmlDocument xmlConnProp = new XmlDocument();
                xmlConnProp.LoadXml(string.Format("<link>" +
                                                  "<OfficeTarget>EXCEL</OfficeTarget>" +
                                                  "<connection><dataSource extension_provider_id=\"{5}\" extension_provider_conn_context=\"{6}\" type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection>" +
                                                  "<OpenInNewSheet>{7}</OpenInNewSheet></link>",
                    conn.Server, conn.URL, conn.App, conn.Cube, "hfm", "Oracle.SmartView.SVFMJournal", strEncodedXML, openInNew));
                xmlConnProp.SelectSingleNode("link").AppendChild(xmlConnProp.ImportNode(xmlDoc.FirstChild, true));
                strSchemaGrid = xmlConnProp.OuterXml;

                // Unprotects before rendering; if the refreshed journal is read-only the sheet is
                // protected again below.
                if (oWorksheet.ProtectContents || oWorksheet.ProtectDrawingObjects || oWorksheet.ProtectScenarios)
                {
                    oWorksheet.Unprotect(Type.Missing);
                }

                // Draws the grid on the worksheet that was active when this method started, under
                // the label just read from the response.
                oSVConnOffice8.OpenJournalAdhoc((object)oWorksheet, (SVRC.SVConnection)conn, JournalItemProperties.Label, strSchemaGrid, null, false, true);
                if (JournalItemProperties.ReadOnly == true)
                {
                    // Only the second Protect argument, drawing objects, is given as true; the
                    // rest are Type.Missing so Excel's defaults apply, and the cells are not
                    // explicitly locked as OpenJournal does.
                    oWorksheet.Protect(Type.Missing, true, Type.Missing,
                        Type.Missing, Type.Missing,Type.Missing, Type.Missing,Type.Missing, Type.Missing, Type.Missing,
                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                // The grid model is rebuilt after rendering here, the reverse of the create flows,
                // which rebuild it first.
                JournalGrid = new Grid();
                JournalGrid.InitGrid(gridXml);
                // Stores the refreshed state under "SVJournal" so a reload of the sheet sees the
                // same journal.
                oSVConnOffice8.StorageWrite((object)oExcel.ActiveSheet, "SVJournal", HFMJournalGUI.XMLParser.GetCustomXMLForJournalInfostorage(ref JournalItemProperties, gridXml));
                TabVisible = true;
                ActivateTab();
            }
        }

        /// <summary>
        /// Creates a journal from a template and opens it. DimList must hold at least four
        /// dimensions when the forwarding branch runs, since members 0 to 3 are read by position
        /// and the fourth is XML-encoded. Recurring templates only report the server's message.
        /// Other templates get a new JournalProperties with Id -1 that becomes the shared current
        /// journal before the grid is rendered.
        /// </summary>
        internal void CreateJournalForSelectedTemplate(List<Dim> DimList, string strTemplateType, string[] templateLabels)
        {
            try
            {
                string strResponse;
                ISVConnOffice officeCurrentApp = (ISVConnOffice)CExtension.m_oSVOffice;
                // The host application decides the path: when it is not Excel and the template is
                // not recurring, the request is forwarded instead of rendered here.
                object oApplication = officeCurrentApp.GetOfficeApplication();
                //For recurring templates dont take thru Excel call
                if (!(oApplication is Microsoft.Office.Interop.Excel.Application) && strTemplateType != "recurring")
                {
                    // Gets an Excel instance through GetSmartViewExcelEx and sends it an extension
                    // request built from the journal connection, template type, first template
                    // label and the four DimList members; this instance does no more work for the
                    // call.
                    bool bCreated = false;
                    ISVConnector connector = new SVConnectorClass();
                    ISVConnOffice officeTopMost = (ISVConnOffice)connector.GetSmartViewExcelEx(true, ref bCreated);
                    // A null templateLabels array sends an empty label; otherwise only the first
                    // label is used.
                    officeTopMost.SendExtensionRequest("Oracle.SmartView.SVFMJournal", CExtension.GetWebLinkForCreateJournal(
                        CExtension._providerJournals.GetSVConn2("", true), strTemplateType, templateLabels == null ? "" : templateLabels[0],
                        DimList[0].Member, DimList[1].Member, DimList[2].Member, XMLParser.EncodeXML(DimList[3].Member, false)));
                    return;
                }
                // In Excel, or for a recurring template, the create request is built from all the
                // dimensions and labels and sent to the server.
                StringBuilder request = new StringBuilder();
                XMLParser.GetCreateJournalRequest(request, DimList, strTemplateType, templateLabels);
                strResponse = HFMJournalReqRes.sendHttpRequest(request);
                if (XMLParser.ResponseOK(strResponse))
                {
                    // A recurring template produces no grid to open, so only the response message
                    // is checked.
                    if (strTemplateType == "recurring")
                    {
                        XMLParser.CheckMessage(strResponse);
                    }
                    else
                    {
                        // The journal connection's properties are loaded before the response is
                        // parsed, as in OpenJournal.
                        SVRC.ISVConnection2 conn = CExtension._providerJournals.GetSVConn2("", true);
                        Journals.Utils.ConnectionUtils.GetJournalProperties(conn);
                        ISVConnOffice8 oSVOffice = new SVConnOfficeClass();
                        oSVOffice.GetOfficeApplication();
                        object oRefWorksheet = null;
                        Application oExcel = (Application)oSVOffice.GetOfficeApplication();
                        oRefWorksheet = (Worksheet)oExcel.ActiveSheet;

                        XmlDocument strDoc = new XmlDocument();
                        strDoc.LoadXml(strResponse);
                        XmlNodeList propertyNode = strDoc.GetElementsByTagName("properties");

                        // A new properties object is filled instead of the shared one, so the
                        // current journal is not changed until UpdateJournalProperties swaps it
                        // in.
                        HFMJournalGUI.JournalProperties properties = new HFMJournalGUI.JournalProperties();
                        if (propertyNode != null)
                        {
                            XmlNode node = propertyNode.Item(0);
                            if (node.HasChildNodes)
                            {
                                XmlNodeList childNodes = node.ChildNodes;
                                for (int i = 0; i < childNodes.Count; ++i)
                                {
                                    if (childNodes.Item(i).Name == "type")
                                    {
                                        properties.Type = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "balance_type")
                                    {
                                        properties.BalanceType = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "status")
                                    {
                                        properties.Status = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "group")
                                    {
                                        properties.Group = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "security")
                                    {
                                        properties.SecurityClass = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "readonly")
                                    {
                                        properties.ReadOnly = !childNodes.Item(i).InnerText.Equals("0");
                                    } else if (childNodes.Item(i).Name == "description")
                                    {
                                        properties.Description = childNodes.Item(i).InnerText;
                                    }
                                    else if (childNodes.Item(i).Name == "label")
                                    {
                                        properties.Label = childNodes.Item(i).InnerText;
                                    }
                                }
                                // Id -1 marks the journal as not yet saved; SaveJournal refuses a
                                // refresh for this id until a save returns a real journalID. It is
                                // set only when the properties node has children.
                                properties.Id = -1;
                            }
                        }

                        // This invalidation runs before UpdateJournalProperties replaces the
                        // shared journal, which invalidates the same boxes again afterwards with
                        // the new values.
                        _svcOffice.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                        propertyNode = strDoc.GetElementsByTagName("possibleActions");

                        AllowedJournalActions actions = new AllowedJournalActions();
                        if (propertyNode != null)
                        {
                            XmlNode node = propertyNode.Item(0);
                            if (node != null && !string.IsNullOrEmpty(node.InnerXml))
                            {
                                string[] jActions = node.InnerXml.Split(new char[] { '|' });
                                foreach (string strAction in jActions)
                                {
                                    switch (strAction)
                                    {
                                        case "post":
                                            actions.Post = true;
                                            break;
                                        case "unpost":
                                            actions.UnPost = true;
                                            break;
                                        case "submit":
                                            actions.Submit = true;
                                            break;
                                        case "unsubmit":
                                            actions.UnSubmit = true;
                                            break;
                                        case "approve":
                                            actions.Approve = true;
                                            break;
                                        case "reject":
                                            actions.Reject = true;
                                            break;
                                    }
                                }
                            }
                        }
                        // Attaching the parsed actions before the swap means the buttons read the
                        // new journal's actions once invalidated.
                        properties.Actions = actions;
                        // From here on JournalItemProperties is the new journal, so
                        // OpenJournalAdhoc and StorageWrite below use its label and read-only
                        // flag.
                        UpdateJournalProperties(properties);

                        _svcOffice.InvalidateControls(new string[] { BUTTON_Post, BUTTON_UnPost, BUTTON_Submit, BUTTON_UnSubmit, BUTTON_Approve, BUTTON_Reject, BUTTON_MemberSelection, BUTTON_Save, BUTTON_Scan }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);

                        string strSchemaGrid = strResponse;
                        strSchemaGrid = strDoc.GetElementsByTagName("grid").Item(0).OuterXml;
                        string gridXml = strSchemaGrid;
                        new SVConnectorClass();
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(strSchemaGrid);
                        string strEncodedXML = XMLParser.EncodeXML(conn.XML, true);

                        XmlDocument xmlConnProp = new XmlDocument();
                        // This link has no OpenInNewSheet element, unlike the open and refresh
                        // flows.
                        xmlConnProp.LoadXml(string.Format("<link>" +
                                                          "<OfficeTarget>EXCEL</OfficeTarget>" +
                                                          "<connection><dataSource extension_provider_id=\"{5}\" extension_provider_conn_context=\"{6}\" type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection>" +
                                                          "</link>",
                            conn.Server, conn.URL, conn.App, conn.Cube, "hfm", "Oracle.SmartView.SVFMJournal", strEncodedXML));
                        xmlConnProp.SelectSingleNode("link").AppendChild(xmlConnProp.ImportNode(xmlDoc.FirstChild, true));
                        strSchemaGrid = xmlConnProp.OuterXml;

                        // The grid model is rebuilt before rendering so POV and layout data are
                        // ready for the next save, scan or action.
                        JournalGrid = new Grid();
                        JournalGrid.InitGrid(gridXml);
                        // The new journal's ReadOnly flag is passed to OpenJournalAdhoc, and no
                        // worksheet protection is applied here.
                        oSVOffice.OpenJournalAdhoc(oRefWorksheet,
                            (SVRC.SVConnection)conn, JournalItemProperties.Label, strSchemaGrid, null, JournalItemProperties.ReadOnly, true);

                        // The new journal, still with Id -1, is stored in the sheet so it can be
                        // reloaded before it is first saved.
                        oSVOffice.StorageWrite((object)oExcel.ActiveSheet, "SVJournal", HFMJournalGUI.XMLParser.GetCustomXMLForJournalInfostorage(ref JournalItemProperties, gridXml));
                        TabVisible = true;
                        ActivateTab();
                    }
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Creates a journal from cells the user selected in a grid. The selected-cell grid XML is
        /// appended inside the root of the create request, and the response is opened on the active
        /// sheet as a new unsaved journal with Id -1 and an empty label. Exceptions are logged.
        /// </summary>
        internal void CreateJournalForSelectedGrid(string gridXmlWithSelectedCells)
        {
            try
            {
                // The request skeleton is parsed so the grid XML can be added as the last children
                // of its root element and the whole document serialised back into the builder.
                StringBuilder request = new StringBuilder();
                XMLParser.GetCreateJournalRequestForGrid(request);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(request.ToString());
                // Appending to InnerXml re-parses the root's contents, so gridXmlWithSelectedCells
                // must be well-formed XML or LoadXml-style parsing throws and the error is logged.
                doc.DocumentElement.InnerXml = doc.DocumentElement.InnerXml + gridXmlWithSelectedCells;
                request.Clear();
                request.Append(doc.OuterXml);
                string strResponse = HFMJournalReqRes.sendHttpRequest(request);
                // A blank or rejected response ends the method without touching the sheet or
                // ribbon.
                if (string.IsNullOrWhiteSpace(strResponse) || !XMLParser.ResponseOK(strResponse))
                {
                    return;
                }
                SVRC.ISVConnection2 conn = CExtension._providerJournals.GetSVConn2("", true);
                Journals.Utils.ConnectionUtils.GetJournalProperties(conn);
                ISVConnOffice8 oSVOffice = new SVConnOfficeClass();
                oSVOffice.GetOfficeApplication();
                object oRefWorksheet = null;
                Application oExcel = (Application)oSVOffice.GetOfficeApplication();
                oRefWorksheet = (Worksheet)oExcel.ActiveSheet;

                XmlDocument strDoc = new XmlDocument();
                strDoc.LoadXml(strResponse);
                XmlNodeList propertyNode = strDoc.GetElementsByTagName("properties");

                HFMJournalGUI.JournalProperties properties = new HFMJournalGUI.JournalProperties();
                if (propertyNode != null)
                {
                    XmlNode node = propertyNode.Item(0);
                    if (node.HasChildNodes)
                    {
                        XmlNodeList childNodes = node.ChildNodes;
                        for (int i = 0; i < childNodes.Count; ++i)
                        {
                            if (childNodes.Item(i).Name == "type")
                            {
                                properties.Type = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "balance_type")
                            {
                                properties.BalanceType = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "status")
                            {
                                properties.Status = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "group")
                            {
                                properties.Group = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "security")
                            {
                                properties.SecurityClass = childNodes.Item(i).InnerText;
                            }
                            else if (childNodes.Item(i).Name == "readonly")
                            {
                                // Only type, balance type, status, group, security and readonly
                                // are read here; description is not taken from this response.
                                properties.ReadOnly = !childNodes.Item(i).InnerText.Equals("0");
                            }
                        }
                        // Id -1 and an empty Label mean SaveJournal opens the properties dialog
                        // first, because an empty label makes it ask for one before saving.
                        properties.Id = -1;
                        properties.Label = "";
                    }
                }

                _svcOffice.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                propertyNode = strDoc.GetElementsByTagName("possibleActions");

                AllowedJournalActions actions = new AllowedJournalActions();
                if (propertyNode != null)
                {
                    XmlNode node = propertyNode.Item(0);
                    if (node != null && !string.IsNullOrEmpty(node.InnerXml))
                    {
                        string[] jActions = node.InnerXml.Split(new char[] { '|' });
                        foreach (string strAction in jActions)
                        {
                            switch (strAction)
                            {
                                case "post":
                                    actions.Post = true;
                                    break;
                                case "unpost":
                                    actions.UnPost = true;
                                    break;
                                case "submit":
                                    actions.Submit = true;
                                    break;
                                case "unsubmit":
                                    actions.UnSubmit = true;
                                    break;
                                case "approve":
                                    actions.Approve = true;
                                    break;
                                case "reject":
                                    actions.Reject = true;
                                    break;
                            }
                        }
                    }
                }
                properties.Actions = actions;
                // Swaps the new journal in as the shared current journal and refreshes the
                // property boxes.
                UpdateJournalProperties(properties);

                _svcOffice.InvalidateControls(new string[] { BUTTON_Post, BUTTON_UnPost, BUTTON_Submit, BUTTON_UnSubmit, BUTTON_Approve, BUTTON_Reject, BUTTON_MemberSelection, BUTTON_Save, BUTTON_Scan }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);

                string strSchemaGrid = strResponse;
                strSchemaGrid = strDoc.GetElementsByTagName("grid").Item(0).OuterXml;
                string gridXml = strSchemaGrid;
                new SVConnectorClass();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strSchemaGrid);
                string strEncodedXML = XMLParser.EncodeXML(conn.XML, true);

                XmlDocument xmlConnProp = new XmlDocument();
                // The link has no OpenInNewSheet element, so the grid goes onto the sheet active
                // when the method started.
                xmlConnProp.LoadXml(string.Format("<link>" +
                                                  "<OfficeTarget>EXCEL</OfficeTarget>" +
                                                  "<connection><dataSource extension_provider_id=\"{5}\" extension_provider_conn_context=\"{6}\" type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection>" +
                                                  "</link>",
                    conn.Server, conn.URL, conn.App, conn.Cube, "hfm", "Oracle.SmartView.SVFMJournal", strEncodedXML));
                xmlConnProp.SelectSingleNode("link").AppendChild(xmlConnProp.ImportNode(xmlDoc.FirstChild, true));
                strSchemaGrid = xmlConnProp.OuterXml;

                JournalGrid = new Grid();
                JournalGrid.InitGrid(gridXml);
                // The journal is opened with an empty label because Label was cleared above.
                oSVOffice.OpenJournalAdhoc(oRefWorksheet,
                    (SVRC.SVConnection)conn, JournalItemProperties.Label, strSchemaGrid, null, JournalItemProperties.ReadOnly, true);

                oSVOffice.StorageWrite((object)oExcel.ActiveSheet, "SVJournal", HFMJournalGUI.XMLParser.GetCustomXMLForJournalInfostorage(ref JournalItemProperties, gridXml));
                TabVisible = true;
                ActivateTab();
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Asks the server to scan the journal in the active sheet's grid. It builds a save request
        /// from the serialized grid and POV, renames its root to req_ScanJournal, appends the grid,
        /// and sends it; the response only passes through ResponseOK and nothing is saved locally.
        /// </summary>
        internal void ScanJournal()
        {
            try
            {
                string strResponse;
                SVRC.SVConnOfficeClass oSVOffice = new SVRC.SVConnOfficeClass();
                Microsoft.Office.Interop.Excel._Application oExcel = oSVOffice.GetOfficeApplication() as Microsoft.Office.Interop.Excel._Application;

                // The grid is read from the active sheet, so scanning a sheet with no grid throws
                // at Serialize and the error is logged.
                SVRC.SVGrid oGrid = oSVOffice.get_WorksheetGrid(oExcel.ActiveSheet);
                // gridExportGetDataCell serialises the cells with their data, the same form Save
                // and Validate send.
                string gridXml = ((SVRC.ISVGrid6)oGrid).Serialize((int)SVRC.EssExportOptions.gridExportGetDataCell);

                List<Dim> POVValues = JournalGrid.GetPOVDimList();

                var request = new StringBuilder();
                // The save builder is reused so scan sends exactly the fields a save would; the
                // false argument is the bRefresh flag SaveJournal uses for a plain save.
                XMLParser.CreateSaveJournal(request, gridXml, POVValues, JournalItemProperties, false);
                // Renaming by text replacement changes every occurrence of "req_SaveJournal" in
                // the request, both the opening and closing root tags.
                request = request.Replace("req_SaveJournal", "req_ScanJournal");
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(request.ToString());
                // The grid XML is added after the fields the builder wrote, inside the root
                // element.
                doc.DocumentElement.InnerXml = doc.DocumentElement.InnerXml + gridXml;
                request.Clear();
                request.Append(doc.OuterXml);
                strResponse = HFMJournalReqRes.sendHttpRequest(request);
                // ResponseOK's result is not used; the call is made only for its own handling of
                // the response.
                if (!string.IsNullOrWhiteSpace(strResponse))
                {
                    XMLParser.ResponseOK(strResponse);
                }
            }
            catch (Exception e)
            {
                Errorlog.LogMessage(e.Message, true);
            }
        }

        /// <summary>
        /// Sends the current journal with a selection of its grid rows to the server and opens the
        /// returned grid as an ad hoc sheet, then hides the journals tab. The selection is "-1"
        /// when the whole sheet is selected, otherwise the selected row numbers joined by "|",
        /// stopping at the grid's last row.
        /// </summary>
        internal void LaunchAdhocforJournals()
        {
            try
            {
                SVRC.ISVConnection2 conn = CExtension._providerJournals.GetSVConn2("", true);
                ISVConnOffice8 officeCurrentApp = new SVConnOfficeClass();
                officeCurrentApp.GetOfficeApplication();
                object oRefWorksheet = null;
                Application oExcel = (Application)officeCurrentApp.GetOfficeApplication();
                oRefWorksheet = (Worksheet)oExcel.ActiveSheet;
                string selection = string.Empty;
                // Selection is a Range only when cells are selected; for a shape or chart
                // selection the cast gives null and selection stays empty.
                Range selRange = (oExcel.Selection as Range);
                if (selRange != null)
                {
                    // The grid's row count bounds which selected rows are sent.
                    EssCellRange cellRange = ((SVRC.ISVGrid6)officeCurrentApp.get_WorksheetGrid(null)).Size;
                    int cellRows = cellRange.NumRows;

                    // A selection as large as the whole sheet, rows and columns, is sent as "-1"
                    // instead of listing every row.
                    if ((oRefWorksheet as Worksheet).Rows.Count == selRange.Rows.Count && (oRefWorksheet as Worksheet).Columns.Count == selRange.Columns.Count)
                    {
                        selection = "-1";
                    }
                    else
                    {
                        // Each area of a multi-area selection is walked in turn, so disjoint
                        // selections add their rows one after another, for example rows 3 to 4 and
                        // row 7 give "3|4|7|".
                        foreach (Range area in selRange.Areas)
                        {
                            foreach (Range row in area.Rows)
                            {
                                // Leaves only the current area once a row lies past the grid;
                                // later areas are still walked.
                                if (row.Row > cellRows)
                                    break;
                                selection += row.Row + "|";
                            }
                        }
                        // Removes the trailing separator, turning "3|4|7|" into "3|4|7".
                        selection = selection.Substring(0, selection.Length - 1);
                    }
                }

                // POV comes from the grid model of the open journal, not from the sheet cells.
                List<Dim> POVValues = JournalGrid.GetPOVDimList();

                SVRC.SVConnOfficeClass oSVOffice = new SVRC.SVConnOfficeClass();
                Microsoft.Office.Interop.Excel._Application oExcelApp = oSVOffice.GetOfficeApplication() as Microsoft.Office.Interop.Excel._Application;
                // The active sheet's grid is serialised with data cells, as Save does.
                string gridXML = ((SVRC.ISVGrid6)oSVOffice.get_WorksheetGrid(oExcelApp.ActiveSheet)).Serialize((int)SVRC.EssExportOptions.gridExportGetDataCell);

                var request = new StringBuilder();
                // The request also carries the journal label and Id and the row of the active cell
                // as text.
                XMLParser.CreateJournalToGrid(request, gridXML, JournalItemProperties.Label, POVValues, selection, JournalItemProperties.Id.ToString(), oExcel.ActiveCell.Row.ToString()); 
                string strResponse = HFMJournalReqRes.sendHttpRequest(request);
                if (!string.IsNullOrWhiteSpace(strResponse))
                {
                    // Fills the connection's extension context only when it is empty, before the
                    // connection is used to open the ad hoc grid.
                    SetConnectionContext(conn);
                    var c = (SVRC.SVConnection)conn;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(strResponse);
                    if (XMLParser.ResponseOK(strResponse))
                    {
                        ((Worksheet)oExcel.ActiveWorkbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing)).Activate();
                        // The grid element of the response is wrapped in a link with just the data
                        // source type, server, URL, app and cube; unlike the journal links it
                        // carries no extension provider attributes or encoded context.
                        string strSchemaGrid = doc.GetElementsByTagName("grid").Item(0).OuterXml;
                        new SVConnectorClass();
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(strSchemaGrid);
                        XmlDocument xmlConnProp = new XmlDocument();
                        // Placeholders 0 to 3 take the connection's server, URL, app and cube, and
                        // placeholder 4 the literal type "hfm".
                        xmlConnProp.LoadXml(string.Format("<link>" +
                                                          "<OfficeTarget>EXCEL</OfficeTarget>" +
                                                          "<connection><dataSource type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection>" +
                                                          "</link>",
                            conn.Server, conn.URL, conn.App, conn.Cube, "hfm"));
                        xmlConnProp.SelectSingleNode("link").AppendChild(xmlConnProp.ImportNode(xmlDoc.FirstChild, true));
                        strSchemaGrid = xmlConnProp.OuterXml;

                        // Open journal worksheet
                        officeCurrentApp.OpenJournalAdhoc(oRefWorksheet, c, string.Empty, strSchemaGrid, null, true, true);

                        // TabVisible false alone does not invalidate, so the tab is invalidated
                        // explicitly to make the host hide it.
                        TabVisible = false;
                        _svcOffice.InvalidateControls(new string[] { TAB_ID }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
                    }
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Builds a connection context string from a template by replacing the %app, %cube, %srv
        /// and %url markers with the connection's values; for example an app named "Sales" becomes
        /// app="Sales". An existing non-empty context is never overwritten.
        /// </summary>
        internal void SetConnectionContext(SVRC.ISVConnection2 conn)
        {
            string strConnCtxt = "";
            // The form and userName attributes stay empty and the provider attribute is a fixed
            // text.
            strConnCtxt = "<connection app=\"%app\" cube=\"%cube\" form=\"\" srv=\"%srv\" url=\"%url\" provider=\"Hyperion Financial Management\" userName=\"\"/>";
            strConnCtxt = strConnCtxt.Replace("%app", conn.App);
            strConnCtxt = strConnCtxt.Replace("%cube", conn.Cube);
            strConnCtxt = strConnCtxt.Replace("%srv", conn.Server);
            strConnCtxt = strConnCtxt.Replace("%url", conn.URL);
            // Set only when empty, so a context already set elsewhere on the connection wins.
            if (string.IsNullOrEmpty(conn.ExtensionProviderConnContext))
                conn.ExtensionProviderConnContext = strConnCtxt;
        }

        /// <summary>
        /// Shows the properties dialog for the shared current journal and returns the user's
        /// choice; callers test only for Cancel.
        /// </summary>
        internal DialogResult EditJournalProperty()
        {
            HFMJournalGUI.JournalProperty journalProperty = new HFMJournalGUI.JournalProperty();
            return journalProperty.LaunchDialog(JournalItemProperties);
        }

        /// <summary>
        /// Makes the given properties the shared current journal and refreshes the five property
        /// boxes; the action buttons are not invalidated here, so callers do that themselves.
        /// </summary>
        internal void UpdateJournalProperties(HFMJournalGUI.JournalProperties SelectedJournalProperties)
        {
            JournalItemProperties = SelectedJournalProperties;
            _svcOffice.InvalidateControls(new string[] { EDITBOX_Status, EDITBOX_BalanceType, EDITBOX_Type, EDITBOX_Group, EDITBOX_SecurityClass }, SVRC.CONTROL_TYPE.CONTROL_RIBBON);
        }

        /// <summary>
        /// Performs a workflow action such as "post" or "approve" on the current journal only. It
        /// sends the action with the journal's Id, label and grid POV, and on success re-opens the
        /// journal in place so status, actions and grid reflect the change. The result is
        /// ResponseOK of the response, except that the early false return is taken when the parsed
        /// document has no inner text and no attributes.
        /// </summary>
        internal bool onJournalActions(string strJournalAction)
        {
            StringBuilder request = new StringBuilder();
            List<string> journalIds = new List<string>();
            // The request builder takes lists, so the single current journal is wrapped in
            // one-element lists of Id and label.
            journalIds.Add(JournalItemProperties.Id.ToString());

            List<string> journalLabels = new List<string>();
            journalLabels.Add(JournalItemProperties.Label);

            // POV is read from the grid model, so it must be initialised by an open, create or
            // load before an action is sent.
            XMLParser.CreatePerformJournalActionRequest(request, strJournalAction, journalIds, journalLabels, JournalGrid.GetPOVDimList());

            string strResponse = HFMJournalReqRes.sendHttpRequest(request);

            if (XMLParser.ResponseOK(strResponse))
            {
                // Re-opening with isRefresh true keeps the journal on the same sheet and reuses
                // the grid's POV; OpenJournal catches its own errors.
                OpenJournal(JournalItemProperties, true);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strResponse);
                if (string.IsNullOrEmpty(xmlDoc.InnerText) && xmlDoc.Attributes == null)
                {
                    return false;
                }
            }
            // ResponseOK is evaluated a second time on the same response for the return value.
            return XMLParser.ResponseOK(strResponse);
        }

        /// <summary>
        /// Saves the active sheet's grid as the current journal (bRefresh false) or asks the server
        /// for a refreshed grid (bRefresh true). A journal without a label first goes through the
        /// properties dialog, and a refresh of an unsaved journal (Id -1) is refused with a logged
        /// message. Returns true once the server accepts the request; it stays true even if the
        /// follow-up reopen throws, because exceptions are logged and successfulSaved is returned
        /// as it stands.
        /// </summary>
        public bool SaveJournal(bool bRefresh)
        {
            bool successfulSaved = false;
            try
            {
                // A label is needed for saving; if the user cancels the dialog nothing is sent and
                // false is returned.
                if (string.IsNullOrEmpty(JournalItemProperties.Label))
                {
                    if (DialogResult.Cancel == EditJournalProperty())
                        return false;
                }
                SVRC.SVConnOfficeClass oSVOffice = new SVRC.SVConnOfficeClass();
                Microsoft.Office.Interop.Excel._Application oExcel = oSVOffice.GetOfficeApplication() as Microsoft.Office.Interop.Excel._Application;
                // Without a grid on the active sheet nothing is sent and false is returned.
                SVRC.SVGrid oGrid = oSVOffice.get_WorksheetGrid(oExcel.ActiveSheet);
                if (oGrid != null)
                {
                    string gridXml = ((SVRC.ISVGrid6)oGrid).Serialize((int)SVRC.EssExportOptions.gridExportGetDataCell);
                    List<Dim> POVValues = JournalGrid.GetPOVDimList();
                    var request = new StringBuilder();

                    if (bRefresh == true)
                    {
                        // Id -1 is what the create flows assign, so a journal created but never
                        // saved cannot be refreshed.
                        if (JournalItemProperties.Id.ToString().Equals("-1"))
                        {
                            Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SAVE_BEFORE_REFRESH, true);
                            return false;
                        }
                    }

                    // bRefresh goes into the builder so the same request shape covers both save
                    // and refresh.
                    XMLParser.CreateSaveJournal(request, gridXml, POVValues, JournalItemProperties, bRefresh);
                    string strResponse;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(request.ToString());
                    // The serialised grid is appended inside the root after the builder's fields,
                    // as Scan and Validate do.
                    doc.DocumentElement.InnerXml = doc.DocumentElement.InnerXml + gridXml;
                    request.Clear();
                    request.Append(doc.OuterXml);
                    strResponse = HFMJournalReqRes.sendHttpRequest(request);
                    // successfulSaved is set only on a non-blank response that ResponseOK accepts.
                    if (!string.IsNullOrWhiteSpace(strResponse) && XMLParser.ResponseOK(strResponse))
                    {
                        successfulSaved = true;
                        // After a save the response carries the new journal id; after a refresh it
                        // carries a grid to draw.
                        if (bRefresh == false)
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(strResponse);
                            // Expects res_SaveJournal as the root with a journalID child; if
                            // either is missing SelectSingleNode returns null, the exception is
                            // logged, and the method still returns true.
                            XmlNode nodeId = xmlDoc.SelectSingleNode("res_SaveJournal").SelectSingleNode("journalID");
                            // The server's id replaces -1 for a new journal, so later refreshes
                            // and actions address the saved journal.
                            JournalItemProperties.Id = Convert.ToInt32(nodeId.InnerText);
                            // Lets the grid model fill its POV list from the grid if it needs to,
                            // before the reopen below reads that POV.
                            JournalGrid.SetPOVDimListFromGridIfNeeded();
                            // Reopens with isRefresh true, so the journal is fetched again by its
                            // id with the grid's POV and drawn on the same sheet.
                            this.OpenJournal(JournalItemProperties, isRefresh: true);
                        }
                        else
                        {
                            // The refresh response already contains the grid, so LaunchGrid
                            // applies it without sending another request.
                            LaunchGrid(strResponse, oSVOffice, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
            }
            // False when the dialog was cancelled, no grid was found, the refresh was refused or
            // the server rejected the request.
            return successfulSaved;
        }

        /// <summary>
        /// Opens member selection for one cell of a journal row and writes the chosen members back
        /// into that row. The cell's row gives the members already entered, or, for an empty row,
        /// the server's default POV; the cell's column marks which dimension is selected. The
        /// Entity member is sent as "parent.entity" when a parent value exists, and a returned
        /// dotted name is split back into the Parent and Entity columns. Read-only journals and
        /// multi-cell selections are refused.
        /// </summary>
        internal void LaunchMemberSelection()
        {
            try
            {
                // Read-only journals return silently; IsEnabled already disables the button in
                // that case.
                if (JournalItemProperties.ReadOnly == true)
                    return;

                List<MSDimension> lDim = new List<MSDimension>();
                ISVConnOffice8 oSVConnOffice8 = new SVConnOfficeClass();
                oSVConnOffice8.GetOfficeApplication();
                Application oExcel = (Application)oSVConnOffice8.GetOfficeApplication();
                Worksheet oWorksheet = (Worksheet)oExcel.ActiveSheet;
                Range selRange = (oExcel.Selection as Range);
                if (selRange != null)
                {
                    // Only a single cell is accepted; anything larger shows a message and stops.
                    if (selRange.Cells.Count > 1 || selRange.Rows.Count > 1 || selRange.Columns.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_SINGLE_MEMBER);
                        return;
                    }
                    // Excel row and column numbers are one-based; the grid's colID values are
                    // compared with the column number minus one.
                    int curMemCellColIdx = selRange.Column;
                    int curMemCellRowIdx = selRange.Row;

                    // Grid row i of JournalGrid.rows is read from worksheet column i +
                    // initialRowCol + 1, that is columnStart + i; for example with columnStart 2,
                    // grid row 0 is column 2 and grid row 3 is column 5.
                    int initialRowCol = JournalGrid.columnStart - 1;

                    // The header row at rowStart is skipped. The cell must not be in the debit or
                    // credit column, its row must be below rowStart + nRows - 2 and its column
                    // before columnStart + nCols; for example with rowStart 5 and nRows 10 only
                    // rows up to 12 qualify.
                    if (curMemCellRowIdx != JournalGrid.rowStart)
                    {
                        // CHECK IF MEMBER BELONGS TO RELEVANT DIMENSION
                        if (JournalGrid.posCredit != curMemCellColIdx && JournalGrid.posDebit != curMemCellColIdx && curMemCellRowIdx < JournalGrid.rowStart + JournalGrid.nRows - 2 &&
                            curMemCellColIdx < JournalGrid.columnStart + JournalGrid.nCols)
                        {
                            bool rowHasMembers = false;
                            bool parentCellSelected = false;
                            string curMemCellValue = "";
                            string parentMemCellValue = "";
                            bool selectedMemberInDims = false;
                            bool selectedParentMemberModified = false;
                            MSDimension[] dims = null;
                            int ParentCol = 0;
                            int EntityCol = 0;
                            // Scans every dimension column of the selected row; a single non-empty
                            // cell means the row already has members and they are used instead of
                            // the default POV.
                            for (int i = 0; i < JournalGrid.rows.Count; i++)
                                if (!rowHasMembers && oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value != null)
                                {
                                    rowHasMembers = true;
                                }
                            // SELECTED CELL BELONG TO A DIMENSION
                            if (rowHasMembers == true)
                            {
                                // Builds one MSDimension per dimension column from the row's cell
                                // values; an empty cell gives a dimension with no members.
                                for (int i = 0; i < JournalGrid.rows.Count; i++)
                                {
                                    List<MSMember> lMemb = new List<MSMember>();
                                    MSDimension oMSDim = new MSDimensionClass();

                                    GridItem currRow = JournalGrid.rows.ElementAt(i);
                                    MSMember oMsMemb = new MSMemberClass();
                                    // EntityCol remembers where the Entity member sits so the
                                    // chosen entity can be written back there.
                                    if (currRow.dimension == "Entity")
                                    {
                                        oMSDim.Name = "Entity";
                                        if (oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value != null)
                                        {
                                            curMemCellValue = oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value.ToString();
                                            oMsMemb.Name = curMemCellValue;
                                            lMemb.Add(oMsMemb);
                                        }
                                        oMSDim.Members = lMemb.ToArray();
                                        EntityCol = i + initialRowCol + 1;
                                        // The dimension whose column is the selected cell is
                                        // marked Selected, which makes the picker open on it.
                                        if (currRow.colID == curMemCellColIdx - 1)
                                        {
                                            oMSDim.Selected = true;
                                            selectedMemberInDims = true;
                                        }
                                        lDim.Add(oMSDim);
                                    }
                                    else if (currRow.dimension == "Parent")
                                    {
                                        // The Parent column is not added as its own dimension; its
                                        // value is kept in parentMemCellValue and later joined to
                                        // the Entity member.
                                        oMSDim.Name = "Entity";
                                        if (oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value != null)
                                        {
                                            parentMemCellValue = oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value.ToString();
                                            oMsMemb.Name = parentMemCellValue;
                                        }
                                        // Records that a Parent column exists, so the Entity
                                        // member is rebuilt with the parent prefix and the
                                        // picker's result is split back into both columns.
                                        selectedParentMemberModified = true;
                                        ParentCol = i + initialRowCol + 1;
                                        if (currRow.colID == curMemCellColIdx - 1)
                                        {
                                            selectedMemberInDims = true;
                                        }
                                    }
                                    else
                                    {
                                        // Any other dimension takes its name from the grid row and
                                        // its member from the cell.
                                        oMSDim.Name = currRow.dimension;
                                        if (oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value != null)
                                        {
                                            oMsMemb.Name = oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value.ToString();
                                            lMemb.Add(oMsMemb);
                                        }
                                        oMSDim.Members = lMemb.ToArray();

                                        if (currRow.colID == curMemCellColIdx - 1)
                                        {
                                            oMSDim.Selected = true;
                                            selectedMemberInDims = true;
                                        }
                                        lDim.Add(oMSDim);
                                    }
                                }
                            }
                            else
                            {
                                // An empty row has no members to offer, so the server's default
                                // POV supplies a starting member for each dimension.
                                var request = new StringBuilder();
                                XMLParser.CreateGetDefaultPOVRequest(request);

                                string strResponse = HFMJournalReqRes.sendHttpRequest(request);
                                List<Row> POV_Values = new List<Row>();
                                // Parses the default POV response into rows of dimension name and
                                // member name.
                                XMLParser.ParseGetDefaultPOVResponse(strResponse, "res_GetDefaultPOV", POV_Values);

                                int indexPOV = 0;
                                // For each grid dimension the default POV rows are searched for a
                                // matching dimension; the first match becomes that dimension's
                                // member and the search stops.
                                for (int i = 0; i < JournalGrid.rows.Count; i++)
                                {
                                    GridItem currRow = JournalGrid.rows.ElementAt(i);
                                    List<MSMember> lMemb = new List<MSMember>();
                                    MSDimension oMSDim = new MSDimensionClass();
                                    MSMember oMsMemb = new MSMemberClass();
                                    for (indexPOV = 0; indexPOV < POV_Values.Count(); indexPOV++)
                                    {
                                        Row rowPOV = POV_Values.ElementAt(indexPOV);
                                        // For the Parent column the parent value is cleared; if
                                        // the selected cell is that column, parentCellSelected is
                                        // set and the search for this grid row ends.
                                        if (currRow.dimension == "Parent")
                                        {
                                            parentMemCellValue = "";
                                            selectedParentMemberModified = true;
                                            ParentCol = i + initialRowCol + 1;
                                            if (currRow.colID == curMemCellColIdx - 1)
                                            {
                                                parentCellSelected = true;
                                                break;
                                            }
                                        }
                                        if (rowPOV.dim == currRow.dimension)
                                        {
                                            if (currRow.dimension == "Entity")
                                            {
                                                oMSDim.Name = "Entity";
                                                curMemCellValue = rowPOV.name;
                                                oMsMemb.Name = curMemCellValue;

                                                // A selected Parent cell also marks Entity as
                                                // selected, because Parent and Entity are edited
                                                // together through the Entity dimension.
                                                if (currRow.colID == curMemCellColIdx - 1 || parentCellSelected)
                                                {
                                                    oMSDim.Selected = true;
                                                    selectedMemberInDims = true;
                                                }
                                                lMemb.Add(oMsMemb);
                                                oMSDim.Members = lMemb.ToArray();
                                                lDim.Add(oMSDim);
                                                EntityCol = i + initialRowCol + 1;
                                                break;
                                            }
                                            else
                                            {
                                                oMSDim.Name = currRow.dimension;
                                                oMsMemb.Name = rowPOV.name;
                                                lMemb.Add(oMsMemb);
                                                oMSDim.Members = lMemb.ToArray();
                                                if (currRow.colID == curMemCellColIdx - 1)
                                                {
                                                    oMSDim.Selected = true;
                                                    selectedMemberInDims = true;
                                                }
                                                lDim.Add(oMSDim);
                                                break;
                                            }
                                        }
                                    }
                                }

                                // If Parent was the selected cell but no Entity dimension ended up
                                // selected, an Entity dimension is added with the last entity
                                // value, marked selected.
                                if (!selectedMemberInDims && parentCellSelected)
                                {
                                    List<MSMember> lMemb = new List<MSMember>();
                                    MSDimension oMSDim = new MSDimensionClass();
                                    MSMember oMsMemb = new MSMemberClass();

                                    oMSDim.Name = "Entity";
                                    oMsMemb.Name = curMemCellValue;
                                    oMSDim.Selected = true;
                                    selectedMemberInDims = true;
                                    lMemb.Add(oMsMemb);
                                    oMSDim.Members = lMemb.ToArray();
                                    lDim.Add(oMSDim);
                                }
                            }

                            // The picker opens only when the selected cell belongs to one of the
                            // dimension columns; otherwise nothing happens.
                            if (selectedMemberInDims)
                            {
                                // With a Parent column present, the first Entity dimension's
                                // member is rebuilt to include the parent.
                                if (selectedParentMemberModified)
                                {
                                    foreach (MSDimension itDim in lDim)
                                    {
                                        if (itDim.Name == "Entity")
                                        {
                                            MSMember oMsMemb = new MSMemberClass();
                                            List<MSMember> lMemb = new List<MSMember>();

                                            // No parent value sends just the entity, for example
                                            // "E1"; a parent "P1" sends "P1.E1".
                                            if (string.IsNullOrWhiteSpace(parentMemCellValue))
                                            {
                                                oMsMemb.Name = curMemCellValue;
                                            }
                                            else
                                            {
                                                oMsMemb.Name = parentMemCellValue + "." + curMemCellValue;
                                            }
                                            lMemb.Add(oMsMemb);
                                            itDim.Members = lMemb.ToArray();
                                            // For an empty row with the Parent cell selected, the
                                            // Entity dimension is marked selected so the picker
                                            // opens on it.
                                            if (!rowHasMembers && parentCellSelected)
                                            {
                                                itDim.Selected = true;
                                            }

                                            break;
                                        }
                                    }
                                }

                                SVRC.SVConnectorClass oSVConnector = new SVRC.SVConnectorClass();
                                // The members are requested on the journal connection, and the
                                // chosen dimensions come back in dims; a null dims leaves the
                                // sheet unchanged.
                                var conn = CExtension._providerJournals.GetSVConn2(string.Empty, true);
                                ((SVRC.ISVConnector2)oSVConnector).GetMembersEx((SVRC.SVConnection)conn, false, true, true, false, "none", lDim.ToArray(), ref dims);
                                if (dims != null)
                                {
                                    bool resultFirstCell = false;

                                    // Columns 1 through dims.Count() + 1 of the row are set to
                                    // text format so member names such as "001" are not turned
                                    // into numbers.
                                    Microsoft.Office.Interop.Excel.Range initialCell = (Range)oWorksheet.Cells[curMemCellRowIdx, 1];
                                    Microsoft.Office.Interop.Excel.Range finalCell = (Range)oWorksheet.Cells[curMemCellRowIdx, dims.Count() + 1];
                                    oWorksheet.Range[initialCell, finalCell].NumberFormatLocal = "@";

                                    // New cell dims
                                    foreach (MSDimension dim in dims)
                                    {
                                        string strDim = dim.Name;
                                        for (int i = 0; i < JournalGrid.rows.Count; i++)
                                        {
                                            // Only the first Entity dimension returned is written,
                                            // and resultFirstCell stops later Entity dimensions
                                            // from overwriting it.
                                            if (!resultFirstCell && dim.Name == "Entity")
                                            {
                                                // A dotted name is split on '.': for "P1.E1" the
                                                // Parent column gets "P1" when the journal has one
                                                // and the Entity column gets "E1".
                                                if (dim.Members.ElementAt(0).Name.Split(new char[] { '.' }).Length > 1)
                                                {
                                                    if (selectedParentMemberModified == true)
                                                    {
                                                        oWorksheet.Cells[curMemCellRowIdx, ParentCol].Value2 = dim.Members.ElementAt(0).Name.Split(new char[] { '.' }).ElementAt(0);
                                                    }
                                                    oWorksheet.Cells[curMemCellRowIdx, EntityCol].Value2 = dim.Members.ElementAt(0).Name.Split(new char[] { '.' }).ElementAt(1);
                                                }
                                                else
                                                {
                                                    // A name without a dot goes straight into the Entity
                                                    // column; a blank name is written as an empty
                                                    // string.
                                                    oWorksheet.Cells[curMemCellRowIdx, EntityCol].Value2 = string.IsNullOrWhiteSpace(dim.Members.ElementAt(0).Name.Split(new char[] { '.' }).ElementAt(0))
                                                        ? "" : dim.Members.ElementAt(0).Name.Split(new char[] { '.' }).ElementAt(0);
                                                }
                                                resultFirstCell = true;
                                                break;
                                            }
                                            else if (JournalGrid.rows.ElementAt(i).dimension == strDim)
                                            {
                                                // Other dimensions are written into the column of
                                                // the grid row with the same dimension name; the
                                                // first match ends the search.
                                                oWorksheet.Cells[curMemCellRowIdx, i + initialRowCol + 1].Value = dim.Members.ElementAt(0).Name;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
             }
            catch (Exception e)
            {
                // Errors, including member-picker failures, are logged and not rethrown.
                Errorlog.LogMessage(e.Message, true);
            }
        }

        /// <summary>
        /// Restores the shared journal state from the active sheet by reading the "SVJournal"
        /// storage that the open, create, refresh and edit flows write. The stored XML supplies the
        /// new JournalItemProperties and, through the ref argument, the grid model.
        /// </summary>
        internal void LoadJournalInfoFromSheet()
        {
            SVRC.ISVConnOffice5 officeCurrentApp = (SVRC.ISVConnOffice5)new SVRC.SVConnOfficeClass();
            Microsoft.Office.Interop.Excel.Application oExcel = (Microsoft.Office.Interop.Excel.Application)officeCurrentApp.GetOfficeApplication();
            // Reads only from the active sheet; sheets never opened as journals have no
            // "SVJournal" entry to read.
            var ret = officeCurrentApp.StorageRead(oExcel.ActiveSheet, false, "SVJournal");
            // Both static fields are replaced in one call, so properties and grid stay matched for
            // later saves and actions.
            JournalItemProperties = XMLParser.ReadJournalInfoFromCustomXML(ret, ref JournalGrid);
        }

        /// <summary>
        /// Validates given journal data to check for errors
        /// </summary>
        /// <returns>true if the validation request succeeded; the errors found are returned in errNames and errValues</returns>
        internal bool ValidateJournal(out string[] errNames, out string[] errValues)
        {
            // Builds the same request as a plain save, renames its root to req_ValidateJournal,
            // appends the grid, and sends it. True means the server accepted the request, not that
            // the journal is free of errors; the error names and texts are returned in parallel
            // arrays, so errNames[k] belongs with errValues[k], and both stay null when the
            // response has no errors element.
            var validateSuccess = false;
            errNames = null;
            errValues = null;
            try
            {
                SVRC.SVConnOfficeClass oSVOffice = new SVRC.SVConnOfficeClass();
                Microsoft.Office.Interop.Excel._Application oExcel = oSVOffice.GetOfficeApplication() as Microsoft.Office.Interop.Excel._Application;
                SVRC.SVGrid oGrid = oSVOffice.get_WorksheetGrid(oExcel.ActiveSheet);
                if (oGrid != null)
                {
                    string gridXml = ((SVRC.ISVGrid6)oGrid).Serialize((int)SVRC.EssExportOptions.gridExportGetDataCell);
                    List<Dim> POVValues = JournalGrid.GetPOVDimList();
                    var request = new StringBuilder();

                    // The false argument matches a plain save, so validation checks exactly what
                    // Save would send.
                    XMLParser.CreateSaveJournal(request, gridXml, POVValues, JournalItemProperties, false);
                    request = request.Replace("req_SaveJournal", "req_ValidateJournal");
                    var doc = new XmlDocument();
                    doc.LoadXml(request.ToString());
                    // The grid goes inside the root after the builder's fields, the same layout as
                    // Save and Scan.
                    doc.DocumentElement.InnerXml = doc.DocumentElement.InnerXml + gridXml;
                    request.Clear();
                    request.Append(doc.OuterXml);

                    var strResponse = HFMJournalReqRes.sendHttpRequest(request);
                    // validateSuccess is set as soon as ResponseOK accepts the response, before
                    // any error list is read.
                    if (XMLParser.ResponseOK(strResponse))
                    {
                        validateSuccess = true;

                        // A cheap text check skips XML parsing when the response has no "<errors>"
                        // tag.
                        if (strResponse.Contains("<errors>"))
                        {
                            var xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(strResponse);
                            // Finds the errors element anywhere under res_ValidateJournal.
                            var errorsNode = xmlDoc.SelectSingleNode("//res_ValidateJournal//errors");
                            if (errorsNode != null)
                            {
                                if (errorsNode.HasChildNodes)
                                {
                                    var childNodes = errorsNode.ChildNodes;
                                    var errNodeName = "";
                                    var errNodeValue = "";
                                    var errNames1 = new List<string>();
                                    var errValues1 = new List<string>();
                                    foreach (XmlNode item in childNodes)
                                    {
                                        // Each error child must carry a name attribute; its inner
                                        // text is the message. For example two children with names
                                        // A and B give errNames {A, B} and their texts in
                                        // errValues.
                                        errNodeName = item.Attributes["name"].Value;
                                        errNodeValue = item.InnerText;
                                        errNames1.Add(errNodeName);
                                        errValues1.Add(errNodeValue);
                                    }
                                    errNames = errNames1.ToArray();
                                    errValues = errValues1.ToArray();
                                }
                            }
                        }                        
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // False only when there was no grid on the active sheet or ResponseOK rejected the
            // response.
            return validateSuccess;
        }

        #endregion
    }
}
