/*
 * Lets the user pick a point of view (Scenario, Year, Period, Value) and a journal source (blank,
 * standard templates or recurring templates), filter the server's template list, and pass the
 * choice to CExtension._handler to create journals. The constructor talks to the server in a fixed
 * order. First, POV members fill the combo boxes. Next, template column info sets the initial
 * filters. Last, the template list is fetched with those filters into JournalTemplateList. That
 * field is the shared cache: the Apply and Reset buttons refresh it from the server, while the
 * radio-button handler and PopulateListView only redraw from it. CreateJournal_Shown checks
 * Standard, which triggers the first redraw. btnCreate_Click gathers the POV and the selected rows
 * through GetSelectedTemplatesInformation, then closes the form.
 */
using Journals;
using Journals.Properties;
using Journals.Utils;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace HFMJournalGUI
{
    public partial class CreateJournal : Form
    {
        #region Variables

        /// <summary>
        /// Column name map of Journal Templates
        /// </summary>
        private static Dictionary<String, ColumnInfo> ListTemplateColumnsNameMap = new Dictionary<String, ColumnInfo>();

        /// <summary>
        /// Journal Templates List
        /// </summary>
        private CTemplateList JournalTemplateList = new CTemplateList();

        //Declare a separate instance of ToolTip to be used for filters
        /// <summary>
        /// Tooltip instance
        /// </summary>
        private System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Associated control with TooltTip
        /// </summary>
        private System.Windows.Forms.Control ttAssociatedControl;

        #endregion Variables

        #region Initialize

        /// <summary>
        /// Create Journal GUI
        /// </summary>
        public CreateJournal()
        {
            // Holds each raw XML response in turn. The constructor sends three requests in a fixed
            // order, and each later step reads what the one before it produced.
            string strRes = string.Empty;
            // Filled by ParsePOVMemeberResponse and then read by PopulatePOVs to fill the four POV
            // combo boxes.
            DimensionList Dimensions = new DimensionList();

            //Initializing the components
            InitializeComponent();

            //Custom Initialization of the components
            CustomInitialization();

            //Check the language used is right to left compatible
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                // RightToLeftLayout only mirrors the form when RightToLeft is Yes, so both are set
                // together for right-to-left UI cultures.
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            //Register Tooltip popup
            tt.Popup += new PopupEventHandler(tt_Popup);

            // One StringBuilder carries every request the constructor sends, so it must be cleared
            // between requests or the next request XML would be appended to the previous one.
            StringBuilder ReqStream = new StringBuilder();
            XMLParser.CreateGetPOVMemberListRequest(ReqStream);
            strRes = HFMJournalReqRes.sendHttpRequest(ReqStream);

            XMLParser.ParsePOVMemeberResponse(strRes, "res_GetPOVMemberList", Dimensions);
            // PopulatePOVs throws on any dimension name other than Scenario, Year, Period or
            // Value, so an unexpected name aborts construction of the form here.
            PopulatePOVs(Dimensions);

            #region Populate Other Controls

            // Cleared because the POV request text is still in the builder.
            ReqStream.Clear();

            // Called before the balance-type list is rebuilt; the loop below reads
            // ConnectionUtils.BalanceTypesMap after this call.
            ConnectionUtils.GetJournalProperties(CExtension._providerJournals.GetSVConn2(string.Empty, true));

            // The designer's fixed items are replaced. Index 0 is always the 'All' entry, and
            // chlBalanceTypes_ItemCheck, PopulateFilters and GetFilterInformation all treat index
            // 0 that way and indices 1 onward as map display values, in the order the map's Values
            // enumerate.
            chlBalanceTypes.Items.Clear();
            chlBalanceTypes.Items.Add(Resources.STR_JOURNAL_TYPES_ALL);
            foreach (string strDisplay in ConnectionUtils.BalanceTypesMap.Values)
            {
                chlBalanceTypes.Items.Add(strDisplay);
            }

            #endregion Populate Other Controls

            // Second request: template column information, which also carries the filter values to
            // show at first.
            XMLParser.CreateListJournalTemplateInfoRequest(ReqStream);
            strRes = HFMJournalReqRes.sendHttpRequest(ReqStream);

            // On a failed response the constructor stops here. The filter controls keep whatever
            // they hold, no templates are loaded, and the Office theme call at the end is skipped.
            if (!XMLParser.ResponseOK(strRes))
            {
                return;
            }
            TemplateFilters FilterInformation;

            FilterInformation = new TemplateFilters();
            // Fills the column map and the initial filter values in one pass. Because
            // ListTemplateColumnsNameMap is static, it is the same dictionary for every
            // CreateJournal instance.
            XMLParser.ParseListJournalTemplateInfo(strRes, "res_listJournalTemplateInfo", ListTemplateColumnsNameMap, FilterInformation);
            ReqStream.Clear();
            // Writes those filter values into the text boxes and balance-type list, so
            // GetFilterInformation below can read them back.
            PopulateFilters(FilterInformation);

            //Get Default Filter Information
            FilterInformation = new TemplateFilters();
            // A fresh TemplateFilters is read back from the controls, so the first template
            // request uses what PopulateFilters just displayed, including any sub-items the
            // ItemCheck handler checked along with 'All'.
            GetFilterInformation(FilterInformation);

            // The third argument is false here; btnResetFilter_Click passes true for the same
            // request.
            XMLParser.CreateListJournalTemplatesRequest(ReqStream, FilterInformation, false);
            strRes = HFMJournalReqRes.sendHttpRequest(ReqStream);
            // Only a successful response replaces JournalTemplateList. The filter controls are
            // then rewritten from the FilterData it carries, falling back to
            // PopulateDefaultFilters when that is null.
            if (XMLParser.ResponseOK(strRes))
            {
                XMLParser.ParseListJournalTempatesResponse(strRes, "res_listJournalTemplates", JournalTemplateList);
                PopulateFilters(JournalTemplateList.FilterData);
            }

            //To update the UI items with the office theme
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }


        #endregion Initialize

        #region Methods

        /// <summary>
        /// Populate POVs Control
        /// </summary>
        /// <param name="Dimensions">Dimension List</param>
        internal void PopulatePOVs(DimensionList Dimensions)
        {
            // Each POV dimension is routed to its combo box by name. Its member list is then
            // rendered according to Dimensions.PovMemberIndent, and its SelectedMember becomes the
            // selection when it can be found.
            for (int i = 0; i < Dimensions.POVDimensionList.Length; i++)
            {
                //Initialize local combobox with null
                ComboBox cboTemp = null;

                //Assign local combo box to specific combobox
                switch (Dimensions.POVDimensionList[i].Name)
                {
                    case "Scenario":
                        cboTemp = cboScenario;
                        break;

                    case "Year":
                        cboTemp = cboYear;
                        break;

                    case "Period":
                        cboTemp = cboPeriod;
                        break;

                    case "Value":
                        cboTemp = cboValue;
                        break;

                    default:
                        // Any other dimension name throws, so dimensions later in the array are
                        // left unpopulated.
                        throw new Exception(Resources.STR_JOURNAL_ERR_INVALID_BACKGROUNDPOV);
                }

                if (cboTemp != null)
                {
                    StringBuilder sbder = new StringBuilder();
                    int intIndex = 0;
                    string strSelMember = Dimensions.POVDimensionList[i].SelectedMember;
                    // The indentation mode decides how hierarchy levels appear in the drop-down.
                    // The two indenting modes trim items when matching the selected member,
                    // because the padding is part of the item text.
                    switch (Dimensions.PovMemberIndent)
                    {
                        case CConstants.POVMemberIndentType.MEMBER_INDENT_COMPLETE_DISPLAY:
                            {
                                //Populating list of dimensions
                                for (int j = 0; j < Dimensions.POVDimensionList[i].MembersList.Count; j++)
                                {
                                    sbder.Clear();
                                    //Format entity value
                                    intIndex = Dimensions.POVDimensionList[i].MembersList[j].Level;
                                    // Four spaces per level: a member at Level 2 becomes eight
                                    // spaces plus its display name, and Level 0 gets no padding.
                                    for (int k = 0; k < intIndex; k++)
                                    {
                                        sbder.Append("    ");
                                    }
                                    cboTemp.Items.Add(sbder + Dimensions.POVDimensionList[i].MembersList[j].DispalyName);
                                }
                                //Select requested value in list
                                int k1;
                                // Linear search over the padded items, comparing each trimmed item
                                // with SelectedMember.
                                for (k1 = 0; k1 < cboTemp.Items.Count; k1++)
                                {
                                    if (cboTemp.Items[k1].ToString().Trim() == strSelMember)
                                    {
                                        break;
                                    }
                                }
                                // No match: continue moves straight on to the next dimension,
                                // leaving this combo box with no selection.
                                if (k1 == cboTemp.Items.Count)
                                {
                                    continue;
                                }
                                cboTemp.SelectedIndex = k1; 
                            }
                            break;
                        // At most one level of padding is ever added. The first member, and any
                        // member whose Level is not lower than the previous member's, get four
                        // spaces; a member that steps back up gets none. Levels 0, 1, 1, 0 render
                        // as indented, indented, indented, flush.
                        case CConstants.POVMemberIndentType.MEMBER_INDENT_PARTIAL:
                            {
                                for (int j = 0; j < Dimensions.POVDimensionList[i].MembersList.Count; j++)
                                {
                                    sbder.Clear();
                                    //Format entity value
                                    if (j == 0)
                                    {
                                        sbder.Append("    ");
                                    }
                                    //Member Object Not first element, checking for level
                                    else if (Dimensions.POVDimensionList[i].MembersList[j].Level >=
                                        Dimensions.POVDimensionList[i].MembersList[j - 1].Level)
                                    {
                                        sbder.Append("    ");
                                    }
                                    cboTemp.Items.Add(sbder + Dimensions.POVDimensionList[i].MembersList[j].DispalyName);
                                }
                                //Select requested value in list
                                int k1;
                                for (k1 = 0; k1 < cboTemp.Items.Count; k1++)
                                {
                                    if (cboTemp.Items[k1].ToString().Trim() == strSelMember)
                                    {
                                        break;
                                    }
                                }
                                // As in the complete-display branch, an unmatched SelectedMember
                                // skips to the next dimension without selecting anything.
                                if (k1 == cboTemp.Items.Count)
                                {
                                    continue;
                                }
                                cboTemp.SelectedIndex = k1; 
                            }
                            break;

                        // sbder is still empty here, so items are bare display names and
                        // SelectedItem is matched by plain string equality without trimming. A
                        // SelectedMember that is not in the list selects nothing.
                        case CConstants.POVMemberIndentType.MEMBER_INDENT_NONE:
                            {
                                for (int j = 0; j < Dimensions.POVDimensionList[i].MembersList.Count; j++)
                                {
                                    cboTemp.Items.Add(sbder + Dimensions.POVDimensionList[i].MembersList[j].DispalyName);
                                }
                                cboTemp.SelectedItem = Dimensions.POVDimensionList[i].SelectedMember;
                            }
                            break;
                    } 
                }
            }
        }

        /// <summary>
        /// Populate default filters
        /// </summary>
        private void PopulateDefaultFilters()
        {
            // Blank text filters plus 'All' checked. When checking index 0 changes its state,
            // chlBalanceTypes_ItemCheck applies the same state to every sub-item.
            txtEntity.Text = string.Empty;
            txtLabel.Text = string.Empty;
            txtGroup.Text = string.Empty;
            txtDescription.Text = string.Empty;

            chlBalanceTypes.SetItemCheckState(0, CheckState.Checked);
        }

        /// <summary>
        /// Populate filters control
        /// </summary>
        /// <param name="FilterData">Filter Information</param>
        private void PopulateFilters(TemplateFilters FilterData)
        {
            // A null FilterData shows the defaults instead.
            if (FilterData == null)
            {
                PopulateDefaultFilters();
                return;
            }

            // Null fields become empty strings, so the text boxes never receive null.
            txtEntity.Text = (FilterData.Entity == null) ? string.Empty : FilterData.Entity;
            txtLabel.Text = (FilterData.Label == null) ? string.Empty : FilterData.Label;
            txtGroup.Text = (FilterData.Group == null) ? string.Empty : FilterData.Group;
            txtDescription.Text = (FilterData.Description == null) ? string.Empty : FilterData.Description;

            // No balance types means no restriction, which is shown as 'All' checked.
            if (String.IsNullOrEmpty(FilterData.Balance_types))
            {
                chlBalanceTypes.SetItemCheckState(0, CheckState.Checked);
                return;
            }

            // If 'All' was checked, unchecking it makes chlBalanceTypes_ItemCheck uncheck every
            // sub-item, so only the codes listed below end up checked.
            chlBalanceTypes.SetItemCheckState(0, CheckState.Unchecked);

            // Codes are '|'-separated and are mapped to their display strings to find each item's
            // index. Checking the last remaining sub-item this way can also re-check 'All' through
            // the ItemCheck handler.
            foreach (string balanceType in FilterData.Balance_types.Trim().Split('|'))
            {
                chlBalanceTypes.SetItemCheckState(chlBalanceTypes.Items.IndexOf(ConnectionUtils.BalanceTypesMap[balanceType]), CheckState.Checked);
            }
        }

        /// <summary>
        /// Get filter information from Filters control
        /// </summary>
        /// <param name="FilterInformation"></param>
        private void GetFilterInformation(TemplateFilters FilterInformation)
        {
            // Text boxes are copied as typed, empty strings included; nothing is trimmed or
            // validated here.
            FilterInformation.Entity = txtEntity.Text;
            FilterInformation.Group = txtGroup.Text;
            FilterInformation.Label = txtLabel.Text;
            FilterInformation.Description = txtDescription.Text;

            List<string> BalanceTypesCode = new List<string>();

            // Starts at 1 to skip 'All'. Each checked sub-item's display text is mapped back to
            // its code by searching BalanceTypesMap for that value. The codes are then joined with
            // '|', the format PopulateFilters splits: two checked items with codes X and Y give
            // 'X|Y', and none checked gives an empty string.
            for (int intItemIndex = 1; intItemIndex < chlBalanceTypes.Items.Count; intItemIndex++)
            {
                if (chlBalanceTypes.GetItemCheckState(intItemIndex) == CheckState.Checked)
                {
                    BalanceTypesCode.Add(ConnectionUtils.BalanceTypesMap.FirstOrDefault(x => x.Value == chlBalanceTypes.Items[intItemIndex].ToString()).Key.ToString());
                }
            }
            FilterInformation.Balance_types = string.Join("|", BalanceTypesCode);
        }

        /// <summary>
        /// Populate ListView
        /// </summary>
        /// <param name="strTemplateType">Type of Template Standard/Recurring/Both</param>
        private void PopulateListView(string strTemplateType)
        {
            // BeginUpdate suspends redrawing while columns and rows are rebuilt. EndUpdate sits in
            // finally, so drawing resumes even if a map lookup throws.
            lvwJrnlTemplatesList.BeginUpdate();
            try
            {
                // Counts templates of every type; the type filter is applied per row below.
                int intNumofRows = JournalTemplateList.PropertyList.Count;
                // Clear removes columns as well as items, so headers are rebuilt on every call
                // from JournalTemplateList.Columns.
                lvwJrnlTemplatesList.Clear();
                // With no sorter, rows stay in PropertyList order.
                lvwJrnlTemplatesList.ListViewItemSorter = null;

                //Column title
                for (int i = 0; i < JournalTemplateList.Columns.Count; i++)
                {
                    //Not display the id and templateType
                    if (JournalTemplateList.Columns[i] == "id"
                        || JournalTemplateList.Columns[i] == "templateType")
                    {
                        continue;
                    }

                    // The column key is the server's column name, and the header text comes from
                    // GLOBAL_MAPS.ColumnHeadersMap with '&' removed. Width -2 sizes the column to
                    // its header, and image index -1 means no image.
                    lvwJrnlTemplatesList.Columns.Add(JournalTemplateList.Columns[i], ConnectionUtils.RemoveAmpFromString(GLOBAL_MAPS.ColumnHeadersMap[JournalTemplateList.Columns[i]]), -2, HorizontalAlignment.Left, -1);
                }

                //Check whether the rows contain the requested type
                if (JournalTemplateList.PropertyList.Count(x => x.Type == strTemplateType) == 0)
                {
                    // With no templates of the requested type, the user gets an information
                    // message and the list keeps its headers but shows no rows.
                    Errorlog.LogMessage(Resources.STR_JOURNAL_ERR_NO_TEMPLATES, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //Populate List View
                else
                {
                    for (int i = 0; i < intNumofRows; i++)
                    {
                        // Cells are built in Columns order, and only label, group, balanceType and
                        // desc yield a value, matching the headers added above when the only other
                        // columns are the skipped id and templateType. The balance type code is
                        // shown as its BalanceTypesMap display text.
                        if (JournalTemplateList.PropertyList[i].Type == strTemplateType)
                        {
                            List<string> lstItems = new List<string>();
                            ListViewItem newItem = null;
                            for (int intIndex = 0; intIndex < JournalTemplateList.Columns.Count; intIndex++)
                            {
                                switch (JournalTemplateList.Columns[intIndex])
                                {
                                    case "label":
                                        lstItems.Add(JournalTemplateList.PropertyList[i].Label);
                                        break;

                                    case "group":
                                        lstItems.Add(JournalTemplateList.PropertyList[i].Group);
                                        break;

                                    case "balanceType":
                                        lstItems.Add(ConnectionUtils.BalanceTypesMap[JournalTemplateList.PropertyList[i].BalanceType]);
                                        break;

                                    case "desc":
                                        lstItems.Add(JournalTemplateList.PropertyList[i].Description);
                                        break;
                                }
                            }
                            newItem = new ListViewItem(lstItems.ToArray());
                            // The template Id travels in Tag; GetSelectedTemplatesInformation
                            // reads it back from each selected item.
                            newItem.Tag = JournalTemplateList.PropertyList[i].Id;
                            lvwJrnlTemplatesList.Items.Add(newItem);
                        }
                    }
                }

                //size columns to fill
                if (lvwJrnlTemplatesList.Columns.Count > 0)
                {
                    // Width -2 on the last column stretches it to fill the remaining space; then
                    // every column is resized to its header text.
                    lvwJrnlTemplatesList.Columns[lvwJrnlTemplatesList.Columns.Count - 1].Width = -2;
                    //auto size for all columns
                    lvwJrnlTemplatesList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            finally
            {
                lvwJrnlTemplatesList.EndUpdate();
            }
        }

        /// <summary>
        /// Get selected POV, Templates information
        /// </summary>
        /// <param name="selectedTemplates">Selected POVs and Templates</param>
        private void GetSelectedTemplatesInformation(SelectedTemplatesInfo selectedTemplates)
        {
            //Extract information of POV from controls
            string strScenario = cboScenario.Text == null ? string.Empty : cboScenario.Text.Trim();
            // Trimming removes the indentation PopulatePOVs added, so each POV value is the bare
            // member name. A combo box with nothing selected yields an empty string.
            string strYear = cboYear.Text == null ? string.Empty : cboYear.Text.Trim();
            string strPeriod = cboPeriod.Text == null ? string.Empty : cboPeriod.Text.Trim();
            string strValue = cboValue.Text == null ? string.Empty : cboValue.Text.Trim();

            //Push all values to SelectedTemplatesInfo
            selectedTemplates.POVsNameValue.Add(new KeyValuePair<string, string>("Scenario", strScenario));
            // POV pairs are always added in the order Scenario, Year, Period, Value, and
            // btnCreate_Click keeps that order when it builds its Dim list.
            selectedTemplates.POVsNameValue.Add(new KeyValuePair<string, string>("Year", strYear));
            selectedTemplates.POVsNameValue.Add(new KeyValuePair<string, string>("Period", strPeriod));
            selectedTemplates.POVsNameValue.Add(new KeyValuePair<string, string>("Value", strValue));

            // A blank journal returns before templates are read, so TemplatesNameValue stays empty
            // and the type is 'blank'.
            if (rbtnBlankJournal.Checked)
            {
                selectedTemplates.Type = "blank";
                return;
            }
            else if (rbtnStandard.Checked)
            {
                selectedTemplates.Type = "standard";
            }
            else
            {
                // Anything that is neither blank nor standard is treated as recurring.
                selectedTemplates.Type = "recurring";
            }

            foreach (ListViewItem item in lvwJrnlTemplatesList.SelectedItems)
            {
                // Key is the template Id from Tag, and Value is the item's Text, its first visible
                // cell. With MultiSelect off for standard templates, that mode yields at most one
                // pair.
                selectedTemplates.TemplatesNameValue.Add(new KeyValuePair<string, string>(item.Tag.ToString(), item.Text));
            }
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Event handler for Checked ListBox - BalanceTypes
        /// </summary>
        /// <param name="sender">CheckedListBox</param>
        /// <param name="e"></param>
        private void chlBalanceTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Records whether the handler detached itself, so it is re-attached exactly once at
            // the end.
            bool isItemCheckEventNeeded = false;
            CheckedListBox chlAccountType = (CheckedListBox)sender;

            // ItemCheck fires before the new state is applied: e.NewValue is the pending state,
            // while GetItemChecked and CheckedItems still show the old one. The handler detaches
            // itself around each SetItemCheckState call it makes, so those changes do not re-enter
            // it.
            if (e.Index == 0)//item 0 is 'ALL'
            {
                chlAccountType.ItemCheck -= new ItemCheckEventHandler(chlBalanceTypes_ItemCheck);
                isItemCheckEventNeeded = true;
                // Checking or unchecking 'All' applies the same state to every sub-item.
                for (int i = 1; i < chlAccountType.Items.Count; i++)//check all subitems (ie all except item 0)
                {
                    chlAccountType.SetItemCheckState(i, e.NewValue);
                }
            }
            else if (e.NewValue == CheckState.Unchecked)//one of the subitems was unchecked
            {
                // Unchecking any sub-item while 'All' is checked clears 'All' as well; the other
                // sub-items keep their states.
                if (chlAccountType.GetItemChecked(0))//do not allow all sub items to be unchecked while the main item is checked
                {
                    chlAccountType.ItemCheck -= new ItemCheckEventHandler(chlBalanceTypes_ItemCheck);
                    isItemCheckEventNeeded = true;
                    chlAccountType.SetItemCheckState(0, CheckState.Unchecked);
                }
            }
            else if (e.NewValue == CheckState.Checked && chlAccountType.CheckedItems.Count == (chlAccountType.Items.Count) - 2)//all sub items are checked and 'All' unchecked ('-2' is because of 'ALL' and index beginning from 0), check 'All' 
            {
                // Reached when a sub-item is being checked and the already-checked count equals
                // Items.Count - 2. With 'All' and three sub-items (Items.Count 4), two already
                // checked plus this one means every sub-item is now checked, so 'All' is checked
                // too.
                chlAccountType.ItemCheck -= new ItemCheckEventHandler(chlBalanceTypes_ItemCheck);
                isItemCheckEventNeeded = true;
                chlAccountType.SetItemCheckState(0, CheckState.Checked);
            }

            if (isItemCheckEventNeeded)
            {
                // Restores the subscription removed above.
                chlAccountType.ItemCheck += new ItemCheckEventHandler(chlBalanceTypes_ItemCheck);
            }
        }

        /// <summary>
        /// Event handler to populate list view when user selects template type
        /// </summary>
        /// <param name="sender">Radio Button Object</param>
        /// <param name="e"></param>
        private void JournalTemplateSelectionChange(Object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being unchecked and the one being checked.
            // Only the checked one continues, so the switch does its work once per change.
            RadioButton optControl = (RadioButton)sender;
            //If checked check action
            if (!optControl.Checked)
            {
                return;
            }

            switch (optControl.Name)
            {
                // Blank journal: no template list or filters apply, so both are emptied and
                // disabled while the whole POV, Value included, stays editable.
                case "rbtnBlankJournal":
                    cboValue.Enabled = true;
                    lvwJrnlTemplatesList.Clear();
                    lvwJrnlTemplatesList.Enabled = false;
                    sctrTemplatesList.Panel2.Enabled = false;
                    break;

                // Standard and recurring both redraw from the cached JournalTemplateList without a
                // server request, then reset the filter controls to the FilterData of the last
                // response.
                case "rbtnStandard":
                    cboValue.Enabled = true;
                    sctrTemplatesList.Panel2.Enabled = true;
                    //Make Multiselect false because A Standard template cannot be selected with other standard templates
                    lvwJrnlTemplatesList.MultiSelect = false;
                    lvwJrnlTemplatesList.Enabled = true;
                    PopulateListView("standard");
                    PopulateFilters(JournalTemplateList.FilterData);
                    break;

                case "rbtnRecurring":
                    // Recurring disables the Value combo, but GetSelectedTemplatesInformation
                    // still reads its text.
                    cboValue.Enabled = false;
                    sctrTemplatesList.Panel2.Enabled = true;
                    //Make Multiselect true Because more than one recurring template can be selected
                    lvwJrnlTemplatesList.MultiSelect = true;
                    lvwJrnlTemplatesList.Enabled = true;
                    PopulateListView("recurring");
                    PopulateFilters(JournalTemplateList.FilterData);
                    break;
            }
        }

        /// <summary>
        /// Event handler to filter Journals on applying filters
        /// </summary>
        /// <param name="sender">Apply Filter Button</param>
        /// <param name="e"></param>
        private void tsbApplyFilters_Click(Object sender, EventArgs e)
        {
            string strRes = string.Empty;
            StringBuilder sbReq = new StringBuilder();

            // At least one balance type, 'All' included, must be checked before a request is sent.
            if (chlBalanceTypes.CheckedItems.Count == 0)
            {
                Errorlog.LogMessage(Resources.STR_JOURNAL_ERR_SELECT_ONE_BALANCE_TYPE, true);
                return;
            }

            TemplateFilters FilterInformation = new TemplateFilters();
            GetFilterInformation(FilterInformation);

            // Unlike btnResetFilter_Click, the third argument is false.
            XMLParser.CreateListJournalTemplatesRequest(sbReq, FilterInformation, false);
            strRes = HFMJournalReqRes.sendHttpRequest(sbReq);

            // On a failed response, the previous JournalTemplateList and the list view are left as
            // they were.
            if (!XMLParser.ResponseOK(strRes))
            {
                return;
            }

            // The parsed result replaces JournalTemplateList, which the radio-button handler also
            // redraws from later.
            XMLParser.ParseListJournalTempatesResponse(strRes, "res_listJournalTemplates", JournalTemplateList);

            if (rbtnRecurring.Checked)
            {
                PopulateListView("recurring");
            }
            else if (rbtnStandard.Checked)
            {
                PopulateListView("standard");
            }
            else
            {
                // With the blank option checked, the list is only cleared, though the templates
                // are still cached.
                lvwJrnlTemplatesList.Clear();
            }

            // The controls are rewritten from the response's FilterData, or set to defaults if it
            // is null.
            PopulateFilters(JournalTemplateList.FilterData);
        }

        /// <summary>
        /// Event handler to reset filter button
        /// </summary>
        /// <param name="sender">Reset Filter Button</param>
        /// <param name="e"></param>
        private void btnResetFilter_Click(Object sender, EventArgs e)
        {
            string strRes = string.Empty;
            StringBuilder sbReq = new StringBuilder();

            TemplateFilters FilterInformation = new TemplateFilters();
            // The current control values are still sent, along with true as the third argument.
            // The filters shown afterwards come from the response, not from the controls as they
            // were.
            GetFilterInformation(FilterInformation);

            XMLParser.CreateListJournalTemplatesRequest(sbReq, FilterInformation, true);
            strRes = HFMJournalReqRes.sendHttpRequest(sbReq);

            // No balance-type check precedes this request, unlike tsbApplyFilters_Click.
            if (!XMLParser.ResponseOK(strRes))
            {
                return;
            }

            XMLParser.ParseListJournalTempatesResponse(strRes, "res_listJournalTemplates", JournalTemplateList);

            if (rbtnRecurring.Checked)
            {
                PopulateListView("recurring");
            }
            else if (rbtnStandard.Checked)
            {
                PopulateListView("standard");
            }
            else
            {
                lvwJrnlTemplatesList.Clear();
            }

            PopulateFilters(JournalTemplateList.FilterData);
        }

        /// <summary>
        /// Start member selection dialog to select member name to search
        /// </summary>
        /// <param name="sender">Filter Entity Search Button</param>
        /// <param name="e"></param>
        private void tsbEntitySearch_Click(Object sender, EventArgs e)
        {
            //Variable Declarations.
            List<MSDimension> lstDim_Selected = new List<MSDimension>();
            // The current text is treated as ';'-separated entity names and offered to the member
            // selector as the initial Entity selection. Empty text gives an Entity dimension with
            // no members.
            string strText = txtEntity.Text;
            string[] arrstrSelectedEntities = strText.Split(';');
            MSDimension[] arrEntityDimSelected = null;

            //Create Initial Selected Dimensions Entity
            MSDimension dimEntity_temp = new MSDimensionClass();
            dimEntity_temp.Name = "Entity";
            List<MSMember> lstEntity_Selected = new List<MSMember>();
            if (!string.IsNullOrEmpty(strText))
            {
                MSMember member_temp;
                for (int intIndex = 0; intIndex < arrstrSelectedEntities.Length; intIndex++)
                {
                    member_temp = new MSMemberClass();
                    member_temp.Name = arrstrSelectedEntities[intIndex];
                    lstEntity_Selected.Add(member_temp);
                }
            }

            dimEntity_temp.Members = lstEntity_Selected.ToArray();
            lstDim_Selected.Add(dimEntity_temp);

            //Create SVConn for selection
            SVConnectorClass conn_temp = new SVConnectorClass();
            // The connection comes from the same provider call, with the same arguments, that the
            // constructor uses for the journal properties.
            ISVConnection2 connTemp = CExtension._providerJournals.GetSVConn2(string.Empty, true);

            ((ISVConnector2)conn_temp).GetMembersEx((SVConnection)connTemp,
                                   true,                // dialog interactivity flag
                                   true,                // member outline flag
                                   true,                // multi-select flag
                                   true,                // empty selection flag
                                   "Default",           // block name
                                   lstDim_Selected.ToArray(),     // dimension pre-selection
                                   ref arrEntityDimSelected);     // dimension selection result

            //Display result.
            if (arrEntityDimSelected != null)
            {
                // A null result leaves txtEntity untouched. Otherwise the text is rebuilt from
                // every returned member of every returned dimension, each followed by ';'.
                txtEntity.Text = string.Empty;
                foreach (MSDimension dimension_temp in arrEntityDimSelected)
                {
                    string strDim_temp = dimension_temp.Name;
                    foreach (MSMember member_temp in dimension_temp.Members)
                    {
                        txtEntity.Text += (member_temp.Name + ";");
                    }
                }

                // Drops the trailing ';': members A and B give 'A;B;', which ends up as 'A;B'. An
                // empty selection leaves the box empty.
                if (txtEntity.Text.Length > 0)
                {
                    txtEntity.Text = txtEntity.Text.Substring(0, txtEntity.Text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Event handler to close create journal Form
        /// </summary>
        /// <param name="sender">Cancel Button</param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also makes this the form's CancelButton with DialogResult Cancel, so
            // Escape reaches the same close.
            this.Close();
        }

        /// <summary>
        /// Event hnadler to create journals based on Template/POV Selection
        /// </summary>
        /// <param name="sender">Create Button</param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Standard and recurring need at least one selected row; the message leaves the form
            // open. btnCreate is the form's AcceptButton, so Enter goes through this check too.
            if (!rbtnBlankJournal.Checked && lvwJrnlTemplatesList.SelectedItems.Count == 0)
            {
                Errorlog.LogMessage(Resources.STR_JOURNAL_ERR_SELECT_ONE_JOURNAL_TEMPLATE, true);
                return;
            }

            //Get Selected POV Information
            SelectedTemplatesInfo selectedPOVTemplate = new SelectedTemplatesInfo();
            GetSelectedTemplatesInformation(selectedPOVTemplate);

            //Convert POVs to DIM data type
            List<Dim> DimensionList = new List<Dim>();
            // Each POV pair becomes a Dim, in the same Scenario, Year, Period, Value order.
            for (int intIndex = 0; intIndex < selectedPOVTemplate.POVsNameValue.Count(); intIndex++)
            {
                DimensionList.Add(new Dim(selectedPOVTemplate.POVsNameValue[intIndex].Key, selectedPOVTemplate.POVsNameValue[intIndex].Value));
            }

            //Convert Templates Id to string []
            int intIdCount = selectedPOVTemplate.TemplatesNameValue.Count();
            // Stays null when no template is selected, which is the blank-journal case; the loop
            // below then runs zero times.
            String[] strArrTemplateIds = null;
            if (intIdCount > 0)
            {
                strArrTemplateIds = new string[intIdCount];
            }

            for (int intIndex = 0; intIndex < intIdCount; intIndex++)
            {
                // Each entry is the pair's Value, the selected row's Text, not the Id kept in the
                // Key.
                strArrTemplateIds[intIndex] = selectedPOVTemplate.TemplatesNameValue[intIndex].Value;
            }

            // The form closes after the handler returns; if CreateJournalForSelectedTemplate
            // throws, Close is not reached.
            CExtension._handler.CreateJournalForSelectedTemplate(DimensionList, selectedPOVTemplate.Type, strArrTemplateIds);
            this.Close();
        }

        /// <summary>
        /// Event Handler to display tool tips on control containing filter information
        /// </summary>
        /// <param name="sender">TextBox control</param>
        /// <param name="e"></param>
        private void TextBox_MouseEnter_DisplayToolTip(object sender, EventArgs e)
        {
            // Entity has its own tip, while group, label and description share the wildcard tip.
            // Any other text box gets none.
            TextBox txtBox = (TextBox)sender;
            string toolTipMessage = string.Empty;

            switch (txtBox.Name)
            {
                case "txtEntity":
                    toolTipMessage = Resources.STR_JOURNAL_TOOLTIP_FILTERS_ENTITY;
                    break;
                case "txtGroup":
                case "txtLabel":
                case "txtDescription":
                    toolTipMessage = Resources.STR_JOURNAL_TOOLTIP_FILTERS_WILDCARD;
                    break;
                default:
                    toolTipMessage = string.Empty;
                    break;
            }

            if (!string.IsNullOrEmpty(toolTipMessage))
            {
                // The second Show call places the tip at the box's lower-left corner (0, box
                // height) and hides it after 3000 ms.
                tt.Show(toolTipMessage, (IWin32Window)txtBox, 0);
                // Add an explicit duration for the ToolTip
                tt.Show(toolTipMessage, (IWin32Window)txtBox, 0, txtBox.Height, 3000);
            }
        }

        /// <summary>
        /// Event Handler to hide tool tip when mouse leaves TextBox control
        /// </summary>
        /// <param name="sender">TextBox control</param>
        /// <param name="e"></param>
        private void TextBox_MouseLeave_HideToolTip(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            // Hides the filter tooltip for the box the mouse left; MouseDown does the same when
            // the box is clicked.
            tt.Hide(txtBox);
        }

        /// <summary>
        /// Event Handler to hide tool tip when mouse is pressed on a TextBox control
        /// </summary>
        /// <param name="sender">TextBox control</param>
        /// <param name="e"></param>
        private void TextBox_MouseDown_HideToolTip(object sender, MouseEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            tt.Hide(txtBox);
        }

        /// <summary>
        /// Event Handler to hide tool tip on create journal KeyDown,KeyPreview
        /// </summary>
        /// <param name="sender">Create Journal Form</param>
        /// <param name="e"></param>
        private void KeyDown_HideToolTip(object sender, KeyEventArgs e)
        {
            // ttAssociatedControl is set by tt_Popup, so it is null until a tip has popped up at
            // least once. KeyPreview is on, so the form sees keys before the focused control does.
            if (ttAssociatedControl != null)
            {
                if (!String.IsNullOrEmpty(tt.GetToolTip(ttAssociatedControl)))
                {
                    tt.Hide(ttAssociatedControl);
                }
            }
            //InvokeOperationOnAccelerator only if alt is pressed(and not shift or ctrl).
            if (e.Alt && !e.Shift && !e.Control)
            {
                // Alt alone, without Shift or Control, sends the key to accelerator handling for
                // the filter and entity-search tool strips, whose items CreateJournal_Load labels
                // with accelerators.
                ConnectionUtils.InvokeOperationOnAccelerator(new System.Collections.Generic.List<ToolStrip>{this.tlbFilters, this.tlsSearchEntity}, e.KeyCode);
            }
        }

        /// <summary>
        /// Event Handler to get Tooltip's associated control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tt_Popup(object sender, PopupEventArgs e)
        {
            // Records the last control a tip appeared for, so KeyDown_HideToolTip knows which one
            // to hide.
            ttAssociatedControl = e.AssociatedControl;
        }

        /// <summary>
        /// Event handler to set reource file strings on the controls of the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateJournal_Load(object sender, EventArgs e)
        {
            // Load replaces the designer's texts with resource strings, and '&' is removed from
            // the title.
            this.Text = ConnectionUtils.RemoveAmpFromString(Resources.STR_JOURNAL_CREATE_JOURNAL);
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;

            //POV
            tblpnlPOV.TabStop = true;
            // The two layout panels become tab stops and get accessible descriptions matching
            // their captions.
            tblpnlPOV.AccessibleDescription = Resources.STR_JOURNAL_CREATE_JOURNAL_POINT_OF_VIEW;
            //Template 
            pnlTemplate.TabStop = true;
            pnlTemplate.AccessibleDescription = Resources.STR_JOURNAL_CREATE_JOURNAL_TEMPLATE;

            lblPOV.Text = Resources.STR_JOURNAL_CREATE_JOURNAL_POINT_OF_VIEW;
            lblScenario.Text = Resources.STR_JOURNAL_SCENARIO;
            lblYear.Text = Resources.STR_JOURNAL_YEAR;
            lblPeriod.Text = Resources.STR_JOURNAL_PERIOD;
            lblValue.Text = Resources.STR_JOURNAL_VALUE;
            lblTemplate.Text = Resources.STR_JOURNAL_CREATE_JOURNAL_TEMPLATE;
            rbtnBlankJournal.Text = Resources.STR_JOURNAL_CREATE_JOURNAL_BLANK_JOURNAL;
            rbtnStandard.Text = Resources.STR_JOURNAL_CREATE_JOURNAL_STANDARD_TEMPLATES;
            rbtnRecurring.Text = Resources.STR_JOURNAL_CREATE_JOURNAL_RECURRING_TEMPLATES;
            lblFilters.Text = Resources.STR_JOURNAL_FILTERS;
            tsbApplyFilters.ToolTipText = Resources.STR_JOURNAL_CREATE_JOURNAL_TOOLTIP_APPLY_FILTERS;
            btnResetFilter.ToolTipText = Resources.STR_JOURNAL_CREATE_JOURNAL_TOOLTIP_RESET_FILTERS;
            lblEntity.Text = Resources.STR_JOURNAL_ENTITY;
            tsbEntitySearch.ToolTipText = Resources.STR_JOURNAL_MANAGE_TOOLTIP_ENTITY_SEARCH;
            lblGroup.Text = Resources.STR_JOURNAL_GROUP;
            lblLabel.Text = Resources.STR_JOURNAL_LABEL;
            lblDescription.Text = Resources.STR_JOURNAL_DESCRIPTION;
            lblBalanceTypes.Text = Resources.STR_JOURNAL_BALANCE_TYPES;
            btnCreate.Text = Resources.STR_JOURNAL_CREATE;
            btnCancel.Text = Resources.STR_JOURNAL_CANCEL;


            // Accelerators from GLOBAL_MAPS.AcceleratorMapForCreateJournal are appended to the two
            // tool strips' items, and KeyDown_HideToolTip dispatches Alt key presses to them.
            ConnectionUtils.AppendAcceleratorToToolStripControls(new System.Collections.Generic.List<ToolStrip>{this.tlbFilters, this.tlsSearchEntity}, GLOBAL_MAPS.AcceleratorMapForCreateJournal); 
        }

        /// <summary>
        /// Event handler to select the first radio button on show
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateJournal_Shown(object sender, EventArgs e)
        {
            // The designer checks no radio button. Checking Standard here raises CheckedChanged,
            // which fills the list view from the templates loaded in the constructor. Because this
            // runs in Shown, a no-templates message appears over a visible form.
            rbtnStandard.Checked = true;
        } 
        #endregion Events
    }
}
