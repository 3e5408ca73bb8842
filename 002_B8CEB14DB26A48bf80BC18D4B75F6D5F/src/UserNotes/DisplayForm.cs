/*
 * Shows one record per row (user, timestamp, old value, new value and a hidden ticks value) in a
 * read-only grid. The constructor mirrors the layout for right-to-left UI cultures, builds the
 * designer controls, restores saved bounds from the helper's dialog properties when they fit, and
 * applies theme colors. Callers fill the grid with setGrid and empty it with clearGrid. Clicking
 * the timestamp header sorts the rows by the hidden ticks column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;

namespace UserNotes
{
	public partial class DisplayForm : System.Windows.Forms.Form
	{
		private DisplayFormHelper _helper;

		public DisplayForm(UserNotes.DisplayFormHelper helper)
		{
			this.RightToLeft = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
			this.RightToLeftLayout = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
			InitializeComponent();
			this._helper = helper;
			bool usesGlobalSize = true;
			// The saved rectangle becomes a size, for example left 100 and right 700 give width
			// 600.
			Size osize = new Size(_helper.dlgProperties.right - _helper.dlgProperties.left,
								  _helper.dlgProperties.bottom - _helper.dlgProperties.top);
			Point stuff = new Point(osize);
			// Only the size is checked, not the position. A negative dimension, or one larger than
			// the primary screen's working area, keeps the designer size.
			if (stuff.X < 0
				|| stuff.Y < 0
				|| osize.Height > Screen.PrimaryScreen.WorkingArea.Height
				|| osize.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{ //it can't be off screen// height & width bigger than screen // screen too small
				usesGlobalSize = false;
			}
			// An all-zero rectangle means no bounds were saved.
			if (osize.Height == 0 && osize.Width == 0)
				usesGlobalSize = false;
			// make changes
			if (usesGlobalSize)
			{
				this.Size = new Size(_helper.dlgProperties.right - _helper.dlgProperties.left,
										  _helper.dlgProperties.bottom - _helper.dlgProperties.top);

				// Manual start position makes the form use the saved location instead of the
				// default placement.
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.SetDesktopLocation(_helper.dlgProperties.left, _helper.dlgProperties.top);
			}
			// fix for window size in hebrew and arabic
			if (this.RightToLeftLayout)
			{
				this.userControlTogglePov1.AutoSize = true;
			}

            // Apply Office theme colors
            Utils.ApplyOfficeThemeRecursive(this);
        }

		public void clearGrid()
		{
			this.gridDisplay.Rows.Clear();
		}
		public void setGrid(DisplayFormHelper.History cellHistory)
		{
			// With Programmatic mode the grid never sorts this column by itself, so the header
			// click handler does the sorting.
			gridDisplay.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
			gridDisplay.Columns[4].Visible = false; // Ticks containing column
			// Every non-null list is read at the same index as Users, so each needs at least
			// Users.Count entries.
			if (cellHistory.Users != null && cellHistory.Users.Count > 0) // if info provided
			{
				int rowIndex = 0;
				for (int index = 0; index < cellHistory.Users.Count; ++index) // iterate rows/record
				{
					rowIndex = gridDisplay.Rows.Add(); // add row
					gridDisplay.Rows[rowIndex].Cells[0].Value = cellHistory.Users[index]; // inject UserID
					if (cellHistory.Timestamps != null)
						gridDisplay.Rows[rowIndex].Cells[1].Value = cellHistory.Timestamps[index];
					if (cellHistory.OldValues != null)
						gridDisplay.Rows[rowIndex].Cells[2].Value = cellHistory.OldValues[index];
					if (cellHistory.NewValues != null)
						gridDisplay.Rows[rowIndex].Cells[3].Value = cellHistory.NewValues[index];
					if (cellHistory.Ticks != null)
						gridDisplay.Rows[rowIndex].Cells[4].Value = cellHistory.Ticks[index];
				}
				gridDisplay.ClearSelection();
			}
		}

		private void gridDisplay_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 1) // allows sorting on the TimeStamp Display (otherwise disabled)
			{
				DataGridViewColumn currentSortedColumn = this.gridDisplay.Columns[e.ColumnIndex];
				DataGridViewColumn oldSortedColumn = this.gridDisplay.SortedColumn;
				DataGridViewColumn ticksColumn = this.gridDisplay.Columns[4];

				ListSortDirection direction;
				if (oldSortedColumn != null)
				{
					// Repeated clicks toggle the direction. The first click, or a click after
					// another column was sorted, sorts ascending, and a click while ascending by
					// ticks sorts descending.
					if (oldSortedColumn == ticksColumn && gridDisplay.SortOrder == SortOrder.Ascending)
						direction = ListSortDirection.Descending;
					else
					{
						direction = ListSortDirection.Ascending;
						oldSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
					}
				}
				else
					direction = ListSortDirection.Ascending;
				// Rows are ordered by the hidden ticks values, but the sort arrow is drawn on the
				// visible timestamp header.
				this.gridDisplay.Sort(ticksColumn, direction);
				currentSortedColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			}
			else // need to disable sorting for other CELL DIsplay columns
				this.gridDisplay.Columns[1].HeaderCell.SortGlyphDirection = SortOrder.None;
		}
	}
}
