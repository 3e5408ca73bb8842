using System.Windows.Forms;

namespace PELMELIO.UI
{
    /// <summary>
    /// The prompt dialog's grid: one row per prompt; column 0 the label, 1 the operator, 2 and 3
    /// the values, 4 the "..." button.
    /// </summary>
    public class PromptTbl : UserControl
    {
        private readonly TableLayoutPanel tbl = new TableLayoutPanel();

        public PromptTbl()
        {
            tbl.Name = "PromptTableLayout";
            tbl.Dock = DockStyle.Fill;
            tbl.AutoScroll = true;
            tbl.ColumnCount = 5;
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34));
            Controls.Add(tbl);
        }

        public TableLayoutPanel GetTableLayoutPNL()
        {
            return tbl;
        }

        /// <summary>
        /// Places a control at (row, col); fill docks it into the cell, and spanColumns makes a
        /// single value control take both value columns.
        /// </summary>
        public void AddControl(Control control, int row, int col, bool fill, bool spanColumns)
        {
            if (tbl.RowCount <= row)
                tbl.RowCount = row + 1;
            if (fill)
                control.Dock = DockStyle.Fill;
            tbl.Controls.Add(control, col, row);
            if (spanColumns)
                tbl.SetColumnSpan(control, 2);
        }
    }

    /// <summary>
    /// A value field of a BETWEEN pick-list row; a click opens the pick-list.
    /// </summary>
    public class ChoiceControl : TextBox
    {
        public ChoiceControl()
        {
            ReadOnly = true;
        }
    }
}
