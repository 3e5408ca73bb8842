/*
 * Keeps the notes dialog's per-cell notes and moves them between the notes grid, the edit field
 * and the notes service. Each cell's notes are loaded once through the base class's Request and
 * cached as parallel lists. Additions are staged as Added entries and deletions as Deleted flags.
 * Depending on ApplyNoteToAllCells, staging and submitting work on the selected cell or on all of
 * the dialog's cells. A submit posts each cell's additions and deletions and then reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UserNotes
{
    /// <summary>
    /// Cell notes dialog: keeps each cell's notes (loaded from the notes service) with the
    /// unsaved additions and deletions until they are submitted.
    /// </summary>
    public class UserNotesHelper : CellDialogHelper
    {
        /// <summary>
        /// Every staged note carries this id, so several staged notes in one cell share it, and
        /// IndexOf with it finds the first of them.
        /// </summary>
        private const string NEW_NOTE_ID = "-1";

        /// <summary>
        /// One note sits at the same index in each list, so Add and RemoveAt change all seven
        /// together.
        /// </summary>
        public class NotesData
        {
            public List<string> Id = new List<string>();
            public List<string> Notes = new List<string>();
            public List<string> Users = new List<string>();
            public List<string> Timestamps = new List<string>();
            public List<string> Status = new List<string>();
            public List<bool> Added = new List<bool>();
            public List<bool> Deleted = new List<bool>();

            internal void Add(string id, string text, string user, string timestamp, string status, bool added)
            {
                Id.Add(id);
                Notes.Add(text);
                Users.Add(user);
                Timestamps.Add(timestamp);
                Status.Add(status);
                Added.Add(added);
                Deleted.Add(false);
            }

            internal void RemoveAt(int i)
            {
                foreach (System.Collections.IList l in new System.Collections.IList[] { Id, Notes, Users, Timestamps, Status, Added, Deleted })
                    l.RemoveAt(i);
            }
        }

        private readonly Dictionary<string, NotesData> _data = new Dictionary<string, NotesData>();
        public UserNotesForm formUserNotes;

        public UserNotesHelper(string url, string user, string[] cellIds, string[] intersections, string pov)
            : base(url, user, cellIds, intersections, pov)
        {
            formUserNotes = new UserNotesForm(this);
            formUserNotes.userControlGrid1.setHelper(this);
            formUserNotes.userControlApplyAllCheckbox1.setHelper(this);
            // Attach runs in the constructor, before the dialog is shown.
            Attach(formUserNotes.userControlIntersection1, formUserNotes.userControlTogglePov1);
        }

        protected override System.Windows.Forms.Form DialogForm { get { return formUserNotes; } }
        protected override UserControlPov PovControl { get { return formUserNotes.userControlPov1; } }

        /// <summary>
        /// Set by callers. It counts toward checkForUnsubmittedNotes and is cleared by
        /// discardUnsavedNotes.
        /// </summary>
        public bool ItemDeletedFromCell { get; set; }
        /// <summary>
        /// Member cells and single-text cells keep one note, edited in the text field.
        /// </summary>
        public bool MemberCell { get; set; }
        public bool SingleTextPerCell { get; set; }

        #region Data
        private NotesData Load(string cellId)
        {
            NotesData nd = new NotesData();
            foreach (JToken t in Request("notes", cellId, "GET", null))
                nd.Add((string)t["id"], (string)t["text"], (string)t["user"], (string)t["timestamp"], (string)t["status"], false);
            return nd;
        }

        public NotesData getNotesFromCellId(string cellId)
        {
            NotesData nd;
            // Only the first read of a cell loads it; later reads keep the staged changes.
            if (!_data.TryGetValue(cellId, out nd))
                _data[cellId] = nd = Load(cellId);
            return nd;
        }

        /// <summary>
        /// action is an Actions value: ADD appends an unsaved note, EDIT changes its text, DELETE
        /// drops an unsaved note or marks a stored one for deletion.
        /// </summary>
        public void updateItemInDataStruct(string cellId, string noteId, string text, string user, string timestamp, string status, int action)
        {
            NotesData nd = getNotesFromCellId(cellId);
            // IndexOf gives -1 for an unknown id, and then only ADD does anything. ADD appends
            // even when the id is already present. A staged note is removed outright, while a
            // stored one is only flagged for submitCellNotes.
            int i = nd.Id.IndexOf(noteId);
            if (action == (int)Actions.ADD)
                nd.Add(noteId, text, user, timestamp, status, true);
            else if (i >= 0 && action == (int)Actions.EDIT)
                nd.Notes[i] = text;
            else if (i >= 0 && nd.Added[i])
                nd.RemoveAt(i);
            else if (i >= 0)
                nd.Deleted[i] = true;
        }

        public override void saveChangesToDataStruct(string cellId, bool submitted)
        {
            // The grid's added-row text is read once and used for every target cell. In each cell
            // the first staged note gets that text; if there is none, a new staged note with id
            // "-1" and status "2" is added. For example, across three cells where only the first
            // has a staged note, that note is overwritten and the other two gain one note each.
            string text = getAddedNoteTextFromGrid();
            foreach (string cell in TargetCells(cellId))
            {
                NotesData nd = getNotesFromCellId(cell);
                int i = nd.Added.IndexOf(true);
                if (i >= 0)
                    nd.Notes[i] = text;
                else
                    updateItemInDataStruct(cell, NEW_NOTE_ID, text, User, string.Empty, "2", (int)Actions.ADD);
            }
        }

        /// <summary>
        /// With "apply to all", the notes deleted in this cell are deleted wherever the same text
        /// stands in the other cells.
        /// </summary>
        public void updateDeletedNote(string cellId, bool submitted)
        {
            NotesData source = getNotesFromCellId(cellId);
            // Deleted notes are matched to the other cells by exact text, and only stored notes
            // are flagged there. For example, deleting "check totals" here flags every stored note
            // with that text in the other target cells.
            List<string> texts = source.Notes.Where((n, i) => source.Deleted[i]).ToList();
            foreach (string cell in TargetCells(cellId).Where(c => c != cellId))
            {
                NotesData nd = getNotesFromCellId(cell);
                for (int i = 0; i < nd.Notes.Count; ++i)
                    if (!nd.Added[i] && texts.Contains(nd.Notes[i]))
                        nd.Deleted[i] = true;
            }
        }

        /// <summary>
        /// Replaces the single note of a member or single-text cell.
        /// </summary>
        public void updateUserNote(string cellId, string notes, bool submitted)
        {
            NotesData nd = getNotesFromCellId(cellId);
            // The loop runs from the last index down because staged notes are removed from the
            // lists, which would shift the later indexes of a forward loop. Stored notes are only
            // flagged. Afterwards one new staged note holds the text.
            for (int i = nd.Id.Count - 1; i >= 0; --i)
                updateItemInDataStruct(cellId, nd.Id[i], string.Empty, string.Empty, string.Empty, string.Empty, (int)Actions.DELETE);
            updateItemInDataStruct(cellId, NEW_NOTE_ID, notes, User, string.Empty, "2", (int)Actions.ADD);
        }

        public override void addUserNote(string cellId, string text, bool submit)
        {
            foreach (string cell in TargetCells(cellId))
                updateItemInDataStruct(cell, NEW_NOTE_ID, text, User, string.Empty, "2", (int)Actions.ADD);
            // With submit, the notes are sent at once for the same target cells.
            if (submit)
                submitCellNotes(cellId, Array.IndexOf(_cellIds, cellId));
        }

        /// <summary>
        /// Sends the cell's (or, with "apply to all", every cell's) additions and deletions and
        /// keeps what the service then holds.
        /// </summary>
        public void submitCellNotes(string cellId, int index)
        {
            foreach (string cell in TargetCells(cellId).ToList())
            {
                NotesData nd = getNotesFromCellId(cell);
                // add takes the text of staged notes and leaves out empty ones. delete takes the
                // ids of stored notes flagged deleted.
                var body = new
                {
                    user = User,
                    add = nd.Notes.Where((n, i) => nd.Added[i] && !string.IsNullOrEmpty(n)).ToArray(),
                    delete = nd.Id.Where((n, i) => nd.Deleted[i] && !nd.Added[i]).ToArray()
                };
                // A cell with nothing to send is skipped without a request.
                if (body.add.Length + body.delete.Length == 0)
                    continue;
                Request("notes", cell, "POST", body);
                // Reloading drops the staged flags and replaces the "-1" ids with the ids the
                // service returns.
                _data[cell] = Load(cell);
            }
            // Reset only after all target cells are sent, so the next change applies to the
            // selected cell alone.
            ApplyNoteToAllCells = false;
        }

        public bool checkForUnsubmittedNotes()
        {
            return ItemAddedToCell || ItemDeletedFromCell || _data.Values.Any(nd => nd.Added.Contains(true) || nd.Deleted.Contains(true));
        }

        public void discardUnsavedNotes()
        {
            _data.Clear();
            // Clears loaded copies as well, so every cell is fetched again on its next read.
            ItemAddedToCell = ItemDeletedFromCell = false;
        }
        #endregion

        #region Controls
        public override void populateGrid()
        {
            populateGrid(getNotesFromCellId(SelectedCell));
        }

        public void populateGrid(NotesData nd)
        {
            formUserNotes.userControlGrid1.clearGrid();
            formUserNotes.userControlGrid1.setGrid(nd);
            // In the single-note modes the edit field also shows the note.
            if (MemberCell || SingleTextPerCell)
                populateEditField(nd);
        }

        public void populateEditField(NotesData nd)
        {
            // LastIndexOf(false) picks the last note not flagged deleted. That is the newest
            // staged note when one exists, since staging appends. If every note is deleted or
            // there are none, the field is emptied.
            int i = nd.Deleted.LastIndexOf(false);
            formUserNotes.userControlEditField1.txtViewEdit.Text = i >= 0 ? nd.Notes[i] : string.Empty;
        }

        public override string getAddedNoteTextFromGrid()
        {
            return formUserNotes.userControlGrid1.findAddedRowText();
        }

        public void setNoteAddedToCell()
        {
            ItemAddedToCell = true;
        }

        public void updateRowComment(int row)
        {
            NotesData nd = getNotesFromCellId(SelectedCell);
            // The row's colComment value goes into the first staged note of the selected cell.
            // Without a staged note, or with a null value, nothing changes.
            int i = nd.Added.IndexOf(true);
            object text = formUserNotes.userControlGrid1.gridNotes.Rows[row].Cells["colComment"].Value;
            if (i >= 0 && text != null)
                nd.Notes[i] = text.ToString();
        }

        public void showSelectedRow(int row)
        {
            object text = formUserNotes.userControlGrid1.gridNotes.Rows[row].Cells["colComment"].Value;
            // HTML-encoded so the browser shows the note text literally rather than as markup.
            formUserNotes.SetWebBrowserText(text == null ? string.Empty : System.Net.WebUtility.HtmlEncode(text.ToString()));
        }

        public void clearEditControl()
        {
            formUserNotes.userControlEditField1.txtViewEdit.Text = string.Empty;
        }

        public void clearWebBrowserControl()
        {
            formUserNotes.SetWebBrowserText(string.Empty);
        }

        public void displayWebBrowserControl(bool fShow)
        {
            formUserNotes.webBrowser1.Visible = fShow;
        }

        public void showEditControl(bool fReadOnly)
        {
            // With fReadOnly true the field only shows the note.
            formUserNotes.userControlEditField1.txtViewEdit.ReadOnly = fReadOnly;
            formUserNotes.userControlEditField1.Visible = true;
            formUserNotes.userControlEditField1.BringToFront();
        }

        public void hideEditControl()
        {
            formUserNotes.userControlEditField1.Visible = false;
        }

        public void showGridControl()
        {
            formUserNotes.userControlGrid1.Visible = true;
        }

        public void hideGridControl()
        {
            formUserNotes.userControlGrid1.Visible = false;
        }
        #endregion
    }
}
