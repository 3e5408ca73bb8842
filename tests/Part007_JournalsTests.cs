/*
 * Runs the journals extension end to end inside Excel. Each test hands Run a body and, optionally,
 * an answer callback. Run resets and registers JournalService, opens a workbook and a connection,
 * starts CExtension, then runs the body on an STA thread while a Windows Forms timer hands each
 * newly shown form to the answer callback. Forms the callback declines are closed, and their text
 * is kept in Session.Messages for later asserts. Tests check sheet cells through Session.Cell,
 * ribbon state, the requests JournalService recorded, and the stored journals, which Stored looks
 * up by label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HFMJournalGUI;
using Journals;
using JournalServer;
using Oracle.SmartView.Interop.SVRC;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    public class Part007_JournalsTests
    {
        /// <summary>
        /// The same value is passed to JournalService.Register and to the main connection in Run,
        /// and it is embedded in the Connect payload of the provider test.
        /// </summary>
        const string Url = "http://127.0.0.1:19000/hfmadf/officeprovider";
        /// <summary>
        /// Dims and DimVals are index-aligned pairs, so Dims[i] takes DimVals[i]; for example,
        /// Scenario takes Actual. Callers copy them into locals before passing by ref, so a callee
        /// that reassigns its ref argument leaves these static fields alone.
        /// </summary>
        static readonly string[] Dims = { "Scenario", "Year", "Period", "Value" };
        static readonly string[] DimVals = { "Actual", "2025", "January", "<Entity Curr Adjs>" };

        /// <summary>What a run saw: the texts of the message boxes it closed.</summary>
        class Session
        {
            public CExtension Ext;
            public SVConnection Conn;
            public Excel.Application App;
            /// <summary>
            /// Casts on every access, so it fails with InvalidCastException if the extension's
            /// handler is not a RibbonHandler.
            /// </summary>
            public RibbonHandler Ribbon { get { return (RibbonHandler)Ext.RibbonHandler; } }
            /// <summary>
            /// Each entry is "form title: text". It is filled on the UI thread by the timer and
            /// read by tests only after Run has joined that thread.
            /// </summary>
            public List<string> Messages = new List<string>();
            public Excel.Worksheet Sheet { get { return (Excel.Worksheet)App.ActiveSheet; } }
            /// <summary>
            /// Returns Value2, so numbers come back as double and empty cells as null; tests use
            /// Convert.ToString to compare 100.0 as "100".
            /// </summary>
            public object Cell(int row, int col) { return ((Excel.Range)Sheet.Cells[row, col]).Value2; }
        }

        /// <summary>
        /// Starts the journals extension the way the host does (stand-in core with the journals
        /// server, a connection to it, CExtension.StartUp) and runs body on a UI thread. A timer
        /// answers each dialog that opens: answer gets it first and returns true when it handled
        /// it; any other dialog (message boxes) is closed and its text kept.
        /// </summary>
        static Session Run(Action<Session> body, Func<Form, Session, bool> answer = null)
        {
            // Shared between the UI thread and the caller; the caller touches it only after Join,
            // so no locking is needed.
            Session s = new Session();
            // Carries an exception out of the UI thread; one thrown there would not reach the
            // test's call stack. It is rethrown after Join.
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                // Each form is handed over once; without this set, every 100 ms tick would post
                // again for a dialog that is still open.
                HashSet<Form> seen = new HashSet<Form>();
                // A Windows Forms timer ticks only when this thread pumps messages, which in
                // practice happens while a modal dialog or message box is showing.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (o, e) =>
                {
                    // ToList takes a snapshot, because closing or opening forms changes
                    // Application.OpenForms during the loop. The Visible check skips forms created
                    // but not yet shown.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                    {
                        seen.Add(f);
                        // Posted, so that dialogs the answer opens get this timer's ticks too.
                        f.BeginInvoke((Action)(() =>
                        {
                            // A callback returning false means "not mine", so the form falls
                            // through to being recorded and closed like a message box.
                            if (answer == null || !answer(f, s))
                            {
                                // Reads a private instance field named msgbox_text declared on the
                                // form's runtime type. When there is no such field, the recorded
                                // text after the colon is empty.
                                System.Reflection.FieldInfo text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                                s.Messages.Add(f.Text + ": " + (text != null ? text.GetValue(f) : ""));
                                f.Close();
                            }
                        }));
                    }
                };
                try
                {
                    JournalService.Reset();
                    JournalService.Register(Url);
                    s.App = (Excel.Application)StandInCore.OfficeApplication;
                    // Adds a workbook so that ActiveSheet, and with it Session.Sheet and Cell, has
                    // a sheet to point at.
                    s.App.Workbooks.Add();
                    s.Conn = StandInCore.CreateConnection("HFMSRV", "COMMA", "", JournalService.Provider, Url);
                    // The connection is connected before the extension starts, so StartUp and
                    // every later hook work with a live s.Conn.
                    s.Conn.Connect();
                    s.Ext = new CExtension();
                    s.Ext.StartUp(new SVConnOfficeClass());
                    StandInCore.AddExtension(s.Ext);
                    // Started only after setup, just before the body, so that dialogs opened by
                    // the body get answered.
                    timer.Start();
                    body(s);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    timer.Stop();
                    if (s.Ext != null)
                        s.Ext.ShutDown();
                }
            });
            // Windows Forms dialogs and COM interop expect a single-threaded apartment, and it
            // must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The 120000 ms limit is two minutes. A dialog that nothing answers would block the
            // thread forever, so the timeout turns that into a failed test instead of a hung run.
            Assert.True(ui.Join(120000), "the run did not end");
            if (failure != null)
                throw new Exception("run failed: " + failure, failure);
            return s;
        }

        /// <summary>
        /// Searches all nested controls. Single throws when no control, or more than one, has the
        /// name, so a renamed control fails loudly.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true).Single(); }

        /// <summary>
        /// ToolStrip items are not Controls, so Controls.Find cannot reach them. This searches
        /// every strip in the form instead, and First throws when no item matches.
        /// </summary>
        static ToolStripItem Tool(Form f, string name)
        {
            return AllToolStrips(f).SelectMany(t => t.Items.Find(name, true)).First();
        }

        /// <summary>
        /// Walks depth-first and yields each ToolStrip found. It keeps recursing below a strip, so
        /// strips nested inside other controls are also found.
        /// </summary>
        static IEnumerable<ToolStrip> AllToolStrips(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is ToolStrip) yield return (ToolStrip)child;
                foreach (ToolStrip t in AllToolStrips(child)) yield return t;
            }
        }

        static void Select(ListView list, string text)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(i => i.Text == text);
        }

        static Journal Stored(string label) { return JournalService.Journals.SingleOrDefault(j => j.Label == label); }

        static void OpenFromVba(string id)
        {
            string[] dims = Dims, vals = DimVals;
            // Zero is the success code these tests expect from every automation call.
            Assert.Equal(0, new JournalVBA().OpenJournal(id, ref dims, ref vals));
        }

        // ---- jobs

        [Fact]
        public void Start_gives_the_provider_the_ribbon_tab_and_the_connection_actions()
        {
            Run(s =>
            {
                // The extension registers exactly one data provider, under CExtension.ID, and the
                // core must hold it under that key.
                Assert.Equal(new[] { CExtension.ID }, s.Ext.DataProviders);
                Assert.NotNull(StandInCore.DataProviders[CExtension.ID]);
                RibbonGroup[] groups;
                RibbonItem[] items;
                s.Ribbon.GetRibbonDescriptor(out groups, out items);
                Assert.Contains(items, i => i.ID == "Journals_Save");
                Assert.Equal("Oracle &Journals", s.Ribbon.GetLabel("HFM_Journals_ExtRibbon"));
                // Order matters: the three hooks must appear in this order, and their IDs are the
                // strings other tests pass to OnConnectionActionHook.
                Assert.Equal(new[] { "Manage Journals", "Create Journal", "Journal Reports" },
                    s.Ext.GetConnectionActionHooks(s.Conn).Select(h => h.sActionID).ToArray());
                // A connection of another provider offers no journal actions.
                SVConnection other = StandInCore.CreateConnection("OLAP", "Sample", "Basic", "olap", "http://127.0.0.1:9/olap");
                Assert.Empty(s.Ext.GetConnectionActionHooks(other));
            });
        }

        [Fact]
        public void Manage_dialog_lists_filters_and_submits_journals()
        {
            // Starting at -1 tells "dialog never answered" apart from an empty list.
            int listed = -1, filtered = -1;
            Run(s => s.Ext.OnConnectionActionHook(s.Conn, "Manage Journals"), (f, s) =>
            {
                if (!(f is Manage))
                    return false;
                ListView list = Find<ListView>(f, "lvwJournalList");
                listed = list.Items.Count;
                // The wildcard JE_C* matches JE_Cash but not JE_Sales, so the list goes from 2
                // items to 1.
                Find<TextBox>(f, "txtLabel").Text = "JE_C*";
                Tool(f, "tsbApplyFilters").PerformClick();
                filtered = list.Items.Count;
                Select(list, "JE_Cash");
                Tool(f, "btnSubmit").PerformClick();
                // Returning true means Run will not close the dialog, so the callback closes it
                // itself.
                f.Close();
                return true;
            });
            Assert.Equal(2, listed);
            Assert.Equal(1, filtered);
            // The list request carries the dialog's filter fields.
            Assert.Contains(JournalService.Requests, r => r.StartsWith("<req_listJournals") && r.Contains("<label enc=\"0\">JE_C*</label>"));
            Assert.Equal("submitted", Stored("JE_Cash").Status);
        }

        [Fact]
        public void Edit_in_manage_dialog_opens_the_journal_into_the_sheet()
        {
            Run(s =>
            {
                s.Ext.OnConnectionActionHook(s.Conn, "Manage Journals");
                Assert.Equal("Entity", s.Cell(1, 1));
                Assert.Equal("Boston", s.Cell(2, 1));
                Assert.Equal("100", Convert.ToString(s.Cell(2, 4)));
                // The sheet's storage under the key SVJournal must name the opened journal.
                Assert.Contains("label='JE_Cash'", new SVConnOfficeClass().StorageRead(s.Sheet, false, "SVJournal"));
                Assert.Equal("Working", s.Ribbon.GetEditBoxText("Edit_Status"));
                Assert.Equal(1, s.Ribbon.getJournalID());
            }, (f, s) =>
            {
                if (!(f is Manage))
                    return false;
                Select(Find<ListView>(f, "lvwJournalList"), "JE_Cash");
                Tool(f, "btnEdit").PerformClick();
                return true;
            });
        }

        [Fact]
        public void Create_journal_dialog_creates_from_templates()
        {
            Session run = Run(s =>
            {
                s.Ext.OnConnectionActionHook(s.Conn, "Create Journal");
                Assert.Equal("Receivables", s.Cell(2, 2));
                // Saving here stores Accruals, which is what switches the second dialog pass to
                // Rent.
                s.Ribbon.OnClick("Journals_Save", false);
                s.Ext.OnConnectionActionHook(s.Conn, "Create Journal");
            }, (f, s) =>
            {
                if (!(f is CreateJournal))
                    return false;
                bool first = Stored("Accruals") == null;
                Find<RadioButton>(f, first ? "rbtnStandard" : "rbtnRecurring").Checked = true;
                Select(Find<ListView>(f, "lvwJrnlTemplatesList"), first ? "Accruals" : "Rent");
                Find<Button>(f, "btnCreate").PerformClick();
                return true;
            });
            Assert.Equal("working", Stored("Accruals").Status);
            // The Accruals template yields a journal of two lines.
            Assert.Equal(2, Stored("Accruals").Lines.Count);
            // A recurring template makes its journal on the server and only reports it.
            Assert.Equal(1200, Stored("Rent").Lines.Sum(l => l.Debit ?? 0));
            Assert.Contains(run.Messages, m => m.Contains("1 journal(s) created"));
        }

        [Fact]
        public void Create_journal_from_a_grid_selection()
        {
            Run(s =>
            {
                // The grid is a 3 by 3 slice listed row by row, so cell index = row × 3 + col.
                // Boston/Cash/40 is row 1 and Chicago/Sales/-15 is row 2; types mark indices 5 and
                // 8 as data. The Value POV is XML-escaped.
                string adhoc = "<grid><dims><dim id=\"0\" name=\"Entity\" row=\"0\"/><dim id=\"1\" name=\"Account\" row=\"1\"/><dim id=\"2\" name=\"Period\" col=\"0\"/>"
                    + "<dim id=\"3\" name=\"Scenario\" pov=\"Actual\" display=\"Actual\"/><dim id=\"4\" name=\"Year\" pov=\"2025\" display=\"2025\"/><dim id=\"5\" name=\"Value\" pov=\"&lt;Entity Curr Adjs&gt;\" display=\"\"/></dims>"
                    + "<slices><slice rows=\"3\" cols=\"3\"><data><range start=\"0\" end=\"8\"><vals>||January|Boston|Cash|40|Chicago|Sales|-15</vals><types>0|0|0|0|0|1|0|0|1</types></range></data></slice></slices></grid>";
                new SVConnectorClass().Render(ref adhoc);
                s.Sheet.Range["C2:C3"].Select();
                // The button the extension adds to the core's ad hoc group, clicked as the core routes it.
                Assert.True(StandInCore.ClickContextRibbonItem("CreateJournalAdhoc"));
                Assert.Equal("Debit", s.Cell(1, 4));
                Assert.Equal("Boston", s.Cell(2, 1));
                Assert.Equal("40", Convert.ToString(s.Cell(2, 4)));
                // The negative -15 comes back as a credit of 15 in column 5, on the same row as
                // Chicago.
                Assert.Equal("15", Convert.ToString(s.Cell(3, 5)));
            });
            Assert.Contains(JournalService.Requests, r => r.Contains("<selectedCells>5|8</selectedCells>"));
        }

        [Fact]
        public void Analyze_opens_the_posted_data_of_the_selected_lines_on_a_new_sheet()
        {
            Run(s =>
            {
                // Id 2 is JE_Sales; it is posted first so that Analyze has posted data to show.
                OpenFromVba("2");
                s.Ribbon.OnClick("Post", false);
                Excel.Worksheet journal = s.Sheet;
                // Rows 2 and 3 are the journal's two lines, below the header row.
                journal.Range["A2:A3"].Select();
                s.Ribbon.OnClick("Analyze", false);
                Assert.NotEqual(journal.Name, s.Sheet.Name);
                Assert.Equal("Sales", s.Cell(2, 2));
                Assert.Equal("250", Convert.ToString(s.Cell(2, 4)));
                Assert.Equal("Receivables", s.Cell(3, 2));
                Assert.Equal("-250", Convert.ToString(s.Cell(3, 4)));
                // The journal sheet must be left intact after Analyze switched to the new sheet.
                Assert.Equal("Entity", ((Excel.Range)journal.Cells[1, 1]).Value2);
            });
        }

        [Fact]
        public void Ribbon_saves_scans_validates_refreshes_and_runs_the_workflow()
        {
            Session run = Run(s =>
            {
                OpenFromVba("1");
                s.Sheet.Cells[2, 4] = 150;
                s.Sheet.Cells[3, 5] = 150;
                s.Ribbon.OnClick("Journals_Save", false);
                Assert.Equal(150, Stored("JE_Cash").Lines[0].Debit);
                s.Ribbon.OnClick("Scan", false);
                string[] names, values;
                Assert.Equal(0, new JournalVBA().ValidateJournal(out names, out values));
                Assert.Null(names);
                s.Sheet.Cells[2, 4] = 999;
                // Refresh must overwrite the unsaved 999 with the stored 150.
                s.Ribbon.OnClick("Refresh", false);
                Assert.Equal("150", Convert.ToString(s.Cell(2, 4)));
                // Each button moves the status one step, in this order: working to submitted, then
                // approved, then posted.
                foreach (string button in new[] { "Submit", "Approve", "Post" })
                    s.Ribbon.OnClick(button, false);
                Assert.Equal("posted", Stored("JE_Cash").Status);
                // Once posted, UnPost must be enabled and Save disabled.
                Assert.True(s.Ribbon.IsEnabled("UnPost"));
                Assert.False(s.Ribbon.IsEnabled("Journals_Save"));
                foreach (string button in new[] { "UnPost", "Reject" })
                    s.Ribbon.OnClick(button, false);
                Assert.Equal("rejected", Stored("JE_Cash").Status);
                s.Ribbon.OnClick("Submit", false);
                s.Ribbon.OnClick("UnSubmit", false);
                Assert.Equal("working", Stored("JE_Cash").Status);
            });
            // No step showed a message box, since the timer would have recorded it.
            Assert.Empty(run.Messages);
        }

        [Fact]
        public void Entity_details_dialog_lists_the_journals_of_the_cell()
        {
            List<string> rows = new List<string>();
            Run(s =>
            {
                string adhoc = "<grid><dims><dim id=\"0\" name=\"Entity\" row=\"0\"/><dim id=\"1\" name=\"Account\" row=\"1\"/><dim id=\"2\" name=\"Period\" col=\"0\"/>"
                    + "<dim id=\"3\" name=\"Scenario\" pov=\"Actual\" display=\"Actual\"/><dim id=\"4\" name=\"Year\" pov=\"2025\" display=\"2025\"/></dims>"
                    + "<slices><slice rows=\"2\" cols=\"3\"><data><range start=\"0\" end=\"5\"><vals>||January|Boston|Cash|100</vals><types>0|0|0|0|0|1</types></range></data></slice></slices></grid>";
                new SVConnectorClass().Render(ref adhoc);
                // The cell menu the core builds gets the extension's items; a click reaches the dialog.
                StandInCore.ClickCellMenuItem(s.Sheet.Range["C2"], "Entity Details");
            }, (f, s) =>
            {
                // The dialog is matched by type name rather than by type.
                if (f.GetType().Name != "EntityDetails")
                    return false;
                foreach (DataGridViewRow row in Find<DataGridView>(f, "dgvEntitySearch").Rows)
                    rows.Add(string.Join(",", row.Cells.Cast<DataGridViewCell>().Take(5).Select(c => Convert.ToString(c.Value))));
                f.Close();
                return true;
            });
            Assert.Equal(new[] { "JE_Cash,Cash,working,100," }, rows.ToArray());
        }

        [Fact]
        public void Journal_reports_dialog_lists_and_downloads_a_report()
        {
            List<string> listed = new List<string>();
            Session run = Run(s => s.Ext.OnConnectionActionHook(s.Conn, "Journal Reports"), (f, s) =>
            {
                if (!(f is Reports))
                    return false;
                ListView list = Find<ListView>(f, "ReportsListView");
                // The report names sit in the second column, SubItems[1].
                listed.AddRange(list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Select(list, "Journal Summary");
                Find<Button>(f, "OpenBtn").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "Monthly", "Journal Summary" }, listed.ToArray());
            // The downloaded file is named after the report, with the space replaced by an
            // underscore, in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "Journal_Summary.csv");
            Assert.Contains("JE_Sales,approved", File.ReadAllText(file));
            // The report also lands as a worksheet of the active workbook under its own name.
            Assert.Contains(run.App.ActiveWorkbook.Worksheets.Cast<Excel.Worksheet>(), w => w.Name == "Journal Summary");
        }

        [Fact]
        public void Sheet_events_clear_the_opposite_amount_and_reload_the_journal_on_activate()
        {
            Run(s =>
            {
                OpenFromVba("1");
                Excel.Worksheet journal = s.Sheet;
                // Debit in column 4, credit in column 5: entering one clears the other.
                journal.Cells[3, 4] = 250;
                // An empty cell reads back as null through Value2.
                Assert.Null(s.Cell(3, 5));
                journal.Cells[2, 5] = 10;
                Assert.Null(s.Cell(2, 4));
                // A description leaves the amounts alone.
                journal.Cells[3, 6] = "note";
                Assert.Equal("250", Convert.ToString(s.Cell(3, 4)));
                // The added sheet becomes active, so journal 2 opens there and not over journal 1.
                s.App.ActiveWorkbook.Worksheets.Add();
                OpenFromVba("2");
                Assert.Equal(2, s.Ribbon.getJournalID());
                // Activating the first sheet must switch the ribbon's current journal back to id
                // 1, with its status.
                journal.Activate();
                Assert.Equal(1, s.Ribbon.getJournalID());
                Assert.Equal("Working", s.Ribbon.GetEditBoxText("Edit_Status"));
            });
        }

        [Fact]
        public void Automation_class_lists_opens_creates_saves_and_acts()
        {
            Run(s =>
            {
                JournalVBA vba = new JournalVBA();
                string[] dims = Dims, vals = DimVals, ids, labels, types, names;
                // dims and vals are locals copied from the static pairs, so by-ref changes stay in
                // this test.
                Assert.Equal(0, vba.ListJournals(ref dims, ref vals, out ids, out labels));
                Assert.Equal(new[] { "JE_Cash", "JE_Sales" }, labels);
                Assert.Equal(0, vba.ListTemplates(out types, out names));
                Assert.Equal(new[] { "Accruals", "Rent", "Intercompany" }, names);
                string[] templates = { "Accruals" };
                // The journal is created into the active sheet, which the next two lines fill with
                // a balanced 75/75.
                Assert.Equal(0, vba.CreateJournal(ref dims, ref vals, "standard", ref templates));
                s.Sheet.Cells[2, 4] = 75;
                s.Sheet.Cells[3, 5] = 75;
                string[] props = { "label", "description" }, propVals = { "JE_Accrual", "via automation" };
                // The label property gives the new journal the name Stored looks it up by.
                Assert.Equal(0, vba.SaveJournal(ref props, ref propVals, ref dims, ref vals));
                Assert.Equal(75, Stored("JE_Accrual").Lines.Sum(l => l.Credit ?? 0));
                Assert.Equal(0, vba.OpenJournal(Stored("JE_Accrual").Id.ToString(), ref dims, ref vals));
                string[] errNames, errValues;
                Assert.Equal(0, vba.ValidateJournal(out errNames, out errValues));
                string[] group = { "group" }, groupVal = { "Eliminations" };
                Assert.Equal(0, vba.SetJournalProperty(s.Sheet.Name, ref group, ref groupVal));
                Assert.Equal("Eliminations", Stored("JE_Accrual").Group);
                // PerformAction below acts on the context set here, so this call must come first.
                vba.UseActiveConnectionContext(s.Sheet.Name);
                Assert.Equal(0, vba.PerformAction("submit"));
                Assert.Equal("submitted", Stored("JE_Accrual").Status);
            });
        }

        [Fact]
        public void Automation_sets_properties_of_the_journal_named_by_id_only()
        {
            Run(s =>
            {
                // A macro's first call, in a fresh process: no dimensions kept yet.
                ((System.Collections.IList)typeof(JournalVBA).GetField("DimList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
                JournalVBA vba = new JournalVBA();
                string[] dims = { "Year", "Scenario", "Period", "Value" }, vals = { "2025", "Actual", "January", "<Entity Curr Adjs>" };
                string[] props = { "group" }, propVals = { "Eliminations" };
                Assert.Equal(0, vba.SetJournalProperty("1", ref dims, ref vals, ref props, ref propVals));
                Assert.Equal(new[] { "Actual", "2025", "Eliminations" }, new[] { Stored("JE_Cash").Scenario, Stored("JE_Cash").Year, Stored("JE_Cash").Group });
                // An id that is not listed saves nothing, and says so.
                string[] labelProps = { "label" }, labelVals = { "JE_Copy" };
                // Id 99 names no journal, so the call returns InvalidInput and no JE_Copy is
                // saved.
                Assert.Equal((int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput, vba.SetJournalProperty("99", ref dims, ref vals, ref labelProps, ref labelVals));
                Assert.Null(Stored("JE_Copy"));
            });
        }

        // ---- rules the jobs rest on

        [Fact]
        public void A_refused_action_is_reported_and_changes_nothing()
        {
            Run(s =>
            {
                OpenFromVba("1");
                JournalVBA vba = new JournalVBA();
                // A working journal cannot be posted: the server refuses and the automation says so.
                Assert.Equal((int)JournalVBA.HFM_JOURNAL_ERROR.ServerError, vba.PerformAction("post"));
                Assert.Equal("working", Stored("JE_Cash").Status);
                // An unbalanced journal cannot be submitted.
                s.Sheet.Cells[2, 4] = 120;
                s.Ribbon.OnClick("Journals_Save", false);
                Assert.Equal((int)JournalVBA.HFM_JOURNAL_ERROR.ServerError, vba.PerformAction("submit"));
                Assert.Equal("working", Stored("JE_Cash").Status);
            });
        }

        [Fact]
        public void Validation_reports_each_faulty_line_and_the_balance()
        {
            Run(s =>
            {
                OpenFromVba("1");
                // Row 3 gets an unknown account and a credit of 90 against the debit of 100, so
                // validation reports both that row and the balance.
                s.Sheet.Cells[3, 2] = "NoSuchAccount";
                s.Sheet.Cells[3, 5] = 90;
                string[] names, values;
                Assert.Equal(0, new JournalVBA().ValidateJournal(out names, out values));
                Assert.Equal(new[] { "Row 3", "Balance" }, names);
                Assert.Contains("NoSuchAccount", values[0]);
                // The balance message carries the debit total of 100 that the credit no longer
                // matches.
                Assert.Contains("100", values[1]);
            });
        }

        [Fact]
        public void Saving_a_duplicate_label_is_refused_and_a_posted_journal_cannot_be_edited()
        {
            Session run = Run(s =>
            {
                JournalVBA vba = new JournalVBA();
                // JE_Sales is already taken, so saving the new journal under that label must be
                // refused.
                string[] dims = Dims, vals = DimVals, templates = { "Accruals" }, props = { "label" }, propVals = { "JE_Sales" };
                Assert.Equal(0, vba.CreateJournal(ref dims, ref vals, "standard", ref templates));
                Assert.Equal((int)JournalVBA.HFM_JOURNAL_ERROR.ServerError, vba.SaveJournal(ref props, ref propVals, ref dims, ref vals));
                // The refused save leaves only the two original journals stored.
                Assert.Equal(2, JournalService.Journals.Count);
                OpenFromVba("2");
                // Journal 2 is approved, so Save is disabled while Post stays enabled.
                Assert.False(s.Ribbon.IsEnabled("Journals_Save"));
                Assert.True(s.Ribbon.IsEnabled("Post"));
            });
            Assert.Empty(run.Messages);
        }

        [Fact]
        public void Requests_go_to_the_active_journal_connection()
        {
            List<string> second = new List<string>();
            Run(s =>
            {
                // The provider first works on the clicked connection; then another server's
                // connection becomes active and the next request goes there.
                s.Ext.GetConnectionActionHooks(s.Conn);
                // Handler of the second server: it records each request and forwards it to
                // JournalService.Process, so both servers answer from the same journals.
                StandInServers.Register("HFM2", r => { second.Add(r); return JournalService.Process(r); });
                SVConnection other = StandInCore.CreateConnection("HFMSRV2", "COMMA", "", "HFM2", "http://127.0.0.1:19001/hfmadf/officeprovider");
                other.Connect();
                string[] dims = Dims, vals = DimVals, ids, labels;
                Assert.Equal(0, new JournalVBA().ListJournals(ref dims, ref vals, out ids, out labels));
            });
            // The list request made after the second connection was connected must have reached
            // that second server.
            Assert.Contains(second, r => r.StartsWith("<req_listJournals"));
        }

        [Fact]
        public void Manage_dialog_lists_each_column_once_and_acts_with_the_label_column_hidden()
        {
            int labels = 0;
            Run(s =>
            {
                // No saved column order yet: the listing builds the columns menu.
                JournalService.savedFilter["orderedVisibleCols"] = "";
                s.Ext.OnConnectionActionHook(s.Conn, "Manage Journals");
            }, (f, s) =>
            {
                if (!(f is Manage))
                    return false;
                try
                {
                    // The columns menu sits inside the cboViewColumns drop-down, under
                    // columnsToolStripMenuItem.
                    ToolStripItemCollection columns = ((ToolStripMenuItem)((ToolStripDropDownItem)Tool(f, "cboViewColumns")).DropDownItems["columnsToolStripMenuItem"]).DropDownItems;
                    // Counts menu entries named label without searching submenus; exactly one is
                    // expected.
                    labels = columns.Find("label", false).Length;
                    // Clicking the entry hides the label column, so the row is then selected by
                    // the entity text instead.
                    columns["label"].PerformClick();
                    Select(Find<ListView>(f, "lvwJournalList"), "Boston");
                    Tool(f, "btnSubmit").PerformClick();
                }
                finally
                {
                    // Closing in finally means a failed step still ends the modal dialog, so Run
                    // returns instead of waiting for its two-minute timeout.
                    f.Close();
                }
                return true;
            });
            Assert.Equal(1, labels);
            Assert.Equal("submitted", Stored("JE_Cash").Status);
        }

        [Fact]
        public void A_report_opened_twice_shows_why_and_closes_the_download()
        {
            int open = -1, left = 0;
            Session run = Run(s =>
            {
                // The count is taken before either report opens, to compare once both are done.
                open = s.App.Workbooks.Cast<object>().Count();
                s.Ext.OnConnectionActionHook(s.Conn, "Journal Reports");
                s.Ext.OnConnectionActionHook(s.Conn, "Journal Reports");
                left = s.App.Workbooks.Cast<object>().Count();
            }, (f, s) =>
            {
                if (!(f is Reports))
                    return false;
                Select(Find<ListView>(f, "ReportsListView"), "Journal Summary");
                Find<Button>(f, "OpenBtn").PerformClick();
                return true;
            });
            // Equal counts mean no workbook from either download is left open.
            Assert.Equal(open, left);
            // The second download of the same file fails, and the message box shown for it must
            // say why.
            Assert.Contains(run.Messages, m => m.Contains("already taken"));
        }

        [Fact]
        public void Provider_disconnects_the_session_it_connected()
        {
            Run(s =>
            {
                JournalsProvider provider = new JournalsProvider();
                string session;
                // The connection XML carries the server name and URL as key/value pairs; Connect
                // returns the session that Disconnect then receives.
                Assert.True(provider.Connect("<root><conn><kvpair key=\"server\" value=\"HFMSRV\"/><kvpair key=\"url\" value=\"" + Url + "\"/></conn></root>", out session));
                Assert.True(provider.Disconnect(session));
            });
        }

        [Fact]
        public void Provider_connects_with_the_context_of_an_imported_connection()
        {
            Run(s =>
            {
                JournalsProvider provider = new JournalsProvider();
                // The imported context names a server URL different from the main one, and Connect
                // must accept the context it returns.
                string context = provider.OnImportConnectionContext("<root><conn><kvpair key=\"server\" value=\"HFMSRV\"/><kvpair key=\"url\" value=\"http://127.0.0.1:19009/hfmadf/officeprovider\"/></conn></root>", s.Conn);
                string session;
                Assert.True(provider.Connect(context, out session));
            });
        }
    }
}
