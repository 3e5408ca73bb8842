/*
 * Windows Forms dialog that lists journals from the server for the Scenario, Year, Period and
 * Value picked in the POV combos, lets the user filter that list, show, hide and reorder its
 * columns, and run workflow actions on the selected rows. Every server exchange follows one
 * pattern: an XMLParser.Create... call fills a StringBuilder, HFMJournalReqRes.sendHttpRequest
 * returns the reply, and an XMLParser.Parse... call fills a shared object. The constructor must
 * run in order: POV members, journal properties and the filter lists, column definitions with the
 * saved filter, then the first journal list. Column state lives in three places that must stay in
 * step: AvailableColumns, the Columns drop-down menu (column items start at index 2, after Show
 * All and a separator), and the list view, whose column 0 holds the serial number. After each
 * re-query, PopulateListView rebuilds the rows, then clearTypesFilter and PopulateFilters show the
 * filter the server sent back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Journals;
using Journals.Utils;
using Oracle.SmartView.Interop.SVRC;
using SVUtilities;

namespace HFMJournalGUI
{
	/// <summary>
	/// The static fields below outlive any one instance of the form; CustomInitialization empties
	/// ColumnsNameMap, OrderedColumnsList, AvailableColumns and SavedFilterInformation at the start
	/// of each construction.
	/// </summary>
	public class Manage : Form
	{
		internal const int NoOfBackgroundPOVs = 4;

		/// <summary>
		/// csScenario, csPeriod, csYear and csValue hold the trimmed POV texts and are written only
		/// by btnEdit_Click, just before a journal is opened.
		/// </summary>
		public static string csScenario;

		public static string csPeriod;

		public static string csYear;

		public static string csValue;

		/// <summary>
		/// Filled by ParseJournalColumns in the constructor. Its OrderedVisibleCols string
		/// ('|'-separated column ids) sets the first column order, and the first list request uses
		/// it as the filter.
		/// </summary>
		public static Filters SavedFilterInformation = new Filters();

		/// <summary>
		/// Maps each column id to its ColumnInfo (value type and IsDynamic flag). The server's
		/// column list fills it, plus the three int keys SrNo, id and rowID that the constructor
		/// adds; those three are never offered as selectable columns.
		/// </summary>
		public static Dictionary<string, ColumnInfo> ColumnsNameMap = new Dictionary<string, ColumnInfo>();

		public static Dictionary<int, ColumnVisibilityInfo> OrderedColumnsList = new Dictionary<int, ColumnVisibilityInfo>();

		/// <summary>
		/// Ordered column ids with visibility flags. Their order is the display order after SrNo
		/// and matches the column menu items, so entry i is menu item i + 2. Hidden entries stay in
		/// the list and keep their place.
		/// </summary>
		public static List<ColumnVisibilityInfo> AvailableColumns = new List<ColumnVisibilityInfo>();

		internal static CachedJournalProperties PropertiesToBeSaved = new CachedJournalProperties();

		/// <summary>
		/// Set by btnEdit_Click to the properties of the row being opened; if no row in JournalList
		/// has the selected id, it keeps its previous value.
		/// </summary>
		internal static JournalProperties selectedJournalItemProperties = new JournalProperties();

		/// <summary>
		/// Created at the end of the constructor with SrNo as the sort column;
		/// lvwJournalList_ColumnClick changes its column and direction.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;

		/// <summary>
		/// The control the tooltip last appeared over, recorded by tt_Popup so that
		/// KeyDown_HideToolTip can hide the tip.
		/// </summary>
		private Control ttAssociatedControl;

		private IContainer components;

		private Label lblFilters;

		private Label lblEntity;

		private TextBox txtEntity;

		private ToolStrip tlbFilters;

		private ToolStripButton btnResetFilter;

		private ToolStripButton btnSaveFilter;

		private Label lblGroup;

		private TextBox txtGroup;

		private Label lblLabel;

		private TextBox txtLabel;

		private Label lblDescription;

		private TextBox txtDescription;

		private Label lblJournalTypes;

		private CheckedListBox chlJournalTypes;

		private Label lblBalanceTypes;

		private CheckedListBox chlBalanceTypes;

		private Label lblStatus;

		private CheckedListBox chlStatus;

		private ToolStrip tlbActionToolBar;

		private ToolStripDropDownButton cboViewColumns;

		private ToolStripMenuItem columnsToolStripMenuItem;

		private ToolStripMenuItem showAllToolStripMenuItem1;

		private ToolStripSeparator toolStripSeparator5;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripMenuItem manageColumnsToolStripMenuItem1;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripMenuItem reorderColumnsToolStripMenuItem1;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripDropDownButton cboNew;

		private ToolStripMenuItem journalToolStripMenuItem;

		private ToolStripMenuItem journalFromTemplateToolStripMenuItem;

		private ToolStripButton btnEdit;

		private ToolStripButton btnDelete;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton btnSubmit;

		private ToolStripButton btnUnsubmit;

		private ToolStripButton btnApprove;

		private ToolStripButton btnReject;

		private ToolStripButton btnPost;

		private ToolStripButton btnUnpost;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton btnRefresh;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripButton btnReports;

		private Label lblActions;

		private ListView lvwJournalList;

		private ComboBox cboValue;

		private Label lblValue;

		private ComboBox cboPeriod;

		private Label lblPeriod;

		private ComboBox cboYear;

		private Label lblYear;

		private ComboBox cboScenario;

		private Label lblScenario;

		private Label lblPOV;

		private ToolStrip tlsPOV;

		private ToolStripButton tbbShowHideFilter;

		private ToolStripSeparator toolStripSeparator8;

		private GroupBox grpFilters;

		private ToolStripButton toolStripButton1;

		private ToolStripButton btnClearFilter;

		private ToolStripButton tsbApplyFilters;

		private ToolStripButton tsbEntitySearch;

		private ToolStrip tstSearchEntity;

		private ToolStripButton tsbRefresh;

		private Button btnClose;

		private TableLayoutPanel pnlPOV;

		/// <summary>
		/// The latest journal list parsed from the server. Each list row's Tag holds its Id and
		/// RowId, and RowId is the key used to find that row's properties here.
		/// </summary>
		private CJournalList JournalList = new CJournalList();

		private ToolTip tt = new ToolTip();

		/// <summary>
		/// All server requests below run synchronously, before the form is shown.
		/// </summary>
		public Manage()
		{
			InitializeComponent();
			// Must run before the maps are refilled: without it, the ColumnsNameMap.Add calls for
			// SrNo, id and rowID would find their keys still present on a second construction and
			// throw.
			CustomInitialization();
			if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
			{
				base.RightToLeft = RightToLeft.Yes;
				base.RightToLeftLayout = true;
			}
			// Hides the New, Refresh and Reports toolbar items, the Reorder and Manage Columns
			// menu entries, and the separators next to them.
			HideControls();
			tt.Popup += tt_Popup;
			StringBuilder requestxml = new StringBuilder();
			DimensionList Dimensions = new DimensionList();
			requestxml.Clear();
			XMLParser.CreateGetPOVMemberListRequest(requestxml);
			// Asks the server for the POV dimensions and their members; PopulatePOVs then fills
			// the four combo boxes and selects each dimension's current member.
			XMLParser.ParsePOVMemeberResponse(HFMJournalReqRes.sendHttpRequest(requestxml), "res_GetPOVMemberList", Dimensions);
			PopulatePOVs(Dimensions);
			requestxml.Clear();
			// Runs before PopulateTypesItemsInUI, which builds the three filter lists from the
			// ConnectionUtils maps.
			ConnectionUtils.GetJournalProperties(CExtension._providerJournals.GetSVConn2());
			PopulateTypesItemsInUI();
			requestxml.Clear();
			XMLParser.CreateJournalColumnsRequest(requestxml);
			// Parses the server's column definitions into ColumnsNameMap and the saved filter into
			// SavedFilterInformation.
			XMLParser.ParseJournalColumns(HFMJournalReqRes.sendHttpRequest(requestxml), "res_ListJournalInfo", ColumnsNameMap, SavedFilterInformation);
			requestxml.Clear();
			// These entries let GetColumnTagFromText return typeof(int) for the serial number, id
			// and row id. GetAvailableCols and PopulateListView skip these three keys when they
			// build selectable columns.
			ColumnsNameMap.Add("SrNo", new ColumnInfo(typeof(int)));
			ColumnsNameMap.Add("id", new ColumnInfo(typeof(int)));
			ColumnsNameMap.Add("rowID", new ColumnInfo(typeof(int)));
			// With a saved column order, AvailableColumns is built from it here. With none,
			// AvailableColumns stays empty and PopulateListView builds it from the columns named
			// in the list response.
			if (!string.IsNullOrEmpty(SavedFilterInformation.OrderedVisibleCols))
			{
				GetAvailableCols(AvailableColumns, ColumnsNameMap, SavedFilterInformation.OrderedVisibleCols);
			}
			// Shows the saved filter; PopulateFilters is called again below with the filter that
			// comes back in the list response.
			PopulateFilters(SavedFilterInformation);
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			// The combo text is trimmed because PopulatePOVs adds leading spaces to member names
			// to show hierarchy.
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			// The request names only dynamic columns that are marked visible; static columns are
			// not passed.
			List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (curColumnInfo.Value.IsDynamic)
				{
					ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
					if (dynamicCol != null && dynamicCol.IsVisible)
					{
						DynamicColsVisibilityInfo.Add(dynamicCol);
					}
				}
			}
			// The first list is requested with SavedFilterInformation as its filter.
			XMLParser.CreateListJournalsRequest(requestxml, Scenario, Year, Period, Value, SavedFilterInformation, DynamicColsVisibilityInfo);
			XMLParser.ParseListJournalResponse(HFMJournalReqRes.sendHttpRequest(requestxml), "res_ListJournal", JournalList);
			// Read before PopulateListView runs. An empty AvailableColumns means PopulateListView
			// builds the column list and the menu items itself, so the loop below must not add
			// them a second time.
			bool menuBuiltByList = AvailableColumns.Count == 0;
			PopulateListView(JournalList);
			PopulateFilters(JournalList.FilterData);
			// Adds one check item per AvailableColumns entry at index i + 2, after Show All and
			// its separator; checked means visible. Example: three columns go to menu indices 2, 3
			// and 4, ahead of the second separator and the Manage Columns item.
			for (int i = 0; !menuBuiltByList && i < AvailableColumns.Count; i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Name = AvailableColumns[i].Id;
				item.Text = GLOBAL_MAPS.ColumnHeadersMap[AvailableColumns[i].Id];
				if (AvailableColumns[i].IsVisible)
				{
					item.Checked = true;
					item.CheckState = CheckState.Checked;
				}
				else
				{
					item.Checked = false;
					item.CheckState = CheckState.Unchecked;
				}
				// CheckOnClick flips the check before Click fires, so the handlers read the new
				// state from CheckState.
				item.CheckOnClick = true;
				item.Size = new Size(177, 22);
				item.Click += columnsMenuItem_Click;
				columnsToolStripMenuItem.DropDownItems.Insert(i + 2, item);
			}
			// The sorter is created only now, so the PopulateListView call above reattached a null
			// sorter and the first list keeps the server's row order.
			lvwColumnSorter = new ListViewColumnSorter("SrNo");
			lvwJournalList.ListViewItemSorter = lvwColumnSorter;
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
		}

		/// <summary>
		/// Replaces the designer's fixed entries in the three filter lists. Item 0 is the All entry
		/// and the rest are the display texts of the matching ConnectionUtils map, in the map's
		/// enumeration order. The ItemCheck handlers and GetFilterInformation depend on All being
		/// at index 0.
		/// </summary>
		private void PopulateTypesItemsInUI()
		{
			chlBalanceTypes.Items.Clear();
			chlJournalTypes.Items.Clear();
			chlStatus.Items.Clear();
			chlBalanceTypes.Items.Add(Journals.Properties.Resources.STR_JOURNAL_TYPES_ALL);
			foreach (string balanceType in ConnectionUtils.BalanceTypesMap.Values)
			{
				chlBalanceTypes.Items.Add(balanceType);
			}
			chlJournalTypes.Items.Add(Journals.Properties.Resources.STR_JOURNAL_TYPES_ALL);
			foreach (string journalType in ConnectionUtils.JournalTypesMap.Values)
			{
				chlJournalTypes.Items.Add(journalType);
			}
			chlStatus.Items.Add(Journals.Properties.Resources.STR_JOURNAL_TYPES_ALL);
			foreach (string status in ConnectionUtils.StatusMap.Values)
			{
				chlStatus.Items.Add(status);
			}
		}

		/// <summary>
		/// Builds the column order from the saved string. Ids found in ColumnsNameMap come first,
		/// visible, in saved order; every other key except SrNo, id and rowID follows, hidden, in
		/// dictionary order; unknown saved ids are dropped. Example: 'status|label|old' with keys
		/// label, status and group gives [status visible, label visible, group hidden]. The string
		/// has the format GetFilterInformation writes when isColsInfoRequired is set.
		/// </summary>
		private void GetAvailableCols(List<ColumnVisibilityInfo> AvailableColumns, Dictionary<string, ColumnInfo> ColumnsNameMap, string OrderedVisibleCols)
		{
			char[] seperator = new char[1] { '|' };
			string[] columns = OrderedVisibleCols.Split(seperator);
			string[] array = columns;
			foreach (string column in array)
			{
				if (ColumnsNameMap.ContainsKey(column))
				{
					AvailableColumns.Add(new ColumnVisibilityInfo(column, isVisible: true));
				}
			}
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (!(curColumnInfo.Key == "id") && !(curColumnInfo.Key == "SrNo") && !(curColumnInfo.Key == "rowID") && AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key) == null)
				{
					AvailableColumns.Add(new ColumnVisibilityInfo(curColumnInfo.Key, isVisible: false));
				}
			}
		}

		private void HideControls()
		{
			cboNew.Visible = false;
			btnRefresh.Visible = false;
			btnReports.Visible = false;
			toolStripSeparator3.Visible = false;
			toolStripSeparator7.Visible = false;
			toolStripSeparator4.Visible = false;
			reorderColumnsToolStripMenuItem1.Visible = false;
			toolStripSeparator6.Visible = false;
			manageColumnsToolStripMenuItem1.Visible = false;
		}

		/// <summary>
		/// Fills each POV combo from one dimension of the response; a dimension name other than
		/// Scenario, Year, Period or Value throws. The indent mode decides the leading spaces. The
		/// member to select is found by comparing trimmed item text with SelectedMember, so
		/// indentation does not prevent a match.
		/// </summary>
		private void PopulatePOVs(DimensionList Dimensions)
		{
			for (int curDIMIndex = 0; curDIMIndex < Dimensions.POVDimensionList.Length; curDIMIndex++)
			{
				ComboBox combo = null;
				switch (Dimensions.POVDimensionList[curDIMIndex].Name)
				{
				case "Scenario":
					combo = cboScenario;
					break;
				case "Year":
					combo = cboYear;
					break;
				case "Period":
					combo = cboPeriod;
					break;
				case "Value":
					combo = cboValue;
					break;
				default:
					throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_BACKGROUNDPOV);
				}
				if (combo == null)
				{
					continue;
				}
				StringBuilder memberStr = new StringBuilder();
				int memberLevel = 0;
				string selectedMember = Dimensions.POVDimensionList[curDIMIndex].SelectedMember;
				switch ((byte)Dimensions.PovMemberIndent)
				{
				// Complete display mode: four spaces per Level, so a member at Level 2 is shown as
				// eight spaces followed by its name.
				case CConstants.POVMemberIndentType.MEMBER_INDENT_COMPLETE_DISPLAY:
				{
					for (int cur = 0; cur < Dimensions.POVDimensionList[curDIMIndex].MembersList.Count; cur++)
					{
						memberStr.Clear();
						memberLevel = Dimensions.POVDimensionList[curDIMIndex].MembersList[cur].Level;
						for (int count = 0; count < memberLevel; count++)
						{
							memberStr.Append("    ");
						}
						combo.Items.Add(memberStr?.ToString() + Dimensions.POVDimensionList[curDIMIndex].MembersList[cur].DispalyName);
					}
					int counter = 0;
					while (counter < combo.Items.Count && combo.Items[counter].ToString().Trim() != selectedMember)
					{
						counter++;
					}
					// When no item matches, nothing is selected in the freshly filled combo.
					if (counter != combo.Items.Count)
					{
						combo.SelectedIndex = counter;
					}
					break;
				}
				// Partial mode: only the first member, and each member whose Level is not below
				// the previous member's, get four spaces. Levels 0, 1, 1, 0 give indented,
				// indented, indented, flush.
				case CConstants.POVMemberIndentType.MEMBER_INDENT_PARTIAL:
					for (int i = 0; i < Dimensions.POVDimensionList[curDIMIndex].MembersList.Count; i++)
					{
						memberStr.Clear();
						if (i == 0)
						{
							memberStr.Append("    ");
						}
						else if (Dimensions.POVDimensionList[curDIMIndex].MembersList[i].Level >= Dimensions.POVDimensionList[curDIMIndex].MembersList[i - 1].Level)
						{
							memberStr.Append("    ");
						}
						combo.Items.Add(memberStr?.ToString() + Dimensions.POVDimensionList[curDIMIndex].MembersList[i].DispalyName);
					}
					int indice = 0;
					while (indice < combo.Items.Count && combo.Items[indice].ToString().Trim() != selectedMember)
					{
						indice++;
					}
					if (indice != combo.Items.Count)
					{
						combo.SelectedIndex = indice;
					}
					break;
				// Any other mode: names are added without indentation and SelectedItem is set by
				// exact match with SelectedMember; if nothing matches, nothing is selected.
				default:
				{
					for (int j = 0; j < Dimensions.POVDimensionList[curDIMIndex].MembersList.Count; j++)
					{
						combo.Items.Add(memberStr?.ToString() + Dimensions.POVDimensionList[curDIMIndex].MembersList[j].DispalyName);
					}
					combo.SelectedItem = Dimensions.POVDimensionList[curDIMIndex].SelectedMember;
					break;
				}
				}
			}
		}

		/// <summary>
		/// Rebuilds the list view from JournalList: the SrNo column, then one column for each
		/// AvailableColumns entry in order, then the rows. Hidden columns are added and later
		/// removed together with their cells, so cell positions line up with the full column list
		/// while rows are built. BeginUpdate and EndUpdate sit in try/finally, so painting resumes
		/// even if a lookup throws.
		/// </summary>
		private void PopulateListView(CJournalList JournalList)
		{
			lvwJournalList.BeginUpdate();
			try
			{
				int rows = JournalList.PropertyList.Count;
				// Works as a flag: 1 when AvailableColumns is empty. In that case a column's
				// visibility comes from whether the response's Columns list names it.
				int visibleCols = ((AvailableColumns.Count == 0) ? 1 : 0);
				lvwJournalList.Clear();
				// The sorter is detached so that rows are not sorted while they are added; it is
				// reattached after every row exists.
				lvwJournalList.ListViewItemSorter = null;
				if (visibleCols != 0)
				{
					foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
					{
						if (!(curColumnInfo.Key == "id") && !(curColumnInfo.Key == "SrNo") && !(curColumnInfo.Key == "rowID"))
						{
							if (JournalList.Columns.Contains(curColumnInfo.Key))
							{
								AvailableColumns.Add(new ColumnVisibilityInfo(curColumnInfo.Key, isVisible: true));
							}
							else
							{
								AvailableColumns.Add(new ColumnVisibilityInfo(curColumnInfo.Key, isVisible: false));
							}
						}
					}
					// Removes the earlier column items, which sit between index 2 and the last two
					// items (separator and Manage Columns). With N column items the menu holds N +
					// 4 items, j runs from N down to 1, and indices N + 1 down to 2 are removed;
					// with no column items, j starts at 0 and nothing is removed.
					for (int j = columnsToolStripMenuItem.DropDownItems.Count - 2 - 2; j != 0; j--)
					{
						columnsToolStripMenuItem.DropDownItems.RemoveAt(j + 2 - 1);
					}
					for (int i = 0; i < AvailableColumns.Count; i++)
					{
						ToolStripMenuItem item = new ToolStripMenuItem();
						item.Name = AvailableColumns[i].Id;
						item.Text = GLOBAL_MAPS.ColumnHeadersMap[AvailableColumns[i].Id];
						if (AvailableColumns[i].IsVisible)
						{
							item.Checked = true;
							item.CheckState = CheckState.Checked;
						}
						else
						{
							item.Checked = false;
							item.CheckState = CheckState.Unchecked;
						}
						item.CheckOnClick = true;
						item.Size = new Size(177, 22);
						item.Click += columnsMenuItem_Click;
						columnsToolStripMenuItem.DropDownItems.Insert(i + 2, item);
					}
				}
				// Column 0 is the 1-based serial number; a width of -2 sizes a column to its
				// header text.
				lvwJournalList.Columns.Add("SrNo", Journals.Properties.Resources.STR_JOURNAL_MANAGE_COLUMNS_SR_NO, -2, HorizontalAlignment.Left, -1);
				// Every AvailableColumns entry gets a column here, visible or not. Its id is also
				// the column key that RemoveSingleColumWithContents finds with IndexOfKey. The
				// header text goes through RemoveAmpFromString, while the menu item keeps the raw
				// ColumnHeadersMap text.
				for (int k = 0; k < AvailableColumns.Count; k++)
				{
					lvwJournalList.Columns.Add(AvailableColumns[k].Id, ConnectionUtils.RemoveAmpFromString(GLOBAL_MAPS.ColumnHeadersMap[AvailableColumns[k].Id]), -2, HorizontalAlignment.Left, -1);
				}
				for (int curIndex = 0; curIndex < rows; curIndex++)
				{
					// The first cell is the row's 1-based position in the response. The Tag keeps
					// the journal Id and RowId so that actions and column inserts can find the
					// row's data after sorting.
					ListViewItem item2 = new ListViewItem((curIndex + 1).ToString());
					item2.Tag = new IDs(JournalList.PropertyList[curIndex].Id, JournalList.PropertyList[curIndex].RowId);
					lvwJournalList.Items.Add(item2);
					for (int curCol = 0; curCol < AvailableColumns.Count; curCol++)
					{
						// Cells are added in AvailableColumns order, one for each matched id.
						// Status, type and balance type codes become display text through the
						// ConnectionUtils maps, so a code missing from its map throws
						// KeyNotFoundException. Cells line up with their headers only while every
						// id in AvailableColumns has a case here.
						switch (AvailableColumns[curCol].Id)
						{
						case "label":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].Label));
							break;
						case "status":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, ConnectionUtils.StatusMap[JournalList.PropertyList[curIndex].Status]));
							break;
						case "short_description":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].ShortDescription));
							break;
						case "group":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].Group));
							break;
						case "type":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, ConnectionUtils.JournalTypesMap[JournalList.PropertyList[curIndex].Type]));
							break;
						case "balanceType":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, ConnectionUtils.BalanceTypesMap[JournalList.PropertyList[curIndex].BalanceType]));
							break;
						case "entity":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].Entity));
							break;
						case "secClass":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].SecurityClass));
							break;
						case "desc":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].Description));
							break;
						case "parent":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].Parent));
							break;
						case "createdBy":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].CreatedBy));
							break;
						case "createdOn":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].DateCreated));
							break;
						case "postBy":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].PostedBy));
							break;
						case "postOn":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].DatePosted));
							break;
						case "approvedBy":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].ApprovedBy));
							break;
						case "approvedOn":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].DateApproved));
							break;
						case "submittedBy":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].SubmittedBy));
							break;
						case "submittedOn":
							lvwJournalList.Items[curIndex].SubItems.Add(new ListViewItem.ListViewSubItem(item2, JournalList.PropertyList[curIndex].SubmittedOn));
							break;
						}
					}
				}
				lvwJournalList.ListViewItemSorter = lvwColumnSorter;
				// Hidden columns are removed only now, when every row has one cell per column, so
				// the same index removes a header and its cells.
				for (int l = 0; l < AvailableColumns.Count; l++)
				{
					if (!AvailableColumns[l].IsVisible)
					{
						RemoveSingleColumWithContents(AvailableColumns[l].Id);
					}
				}
				// The last column, set to -2, takes the remaining width before the headers are
				// auto-sized.
				lvwJournalList.Columns[lvwJournalList.Columns.Count - 1].Width = -2;
				lvwJournalList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
			finally
			{
				lvwJournalList.EndUpdate();
			}
		}

		/// <summary>
		/// Empties the text filters and checks All in each list; the ItemCheck handlers carry that
		/// check to every other item.
		/// </summary>
		private void PopulateDefaultFilters()
		{
			txtEntity.Text = string.Empty;
			txtLabel.Text = string.Empty;
			txtGroup.Text = string.Empty;
			txtDescription.Text = string.Empty;
			enableTypesFilter();
		}

		/// <summary>
		/// Shows a Filters object in the controls. It only sets checks and never clears them, so
		/// callers that show a new filter call clearTypesFilter first. An empty code string checks
		/// All; otherwise each '|'-separated code is mapped to its display text and that item is
		/// checked. A code missing from its map throws KeyNotFoundException; a text not in the list
		/// gives IndexOf -1, and SetItemCheckState then throws.
		/// </summary>
		private void PopulateFilters(Filters FilterData)
		{
			if (FilterData == null)
			{
				ClearFilters();
				return;
			}
			txtEntity.Text = FilterData.Entity ?? string.Empty;
			txtLabel.Text = FilterData.Label ?? string.Empty;
			txtGroup.Text = FilterData.Group ?? string.Empty;
			txtDescription.Text = FilterData.Description ?? string.Empty;
			if (string.IsNullOrEmpty(FilterData.Balance_types))
			{
				chlBalanceTypes.SetItemCheckState(0, CheckState.Checked);
			}
			else
			{
				string[] BalanceTypes = FilterData.Balance_types.Trim().Split(new char[1] { '|' });
				string[] array = BalanceTypes;
				foreach (string balanceType in array)
				{
					chlBalanceTypes.SetItemCheckState(chlBalanceTypes.Items.IndexOf(ConnectionUtils.BalanceTypesMap[balanceType]), CheckState.Checked);
				}
			}
			if (string.IsNullOrEmpty(FilterData.Journal_status))
			{
				chlStatus.SetItemCheckState(0, CheckState.Checked);
			}
			else
			{
				string[] statuses = FilterData.Journal_status.Trim().Split(new char[1] { '|' });
				string[] array2 = statuses;
				foreach (string status in array2)
				{
					chlStatus.SetItemCheckState(chlStatus.Items.IndexOf(ConnectionUtils.StatusMap[status]), CheckState.Checked);
				}
			}
			if (string.IsNullOrEmpty(FilterData.Journal_types))
			{
				chlJournalTypes.SetItemCheckState(0, CheckState.Checked);
				return;
			}
			string[] Types = FilterData.Journal_types.Trim().Split(new char[1] { '|' });
			string[] array3 = Types;
			foreach (string journalType in array3)
			{
				chlJournalTypes.SetItemCheckState(chlJournalTypes.Items.IndexOf(ConnectionUtils.JournalTypesMap[journalType]), CheckState.Checked);
			}
		}

		/// <summary>
		/// Linear search of ColumnsNameMap by key with string.CompareTo, which compares by the
		/// current culture. It returns the column's value type, or null when no key compares equal;
		/// a null columnId throws NullReferenceException.
		/// </summary>
		public static Type GetColumnTagFromText(string columnId)
		{
			for (int index = 0; index < ColumnsNameMap.Count; index++)
			{
				if (columnId.CompareTo(ColumnsNameMap.ElementAt(index).Key) == 0)
				{
					return ColumnsNameMap.ElementAt(index).Value.ColumnType;
				}
			}
			return null;
		}

		/// <summary>
		/// Unchecks every item except All at index 0. All is still cleared: the first item
		/// unchecked while All is checked makes the ItemCheck handler uncheck All.
		/// </summary>
		private void clearTypesFilter()
		{
			for (int i = 1; i < chlBalanceTypes.Items.Count; i++)
			{
				chlBalanceTypes.SetItemCheckState(i, CheckState.Unchecked);
			}
			for (int j = 1; j < chlStatus.Items.Count; j++)
			{
				chlStatus.SetItemCheckState(j, CheckState.Unchecked);
			}
			for (int k = 1; k < chlJournalTypes.Items.Count; k++)
			{
				chlJournalTypes.SetItemCheckState(k, CheckState.Unchecked);
			}
		}

		/// <summary>
		/// Only All is set here; the ItemCheck handlers check the remaining items.
		/// </summary>
		private void enableTypesFilter()
		{
			chlBalanceTypes.SetItemCheckState(0, CheckState.Checked);
			chlStatus.SetItemCheckState(0, CheckState.Checked);
			chlJournalTypes.SetItemCheckState(0, CheckState.Checked);
		}

		/// <summary>
		/// Used when there is no filter to show. It leaves no type, status or balance item checked,
		/// so Apply, Save, Refresh and the action buttons refuse to run until the user makes a
		/// choice.
		/// </summary>
		private void ClearFilters()
		{
			txtEntity.Text = string.Empty;
			txtLabel.Text = string.Empty;
			txtGroup.Text = string.Empty;
			txtDescription.Text = string.Empty;
			clearTypesFilter();
		}

		/// <summary>
		/// Reads the controls into a Filters object. For each list, every checked item after All is
		/// turned back into its map key by searching the map for the entry whose value equals the
		/// item text, and the keys are joined with '|'. A text with no map entry leaves a default
		/// pair, whose null Key makes ToString throw.
		/// </summary>
		private void GetFilterInformation(Filters FilterInformation, bool isColsInfoRequired = false)
		{
			FilterInformation.Entity = txtEntity.Text;
			FilterInformation.Group = txtGroup.Text;
			FilterInformation.Label = txtLabel.Text;
			FilterInformation.Description = txtDescription.Text;
			List<string> uncheckedItemKeys = new List<string>();
			for (int i = 1; i < chlBalanceTypes.Items.Count; i++)
			{
				if (chlBalanceTypes.GetItemCheckState(i) == CheckState.Checked)
				{
					uncheckedItemKeys.Add(ConnectionUtils.BalanceTypesMap.FirstOrDefault((KeyValuePair<string, string> x) => x.Value == chlBalanceTypes.Items[i].ToString()).Key.ToString());
				}
			}
			FilterInformation.Balance_types = string.Join("|", uncheckedItemKeys);
			uncheckedItemKeys.Clear();
			for (int j = 1; j < chlJournalTypes.Items.Count; j++)
			{
				if (chlJournalTypes.GetItemCheckState(j) == CheckState.Checked)
				{
					uncheckedItemKeys.Add(ConnectionUtils.JournalTypesMap.FirstOrDefault((KeyValuePair<string, string> x) => x.Value == chlJournalTypes.Items[j].ToString()).Key.ToString());
				}
			}
			FilterInformation.Journal_types = string.Join("|", uncheckedItemKeys);
			uncheckedItemKeys.Clear();
			for (int k = 1; k < chlStatus.Items.Count; k++)
			{
				if (chlStatus.GetItemCheckState(k) == CheckState.Checked)
				{
					uncheckedItemKeys.Add(ConnectionUtils.StatusMap.FirstOrDefault((KeyValuePair<string, string> x) => x.Value == chlStatus.Items[k].ToString()).Key.ToString());
				}
			}
			FilterInformation.Journal_status = string.Join("|", uncheckedItemKeys);
			// Writes the visible columns, in AvailableColumns order, in the form GetAvailableCols
			// reads. Example: [label visible, status hidden, group visible] gives 'label|group'.
			// The trailing '|' left by the loop is removed, and no visible column gives an empty
			// string.
			if (isColsInfoRequired)
			{
				StringBuilder VisibleDynamicCol = new StringBuilder();
				foreach (ColumnVisibilityInfo curAvailColInfo in AvailableColumns)
				{
					if (curAvailColInfo.IsVisible)
					{
						VisibleDynamicCol.Append(curAvailColInfo.Id + "|");
					}
				}
				if (VisibleDynamicCol.Length > 0)
				{
					VisibleDynamicCol.Remove(VisibleDynamicCol.Length - 1, 1);
				}
				FilterInformation.OrderedVisibleCols = VisibleDynamicCol.ToString();
			}
		}

		/// <summary>
		/// Sends one request with the ids and labels of the selected journals, in selection order.
		/// Each label is read from JournalList by the row's RowId, so the label column may be hidden.
		/// Returns true only when the reply passes ResponseOK and has no text content.
		/// </summary>
		private bool PerfromJournalAction(string ActionToPerform)
		{
			List<string> lstJournalIds = new List<string>();
			List<string> lstJournalLabels = new List<string>();
			foreach (ListViewItem item in lvwJournalList.SelectedItems)
			{
				lstJournalIds.Add(((IDs)item.Tag).JournalId.ToString());
				int rowId = ((IDs)item.Tag).RowId;
				// A selected row whose RowId is not in JournalList makes Find return null, and
				// reading Label then throws.
				lstJournalLabels.Add(JournalList.PropertyList.Find((JournalProperties p) => p.RowId == rowId).Label);
			}
			StringBuilder xmlRequest = new StringBuilder();
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			XMLParser.CreatePerformJournalActionRequest(xmlRequest, ActionToPerform, lstJournalIds, lstJournalLabels, Scenario, Year, Period, Value);
			string response = HFMJournalReqRes.sendHttpRequest(xmlRequest);
			// XmlDocument.Attributes is null for a document node, so success depends on ResponseOK
			// accepting the reply and the reply having no text content.
			if (XMLParser.ResponseOK(response))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(response);
				if (string.IsNullOrEmpty(xmlDocument.InnerText) && xmlDocument.Attributes == null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Used for static columns: their cells come from JournalList already in memory, so no
		/// request is sent. CheckOnClick has already flipped the menu item, so Unchecked means
		/// hide. A menu item with no AvailableColumns entry throws NullReferenceException.
		/// </summary>
		private void ShowHideSingleColumn(ToolStripMenuItem clickedMenuItem)
		{
			ColumnVisibilityInfo visibilityInfo = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == clickedMenuItem.Name);
			if (visibilityInfo == null)
			{
				throw new NullReferenceException();
			}
			if (clickedMenuItem.CheckState == CheckState.Unchecked)
			{
				visibilityInfo.IsVisible = false;
				RemoveSingleColumWithContents(clickedMenuItem.Name);
				return;
			}
			visibilityInfo.IsVisible = true;
			ColumnHeader newColumnHeader = new ColumnHeader();
			newColumnHeader.Name = clickedMenuItem.Name;
			newColumnHeader.Text = ConnectionUtils.RemoveAmpFromString(clickedMenuItem.Text);
			newColumnHeader.Width = -2;
			newColumnHeader.TextAlign = HorizontalAlignment.Left;
			AddSingleColumnWithContents(newColumnHeader);
			lvwJournalList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			lvwJournalList.Refresh();
		}

		/// <summary>
		/// Places the column by counting the checked menu items before its own item: position = 1
		/// (after SrNo) + that count. Separators are not ToolStripMenuItem and Show All is never
		/// checked, so neither is counted. Example: a menu of [Show All, separator, label checked,
		/// status unchecked, group] gives 2 for group, which lands after SrNo and label. Each row
		/// then gets a cell at the same index, taken from the JournalList entry found by RowId; a
		/// row with no match throws NullReferenceException.
		/// </summary>
		private void AddSingleColumnWithContents(ColumnHeader column)
		{
			int index2Insert = columnsToolStripMenuItem.DropDownItems.IndexOfKey(column.Name);
			int scrollIndex = 1;
			for (int i = 0; i < index2Insert; i++)
			{
				ToolStripMenuItem item = columnsToolStripMenuItem.DropDownItems[i] as ToolStripMenuItem;
				if (item != null && item.CheckState == CheckState.Checked)
				{
					scrollIndex++;
				}
			}
			lvwJournalList.Columns.Insert(scrollIndex, column);
			foreach (ListViewItem itemInList in lvwJournalList.Items)
			{
				int rowId = ((IDs)itemInList.Tag).RowId;
				JournalProperties jp = JournalList.PropertyList.Find((JournalProperties p) => p.RowId == rowId);
				if (jp == null)
				{
					throw new NullReferenceException();
				}
				switch (column.Name)
				{
				case "label":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.Label));
					break;
				case "status":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, ConnectionUtils.StatusMap[jp.Status]));
					break;
				case "short_description":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.ShortDescription));
					break;
				case "group":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.Group));
					break;
				case "type":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, ConnectionUtils.JournalTypesMap[jp.Type]));
					break;
				case "balanceType":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, ConnectionUtils.BalanceTypesMap[jp.BalanceType]));
					break;
				case "entity":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.Entity));
					break;
				case "secClass":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.SecurityClass));
					break;
				case "desc":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.Description));
					break;
				case "parent":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.Parent));
					break;
				case "createdBy":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.CreatedBy));
					break;
				case "createdOn":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.DateCreated));
					break;
				case "postBy":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.PostedBy));
					break;
				case "postOn":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.DatePosted));
					break;
				case "approvedBy":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.ApprovedBy));
					break;
				case "approvedOn":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.DateApproved));
					break;
				case "submittedBy":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.SubmittedBy));
					break;
				case "submittedOn":
					itemInList.SubItems.Insert(scrollIndex, new ListViewItem.ListViewSubItem(itemInList, jp.SubmittedOn));
					break;
				}
			}
		}

		/// <summary>
		/// Finds the column by its key (the column id) and removes the header and, in every row
		/// long enough to have it, the cell at the same index. An id with no column gives
		/// IndexOfKey -1, and RemoveAt then throws.
		/// </summary>
		private void RemoveSingleColumWithContents(string columnId)
		{
			int indexOfCol = lvwJournalList.Columns.IndexOfKey(columnId);
			lvwJournalList.Columns.RemoveAt(indexOfCol);
			for (int i = 0; i < lvwJournalList.Items.Count; i++)
			{
				if (indexOfCol < lvwJournalList.Items[i].SubItems.Count)
				{
					lvwJournalList.Items[i].SubItems.RemoveAt(indexOfCol);
				}
			}
			lvwJournalList.Refresh();
		}

		/// <summary>
		/// Shows or hides the filter group box. CheckOnClick has already flipped Checked: unchecked
		/// hides the filters and widens the list to the client width less 2 pixels; checked shows
		/// them and ends the list 4 pixels left of the group box.
		/// </summary>
		private void tbbShowHidePOV_Click(object sender, EventArgs e)
		{
			ToolStripButton tsb = (ToolStripButton)sender;
			if (tsb != null)
			{
				if (!tsb.Checked)
				{
					grpFilters.Visible = false;
					lvwJournalList.Width = base.ClientSize.Width - 2;
				}
				else
				{
					grpFilters.Visible = true;
					lvwJournalList.Width = grpFilters.Location.X - 3 - 1;
				}
			}
		}

		/// <summary>
		/// Keeps item 0 (All) in step with the other items. ItemCheck fires before the new state is
		/// stored, and every SetItemCheckState raises it again, so the handler unsubscribes while
		/// it changes items and resubscribes at the end. Toggling All sets every other item to the
		/// same state; unchecking any item unchecks All; checking an item when Items.Count - 2
		/// items are already checked, so that it is the last unchecked one besides All, checks All.
		/// </summary>
		private void chlJournalTypes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			bool isItemCheckUnsubscriptionDone = false;
			if (e.Index == 0)
			{
				chlJournalTypes.ItemCheck -= chlJournalTypes_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				for (int index = 1; index < chlJournalTypes.Items.Count; index++)
				{
					chlJournalTypes.SetItemCheckState(index, e.NewValue);
				}
			}
			else if (e.NewValue == CheckState.Unchecked)
			{
				if (chlJournalTypes.GetItemChecked(0))
				{
					chlJournalTypes.ItemCheck -= chlJournalTypes_ItemCheck;
					isItemCheckUnsubscriptionDone = true;
					chlJournalTypes.SetItemCheckState(0, CheckState.Unchecked);
				}
			}
			else if (e.NewValue == CheckState.Checked && chlJournalTypes.CheckedItems.Count == chlJournalTypes.Items.Count - 2)
			{
				chlJournalTypes.ItemCheck -= chlJournalTypes_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				chlJournalTypes.SetItemCheckState(0, CheckState.Checked);
			}
			if (isItemCheckUnsubscriptionDone)
			{
				chlJournalTypes.ItemCheck += chlJournalTypes_ItemCheck;
			}
		}

		/// <summary>
		/// Same All-item rules as chlJournalTypes_ItemCheck, applied to the list that sent the
		/// event. Because All is checked whenever every other item is, and unchecked as soon as one
		/// is not, CheckedItems.Count equals Items.Count exactly when everything is selected.
		/// </summary>
		private void chlBalanceTypes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			bool isItemCheckUnsubscriptionDone = false;
			CheckedListBox currentList = (CheckedListBox)sender;
			if (e.Index == 0)
			{
				currentList.ItemCheck -= chlBalanceTypes_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				for (int index = 1; index < currentList.Items.Count; index++)
				{
					currentList.SetItemCheckState(index, e.NewValue);
				}
			}
			else if (e.NewValue == CheckState.Unchecked)
			{
				if (currentList.GetItemChecked(0))
				{
					currentList.ItemCheck -= chlBalanceTypes_ItemCheck;
					isItemCheckUnsubscriptionDone = true;
					currentList.SetItemCheckState(0, CheckState.Unchecked);
				}
			}
			else if (e.NewValue == CheckState.Checked && currentList.CheckedItems.Count == currentList.Items.Count - 2)
			{
				currentList.ItemCheck -= chlBalanceTypes_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				currentList.SetItemCheckState(0, CheckState.Checked);
			}
			if (isItemCheckUnsubscriptionDone)
			{
				currentList.ItemCheck += chlBalanceTypes_ItemCheck;
			}
		}

		/// <summary>
		/// Same rules again. Example: the status list holds six items (All plus five). With four of
		/// the five checked and the fifth being checked, CheckedItems.Count is 4, which equals 6 -
		/// 2, so All is checked too.
		/// </summary>
		private void chlStatus_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			bool isItemCheckUnsubscriptionDone = false;
			CheckedListBox currentList = (CheckedListBox)sender;
			if (e.Index == 0)
			{
				currentList.ItemCheck -= chlStatus_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				for (int index = 1; index < currentList.Items.Count; index++)
				{
					currentList.SetItemCheckState(index, e.NewValue);
				}
			}
			else if (e.NewValue == CheckState.Unchecked)
			{
				if (currentList.GetItemChecked(0))
				{
					currentList.ItemCheck -= chlStatus_ItemCheck;
					isItemCheckUnsubscriptionDone = true;
					currentList.SetItemCheckState(0, CheckState.Unchecked);
				}
			}
			else if (e.NewValue == CheckState.Checked && currentList.CheckedItems.Count == currentList.Items.Count - 2)
			{
				currentList.ItemCheck -= chlStatus_ItemCheck;
				isItemCheckUnsubscriptionDone = true;
				currentList.SetItemCheckState(0, CheckState.Checked);
			}
			if (isItemCheckUnsubscriptionDone)
			{
				currentList.ItemCheck += chlStatus_ItemCheck;
			}
		}

		/// <summary>
		/// Clicking the current sort column again flips between ascending and descending; a
		/// different column starts ascending. The column is named by its key (the column id), so
		/// the sort stays on the same column when hidden columns change its index.
		/// </summary>
		private void lvwJournalList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			string sortColumnName = lvwJournalList.Columns[e.Column].Name;
			if (sortColumnName == lvwColumnSorter.ColumnHeader)
			{
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				lvwColumnSorter.ColumnHeader = sortColumnName;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			lvwJournalList.BeginUpdate();
			try
			{
				lvwJournalList.Sort();
			}
			finally
			{
				lvwJournalList.EndUpdate();
			}
		}

		/// <summary>
		/// Resets only the controls, as PopulateDefaultFilters does; the list is not re-read until
		/// Apply or Refresh.
		/// </summary>
		private void btnClearFilter_Click(object sender, EventArgs e)
		{
			txtEntity.Text = string.Empty;
			txtLabel.Text = string.Empty;
			txtGroup.Text = string.Empty;
			txtDescription.Text = string.Empty;
			enableTypesFilter();
		}

		/// <summary>
		/// Sends the current POV and the filter in the controls with IsResetFilter set, then shows
		/// the list and the filter that the server returns. A reply that ResponseOK rejects leaves
		/// the list and the filters untouched. Unlike Apply, this handler does not require a
		/// checked item in each list.
		/// </summary>
		private void btnResetFilter_Click(object sender, EventArgs e)
		{
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (!curColumnInfo.Value.IsDynamic)
				{
					continue;
				}
				ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
				if (dynamicCol != null && dynamicCol.IsVisible)
				{
					DynamicColsVisibilityInfo.Add(dynamicCol);
				}
			}
			StringBuilder requestxml = new StringBuilder();
			XMLParser.CreateListJournalsRequest(requestxml, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo, IsResetFilter: true);
			string response = HFMJournalReqRes.sendHttpRequest(requestxml);
			if (!XMLParser.ResponseOK(response))
			{
				return;
			}
			XMLParser.ParseListJournalResponse(response, "res_ListJournal", JournalList);
			PopulateListView(JournalList);
			// clearTypesFilter must come first because PopulateFilters only adds checks; without
			// it, items checked before the reset would stay checked. The same pairing follows
			// every re-query below.
			clearTypesFilter();
			PopulateFilters(JournalList.FilterData);
		}

		/// <summary>
		/// Each list needs at least one checked item (All counts) before anything is sent. Saves
		/// the filter in the controls together with the visible column order, so the next opening
		/// rebuilds AvailableColumns through GetAvailableCols. The list itself is not reloaded.
		/// </summary>
		private void btnSaveFilter_Click(object sender, EventArgs e)
		{
			if (chlJournalTypes.CheckedItems.Count == 0 || chlBalanceTypes.CheckedItems.Count == 0 || chlStatus.CheckedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_ONE_ITEM_FILTER_TYPE, isToBeLogged: true);
				return;
			}
			Filters FilterInformation = new Filters();
			bool isColsInfoRequired = true;
			GetFilterInformation(FilterInformation, isColsInfoRequired);
			StringBuilder requestxml = new StringBuilder();
			XMLParser.CreateSaveJournalsRequest(requestxml, FilterInformation);
			string responseXML = HFMJournalReqRes.sendHttpRequest(requestxml);
			if (XMLParser.ResponseOK(responseXML))
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_INFO_FILTERS_SAVED, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Re-reads the list with the POV and the filter in the controls; it sends the same request
		/// as tsbRefresh_Click, without the reset flag that btnResetFilter_Click sets.
		/// </summary>
		private void tsbApplyFilters_Click(object sender, EventArgs e)
		{
			if (chlJournalTypes.CheckedItems.Count == 0 || chlBalanceTypes.CheckedItems.Count == 0 || chlStatus.CheckedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_ONE_ITEM_FILTER_TYPE, isToBeLogged: true);
				return;
			}
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			StringBuilder requestxml = new StringBuilder();
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (!curColumnInfo.Value.IsDynamic)
				{
					continue;
				}
				ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
				if (dynamicCol != null && dynamicCol.IsVisible)
				{
					DynamicColsVisibilityInfo.Add(dynamicCol);
				}
			}
			XMLParser.CreateListJournalsRequest(requestxml, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo);
			string response = HFMJournalReqRes.sendHttpRequest(requestxml);
			if (!XMLParser.ResponseOK(response))
			{
				return;
			}
			XMLParser.ParseListJournalResponse(response, "res_ListJournal", JournalList);
			PopulateListView(JournalList);
			clearTypesFilter();
			PopulateFilters(JournalList.FilterData);
		}

		/// <summary>
		/// Passes the ';'-separated names in txtEntity as the members of an Entity dimension to
		/// Smart View's GetMembersEx and writes back the members it returns. Empty text sends the
		/// dimension with no members. When mSDimension comes back null the text is left unchanged;
		/// otherwise the names from every returned dimension are joined with ';'. Example: members
		/// A and B build 'A;B;', and cutting the trailing ';' gives 'A;B'.
		/// </summary>
		private void tsbEntitySearch_Click(object sender, EventArgs e)
		{
			List<MSDimension> dimensions = new List<MSDimension>();
			string entityMembers = txtEntity.Text;
			string[] entities = entityMembers.Split(';');
			MSDimension[] mSDimension = null;
			List<MSMember> members = new List<MSMember>();
			MSDimension dimension = new MSDimensionClass();
			dimension.Name = "Entity";
			if (!string.IsNullOrEmpty(entityMembers))
			{
				for (int count = 0; count < entities.Length; count++)
				{
					MSMember memeber = new MSMemberClass();
					memeber.Name = entities[count];
					members.Add(memeber);
				}
			}
			dimension.Members = members.ToArray();
			dimensions.Add(dimension);
			SVConnectorClass c = new SVConnectorClass();
			ISVConnection2 oSVConn = CExtension._providerJournals.GetSVConn2();
			((ISVConnector2)c).GetMembersEx((SVConnection)oSVConn, true, true, true, true, "Default", dimensions.ToArray(), ref mSDimension);
			if (mSDimension != null)
			{
				txtEntity.Text = string.Empty;
				foreach (MSDimension item in mSDimension)
				{
					foreach (MSMember member in item.Members)
					{
						txtEntity.Text = txtEntity.Text + member.Name + ";";
					}
				}
				if (txtEntity.Text.Length > 0)
				{
					txtEntity.Text = txtEntity.Text.Substring(0, txtEntity.Text.Length - 1);
				}
			}
		}

		/// <summary>
		/// Stores the POV texts in the static cs fields, then finds each selected row's properties
		/// by journal Id. When the Smart View host is not Excel, it gets an Excel connection, sends
		/// an open-journal link with the id, label and POV (only the Value XML-encoded) as an
		/// extension request, and returns after the first row, leaving the form open. In Excel,
		/// every selected journal goes to OpenJournal and the form then closes.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (lvwJournalList.SelectedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_SINGLE_JOURNAL_DATA, isToBeLogged: true);
				return;
			}
			csScenario = cboScenario.Text.Trim();
			csPeriod = cboPeriod.Text.Trim();
			csYear = cboYear.Text.Trim();
			csValue = cboValue.Text.Trim();
			foreach (ListViewItem item in lvwJournalList.SelectedItems)
			{
				int SelectedId = int.Parse(((IDs)item.Tag).JournalId.ToString());
				int lstLength = JournalList.PropertyList.Count;
				for (int i = 0; i < lstLength; i++)
				{
					if (JournalList.PropertyList[i].Id == SelectedId)
					{
						selectedJournalItemProperties = JournalList.PropertyList[i];
						break;
					}
				}
			    if (!(((ISVConnOffice)Journals.CExtension.m_oSVOffice).GetOfficeApplication() is Microsoft.Office.Interop.Excel.Application))
			    {
			        bool bIsWorkbookNew = false;
			        var officeConnection = (ISVConnOffice)((ISVConnector)new SVConnectorClass()).GetSmartViewExcelEx(true, ref bIsWorkbookNew);
			        officeConnection.SendExtensionRequest("Oracle.SmartView.SVFMJournal",
			            Journals.CExtension.GetWebLinkForOpenJournal(Journals.CExtension._providerJournals.GetSVConn2(""), selectedJournalItemProperties.Id.ToString(), selectedJournalItemProperties.Label, csScenario, csYear, csPeriod,
			                XMLParser.EncodeXML(csValue))
			        );
			        return;
			    }
			    else
			    {
			        CExtension._handler.OpenJournal(selectedJournalItemProperties, false);
			    }
			}
			Close();
		}

		/// <summary>
		/// Shared Click handler for Delete, Submit, Unsubmit, Approve, Reject, Post and Unpost. The
		/// button's Name picks the action word sent to the server, and any other sender does
		/// nothing. Only Delete asks for a Yes/No confirmation, and No sends nothing. After the
		/// action the list is re-read with the current POV and filter.
		/// </summary>
		private void ActionButton_Click(object sender, EventArgs e)
		{
			if (chlJournalTypes.CheckedItems.Count == 0 || chlBalanceTypes.CheckedItems.Count == 0 || chlStatus.CheckedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_ONE_ITEM_FILTER_TYPE, isToBeLogged: true);
				return;
			}
			if (lvwJournalList.SelectedItems.Count <= 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_AT_LEAST_ONE_ITEM, isToBeLogged: true);
				return;
			}
			string ActionToPerform;
			string name = ((ToolStripButton)sender).Name;
			switch (name)
			{
			case "btnDelete":
				ActionToPerform = "delete";
				break;
			case "btnSubmit":
				ActionToPerform = "submit";
				break;
			case "btnUnsubmit":
				ActionToPerform = "unsubmit";
				break;
			case "btnApprove":
				ActionToPerform = "approve";
				break;
			case "btnReject":
				ActionToPerform = "reject";
				break;
			case "btnPost":
				ActionToPerform = "post";
				break;
			case "btnUnpost":
				ActionToPerform = "unpost";
				break;
			default:
				return;
			}
			if (ActionToPerform == "delete")
			{
				DialogResult choice = MessageBox.Show(Journals.Properties.Resources.STR_JOURNAL_ERR_DELETE_JOURNAL_WARNING, Journals.Properties.Resources.STR_JOURNAL_ERROR_MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if (DialogResult.No == choice)
				{
					return;
				}
			}
			PerfromJournalAction(ActionToPerform);
			// The selection is read after the action but before the list is rebuilt, keyed by
			// RowId as text. Rows whose RowId appears again in the new list are selected
			// afterwards.
			List<string> prevSelectedRows = new List<string>();
			foreach (ListViewItem item in lvwJournalList.SelectedItems)
			{
				prevSelectedRows.Add(((IDs)item.Tag).RowId.ToString());
 			}
			if (chlJournalTypes.CheckedItems.Count == 0 || chlBalanceTypes.CheckedItems.Count == 0 || chlStatus.CheckedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_ONE_ITEM_FILTER_TYPE, isToBeLogged: true);
				return;
			}
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			StringBuilder requestxml = new StringBuilder();
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (!curColumnInfo.Value.IsDynamic)
				{
					continue;
				}
				ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
				if (dynamicCol != null && dynamicCol.IsVisible)
				{
					DynamicColsVisibilityInfo.Add(dynamicCol);
				}
			}
			XMLParser.CreateListJournalsRequest(requestxml, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo);
			string response = HFMJournalReqRes.sendHttpRequest(requestxml);
			// When the reply is rejected, the list view is cleared entirely, headers included,
			// whereas Apply and Refresh keep the old list.
			if (!XMLParser.ResponseOK(response))
			{
				lvwJournalList.Clear();
				return;
			}
			XMLParser.ParseListJournalResponse(response, "res_ListJournal", JournalList);
			PopulateListView(JournalList);
			clearTypesFilter();
			PopulateFilters(JournalList.FilterData);
			foreach (ListViewItem item2 in lvwJournalList.Items)
			{
				if (prevSelectedRows.Contains(((IDs)item2.Tag).RowId.ToString()))
				{
					item2.Selected = true;
				}
			}
		}

		/// <summary>
		/// Single handler for the column menu. Show All and Manage Columns are recognised by Text,
		/// the rest by Name. Dynamic columns need a new request because the request names the
		/// dynamic columns to include; static ones are shown or hidden locally by
		/// ShowHideSingleColumn. A Name not in ColumnsNameMap makes isDynamicColumn throw.
		/// </summary>
		private void columnsMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem clickedMenuItem = (ToolStripMenuItem)sender;
			// Manage_Load sets this item's Text to the same resource string, so the match holds
			// once the form has loaded.
			if (clickedMenuItem.Text == Journals.Properties.Resources.STR_JOURNAL_MANAGE_SHOW_ALL)
			{
				ToolStrip ownerToolStrip = clickedMenuItem.GetCurrentParent();
				// Column items lie between index 2 and the last two items (separator, Manage
				// Columns), and each one is checked. Example: with five columns the menu holds
				// nine items and the loop covers indices 2 to 6.
				for (int dynamicColsCount = 2; dynamicColsCount < ownerToolStrip.Items.Count - 2; dynamicColsCount++)
				{
					((ToolStripMenuItem)ownerToolStrip.Items[dynamicColsCount]).Checked = true;
					((ToolStripMenuItem)ownerToolStrip.Items[dynamicColsCount]).CheckState = CheckState.Checked;
				}
				bool isDynamicColChanged = false;
				List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
				int visibleCols = 0;
				foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
				{
					ColumnInfo info = curColumnInfo.Value;
					if (!info.IsDynamic)
					{
						continue;
					}
					ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
					if (dynamicCol != null)
					{
						if (dynamicCol.IsVisible)
						{
							visibleCols++;
						}
						else
						{
							dynamicCol.IsVisible = true;
						}
						DynamicColsVisibilityInfo.Add(dynamicCol);
					}
				}
				// visibleCols is counted before hidden columns are flipped, so any dynamic column
				// that was hidden makes the count smaller than the list. Example: three dynamic
				// columns with two visible give 2 against 3, so the list is re-requested; with all
				// three visible, only static columns are added locally.
				if (visibleCols != DynamicColsVisibilityInfo.Count)
				{
					isDynamicColChanged = true;
				}
				if (isDynamicColChanged)
				{
					StringBuilder requestxml2 = new StringBuilder();
					// Every column, static ones included, becomes visible before the re-query, so
					// PopulateListView keeps them all.
					foreach (ColumnVisibilityInfo item in AvailableColumns)
					{
						item.IsVisible = true;
					}
					Filters FilterData = new Filters();
					GetFilterInformation(FilterData);
					string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
					string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
					string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
					string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
					XMLParser.CreateListJournalsRequest(requestxml2, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo);
					string response = HFMJournalReqRes.sendHttpRequest(requestxml2);
					if (!XMLParser.ResponseOK(response))
					{
						lvwJournalList.Clear();
						return;
					}
					XMLParser.ParseListJournalResponse(response, "res_ListJournal", JournalList);
					PopulateListView(JournalList);
					clearTypesFilter();
					PopulateFilters(JournalList.FilterData);
				}
				else
				{
					// Only static columns were hidden: each is made visible and inserted with its
					// cells, with no server call. Because every menu item is already checked,
					// AddSingleColumnWithContents puts each column at its position in the full
					// list.
					foreach (ColumnVisibilityInfo visibleCol in AvailableColumns)
					{
						if (!visibleCol.IsVisible)
						{
							visibleCol.IsVisible = true;
							ColumnHeader newColumnHeader = new ColumnHeader();
							newColumnHeader.Name = visibleCol.Id;
							newColumnHeader.Text = ConnectionUtils.RemoveAmpFromString(GLOBAL_MAPS.ColumnHeadersMap[visibleCol.Id]);
							newColumnHeader.Width = -2;
							newColumnHeader.TextAlign = HorizontalAlignment.Left;
							AddSingleColumnWithContents(newColumnHeader);
						}
					}
					lvwJournalList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				}
			}
			else if (clickedMenuItem.Text == "Manage Columns...")
			{
				MessageBox.Show("No implementation found!");
			}
			else if (isDynamicColumn(clickedMenuItem.Name))
			{
				// CheckOnClick has already flipped the menu check; IsVisible is flipped the same
				// way, and then the whole list is re-requested.
				ColumnVisibilityInfo dynamicCol2 = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == clickedMenuItem.Name);
				if (dynamicCol2 != null)
				{
					dynamicCol2.IsVisible = ((!dynamicCol2.IsVisible) ? true : false);
				}
				Filters FilterData = new Filters();
				GetFilterInformation(FilterData);
				StringBuilder requestxml2 = new StringBuilder();
				string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
				string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
				string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
				string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
				// Unlike the other list requests, this one passes every dynamic column, visible or
				// not, each with its IsVisible flag.
				List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
				foreach (KeyValuePair<string, ColumnInfo> curColumnInfo2 in ColumnsNameMap)
				{
					ColumnInfo info = curColumnInfo2.Value;
					if (info.IsDynamic)
					{
						ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo2.Key);
						if (dynamicCol != null)
						{
							DynamicColsVisibilityInfo.Add(dynamicCol);
						}
					}
				}
				XMLParser.CreateListJournalsRequest(requestxml2, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo);
				string response2 = HFMJournalReqRes.sendHttpRequest(requestxml2);
				if (!XMLParser.ResponseOK(response2))
				{
					lvwJournalList.Clear();
					return;
				}
				XMLParser.ParseListJournalResponse(response2, "res_ListJournal", JournalList);
				PopulateListView(JournalList);
				clearTypesFilter();
				PopulateFilters(JournalList.FilterData);
			}
			else
			{
				ShowHideSingleColumn(clickedMenuItem);
			}
		}

		/// <summary>
		/// The list view moves the header itself; this handler puts the menu and AvailableColumns
		/// in the same order, so btnSaveFilter_Click saves the new order and later rebuilds and
		/// inserts follow it. Moves into or out of display position 0 are cancelled to keep SrNo
		/// first. Menu index m maps to AvailableColumns index m - 2.
		/// </summary>
		private void lvwJournalList_ColumnReordered(object sender, ColumnReorderedEventArgs e)
		{
			if (e.OldDisplayIndex == 0 || e.NewDisplayIndex == 0)
			{
				e.Cancel = true;
				return;
			}
			ToolStripItem tsi = columnsToolStripMenuItem.DropDownItems[e.Header.Name];
			int oldIndex = columnsToolStripMenuItem.DropDownItems.IndexOf(tsi);
			columnsToolStripMenuItem.DropDownItems.RemoveAt(oldIndex);
			ColumnVisibilityInfo cvi = AvailableColumns[oldIndex - 2];
			AvailableColumns.RemoveAt(oldIndex - 2);
			// The target is found by skipping NewDisplayIndex - 1 visible entries, since hidden
			// entries have no display position. Example: [label, status hidden, group, entity]
			// with label dragged from display 1 to 2; after removal [status, group, entity], one
			// visible entry (group) is skipped, newIndex ends at 4, and the result is [status,
			// group, label, entity]. A drop at display 1 skips nothing and puts the entry first.
			int remainingItems = e.NewDisplayIndex - 1;
			int newIndex;
			for (newIndex = 2; remainingItems != 0 && newIndex < columnsToolStripMenuItem.DropDownItems.Count; newIndex++)
			{
				if (AvailableColumns[newIndex - 2].IsVisible)
				{
					remainingItems--;
				}
			}
			columnsToolStripMenuItem.DropDownItems.Insert(newIndex, tsi);
			AvailableColumns.Insert(newIndex - 2, cvi);
			lvwJournalList.BeginUpdate();
			try
			{
				lvwJournalList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				lvwJournalList.Refresh();
			}
			finally
			{
				lvwJournalList.EndUpdate();
			}
		}

		/// <summary>
		/// Returns the IsDynamic flag for a known column id and throws InvalidEnumArgumentException
		/// for any other name.
		/// </summary>
		private bool isDynamicColumn(string strColumnName)
		{
			if (ColumnsNameMap.Keys.Contains(strColumnName))
			{
				return ColumnsNameMap[strColumnName].IsDynamic;
			}
			throw new InvalidEnumArgumentException();
		}

		/// <summary>
		/// Changing a POV combo sends no request by itself; this button re-reads the list for the
		/// POV now picked, with the filter in the controls.
		/// </summary>
		private void tsbRefresh_Click(object sender, EventArgs e)
		{
			if (chlJournalTypes.CheckedItems.Count == 0 || chlBalanceTypes.CheckedItems.Count == 0 || chlStatus.CheckedItems.Count == 0)
			{
				Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_ONE_ITEM_FILTER_TYPE, isToBeLogged: true);
				return;
			}
			Filters FilterData = new Filters();
			GetFilterInformation(FilterData);
			StringBuilder requestxml = new StringBuilder();
			string Scenario = ((cboScenario.Text != null) ? cboScenario.Text.Trim() : string.Empty);
			string Year = ((cboYear.Text != null) ? cboYear.Text.Trim() : string.Empty);
			string Period = ((cboPeriod.Text != null) ? cboPeriod.Text.Trim() : string.Empty);
			string Value = ((cboValue.Text != null) ? cboValue.Text.Trim() : string.Empty);
			List<ColumnVisibilityInfo> DynamicColsVisibilityInfo = new List<ColumnVisibilityInfo>();
			foreach (KeyValuePair<string, ColumnInfo> curColumnInfo in ColumnsNameMap)
			{
				if (!curColumnInfo.Value.IsDynamic)
				{
					continue;
				}
				ColumnVisibilityInfo dynamicCol = AvailableColumns.Find((ColumnVisibilityInfo p) => p.Id == curColumnInfo.Key);
				if (dynamicCol != null && dynamicCol.IsVisible)
				{
					DynamicColsVisibilityInfo.Add(dynamicCol);
				}
			}
			XMLParser.CreateListJournalsRequest(requestxml, Scenario, Year, Period, Value, FilterData, DynamicColsVisibilityInfo);
			string response = HFMJournalReqRes.sendHttpRequest(requestxml);
			if (!XMLParser.ResponseOK(response))
			{
				return;
			}
			XMLParser.ParseListJournalResponse(response, "res_ListJournal", JournalList);
			PopulateListView(JournalList);
			clearTypesFilter();
			PopulateFilters(JournalList.FilterData);
		}

		/// <summary>
		/// Shows the entity hint for txtEntity and the wildcard hint for the group, label and
		/// description boxes; the second Show places the tip just below the text box for 3000 ms.
		/// </summary>
		private void TextBox_MouseEnter_DisplayToolTip(object sender, EventArgs e)
		{
			TextBox txtBox = (TextBox)sender;
			string tooltipMessage;
			switch (txtBox.Name)
			{
			case "txtEntity":
				tooltipMessage = Journals.Properties.Resources.STR_JOURNAL_TOOLTIP_FILTERS_ENTITY;
				break;
			case "txtGroup":
			case "txtLabel":
			case "txtDescription":
				tooltipMessage = Journals.Properties.Resources.STR_JOURNAL_TOOLTIP_FILTERS_WILDCARD;
				break;
			default:
				tooltipMessage = string.Empty;
				break;
			}
			if (!string.IsNullOrEmpty(tooltipMessage))
			{
				tt.Show(tooltipMessage, txtBox, 0);
				tt.Show(tooltipMessage, txtBox, 0, txtBox.Height, 3000);
			}
		}

		/// <summary>
		/// Hides the tip when the pointer leaves the box; TextBox_MouseDown_HideToolTip does the
		/// same on a click.
		/// </summary>
		private void TextBox_MouseLeave_HideToolTip(object sender, EventArgs e)
		{
			TextBox txtBox = (TextBox)sender;
			tt.Hide(txtBox);
		}

		private void TextBox_MouseDown_HideToolTip(object sender, MouseEventArgs e)
		{
			TextBox txtBox = (TextBox)sender;
			tt.Hide(txtBox);
		}

		/// <summary>
		/// KeyPreview is on, so every key press reaches this handler first. It hides any tip still
		/// showing on the control recorded by tt_Popup. Alt pressed without Shift or Ctrl is passed
		/// to ConnectionUtils, which triggers the matching accelerator across the four tool strips.
		/// </summary>
		private void KeyDown_HideToolTip(object sender, KeyEventArgs e)
		{
			if (ttAssociatedControl != null && !string.IsNullOrEmpty(tt.GetToolTip(ttAssociatedControl)))
			{
				tt.Hide(ttAssociatedControl);
			}
			if (e.Alt && !e.Shift && !e.Control)
			{
				ConnectionUtils.InvokeOperationOnAccelerator(new List<ToolStrip> { tlbActionToolBar, tlbFilters, tlsPOV, tstSearchEntity }, e.KeyCode);
			}
		}

		private void tt_Popup(object sender, PopupEventArgs e)
		{
			ttAssociatedControl = e.AssociatedControl;
		}

		/// <summary>
		/// Double-click edits; btnEdit_Click does not use its arguments, so nulls are passed.
		/// </summary>
		private void lvwJournalList_DoubleClick(object sender, EventArgs e)
		{
			btnEdit_Click(null, null);
		}

		/// <summary>
		/// Replaces the designer's English texts with resource strings. It runs at Load, after the
		/// constructor, so text checks such as the Show All match in columnsMenuItem_Click see the
		/// resource text.
		/// </summary>
		private void Manage_Load(object sender, EventArgs e)
		{
			// 
			// Manage
			// 
			this.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_JOURNALS;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;

			// 
			// pnlPOV
			// 
			pnlPOV.TabStop = true;
			pnlPOV.AccessibleDescription = Journals.Properties.Resources.STR_JOURNAL_MANAGE_POINT_OF_VIEW;

			// 
			// lblPOV
			// 
			lblPOV.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_POINT_OF_VIEW;

			// 
			// lblScenario
			// 
			lblScenario.Text = Journals.Properties.Resources.STR_JOURNAL_SCENARIO;

			// 
			// lblYear
			// 
			lblYear.Text = Journals.Properties.Resources.STR_JOURNAL_YEAR;

			// 
			// lblPeriod
			// 
			lblPeriod.Text = Journals.Properties.Resources.STR_JOURNAL_PERIOD;

			// 
			// lblValue
			// 
			lblValue.Text = Journals.Properties.Resources.STR_JOURNAL_VALUE;

			// 
			// tsbRefresh
			// 
			tsbRefresh.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_REFRESH;

			// 
			// lblActions
			// 
			lblActions.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_ACTIONS;

			// 
			// cboViewColumns
			// 
			cboViewColumns.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_VIEW;
			cboViewColumns.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_VIEW;

			// 
			// columnsToolStripMenuItem
			// 
			columnsToolStripMenuItem.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_COLUMNS;

			// 
			// showAllToolStripMenuItem1
			// 
			showAllToolStripMenuItem1.Text = Journals.Properties.Resources.STR_JOURNAL_MANAGE_SHOW_ALL;

			// 
			// btnEdit
			// 
			btnEdit.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_EDIT;

			// 
			// btnDelete
			// 
			btnDelete.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_DELETE;

			// 
			// btnSubmit
			// 
			btnSubmit.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_SUBMIT;

			// 
			// btnUnsubmit
			// 
			btnUnsubmit.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_UNSUBMIT;

			// 
			// btnApprove
			// 
			btnApprove.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_APPROVE;

			// 
			// btnReject
			// 
			btnReject.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_REJECT;

			// 
			// btnPost
			// 
			btnPost.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_POST;

			// 
			// btnUnpost
			// 
			btnUnpost.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_UNPOST;

			// 
			// tbbShowHideFilter
			// 
			tbbShowHideFilter.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_SHOW_HIDE_FILTERS;

			// 
			// lblFilters
			// 
			lblFilters.Text = Journals.Properties.Resources.STR_JOURNAL_FILTERS;

			// 
			// btnResetFilter
			// 
			btnResetFilter.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_RESET_FILTERS;

			// 
			// btnSaveFilter
			// 
			btnSaveFilter.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_SAVE_FILTERS;

			// 
			// btnClearFilter
			// 
			btnClearFilter.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_CLEAR_FILTERS;

			// 
			// tsbApplyFilters
			// 
			tsbApplyFilters.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_APPLY_FILTERS;

			// 
			// lblEntity
			// 
			lblEntity.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY;
			// 
			// tsbEntitySearch
			// 
			tsbEntitySearch.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_MANAGE_TOOLTIP_ENTITY_SEARCH;

			// 
			// lblGroup
			// 
			lblGroup.Text = Journals.Properties.Resources.STR_JOURNAL_GROUP;

			// 
			// lblLabel
			// 
			lblLabel.Text = Journals.Properties.Resources.STR_JOURNAL_LABEL;

			// 
			// lblDescription
			// 
			lblDescription.Text = Journals.Properties.Resources.STR_JOURNAL_DESCRIPTION;

			// 
			// lblJournalTypes
			// 
			lblJournalTypes.Text = Journals.Properties.Resources.STR_JOURNAL_JOURNAL_TYPES;

			// 
			// lblBalanceTypes
			// 
			lblBalanceTypes.Text = Journals.Properties.Resources.STR_JOURNAL_BALANCE_TYPES;

			// 
			// lblStatus
			// 
			lblStatus.Text = Journals.Properties.Resources.STR_JOURNAL_STATUS;

			// 
			// btnClose
			// 
			btnClose.Text = Journals.Properties.Resources.STR_JOURNAL_CLOSE;
			// Runs after the tool strip texts and tooltips above are set, using this dialog's
			// accelerator map on the same four tool strips that KeyDown_HideToolTip passes on.
			Journals.Utils.ConnectionUtils.AppendAcceleratorToToolStripControls(new List<ToolStrip> { tlbActionToolBar, tlbFilters, tlsPOV, tstSearchEntity }, GLOBAL_MAPS.AcceleratorMapForManageJournals);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. PopulateTypesItemsInUI replaces the fixed items in the filter lists at
		/// run time, and Manage_Load replaces the English texts. The Columns menu starts as Show
		/// All, separator, separator, Manage Columns; column items are inserted at index 2, and the
		/// index arithmetic in PopulateListView, columnsMenuItem_Click and
		/// lvwJournalList_ColumnReordered depends on that layout.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Manage));
			this.lblFilters = new System.Windows.Forms.Label();
			this.lblEntity = new System.Windows.Forms.Label();
			this.txtEntity = new System.Windows.Forms.TextBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.txtGroup = new System.Windows.Forms.TextBox();
			this.lblLabel = new System.Windows.Forms.Label();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblJournalTypes = new System.Windows.Forms.Label();
			this.chlJournalTypes = new System.Windows.Forms.CheckedListBox();
			this.lblBalanceTypes = new System.Windows.Forms.Label();
			this.chlBalanceTypes = new System.Windows.Forms.CheckedListBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.chlStatus = new System.Windows.Forms.CheckedListBox();
			this.tlbActionToolBar = new System.Windows.Forms.ToolStrip();
			this.cboViewColumns = new System.Windows.Forms.ToolStripDropDownButton();
			this.columnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.manageColumnsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.reorderColumnsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cboNew = new System.Windows.Forms.ToolStripDropDownButton();
			this.journalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.journalFromTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSubmit = new System.Windows.Forms.ToolStripButton();
			this.btnUnsubmit = new System.Windows.Forms.ToolStripButton();
			this.btnApprove = new System.Windows.Forms.ToolStripButton();
			this.btnReject = new System.Windows.Forms.ToolStripButton();
			this.btnPost = new System.Windows.Forms.ToolStripButton();
			this.btnUnpost = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.btnReports = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tbbShowHideFilter = new System.Windows.Forms.ToolStripButton();
			this.lblActions = new System.Windows.Forms.Label();
			this.lvwJournalList = new System.Windows.Forms.ListView();
			this.grpFilters = new System.Windows.Forms.GroupBox();
			this.tstSearchEntity = new System.Windows.Forms.ToolStrip();
			this.tsbEntitySearch = new System.Windows.Forms.ToolStripButton();
			this.tlbFilters = new System.Windows.Forms.ToolStrip();
			this.btnResetFilter = new System.Windows.Forms.ToolStripButton();
			this.btnSaveFilter = new System.Windows.Forms.ToolStripButton();
			this.btnClearFilter = new System.Windows.Forms.ToolStripButton();
			this.tsbApplyFilters = new System.Windows.Forms.ToolStripButton();
			this.pnlPOV = new System.Windows.Forms.TableLayoutPanel();
			this.cboValue = new System.Windows.Forms.ComboBox();
			this.lblValue = new System.Windows.Forms.Label();
			this.cboPeriod = new System.Windows.Forms.ComboBox();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.cboYear = new System.Windows.Forms.ComboBox();
			this.lblYear = new System.Windows.Forms.Label();
			this.cboScenario = new System.Windows.Forms.ComboBox();
			this.lblScenario = new System.Windows.Forms.Label();
			this.lblPOV = new System.Windows.Forms.Label();
			this.tlsPOV = new System.Windows.Forms.ToolStrip();
			this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.tlbActionToolBar.SuspendLayout();
			this.grpFilters.SuspendLayout();
			this.tstSearchEntity.SuspendLayout();
			this.tlbFilters.SuspendLayout();
			this.pnlPOV.SuspendLayout();
			this.tlsPOV.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFilters
			// 
			this.lblFilters.AutoSize = true;
			this.lblFilters.Location = new System.Drawing.Point(3, 10);
			this.lblFilters.Name = "lblFilters";
			this.lblFilters.Size = new System.Drawing.Size(34, 13);
			this.lblFilters.TabIndex = 0;
			this.lblFilters.Text = "Filters";
			// 
			// lblEntity
			// 
			this.lblEntity.AutoSize = true;
			this.lblEntity.Location = new System.Drawing.Point(4, 66);
			this.lblEntity.Name = "lblEntity";
			this.lblEntity.Size = new System.Drawing.Size(33, 13);
			this.lblEntity.TabIndex = 2;
			this.lblEntity.Text = "Entity";
			// 
			// txtEntity
			// 
			this.txtEntity.Location = new System.Drawing.Point(6, 85);
			this.txtEntity.Name = "txtEntity";
			this.txtEntity.Size = new System.Drawing.Size(175, 20);
			this.txtEntity.TabIndex = 3;
			this.txtEntity.MouseDown += new System.Windows.Forms.MouseEventHandler(TextBox_MouseDown_HideToolTip);
			this.txtEntity.MouseEnter += new System.EventHandler(TextBox_MouseEnter_DisplayToolTip);
			this.txtEntity.MouseLeave += new System.EventHandler(TextBox_MouseLeave_HideToolTip);
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Location = new System.Drawing.Point(4, 111);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(36, 13);
			this.lblGroup.TabIndex = 5;
			this.lblGroup.Text = "Group";
			// 
			// txtGroup
			// 
			this.txtGroup.Location = new System.Drawing.Point(7, 130);
			this.txtGroup.Name = "txtGroup";
			this.txtGroup.Size = new System.Drawing.Size(174, 20);
			this.txtGroup.TabIndex = 6;
			this.txtGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(TextBox_MouseDown_HideToolTip);
			this.txtGroup.MouseEnter += new System.EventHandler(TextBox_MouseEnter_DisplayToolTip);
			this.txtGroup.MouseLeave += new System.EventHandler(TextBox_MouseLeave_HideToolTip);
			// 
			// lblLabel
			// 
			this.lblLabel.AutoSize = true;
			this.lblLabel.Location = new System.Drawing.Point(4, 156);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(33, 13);
			this.lblLabel.TabIndex = 7;
			this.lblLabel.Text = "Label";
			// 
			// txtLabel
			// 
			this.txtLabel.Location = new System.Drawing.Point(7, 175);
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.Size = new System.Drawing.Size(175, 20);
			this.txtLabel.TabIndex = 8;
			this.txtLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(TextBox_MouseDown_HideToolTip);
			this.txtLabel.MouseEnter += new System.EventHandler(TextBox_MouseEnter_DisplayToolTip);
			this.txtLabel.MouseLeave += new System.EventHandler(TextBox_MouseLeave_HideToolTip);
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(4, 201);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(60, 13);
			this.lblDescription.TabIndex = 9;
			this.lblDescription.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(6, 220);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(175, 20);
			this.txtDescription.TabIndex = 10;
			this.txtDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(TextBox_MouseDown_HideToolTip);
			this.txtDescription.MouseEnter += new System.EventHandler(TextBox_MouseEnter_DisplayToolTip);
			this.txtDescription.MouseLeave += new System.EventHandler(TextBox_MouseLeave_HideToolTip);
			// 
			// lblJournalTypes
			// 
			this.lblJournalTypes.AutoSize = true;
			this.lblJournalTypes.Location = new System.Drawing.Point(3, 248);
			this.lblJournalTypes.Name = "lblJournalTypes";
			this.lblJournalTypes.Size = new System.Drawing.Size(73, 13);
			this.lblJournalTypes.TabIndex = 11;
			this.lblJournalTypes.Text = "Journal Types";
			// 
			// chlJournalTypes
			// 
			this.chlJournalTypes.CheckOnClick = true;
			this.chlJournalTypes.FormattingEnabled = true;
			this.chlJournalTypes.Items.AddRange(new object[] {
            "All",
            "Auto-reversing",
            "Regular",
            "Auto-reversal"});
			this.chlJournalTypes.Location = new System.Drawing.Point(6, 263);
			this.chlJournalTypes.Name = "chlJournalTypes";
			this.chlJournalTypes.Size = new System.Drawing.Size(175, 64);
			this.chlJournalTypes.TabIndex = 12;
			this.chlJournalTypes.ThreeDCheckBoxes = true;
			this.chlJournalTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(chlJournalTypes_ItemCheck);
			// 
			// lblBalanceTypes
			// 
			this.lblBalanceTypes.AutoSize = true;
			this.lblBalanceTypes.Location = new System.Drawing.Point(4, 335);
			this.lblBalanceTypes.Name = "lblBalanceTypes";
			this.lblBalanceTypes.Size = new System.Drawing.Size(78, 13);
			this.lblBalanceTypes.TabIndex = 13;
			this.lblBalanceTypes.Text = "Balance Types";
			// 
			// chlBalanceTypes
			// 
			this.chlBalanceTypes.CheckOnClick = true;
			this.chlBalanceTypes.FormattingEnabled = true;
			this.chlBalanceTypes.Items.AddRange(new object[] {
            "All",
            "Unbalanced",
            "Balanced By Entity",
            "Balanced"});
			this.chlBalanceTypes.Location = new System.Drawing.Point(7, 350);
			this.chlBalanceTypes.Name = "chlBalanceTypes";
			this.chlBalanceTypes.Size = new System.Drawing.Size(175, 64);
			this.chlBalanceTypes.TabIndex = 14;
			this.chlBalanceTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlBalanceTypes_ItemCheck);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(3, 421);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(37, 13);
			this.lblStatus.TabIndex = 15;
			this.lblStatus.Text = "Status";
			// 
			// chlStatus
			// 
			this.chlStatus.CheckOnClick = true;
			this.chlStatus.FormattingEnabled = true;
			this.chlStatus.Items.AddRange(new object[] {
            "All",
            "Working",
            "Approved",
            "Rejected",
            "Posted",
            "Submitted"});
			this.chlStatus.Location = new System.Drawing.Point(6, 436);
			this.chlStatus.Name = "chlStatus";
			this.chlStatus.Size = new System.Drawing.Size(176, 94);
			this.chlStatus.TabIndex = 16;
			this.chlStatus.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(chlStatus_ItemCheck);
			// 
			// tlbActionToolBar
			// 
			this.tlbActionToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.tlbActionToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlbActionToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cboViewColumns,
            this.toolStripSeparator1,
            this.cboNew,
            this.btnEdit,
            this.btnDelete,
            this.toolStripSeparator2,
            this.btnSubmit,
            this.btnUnsubmit,
            this.btnApprove,
            this.btnReject,
            this.btnPost,
            this.btnUnpost,
            this.toolStripSeparator3,
            this.btnRefresh,
            this.toolStripSeparator7,
            this.btnReports,
            this.toolStripSeparator8,
            this.tbbShowHideFilter});
			this.tlbActionToolBar.Location = new System.Drawing.Point(1, 73);
			this.tlbActionToolBar.Name = "tlbActionToolBar";
			this.tlbActionToolBar.Size = new System.Drawing.Size(375, 25);
			this.tlbActionToolBar.TabIndex = 2;
			this.tlbActionToolBar.TabStop = true;
			// 
			// cboViewColumns
			// 
			this.cboViewColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.cboViewColumns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnsToolStripMenuItem,
            this.toolStripSeparator4,
            this.reorderColumnsToolStripMenuItem1});
            this.cboViewColumns.Image = ((System.Drawing.Image)(resources.GetObject("cboViewColumns.Image")));
			this.cboViewColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cboViewColumns.Name = "cboViewColumns";
			this.cboViewColumns.Size = new System.Drawing.Size(45, 22);
			this.cboViewColumns.Text = "View";
			// 
			// columnsToolStripMenuItem
			// 
			this.columnsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllToolStripMenuItem1,
            this.toolStripSeparator5,
            this.toolStripSeparator6,
            this.manageColumnsToolStripMenuItem1});
			this.columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
			this.columnsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.columnsToolStripMenuItem.Text = "Columns";
			// 
			// showAllToolStripMenuItem1
			// 
			this.showAllToolStripMenuItem1.Name = "showAllToolStripMenuItem1";
			this.showAllToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
			this.showAllToolStripMenuItem1.Text = "Show All";
			this.showAllToolStripMenuItem1.Click += new System.EventHandler(columnsMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(174, 6);
			// 
			// manageColumnsToolStripMenuItem1
			// 
			this.manageColumnsToolStripMenuItem1.Name = "manageColumnsToolStripMenuItem1";
			this.manageColumnsToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
			this.manageColumnsToolStripMenuItem1.Text = "Manage Columns...";
			this.manageColumnsToolStripMenuItem1.Click += new System.EventHandler(columnsMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(172, 6);
			// 
			// reorderColumnsToolStripMenuItem1
			// 
			this.reorderColumnsToolStripMenuItem1.Name = "reorderColumnsToolStripMenuItem1";
			this.reorderColumnsToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
			this.reorderColumnsToolStripMenuItem1.Text = "Reorder Columns...";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// cboNew
			// 
			this.cboNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.cboNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.journalToolStripMenuItem,
            this.journalFromTemplateToolStripMenuItem});
            this.cboNew.Image = ((System.Drawing.Image)(resources.GetObject("cboNew.Image")));
			this.cboNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cboNew.Name = "cboNew";
			this.cboNew.Size = new System.Drawing.Size(44, 22);
			this.cboNew.Text = "New";
			// 
			// journalToolStripMenuItem
			// 
			this.journalToolStripMenuItem.Name = "journalToolStripMenuItem";
			this.journalToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.journalToolStripMenuItem.Text = "Journal";
			// 
			// journalFromTemplateToolStripMenuItem
			// 
			this.journalFromTemplateToolStripMenuItem.Name = "journalFromTemplateToolStripMenuItem";
			this.journalFromTemplateToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.journalFromTemplateToolStripMenuItem.Text = "Journal From Template";
			// 
			// btnEdit
			// 
			this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEdit.Image = global::Journals.Properties.Resources.journal_edit_16_ena;
			this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(23, 22);
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Image = global::Journals.Properties.Resources.journal_delete_16_ena;
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 22);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// btnSubmit
			// 
			this.btnSubmit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSubmit.Image = global::Journals.Properties.Resources.journal_submit_16_ena;
			this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(23, 22);
			this.btnSubmit.Text = "Submit";
			this.btnSubmit.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// btnUnsubmit
			// 
			this.btnUnsubmit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnUnsubmit.Image = global::Journals.Properties.Resources.journal_unsubmit_16_ena;
			this.btnUnsubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUnsubmit.Name = "btnUnsubmit";
			this.btnUnsubmit.Size = new System.Drawing.Size(23, 22);
			this.btnUnsubmit.Text = "Unsubmit";
			this.btnUnsubmit.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// btnApprove
			// 
			this.btnApprove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnApprove.Image = global::Journals.Properties.Resources.journal_approve_16_ena;
			this.btnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnApprove.Name = "btnApprove";
			this.btnApprove.Size = new System.Drawing.Size(23, 22);
			this.btnApprove.Text = "Approve";
			this.btnApprove.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// btnReject
			// 
			this.btnReject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnReject.Image = global::Journals.Properties.Resources.journal_reject_16_ena;
			this.btnReject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnReject.Name = "btnReject";
			this.btnReject.Size = new System.Drawing.Size(23, 22);
			this.btnReject.Text = "Reject";
			this.btnReject.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// btnPost
			// 
			this.btnPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPost.Image = global::Journals.Properties.Resources.journal_post_16_ena;
			this.btnPost.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPost.Name = "btnPost";
			this.btnPost.Size = new System.Drawing.Size(23, 22);
			this.btnPost.Text = "Post";
			this.btnPost.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// btnUnpost
			// 
			this.btnUnpost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnUnpost.Image = global::Journals.Properties.Resources.journal_unpost_16_ena;
			this.btnUnpost.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUnpost.Name = "btnUnpost";
			this.btnUnpost.Size = new System.Drawing.Size(23, 22);
			this.btnUnpost.Text = "Unpost";
			this.btnUnpost.Click += new System.EventHandler(this.ActionButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// btnRefresh
			// 
			this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRefresh.Image = global::Journals.Properties.Resources.refresh;
			this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(23, 22);
			this.btnRefresh.Text = "Refresh";
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// btnReports
			// 
			this.btnReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnReports.Image = ((System.Drawing.Image)(resources.GetObject("btnReports.Image")));
			this.btnReports.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnReports.Name = "btnReports";
			this.btnReports.Size = new System.Drawing.Size(23, 22);
			this.btnReports.Text = "Reports";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
			// 
			// tbbShowHideFilter
			// 
			this.tbbShowHideFilter.Checked = true;
			this.tbbShowHideFilter.CheckOnClick = true;
			this.tbbShowHideFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tbbShowHideFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbShowHideFilter.Image = global::Journals.Properties.Resources.journal_filter_16_ena;
			this.tbbShowHideFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbShowHideFilter.Name = "tbbShowHideFilter";
			this.tbbShowHideFilter.Size = new System.Drawing.Size(23, 22);
			this.tbbShowHideFilter.Text = "Show/Hide Filters";
			this.tbbShowHideFilter.ToolTipText = "Show/Hide Filters";
			this.tbbShowHideFilter.Click += new System.EventHandler(this.tbbShowHidePOV_Click);
			// 
			// lblActions
			// 
			this.lblActions.AutoSize = true;
			this.lblActions.Location = new System.Drawing.Point(3, 56);
			this.lblActions.Name = "lblActions";
			this.lblActions.Size = new System.Drawing.Size(42, 13);
			this.lblActions.TabIndex = 1;
			this.lblActions.Text = "Actions";
			// 
			// lvwJournalList
			// 
			this.lvwJournalList.AllowColumnReorder = true;
            this.lvwJournalList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.lvwJournalList.FullRowSelect = true;
			this.lvwJournalList.GridLines = true;
			this.lvwJournalList.HideSelection = false;
			this.lvwJournalList.Location = new System.Drawing.Point(1, 112);
			this.lvwJournalList.Name = "lvwJournalList";
			this.lvwJournalList.Size = new System.Drawing.Size(548, 469);
			this.lvwJournalList.TabIndex = 3;
			this.lvwJournalList.UseCompatibleStateImageBehavior = false;
			this.lvwJournalList.View = System.Windows.Forms.View.Details;
			this.lvwJournalList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvwJournalList_ColumnClick);
			this.lvwJournalList.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(lvwJournalList_ColumnReordered);
			this.lvwJournalList.DoubleClick += new System.EventHandler(lvwJournalList_DoubleClick);
			// 
			// grpFilters
			// 
            this.grpFilters.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Right)));
			this.grpFilters.Controls.Add(this.tstSearchEntity);
			this.grpFilters.Controls.Add(this.chlStatus);
			this.grpFilters.Controls.Add(this.lblFilters);
			this.grpFilters.Controls.Add(this.lblStatus);
			this.grpFilters.Controls.Add(this.tlbFilters);
			this.grpFilters.Controls.Add(this.chlBalanceTypes);
			this.grpFilters.Controls.Add(this.lblEntity);
			this.grpFilters.Controls.Add(this.lblBalanceTypes);
			this.grpFilters.Controls.Add(this.txtEntity);
			this.grpFilters.Controls.Add(this.chlJournalTypes);
			this.grpFilters.Controls.Add(this.lblJournalTypes);
			this.grpFilters.Controls.Add(this.lblGroup);
			this.grpFilters.Controls.Add(this.txtDescription);
			this.grpFilters.Controls.Add(this.txtGroup);
			this.grpFilters.Controls.Add(this.lblDescription);
			this.grpFilters.Controls.Add(this.lblLabel);
			this.grpFilters.Controls.Add(this.txtLabel);
			this.grpFilters.Location = new System.Drawing.Point(551, 46);
			this.grpFilters.Name = "grpFilters";
			this.grpFilters.Size = new System.Drawing.Size(220, 535);
			this.grpFilters.TabIndex = 4;
			this.grpFilters.TabStop = false;
			// 
			// tstSearchEntity
			// 
			this.tstSearchEntity.BackColor = System.Drawing.SystemColors.Control;
			this.tstSearchEntity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tstSearchEntity.CanOverflow = false;
			this.tstSearchEntity.Dock = System.Windows.Forms.DockStyle.None;
			this.tstSearchEntity.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tstSearchEntity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEntitySearch});
			this.tstSearchEntity.Location = new System.Drawing.Point(188, 82);
			this.tstSearchEntity.Name = "tstSearchEntity";
			this.tstSearchEntity.Size = new System.Drawing.Size(26, 25);
			this.tstSearchEntity.TabIndex = 4;
			this.tstSearchEntity.TabStop = true;
			// 
			// tsbEntitySearch
			// 
			this.tsbEntitySearch.AutoSize = false;
			this.tsbEntitySearch.BackColor = System.Drawing.SystemColors.Control;
			this.tsbEntitySearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tsbEntitySearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEntitySearch.Image = global::Journals.Properties.Resources.member_selection;
			this.tsbEntitySearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbEntitySearch.Name = "tsbEntitySearch";
			this.tsbEntitySearch.Size = new System.Drawing.Size(23, 21);
			this.tsbEntitySearch.Text = "Search";
			this.tsbEntitySearch.ToolTipText = "Search";
			this.tsbEntitySearch.Click += new System.EventHandler(this.tsbEntitySearch_Click);
			// 
			// tlbFilters
			// 
			this.tlbFilters.AutoSize = false;
			this.tlbFilters.Dock = System.Windows.Forms.DockStyle.None;
			this.tlbFilters.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlbFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnResetFilter,
            this.btnSaveFilter,
            this.btnClearFilter,
            this.tsbApplyFilters});
			this.tlbFilters.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tlbFilters.Location = new System.Drawing.Point(7, 27);
			this.tlbFilters.Name = "tlbFilters";
			this.tlbFilters.Size = new System.Drawing.Size(175, 25);
			this.tlbFilters.Stretch = true;
			this.tlbFilters.TabIndex = 1;
			this.tlbFilters.TabStop = true;
			// 
			// btnResetFilter
			// 
			this.btnResetFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnResetFilter.Image = global::Journals.Properties.Resources.journal_resetfilter_16_ena;
			this.btnResetFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnResetFilter.Name = "btnResetFilter";
			this.btnResetFilter.Size = new System.Drawing.Size(23, 22);
			this.btnResetFilter.Text = "Reset";
			this.btnResetFilter.ToolTipText = "Reset Current Filter";
			this.btnResetFilter.Click += new System.EventHandler(this.btnResetFilter_Click);
			// 
			// btnSaveFilter
			// 
			this.btnSaveFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSaveFilter.Image = global::Journals.Properties.Resources.journal_savefilters_16_ena;
			this.btnSaveFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSaveFilter.Name = "btnSaveFilter";
			this.btnSaveFilter.Size = new System.Drawing.Size(23, 22);
			this.btnSaveFilter.Text = "Save";
			this.btnSaveFilter.ToolTipText = "Save Current Filter";
			this.btnSaveFilter.Click += new System.EventHandler(this.btnSaveFilter_Click);
			// 
			// btnClearFilter
			// 
			this.btnClearFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnClearFilter.Image = global::Journals.Properties.Resources.journal_clearfilters_16_ena;
			this.btnClearFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClearFilter.Name = "btnClearFilter";
			this.btnClearFilter.Size = new System.Drawing.Size(23, 22);
			this.btnClearFilter.Text = "Clear";
			this.btnClearFilter.ToolTipText = "Clear Current Filter";
			this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
			// 
			// tsbApplyFilters
			// 
			this.tsbApplyFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbApplyFilters.Image = global::Journals.Properties.Resources.journal_applyfilter_16_ena;
			this.tsbApplyFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbApplyFilters.Name = "tsbApplyFilters";
			this.tsbApplyFilters.Size = new System.Drawing.Size(23, 22);
			this.tsbApplyFilters.Text = "Apply";
			this.tsbApplyFilters.ToolTipText = "Apply Filters";
			this.tsbApplyFilters.Click += new System.EventHandler(this.tsbApplyFilters_Click);
			// 
			// pnlPOV
			// 
			this.pnlPOV.AllowDrop = true;
			this.pnlPOV.ColumnCount = 9;
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlPOV.Controls.Add(this.cboValue, 7, 1);
			this.pnlPOV.Controls.Add(this.lblValue, 6, 1);
			this.pnlPOV.Controls.Add(this.cboPeriod, 5, 1);
			this.pnlPOV.Controls.Add(this.lblPeriod, 4, 1);
			this.pnlPOV.Controls.Add(this.cboYear, 3, 1);
			this.pnlPOV.Controls.Add(this.lblYear, 2, 1);
			this.pnlPOV.Controls.Add(this.cboScenario, 1, 1);
			this.pnlPOV.Controls.Add(this.lblScenario, 0, 1);
			this.pnlPOV.Controls.Add(this.lblPOV, 0, 0);
			this.pnlPOV.Controls.Add(this.tlsPOV, 8, 1);
			this.pnlPOV.Location = new System.Drawing.Point(0, 0);
			this.pnlPOV.MaximumSize = new System.Drawing.Size(771, 43);
			this.pnlPOV.MinimumSize = new System.Drawing.Size(771, 43);
			this.pnlPOV.Name = "pnlPOV";
			this.pnlPOV.RowCount = 2;
			this.pnlPOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.pnlPOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.pnlPOV.Size = new System.Drawing.Size(771, 43);
			this.pnlPOV.TabIndex = 0;
			// 
			// cboValue
			// 
			this.cboValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboValue.FormattingEnabled = true;
			this.cboValue.Location = new System.Drawing.Point(533, 19);
			this.cboValue.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.cboValue.Name = "cboValue";
			this.cboValue.Size = new System.Drawing.Size(180, 21);
			this.cboValue.TabIndex = 8;
			// 
			// lblValue
			// 
			this.lblValue.AutoSize = true;
			this.lblValue.Location = new System.Drawing.Point(495, 22);
			this.lblValue.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(37, 13);
			this.lblValue.TabIndex = 7;
			this.lblValue.Text = "Value:";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cboPeriod
			// 
			this.cboPeriod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboPeriod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboPeriod.FormattingEnabled = true;
			this.cboPeriod.Location = new System.Drawing.Point(372, 19);
			this.cboPeriod.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.cboPeriod.Name = "cboPeriod";
			this.cboPeriod.Size = new System.Drawing.Size(120, 21);
			this.cboPeriod.TabIndex = 6;
			// 
			// lblPeriod
			// 
			this.lblPeriod.AutoSize = true;
			this.lblPeriod.Location = new System.Drawing.Point(331, 22);
			this.lblPeriod.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(40, 13);
			this.lblPeriod.TabIndex = 5;
			this.lblPeriod.Text = "Period:";
			this.lblPeriod.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cboYear
			// 
			this.cboYear.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboYear.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboYear.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboYear.FormattingEnabled = true;
			this.cboYear.Location = new System.Drawing.Point(268, 19);
			this.cboYear.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.cboYear.Name = "cboYear";
			this.cboYear.Size = new System.Drawing.Size(60, 21);
			this.cboYear.TabIndex = 4;
			// 
			// lblYear
			// 
			this.lblYear.AutoSize = true;
			this.lblYear.Location = new System.Drawing.Point(235, 22);
			this.lblYear.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
			this.lblYear.Name = "lblYear";
			this.lblYear.Size = new System.Drawing.Size(32, 13);
			this.lblYear.TabIndex = 3;
			this.lblYear.Text = "Year:";
			this.lblYear.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cboScenario
			// 
			this.cboScenario.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboScenario.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboScenario.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboScenario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScenario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboScenario.FormattingEnabled = true;
			this.cboScenario.Location = new System.Drawing.Point(56, 19);
			this.cboScenario.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.cboScenario.Name = "cboScenario";
			this.cboScenario.Size = new System.Drawing.Size(176, 21);
			this.cboScenario.TabIndex = 2;
			// 
			// lblScenario
			// 
			this.lblScenario.AutoSize = true;
			this.lblScenario.Location = new System.Drawing.Point(3, 22);
			this.lblScenario.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
			this.lblScenario.Name = "lblScenario";
			this.lblScenario.Size = new System.Drawing.Size(52, 13);
			this.lblScenario.TabIndex = 1;
			this.lblScenario.Text = "Scenario:";
			// 
			// lblPOV
			// 
			this.lblPOV.AutoSize = true;
			this.pnlPOV.SetColumnSpan(this.lblPOV, 9);
			this.lblPOV.Location = new System.Drawing.Point(3, 3);
			this.lblPOV.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblPOV.Name = "lblPOV";
			this.lblPOV.Size = new System.Drawing.Size(71, 13);
			this.lblPOV.TabIndex = 0;
			this.lblPOV.Text = "Point Of View";
			// 
			// tlsPOV
			// 
			this.tlsPOV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tlsPOV.Dock = System.Windows.Forms.DockStyle.None;
			this.tlsPOV.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlsPOV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh});
			this.tlsPOV.Location = new System.Drawing.Point(716, 17);
			this.tlsPOV.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
			this.tlsPOV.Name = "tlsPOV";
			this.tlsPOV.Size = new System.Drawing.Size(26, 25);
			this.tlsPOV.TabIndex = 9;
			this.tlsPOV.TabStop = true;
			// 
			// tsbRefresh
			// 
			this.tsbRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRefresh.Image = global::Journals.Properties.Resources.refresh;
			this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRefresh.Name = "tsbRefresh";
			this.tsbRefresh.Size = new System.Drawing.Size(23, 22);
			this.tsbRefresh.Text = "Refresh";
			this.tsbRefresh.ToolTipText = "Refresh";
			this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
			this.toolStripButton1.Text = "toolStripButton1";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(694, 584);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// Manage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(774, 614);
			this.Controls.Add(this.pnlPOV);
			this.Controls.Add(this.lblActions);
			this.Controls.Add(this.lvwJournalList);
			this.Controls.Add(this.tlbActionToolBar);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.grpFilters);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(790, 652);
			this.Name = "Manage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Journals";
			this.Load += new System.EventHandler(this.Manage_Load);
			this.KeyDown += new KeyEventHandler(KeyDown_HideToolTip);
			this.tlbActionToolBar.ResumeLayout(false);
			this.tlbActionToolBar.PerformLayout();
			this.grpFilters.ResumeLayout(false);
			this.grpFilters.PerformLayout();
			this.tstSearchEntity.ResumeLayout(false);
			this.tstSearchEntity.PerformLayout();
			this.tlbFilters.ResumeLayout(false);
			this.tlbFilters.PerformLayout();
			this.pnlPOV.ResumeLayout(false);
			this.pnlPOV.PerformLayout();
			this.tlsPOV.ResumeLayout(false);
			this.tlsPOV.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void CustomInitialization()
		{
			// One MyToolStripRenderer instance is shared by all four tool strips.
			MyToolStripRenderer tsiRenderer = new MyToolStripRenderer();
			tlbFilters.Renderer = tsiRenderer;
			tlbActionToolBar.Renderer = tsiRenderer;
			tlsPOV.Renderer = tsiRenderer;
			tstSearchEntity.Renderer = tsiRenderer;
			// These static collections survive between instances of the form, so they are emptied
			// here before any request refills them.
			ColumnsNameMap.Clear();
			SavedFilterInformation.Clear();
			OrderedColumnsList.Clear();
			AvailableColumns.Clear();
		}
	}
}
