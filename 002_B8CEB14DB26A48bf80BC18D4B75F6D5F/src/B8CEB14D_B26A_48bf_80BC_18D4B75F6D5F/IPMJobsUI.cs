/*
 * Shows a dialog that lists Auto Predict jobs fetched from a planning REST service. The user can
 * narrow the list with up to four filter tags, and can run, duplicate or delete the selected job
 * or download its report. The constructor fills the three URL templates with the server and
 * application, then loadJobs fetches and deserializes the JSON into the jobs field, fills the list
 * view and builds the autocomplete suggestions. Adding or removing a filter tag runs ShowJob again
 * over every cached job. Each row's Tag holds its index into jobs.items, which the action menu
 * uses to find the job id for request URLs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Oracle.SmartView.Interop.SVRC;
using Resources = PritaLor.Resources;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    public class IPMJobsUI : Form
    {
        /// <summary>
        /// Win32 SendMessage, called here only to set the filter box's placeholder text.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, string lParam);

        /// <summary>
        /// Edit-control message that sets the grey cue banner shown while the box is empty.
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;

        private TextBox txtFilter;
        /// <summary>
        /// Raw text of each active filter in the order it was added: "&lt;type prefix&gt;: value",
        /// "&lt;cube prefix&gt;: value" or a bare job name. Its count drives the four-filter limit.
        /// </summary>
        private List<string> selectedFilters = new List<string>();
        /// <summary>
        /// Autocomplete suggestions built by loadJobs. Type and cube entries are added once each,
        /// and job names are added as they come.
        /// </summary>
        private List<string> allFilters = new List<string>();
        private ContextMenuStrip contextMenu;
        /// <summary>
        /// Last deserialized job list, null until loadJobs succeeds. Row Tags index into its items.
        /// </summary>
        private IPMJobs jobs;
        /// <summary>
        /// Prefixes used both to build suggestions and to parse filters in ShowJob, so the two must
        /// stay identical.
        /// </summary>
        private string strCube = "Cube";
        private string strType = Resources.Strings.STR_TYPE;
        /// <summary>
        /// Screen DPI divided by 96. At 144 DPI this gives 1.5, so the 195x23 box becomes 292x34
        /// after truncation.
        /// </summary>
        private float scaling = 1.0f;
        public IPMJobsUI(string url, string app)
        {
            InitializeComponent();

            var g = Graphics.FromHwnd(IntPtr.Zero);
            scaling = g.DpiX / 96f;

            txtFilter = new TextBox();
            txtFilter.Name = "txtFilter";
            txtFilter.AccessibleName = "Enter jobs filter";
            txtFilter.AccessibleDescription = txtFilter.AccessibleName;
            txtFilter.Size = new Size((int)(195.0f* scaling), (int)(23.0f* scaling));
            txtFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            txtFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            Utils.ApplyDarkTheme(this);
            txtFilter.KeyDown += new KeyEventHandler(txtFilter_KeyDown);
            // Leaving the box also commits the text, if it matches a suggestion.
            txtFilter.LostFocus += new EventHandler(txtFilter_TextChanged);


            flowLayoutPanel1.Controls.Add(txtFilter);
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoScroll = false;

            contextMenu = new ContextMenuStrip();
            ToolStripMenuItem menuRun = new ToolStripMenuItem(Resources.Strings.STR_RUN, PritaLor.Properties.Resources.shuttleright_ena, MenuItem_Click);
            ToolStripMenuItem menuDuplicate = new ToolStripMenuItem(Resources.Strings.STR_DUPLICATE, PritaLor.Properties.Resources.copy, MenuItem_Click);
            ToolStripMenuItem menuDelete = new ToolStripMenuItem(Resources.Strings.STR_DELETE, PritaLor.Properties.Resources.trash_24, MenuItem_Click);
            ToolStripMenuItem menuReport = new ToolStripMenuItem(Resources.Strings.STR_DOWNLOADREPORT, PritaLor.Properties.Resources.download_24, MenuItem_Click);
            contextMenu.Items.Add(menuRun);
            contextMenu.Items.Add(menuDelete);
            contextMenu.Items.Add(menuDuplicate);
            contextMenu.Items.Add(menuReport);

            // Each template holds the server as {0} and the application as {1}. They must be
            // filled before loadJobs reads jobsEndpoint.
            this.jobsEndpoint = string.Format(this.jobsEndpoint, url, app);
            this.joburl = string.Format(this.joburl, url, app);
            this.jobIDActionURL = string.Format(this.jobIDActionURL, url, app);

            // On failure the close is tied to the Load event, so the dialog shuts as soon as it is
            // shown instead of from inside the constructor.
            if (!loadJobs())
            {
                MessageBox.Show(Resources.Strings.STR_IPMJOBS_NOTAVAILABLE, Resources.Strings.STR_CAPTION);
                this.Load += (s, e) => this.Close();
                return;
            }

            AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
            collection.AddRange(allFilters.ToArray());
            txtFilter.AutoCompleteCustomSource = collection;

            // Reading Handle makes sure the native edit control exists before the message is sent.
            SendMessage(txtFilter.Handle, EM_SETCUEBANNER, 0, Resources.Strings.STR_JOBFILTER_EXAMPLE);

            createnew.Visible = false;
        }

        private bool loadJobs()
        {
            try
            {
                // loadJobs also runs after a successful action, so the old rows are cleared first.
                listView1.Items.Clear();

                byte[] bResp;
                string sException = string.Empty;
                string responseHeader = string.Empty;
                // A row set is built only when the request reports success and returns a non-empty
                // body.
                if (Util.SubmitRequest(this.jobsEndpoint, string.Empty, "", null, out bResp, out responseHeader, out sException) && bResp != null && bResp.Length != 0)
                {
                    string res = Encoding.UTF8.GetString(bResp, 0, bResp.Length);
                    jobs = JsonConvert.DeserializeObject<IPMJobs>(res);

                    for (var i = 0; i < jobs.items.Count; ++i)
                    {
                        var item = jobs.items[i];
                        // With no active filter every job is shown. The index i becomes the row's
                        // Tag.
                        AddJobToList(ref item, this.selectedFilters.Count > 0 ? ShowJob(item) : true, i);

                        // If strType were "Type", a job of type "Forecast" in cube "Plan1" would
                        // add "Type: Forecast" and "Cube: Plan1" once, plus its own name.
                        var sAllfilterType = strType + ": " + item.jobType;
                        if (!allFilters.Contains(sAllfilterType))
                            allFilters.Add(sAllfilterType);

                        var sAllfilterCube = strCube + ": " + item.srcCube;
                        if (!allFilters.Contains(sAllfilterCube))
                            allFilters.Add(sAllfilterCube);
                        allFilters.Add(item.name);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }
            // An empty response, a failed request or any exception all give false, and the
            // constructor then has the dialog close as soon as it loads.
            return false;
        }

        /// <summary>
        /// Enter commits the typed filter the same way losing focus does.
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtFilter_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Only text that matches a suggestion case-insensitively becomes a filter. Partial text
        /// stays in the box.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            var currentText = txtFilter.Text;
            if (allFilters.Contains(currentText, StringComparer.OrdinalIgnoreCase))
            {
                int index = allFilters.FindIndex(s => String.Equals(s, currentText, StringComparison.OrdinalIgnoreCase));
                // Replaces the typed text with the stored casing, so the later exact comparisons
                // in ShowJob match the job data.
                txtFilter.Text = allFilters[index];
                btnAddFilter(sender, e);
            }
        }

        /// <summary>
        /// The tag's filterType holds the full filter text, which is the same string stored in
        /// selectedFilters.
        /// </summary>
        private void RemoveFilter(object s, EventArgs args)
        {
            var item = s as FilterTag;
            var value = item.filterType;
            flowLayoutPanel1.Controls.Remove(s as FilterTag);
            selectedFilters.Remove(value);
            ReloadJobsForSelectedFilters();
        }

        private void ReloadJobsForSelectedFilters()
        {
            listView1.Items.Clear();
            for (var i = 0; i < jobs.items.Count(); ++i)
            {
                var item = jobs.items[i];
                AddJobToList(ref item, ShowJob(item), i);
            }

            // Removing a tag brings the count below four again, so the box is re-enabled here.
            txtFilter.Enabled = (selectedFilters.Count < 4);
        }

        /// <summary>
        /// Type, cube and name each start at -1 (no filter), then become 1 on a match or 0 on a
        /// miss. A job is shown unless some category ends at 0. Once a category reaches 1 it stops
        /// changing, so several filters of one kind act as "any of", while different kinds must all
        /// pass. With "Type: A", "Type: B" and "Cube: C", a job of type B in cube C scores 0, then
        /// 1 for type and 1 for cube, and is shown.
        /// </summary>
        private bool ShowJob(IPMJobItem job)
        {
            int filterType = -1;
            int filterCube = -1;
            int filterName = -1;
            foreach (var filter in selectedFilters)
            {
                // "Type: A" splits into "Type" and " A". A name containing ':' splits into several
                // parts and is then checked only against the type and cube prefixes.
                var v = filter.Trim().Split(':');
                var bNameFilter = v.Length == 1;
                var fv = bNameFilter ? v[0].Trim() : v[1].Trim();
                if (bNameFilter && filterName < 1)
                {
                    filterName = (fv == job.name) ? 1 : 0;
                }
                else if (v[0] == strType && filterType != 1)
                {
                    filterType = (fv == job.jobType) ? 1 : 0;
                }
                else if (v[0] == strCube && filterCube != 1)
                {
                    filterCube = (fv == job.srcCube) ? 1 : 0;
                }
            }

            return filterType != 0 && filterCube != 0 && filterName != 0;
        }

        /// <summary>
        /// Subitems follow the column order set in InitializeComponent. Hidden jobs get no row, but
        /// the shown ones keep their original index as Tag.
        /// </summary>
        private void AddJobToList(ref IPMJobItem job, bool showJob, int i)
        {
            if (showJob)
            {
                var li = listView1.Items.Add(job.name);
                li.SubItems.Add(job.jobType);
                li.SubItems.Add(job.srcCube);
                li.SubItems.Add(job.modified);
                li.SubItems.Add(job.jobStartRunTime);
                li.SubItems.Add(job.jobRunStatus);
                li.Tag = i;
            }
        }

        /// <summary>
        /// Called for a committed suggestion. A filter already active only clears the box.
        /// </summary>
        private void btnAddFilter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFilter.Text)) return;
            var v = txtFilter.Text.Trim().Split(':');
            if (selectedFilters.Contains(txtFilter.Text))
            {
                txtFilter.Clear();
                return;
            }

            {
                selectedFilters.Add(txtFilter.Text);
                var bNameFilter = v.Length == 1;
                // Count after adding, so the first tag gets 1 and the fourth gets 4, at which
                // point the box is disabled.
                var nIndex = selectedFilters.Count;
                // Type and cube tags show only the part after the colon, while name tags show the
                // full text.
                FilterTag c = new FilterTag(bNameFilter ? txtFilter.Text : v[1].Trim());
                c.filterType = txtFilter.Text;
                c.OnRemoveClicked += this.RemoveFilter;
                c.adjustWidth(nIndex, scaling, true);
                flowLayoutPanel1.Controls.Add(c);
                txtFilter.Clear();

                ReloadJobsForSelectedFilters();
                txtFilter.Enabled = (nIndex < 4);
                // adjust other filter tags
                if (nIndex > 2)
                {
                    for (var i = 0; i < nIndex; ++i)
                    {
                        ((FilterTag)flowLayoutPanel1.Controls[i + 1]).adjustWidth(nIndex + 1, scaling, false);
                    }
                }
            }
        }

        private void createnew_Click(object sender, EventArgs e)
        {
        }

        private void action_Click(object sender, EventArgs e)
        {
            // Opens the action menu just below the button.
            this.contextMenu.Show(action, 0, action.Height);
        }

        private void close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Picks the action by comparing the clicked item's caption with the resource strings, so
        /// those captions must stay distinct.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(Resources.Strings.STR_SELECTFORACTION, Resources.Strings.STR_CAPTION);
                return;
            }

            // Tag is the position in jobs.items, which stays valid while the list was built from
            // the current jobs field.
            int selectedIndex = (int)listView1.SelectedItems[0].Tag;
            byte[] bResp = null;
            string sException = string.Empty;
            string responseHeader = string.Empty;
            bool bResult = false;
            if (menuItem.Text == Resources.Strings.STR_RUN)
            {
                // Asks the jobs endpoint to force-run the selected job by its row name as an AUTO
                // PREDICT job, with insights also written as CSV.
                var payload = "{" +
    "\"parameters\":{" +
        "\"forceRun\":true,\"writeInsightsInCSV\":true" +
    "},\"jobType\":\"AUTO PREDICT\"," +
    "\"jobName\":\"" + listView1.SelectedItems[0].Text + "\"}";
                bResult = Util.SubmitRequest(this.joburl, string.Empty,
                    "Content-Type: application/json", Encoding.UTF8.GetBytes(payload), out bResp, out responseHeader, out sException);
                if (bResult)
                {
                    MessageBox.Show("Successfully started the job!",
                    Resources.Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (menuItem.Text == Resources.Strings.STR_DOWNLOADREPORT)
            {
                // Builds "<action base><id>:downloadReport?name=<job name>". This branch returns
                // early, so the list is not reloaded.
                string url = jobIDActionURL + jobs.items[selectedIndex].id +
                    ":downloadReport?name=" + jobs.items[selectedIndex].name;
                downloadReport(url);
                return;
            }
            else if (menuItem.Text == Resources.Strings.STR_DELETE)
            {
                // Cancelling the confirmation returns without sending a request or reloading.
                if (MessageBox.Show(string.Format(Resources.Strings.STR_DELETEJOB, jobs.items[selectedIndex].name),
                    Resources.Strings.STR_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    bResult = Util.SubmitRequest(this.jobIDActionURL + jobs.items[selectedIndex].id, "DELETE", "", null, out bResp, out responseHeader, out sException);
                }
                else
                {
                    return;
                }
            }
            else if (menuItem.Text == Resources.Strings.STR_DUPLICATE)
            {
                // Asks the service to duplicate the job with the given id. On failure the response
                // body is handed to Util.DisplayException.
                bResult = Util.SubmitRequest(this.jobIDActionURL + jobs.items[selectedIndex].id + ":duplicate?ipmJobId=" + jobs.items[selectedIndex].id, "POST", "", null, out bResp, out responseHeader, out sException);
                if (!bResult)
                {
                    Util.DisplayException(bResp);
                }
            }
            // Any successful run, delete or duplicate reloads the list so it shows the server's
            // new state.
            if (bResult) { loadJobs(); }

        }

        /// <summary>
        /// Sends a GET through the Smart View connector and treats any status other than 200 or 201
        /// as an error body. Otherwise it reads the response as a zip archive, extracts the first
        /// .xlsx entry into a new temporary folder, closes the dialog and opens the file with its
        /// shell association. Any exception, including a zip with no workbook, is shown in a
        /// message box.
        /// </summary>
        public void downloadReport(string url)
        {
            string sMessage = string.Empty;
            string sHeaderResponse = string.Empty;
            byte[] bResp = null;
            string sException = string.Empty;

            try
            {
                string contentType = "Content-Type: application/json";
                string accept = "Accept: */*";

                string requestHeader = contentType + Environment.NewLine +
                                       accept + Environment.NewLine +
                                       "Pragma: no-cache" + Environment.NewLine;

                ISVConnector5 svrc = new SVConnector() as ISVConnector5;
                // Escapes characters such as spaces in the job name, but keeps '?', ':' and '=' so
                // the query stays intact.
                url = Uri.EscapeUriString(url);

                // bResp is still null here, so the GET carries no body.
                byte[] response = svrc.SendHttpRequest4(url,
                                    "GET",
                                    bResp,
                                    requestHeader,
                                    out sHeaderResponse);

                string sStatusCode = Util.GetStatusCode(sHeaderResponse);
                if (sStatusCode != "200" &&
                    sStatusCode != "201")
                {
                    Util.DisplayException(response);
                    return;
                }

                byte[] zipBytes = response;

                // A fresh GUID-named folder keeps each download from colliding with earlier
                // reports. entry.Name drops any folder path inside the archive.
                string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(tempFolder);
                string xlsxPath = null;
                // Unzip only the first .xlsx file
                using (MemoryStream ms = new MemoryStream(zipBytes))
                using (ZipArchive archive = new ZipArchive(ms, ZipArchiveMode.Read))
                {
                    foreach (var entry in archive.Entries)
                    {
                        if (entry.FullName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                        {
                            xlsxPath = Path.Combine(tempFolder, entry.Name);
                            entry.ExtractToFile(xlsxPath, true);
                            break;
                        }
                    }
                }

                if (xlsxPath == null)
                    throw new Exception("No Report file found in ZIP.");

                // The dialog closes before the workbook is launched.
                this.Close();

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = xlsxPath,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    Resources.Strings.STR_CAPTION,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fixed layout in unscaled pixels. Its column order must match the subitem order in
        /// AddJobToList.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.type = new System.Windows.Forms.ColumnHeader();
            this.cubes = new System.Windows.Forms.ColumnHeader();
            this.lastmodified = new System.Windows.Forms.ColumnHeader();
            this.lastrun = new System.Windows.Forms.ColumnHeader();
            this.status = new System.Windows.Forms.ColumnHeader();
            this.close = new System.Windows.Forms.Button();
            this.createnew = new System.Windows.Forms.Button();
            this.action = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.type,
            this.cubes,
            this.lastmodified,
            this.lastrun,
            this.status});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(5, 28);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(792, 381);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // name
            // 
            this.name.Text = Resources.Strings.STR_NAME;
            this.name.Width = 279;
            // 
            // type
            // 
            this.type.Text = Resources.Strings.STR_TYPE;
            this.type.Width = 87;
            // 
            // cubes
            // 
            this.cubes.Text = Resources.Strings.STR_CUBES;
            // 
            // lastmodified
            // 
            this.lastmodified.Text = Resources.Strings.STR_LASTMODIFIED;
            this.lastmodified.Width = 128;
            // 
            // lastrun
            // 
            this.lastrun.Text = Resources.Strings.STR_LASTRUN;
            this.lastrun.Width = 112;
            // 
            // status
            // 
            this.status.Text = Resources.Strings.STR_JOBSTATUS;
            this.status.Width = 116;
            // 
            // close
            // 
            this.close.Location = new System.Drawing.Point(722, 415);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 4;
            this.close.Text = Resources.Strings.STR_CLOSE;
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // createnew
            // 
            this.createnew.Location = new System.Drawing.Point(5, 415);
            this.createnew.Name = "createnew";
            this.createnew.Size = new System.Drawing.Size(75, 23);
            this.createnew.TabIndex = 2;
            this.createnew.Text = Resources.Strings.STR_CREATE;
            this.createnew.UseVisualStyleBackColor = true;
            this.createnew.Click += new System.EventHandler(this.createnew_Click);
            // 
            // action
            // 
            this.action.Image = PritaLor.Properties.Resources.FRCS_IMG_DM_discloseexpanded_ena;
            this.action.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.action.Location = new System.Drawing.Point(645, 415);
            this.action.Name = "action";
            this.action.Size = new System.Drawing.Size(75, 23);
            this.action.TabIndex = 3;
            this.action.Text = Resources.Strings.STR_ACTION;
            this.action.UseVisualStyleBackColor = true;
            this.action.Click += new System.EventHandler(this.action_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(5, 1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(792, 26);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // IPMJobsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(800, 443);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.action);
            this.Controls.Add(this.createnew);
            this.Controls.Add(this.close);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPMJobsUI";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.Strings.STR_IPM_CONFIGURE;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components;
        private ListView listView1;
        private ColumnHeader name;
        private ColumnHeader type;
        private ColumnHeader cubes;
        private ColumnHeader lastmodified;
        private ColumnHeader lastrun;
        private Button close;
        private Button createnew;
        private Button action;
        private ColumnHeader status;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Fetches up to 30 objects whose JSON query selects Auto Predict jobs. The doubled braces
        /// become literal braces after string.Format.
        /// </summary>
        private string jobsEndpoint = "{0}/HyperionPlanning/efsuirest/v3/internal/applications/{1}/objects?limit=30&q={{\"objectType\":\"Auto Predict Job\"}}";
        private string joburl = "{0}/HyperionPlanning/efsuirest/v3/applications/{1}/jobs";
        /// <summary>
        /// Ends with a slash so that a job id, and optionally an ":action" suffix, can be appended
        /// directly.
        /// </summary>
        private string jobIDActionURL = "{0}/HyperionPlanning/efsuirest/epm/v1/internal/applications/{1}/autopredict/";
    }
}
