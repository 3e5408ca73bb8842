/*
 * Lets the user move values between two lists and reports the chosen ones. Both public
 * constructors first run the private one, which builds the layout and copies the initial
 * selection. They then fill the available list either from a given collection or, with a lazy
 * source, through FetchMore; the "..." button calls FetchMore again for each further page. Move
 * shifts the highlighted values between the lists, and OnFormClosing replaces Selected with the
 * chosen values only when the dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using PELMELIO.Common;

namespace PELMELIO.UI
{
    /// <summary>
    /// Pick-list dialog: values move between the available list and the selected list. With a lazy
    /// source the available values are fetched a page at a time ("More"). Selected holds the
    /// selection after OK, and the initial selection otherwise.
    /// </summary>
    public class ShuffleDialog : Form
    {
        private readonly ListBox availableLB = new ListBox();
        private readonly ListBox selectedLB = new ListBox();
        private readonly ILazyDataSource lazySource;
        private readonly bool singleChoice;
        private readonly Button moreBtn = new Button();

        public ShuffleDialog(ListBox.ObjectCollection available, ListBox.ObjectCollection selected, bool sorted, bool singleChoice)
            : this(selected, sorted, singleChoice)
        {
            foreach (object o in available)
                availableLB.Items.Add(o);
        }

        public ShuffleDialog(ILazyDataSource source, ListBox.ObjectCollection selected, bool sorted, bool singleChoice)
            : this(selected, sorted, singleChoice)
        {
            lazySource = source;
            // Runs after the private constructor, so selectedLB is already filled and the first
            // page can skip values already chosen; it also decides whether the more button starts
            // enabled.
            FetchMore(this, EventArgs.Empty);
        }

        private ShuffleDialog(ListBox.ObjectCollection selected, bool sorted, bool single)
        {
            singleChoice = single;
            Text = PELMELIO.Properties.Resources.STR_JBPS_DLG_PROMPT;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 460; Height = 340;
            availableLB.Sorted = sorted;
            // Both lists allow extended multi-selection even in single-choice mode; Move then
            // keeps only the last value moved in.
            availableLB.SelectionMode = selectedLB.SelectionMode = SelectionMode.MultiExtended;
            // A separate hidden ListBox owns the copy of the initial selection, since an
            // ObjectCollection needs an owner; moves in selectedLB therefore leave Selected
            // unchanged until OK.
            ListBox initial = new ListBox();
            if (selected != null)
                foreach (object o in selected)
                {
                    selectedLB.Items.Add(o);
                    initial.Items.Add(o);
                }
            Selected = initial.Items;

            TableLayoutPanel tbl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tbl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            availableLB.Dock = selectedLB.Dock = DockStyle.Fill;
            FlowLayoutPanel moves = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            moves.Controls.Add(MakeButton("addBtn", ">", (s, e) => Move(availableLB, selectedLB)));
            moves.Controls.Add(MakeButton("removeBtn", "<", (s, e) => Move(selectedLB, availableLB)));
            moreBtn.Name = "moreBtn"; moreBtn.Text = "...";
            moreBtn.Click += FetchMore;
            // Stays disabled until FetchMore finds that the lazy source has more pages; with a
            // plain collection FetchMore returns at once, so the button is never enabled.
            moreBtn.Enabled = false;
            moves.Controls.Add(moreBtn);
            tbl.Controls.Add(availableLB, 0, 0);
            tbl.Controls.Add(moves, 1, 0);
            tbl.Controls.Add(selectedLB, 2, 0);
            // A RightToLeft flow puts the first added button, Cancel, at the right edge with OK to
            // its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            Button cancel = MakeButton("btnCancel", PELMELIO.Properties.Resources.STR_PELMELIO_CANCEL, null);
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = MakeButton("btnOK", PELMELIO.Properties.Resources.STR_PELMELIO_OK, null);
            ok.DialogResult = DialogResult.OK;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            tbl.Controls.Add(buttons, 0, 1);
            tbl.SetColumnSpan(buttons, 3);
            Controls.Add(tbl);
            // Enter presses OK and Escape presses Cancel; the buttons' DialogResult values close
            // the modal dialog and decide whether OnFormClosing stores the selection.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ListBox.ObjectCollection Selected { get; private set; }

        private static Button MakeButton(string name, string text, EventHandler click)
        {
            Button b = new Button { Name = name, Text = text };
            if (click != null)
                b.Click += click;
            return b;
        }

        private void FetchMore(object sender, EventArgs e)
        {
            if (lazySource == null || !lazySource.MoreDataAvailable())
                return;
            // A fetched value is skipped when selectedLB already holds it as the same object or as
            // its ToString text, so a page never duplicates a chosen value in either form.
            foreach (object o in lazySource.GetNextAvailable())
                if (!selectedLB.Items.Contains(o.ToString()) && !selectedLB.Items.Contains(o))
                    availableLB.Items.Add(o);
            // Checked again after each page, so the button turns off once the source reports no
            // more data.
            moreBtn.Enabled = lazySource.MoreDataAvailable();
        }

        /// <summary>
        /// In single-choice mode the selected list keeps only the last value moved into it.
        /// </summary>
        private void Move(ListBox from, ListBox to)
        {
            // The highlighted items are copied first because removing them from the list while
            // enumerating SelectedItems would change that collection mid-loop.
            object[] items = new object[from.SelectedItems.Count];
            from.SelectedItems.CopyTo(items, 0);
            foreach (object o in items)
            {
                // Single-choice example: moving A and B together into a selected list holding X
                // returns X, then A, to the available list and leaves only B selected.
                if (singleChoice && to == selectedLB)
                {
                    foreach (object old in selectedLB.Items)
                        availableLB.Items.Add(old);
                    selectedLB.Items.Clear();
                }
                from.Items.Remove(o);
                to.Items.Add(o);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first; any close other than OK leaves Selected as
            // the copied initial selection.
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            // The result holds each chosen value's ToString text, not the objects themselves, in a
            // new owner ListBox.
            ListBox result = new ListBox();
            foreach (object o in selectedLB.Items)
                result.Items.Add(o.ToString());
            Selected = result.Items;
        }
    }
}
