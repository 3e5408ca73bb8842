/*
 * Supplies the Smart View ribbon callbacks for the PELMELIO tab: the group and item descriptor,
 * split-button menus, labels, tips, images, visibility and size, and the OnClick dispatch that
 * maps each control ID to a command. Commands reach the host through new SVConnOfficeClass
 * instances and branch on whether the host is Excel, Word or PowerPoint. They get
 * PELMELIOServiceManager objects from the shared CTelraLin provider. The TabVisible setter and
 * IsVisible work together through _bTabVisible and _bActivateTab, so the tab is activated only
 * after the ribbon queries it again. Pasting parses clipboard XML in CreateViewCollection into
 * [view, payload] pairs plus row and column totals, which RenderHelper then lays out.
 */
using PELMELIO.BIPlusObjects;
using PELMELIO.Common;
using PELMELIO.Properties;
using PELMELIO.UI;
using PELMELIO.Utils;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using TableView = PELMELIO.BIPlusObjects.BITableView;
using Utility = PELMELIO.Utils.Utility;

using ViewDefn = oracle.bi.ui.cs.svs.metadata.ViewDefn;


namespace PELMELIO
{
    /// <summary>
    /// This class implements the ribbon for Excel operations on individual views and a tab context including 
    /// an inplace report design tool. Though when looking at the Ribbon XML element I am "Tab" like  but the 
    /// implementation of inplace design
    /// methods are placed as a new ribbon Group adjacent to the Ribbon Tab.
    /// </summary>
    public class RibbonHandler : SmartQuery.DefaultRibbonHandlerImpl
    {
        #region Private ribbon menu control names
        /// <summary>
        /// These IDs are the keys the ribbon hands back to every callback below (GetLabel,
        /// GetImage, GetSuperTip, IsVisible, OnClick). A string changed here must also be changed
        /// in the descriptor and in each comparison, because OnClick throws on any ID it does not
        /// recognise.
        /// </summary>
        private const string TAB_ID = "PELMELIO_OBI_ExtRibbon";
        private const string GROUP_Analysis = "Group_Analysis";
        private const string GROUP_Data = "Group_Data";
        private const string GROUP_Edit = "Group_Edit";
        private const string GROUP_Test = "Group_Test";
        private const string GROUP_Mask = "Group_Mask";
        /// <summary>
        /// Button IDs double as menu item IDs inside the split buttons, so the same ID gets the
        /// same label, image, tip and click handling wherever it appears.
        /// </summary>
        private const string BUTTON_ZoomIn = "ZoomIn";
        private const string BUTTON_Refresh = "Refresh";
        private const string BUTTON_RefreshAll = "RefreshAll";
        private const string BUTTON_EditPage = "EditPage";
        private const string BUTTON_EditPrompts = "EditPrompts";
        private const string BUTTON_Properties = "Properties";
        private const string BUTTON_CopyView = "CopyView";
        private const string BUTTON_PasteView = "PasteView";
        private const string BUTTON_DeleteView = "DeleteView";
        private const string BUTTON_MaskView = "MaskView";
        private const string BUTTON_MaskDocumentView = "MaskDocumentView";
        private const string BUTTON_TestArea = "TestArea";
        private const string BUTTON_ViewDesigner = "ViewDesigner";
        private const string BUTTON_PublishView = "PublishView";

        private const string SEPARATOR_1 = "Sep_1";
        private const string SEPARATOR_2 = "Sep_2";
        private const string SEPARATOR_3 = "Sep_3";

        /// <summary>
        /// Outside Word, the mask control is registered as this split button instead of
        /// BUTTON_MaskView. GetSplitButton builds its menu, and the menu's header item uses
        /// BUTTON_Mask_Split_Button_Main, which OnClick handles exactly like BUTTON_MaskView.
        /// </summary>
        private const string MASK_SPLIT_BUTTON = "MaskSplit";
        private const string BUTTON_Mask_Split_Button_Main = "MaskSplitMainButton";

        /// <summary>
        /// Refresh counterpart of the mask split button: it is registered for Excel and PowerPoint,
        /// and BUTTON_Refresh_Split_Button_Main is the menu header ID that OnClick treats like
        /// BUTTON_Refresh.
        /// </summary>
        private const string REFRESH_SPLIT_BUTTON = "RefreshSplit";
        private const string BUTTON_Refresh_Split_Button_Main = "RefreshSplitMainButton";



        /// <summary>
        /// Tab visibility that IsVisible reports for TAB_ID; the TabVisible setter compares against
        /// it before overwriting it.
        /// </summary>
        private bool _bTabVisible;
        /// <summary>
        /// Connector created once in the constructor and reused by the tab setter, ActivateTab,
        /// copy, delete and the paste cleanup; most other commands create their own
        /// SVConnOfficeClass instance.
        /// </summary>
        private ISVConnOffice2 _svcOffice;
        /// <summary>
        /// Set when the tab goes from hidden to visible. While it is set and the tab is visible,
        /// IsVisible queues ActivateTab on each tab query; nothing in this class clears it.
        /// </summary>
        private bool _bActivateTab;
        /// <summary>
        /// Hands out PELMELIOServiceManager instances by connection context and reports whether a
        /// context is connected. Publish, designer, prompts, properties, paste and insert commands
        /// all go through it.
        /// </summary>
        private CTelraLin _Provider;
        /// <summary>
        /// Host description passed to the constructor; LaunchDesigner branches on it, while most
        /// other members read PELMELIOExtension.OfficeInfo instead.
        /// </summary>
        private cOfficeInformation _officeApp;
        /// <summary>
        /// Computed once in the constructor. CreateViewCollection uses its negation as IsPPt, so a
        /// Word host is treated the same as PowerPoint there.
        /// </summary>
        private bool isExcel = false;
        #endregion
        #region Constructors

        /// <summary>
        /// Creates a new ribbon handler.
        /// </summary>
        /// <param name="bTabVisible">Indicates whether the tab is visible.</param>
        public RibbonHandler(CTelraLin oProvider, bool bTabVisible, cOfficeInformation officeApp)
        {
            // Set the class member that specifies whether the tab is visible initially.
            _bTabVisible = bTabVisible;
            _Provider = oProvider;
            // The shared connector must exist before TabVisible is set to true, because the setter
            // calls InvalidateControls on it.
            _svcOffice = new SVConnOfficeClass();
            _officeApp = officeApp;

            // isExcel reflects only the host passed here; the parameterless constructor leaves it
            // false.
            isExcel = (_officeApp.OfficeApplicationType == OfficeApplications.Excel);
        }
        #endregion


        /// <summary>
        /// Leaves every field at its default: _svcOffice and _Provider stay null and isExcel stays
        /// false. The tab setter and the provider-backed commands therefore need an instance built
        /// with the three-argument constructor.
        /// </summary>
        public RibbonHandler()
        {
        }


        #region Life cycle managament
        /// <summary>
        /// Setting this property determines whether the tab needs to be 
        /// actived when the Excel process loads the menu, which happens 
        /// after the control creates the SVRC. Therefore, the user can
        /// set this value prior to the ribbon handler initialization, and
        /// the activation is delayed.
        /// Subsequent settings fire activation, if needed.
        /// (C# Supports explicit property interfaces implementation, and
        /// could have been set to private, however VB.net doesn't).    
        /// </summary>
        public bool TabVisible
        {
            // Only a change from hidden to visible does extra work: the tab is invalidated and
            // activation is flagged. Setting true when already true, or setting false, only stores
            // the value.
            set
            {
                if (!_bTabVisible)
                {
                    if (value == true)
                    {
                        // Invalidating the tab makes the ribbon query IsVisible again, and that is
                        // where the activation flagged on the next line is picked up.
                        _svcOffice.InvalidateControls(new string[] { TAB_ID }, CONTROL_TYPE.CT_TAB);
                        _bActivateTab = true;
                    }
                }
                // Stored last, so the check above compares against the previous state rather than
                // the new one.
                _bTabVisible = value;
            }
        }
        #endregion

        #region Ribbon API

        /// <summary>
        /// This callback of the smart view ribbon provides a mechanism to build a Split-Button
        /// where the label "select" a different split button items which are rendered
        /// as a menu.
        /// 
        /// The ribbon calls back for menu content items, which execute to the same Onditons()
        /// callback as any other item.
        /// </summary>
        /// <param name="id">Id of the button for which content is requested</param>
        /// <param name="sb">Populated with ID and text for the split button.</param>
        /// <param name="items">Array of buttons making up menu content </param> 
        public override void GetSplitButton(string id, out RibbonElement sb, out RibbonMenuItem[] items)
        {
            // Both out parameters are assigned on every path. Any ID other than the two split
            // buttons gets an element with an empty ID and a null item array.
            switch (id)
            {
                // Menu for the refresh split button. It is needed only for Excel and PowerPoint,
                // because Word registers a plain BUTTON_Refresh in GetRibbonDescriptor.
                case REFRESH_SPLIT_BUTTON:
                    sb = new RibbonElement();
                    sb.Label = Resources.STR_PELMELIO_RIBBON_REFRESH_SPLIT_BUTTON;
                    sb.ID = REFRESH_SPLIT_BUTTON;

                    RibbonMenuItem splitRefreshMainButton = new RibbonMenuItem();
                    splitRefreshMainButton.Label = Resources.STR_PELMELIO_RIBBON_REFRESH;
                    splitRefreshMainButton.ID = BUTTON_Refresh_Split_Button_Main;
                    // The header entry (MIT_HDR) carries the split button's main ID. Clicking it
                    // reaches OnClick as BUTTON_Refresh_Split_Button_Main, which refreshes the
                    // same way as BUTTON_Refresh.
                    splitRefreshMainButton.nMenuItemType = MenuItemType.MIT_HDR;
                    splitRefreshMainButton.parentID = string.Empty;

                    // Entry for the current sheet or slide; it reuses BUTTON_Refresh, so OnClick,
                    // GetImage and GetSuperTip treat it like the plain button.
                    RibbonMenuItem splitRefreshSheetButton = new RibbonMenuItem();
                    splitRefreshSheetButton.Label = Resources.STR_PELMELIO_RIBBON_REFRESH;
                    splitRefreshSheetButton.ID = BUTTON_Refresh;
                    splitRefreshSheetButton.nMenuItemType = MenuItemType.MIT_BUTTON;
                    splitRefreshSheetButton.parentID = string.Empty;

                    RibbonMenuItem splitRefreshDocButton = new RibbonMenuItem();

                    // The whole-document label depends on the host, and for any other host the
                    // Label stays unset. The descriptor registers this split button only for Excel
                    // and PowerPoint.
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        splitRefreshDocButton.Label = Resources.STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA;
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        splitRefreshDocButton.Label = Resources.STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA;
                    }
                    // BUTTON_RefreshAll leads OnClick to the document-wide refresh path.
                    splitRefreshDocButton.ID = BUTTON_RefreshAll;
                    splitRefreshDocButton.nMenuItemType = MenuItemType.MIT_BUTTON;
                    splitRefreshDocButton.parentID = string.Empty;

                    // Menu order is the sheet item, then the document item, then the header item.
                    items = new RibbonMenuItem[] { splitRefreshSheetButton, splitRefreshDocButton, splitRefreshMainButton };

                    break;
                // Mirrors the refresh case: the sheet item uses BUTTON_MaskView and the document
                // item uses BUTTON_MaskDocumentView, which OnClick passes on as false and true to
                // the secure operation.
                case MASK_SPLIT_BUTTON:
                    sb = new RibbonElement();
                    sb.Label = Resources.STR_PELMELIO_RIBBON_MASK_SPLIT_BUTTON;
                    sb.ID = MASK_SPLIT_BUTTON;

                    RibbonMenuItem splitMainButton = new RibbonMenuItem();
                    splitMainButton.Label = Resources.STR_PELMELIO_RIBBON_MASK_DATA;
                    splitMainButton.ID = BUTTON_Mask_Split_Button_Main;
                    splitMainButton.nMenuItemType = MenuItemType.MIT_HDR;
                    splitMainButton.parentID = string.Empty;

                    RibbonMenuItem splitSheetButton = new RibbonMenuItem();
                    splitSheetButton.Label = Resources.STR_PELMELIO_RIBBON_MASK_DATA;
                    splitSheetButton.ID = BUTTON_MaskView;
                    splitSheetButton.nMenuItemType = MenuItemType.MIT_BUTTON;
                    splitSheetButton.parentID = string.Empty;

                    RibbonMenuItem splitDocButton = new RibbonMenuItem();
                    // As with refresh, only Excel and PowerPoint get a whole-document label.
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        splitDocButton.Label = Resources.STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA;
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        splitDocButton.Label = Resources.STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA;
                    }
                    splitDocButton.ID = BUTTON_MaskDocumentView;
                    splitDocButton.nMenuItemType = MenuItemType.MIT_BUTTON;
                    splitDocButton.parentID = string.Empty;

