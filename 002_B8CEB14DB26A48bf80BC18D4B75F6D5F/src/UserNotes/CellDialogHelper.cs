using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UserNotes
{
    /// <summary>
    /// Saved bounds of a cell dialog; all zero when none were saved.
    /// </summary>
    public struct DialogRect
    {
        public int left, top, right, bottom;
    }

    /// <summary>
    /// What the notes, attachments and history dialogs share: the cells they are opened for (ids
    /// and intersection text), the POV line, the user, and the cell service they read and write
    /// through the core's HTTP requests ({url}/{resource}?cell=id).
    /// </summary>
    public abstract class CellDialogHelper : IHelper
    {
        protected readonly string _url;
        protected readonly string[] _cellIds;
        protected readonly string[] _intersections;
        protected readonly string _pov;
        public DialogRect dlgProperties;

        protected CellDialogHelper(string url, string user, string[] cellIds, string[] intersections, string pov)
        {
            _url = url.TrimEnd('/');
            User = user;
            _cellIds = cellIds;
            _intersections = intersections;
            _pov = pov;
        }

        public string User { get; set; }
        public bool ItemAddedToCell { get; set; }
        public bool ApplyNoteToAllCells { get; set; }
        public string SelectedCell { get; set; }
        public string[,] DimensionMembers { get; set; }
        public string[] Dimensions { get; set; }

        protected abstract Form DialogForm { get; }
        protected abstract UserControlPov PovControl { get; }

        /// <summary>
        /// Ties the dialog's shared controls to this helper and selects the first cell, which
        /// fills the grid.
        /// </summary>
        protected void Attach(UserControlIntersection intersection, UserControlTogglePov toggle)
        {
            PovControl.setPov(_pov);
            toggle.setHelper(this);
            intersection.setHelper(this);
            intersection.setIntersection(_cellIds, _intersections);
        }

        public DialogResult ShowDialog()
        {
            return DialogForm.ShowDialog();
        }

        /// <summary>
        /// Cells a change applies to: the given one, or all of them with "apply to all".
        /// </summary>
        protected IEnumerable<string> TargetCells(string cellId)
        {
            return ApplyNoteToAllCells ? (IEnumerable<string>)_cellIds : new[] { cellId };
        }

        protected JArray Request(string resource, string cellId, string verb, object body)
        {
            byte[] response;
            string header, err;
            string url = _url + "/" + resource + "?cell=" + Uri.EscapeDataString(cellId);
            byte[] data = body == null ? null : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            if (!Util.SubmitRequest(url, verb, body == null ? string.Empty : "Content-Type: application/json" + Environment.NewLine, data, out response, out header, out err))
                throw new InvalidOperationException("Request failed: " + url);
            return (JArray)JObject.Parse(Encoding.UTF8.GetString(response))["items"];
        }

        public abstract void populateGrid();

        public void togglePovHide()
        {
            PovControl.Visible = false;
        }

        public void togglePovShow()
        {
            PovControl.Visible = true;
        }

        public void checkBoxChanged(bool isChecked)
        {
            ApplyNoteToAllCells = isChecked;
        }

        public virtual void addUserNote(string cellId, string text, bool submit) { }
        public virtual string getAddedNoteTextFromGrid() { return string.Empty; }
        public virtual void saveChangesToDataStruct(string cellId, bool submitted) { }
    }

    /// <summary>
    /// Cell history dialog: who changed the cell, when, and from what to what.
    /// </summary>
    public class DisplayFormHelper : CellDialogHelper
    {
        public class History
        {
            public List<string> Users = new List<string>();
            public List<string> Timestamps = new List<string>();
            public List<string> OldValues = new List<string>();
            public List<string> NewValues = new List<string>();
            public List<long> Ticks = new List<long>();
        }

        private DisplayForm _form;

        public DisplayFormHelper(string url, string user, string[] cellIds, string[] intersections, string pov)
            : base(url, user, cellIds, intersections, pov)
        {
            _form = new DisplayForm(this);
            Attach(_form.userControlIntersection1, _form.userControlTogglePov1);
        }

        protected override Form DialogForm { get { return _form; } }
        protected override UserControlPov PovControl { get { return _form.userControlPov1; } }

        public History getHistory(string cellId)
        {
            History h = new History();
            foreach (JToken t in Request("history", cellId, "GET", null))
            {
                h.Users.Add((string)t["user"]);
                h.Timestamps.Add((string)t["timestamp"]);
                h.OldValues.Add((string)t["oldValue"]);
                h.NewValues.Add((string)t["newValue"]);
                h.Ticks.Add((long)t["ticks"]);
            }
            return h;
        }

        public override void populateGrid()
        {
            _form.clearGrid();
            _form.setGrid(getHistory(SelectedCell));
        }
    }
}
