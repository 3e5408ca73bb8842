/*
 * A Windows Forms dialog for viewing, adding, editing and deleting text notes on the item chosen
 * in the intersection control, plus a small checkbox control that reports its state to a helper.
 * The form keeps little data of its own: it reads the selected item id and index, changes grid
 * rows, and hands storage, submission, repopulation and most showing and hiding of panes to the
 * UserNotesHelper passed to its constructor. Button enablement follows the helper's
 * ItemAddedToCell and ItemDeletedFromCell flags: Add stays off while an added note is unsaved, and
 * Save is on while an add or delete is pending. View/Edit and Done share editRow and editText to
 * move one row between the grid and either the edit field or the browser. Closing asks the helper
 * for unsubmitted notes and lets the user cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace UserNotes
{
    public class UserNotesForm : System.Windows.Forms.Form
    {
		#region "Class Variables"

		/// <summary>
		/// Assigned once in the constructor and used by every handler after it, so it is assumed
		/// non-null from then on.
		/// </summary>
		private UserNotesHelper _helper;
        /// <summary>
        /// Index of the grid row opened by View/Edit, or -1 when no row is open; Done and the
        /// edit-mode branch of Save reset it to -1.
        /// </summary>
        private int editRow = -1;

        #endregion

        #region "Constructors"

        public UserNotesForm(UserNotesHelper helper)
        {
            InitializeComponent();

            //Adjust our toolbar and buttons for high dpi settings.
            if (this.btnAdd.Size.Height < SystemFonts.DialogFont.Height)
            {
                // AutoSize is switched off first so the fixed 32-pixel strip height and button
                // sizes below are kept rather than recalculated from the images.
                this.toolStrip1.AutoSize    = false;
                this.btnAdd.AutoSize        = false;
                this.btnDelete.AutoSize     = false;
                this.btnSave.AutoSize       = false;
                this.btnViewEdit.AutoSize   = false;
                this.btnViewEditDone.AutoSize = false;

                this.toolStrip1.Height      = 32;

                this.btnAdd.Width           = 32;
                this.btnDelete.Width        = 32;
                this.btnSave.Width          = 32;
                this.btnViewEdit.Width      = 32;
                this.btnViewEditDone.Width  = 32;

                this.btnAdd.Height          = 32;
                this.btnDelete.Height       = 32;
                this.btnSave.Height         = 32;
                this.btnViewEdit.Height     = 32;
                this.btnViewEditDone.Height = 32;

                // The 32-pixel images match the 32x32 ImageScalingSize set at the end of this
                // block, so they are drawn at full size.
                this.btnAdd.Image           = global::PritaLor.Properties.Resources.add_cell_32;
                this.btnDelete.Image        = global::PritaLor.Properties.Resources.func_delete_32;
                this.btnSave.Image          = global::PritaLor.Properties.Resources.save32;
                this.btnViewEdit.Image      = global::PritaLor.Properties.Resources.cell_edit_32;
                this.btnViewEditDone.Image  = global::PritaLor.Properties.Resources.install_32;

                this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            }

            // setUiStrings touches only controls, so it can run before _helper is assigned.
            setUiStrings();
            
            this._helper = helper;

            // The saved rectangle gives the size, e.g. left 100, right 700, top 50, bottom 450
            // gives 600x400. Point(sz) copies width and height into X and Y, so the negative test
            // rejects a rectangle whose right is left of its left or whose bottom is above its
            // top; a size larger than the primary screen's working area is also rejected.
            bool setPos = true;
            var sz = new Size(this._helper.dlgProperties.right - this._helper.dlgProperties.left,
                              this._helper.dlgProperties.bottom - this._helper.dlgProperties.top);
            var pt = new Point(sz);
            if ((pt.X < 0) || (pt.Y < 0) ||
                (sz.Height > Screen.PrimaryScreen.WorkingArea.Height) ||
                (sz.Width > Screen.PrimaryScreen.WorkingArea.Width))
            {
                setPos = false;
            }

            //This can happen the first time. Don't position anything
            if ((sz.Height == 0) && (sz.Width == 0))
                setPos = false;

            //We've validated the dimensions - set the form width, height and location.
            if (setPos)
            {
                // StartPosition must be Manual for the saved left and top passed to
                // SetDesktopLocation to take effect when the form is shown.
                this.Size = new Size(this._helper.dlgProperties.right - this._helper.dlgProperties.left,
                                     this._helper.dlgProperties.bottom - this._helper.dlgProperties.top);
                this.StartPosition = FormStartPosition.Manual;
                this.SetDesktopLocation(this._helper.dlgProperties.left,
                                        this._helper.dlgProperties.top);
            }

            //Always give these focus.
            this.userControlGrid1.TabStop = true;
            // Uses the nested renderer so the tool strip draws without a border.
            this.toolStrip1.Renderer = new toolstripCellTextRenderer();

            // The theme is applied last, once every control and the renderer exist.
            B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Utils.ApplyDarkTheme(this);
        }
		#region "setUiStrings"
		/// <summary>
		/// Each toolbar button shows only an image (DisplayStyle Image in InitializeComponent), so
		/// the same localized string serves as its tooltip, accessible name and accessible
		/// description.
		/// </summary>
		private void setUiStrings()
		{
			this.Text							= PritaLor.Resources.Strings.STR_COMMENTS;

			this.btnAdd.ToolTipText				= PritaLor.Resources.Strings.STR_ADD_COMMENT;
			this.btnAdd.AccessibleName			= PritaLor.Resources.Strings.STR_ADD_COMMENT;
			this.btnAdd.AccessibleDescription	= PritaLor.Resources.Strings.STR_ADD_COMMENT;

			this.btnDelete.ToolTipText			= PritaLor.Resources.Strings.STR_DELETE;
			this.btnDelete.AccessibleName		= PritaLor.Resources.Strings.STR_DELETE;
			this.btnDelete.AccessibleDescription= PritaLor.Resources.Strings.STR_DELETE;

			this.btnSave.ToolTipText			= PritaLor.Resources.Strings.STR_SAVE;
			this.btnSave.AccessibleName			= PritaLor.Resources.Strings.STR_SAVE;
			this.btnSave.AccessibleDescription	= PritaLor.Resources.Strings.STR_SAVE;

			this.btnClose.Text					= PritaLor.Resources.Strings.STR_CLOSE;
			this.btnClose.AccessibleName		= PritaLor.Resources.Strings.STR_CLOSE;
			this.btnClose.AccessibleDescription	= PritaLor.Resources.Strings.STR_CLOSE;

			this.toolTip1.ToolTipTitle			= PritaLor.Resources.Strings.STR_CLOSE;
		}
		#endregion // setUiStrings
		#endregion // Constructor


		#region "Controls"
		/// <summary>
		/// Text of the row as it stood when View/Edit opened it; Done compares the edit field
		/// against it to decide whether to write the row back.
		/// </summary>
		String editText = "";
        /// <summary>
        /// Empty text clears the browser and returns before any wrapping. Otherwise, under a
        /// right-to-left UI culture the text is wrapped, e.g. "abc" becomes &lt;html
        /// dir="rtl"&gt;abc&lt;/html&gt;. The text must not be null, since Length is read first.
        /// </summary>
        public void SetWebBrowserText(String text)
        {
            //Handle the RTL languages
            if (text.Length == 0)
            {
                this.webBrowser1.DocumentText = "";
                return;
            }
            if (!System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                this.webBrowser1.DocumentText = text;
            else { this.webBrowser1.DocumentText = "<html dir=\"rtl\">" + text + "</html>"; }
        }

        /// <summary>
        /// Inserts one blank row at index 0 so the new note sits on top and becomes the current
        /// row, then fills its user, empty timestamp, added flag, id and status cells.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.userControlGrid1.gridNotes.Rows.Insert(0,1);

            //Move focus over to the GridView and give it focus
            this.userControlGrid1.gridNotes.Rows[0].Cells["colUser"].Selected = true;
            // Making the user cell current moves the grid's focus into the new row.
            this.userControlGrid1.gridNotes.CurrentCell = this.userControlGrid1.gridNotes.Rows[0].Cells["colUser"];

            this.userControlGrid1.gridNotes.Rows[0].Cells["colUser"].Value      = this._helper.User;
            this.userControlGrid1.gridNotes.Rows[0].Cells["colTimeStamp"].Value = "";
            this.userControlGrid1.gridNotes.Rows[0].Cells["colAdded"].Value     = "true";

            //This is used for internal tracking and should not be translated. 
            this.userControlGrid1.gridNotes.Rows[0].Cells["colId"].Value        = "-1";

            //Set the STATUS column to 2 which equals "Add" in case the comment is deleted before it has been saved.
            this.userControlGrid1.gridNotes.Rows[0].Cells["colStatus"].Value     = "2";

            //Disable the Add button as you can only add one new comment to a cell.
            this.btnAdd.Enabled = false;
            this.btnSave.Enabled = true;
            this.btnDelete.Enabled = true;

            this._helper.setNoteAddedToCell();
            this._helper.clearEditControl();

            //Hide the web browser control and show the edit control
            this._helper.displayWebBrowserControl(false);
            // The false argument is the read-only flag, as View/Edit passes a row's ReadOnly here,
            // so a new note opens editable.
            this._helper.showEditControl(false);
            this.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
        
        }

        /// <summary>
        /// Member cells and single-text cells take a direct path: the edit field text goes to
        /// updateUserNote, is submitted, and the edit field is refilled, skipping the add and
        /// delete flags. All other cells go through the flagged add and delete steps below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            String itemId = "";
            Int32 itemVal = 0;
            String notes  = "";

            itemId  = this.userControlIntersection1.getSelectedItemId();
            itemVal = this.userControlIntersection1.getSelectedIndex();

            if ((this._helper.MemberCell) || (this._helper.SingleTextPerCell))
            {
                notes = this.userControlEditField1.txtViewEdit.Text.ToString();
                this._helper.updateUserNote(itemId, notes, true);
                this._helper.submitCellNotes(itemId, itemVal);

                UserNotesHelper.NotesData dd = this._helper.getNotesFromCellId(itemId);
                this._helper.populateEditField(dd);
                return;
            }

            bool addFlag = true;
            bool delFlag = true;

            // Local copies of the helper's pending-add and pending-delete flags; they decide which
            // of the steps below run.
            if (!this._helper.ItemAddedToCell)
                addFlag = false;
            if (!this._helper.ItemDeletedFromCell)
                delFlag = false;
  
            //check to see if both flags are false. If so, there's 
            //  really nothing to do so output an error and return
            if ((!addFlag) && (!delFlag))
            {
                CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_ERR_NO_COMMENT_ENTERED,
                                PritaLor.Resources.Strings.STR_CAPTION);
                return;
            }

            if (addFlag)
            {
                // When the edit field is visible its text is also copied into the current row's
                // comment cell so the grid matches what is saved; otherwise the helper reads the
                // added note text from the grid.
                if (this.userControlEditField1.txtViewEdit.Visible)
                {
                    notes = this.userControlEditField1.txtViewEdit.Text.ToString();
                    this.userControlGrid1.gridNotes.CurrentRow.Cells["colComment"].Value = notes;
                }
                else
                {
                    notes = _helper.getAddedNoteTextFromGrid();
                }

                // An empty note aborts the whole save, including any pending delete, because the
                // return comes before updateDeletedNote and submitCellNotes.
                if ((notes == null) || (notes == ""))
                {
                    CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_ERR_NO_COMMENT_ENTERED,
                                    PritaLor.Resources.Strings.STR_CAPTION);
                    addFlag = false;
                    return;
                } 
            }

            //---------------------------
            //Need to check the chkApplyAll here. If that's the case we
            //  need to apply the add/delete note to all cells in our 
            //  dataStruct.
            if (this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Checked)
            {
                // Answering No returns with nothing saved and both helper flags still set, so the
                // changes stay pending.
                var rc = CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_APPLY_CHANGES_TO_ALL_IN_SELECTION,
                                PritaLor.Resources.Strings.STR_APPLY_TO_ALL, MessageBoxButtons.YesNo);
                if (rc == DialogResult.No)
                    return;

                this._helper.ApplyNoteToAllCells = true;
            }

            //We have a new comment and now will update the dataStructure to flag
            //  it as a new addition. saveChangesToDataStruct will handle the
            //  addition to all cells in the DS if ApplyNoteToAllcells is true.
            if (addFlag)
                _helper.saveChangesToDataStruct(itemId, true);

        
            //We have an item that's been deleted and still marked for deletion.
            //  saveChangesToDataStruct will handle the deletion in all cells
            //  in the DS if ApplyNoteToAllCells is true.
            if (delFlag)
                _helper.updateDeletedNote(itemId, true);

            //We've either saved our changes to their DS file or ignored them.
            //  so it's time to submit to the cell.
            this._helper.submitCellNotes(itemId, itemVal);
        
            //Reset the flags as we've just submitted the data to the dll and updated the DS file.
            this._helper.ItemAddedToCell = false;
            // Clearing both flags means a second Save with no new changes shows the no-comment
            // message.
            this._helper.ItemDeletedFromCell = false;

            //Reset the notes text in the editCtrl and ensure it becomes not visible.
            if (this.userControlEditField1.txtViewEdit.Visible)
            {
                // Leaves edit mode: clears the shared edit state, returns to grid and browser, and
                // re-enables the intersection combo that View/Edit disabled.
                this.editText = "";
                this.editRow  = -1;

                this._helper.hideEditControl();
                this._helper.displayWebBrowserControl(true);
                this._helper.showGridControl();
                this.btnAdd.Enabled = true;
                this.btnSave.Enabled = false;
                this.btnDelete.Enabled = false;

                this.userControlIntersection1.cboIntersection.Enabled = true;

            }

            //Repopulate the grid and webBrowser control
            UserNotesHelper.NotesData nd = this._helper.getNotesFromCellId(itemId);
            // The grid is rebuilt from the helper's data for this item so it shows the state just
            // submitted.
            this._helper.populateGrid(nd);

            this.btnAdd.Enabled = true;
            this.btnSave.Enabled = false;
            // Unchecking raises the checkbox's CheckedChanged, so the helper is told false after
            // every save and apply-to-all must be chosen again.
            this.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
            this.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;

        }

        /// <summary>
        /// Needs exactly one selected row; none or several show a message and return with no state
        /// changed.
        /// </summary>
        private void btnViewEdit_Click(object sender, EventArgs e)
        {
            //go to edit mode. Allow selective multiline editing
            
            //Do not allow adds and require only one line to be
            //  selected.
            if (this.userControlGrid1.gridNotes.SelectedRows.Count == 0)
            {
                CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_ERR_MUST_SELECT_ROW,
                                PritaLor.Resources.Strings.STR_CAPTION);
                return;
            }
            if (this.userControlGrid1.gridNotes.SelectedRows.Count > 1)
            {
                CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_ERR_SINGLE_ROW_FOR_EDIT,
                                PritaLor.Resources.Strings.STR_CAPTION);
                return;
            }

            // The row index comes from CurrentRow, and EditedFormattedValue includes a cell edit
            // that has not yet been committed.
            this.editRow = this.userControlGrid1.gridNotes.CurrentRow.Index;
            this.editText = "";
            this.editText = this.userControlGrid1.gridNotes.Rows[this.editRow].Cells["colComment"].EditedFormattedValue.ToString();

            //Read only rows are shown in the web browser control.
            if (this.userControlGrid1.gridNotes.Rows[this.editRow].ReadOnly == true)
            {
                // Read-only rows: script blocks are removed (non-greedy, any case, across line
                // breaks) and the rest is HTML-encoded so the browser shows literal text, e.g.
                // "a<script>x</script><b>" becomes "a&lt;b&gt;".
                this.editText = System.Text.RegularExpressions.Regex.Replace(this.editText, 
                                                                             "<script.*?</script>", 
                                                                             "", 
                                                                             System.Text.RegularExpressions.RegexOptions.IgnoreCase 
                                                                    | System.Text.RegularExpressions.RegexOptions.Singleline);
                this.editText = System.Net.WebUtility.HtmlEncode(this.editText);
                this.SetWebBrowserText(this.editText);
                // The browser is sized to the grid so it fills the same area while the grid is
                // hidden.
                this.webBrowser1.Size = this.userControlGrid1.Size;
                this._helper.hideEditControl();
                this._helper.displayWebBrowserControl(true);
            }
            else
            {
                // Editable rows are copied into the edit field, which is sized to the grid.
                this.userControlEditField1.txtViewEdit.Text = this.editText;
                this.userControlEditField1.Size = this.userControlGrid1.Size;
                this._helper.showEditControl(this.userControlGrid1.gridNotes.Rows[this.editRow].ReadOnly);
            }

            // The grid is hidden in both branches, and the item combo and Add are disabled so
            // neither the item nor the rows can change until Done.
            this._helper.hideGridControl();
            this.userControlIntersection1.cboIntersection.Enabled = false;
            this.btnAdd.Enabled = false;
            this.btnViewEdit.Enabled = false;
            this.btnViewEditDone.Enabled = true;
        }

        /// <summary>
        /// If the browser is showing, it is only hidden; otherwise a changed edit field is written
        /// into the first cell of editRow, and unchanged text writes nothing.
        /// </summary>
        private void btnViewEditDone_Click(object sender, EventArgs e)
        {
            this.userControlIntersection1.cboIntersection.Enabled = true;
            this.userControlIntersection1.cboIntersection.Focus();

            if (this.webBrowser1.Visible)
            {
                this._helper.displayWebBrowserControl(false);
            } 
            else if (this.editText != this.userControlEditField1.txtViewEdit.Text.ToString())
            {
                this.userControlGrid1.gridNotes.Rows[this.editRow].Cells[0].Value     = this.userControlEditField1.txtViewEdit.Text.ToString();
                this.editText = this.userControlEditField1.txtViewEdit.Text.ToString();
            }

            // Cleared after any write-back so the next View/Edit starts fresh.
            this.editText = "";
            this.editRow = -1;

            this._helper.hideEditControl();
            this._helper.showGridControl();
            // With an added note still unsaved, the buttons return to the same state btnAdd_Click
            // leaves: Add off, Save on.
            if (_helper.ItemAddedToCell)
            {
                btnAdd.Enabled = false;
                btnSave.Enabled = true;
                btnViewEdit.Enabled = true;
                btnViewEditDone.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                btnSave.Enabled = false;
                btnViewEdit.Enabled = true;
                btnViewEditDone.Enabled = false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// If the helper reports unsubmitted notes, No cancels the close and keeps everything; Yes
        /// discards them through the helper. The browser is disposed only when the close goes
        /// ahead.
        /// </summary>
        private void UserNotesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._helper.checkForUnsubmittedNotes() == true)
            {
                DialogResult result = CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_UNSAVED_CHANGES,
                                       PritaLor.Resources.Strings.STR_UNSAVED_COMMENTS, MessageBoxButtons.YesNo);

                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                    this._helper.discardUnsavedNotes();
            }

            this.webBrowser1.Dispose();
        

            
        }

        /// <summary>
        /// Needs a selection and a Yes to the confirmation before anything is removed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.userControlGrid1.gridNotes.SelectedRows.Count == 0)
            {
                CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_ERR_SELECT_ROW_FOR_DELETE,
                                PritaLor.Resources.Strings.STR_CAPTION);
                return;
            }

            //Verify the message deletion first.
            DialogResult result = CommonUtils.MessageBoxCultured.Show( PritaLor.Resources.Strings.STR_MSG_DELETE_SELECTED_ROWS,
                                                           PritaLor.Resources.Strings.STR_CAPTION,
                                                           MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question);

            if (result == DialogResult.No)
                return;

            //Now let's continue with the deletion
            String itemId = "";
            itemId = this.userControlIntersection1.getSelectedItemId();

            UserNotesHelper.NotesData nd = this._helper.getNotesFromCellId(itemId);

            string noteId = "";

            foreach (DataGridViewRow dgRow in this.userControlGrid1.gridNotes.SelectedRows)
            {
                // Status is compared as its formatted string; rows with "1" cannot be deleted and
                // show one message each, while rows made by Add carry "2" and can be.
                if (dgRow.Cells["colStatus"].FormattedValue.ToString() == "1")
				{
					CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_UNABLE_TO_DELETE,
									PritaLor.Resources.Strings.STR_CAPTION);
				}
				else
				{
					noteId = dgRow.Cells["colId"].FormattedValue.ToString();
					this._helper.ItemDeletedFromCell = true;
					// The data struct is updated with the note id read from the row before the row
					// is removed from the grid.
					this._helper.updateItemInDataStruct(itemId, noteId, "", "", "", "", 2);
					this.userControlGrid1.gridNotes.Rows.Remove(dgRow);
				}
            }

            // Save follows the helper flag, which also stays set from an earlier unsaved deletion;
            // if every selected row had status "1" and nothing was deleted before, Save is turned
            // off.
            if (this._helper.ItemDeletedFromCell)
                this.btnSave.Enabled = true;
            else
                this.btnSave.Enabled = false;

            if (this._helper.ItemAddedToCell)
                this.btnAdd.Enabled = false;
            else
                this.btnAdd.Enabled = true;

            // The edit field and browser are cleared whichever rows were removed, and the browser
            // is shown again.
            this.userControlEditField1.txtViewEdit.Text = "";
            this._helper.clearWebBrowserControl();
            this._helper.hideEditControl();
            this._helper.displayWebBrowserControl(true);

            // Delete is turned off once the grid is empty.
            if (this.userControlGrid1.gridNotes.Rows.Count <= 0)
                this.btnDelete.Enabled = false;

        }

		#endregion // Controls

		#region "Events"
		/// <summary>
		/// Tab inside the browser moves focus to the toggle control; other keys are left to the
		/// browser.
		/// </summary>
		private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //Handle the tab key on the read only control
            if (e.KeyCode == Keys.Tab)
                this.userControlTogglePov1.Focus();
        }
		#endregion // Events


		#region "Helper Classes"
		/// <summary>
		/// Keeps all system rendering except the border, because the border override draws nothing.
		/// </summary>
		public class toolstripCellTextRenderer : ToolStripSystemRenderer
        {
            public toolstripCellTextRenderer()
            {
            }
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }

        }
		#endregion // Helper Classes


		#region "Windows Forms Designer-Generated Code"
		private System.ComponentModel.IContainer components;
		internal UserControlIntersection userControlIntersection1;
		internal System.Windows.Forms.ToolTip toolTip1;
		internal UserControlGrid userControlGrid1;
		internal System.Windows.Forms.Button btnClose;
		internal UserControlPov userControlPov1;
		internal System.Windows.Forms.ToolStripButton btnAdd;
		internal System.Windows.Forms.ToolStripButton btnSave;
		internal UserControlApplyAllCheckbox userControlApplyAllCheckbox1;
		internal System.Windows.Forms.ToolStrip toolStrip1;
		internal UserControlTogglePov userControlTogglePov1;
		internal System.Windows.Forms.ToolStripButton btnViewEdit;
		internal System.Windows.Forms.ToolStripButton btnViewEditDone;
		internal UserControlEditField userControlEditField1;
		internal System.Windows.Forms.WebBrowser webBrowser1;
		internal System.Windows.Forms.ToolStripButton btnDelete;

		/// <summary>
		/// Disposes the component container (which holds the tooltip) only on an explicit dispose,
		/// then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and text come from the form's resources through ApplyResources. btnClose has
		/// DialogResult OK, so in a modal dialog clicking it closes the form, and FormClosing runs
		/// first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserNotesForm));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnClose = new System.Windows.Forms.Button();
			this.userControlGrid1 = new UserControlGrid();
			this.userControlTogglePov1 = new UserControlTogglePov();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnAdd = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnViewEdit = new System.Windows.Forms.ToolStripButton();
			this.btnViewEditDone = new System.Windows.Forms.ToolStripButton();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.userControlEditField1 = new UserControlEditField();
			this.userControlApplyAllCheckbox1 = new UserControlApplyAllCheckbox();
			this.userControlPov1 = new UserControlPov();
			this.userControlIntersection1 = new UserControlIntersection();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Name = "btnClose";
			this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// userControlGrid1
			// 
			resources.ApplyResources(this.userControlGrid1, "userControlGrid1");
			this.userControlGrid1.Name = "userControlGrid1";
			this.toolTip1.SetToolTip(this.userControlGrid1, resources.GetString("userControlGrid1.ToolTip"));
			// 
			// userControlTogglePov1
			// 
			resources.ApplyResources(this.userControlTogglePov1, "userControlTogglePov1");
			this.userControlTogglePov1.Name = "userControlTogglePov1";
			this.toolTip1.SetToolTip(this.userControlTogglePov1, resources.GetString("userControlTogglePov1.ToolTip"));
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnAdd,
			this.btnDelete,
			this.btnSave,
			this.btnViewEdit,
			this.btnViewEditDone});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabStop = true;
			this.toolTip1.SetToolTip(this.toolStrip1, resources.GetString("toolStrip1.ToolTip"));
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnViewEdit
			// 
			resources.ApplyResources(this.btnViewEdit, "btnViewEdit");
			this.btnViewEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnViewEdit.Name = "btnViewEdit";
			this.btnViewEdit.Click += new System.EventHandler(this.btnViewEdit_Click);
			// 
			// btnViewEditDone
			// 
			resources.ApplyResources(this.btnViewEditDone, "btnViewEditDone");
			this.btnViewEditDone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnViewEditDone.Name = "btnViewEditDone";
			this.btnViewEditDone.Click += new System.EventHandler(this.btnViewEditDone_Click);
			// 
			// webBrowser1
			// 
			resources.ApplyResources(this.webBrowser1, "webBrowser1");
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.toolTip1.SetToolTip(this.webBrowser1, resources.GetString("webBrowser1.ToolTip"));
			this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
			// 
			// userControlEditField1
			// 
			resources.ApplyResources(this.userControlEditField1, "userControlEditField1");
			this.userControlEditField1.Name = "userControlEditField1";
			this.toolTip1.SetToolTip(this.userControlEditField1, resources.GetString("userControlEditField1.ToolTip"));
			// 
			// userControlApplyAllCheckbox1
			// 
			resources.ApplyResources(this.userControlApplyAllCheckbox1, "userControlApplyAllCheckbox1");
			this.userControlApplyAllCheckbox1.Name = "userControlApplyAllCheckbox1";
			this.toolTip1.SetToolTip(this.userControlApplyAllCheckbox1, resources.GetString("userControlApplyAllCheckbox1.ToolTip"));
			// 
			// userControlPov1
			// 
			resources.ApplyResources(this.userControlPov1, "userControlPov1");
			this.userControlPov1.Name = "userControlPov1";
			this.toolTip1.SetToolTip(this.userControlPov1, resources.GetString("userControlPov1.ToolTip"));
			// 
			// userControlIntersection1
			// 
			resources.ApplyResources(this.userControlIntersection1, "userControlIntersection1");
			this.userControlIntersection1.Name = "userControlIntersection1";
			this.toolTip1.SetToolTip(this.userControlIntersection1, resources.GetString("userControlIntersection1.ToolTip"));
			// 
			// UserNotesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.userControlEditField1);
			this.Controls.Add(this.userControlApplyAllCheckbox1);
			this.Controls.Add(this.userControlPov1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.userControlGrid1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.userControlTogglePov1);
			this.Controls.Add(this.userControlIntersection1);
			this.Name = "UserNotesForm";
			this.ShowIcon = false;
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserNotesForm_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // Windows Forms Designer-Generated Code
	}	// class UserNotesForm : System.Windows.Forms.Form
	
	/// <summary>
	/// Wraps the apply-to-all checkbox and reports each change to its helper; setHelper must be
	/// called before the box is toggled, since the handler calls _helper directly.
	/// </summary>
	public class UserControlApplyAllCheckbox : System.Windows.Forms.UserControl
    {
        public UserControlApplyAllCheckbox()
        {
            InitializeComponent();
            B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Utils.ApplyDarkTheme(this);
            // The localized label is set after the theme is applied.
            this.chkApplyToAll.Text = PritaLor.Resources.Strings.STR_APPLY_TO_ALL_SELECTED_CELLS;
        }

		#region "Class Methods"
		public void setHelper(IHelper helper)
        {
            this._helper = helper;
        }
		#endregion // Class Methods

		#region "Class Variables"
		private IHelper _helper;
		#endregion "Class Variables"

		#region "Controls"

		/// <summary>
		/// Passes the new checked state to the helper, including when code sets Checked, as
		/// btnSave_Click does when it unchecks the box.
		/// </summary>
		private void chkApplyToAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkApplyToAll.Checked)
            {
                this._helper.checkBoxChanged(true);
            } else
            {
                this._helper.checkBoxChanged(false);
            }
            
        }
        #endregion "Controls"

		#region "Windows Forms Designer-Generated Code"
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.CheckBox chkApplyToAll;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlApplyAllCheckbox));
			this.chkApplyToAll = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// chkApplyToAll
			// 
			resources.ApplyResources(this.chkApplyToAll, "chkApplyToAll");
			this.chkApplyToAll.Name = "chkApplyToAll";
			this.chkApplyToAll.UseVisualStyleBackColor = true;
			this.chkApplyToAll.CheckedChanged += new System.EventHandler(this.chkApplyToAll_CheckedChanged);
			// 
			// UserControlApplyAllCheckbox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkApplyToAll);
			this.Name = "UserControlApplyAllCheckbox";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // Windows Forms Designer-Generated Code
    }
}
