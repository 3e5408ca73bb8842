/*
 * Runs a Windows Forms dialog that lists, adds, edits and deletes the attachments of the cell
 * chosen in the intersection selector. The grid and the full-text edit panel take turns on screen,
 * and the toolbar's enabled states follow two pieces of state: the helper's ItemAddedToCell flag
 * and this form's editRow. Link rows are added or changed in the grid and sent as a batch by Save,
 * which checks references, writes to the helper's data structure, submits and reloads the grid. A
 * chosen file is instead read, Base64-encoded and uploaded at once. Closing with unsubmitted items
 * asks the user to confirm first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace UserNotes
    {
    public class AttachmentsForm : Form
        {
        /// <summary>
        /// Owns the attachment data, submission and grid/edit panel switching; every handler routes
        /// its changes through it.
        /// </summary>
        private AttachmentsHelper _attachmentsHelper = null;
        /// <summary>
        /// Stored from the constructor; no handler in this class reads it.
        /// </summary>
        private UserNotesHelper _notesHelper = null;

        private System.ComponentModel.IContainer components = null;
        internal UserControlIntersection userControlIntersection1;
        internal System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.Button btnClose;
        internal UserControlPov userControlPov1;
        internal System.Windows.Forms.ToolStripButton btnSave;
        internal UserControlApplyAllCheckbox userControlApplyAllCheckbox1;
        internal System.Windows.Forms.ToolStrip toolStrip1;
        internal UserControlTogglePov userControlTogglePov1;
        internal System.Windows.Forms.ToolStripButton btnViewEdit;
        internal System.Windows.Forms.ToolStripButton btnViewEditDone;
        internal UserControlEditField userControlEditField1;
        internal UserControlAttachmentsGrid userControlAttachmentsGrid1;
        internal System.Windows.Forms.ToolStripButton btnDelete;
        internal System.Windows.Forms.ToolStripDropDownButton btnAdd;
        private System.Windows.Forms.ToolStripMenuItem attachFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attachURLToolStripMenuItem;

        /// <summary>
        /// Grid row index being shown in the edit panel, or -1 when the grid is showing;
        /// btnSave_Click uses it to decide whether to check the text box or the selected grid rows.
        /// </summary>
        private int editRow = -1;
        /// <summary>
        /// Reference text of editRow as it was when the edit panel opened, kept so
        /// btnViewEditDone_Click can tell whether the user changed it.
        /// </summary>
        private string editText = "";

        /// <summary>
        /// Builds the controls, scales the toolbar for large fonts, sets localized strings, then
        /// restores the saved dialog bounds from the attachments helper when they pass the checks
        /// below.
        /// </summary>
        public AttachmentsForm(UserNotesHelper notesHelper, AttachmentsHelper attachHelper)
            {
            InitializeComponent();

            // When the 16-pixel designer image is shorter than the dialog font, as with large
            // system fonts, the toolbar switches to fixed 32x32 buttons and 32-pixel images;
            // AutoSize must be off first or the explicit sizes would be recalculated.
            if (btnAdd.Image.Height < System.Drawing.SystemFonts.DialogFont.Height)
                {
                toolStrip1.AutoSize       = false;
                btnAdd.AutoSize           = false;
                btnDelete.AutoSize        = false;
                btnSave.AutoSize          = false;
                btnViewEdit.AutoSize      = false;
                btnViewEditDone.AutoSize  = false;

                toolStrip1.Height         = 32;
                btnAdd.Width             += 16;
                btnDelete.Width           = 32;
                btnSave.Width             = 32;
                btnViewEdit.Width         = 32;
                btnViewEditDone.Width     = 32;
                btnAdd.Height             = 32;
                btnDelete.Height          = 32;
                btnSave.Height            = 32;
                btnViewEdit.Height        = 32;
                btnViewEditDone.Height    = 32;
    
                btnAdd.Image              = PritaLor.Properties.Resources.add_cell_32;
                btnDelete.Image           = PritaLor.Properties.Resources.func_delete_32;
                btnSave.Image             = PritaLor.Properties.Resources.save32;
                btnViewEdit.Image         = PritaLor.Properties.Resources.cell_edit_32;
                btnViewEditDone.Image     = PritaLor.Properties.Resources.install_32;

                attachFileToolStripMenuItem.Image = PritaLor.Properties.Resources.FRCS_IMG_ATTACH_32;
                attachURLToolStripMenuItem.Image = PritaLor.Properties.Resources.document_link_32;
                // Grows the toggle control by 15 pixels so it keeps its proportion to the taller
                // toolbar.
                userControlTogglePov1.Size        = new System.Drawing.Size(userControlTogglePov1.Size.Width, userControlTogglePov1.Size.Height + 15);
                toolStrip1.ImageScalingSize       = new System.Drawing.Size(32, 32);
                }
            
            // Runs before the helper fields are set, since it only touches controls.
            setUiStrings();

            _notesHelper       = notesHelper;
            _attachmentsHelper = attachHelper;

            bool validSaPosition = true;
            // Saved bounds are edge coordinates, so size is found by subtraction; for example left
            // 100, right 700, top 50, bottom 450 gives a 600x400 dialog.
            int height           = _attachmentsHelper.dlgProperties.bottom  - _attachmentsHelper.dlgProperties.top;
            int width            = _attachmentsHelper.dlgProperties.right   - _attachmentsHelper.dlgProperties.left;
            System.Drawing.Size dlgSize = new System.Drawing.Size(width, height);
            // The point is built from the size, so its X and Y are the width and height, and the
            // next test rejects a negative width or height.
            System.Drawing.Point dlgCoordinates = new System.Drawing.Point(dlgSize);

            if ((dlgCoordinates.X < 0) || (dlgCoordinates.Y < 0))
                validSaPosition = false;

            // Bounds larger than the primary screen's working area are rejected, so the dialog
            // keeps its designer size and start position.
            if ((height > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height) || (width > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width))
                validSaPosition = false;

            // An all-zero rectangle is rejected as well, leaving default placement in effect.
            if ((height == 0) && (width == 0))
                validSaPosition = false;

            if (validSaPosition)
                {
                this.Size                  = new System.Drawing.Size(_attachmentsHelper.dlgProperties.right - _attachmentsHelper.dlgProperties.left, _attachmentsHelper.dlgProperties.bottom - _attachmentsHelper.dlgProperties.top);
                // Manual start position is required, or Windows Forms would ignore
                // SetDesktopLocation and place the form itself.
                this.StartPosition         = System.Windows.Forms.FormStartPosition.Manual;
                this.SetDesktopLocation(_attachmentsHelper.dlgProperties.left, _attachmentsHelper.dlgProperties.top);
                }

            // Runs after the scaling block, so this image replaces whichever one was set there for
            // the link menu item.
            attachURLToolStripMenuItem.Image     = PritaLor.Properties.Resources.document_link;
            // The custom renderer keeps system drawing but suppresses the toolbar's border line.
            toolStrip1.Renderer                  = new toolstripCellTextRenderer();

            // Applied last, after every control, image and renderer above is in place.
            B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Utils.ApplyDarkTheme(this);
            }

        /// <summary>
        /// Applies localized strings to the title, toolbar tooltips, the close button and the
        /// accessibility name and description of each control.
        /// </summary>
        private void setUiStrings()
            {
            Text                                          = PritaLor.Resources.Strings.STR_ATTACHMENTS;
            btnAdd.ToolTipText                            = PritaLor.Resources.Strings.STR_ADD_ATTACHMENT;	
            btnAdd.AccessibleName                         = PritaLor.Resources.Strings.STR_ADD_ATTACHMENT;
            btnAdd.AccessibleDescription                  = PritaLor.Resources.Strings.STR_ADD_ATTACHMENT;
            btnDelete.ToolTipText                         = PritaLor.Resources.Strings.STR_DELETE;
            btnDelete.AccessibleName                      = PritaLor.Resources.Strings.STR_DELETE;
            btnDelete.AccessibleDescription               = PritaLor.Resources.Strings.STR_DELETE;
            btnSave.ToolTipText                           = PritaLor.Resources.Strings.STR_SAVE;	
            btnSave.AccessibleName                        = PritaLor.Resources.Strings.STR_SAVE;
            btnSave.AccessibleDescription                 = PritaLor.Resources.Strings.STR_SAVE;
            btnViewEdit.ToolTipText                       = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW;	
            btnViewEdit.AccessibleName                    = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW;
            btnViewEdit.AccessibleDescription             = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW;
            btnViewEditDone.ToolTipText                   = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW_COMPLETE;	
            btnViewEditDone.AccessibleName                = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW_COMPLETE;
            btnViewEditDone.AccessibleDescription         = PritaLor.Resources.Strings.STR_EDIT_OR_VIEW_COMPLETE;
            btnClose.Text                                 = PritaLor.Resources.Strings.STR_CLOSE;	
            btnClose.AccessibleName                       = PritaLor.Resources.Strings.STR_CLOSE;
            btnClose.AccessibleDescription                = PritaLor.Resources.Strings.STR_CLOSE;
            toolTip1.ToolTipTitle                         = PritaLor.Resources.Strings.STR_CLOSE;
            } 
            
            /// <summary>
            /// Runs when the drop-down button is clicked, before its menu opens, and decides
            /// whether attaching a file is allowed; the link item is never disabled here.
            /// </summary>
            private void btnAdd_Click(object sender, EventArgs e)
            {
            // Uploading a file is blocked when the helper reports no upload support, when
            // apply-to-all is checked, or when unsaved items or an open grid cell edit exist,
            // because an upload submits immediately.
            if (_attachmentsHelper._supportsUpload == false)
                {
                attachFileToolStripMenuItem.Enabled = false;
                return;
                }

            if (userControlApplyAllCheckbox1.chkApplyToAll.Checked)
                {
                attachFileToolStripMenuItem.Enabled = false;
                return;
                }

            // A cell in edit mode has not been committed to the grid yet, so it counts as pending
            // work even if the helper reports nothing unsubmitted.
            if ((_attachmentsHelper.checkForUnsubmittedItems() == true) || ((userControlAttachmentsGrid1.gridAttachments.CurrentCell != null) && (userControlAttachmentsGrid1.gridAttachments.CurrentCell.IsInEditMode == true)))
                {
                attachFileToolStripMenuItem.Enabled = false;
                return;
                }

            attachFileToolStripMenuItem.Enabled = true;
            }

        /// <summary>
        /// Inserts a new blank link row at the top of the grid with a fresh GUID id, opens its
        /// description cell for typing, and records the same id in the helper so Save can find it.
        /// </summary>
        private void AddAttachmentRow()
            {
            Guid guid   = System.Guid.NewGuid();
            string cell =  guid.ToString();

            // Inserts one row at index 0, so every following line addresses the new row as
            // Rows[0].
            userControlAttachmentsGrid1.gridAttachments.Rows.Insert(0, 1);
            // The image-link cell's Tag marks this row as a link rather than an uploaded file.
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colImageLink" ].Tag      = (object)"url";
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colDescription" ].Selected = true;
            userControlAttachmentsGrid1.gridAttachments.CurrentCell                                  = userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ 0 ];
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colUser" ].Value           = (object)"";
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colTimeStamp" ].Value       = (object)"";
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Selected                           = true;
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colId" ].Value             = (object)cell;
            userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Selected                           = true;
            // The current cell is set last to the description column so that BeginEdit below opens
            // that cell; BeginEdit(false) places the caret without selecting the cell text.
            userControlAttachmentsGrid1.gridAttachments.CurrentCell                                  = userControlAttachmentsGrid1.gridAttachments.Rows[ 0 ].Cells[ "colDescription" ];
            userControlAttachmentsGrid1.gridAttachments.BeginEdit(false);

            btnSave.Enabled = true;

            string sid = "";

            sid = userControlIntersection1.getSelectedItemId();
        
            // Registers the empty item under the selected cell id with code 0, the same code the
            // file upload passes for a new item, and no file buffer.
            _attachmentsHelper.updateItemInDataStruct(sid, cell, "", "", "", "", 0, null);
            // Setting this flag is what lets Save proceed and what prompts on close.
            _attachmentsHelper.ItemAddedToCell = true;
            userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;        
            }

        /// <summary>
        /// Validates pending changes, asks for confirmation when apply-to-all is checked, then
        /// saves to the data structure, submits the cell, and reloads the grid from the helper's
        /// copy.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
            {
            string sid       = "";
            int index        = 0;
            
            // Nothing was added, edited or deleted since the last submit, so the user is told and
            // no submission happens.
            if (_attachmentsHelper.ItemAddedToCell == false)
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_NO_CHANGES_MADE_TO_CELL, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            bool isRefEmpty = false;
            // While the edit panel is open, the reference text lives in the text box, not in the
            // grid.
            if (editRow != -1)
                {
                if ((userControlEditField1.txtViewEdit.Text.ToString() == null) || (userControlEditField1.txtViewEdit.Text.ToString() == ""))
                    {
                    isRefEmpty = true;
                    }
                }
            else
                {                
                // if any row values is empty, display error messge and return
                foreach (DataGridViewRow r in userControlAttachmentsGrid1.gridAttachments.SelectedRows) 
                    {
                    // EditedFormattedValue includes text typed into a cell that is still in edit
                    // mode, so a reference the user has just cleared counts as blank.
                    if ((r.Cells[ "colReference" ].EditedFormattedValue.ToString() == null) || (r.Cells[ "colReference" ].EditedFormattedValue.ToString() == ""))
                        {
                        isRefEmpty = true;
                        break;
                        }            
                    }
                }
            if (isRefEmpty)
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_REF_CANNOT_BE_BLANK, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }


            // if appy to all button if checked, display caution warning
            if (_attachmentsHelper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Checked)
                {
                // Answering No leaves every pending change in place and the flag still set, so the
                // user can save again.
                if (CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_APPLY_TO_ALL_SELECTION, PritaLor.Resources.Strings.STR_APPLY_TO_ALL, MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // The helper reads this flag during submission to spread the change to all cells.
                _attachmentsHelper.ApplyNoteToAllCells = true;
                }

            // Both values are read at submit time, so they follow whatever the intersection
            // selector shows now, not when the rows were added.
            sid   = userControlIntersection1.getSelectedItemId();
            index = userControlIntersection1.getSelectedIndex();

            //Update the attachments into the data structure
            _attachmentsHelper.saveChangesToDataStruct(sid, true);
                        
            _attachmentsHelper.submitCell(sid, index);
            // Cleared after submitting, so a later close finds nothing pending from this flag.
            _attachmentsHelper.ItemAddedToCell = false;
            
            Attachments attachments = _attachmentsHelper.getAttachmentsFromCellId(sid);
            // Reloads the grid from the helper's data, replacing the temporary rows and ids shown
            // before the submit.
            _attachmentsHelper.populateGrid(attachments);

            btnAdd.Enabled = true;
            btnSave.Enabled = false;
            userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
            // Apply-to-all is unchecked after each save so it is never carried into the next
            // change.
            userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;

            attachFileToolStripMenuItem.Enabled = true;
            }

        /// <summary>
        /// Opens the full-text panel for exactly one selected row, copying its reference text into
        /// the text box and locking the toolbar and selector until Done is clicked.
        /// </summary>
        private void btnViewEdit_Click(object sender, EventArgs e)
            {
            if ((userControlAttachmentsGrid1.gridAttachments.SelectedRows.Count == 0) || (userControlAttachmentsGrid1.gridAttachments.SelectedRows == null))
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_MUST_SELECT_ROW, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            if (userControlAttachmentsGrid1.gridAttachments.SelectedRows.Count > 1)
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_SINGLE_ROW_FOR_EDIT, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            // The row index comes from the current row, which the checks above do not compare with
            // the single selected row.
            editRow = userControlAttachmentsGrid1.gridAttachments.CurrentRow.Index;

            editText                            = "";
            editText                            = userControlAttachmentsGrid1.gridAttachments.Rows[editRow].Cells[ "colReference" ].EditedFormattedValue.ToString();
            // Bare line feeds in the stored text are turned into Environment.NewLine so the
            // multiline text box shows line breaks; "a\nb" becomes "a\r\nb" on Windows.
            userControlEditField1.txtViewEdit.Text = editText.Replace("\n", Environment.NewLine);
            // The edit panel takes the grid's size because it is shown in the grid's place.
            userControlEditField1.Size          = userControlAttachmentsGrid1.Size;

            _attachmentsHelper.hideGridControl();
            _attachmentsHelper.showEditControl();

            // The selector is locked so the grid, and therefore editRow, cannot change while the
            // panel is open.
            userControlIntersection1.cboIntersection.Enabled = false;

            btnAdd.Enabled          = false;
            btnViewEdit.Enabled     = false;
            btnViewEditDone.Enabled = true;
            btnDelete.Enabled       = false;
            btnSave.Enabled         = false;
            }

        /// <summary>
        /// Closes the full-text panel, writes the text back to the grid row if it differs from the
        /// text saved on opening, and sets the toolbar according to whether any change is now
        /// pending.
        /// </summary>
        private void btnViewEditDone_Click(object sender, EventArgs e)
            {
            userControlIntersection1.cboIntersection.Enabled = true;
            userControlIntersection1.cboIntersection.Focus();

            // compare the current edit text to the original text - if they are different, mark the row as changed
            if (editText != userControlEditField1.txtViewEdit.Text.ToString())
                {
                // Only the grid cell is updated here; the helper receives the new text when Save
                // calls saveChangesToDataStruct.
                userControlAttachmentsGrid1.gridAttachments.Rows[ editRow ].Cells[ "colReference" ].Value = (object)userControlEditField1.txtViewEdit.Text.ToString();	
                _attachmentsHelper.ItemAddedToCell = true;
                }

            editText = "";
            // Resetting editRow to -1 makes the next Save check the grid rows instead of the text
            // box.
            editRow  = -1;

            _attachmentsHelper.hideEditControl();
            _attachmentsHelper.showGridControl();

            btnDelete.Enabled = true;

            // With changes pending, Add stays disabled and Save is enabled, so new rows cannot be
            // mixed into an edit that has not been saved.
            if (_attachmentsHelper.ItemAddedToCell)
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

        /// <summary>
        /// Closing comes from the button's DialogResult set in InitializeComponent, which on a
        /// modal form sets the form's result and ends the dialog, raising FormClosing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
            {
            
            }

        /// <summary>
        /// After confirmation, marks each selected row with code 2 in the helper under the selected
        /// cell id and removes it from the grid; nothing is submitted until Save.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
            {
            string id  = "";
            string sid = "";

            if ((userControlAttachmentsGrid1.gridAttachments.SelectedRows.Count == 0) || (userControlAttachmentsGrid1.gridAttachments.SelectedRows == null))
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_SELECT_ROW_FOR_DELETE, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            // A No answer leaves the grid and helper untouched.
            if (CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_MSG_DELETE_SELECTED_ROWS, PritaLor.Resources.Strings.STR_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
    
            sid    = userControlIntersection1.getSelectedItemId();
           
            Attachments attachments = _attachmentsHelper.getAttachmentsFromCellId( sid );
    
            id  = "";

        foreach (DataGridViewRow r in userControlAttachmentsGrid1.gridAttachments.SelectedRows) 
            {                                            
            // The id is read before the row is removed, since the row's cells cannot be read
            // afterwards.
            id =  r.Cells[ "colId" ].FormattedValue.ToString(); 
            _attachmentsHelper.updateItemInDataStruct(sid, id, "", "", "", "", 2, null);
            userControlAttachmentsGrid1.gridAttachments.Rows.Remove(r); 
            }

            // Marks the cell as changed so Save is accepted and closing warns about unsaved work.
            _attachmentsHelper.ItemAddedToCell = true;
            btnSave.Enabled = true;
            }

        /// <summary>
        /// Runs on every close; with unsubmitted items the user either cancels the close or lets
        /// the helper discard them before the form goes away.
        /// </summary>
        private void AttachmentsForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            if (_attachmentsHelper.checkForUnsubmittedItems())
                {
                DialogResult dlgResult = CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_UNSAVED_CHANGES, PritaLor.Resources.Strings.STR_UNSAVED_ITEMS, MessageBoxButtons.YesNo);
                if (dlgResult == System.Windows.Forms.DialogResult.No)
                    {
                    e.Cancel = true;
                    }
                else
                    {
                    _attachmentsHelper.discardUnsavedItems();
                    }
                }
            }

        private void attachURLToolStripMenuItem_Click(object sender, EventArgs e)
            {
            AddAttachmentRow();
            }

        /// <summary>
        /// Lets the user pick a file, checks its extension and existence, reads it as Base64, and
        /// uploads it for the selected cell right away, then reloads the grid.
        /// </summary>
        private void attachFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
            string filePath     = string.Empty;
            string isoCode      = string.Empty;
            OpenFileDialog OFD  = new OpenFileDialog();

            OFD.Title     = PritaLor.Resources.Strings.STR_SELECT_FILE_TO_ATTACH;
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            OFD.InitialDirectory = myDocs;
            // Used both as the dialog filter pattern and, with the asterisks removed, as the list
            // of allowed extensions.
            string strFilter = "*.csv;*.xls;*.xlsx;*.txt;*.zip;*.jlf;*.doc;*.docx;*.ppt;*.pptx;*.rtf;*.pdf;*.gdoc;*.gsheet;*.gslides;*.msg";
            OFD.Filter = PritaLor.Resources.Strings.STR_SUPPORTED_FILES + "|" + strFilter;
            if (OFD.ShowDialog() == DialogResult.OK)
                filePath = OFD.FileName;
            else
                return;

            if (filePath == string.Empty)
                return;

            // Stripping asterisks and splitting on semicolons turns "*.csv;*.xls" into ".csv" and
            // ".xls", the form Path.GetExtension returns.
            strFilter = strFilter.Replace("*","");
            string[ ] filterList = strFilter.Split(new Char [] {';'});
            string   ext      = Path.GetExtension(filePath);
            // A file with no extension skips the type check and goes on to the existence check.
            if (ext != string.Empty)
            {
                // The extension is lowercased first, so "Report.PDF" yields ".pdf" and is found in
                // the list.
                int  aOffset    = Array.IndexOf(filterList, ext.ToLowerInvariant());
                if (aOffset < 0)
                    {
                    CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_FILE_TYPE_NOT_SUPPORTED, PritaLor.Resources.Strings.STR_CAPTION);
                    return;
                    }
            }

            if (!File.Exists(filePath))
                {
                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_FILE_DOES_NOT_EXIST, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            string fileName = Path.GetFileName( filePath );
            string buffer;
            try
                {
                // The whole file is read into memory and encoded; Base64 output is about four
                // thirds the size of the file.
                buffer = Convert.ToBase64String(File.ReadAllBytes(filePath));
                }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                CommonUtils.MessageBoxCultured.Show(ex.Message, PritaLor.Resources.Strings.STR_CAPTION);
                return;
                }

            string sid   = "";
            int index    = -1;

            sid    = userControlIntersection1.getSelectedItemId();
            index  = userControlIntersection1.getSelectedIndex();

            // Sends the file name and contents with an empty id and code 0; isoCode is still the
            // empty string set above.
            _attachmentsHelper.updateItemInDataStruct(sid, "", fileName, isoCode, "", "", 0, buffer);
            _attachmentsHelper.ItemAddedToCell = true;

            // Uploads at once instead of waiting for Save, then clears the flag set just before
            // it.
            _attachmentsHelper.submitCellUpload(sid, index );
            _attachmentsHelper.ItemAddedToCell = false;

            Attachments attachments = _attachmentsHelper.getAttachmentsFromCellId( sid );
            _attachmentsHelper.populateGrid( attachments );

            btnAdd.Enabled                                     = true;
            btnSave.Enabled                                    = false;
            userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
            userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
            }

        /// <summary>
        /// Releases the designer's component container, which owns the tooltip, before the base
        /// form disposes its controls.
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
        /// Creates every control and applies layout and text from the form's resource file; the
        /// constructor then replaces images and strings set here.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentsForm));
            this.toolTip1                     = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose                     = new System.Windows.Forms.Button();
            this.userControlTogglePov1        = new UserControlTogglePov();
            this.toolStrip1                   = new System.Windows.Forms.ToolStrip();
            this.btnSave                      = new System.Windows.Forms.ToolStripButton();
            this.btnViewEdit                  = new System.Windows.Forms.ToolStripButton();
            this.btnViewEditDone              = new System.Windows.Forms.ToolStripButton();
            this.btnDelete                    = new System.Windows.Forms.ToolStripButton();
            this.userControlEditField1        = new UserControlEditField();
            this.userControlAttachmentsGrid1  = new UserControlAttachmentsGrid();
            this.userControlApplyAllCheckbox1 = new UserControlApplyAllCheckbox();
            this.userControlPov1              = new UserControlPov();
            this.userControlIntersection1     = new UserControlIntersection();
            this.btnAdd                       = new System.Windows.Forms.ToolStripDropDownButton();
            this.attachFileToolStripMenuItem  = new System.Windows.Forms.ToolStripMenuItem();
            this.attachURLToolStripMenuItem   = new System.Windows.Forms.ToolStripMenuItem();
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
                this.btnSave,
                this.btnViewEdit,
                this.btnViewEditDone,
                this.btnDelete});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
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
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // userControlEditField1
            // 
            resources.ApplyResources(this.userControlEditField1, "userControlEditField1");
            this.userControlEditField1.Name = "userControlEditField1";
            // 
            // userControlAttachmentsGrid1
            // 
            resources.ApplyResources(this.userControlAttachmentsGrid1, "userControlAttachmentsGrid1");
            this.userControlAttachmentsGrid1.Name = "userControlAttachmentsGrid1";
            // 
            // userControlApplyAllCheckbox1
            // 
            resources.ApplyResources(this.userControlApplyAllCheckbox1, "userControlApplyAllCheckbox1");
            this.userControlApplyAllCheckbox1.Name = "userControlApplyAllCheckbox1";
            // 
            // userControlPov1
            // 
            resources.ApplyResources(this.userControlPov1, "userControlPov1");
            this.userControlPov1.Name = "userControlPov1";
            // 
            // userControlIntersection1
            // 
            resources.ApplyResources(this.userControlIntersection1, "userControlIntersection1");
            this.userControlIntersection1.Name = "userControlIntersection1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.attachFileToolStripMenuItem,
                this.attachURLToolStripMenuItem});
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // attachFileToolStripMenuItem
            // 
            this.attachFileToolStripMenuItem.Image = PritaLor.Properties.Resources.FRCS_IMG_ATTACH_16;
            this.attachFileToolStripMenuItem.Name = "attachFileToolStripMenuItem";
            resources.ApplyResources(this.attachFileToolStripMenuItem, "attachFileToolStripMenuItem");
            this.attachFileToolStripMenuItem.Click += new System.EventHandler(this.attachFileToolStripMenuItem_Click);
            // 
            // attachURLToolStripMenuItem
            // 
            this.attachURLToolStripMenuItem.Image = PritaLor.Properties.Resources.FRCS_IMG_ATTACH_16;
            this.attachURLToolStripMenuItem.Name = "attachURLToolStripMenuItem";
            resources.ApplyResources(this.attachURLToolStripMenuItem, "attachURLToolStripMenuItem");
            this.attachURLToolStripMenuItem.Click += new System.EventHandler(this.attachURLToolStripMenuItem_Click);
            // 
            // AttachmentsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlEditField1);
            this.Controls.Add(this.userControlAttachmentsGrid1);
            this.Controls.Add(this.userControlApplyAllCheckbox1);
            this.Controls.Add(this.userControlPov1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.userControlTogglePov1);
            this.Controls.Add(this.userControlIntersection1);
            this.Name = "AttachmentsForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttachmentsForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        /// <summary>
        /// Renders the toolbar with the standard system look but with no border.
        /// </summary>
        public class toolstripCellTextRenderer : ToolStripSystemRenderer
            {
            public toolstripCellTextRenderer( ) : base( )
                {
                }

            /// <summary>
            /// Left empty so the system renderer's border line around the toolbar is not drawn.
            /// </summary>
            protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
                {
                //do nothing
                }  
            }
    }
}
