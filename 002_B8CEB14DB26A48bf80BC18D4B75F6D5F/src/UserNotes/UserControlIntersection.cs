/*
 * Offers a drop-down of cell ids with their intersections. When the choice changes, it has the
 * helper save pending additions for the previous cell and reload the grid for the new one.
 */
using System;
using System.Windows.Forms;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;

namespace UserNotes
{
    public partial class UserControlIntersection : UserControl
    {
        public UserControlIntersection()
        {
            InitializeComponent();

            Utils.ApplyDarkTheme(this);
        }

        /// <summary>
        /// ComboBox returns -1 when nothing is selected.
        /// </summary>
        public int getSelectedIndex()
        {
            return this.cboIntersection.SelectedIndex;
        }

        public String getSelectedItemId()
        {
            var selectedItem = (ComboBoxEntry)this.cboIntersection.SelectedItem;
            return selectedItem.Id; 
        }

        public void setIntersection(String[] cellIds, String[] cellIntersections)
        {
            // Mismatched lengths add and select nothing, and matching arrays are appended to any
            // existing items. Example: ids ["A1"] and intersections ["X"] add one entry shown as
            // "A1 - X" with Id "A1".
            if(cellIds.Length == cellIntersections.Length)
            {
                for (int index = 0; index< cellIds.Length; ++index)
                {
                    this.cboIntersection.Items.Add(
                        new ComboBoxEntry(
                            cellIds[index],
                            cellIds[index] + " - " + cellIntersections[index]));
                }

                // Selects only when there are items. Setting the index raises SelectedValueChanged, so
                // setHelper must be called first.
                if (this.cboIntersection.Items.Count > 0)
                {
                    this.cboIntersection.SelectedIndex = 0;
                }
                this.cboIntersection.Focus();
            }
        }

        public void setHelper(IHelper helper)
        {
            this._helper = helper;
        }

        private void cboIntersection_SelectedValueChanged(object sender, EventArgs e)
        {
            String selectedCell = "";

            // SelectedCell still names the cell shown before this change, so pending additions are
            // saved against that cell. On the first selection it is null, and the new item's id is
            // used instead.
            if (this._helper.SelectedCell != null)
            {
                selectedCell = this._helper.SelectedCell;
            }
            else 
            {
                selectedCell = this.getSelectedItemId();
            }

            //Save any unsaved changes 
            if (this._helper.ItemAddedToCell == true)
            {
                this._helper.saveChangesToDataStruct(selectedCell, false);

                // The flag is cleared so the next change does not save the same addition again.
                this._helper.ItemAddedToCell = false;
            }
               
            //Show selected item in data grid...
            this._helper.SelectedCell = this.getSelectedItemId();

            // Runs after SelectedCell is switched, so the grid loads the newly chosen cell.
            this._helper.populateGrid();
        }

        private IHelper _helper;

        /// <summary>
        /// Keeps the cell id apart from the display text, and ToString supplies the text the combo
        /// box shows.
        /// </summary>
        private class ComboBoxEntry
        {
            public string Id;
            public string Intersection;
            public override string ToString()
            {
                return Intersection;
            }

            public ComboBoxEntry(string cellId, string cellIntersection)
            {
                this.Id = cellId;
                this.Intersection = cellIntersection;
            }
        }
    }
}
