using System.Windows.Forms;

namespace SmartQuery
{
    interface ITreeViewUpdater
    {
        /// <summary>
        /// Number of minimum items that should be present for this type of UI
        /// Eg: Non atomic filter needs min 2 items
        /// </summary>
        int MinNumberOfItems { get; }

        /// <summary>
        /// The control that is hosting this object
        /// </summary>
        Control HostingControl { get; }

        /// <summary>
        /// Method that needs to be implemented
        /// </summary>
        /// <param name="itemToMove"></param>
        /// <param name="itemInsertBefore"></param>
        void MoveItem( TreeNode itemToMove, TreeNode itemInsertBefore );
    }
}
