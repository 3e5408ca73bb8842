/*
 * A dialog that shows a report's prompts, lets the user tick members for each, and builds a report
 * execution URL from the choices. On load it reads the prompt list from url + "/prompts". It can
 * also read earlier selections, POVs and a report id from the active document's metadata, and it
 * adds one MRPrompt row per prompt. When a prompt asks for members, OnMemberSelection finds the
 * connection whose data source holds that dimension and hands the dimension's members back to the
 * prompt. OK joins the global POV and prompt choices into query parameters, which the caller reads
 * through GetUpdatedURL.
 */
using CommonUtils;
using Oracle.SmartView.Interop.SVRC;
using static B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.ReportJSONParser;

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using PritaLor.Resources;
using System.Linq;
using System.Drawing;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
	/** A form used to select prompt
	 * */
	public class SelectPrompts : Form
	{
		/// <summary>
		/// @c url -URL for the BIP service.
		/// </summary>
		private string url;

		/// <summary>
		/// @c selectedprompts -Dictionary of the value selected for each prompt(dimension).
		/// </summary>
		private Dictionary<string, List<string>> selectedprompts;

		/// <summary>
		/// @c selectedpovs -Dictionary of the values selected for each POV.
		/// </summary>
		private Dictionary<string, string> selectedpovs;

		/// <summary>
		/// SV member and dimension lists need these.
		/// </summary>
		private ISVConnection2 m_conn;
		/// <summary>
		/// Data sources, each pairing a connection with the dimensions it serves; setDSList makes
		/// the first entry's connection the default m_conn.
		/// </summary>
		private List<GridDataSource> m_dslist;

		private System.ComponentModel.IContainer components = null;
		private TableLayoutPanel tableLayoutPanel1;
		private Button buttonCancel;
		private Button buttonOK;

		/// <summary>
		/// Stays "" until load and when the report has no prompts, is set to "_canceled_" once
		/// prompts load, and is replaced by the full URL only when OK passes the mandatory check.
		/// </summary>
		private string updatedURL = "";

		/// <summary>
		/// Filled only by ReadMRMetadataEx, so it stays "" when metadata reading is off;
		/// SetDSListIfRequired puts it in its request path.
		/// </summary>
		private string rptID = "";
		private bool readActiveDocMetadata = true;

		SVConnector SV = new SVConnector();

		/// <summary>
		///  SelectPrompts
		/// </summary>
		public SelectPrompts(string inurl, bool readMetadata = true)
		{
			InitializeComponent();

			Utils.ApplyDarkTheme(this);

            this.Text = Strings.STR_SELECTPROMPTS;
            buttonOK.Text = Strings.STR_OK;
            buttonCancel.Text = Strings.STR_CANCEL;
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                tableLayoutPanel1.RightToLeft = RightToLeft.Yes;
            }

			url = inurl;
			readActiveDocMetadata = readMetadata;

			this.Text = Strings.STR_SELECTPROMPTS;
			buttonOK.Text = Strings.STR_OK;
			buttonCancel.Text = Strings.STR_CANCEL;

            // A zero handle gives the screen's Graphics; the row height scales 52 by DPI/96, e.g.
            // 144 DPI gives 1.5 and Floor(78) = 78.
            var hdc = (IntPtr)0;
            var g = Graphics.FromHwnd(hdc);
            float DpiX = g.DpiX / 96;

            int multiplier = Convert.ToInt32(Math.Floor(52 * DpiX));
            promptHeight = multiplier;
        }

		public const int WS_EX_LAYOUTRTL = 0x00400000; //0x00400000 for mirrored layout with arabic locale
		public const int WS_EX_NOINHERITLAYOUT = 0x00100000;//0x00100000 for entire form layout in a localized windows system.

		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				// The mirrored layout is applied only at run time in a right-to-left UI culture,
				// never in the designer.
				if ((System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft) && (!DesignMode))
				{
					cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
				}
				
				return cp;
			}
		}
		
		
		/// <summary>
		/// A non-null list must hold at least one entry, since its first data source's connection
		/// is read.
		/// </summary>
		public void setDSList(List<GridDataSource> dslist)
		{
			m_dslist = dslist;
			if( m_dslist != null )
			{
				m_conn = m_dslist[0].conn;
			}
		}

		public string GetUpdatedURL() { return updatedURL; }

		private List<string> mandatoryPrompts = new List<string>();
		private int promptHeight = 50;

        /// <summary>
        /// A colon separates a dimension from its member in the query, so a member with a colon is
        /// quoted, e.g. A:B becomes "A:B".
        /// </summary>
        String AddQuoteIfNecessary(String val)
		{ 
			if (val.Contains(":"))
			{
				val = "\"" + val + "\"";
			}
			return val;
		}

		/// <summary>
		/// Get the Dimension if it has not been loaded
		/// </summary>
		private void SetDSListIfRequired()
		 {
			if( m_dslist == null ) 
			{
				// The service root is the part of url before "/epm/", with the report info path
				// and rptID appended.
				String rptUrl = url.Substring(0, url.IndexOf("/epm/")) + "/epm/irest/v1/__svinfo/reports/" + rptID + "?fields=all";
				try
				{
					Byte[] respData;
					String respHeader = String.Empty;
					String respCode = String.Empty;
					// Any failure is swallowed and leaves m_dslist null, so the next call tries
					// the request again.
					bool bStatus = Util.SubmitRequest(rptUrl, String.Empty, String.Empty /* Content */,
														   null, out respData, out respHeader, out respCode);
					if (bStatus && respData != null && respData.Length>0)
					{
						String strData = System.Text.Encoding.UTF8.GetString(respData, 0, respData.Length);
						m_dslist = ReportJSONParser.GetDatasourceListEx(strData);
					}
				}
				catch (Exception) { }
			}
		 }

		/// <summary>
		/// Update the connection for the dimension from the list
		/// </summary>
		private void updateConnForDim(String dimname)
		 {
			// The first data source listing the dimension wins; with no match, m_conn keeps
			// whatever connection it held before.
			SetDSListIfRequired();
			if( m_dslist != null ) 
			 {
				for( Int32 idsx = 0; idsx < m_dslist.Count; idsx++ ) {
					GridDataSource ds = m_dslist[idsx];
					foreach (String dim in ds.dims)
					{
						if( dim == dimname ) {
							m_conn = ds.conn;
							return;
						}
					}
				}
			 }
		 }

		/// <summary>
		///  Loads the members of a dimension and shows them in the prompt
		/// </summary> 
		public void OnMemberSelection(Object sender, String dimname)
		{
			updateConnForDim(dimname);
			if( m_conn != null ) 
			{
				try
				{
					if( !m_conn.IsConnected() ) {
						m_conn.Connect();
					}
					String memoption = "None";

					// We specify we want recurse on sub levels and all levels, no cross dimension
					// (which would be something like specifying Product X Market, which we don't
					// want to use) and no limit to numbers of members.
					List<MSDimension> dims_p = new List<MSDimension>();
					MSDimension dims_p_d = new MSDimensionClass(); // in code point we use interface, so explicitly use class type
					dims_p_d.Name = dimname;
					List<MSMember> mems_p = new List<MSMember>();		// empty member spec
					dims_p_d.Members = mems_p.ToArray();
					dims_p.Add( dims_p_d );
					MSDimension[] dims = dims_p.ToArray();

					MSDimension[] dims_out = null;
					// Only one dimension is requested, so its members come back in dims_out[0];
					// each member's Name and Description become the list entry's name and display
					// name.
					if (((ISVConnector2)SV).GetMembersEx ((SVConnection)m_conn, true, true, true, true, memoption, dims, ref dims_out)) 
					{
						List<MemberList> retList = new List<MemberList>();

						foreach (MSMember member in dims_out[0].Members)
						{
							MemberList member_out = new MemberList ();
							member_out._name = member.Name;
							member_out.displayName = member.Description;
							retList.Add(member_out);
						}
						((MRPrompt)sender).DisplaySelectedList(retList);
					}
				}
				catch (Exception) {}
			}
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// Without saved POVs, each global POV dimension that has suggested members contributes
			// its first one, preferring uniqueName over name.
			String strpovs = "globalPov=";
			int povcount = 0;
			if (selectedpovs == null)
			{
				ReportJSONParser jsondata = new ReportJSONParser(url + "/globalPov?fields=all", "");
				ReportPOVsListJSON povlist_out = jsondata.GetPOVList();
				povcount = povlist_out._iCount;
				int oldcount = 0;
				foreach (POVDimensionItems item in povlist_out._items)
				{
					if (item._suggestedMembers.Count > 0)
					{	
						// povcount counts down the items still to visit, so with three items that
						// all have members the result is "globalPov=D1:m,D2:m,D3:m".
						if (oldcount > 0 && povcount > 0)
						{ 
							strpovs = strpovs + ","; 
						}
						var refmember = item._suggestedMembers[0].uniqueName.Length > 0 ? item._suggestedMembers[0].uniqueName : item._suggestedMembers[0]._name;
						strpovs = strpovs + item.name + ":" + AddQuoteIfNecessary(refmember);
						oldcount++;
					}
					povcount--;
				}
			}
			else
			{
				// Saved POVs are joined in dictionary order, and their values are used as stored.
				for (int i = 0; i < selectedpovs.Count; i++)
				{
					if (i > 0) { strpovs = strpovs + ","; }
					var item = selectedpovs.ElementAt(i);
					strpovs = strpovs + item.Key + ":" + item.Value;
				}
			}

			String strprompts = "prompts=";
			int promptCount = 0;
			// Every control in the panel is cast to MRPrompt; checked members are joined with ";",
			// e.g. "prompts=P1:a;b,P2:c".
			foreach (Control ctrl in tableLayoutPanel1.Controls)
			{
				List<String> list_checkedmembers_tmp = ((MRPrompt)ctrl).GetCheckedList();
				String strPromptID = ((MRPrompt)ctrl).GetPromptID();
				if (list_checkedmembers_tmp.Count > 0)
				{
					if (promptCount > 0 && promptCount < tableLayoutPanel1.Controls.Count && strprompts!="prompts=") { strprompts = strprompts + ","; }
					strprompts = strprompts + strPromptID + ":" + String.Join(";", list_checkedmembers_tmp.ToArray());
				}
				if (list_checkedmembers_tmp.Count == 0)
				{
					string dimname = ((MRPrompt)ctrl).GetDimName();
					// A mandatory prompt with nothing checked shows a message and returns, leaving
					// the dialog open and updatedURL unchanged.
					if (mandatoryPrompts.Contains(dimname))
					{
						MessageBoxCultured.Show(Strings.STR_PROMPTSELECTION_MISSING + ((MRPrompt)ctrl).GetPromptLabel(), Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				promptCount++;
			}
			// Escaping "&" as %26 keeps an ampersand in a member name from starting a new query
			// parameter.
			strpovs = "&" + strpovs.Replace("&", "%26");
			strprompts = "&" + strprompts.Replace("&", "%26");
			updatedURL = url + "/executedReport?format=xlsx" + strpovs + strprompts;
			Close();
		}
		
		
		private void SelectPrompts_Load(object sender, EventArgs e)
		{
			tableLayoutPanel1.HorizontalScroll.Enabled = false;
			tableLayoutPanel1.HorizontalScroll.Visible = false;
			tableLayoutPanel1.AutoScroll = true;

			ReportJSONParser jsondata = new ReportJSONParser(url + "/prompts?fields=all", "");
			ReportPromptsListJSON prompts_out = jsondata.GetPromptList();
			if (prompts_out == null)
			{
				// A failed prompt load marks the dialog cancelled and closes it before the error
				// is shown.
				updatedURL = "_canceled_";
				Close();
				MessageBoxCultured.Show(Strings.STR_PROMPTLOAD_ERROR, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			if (prompts_out._iCount == 0)
			{
				Close();
				return;
			}

			updatedURL = "_canceled_";
			if (readActiveDocMetadata)
			{
				// May fill the saved prompt selections, saved POVs and rptID from the active
				// document.
				ReportJSONParser.ReadMRMetadataEx(ref selectedprompts, ref selectedpovs, ref rptID);
			}

			tableLayoutPanel1.RowStyles.Clear();
			tableLayoutPanel1.RowCount = prompts_out._items.Count;

			foreach (DimensionItems item in prompts_out._items)
			{
				Boolean bNodefault = true;
				Boolean bPopulatePrompt = (m_dslist != null || readActiveDocMetadata);
				Boolean bForceDefault = item._defaultSelection.Count > 0 && item._defaultSelection[0]._memberId != null;
				List<MemberList> list_tmp = new List<MemberList>();

				// With no saved selections, defaults are checked; a saved selection for this
				// prompt replaces the defaults and turns off forcing; otherwise defaults are
				// checked and bNodefault turns false.
				if (selectedprompts == null)
				{
					foreach (var a in item._defaultSelection)
					{
						MemberList checkitem = a;
						list_tmp.Add(checkitem);
					}
				}
				else if (selectedprompts.ContainsKey(item._promptId))
				{
					bForceDefault = false;
					foreach (var a in selectedprompts[item._promptId])
					{
						MemberList checkitem = new MemberList();
						checkitem._name = a;
						list_tmp.Add(checkitem);
					}
				}
				else
				{
					foreach (var a in item._defaultSelection)
					{
						bNodefault = false;
						MemberList checkitem = a;
						list_tmp.Add(checkitem);
					}
				}

				// A prompt with neither defaults nor suggestions must be filled in before OK
				// succeeds.
				if (item._defaultSelection.Count == 0 && item._suggestedMembers.Count == 0)
				{
					mandatoryPrompts.Add(item._dimensionName);
				}
				if (bPopulatePrompt)
				{
					if(item._suggestedMembers.Count > 0)
					{
						bPopulatePrompt = false;
					}
				}

				// When suggestions are empty, the defaults also serve as the member list to choose
				// from.
				if( bNodefault == false || item._suggestedMembers.Count > 0 || list_tmp.Count == 0 || !readActiveDocMetadata )
				{
					if( item._suggestedMembers.Count == 0 && item._defaultSelection.Count > 0 )
					{
						item._suggestedMembers = item._defaultSelection;
					}
				}

				MRPrompt new_prompt = new MRPrompt();
				new_prompt.SetData(item, bPopulatePrompt, bForceDefault, list_tmp);
				tableLayoutPanel1.Controls.Add(new_prompt);
				// Each prompt row gets the DPI-scaled height worked out in the constructor.
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, promptHeight));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class releases the form and
			// its child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the constructor later replaces the button and title texts with
		/// localized strings, and the Load handler wired here builds the prompt rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.buttonCancel = new Button();
			this.buttonOK = new Button();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Location = new Point(2, 2);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(530, 203);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(457, 208);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(381, 208);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
			// 
			// SelectPrompts
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(536, 236);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPrompts";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Prompt";
			this.Load += new EventHandler(this.SelectPrompts_Load);
			this.ResumeLayout(false);
		}
	}
}
