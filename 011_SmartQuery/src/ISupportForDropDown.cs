/*
 * Declares a contract for types that show a drop-down for data at a point.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace SmartQuery
{
    interface ISupportForDropDown
    {
        void DisplayDropdown(object data, Point pt);
    }
}
