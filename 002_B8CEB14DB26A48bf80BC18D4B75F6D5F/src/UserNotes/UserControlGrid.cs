    /*
     * Hosts a grid of notes for one cell and keeps the owning form's buttons in step with it.
     * setHelper must be called before setGrid or any click, because both reach the form and the
     * comment editor through the helper. setGrid turns the parallel lists in NotesData into rows,
     * skipping deleted entries and marking added ones. It then selects the first row and sets
     * Save, Add and the apply-to-all checkbox from the helper's added and deleted flags. Clicking
     * or entering a row asks the helper to show that row, and leaving a cell in an added row asks
     * the helper to store its comment.
     */
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
    using PritaLor.Resources;
    
namespace UserNotes
{
    public partial class UserControlGrid : UserControl
    {
        public UserControlGrid()
        {
            InitializeComponent();
            setupUiStrings();

            Utils.ApplyDarkTheme(this);

            // Set after ApplyDarkTheme, so this value replaces whatever fore color the theme gave
            // the grid.
            this.gridNotes.ForeColor = SystemColors.ControlText;
            this.gridNotes.Columns["colComment"].Visible = true;
            // colTimeStamp has AutoSizeMode None in the designer, so this fixed width of 207 is
            // the width it keeps.
            this.gridNotes.Columns["colTimeStamp"].Width = 207;
        }

        /// <summary>
        /// Header and tooltip texts come from the localized Strings resources. colAdded, colId and
        /// colStatus keep whatever the resource file gives them.
        /// </summary>
        private void setupUiStrings()
        {
            
            this.gridNotes.AccessibleName = Strings.STR_COMMENTS;
            this.gridNotes.AccessibleDescription = Strings.STR_COMMENTS;

            this.gridNotes.Columns["colComment"].HeaderText = Strings.STR_COMMENTS;
            this.gridNotes.Columns["colUser"].HeaderText = Strings.STR_USER;
            this.gridNotes.Columns["colTimeStamp"].HeaderText = Strings.STR_DATE_ENTERED;

            this.gridNotes.Columns["colUser"].ToolTipText = Strings.STR_USER;
            this.gridNotes.Columns["colTimeStamp"].ToolTipText = Strings.STR_DATE_ENTERED;
        }
        
        /// <summary>
        /// Must be called before setGrid and before the user can interact, since those paths use
        /// _helper without a null check.
        /// </summary>
        public void setHelper(UserNotesHelper helper)
        {
            this._helper = helper;
        }

        /// <summary>
        /// setGrid only appends rows, so call this before loading another cell's notes, or the two
        /// sets of rows mix.
        /// </summary>
        public void clearGrid()
        {
            gridNotes.Rows.Clear();
        }

