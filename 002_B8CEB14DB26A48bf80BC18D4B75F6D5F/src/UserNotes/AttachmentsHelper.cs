/*
 * Keeps the attachments dialog's per-cell data and moves it between the grid, the attachments
 * service and the dialog's controls. Each cell's entry is loaded once with a GET through the base
 * class's Request and then cached. Grid edits, additions and deletions are staged in that cached
 * entry as flags on parallel lists. Submit turns the flags into one POST body of add, update and
 * delete lists and then reloads the cell, so the cache holds what the service returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace UserNotes
{
    /// <summary>
    /// Cell attachments dialog: each cell's links and files (from the attachments service) with
    /// the unsaved additions, edits and deletions until they are submitted.
    /// </summary>
    public class AttachmentsHelper : CellDialogHelper
    {
        /// <summary>
        /// Keyed by cell id. Inside an Attachments value one item sits at the same index in every
        /// list, so each add or remove here touches all of them to keep the lengths equal.
        /// </summary>
        private readonly Dictionary<string, Attachments> _data = new Dictionary<string, Attachments>();
        public AttachmentsForm formAttachments;
        public bool _supportsUpload = true;
        public bool _supportsDownload = true;

        public AttachmentsHelper(string url, string user, string[] cellIds, string[] intersections, string pov)
            : base(url, user, cellIds, intersections, pov)
        {
            formAttachments = new AttachmentsForm(null, this);
            formAttachments.userControlAttachmentsGrid1.setHelper(this);
            formAttachments.userControlApplyAllCheckbox1.setHelper(this);
            // The grid reads its current cell as rows come in, which it has only once shown.
            formAttachments.Shown += (sender, e) => Attach(formAttachments.userControlIntersection1, formAttachments.userControlTogglePov1);
        }

        protected override Form DialogForm { get { return formAttachments; } }
        protected override UserControlPov PovControl { get { return formAttachments.userControlPov1; } }

        #region Data
        /// <summary>
        /// Loaded items enter with added false, so they count as submitted and clean. Staged items
        /// enter Added and Dirty but not Submitted. Deleted always starts false.
        /// </summary>
        private static void Add(Attachments a, string id, string type, string reference, string desc, string user, string timestamp, string file, bool added)
        {
            a.Ids.Add(id);
            a.Type.Add(type);
            a.References.Add(reference);
            a.Desc.Add(desc);
            a.Users.Add(user);
            a.Timestamps.Add(timestamp);
            a.FileBase64.Add(file);
            a.Added.Add(added);
            a.Deleted.Add(false);
            a.Dirty.Add(added);
            a.Submitted.Add(!added);
        }

        private Attachments Load(string cellId)
        {
            Attachments a = new Attachments();
            // Request throws on a failed request, so a failed load propagates and nothing is
            // cached for that cell. Loaded items carry no file content.
            foreach (JToken t in Request("attachments", cellId, "GET", null))
                Add(a, (string)t["id"], (string)t["type"], (string)t["reference"], (string)t["description"], (string)t["user"], (string)t["timestamp"], null, false);
            return a;
        }

        public Attachments getAttachmentsFromCellId(string cellId)
        {
            Attachments a;
            // Only the first read of a cell loads it. Later reads return the cached entry with its
            // staged changes, so those survive switching between cells.
            if (!_data.TryGetValue(cellId, out a))
                _data[cellId] = a = Load(cellId);
            return a;
        }

        /// <summary>
        /// action is an Actions value. ADD stages a link (or, with fileBase64, a file named by
        /// reference); DELETE drops an unsaved item or marks a stored one for deletion.
        /// </summary>
        public void updateItemInDataStruct(string cellId, string id, string reference, string description, string user, string timestamp, int action, string fileBase64)
        {
            Attachments a = getAttachmentsFromCellId(cellId);
            int i = a.Ids.IndexOf(id);
            // ADD does not check whether the id already exists. An empty id gets a new GUID, a
            // null fileBase64 makes a "url" item and otherwise a "file" item. The entry's user is
            // the helper's User, not the user argument.
            if (action == (int)Actions.ADD)
                Add(a, string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id, fileBase64 == null ? "url" : "file", reference, description, User, timestamp, fileBase64, true);
            else if (i >= 0 && action == (int)Actions.EDIT)
            {
                // EDIT of a known id sets new text and the Dirty flag; with an unknown id no
                // branch matches and nothing changes. Any other action on an item staged in this
                // session removes it from all eleven lists. On a stored item it only sets Deleted,
                // which Submit sends.
                a.References[i] = reference;
                a.Desc[i] = description;
                a.Dirty[i] = true;
            }
            else if (i >= 0 && a.Added[i])
                foreach (System.Collections.IList l in new System.Collections.IList[] { a.Ids, a.Type, a.References, a.Desc, a.Users, a.Timestamps, a.FileBase64, a.Added, a.Deleted, a.Dirty, a.Submitted })
                    l.RemoveAt(i);
            else if (i >= 0)
                a.Deleted[i] = true;
        }

        /// <summary>
        /// Takes the description and reference of each link row in the grid into the cell's data;
        /// with "apply to all", new links are staged in every cell.
        /// </summary>
        public override void saveChangesToDataStruct(string cellId, bool submitted)
        {
            Attachments a = getAttachmentsFromCellId(cellId);
            foreach (DataGridViewRow r in formAttachments.userControlAttachmentsGrid1.gridAttachments.Rows)
            {
                // Rows are matched to items by colId. Rows with no matching item and file items
                // are skipped, so only links are edited here.
                int i = a.Ids.IndexOf(Convert.ToString(r.Cells["colId"].Value));
                if (i < 0 || a.Type[i] == "file")
                    continue;
                // EditedFormattedValue also takes text still being typed in an uncommitted cell.
                // Only rows whose reference or description differ are passed on as EDIT.
                string reference = Convert.ToString(r.Cells["colReference"].EditedFormattedValue);
                string desc = Convert.ToString(r.Cells["colDescription"].EditedFormattedValue);
                if (a.References[i] != reference || a.Desc[i] != desc)
                    updateItemInDataStruct(cellId, a.Ids[i], reference, desc, User, string.Empty, (int)Actions.EDIT, null);
            }
            // With "apply to all", each link added in this cell is staged again in every other
            // cell with an empty id, so each copy gets its own GUID. For example, one new link in
            // the first of three cells gives one staged link in each of the other two.
            foreach (string cell in TargetCells(cellId).Where(c => c != cellId))
                for (int i = 0; i < a.Ids.Count; ++i)
                    if (a.Added[i] && a.Type[i] == "url")
                        updateItemInDataStruct(cell, string.Empty, a.References[i], a.Desc[i], User, string.Empty, (int)Actions.ADD, null);
        }

        private void Submit(string cell)
        {
            Attachments a = getAttachmentsFromCellId(cell);
            // Added items go in add with their file content. Stored items that are Dirty and not
            // Deleted go in update, and stored Deleted items go in delete by id. For example, one
            // edited stored link, one new link and one removed stored file give one entry in each
            // list.
            var body = new
            {
                user = User,
                add = Enumerable.Range(0, a.Ids.Count).Where(i => a.Added[i] && !a.Deleted[i])
                    .Select(i => new { type = a.Type[i], reference = a.References[i], description = a.Desc[i], file = a.FileBase64[i] }).ToArray(),
                update = Enumerable.Range(0, a.Ids.Count).Where(i => a.Dirty[i] && !a.Added[i] && !a.Deleted[i])
                    .Select(i => new { id = a.Ids[i], reference = a.References[i], description = a.Desc[i] }).ToArray(),
                delete = Enumerable.Range(0, a.Ids.Count).Where(i => a.Deleted[i] && !a.Added[i]).Select(i => a.Ids[i]).ToArray()
            };
            if (body.add.Length + body.update.Length + body.delete.Length == 0)
                return;
            Request("attachments", cell, "POST", body);
            // Reloading replaces the staged entry with the service's items, which clears every
            // flag and gives the new items the ids the service returns.
            _data[cell] = Load(cell);
        }

        public void submitCell(string cellId, int index)
        {
            // Every target cell is sent before ApplyNoteToAllCells is reset, so the next change
            // applies only to the selected cell again.
            foreach (string cell in TargetCells(cellId).ToList())
                Submit(cell);
            ApplyNoteToAllCells = false;
        }

        /// <summary>
        /// A file goes to the service at once, for the selected cell only.
        /// </summary>
        public void submitCellUpload(string cellId, int index)
        {
            // Ignores the "apply to all" setting and leaves it as it is.
            Submit(cellId);
        }

        public bool checkForUnsubmittedItems()
        {
            // Submitted is not checked; only ItemAddedToCell or a staged flag in a cached cell
            // counts.
            return ItemAddedToCell || _data.Values.Any(a => a.Added.Contains(true) || a.Deleted.Contains(true) || a.Dirty.Contains(true));
        }

        public void discardUnsavedItems()
        {
            // Drops the loaded copies too, so every cell is fetched again on its next read.
            _data.Clear();
            ItemAddedToCell = false;
        }

        /// <summary>
        /// Saves the attached file under the temporary folder and opens it; returns its path.
        /// </summary>
        public string downloadAttachment(string id, string reference)
        {
            byte[] response;
            string header, err;
            // Only the file-name part of reference is used, so the file lands directly in the
            // temporary folder and replaces any file of that name there.
            string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(reference));
            if (!B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Util.SubmitRequest(_url + "/attachments/content?id=" + Uri.EscapeDataString(id), "GET", string.Empty, null, out response, out header, out err))
                return null;
            File.WriteAllBytes(path, response);
            try
            {
                // Opens the file with its associated program. A failure to open is ignored, and
                // the path is still returned.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception)
            {
            }
            return path;
        }
        #endregion

        #region Controls
        public override void populateGrid()
        {
            populateGrid(getAttachmentsFromCellId(SelectedCell));
        }

        public void populateGrid(Attachments attachments)
        {
            formAttachments.userControlAttachmentsGrid1.clearGrid();
            formAttachments.userControlAttachmentsGrid1.setGrid(attachments);
        }

        public void showEditControl()
        {
            formAttachments.userControlEditField1.Visible = true;
            formAttachments.userControlEditField1.BringToFront();
        }

        public void hideEditControl()
        {
            formAttachments.userControlEditField1.Visible = false;
        }

        public void showGridControl()
        {
            formAttachments.userControlAttachmentsGrid1.Visible = true;
        }

        public void hideGridControl()
        {
            formAttachments.userControlAttachmentsGrid1.Visible = false;
        }
        #endregion
    }
}