                    items = new RibbonMenuItem[] { splitSheetButton, splitDocButton, splitMainButton };

                    break;

                // Unknown IDs get an empty-ID element and no menu items.
                default:
                    sb = new RibbonElement();
                    sb.ID = string.Empty;
                    items = null;
                    break;
            }
        }
        #endregion

        #region Ribbon Descriptor
        /// <summary>
        /// Sets up the descriptor for the ribbon since the members have the tag RibbonGroup and
        /// RibbonitemAttribute.
        /// 
        /// The user controls appearance using the attribute for the groups and items by
        /// specifiying the TAB_ID and GROUP_ID
        /// </summary>
        /// <param name="groups">An array of RibbonGroups that the ribbon should create</param>
        /// <param name="items">An array of RibbonItems with their Ids , pictres and flags</param>
        public override void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items)
        {
            // Hosts classified as Other get no groups and no items, so the tab contributes nothing
            // there.
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Other)
            {
                groups = null;
                items = null;
                return;
            }

            // Every group is attached to TAB_ID, and GetLabel returns a label for each of these
            // group IDs.
            RibbonGroup grpAnalysis = new RibbonGroup();
            grpAnalysis.groupID = GROUP_Analysis;
            grpAnalysis.tabID = TAB_ID;

            RibbonGroup grpData = new RibbonGroup();
            grpData.groupID = GROUP_Data;
            grpData.tabID = TAB_ID;

            RibbonGroup grpEdit = new RibbonGroup();
            grpEdit.groupID = GROUP_Edit;
            grpEdit.tabID = TAB_ID;

            RibbonGroup grpMask = new RibbonGroup();
            grpMask.groupID = GROUP_Mask;
            grpMask.tabID = TAB_ID;

            RibbonGroup grpTest = new RibbonGroup();
            grpTest.groupID = GROUP_Test;
            grpTest.tabID = TAB_ID;

            // Analysis group items: the view designer and publish buttons, followed by a
            // separator.
            RibbonItem itemViewDesigner = new RibbonItem();
            itemViewDesigner.groupID = GROUP_Analysis;
            itemViewDesigner.ID = BUTTON_ViewDesigner;
            itemViewDesigner.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemPublishView = new RibbonItem();
            itemPublishView.groupID = GROUP_Analysis;
            itemPublishView.ID = BUTTON_PublishView;
            itemPublishView.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemSep1 = new RibbonItem();
            itemSep1.groupID = GROUP_Analysis;
            itemSep1.ID = SEPARATOR_1;
            itemSep1.type = RIBBON_ITEM_TYPE.RIT_SEPARATOR;

            RibbonItem itemZoomIn = new RibbonItem();
            itemZoomIn.groupID = GROUP_Analysis;
            itemZoomIn.ID = BUTTON_ZoomIn;
            itemZoomIn.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemRefresh = new RibbonItem();
            itemRefresh.groupID = GROUP_Data;

            // Word gets plain buttons for refresh and mask, because GetSplitButton only has
            // whole-document labels for Excel and PowerPoint. The other hosts get split buttons
            // whose menus GetSplitButton builds.
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word)
            {
                itemRefresh.ID = BUTTON_Refresh;
                itemRefresh.type = RIBBON_ITEM_TYPE.RIT_BUTTON;
            }
            else
            {
                itemRefresh.ID = REFRESH_SPLIT_BUTTON;
                itemRefresh.type = RIBBON_ITEM_TYPE.RIT_SPLIT_BUTTON;
            }

            // Data group items: prompts, page prompts and properties. All are plain buttons that
            // act on the current selection.
            RibbonItem itemEditPrompts = new RibbonItem();
            itemEditPrompts.groupID = GROUP_Data;
            itemEditPrompts.ID = BUTTON_EditPrompts;
            itemEditPrompts.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemEditPage = new RibbonItem();
            itemEditPage.groupID = GROUP_Data;
            itemEditPage.ID = BUTTON_EditPage;
            itemEditPage.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemProperties = new RibbonItem();
            itemProperties.groupID = GROUP_Data;
            itemProperties.ID = BUTTON_Properties;
            itemProperties.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            // Edit group items: copy, paste and delete. IsLarge renders these three small, which
            // matches their 16-pixel images.
            RibbonItem itemCopyView = new RibbonItem();
            itemCopyView.groupID = GROUP_Edit;
            itemCopyView.ID = BUTTON_CopyView;
            itemCopyView.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemPasteView = new RibbonItem();
            itemPasteView.groupID = GROUP_Edit;
            itemPasteView.ID = BUTTON_PasteView;
            itemPasteView.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemDeleteView = new RibbonItem();
            itemDeleteView.groupID = GROUP_Edit;
            itemDeleteView.ID = BUTTON_DeleteView;
            itemDeleteView.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            RibbonItem itemMaskView = new RibbonItem();
            itemMaskView.groupID = GROUP_Mask;
            // The mask control follows the same Word-versus-split-button rule as refresh.
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word)
            {
                itemMaskView.ID = BUTTON_MaskView;
                itemMaskView.type = RIBBON_ITEM_TYPE.RIT_BUTTON;
            }
            else
            {
                itemMaskView.ID = MASK_SPLIT_BUTTON;
                itemMaskView.type = RIBBON_ITEM_TYPE.RIT_SPLIT_BUTTON;
            }



            RibbonItem itemTestArea = new RibbonItem();
            itemTestArea.groupID = GROUP_Test;
            itemTestArea.ID = BUTTON_TestArea;
            itemTestArea.type = RIBBON_ITEM_TYPE.RIT_BUTTON;

            // Each registered item is placed in one of the returned groups through its groupID.
            items = new RibbonItem[] { itemViewDesigner, itemPublishView, itemSep1, itemRefresh,
                                       itemEditPrompts, itemEditPage, itemProperties , itemCopyView, 
                                       itemPasteView, itemDeleteView, itemMaskView };



            // Groups returned: Analysis, Data, Edit and Mask, all on TAB_ID.
            groups = new RibbonGroup[] { grpAnalysis, grpData, grpEdit,grpMask };
        }


        /// <summary>
        /// Handle clicks on the ribbon controls.
        /// </summary>
        /// <param name="id">Control identifier.</param>
        /// <param name="fIsSet">Boolean value indicating the check control state.</param>
        public override void OnClick(string id, bool fIsSet)
        {
            // Routes a click by control ID. fIsSet is not read, because no registered item is a
            // toggle. An unmatched ID throws, so any new ribbon item needs a case here.
            switch (id)
            {

                // Designer and publish start without a connection context, so each falls back to
                // the provider's active service.
                case BUTTON_ViewDesigner:
                    LaunchDesigner(string.Empty);
                    break;
                case BUTTON_PublishView:
                    PublishView(string.Empty);
                    break;
                // ZoomIn only shows an information box that names the clicked ID.
                case BUTTON_ZoomIn:
                    SVConnOfficeClass connect = new SVConnOfficeClass();
                    CommonUtils.MessageBoxCultured.Show("Button clicked: " + id + "", Resources.STR_PELMELIO_INFORMATION_CAPTION);
                    break;
                // Refreshing the current sheet, document or presentation first regenerates the
                // tagged images that the Utility helpers find, then asks Smart View for a refresh
                // that is not document-wide. In PowerPoint the image pass covers every slide of
                // the active presentation, not only the current one.
                case BUTTON_Refresh:
                case BUTTON_Refresh_Split_Button_Main:
                    SVConnectorClass connector = new SVConnectorClass();
                    ISVConnOffice2 svcOffice = new SVConnOfficeClass();
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        // The returned application object is cast to the interface for the host
                        // that OfficeInfo reports, and the Excel branch passes the active sheet.
                        Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();
                        RefreshOACObjectsInExcelWorksheet(oExcel.ActiveSheet, oExcel);
                        // The Excel application is handed to SafeComRelease here; the Word and
                        // PowerPoint helpers make that call themselves before they return.
                        Utility.SafeComRelease(oExcel);
                    }
                    else if(PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word)
                    {
                        Microsoft.Office.Interop.Word._Application  oWord = (Microsoft.Office.Interop.Word._Application)svcOffice.GetOfficeApplication();
                        RefreshOACObjectsInWord(oWord);
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        Microsoft.Office.Interop.PowerPoint._Application oPPT = (Microsoft.Office.Interop.PowerPoint._Application)svcOffice.GetOfficeApplication();
                        RefreshOACObjectsInPPT(oPPT);
                    }

                    // The Smart View refresh runs after the image pass, on another new connector;
                    // false limits it to the current sheet or slide.
                    SVConnOfficeClass svc = new SVConnOfficeClass();
                    svc.Refresh(false /* not doc wide */);

                    break;
                // Document-wide refresh: only Excel gets an extra image pass over every worksheet
                // before the Smart View refresh with true.
                case BUTTON_RefreshAll:
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        RefreshOACObjectsInExcelWorkBook();
                    }

                    SVConnOfficeClass svccnt = new SVConnOfficeClass();
                    svccnt.Refresh(true /* doc wide */);

                    break;

                // Page prompts and view prompts each act on exactly one selected object, following
                // the selection rules in the methods below.
                case BUTTON_EditPage:
                    DoEditPagePrompts();
                    break;

                case BUTTON_EditPrompts:
                    DoEditPrompts();
                    break;

                case BUTTON_Properties:
                    ShowProperties();
                    break;

                // Copy goes through the shared connector's ISVConnOffice4 interface; if that cast
                // fails, the click does nothing.
                case BUTTON_CopyView:
                    ISVConnOffice4 svcOffice4 = _svcOffice as ISVConnOffice4;
                    if (svcOffice4 != null)
                    {
                        svcOffice4.Copy();
                    }
                    break;

                // Paste uses a new connector rather than the shared one, and again acts only when
                // it implements ISVConnOffice4.
                case BUTTON_PasteView:
                    ISVConnOffice4 svcOffice5 = new SVConnOfficeClass() as ISVConnOffice4;

                    if (svcOffice5 != null)
                    {
                        svcOffice5.Paste();
                    }
                    break;

                // Delete asks for confirmation inside DoDeleteView before anything is removed.
                case BUTTON_DeleteView:
                    DoDeleteView();
                    break;

                // The test work runs against the provider's active service.
                case BUTTON_TestArea:
                    TestDebugCode();
                    break;

                // Sheet or slide masking passes false to the shared secure operation; the
                // whole-document entry below passes true.
                case BUTTON_MaskView:
                case BUTTON_Mask_Split_Button_Main:
                    PELMELIOExtension._svcOffice_SecureOperation(false);
                    break;

                case BUTTON_MaskDocumentView:
                    PELMELIOExtension._svcOffice_SecureOperation(true);
                    break;

                // An unknown ID is treated as an error, not ignored.
                default:
                    {
                        throw new Exception(Resources.STR_PELMELIO_INVALID_ONCLICK_ARG);
                    }
            }
        }
        #endregion

        /// <summary>
        /// Regenerates every content control that Utility.GetOACImagesInWord returns, then passes
        /// oWord to SafeComRelease, so the caller must not use oWord afterwards.
        /// </summary>
        private void RefreshOACObjectsInWord(Microsoft.Office.Interop.Word._Application oWord)
        {
            List<Microsoft.Office.Interop.Word.ContentControl> objs = Utility.GetOACImagesInWord(oWord);
            foreach (Microsoft.Office.Interop.Word.ContentControl obj in objs)
            {
                // The question is the second '|' field of the tag: a tag "A|B|C" gives "B". A tag
                // with no '|' makes the index throw.
                string question = obj.Tag.Split('|')[1];
                // Status text brackets each regeneration, so with several controls it switches
                // once per control.
                Utility.ShowStatusInWord("Deleting image...", oWord);
                // The control itself is passed to GenerateImagesInWord instead of being deleted
                // here, unlike the Excel and PowerPoint paths.
                Utility.GenerateImagesInWord(question, oWord, oWord.ActiveDocument, obj);
                Utility.ShowStatusInWord("Refresh complete...", oWord);
            }

            Utility.SafeComRelease(oWord);
        }
        /// <summary>
        /// Walks every slide in the active presentation, then passes oPPT to SafeComRelease; the
        /// caller must not use oPPT after this.
        /// </summary>
        private void RefreshOACObjectsInPPT(Microsoft.Office.Interop.PowerPoint._Application oPPT)
        {
            foreach (Slide sld in oPPT.ActivePresentation.Slides)
            {
                RefreshOACObjectsInPPTSlide(sld, oPPT);
            }
            Utility.SafeComRelease(oPPT);
        }

        private void RefreshOACObjectsInPPTSlide(Slide slide, Microsoft.Office.Interop.PowerPoint._Application oPPT)
        {
            // The shape list is captured before any deletion, so deleting shapes does not disturb
            // the loop.
            List<Microsoft.Office.Interop.PowerPoint.Shape> objs = Utility.GetOACImagesInPPT(slide, oPPT.ActivePresentation);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape obj in objs)
            {
                // Same tag format as Word, read from AlternativeText: the second '|' field is the
                // question, and a value without '|' throws.
                string question = obj.AlternativeText.Split('|')[1];

                // The old shape is removed before its replacement is generated on the same slide.
                obj.Delete();
                Utility.GenerateImagesInPPT(question,slide, oPPT, oPPT.ActivePresentation);
            }
        }
        /// <summary>
        /// Runs the worksheet pass on every sheet in oExcel.Worksheets, which are the active
        /// workbook's sheets, then passes the application to SafeComRelease.
        /// </summary>
        private void RefreshOACObjectsInExcelWorkBook()
        {
            SVConnectorClass connector = new SVConnectorClass();
            ISVConnOffice2 svcOffice = new SVConnOfficeClass();
            Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();
            foreach (Worksheet sheet in oExcel.Worksheets)
            {
                RefreshOACObjectsInExcelWorksheet(sheet,oExcel);
            }
            Utility.SafeComRelease(oExcel);
        }
        /// <summary>
        /// Despite the parameter name, this works on whichever sheet is passed; the workbook pass
        /// sends each sheet in turn. Regenerated images go into that same sheet.
        /// </summary>
        private void RefreshOACObjectsInExcelWorksheet(Worksheet ActiveSheet, Microsoft.Office.Interop.Excel._Application oExcel)
        {
            Worksheet excelSheet = ActiveSheet;

            // The list is read once before the loop, so the deletions inside it do not shift the
            // indexes being walked.
            List<Microsoft.Office.Interop.Excel.Shape> objs = Utility.GetOACImages(excelSheet);
            for (int j = 0; j < objs.Count; j++)
            {
                Microsoft.Office.Interop.Excel.Shape obj = objs[j];
                // The question is the second '|' field of AlternativeText; a value without '|'
                // throws.
                string question = obj.AlternativeText.Split('|')[1];

                // Each shape is deleted before GenerateImagesInExcel creates its replacement on
                // the sheet, with status text before and after.
                Utility.ShowStatus("Deleting image...", oExcel);
                obj.Delete();
                Utility.GenerateImagesInExcel(question, oExcel, ActiveSheet);
                Utility.ShowStatus("Refresh complete...", oExcel);

            }
        }

        #region View Commands
        /// <summary>
        /// Implementes publishing to server.
        /// </summary>
        private void PublishView(String connContext)
        {
            // With no context, the active service must exist and be connected, or the command
            // returns without any message. With a context, the provider's lookup is used directly.
            // A SaveReport object is then constructed with that manager.
            PELMELIOServiceManager oPELMELIOSvcMgr = null;

            if (connContext == null || connContext == string.Empty)
            {
                oPELMELIOSvcMgr = _Provider.GetActiveService();
                if (oPELMELIOSvcMgr == null || !_Provider.IsConnected(oPELMELIOSvcMgr.ConnectionContext)) { return; }
            }
            else
            {
                oPELMELIOSvcMgr = _Provider.GetPELMELIOServiceManager(connContext, true);
            }
            SaveReport oSaveReportUI = new SaveReport(oPELMELIOSvcMgr);
        }

        /// <summary>
        /// Retrieves adhoc XML from active worksheet in Excel.
        /// </summary>
        /// <returns>CustomData string that holds the ADHOC XML</returns>
        private String GetAdhocXmlFromActiveSheet(ref ISVObject2 svObj)
        {
            // Reads the selection through ISVConnOffice5. When at least one object is selected,
            // the first is written to svObj and its CustomData is returned. With no selection the
            // result is an empty string and svObj keeps whatever the caller passed.
            SVConnOfficeClass cn = new SVConnOfficeClass();
            ISVConnOffice5 cnOffice = cn;
            string customData;

            ISVObject[] svObjects = cnOffice.SelectedSVObjects;

            if (svObjects != null && svObjects.Length > 0)
            {
                //Adhoc XML retrieved from CustomData of first SVObject (pivot).
                svObj = (ISVObject2)svObjects[0];
                customData = svObj.CustomData;
            }
            else
            {
                customData = string.Empty;
            }
            return customData;
        }


        /// <summary>
        /// Retrieves AdhocXML from the source String associated with the
        /// ActiveSheet.
        /// 
        /// This string could come from SmartView provided source String
        /// to remediate a long standing Excel pivot table bug where the page
        /// header field selections are stored incorrectly in SmartView and
        /// are also not supplied to the SmartView ribbon.
        /// 
        /// 
        /// In SmartView parlance, an adhoc design is a native EXCEL pivot table
        /// at some refresh interval with additional PELMELIO_ADHOC_INFO
        /// string set on the sheet by the designer.
        /// 
        /// </summary>
        /// <param name="activeSheet"></param>
        /// <returns></returns>
        private string GetAdhocXmlFromSheet(Microsoft.Office.Interop.Excel._Worksheet activeSheet, ref ISVObject2 svObj, ref PivotTable pivotTable)
        {
            // The pivot source is looked up by sheet name, which also fills SVObjs, and pivotTable
            // receives that lookup's result in every case. Only the first SV object's CustomData
            // is used, and svObj is set to that object so LaunchDesigner can render back into it.
            object[] SVObjs = null;

            pivotTable = Utility.GetPivotSourceTable(activeSheet.Name, ref SVObjs);

            if (SVObjs != null)
            {
                svObj = (ISVObject2)SVObjs[0];
                return svObj.CustomData;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Launches View Designer, with the QueryConnectionDIalog or the active adhoc
        /// view in Excel as an active source of information for components of the view.
        /// 
        /// In SmartView parlance, an adhoc design is a native EXCEL pivot table
        /// at some refresh interval with additional PELMELIO_ADHOC_INFO
        /// string set on the sheet by the designer.
        /// </summary>
        /// <param name="connContext">Specify the connection context to be Set as the 
        ///                           active context for ViewDesigner tabs.</param>
        internal void LaunchDesigner(String connContext)
        {
            // An explicit context is resolved first. The adhoc XML is then taken from the
            // selection, or in Excel from the active sheet's pivot source. Non-empty XML opens the
            // designer on that existing adhoc view and empty XML opens it for a new design; on OK
            // the result is rendered into svObj.
            PELMELIOServiceManager oPELMELIOSvcMgr = null;
            if (connContext != null && connContext != string.Empty)
                oPELMELIOSvcMgr = _Provider.GetPELMELIOServiceManager(connContext, true);

            SVConnectorClass connector = new SVConnectorClass();
            ISVConnOffice2 svcOffice = new SVConnOfficeClass();
            svcOffice.GetOfficeApplication();
            Microsoft.Office.Interop.Excel.Application oExcel = null;
            Microsoft.Office.Interop.Excel.PivotTable pivotTable = null;
            ISVObject2 svObj = null;
            // The selection is read before the host switch, so the sheet fallback below runs only
            // when the selection yields an empty string.
            string adhocXml = GetAdhocXmlFromActiveSheet(ref svObj);
            Microsoft.Office.Interop.Excel._Worksheet activeSheet = null;
            // This switch reads _officeApp, set in the constructor, rather than
            // PELMELIOExtension.OfficeInfo.
            switch (_officeApp.OfficeApplicationType)
            {
                case OfficeApplications.Excel:
                    oExcel = (Microsoft.Office.Interop.Excel.Application)svcOffice.GetOfficeApplication();
                    activeSheet = oExcel.ActiveSheet;

                    #region Support for BIPublisher layout
                    // Second source for Excel: the pivot table behind the active sheet, which also
                    // sets svObj and pivotTable.
                    if (string.Empty == adhocXml)
                    {
                        adhocXml = this.GetAdhocXmlFromSheet(activeSheet, ref svObj, ref pivotTable);
                    }
                    #endregion

                    break;
                case OfficeApplications.Powerpoint:
                    Microsoft.Office.Interop.PowerPoint.Application oPPT = (Microsoft.Office.Interop.PowerPoint.Application)svcOffice.GetOfficeApplication();
                    break;
            }


            PELMELIO.UI.ViewDesignerTabbed vdDesigner = null;
            DialogResult vdResult = DialogResult.None;

            #region Adhoc Edit
            // Editing an existing view requires XML that parses into a QueryConnection whose
            // connection context the provider can serve.
            if (adhocXml != string.Empty)
            {

                Common.QueryConnection adhocRefreshQC = new QueryConnection(adhocXml);
                // Any exception in this block is caught and ignored, which leaves vdResult at None
                // so the render step below is skipped.
                try
                {
                    // Get the adhoc connection context, with which it was authored.
                    string designerConnContext = adhocRefreshQC.ConnectionContext;

                    // Create OBIEE service for the adhoc view defn, iff it doesn't exist.
                    if (_Provider.GetPELMELIOServiceManager(designerConnContext, true) == null)
                    {
                        // With no manager for the authoring context, a connection is attempted. If
                        // it fails and connContext gave no manager, the method ends; otherwise the
                        // manager is read again for the authoring context.
                        if (!CTelraLin.Connect(designerConnContext))
                        {
                            if (oPELMELIOSvcMgr == null) //no usable connection found
                                return;
                        }
                        oPELMELIOSvcMgr = _Provider.GetPELMELIOServiceManager(designerConnContext, true);
                    }
                    else
                    {
                        oPELMELIOSvcMgr = _Provider.GetPELMELIOServiceManager(designerConnContext, true);
                    }


                    // Only views whose import source is AdHocDesigner can be edited; any other
                    // import gets a warning and nothing opens.
                    if (Common.ViewImportSource.AdHocDesigner != adhocRefreshQC.ImportSource)
                    {
                        CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_PUBLISH_CANNOTEDIT_NONADHOC,
                                                    Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                        return;
                    }
                    // The manager must also report adhoc-edit support, or a warning ends the
                    // method.
                    if (oPELMELIOSvcMgr.SupportAdhocEdit() == false)
                    {
                        CommonUtils.MessageBoxCultured.Show(Resources.STR_ADHOC_EDIT_DOES_NOT_SUPPORT,
                                                    Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                        return;
                    }

                    // The report definition is rebuilt from DefnXML with presentation metadata
                    // populated. The report editor is initialised with it and the view name before
                    // the adhoc view definition and designer are built on the same manager.
                    oracle.bi.ui.cs.svs.metadata.MetadataSvs metadataSvs = oPELMELIOSvcMgr.MetadataSvs;

                    // Get report information from the server knowing only its path.
                    oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts msvsOpts =
                        new oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts();
                    msvsOpts.PopulatePresentationMetadata = true;

                    oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn oIMetadataObjDefn =
                        metadataSvs.getMetadataObjDefnXML(oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.REPORT, adhocRefreshQC.DefnXML, msvsOpts);

                    // This is the <Report xml..>, initialize SVS service instance with this.
                    oPELMELIOSvcMgr.InitializeReportEditor(
                        (oracle.bi.ui.cs.svs.metadata.IReport)oIMetadataObjDefn, adhocRefreshQC.ViewName);

                    // The designer is shown modally, and its result decides below whether anything
                    // is rendered.
                    PELMELIO.BIPlusObjects.BIAdHocViewDefn adhocTableDefn = new BIAdHocViewDefn(adhocRefreshQC, oPELMELIOSvcMgr);
                    vdDesigner = new ViewDesignerTabbed(oPELMELIOSvcMgr, adhocTableDefn);
                    vdResult = vdDesigner.ShowDialog();
                }
                catch (System.Exception)
                {
                }
            }
            #endregion
            else // NEW
            {
                // New design: if connContext gave no usable manager, the provider's active service
                // is taken without a connection check; no active service ends the method.
                if (oPELMELIOSvcMgr == null || !_Provider.IsConnected(oPELMELIOSvcMgr.ConnectionContext))
                {
                    oPELMELIOSvcMgr = _Provider.GetActiveService();
                    if (oPELMELIOSvcMgr == null) { return; }
                }
                
                    vdDesigner = new ViewDesignerTabbed(oPELMELIOSvcMgr, null);
                
                // The editor session is reset in this order: deinitialize, set Stateful on the
                // shared options, then initialize with those options.
                vdDesigner.ReportEditorSvs.deinitialize();
                vdDesigner.ReportEditorSvsOpts.Stateful = true;
                vdDesigner.ReportEditorSvs.initialize(vdDesigner.ReportEditorSvsOpts);

                vdResult = vdDesigner.ShowDialog();
            }

            // Only an OK result renders. svObj is the object found by the selection or pivot
            // lookup, or null when neither found one.
            if (vdResult == DialogResult.OK)
            {
                
                    // Rendering errors are caught and ignored. The finally block runs after either
                    // return and re-activates the ribbon and TOC, showing a message box only if
                    // that step itself fails.
                    try
                    {
                        //Render XML
                        vdDesigner.AdhocViewDefn.RenderView(svObj);
                        return;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    finally
                    {
                        try
                        {
                            Utility.ActivateOBIEERibbonAndTOC(true);
                        }
                        catch (Exception e)
                        {
                            CommonUtils.MessageBoxCultured.Show(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
                        }
                    }
                
            }
        }
            #region List of Controls
            /// <summary>
            /// Gets a list of controls for the specified column.
            /// </summary>
            /// <param name="nodeList">DataColumn selections XmlNodeList</param>
            /// <returns>List of controls for the specified column.</returns>
            private List<string> GetColumnIdsFromNodeList(XmlNodeList nodeList)
            {
                // Collects the trimmed inner text of each node, skipping null or empty text.
                // Whitespace-only text is kept as an empty string: nodes " A ", "" and "  " give
                // ["A", ""]. Order follows the node list, and duplicates are kept.
                List<string> selColumn = new List<string>();

                foreach (Object o in nodeList)
                {
                    string nodeValue = ((XmlNode)o).InnerText;
                    if (!string.IsNullOrEmpty(nodeValue))
                    {
                        selColumn.Add(nodeValue.Trim());
                    }
                }
                return selColumn;
            }
            #endregion
            #region Test

            private void TestDebugCode()
            {
                // Hands the provider's active service to TestArea.Secure.
                SVConnOfficeClass connector = new SVConnOfficeClass();
                TestArea.Secure(_Provider.GetActiveService());
            }
            #endregion


            #region Delete,Paste
            /// <summary>
            /// Deletes views, given the selection of SVObjects.
            /// </summary>
            private void DoDeleteView()
            {
                // Two paths. In Excel, a pivot source on the active sheet takes precedence: after
                // confirmation it is deleted, and the method returns whether or not the user
                // agreed. Otherwise the current selection is deleted object by object after one
                // confirmation.
                bool bPivotToDelete = false;
                ISVConnOffice2 svcOffice = new SVConnOfficeClass();

                if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                {
                    Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();
                    Worksheet activeSheet = (Worksheet)oExcel.ActiveWorkbook.ActiveSheet;

                    object[] SVObjs = null;

                    // The worksheet overload of GetPivotSourceTable fills SVObjs with the SV
                    // objects behind the pivot.
                    Microsoft.Office.Interop.Excel.PivotTable ptTable = Utility.GetPivotSourceTable(activeSheet, ref SVObjs); //TOC defined
                    if (ptTable != null)
                    {
                        bPivotToDelete = true;
                        // The first returned SV object is the one deleted by ID.
                        ISVObject obj = (ISVObject)SVObjs[0];
                        ISVObject2 svObj2 = (ISVObject2)obj;
                        if (CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_DELETE_ARE_YOU_SURE, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_DELETE, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Order matters: the Smart View object is removed by ID, then the
                            // pivot table is cleared and its filters removed, and finally the
                            // sheet's used range is deleted.
                            svcOffice.DeleteSVObject(obj.ID);
                            ptTable.ClearTable();
                            ptTable.ClearAllFilters();
                            activeSheet.UsedRange.Delete();
                        }
                        return;
                    }
                }

                // Non-pivot path: the selection read through this new connector decides what is
                // deleted.
                ISVObject[] theObjs = svcOffice.SelectedSVObjects;

                // With no selection, a warning says there is nothing to delete.
                if (theObjs == null && !bPivotToDelete)
                {
                    CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_NOTHING_TO_DELETE,
                           Resources.STR_PELMELIO_WARNING_CAPTION, MessageBoxButtons.OK);
                    return;
                }
                else if (theObjs == null)
                {
                    return;
                }

                // One Yes/No confirmation covers all selected objects.
                if (CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_DELETE_ARE_YOU_SURE,
                    Resources.STR_PELMELIO_TOC_ACTION_CAPTION_DELETE, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (ISVObject oSVObj in theObjs)
                    {
                        // Each object has its own try block, so a failure shows an error and the
                        // loop moves on to the next object.
                        try
                        {
                            (oSVObj as ISVObject2).Delete();
                            {
                                // After each deletion, the document contents are updated for the
                                // provider ID through the shared connector, when it implements
                                // ISVConnOffice4.
                                ISVConnOffice4 isVConnOffice4 = _svcOffice as ISVConnOffice4;
                                if (isVConnOffice4 != null)
                                {
                                    isVConnOffice4.UpdateDocumentContents("Oracle.SmartView.OBIEE.TelraLin");
                                }
                            }
                        
                            
                        }
                        catch (Exception)
                        {
                            CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_DELETING_VW,
                                Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK);
                        }
                    }
                }
            }

            /// <summary>
            /// Pastes the views copied onto the Clipboard into the document.
            /// </summary>
            internal void DoPasteView()
            {
                SVConnOfficeClass connector = new SVConnOfficeClass();
                // Clipboard.GetText returns an empty string when there is no text, and that text
                // fails the prefix test below.
                String text = Clipboard.GetText();

                try
                {
                    // Only text starting with the clipboard root tag is pasted; any other text
                    // leaves the try block without doing anything, but the finally block still
                    // runs.
                    if (text.StartsWith("<sawcl:clipboard"))
                    {
                        // Pasting needs an active service; without one, an information box ends
                        // the paste.
                        PELMELIOServiceManager activeSvsMgr = _Provider.GetActiveService();
                        if (activeSvsMgr == null)
                        {
                            CommonUtils.MessageBoxCultured.Show(Resources.STR_JBPS_NO_ACTIVE_CONNECTION, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        ArrayList viewCollection = new ArrayList();
                        // Rows start at 0 and grow with each view; columns start at 1 and only
                        // widen for Excel charts.
                        int layoutTableRows = 0;
                        int layoutTableCols = 1;

                        // create a colletion of views from the copied XMl
                        CreateViewCollection(text, activeSvsMgr, ref viewCollection, ref layoutTableRows, ref layoutTableCols);
                        // The layout manager receives the collection together with the final row
                        // and column totals.
                        RenderHelper.RenderViewCollectionUsingLayoutManager(viewCollection, layoutTableRows, layoutTableCols, true);
                    }
                }
                catch (PELMELIOException jbipse)
                {
                    // A PELMELIOException shows its ExceptionMessage() with a stop icon; any other
                    // exception shows its raw message.
                    CommonUtils.MessageBoxCultured.Show(jbipse.ExceptionMessage(),
                                            Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK,
                                            MessageBoxIcon.Stop);
                }
                catch (Exception ex) { CommonUtils.MessageBoxCultured.Show(ex.Message, Resources.STR_PELMELIO_ERROR_CAPTION); }
                finally
                {
                    //After the paste, show TOC and OBRibbon
                    ISVConnOffice4 svcOffice = _svcOffice as ISVConnOffice4;
                    // This runs even when nothing was pasted. If the document holds any objects
                    // for the provider ID, the ribbon and TOC are activated, and each returned
                    // object is passed to SafeComRelease.
                    if (svcOffice != null)
                    {
                        ISVObject[] svObjs = svcOffice.get_SVObjects(null, "Oracle.SmartView.OBIEE.TelraLin");
                        if (svObjs != null && svObjs.Length > 0)
                        {
                            Utility.ActivateOBIEERibbonAndTOC(true);

                            foreach (ISVObject obj in svObjs)
                            {
                                Utility.SafeComRelease(obj);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Assembles a collection of views from the XML.
            /// </summary>
            private void CreateViewCollection(string copiedXML, PELMELIOServiceManager activeSvsMgr, ref ArrayList viewCollection, ref int layoutTableRows, ref int layoutTableCols)
            {
                // get Metdata Object information
                oracle.bi.ui.cs.svs.common.MetadataObjRef oMetadataObjRef = activeSvsMgr.GetCopiedXMLMetadataObj(copiedXML);
                // Builds one entry per supported view: a two-element ArrayList of [view object,
                // payload]. The payload is null for a title, a string array for a table or pivot,
                // one XML string for a chart image, and an ArrayList for an Excel chart.
                // layoutTableRows and layoutTableCols are added to, never reset, so the caller's
                // starting values count.
                oracle.bi.ui.cs.svs.metadata.IReportDescriptor viewReport = (oracle.bi.ui.cs.svs.metadata.IReportDescriptor)oracle.bi.ui.cs.svs.metadata.MetadataDescriptor.create(oMetadataObjRef.ObjDefn);
                // The report definition is used only by the chart branches.
                oracle.bi.ui.cs.svs.metadata.ReportDefn reportDefn = activeSvsMgr.GetCopiedXMLReportDefnObj(copiedXML);

                List<String> viewNameList = new List<string>();


                List<oracle.bi.ui.cs.svs.metadata.IView> viewList = new List<oracle.bi.ui.cs.svs.metadata.IView>();
                // One view in the copied report means only that view is processed; otherwise every
                // view of the analysis is.
                if (viewReport.GetViews().Count == 1)
                {
                    // A view was selected to copy, so pass the IView
                    oracle.bi.ui.cs.svs.metadata.IView oSingleView = viewReport.GetViews()[0];
                    viewList.Add(oSingleView);
                    string selectedViewName = ((oracle.bi.ui.cs.svs.metadata.IViewDescriptor)oracle.bi.ui.cs.svs.metadata.MetadataDescriptor.create(oSingleView)).GetName();
                    viewNameList.Add(selectedViewName);
                }
                else
                {
                    // A whole ANalysis was copied, so pass 
                    //  all the saved views as they may
                    //  have filters, chart types, etc.
                    viewList = viewReport.GetViews();
                }

                // rows and cols receive GenerateChartXMLs's out values for each Excel chart; their
                // starting value of 1 is never added to the totals.
                int rows = 1;
                int cols = 1;
                // View types other than title, table, pivot, chart, funnel and gauge match no
                // branch and are skipped without adding layout rows.
                foreach (oracle.bi.ui.cs.svs.metadata.IView v1 in viewList)
                {
                    oracle.bi.ui.cs.svs.metadata.IViewDescriptor v1desc = (oracle.bi.ui.cs.svs.metadata.IViewDescriptor)oracle.bi.ui.cs.svs.metadata.MetadataDescriptor.create(v1);
                    string vwName = v1desc.GetName();
                    oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type? viewType = v1desc.GetMetadataType();

                    if (viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.TITLE_VIEW)
                    {
                        //TITLE Case
                        Common.QueryConnection qconnTitle = new Common.QueryConnection(activeSvsMgr);
                        qconnTitle.ImportSource = Common.ViewImportSource.CopyFromAnswers;
                        qconnTitle.DefnXML = copiedXML;
                        qconnTitle.ViewName = vwName;
                        // getViewType maps TITLE_VIEW to ViewType.Title.
                        qconnTitle.VwType = this.getViewType(viewType);
                        // Grab the datamodel for the rows/cols layout info
                        oracle.bi.ui.cs.svs.datamodel.DataModel viewDataModelTitle = null;
                        List<String> viewNameTitle = new List<string>();
                        viewNameTitle.Add(vwName);

                        // Data models are requested for this one view name. If the list is empty,
                        // the model stays null and the title is built with a null model.
                        oracle.bi.ui.cs.svs.datamodel.DataModelList viewDataModelListTitle = activeSvsMgr.GetDataModelList(oMetadataObjRef, viewNameTitle, Common.RenderFormat.Default);
                        if (viewDataModelListTitle.DmList.Count > 0)
                        {
                            viewDataModelTitle = PELMELIOServiceManager.SearchModel(viewDataModelListTitle, vwName);
                        }

                        BIPlusObjects.BITitleView titleObj = new BIPlusObjects.BITitleView(activeSvsMgr, qconnTitle,
                            (oracle.bi.ui.cs.svs.datamodel.TitleViewDataModel)viewDataModelTitle);
                        ArrayList viewDescr2 = new ArrayList();
                        viewDescr2.Add(titleObj);
                        viewDescr2.Add(null);
                        // A title carries a null payload and takes exactly one layout row.
                        viewCollection.Add(viewDescr2);

                        layoutTableRows++;
                    }
                    else if (viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.TABLE_VIEW /*D_TABLE*/
                             || viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.PIVOT_TABLE_VIEW /*D_PIVOT*/)
                    {
                        //TABLE Case
                        Common.QueryConnection qconn = new Common.QueryConnection(activeSvsMgr);
                        qconn.ImportSource = Common.ViewImportSource.CopyFromAnswers;
                        qconn.DefnXML = copiedXML;

                        // Pivot and plain tables share this branch and differ only in VwType.
                        if (viewType.Equals(oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.PIVOT_TABLE_VIEW /*D_PIVOT*/))
                        {
                            qconn.VwType = PELMELIO.Common.ViewType.Pivot;
                        }
                        else
                        {
                            qconn.VwType = PELMELIO.Common.ViewType.Table;
                        }

                        qconn.ViewName = vwName;

                        // Grab the datamodel for the rows/cols layout info
                        oracle.bi.ui.cs.svs.datamodel.DataModel viewDataModel = null;
                        List<String> viewName = new List<string>();
                        viewName.Add(vwName);

                        // The data model is searched by view name within the list returned for
                        // that single name.
                        oracle.bi.ui.cs.svs.datamodel.DataModelList viewDataModelList = activeSvsMgr.GetDataModelList(oMetadataObjRef, viewName, Common.RenderFormat.Default);
                        if (viewDataModelList.DmList.Count > 0)
                        {
                            viewDataModel = PELMELIOServiceManager.SearchModel(viewDataModelList, vwName);
                        }

                        BIPlusObjects.BITableView tabqc = new TableView(activeSvsMgr,
                            qconn);

                        String[] xmlStrings = null;
                        // Options come from the query's view structure; IsPPt is true for every
                        // host except Excel.
                        CubeWalkerHelperOption viewOption = new CubeWalkerHelperOption((Common.BITabularViewStructure)qconn.ViewStructure);
                        viewOption.IsPPt = !isExcel;

                        if (viewDataModel != null)
                        {
                            // XML is generated only when a data model was found for the view name.
                            xmlStrings = tabqc.GenerateXML(viewDataModel, viewOption);
                        }

                        ArrayList viewDescr = new ArrayList();
                        viewDescr.Add(tabqc);
                        viewDescr.Add(xmlStrings);
                        viewCollection.Add(viewDescr);

                        // Each generated XML string takes one layout row: a title (1 row) followed
                        // by a table producing 3 strings leaves layoutTableRows at 4.
                        layoutTableRows = layoutTableRows + xmlStrings.Length;
                    }
                    else if (viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_CHART_VIEW /*D_CHART*/
                             || viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_FUNNEL_VIEW /*D_FUNNEL*/
                             || viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_GAUGE_VIEW /*D_GAUGE*/)
                    {
                        Common.QueryConnection qconnChart = new Common.QueryConnection(activeSvsMgr);
                        qconnChart.ImportSource = Common.ViewImportSource.CopyFromAnswers;
                        qconnChart.DefnXML = copiedXML;
                        qconnChart.ViewName = vwName;

                        // The render format starts as ExcelChart. Funnels and gauges are forced to
                        // Image, while plain charts take whatever
                        // Utility.GetDefaultRenderTypeForChart picks from the chart descriptor.
                        RenderFormat rf = RenderFormat.ExcelChart;

                        //CHART Case
                        PELMELIO.Common.ViewType vwType = PELMELIO.Common.ViewType.Chart;
                        if (viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_FUNNEL_VIEW)
                        {
                            rf = RenderFormat.Image;
                            vwType = PELMELIO.Common.ViewType.Funnel;
                        }
                        else if (viewType == oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_GAUGE_VIEW)
                        {
                            rf = RenderFormat.Image;
                            vwType = PELMELIO.Common.ViewType.Gauge;
                        }
                        else
                        {
                            // make a ChartViewDescriptor
                            oracle.bi.ui.cs.svs.metadata.ChartViewDescriptor viewDescr = new oracle.bi.ui.cs.svs.metadata.ChartViewDescriptor((oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn)(oracle.bi.ui.cs.svs.metadata.chart.ChartViewDefn)v1);

                            rf = PELMELIO.Utils.Utility.GetDefaultRenderTypeForChart(viewDescr);
                            vwType = PELMELIO.Common.ViewType.Chart;
                        }
                        // Image charts: the image XML comes from the report definition alone, no
                        // data model is requested, and the entry counts as one layout row.
                        if (rf == RenderFormat.Image)
                        {
                            PELMELIO.BIPlusObjects.BIChartImage chtImage = new PELMELIO.BIPlusObjects.BIChartImage(activeSvsMgr,
                                copiedXML, vwName, vwType);
                            String chtImageXML = chtImage.GenerateChartImageXML(reportDefn);

                            ArrayList chtImageColl = new ArrayList();
                            chtImageColl.Add(chtImage);
                            chtImageColl.Add(chtImageXML);
                            viewCollection.Add(chtImageColl);
                            // add in each bar to the collection,no data has been fetched here
                            layoutTableRows = layoutTableRows + 1;
                        }
                        else	/*ExcelChart*/
                        {
                            // Excel charts need a data model. When none is found, or
                            // GenerateChartXMLs returns null, nothing is added to the collection
                            // or the layout.
                            qconnChart.VwType = vwType;

                            // Grab the datamodel for the rows/cols layout info
                            oracle.bi.ui.cs.svs.datamodel.DataModel viewDataModel = null;
                            List<String> viewName = new List<string>();
                            viewName.Add(vwName);

                            oracle.bi.ui.cs.svs.datamodel.DataModelList viewDataModelList = activeSvsMgr.GetDataModelList(oMetadataObjRef, viewName, Common.RenderFormat.Default);
                            if (viewDataModelList.DmList.Count > 0)
                            {
                                viewDataModel = PELMELIOServiceManager.SearchModel(viewDataModelList, vwName);
                            }

                            // The chart object is built from the query connection whose VwType was
                            // set just above.
                            PELMELIO.BIPlusObjects.BIChart oChart = new PELMELIO.BIPlusObjects.BIChart(activeSvsMgr, qconnChart);

                            if (viewDataModel != null)
                            {
                                ArrayList newChart = oChart.GenerateChartXMLs(viewDataModel, reportDefn, (ViewDefn)v1, out rows, out cols);

                                if (newChart != null)
                                {
                                    ArrayList chtColl = new ArrayList();
                                    chtColl.Add(oChart);
                                    chtColl.Add(newChart);
                                    viewCollection.Add(chtColl);

                                    // Rows add up while columns keep the widest chart: starting
                                    // from 2 rows and 1 column, a chart reporting 3 rows and 2
                                    // columns leaves 5 rows and 2 columns.
                                    layoutTableRows += rows;
                                    if (layoutTableCols < cols) layoutTableCols = cols;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Gets the specific view type from the view model metadata object type.
            /// </summary>
            /// <param name="viewType">View metadata type.</param>
            /// <returns>View Type.</returns>
            private PELMELIO.Common.ViewType getViewType(oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type? viewType)
            {
                // Maps the six view metadata types handled in this class to ViewType; null or any
                // other type gives ViewType.None.
                if (viewType != null)
                {
                    switch (viewType)
                    {
                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_CHART_VIEW /*D_CHART*/:
                            return PELMELIO.Common.ViewType.Chart;

                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.TABLE_VIEW /*D_TABLE*/:
                            return PELMELIO.Common.ViewType.Table;

                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.PIVOT_TABLE_VIEW /*D_PIVOT*/:
                            return PELMELIO.Common.ViewType.Pivot;

                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.TITLE_VIEW /*D_TITLE*/:
                            return PELMELIO.Common.ViewType.Title;

                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_FUNNEL_VIEW /*D_FUNNEL*/:
                            return PELMELIO.Common.ViewType.Funnel;
                        case oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.DVT_GAUGE_VIEW /*D_GAUGE*/:
                            return PELMELIO.Common.ViewType.Gauge;
                        default: return PELMELIO.Common.ViewType.None;
                    }
                }
                return PELMELIO.Common.ViewType.None;
            }

            /// <summary>
            /// Called  when a view is selected. This routine is meant for copying a view to the clipboard.
            /// </summary>
            internal void DoCopyView()
            {
                // Collects CustomData strings for the clipboard. In Excel with no selection, the
                // active worksheet's stored data for the provider ID is read instead. Other hosts
                // with no selection return without changing the clipboard.
                ArrayList copyClipObject = new ArrayList();
                SVConnOfficeClass connector = new SVConnOfficeClass();
                ISVConnOffice2 svcOffice = new SVConnOfficeClass();
                ISVObject[] theObjs = svcOffice.SelectedSVObjects;
                if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                {
                    if (theObjs == null || theObjs.Length == 0)
                    {
                        ISVConnOffice2 isvConnOffice2 = svcOffice;
                        Worksheet excelSheet = Utility.GetActiveWorkSheet(isvConnOffice2);
                        // StorageRead is called with false and the provider ID, and its result is
                        // added even if it is empty.
                        string customData = isvConnOffice2.StorageRead(excelSheet, false, "Oracle.SmartView.OBIEE.TelraLin");
                        copyClipObject.Add(customData);
                    }
                }
                else if (theObjs == null || theObjs.Length == 0)
                {
                    return;
                }
                //Get all views in the Copy Analysis
                if (theObjs != null)
                {
                    // Selected objects are appended in selection order. In Excel with no selection
                    // this loop adds nothing, so the sheet data is the only entry.
                    for (int theIndex = 0; theIndex < theObjs.Length; theIndex++)
                    {
                        ISVObject oSVObject = theObjs[theIndex];
                        copyClipObject.Add(oSVObject.CustomData);
                    }
                }

                //Copy to Clip Board. Add Root XML and the CDATA blocks.

                Clipboard.SetText(Utility.GenerateSmartViewCopyXML(copyClipObject));
            }

            #endregion
            #region Edit-mode methods

            /// <summary>
            /// Edits prompts of the selected view.
            /// </summary>
            internal void DoEditPrompts()
            {
                // Acts on exactly one selected object. With none selected in Excel, a sheet backed
                // by a pivot gets a notice that such views have no prompts, and every no-selection
                // case returns. Two or more selected objects return without a message.
                SVConnectorClass connector = new SVConnectorClass();
                ISVConnOffice2 svcOffice = new SVConnOfficeClass();
                ISVObject[] theObjects = svcOffice.SelectedSVObjects;
                Common.QueryConnection qcSelected;

                if (theObjects == null || theObjects.Length == 0)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();

                        Microsoft.Office.Interop.Excel.Worksheet activeSheet = (Microsoft.Office.Interop.Excel.Worksheet)oExcel.ActiveWorkbook.ActiveSheet;
                        //Retrieve SVObjects on the active worksheet.
                        object[] SVObjs = null;
                        if (Utility.GetPivotSourceTable(activeSheet, ref SVObjs) != null)
                            CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_EXCELPIVOT_NOPROMPTS,
                                 Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }
                    return;
                }

                if (theObjects.Length > 1)
                    return;

                // The selected object's CustomData is parsed for its connection context, which
                // picks the service manager passed to DoEditPrompt; the third argument is null.
                qcSelected = new QueryConnection(theObjects[0].CustomData);
                Utility.DoEditPrompt(_Provider.GetPELMELIOServiceManager(qcSelected.ConnectionContext, true), theObjects[0], null);
            }

            /// <summary>
            /// Shows the properties of the selected view.
            /// </summary>
            internal void ShowProperties()
            {
                // Unlike prompt editing, an empty selection in Excel falls back to the pivot
                // source's SV objects, copied into an ISVObject array.
                SVConnectorClass connector = new SVConnectorClass();
                ISVConnOffice2 svcOffice = new SVConnOfficeClass();
                ISVObject[] theObjects = svcOffice.SelectedSVObjects;
                Common.QueryConnection qcSelected;

                if (theObjects == null || theObjects.Length == 0)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();

                        Microsoft.Office.Interop.Excel.Worksheet activeSheet = (Microsoft.Office.Interop.Excel.Worksheet)oExcel.ActiveWorkbook.ActiveSheet;

                        //Retrieve SVObjects on the active worksheet.
                        object[] SVObjs = null;
                        Utility.GetPivotSourceTable(activeSheet, ref SVObjs);
                        if (SVObjs != null)
                        {
                            theObjects = new ISVObject[SVObjs.Length];
                            SVObjs.CopyTo(theObjects, 0);
                        }
                    }
                }

                // A warning is shown when nothing was found or more than one object is present;
                // otherwise the single object is used.
                if (theObjects == null || theObjects.Length > 1)
                {
                    CommonUtils.MessageBoxCultured.Show(Resources.STR_VIEW_PROPERTIES_WARN, Resources.STR_PELMELIO_INFORMATION_CAPTION);
                    return;
                }

                qcSelected = new QueryConnection(theObjects[0].CustomData);
                // The manager resolved from the object's own connection context is used both for
                // the view lookup and for the properties display.
                PELMELIOServiceManager oPELMELIOSvsMgr = _Provider.GetPELMELIOServiceManager(qcSelected.ConnectionContext, true);
                
                Utility.ShowViewProperties(oPELMELIOSvsMgr, theObjects[0], Utility.GetBIView(oPELMELIOSvsMgr, theObjects[0]));
            }

            /// <summary>
            /// Edits the POV parameters for the selected view.
            /// </summary>
            internal void DoEditPagePrompts()
            {
                // Same selection rules as DoEditPrompts: one object is required, Excel shows a
                // pivot notice when nothing is selected, and several objects return without a
                // message.
                SVConnectorClass connector = new SVConnectorClass();
                ISVConnOffice2 svcOffice = new SVConnOfficeClass();
                ISVObject[] theObjects = svcOffice.SelectedSVObjects;
                ISVObject svcObj;
                Common.QueryConnection qcSelected;

                if (theObjects == null || theObjects.Length == 0)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        Microsoft.Office.Interop.Excel._Application oExcel = (Microsoft.Office.Interop.Excel._Application)svcOffice.GetOfficeApplication();

                        Microsoft.Office.Interop.Excel.Worksheet activeSheet = (Microsoft.Office.Interop.Excel.Worksheet)oExcel.ActiveWorkbook.ActiveSheet;

                        //Retrieve SVObjects on the active worksheet.
                        object[] SVObjs = null;
                        if (Utility.GetPivotSourceTable(activeSheet, ref SVObjs) != null)
                            CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERROR_NOPAGE_EXCELPIVOT, Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    return;
                }

                if (theObjects.Length > 1)
                    return;

                svcObj = theObjects[0];
                // The single object's CustomData picks the service manager handed to
                // Utility.DoEditPagePrompt, with null as the third argument.
                qcSelected = new QueryConnection(svcObj.CustomData);
                Utility.DoEditPagePrompt(_Provider.GetPELMELIOServiceManager(qcSelected.ConnectionContext, true), svcObj, null);
            }
            #endregion
            #endregion

            #region Ribbon Labels,Tool tip
            #region Text Labels
            /// <summary>
            /// Returns label text for each ribbon element given its ID.
            /// </summary>
            /// <param name="id">Control identifier.</param>
            /// <returns>Corresponding label text.</returns>
            public override string GetLabel(string id)
            {
                // Labels for the tab, the groups and the plain buttons; split buttons and their
                // menu entries take their labels from GetSplitButton. The test group and test
                // button use a fixed "Test" string rather than a resource, and any other ID yields
                // an empty string.
                if (id == TAB_ID)
                    return Resources.STR_PELMELIO_RIBBON_NAME_TAG;
                else if (id == GROUP_Analysis)
                    return Resources.STR_PELMELIO_RIBBON_ANALYSIS;
                else if (id == GROUP_Edit)
                    return Resources.STR_PELMELIO_RIBBON_EDIT;
                else if (id == GROUP_Data)
                    return Resources.STR_PELMELIO_RIBBON_DATA;
                else if(id==GROUP_Mask)
                    return Resources.STR_PELMELIO_RIBBON_MASK;
                else if (id == GROUP_Test)
                    return "Test";
                else if (id == BUTTON_ZoomIn)
                    return Resources.STR_PELMELIO_RIBBON_ZOOMIN;
                else if (id == BUTTON_Refresh)
                    return Resources.STR_PELMELIO_RIBBON_REFRESH;

                else if (id == BUTTON_EditPage)
                    return Resources.STR_PELMELIO_RIBBON_POV;
                else if (id == BUTTON_EditPrompts)
                    return Resources.STR_PELMELIO_RIBBON_EDIT_PROMPTS;
                else if (id == BUTTON_ViewDesigner)
                    return Resources.STR_PELMELIO_RIBBON_DESIGN_VIEW;
                else if (id == BUTTON_PublishView)
                    return Resources.STR_PELMELIO_RIBBON_PUBLISH_VIEW;

                else if (id == BUTTON_CopyView)
                    return Resources.STR_PELMELIO_RIBBON_COPY_VIEW;
                else if (id == BUTTON_PasteView)
                    return Resources.STR_PELMELIO_RIBBON_PASTE_VIEW;
                else if (id == BUTTON_DeleteView)
                    return Resources.STR_PELMELIO_RIBBON_DELETE_VIEW;
                else if (id == BUTTON_MaskView)
                    return Resources.STR_PELMELIO_RIBBON_MASK_DATA;
                else if (id == BUTTON_Properties)
                    return Resources.STR_VIEW_PROPERTIES;
                else if (id == BUTTON_TestArea)
                    return "Test";
                else
                    return string.Empty;
            }

            /// <summary>
            /// Returns key tip for each ribbon element given its ID.
            /// </summary>
            /// <param name="id">Control identifier.</param>
            /// <returns>Corresponding key tip</returns>
            public override string GetKeyTip(string id)
            {
                // Only the properties button has a key tip.
                if (id == BUTTON_Properties)
                    return "P";
                else
                    return string.Empty;
            }

            /// <summary>
            /// Returns tool tip text for each ribbon element given its ID.
            /// </summary>
            /// <param name="id">Control identifier.</param>
            /// <returns>Corresponding tool tip text</returns>
            public override string GetSuperTip(string id)
            {
                #region Excel
                // Plain buttons have fixed tooltip resources, while mask and refresh-all tips
                // depend on the host. Anything unmatched, including a host with no branch of its
                // own, falls through to the base implementation.
                switch (id)
                {
                    case BUTTON_ZoomIn:
                        return Resources.STR_PELMELIO_RIBBON_ZOOMIN_TOOLTIP;
                    case BUTTON_Refresh:
                        return Resources.STR_PELMELIO_RIBBON_REFRESH_TOOLTIP;
                    case BUTTON_EditPage:
                        return Resources.STR_PELMELIO_RIBBON_POV_TOOLTIP;
                    case BUTTON_EditPrompts:
                        return Resources.STR_PELMELIO_RIBBON_EDIT_PROMPTS_TOOLTIP;
                    case BUTTON_CopyView:
                        return Resources.STR_PELMELIO_RIBBON_COPY_VIEW_TOOLTIP;
                    case BUTTON_PasteView:
                        return Resources.STR_PELMELIO_RIBBON_PASTE_VIEW_TOOLTIP;
                    case BUTTON_DeleteView:
                        return Resources.STR_PELMELIO_RIBBON_DELETE_VIEW_TOOLTIP;
                    case BUTTON_ViewDesigner:
                        return Resources.STR_PELMELIO_RIBBON_DESIGN_VIEW_TOOLTIP;
                    case BUTTON_PublishView:
                        return Resources.STR_PELMELIO_RIBBON_PUBLISH_VIEW_TOOLTIP;

                    case BUTTON_Properties:
                        return Resources.STR_VIEW_PROPERTIES_TIP;

                    // The sheet-level mask tip differs per host: worksheet, document or slide.
                    case BUTTON_MaskView:
                        if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                        {
                            return Resources.STR_PELMELIO_RIBBON_MASK_WORKSHEET_DATA_TOOLTIP;
                        }
                        else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word)
                        {
                            return Resources.STR_PELMELIO_RIBBON_MASK_DOCUMENT_DATA_TOOLTIP;
                        }
                        else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                        {
                            return Resources.STR_PELMELIO_RIBBON_MASK_SLIDE_DATA_TOOLTIP;
                        }
                        break;
                    case BUTTON_MaskDocumentView:
                        // Whole-document tips exist only for Excel and PowerPoint, the hosts that
                        // get split buttons.
                        if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                        {
                            return Resources.STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA_TOOLTIP;
                        }
                        else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                        {
                            return Resources.STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA_TOOLTIP;
                        }
                        break;
                    case BUTTON_RefreshAll:
                        if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                        {
                            return Resources.STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA_TOOLTIP;
                        }
                        else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                        {
                            return Resources.STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA_TOOLTIP;
                        }
                        break;
                    default:
                        break;
                }
                #endregion
                return base.GetSuperTip(id);
            }

            #endregion
            #endregion

            #region Ribbon State
            /// <summary>
            /// Delay ribbon tab activation to when the UI is accessible
            /// </summary>
            private void ActivateTab()
            {
                // Activates the tab by its localized label resource, not by TAB_ID; IsVisible
                // queues this instead of running it inside the ribbon callback.
                _svcOffice.ActivateRibbonTab(Resources.STR_PELMELIO_RIBBON_NAME_TAG);
            }

            /// <summary>
            /// Used only to run ActivateTab through BeginInvoke, which on the .NET Framework runs
            /// it on a thread-pool thread so the visibility callback returns first.
            /// </summary>
            private delegate void AsyncActivateCall();
            /// <summary>
            /// For the tab, returns _bTabVisible and, when the tab is visible and an activation is
            /// pending, queues ActivateTab. The test group and button are always hidden, and every
            /// other ID is visible.
            /// </summary>
            public override bool IsVisible(string id)
            {
                if (id == TAB_ID)
                {
                    if (_bTabVisible && _bActivateTab)
                    {
                        AsyncActivateCall asyncFocus = new AsyncActivateCall(ActivateTab);
                        asyncFocus.BeginInvoke(null, null);
                    }
                    return _bTabVisible;
                }
                if (id == BUTTON_TestArea || id == GROUP_Test)
                    return false;
                return true;
            }

            /// <summary>
            /// Every control is always enabled; the commands themselves check the selection and
            /// show messages when it does not fit.
            /// </summary>
            public override bool IsEnabled(string id)
            {
                return true;
            }

            public override bool IsLarge(string id)
            {
                // Copy, paste and delete are small controls, matching their 16-pixel images; all
                // others are large.
                if (id == BUTTON_CopyView ||
                    id == BUTTON_PasteView ||
                    id == BUTTON_DeleteView)
                {
                    return false;
                }
                return true;
            }
            #endregion

            #region Ribbon Images

            /// <summary>
            /// </summary>
            /// <param name="id"> Ribbon button id</param>
            /// <returns>stdole.IPictureDisp that can be returned to the ribbon UI</returns>
            /// <remarks>
            /// Boiler plate static resource code from the SVRC SDK
            /// </remarks>
            /// 
            public override stdole.IPictureDisp GetImage(string id)
            {
                // Images are chosen by ID, some per host. An ID with no image, or a host with no
                // matching branch (for example BUTTON_RefreshAll in Word), returns null.
                stdole.IPictureDisp pic = null;
                if (id == BUTTON_ZoomIn)
                {
                    return GetPictureFromResx(Resources.pelmelio_zoom_in_32);
                }
                else if (id == BUTTON_Refresh || id == BUTTON_Refresh_Split_Button_Main)
                {
                    // The split-button header shares the plain refresh image.
                    return GetPictureFromResx(Resources.pelmelio_refresh_32);
                }
                else if (id == BUTTON_EditPage)
                {
                    return GetPictureFromResx(Resources.pelmelio_pov_32);
                }
                else if (id == BUTTON_EditPrompts)
                {
                    return GetPictureFromResx(Resources.pelmelio_editprompts_32);
                }
                else if (id == BUTTON_CopyView)
                {
                    return GetPictureFromResx(Resources.pelmelio_copyview_16);
                }
                else if (id == BUTTON_PasteView)
                {
                    return GetPictureFromResx(Resources.pelmelio_pasteview_16);
                }
                else if (id == BUTTON_DeleteView)
                {
                    return GetPictureFromResx(Resources.pelmelio_deleteview_16);
                }
                else if (id == BUTTON_ViewDesigner)
                {
                    return GetPictureFromResx(Resources.pelmelio_view_designer_32);
                }
                else if (id == BUTTON_PublishView)
                {
                    return GetPictureFromResx(Resources.pelmelio_publish_32);
                }
                else if (id == BUTTON_Properties)
                {
                    return GetPictureFromResx(Resources.ReportLarge);
                }
                else if (id == BUTTON_RefreshAll)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        return GetPictureFromResx(Resources.refresh_all_workbooks);
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        return GetPictureFromResx(Resources.refresh_all_presentation);
                    }
                }

                else if (id == BUTTON_MaskView || id== BUTTON_Mask_Split_Button_Main)
                {
                    // The mask header shares the sheet-level mask image for each host.
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        return GetPictureFromResx(Resources.secured_excel_32);
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        return GetPictureFromResx(Resources.secured_powerpoint_32);
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word)
                    {
                        return GetPictureFromResx(Resources.secured_word_32);
                    }
                }
                else if (id == BUTTON_MaskDocumentView)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        return GetPictureFromResx(Resources.secured_excel_all_worksheets_32);
                    }
                    else if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Powerpoint)
                    {
                        return GetPictureFromResx(Resources.secured_powerpoint_all_slides_32);
                    }
                }
                else if (id == BUTTON_TestArea)
                {
                    return GetPictureFromResx(Resources.shuttleright_ena);
                }
                return pic;
            }
            #endregion
            #region Private API to insert views

            /// <summary>
            /// Inserts a TableView into the active worksheet given the QueryConnection.
            /// </summary>
            /// <param name="qc">Querry Connection for the defnxml specified .</param>
            /// <param name="viewDataModel">Datamodel created for the view</param>
            /// <param name="viewLoc">View Location information </param>
            /// <returns>ViewLocation information indicating the location where the view is inserted.</returns>
            private Utils.ViewLocation InsertView(Common.QueryConnection qc, oracle.bi.ui.cs.svs.datamodel.DataModel viewDataModel, PELMELIO.Utils.ViewLocation viewLoc)
            {
                // Builds and inserts one view at viewLoc according to qc.VwType and returns the
                // location the insert reports. Title views are always placed at top 1, left 1;
                // Table and Pivot views go through BITableView.Insert. Charts are built only when
                // a data model is given, and any other type returns viewLoc unchanged. Errors are
                // shown in a message box and yield null.
                try
                {
                    PELMELIO.Common.ViewType vwType = qc.VwType;
                    // The service manager is looked up from qc.ConnectionContext each time it is
                    // needed, and the report descriptor comes from the copied DefnXML.
                    oracle.bi.ui.cs.svs.common.MetadataObjRef oMetadataObjRef = _Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true).GetCopiedXMLMetadataObj(qc.DefnXML);
                    oracle.bi.ui.cs.svs.metadata.IReportDescriptor viewReport = (oracle.bi.ui.cs.svs.metadata.IReportDescriptor)oracle.bi.ui.cs.svs.metadata.MetadataDescriptor.create(oMetadataObjRef.ObjDefn);
                    oracle.bi.ui.cs.svs.metadata.IViewDescriptor viewDescriptor = viewReport.GetViewDescriptorByName(qc.ViewName);
                    PELMELIO.BIPlusObjects.BITableView bi;
                    switch (vwType)
                    {
                        case PELMELIO.Common.ViewType.Table:
                        case PELMELIO.Common.ViewType.Pivot:
                            bi = new PELMELIO.BIPlusObjects.BITableView(_Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc);

                            String dataInsertOptions = "[" + viewLoc.Top + "," + viewLoc.Left + "]";
                            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                            {
                                viewLoc = bi.Insert(viewLoc);
                                // In Excel, the active cell then moves to column 1 of
                                // qc.viewLocation.rangeEndRow, which is read after the insert.
                                Utility.setExcelActiveCell(qc.viewLocation.rangeEndRow, (int)1);
                            }
                            else viewLoc = bi.Insert(viewLoc);
                            break;
                        case PELMELIO.Common.ViewType.Title:
                            qc.VwType = PELMELIO.Common.ViewType.Title;
                            PELMELIO.BIPlusObjects.BITitleView ti = new PELMELIO.BIPlusObjects.BITitleView(_Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc, (oracle.bi.ui.cs.svs.datamodel.TitleViewDataModel)viewDataModel);
                            // The caller gets viewLoc back with Top and Left set to 1.
                            viewLoc.Left = 1;
                            viewLoc.Top = 1;
                            ti.Insert(viewLoc);
                            break;
                        case PELMELIO.Common.ViewType.Chart:
                            if (viewDataModel != null)
                            {
                                PELMELIO.BIPlusObjects.BIChart cart = new PELMELIO.BIPlusObjects.BIChart(_Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc.DefnXML, qc.ViewName);
                                cart.Location = viewLoc;
                                cart.PELMELIOQueryConnection.ImportSource = PELMELIO.Common.ViewImportSource.CopyFromAnswers;
                                cart.PELMELIOQueryConnection.DefnXML = qc.DefnXML;
                                cart.PELMELIOQueryConnection.ViewName = qc.ViewName;


                                // The matching ViewDefn is found by name; if no view matches,
                                // oViewDefn stays null and is passed on as null.
                                List<oracle.bi.ui.cs.svs.metadata.IView> oViewList = viewReport.GetViews();
                                ViewDefn oViewDefn = null;
                                foreach (oracle.bi.ui.cs.svs.metadata.IView aView in oViewList)
                                {
                                    if (((oracle.bi.ui.cs.svs.metadata.ViewDefn)aView).NameDescr.Name == qc.ViewName)
                                    {
                                        oViewDefn = (ViewDefn)aView;
                                        break;
                                    }
                                }

                                // Do the chart
                                ArrayList chtArray = cart.GenerateChartInfoXMLList(viewDataModel, oViewDefn, viewReport);

                                //Get Chart XMLs from active view. Try to mirror layout and guidelines.
                                oracle.bi.ui.cs.svs.datamodel.IDataModelDescriptor oIDataModelDescriptor = oracle.bi.ui.cs.svs.datamodel.DataModelDescriptor.create(viewDataModel);

                                CubeWalkerHelper helperObj = null;
                                // A cube walker helper is built only for cube data models; for any
                                // other model, null is passed to Utility.GenerateXML.
                                if (oIDataModelDescriptor is oracle.bi.ui.cs.svs.datamodel.CubeDataModelDescriptor)
                                {
                                    helperObj = new CubeWalkerHelper(_Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true),
                                        oMetadataObjRef, qc.ViewName, (oracle.bi.ui.cs.svs.datamodel.CubeDataModelDescriptor)oIDataModelDescriptor, PELMELIO.BIPlusObjects.BIChart.CHART_CUBEWALKDER_OPTION);
                                }

                                String[] chtXML = Utility.GenerateXML(viewDataModel, helperObj, false);
                                // BuildChart receives the chart info list and the generated XML
                                // strings, and its returned location becomes the result.
                                viewLoc = cart.BuildChart(chtArray, new List<string>(chtXML), viewLoc);
                            }
                            break;
                    }
                    return viewLoc;
                }
                catch (PELMELIOException jbipse)
                {
                    CommonUtils.MessageBoxCultured.Show(jbipse.ExceptionMessage(),
                           Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK,
                           MessageBoxIcon.Stop);
                }
                catch (System.Exception e)
                {
                    CommonUtils.MessageBoxCultured.Show(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
                }
                return null;
            }

            /// <summary>
            /// Inserts an image into the active worksheet given the QueryConnection.
            /// </summary>
            /// <param name="qc">Querry Connection for the defnxml specified .</param>
            /// <param name="viewLoc">View Location information </param>
            /// <returns>ViewLocation information indicating the location where the view is inserted.</returns>
            private Utils.ViewLocation InsertImage(string defnxml, string viewName, PELMELIO.Common.ViewType imageType, PELMELIO.Utils.ViewLocation viewLoc)
            {
                // Inserts a chart image through the provider's active service. The query
                // connection is marked CopyFromAnswers with the given definition, view name and
                // Image format, and Insert returns the new location.
                PELMELIO.BIPlusObjects.BIChartImage vw = new PELMELIO.BIPlusObjects.BIChartImage(_Provider.GetActiveService(), defnxml, viewName, imageType);
                vw.PELMELIOQueryConnection.ImportSource = ViewImportSource.CopyFromAnswers;
                vw.PELMELIOQueryConnection.DefnXML = defnxml;
                vw.PELMELIOQueryConnection.ViewName = viewName;
                vw.PELMELIOQueryConnection.RenderFormat = RenderFormat.Image;

                viewLoc = vw.Insert(viewLoc);

                return viewLoc;
            }
            #endregion

        }
    }
