/*
 * Defines the actions a note can take and the contract a helper must meet to add, save and show
 * user notes against grid cells, along with the dimension data it holds.
 */
using SVRCLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;

namespace UserNotes
{
    public enum Actions { ADD, EDIT, DELETE };
    public interface IHelper
    {
        bool ItemAddedToCell { get; set; }
        string SelectedCell { get; set; }
        /// <summary>
        /// The submit flag indicates whether the note is added as submitted;
        /// saveChangesToDataStruct carries a matching flag.
        /// </summary>
        void addUserNote(string cellId, string text, bool submit);
        string getAddedNoteTextFromGrid();
        void saveChangesToDataStruct(string cellId, bool submitted);
        void populateGrid();
        void checkBoxChanged(bool isChecked);
        void togglePovHide();
        void togglePovShow();
        /// <summary>
        /// A two-dimensional table of members, alongside the one-dimensional Dimensions list.
        /// </summary>
        string[,] DimensionMembers { get; set; }
        string[] Dimensions { get; set; }

    }

}