        /// <summary>
        /// Notes, Deleted and Added are read at the same index, so Deleted and Added need at least
        /// Notes.Count entries. Users, Timestamps, Id and Status may be null, but when present they
        /// are indexed the same way.
        /// </summary>
        public void setGrid(UserNotesHelper.NotesData notesData)
        {
            if(notesData.Notes != null && notesData.Notes.Count > 0)
            {

                int RowIndex = 0;

                for (int index = 0; index < notesData.Notes.Count; ++index)
                {
                    
                    // A deleted entry gets no row but still marks the cell as changed, which
                    // enables Save below. Example: three notes with Deleted = [false, true, false]
                    // give two rows and set ItemDeletedFromCell to true.
                    if (notesData.Deleted[index] == true)
                    {
                        _helper.ItemDeletedFromCell = true;
                        continue;
                    }

                    // RowIndex is the index of the new grid row, not of the note, because deleted
                    // notes are skipped.
                    RowIndex = gridNotes.Rows.Add();
                                        
                    gridNotes.Rows[RowIndex].Cells["colComment"].Value = notesData.Notes[index];  
                    

                    //Added  
                    if (notesData.Added[index] == false)
                    {
                        // Saved notes are locked, so only an added row stays editable.
                        gridNotes.Rows[RowIndex].ReadOnly = true;
                    }
                    else
                    {
                        //Save is enabled when change has been added or deleted
                        _helper.ItemAddedToCell = true;
                        // This "true" marker is what findAddedRowText and gridNotes_CellLeave look
                        // for to recognise the unsaved row.
                        gridNotes.Rows[RowIndex].Cells["colAdded"].Value = "true";
                    }

                    if (notesData.Users != null)
                    {
                        gridNotes.Rows[RowIndex].Cells["colUser"].Value = notesData.Users[index];  
                    }

                    if (notesData.Timestamps != null)
                    {
                        gridNotes.Rows[RowIndex].Cells["colTimeStamp"].Value = notesData.Timestamps[index];  
                    }

                    if (notesData.Id != null)
                    {
                        gridNotes.Rows[RowIndex].Cells["colId"].Value = notesData.Id[index];  
                    }

                    if (notesData.Status != null)
                    {
                        gridNotes.Rows[RowIndex].Cells["colStatus"].Value = notesData.Status[index];  
                    }
                }

                // Selection is cleared first so that only row 0 ends up selected. Rows.Count can
                // still be zero here when every note was deleted.
                gridNotes.ClearSelection();

                //Display comment of first row in comment editor
                if (gridNotes.Rows.Count > 0 && !gridNotes.Rows[0].IsNewRow)
                {
                    gridNotes.Rows[0].Selected = true;
                    gridNotes.Rows[0].Cells["colUser"].Selected = true;
                    gridNotes.CurrentCell = gridNotes.Rows[0].Cells["colUser"];
                    // Loads row 0 into the comment editor, the same call a click on that row
                    // makes.
                    this._helper.showSelectedRow(0);
                   
                }

                //Reset buttons
                if (this._helper.ItemDeletedFromCell == true || this._helper.ItemAddedToCell == true)
                {
                    // setGrid never sets either flag back to false, so flags raised before this
                    // call also keep Save enabled.
                    this._helper.formUserNotes.btnSave.Enabled = true;
                }
                else
                {
                    this._helper.formUserNotes.btnSave.Enabled = false;
                }

                //ENABLE BUTTON ITERATIVELY
                if (this._helper.ItemAddedToCell == true)
                {
                    //Disable add button, User cannot add again until comment has been saved
                    this._helper.formUserNotes.btnAdd.Enabled = false;

                    // ENABLE "APPLY TO ALL" ON NOTE INDICATOR OPEN
                    this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
                    // Apply-to-all is enabled only while an unsaved added note exists, and it is
                    // unchecked in both branches.
                    this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
                }
                else
                {
                    //Enable add button, unsaved comment has been saved.
                    this._helper.formUserNotes.btnAdd.Enabled = true;

                    // ENABLE "APPLY TO ALL" ON NOTE INDICATOR OPEN
                    this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = false;
                    this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
                }
            }
            else
            {
                //No comments for this cell
                this._helper.formUserNotes.btnAdd.Enabled = true;
                // With no notes there is nothing to save or delete. The edit control is cleared
                // and hidden, and the browser view is cleared and shown.
                this._helper.formUserNotes.btnSave.Enabled = false;
                this._helper.formUserNotes.btnDelete.Enabled = false;
                this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = false;
                this._helper.formUserNotes.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;

                this._helper.clearWebBrowserControl();
                this._helper.displayWebBrowserControl(true);
                this._helper.hideEditControl();
                this._helper.clearEditControl();
            }
        }

        private void gridNotes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }
       
        internal String findAddedRowText()
        {
            // Returns the comment of the first row with a colAdded value. It returns an empty
            // string when no row is marked or that row's comment is null; either way the loop
            // stops at the first marked row.
            String strRowText = "";

            for(int index = 0; index < gridNotes.Rows.Count; ++index)
            {
                //Read only rows don't have "colAdded" - only added rows have "colAdded".
                if (gridNotes.Rows[index].Cells["colAdded"].Value != null)
                {
                    //Deleted Comment - Delete removes the comment from the grid when the Comment is deleted - comment is left in column so 
                    //we don't run into any null pointer exceptions
                    if (gridNotes.Rows[index].Cells["colComment"].Value == null)
                    {
                        break;
                    }
                
                    strRowText =  gridNotes.Rows[index].Cells["colComment"].Value.ToString();

                    break;
                }
            }

            return strRowText;
        }

        private void gridNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a column header click, which selects no row.
            if (e.RowIndex >= 0)
            {
                gridNotes.Rows[e.RowIndex].Selected = true;
                this._helper.showSelectedRow(e.RowIndex);
            }
        }

        private void gridNotes_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void gridNotes_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Also fires when the current cell moves by keyboard. After a mouse click, this
                // handler and CellClick may both show the same row.
                gridNotes.Rows[e.RowIndex].Selected = true;
                this._helper.showSelectedRow(e.RowIndex);
            }
        }

        /// <summary>
        /// OnLeave for grid row that has been added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridNotes_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            
            // Only rows with a non-empty colAdded value, the added row set up by setGrid, write
            // their comment back through updateRowComment. Saved rows are skipped.
            if ((e.RowIndex >= 0) &&(gridNotes.Rows[e.RowIndex].Cells["colAdded"].Value != null)
                && (String)gridNotes.Rows[e.RowIndex].Cells["colAdded"].Value != "")
            {
                this._helper.updateRowComment(e.RowIndex);
            }
        }

       
    }//End Class
}//End Namespace
