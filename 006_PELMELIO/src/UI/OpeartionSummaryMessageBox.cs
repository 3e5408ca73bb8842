using System.Drawing;
using System.Windows.Forms;

namespace PELMELIO.UI
{
    /// <summary>
    /// Summary shown after a refresh: one ViewProgressControl row per view, and an OK button.
    /// </summary>
    public class OpeartionSummaryMessageBox : Form
    {
        private readonly FlowLayoutPanel rows = new FlowLayoutPanel();

        public OpeartionSummaryMessageBox()
        {
            Text = PELMELIO.Properties.Resources.STR_PELMELIO_INFORMATION_CAPTION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 420;
            rows.Dock = DockStyle.Fill;
            rows.FlowDirection = FlowDirection.TopDown;
            rows.WrapContents = false;
            rows.AutoScroll = true;
            Button ok = new Button { Text = PELMELIO.Properties.Resources.STR_PELMELIO_OK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(rows);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void ClearRows()
        {
            rows.Controls.Clear();
        }

        public void AddControl(Control item)
        {
            rows.Controls.Add(item);
        }

        /// <summary>
        /// Grows the dialog to show every row, up to ten rows; beyond that the rows scroll.
        /// </summary>
        public void AdjustHeight()
        {
            int rowHeight = rows.Controls.Count > 0 ? rows.Controls[0].Height + 6 : 0;
            ClientSize = new Size(ClientSize.Width, System.Math.Min(rows.Controls.Count, 10) * rowHeight + 40);
        }
    }

    /// <summary>
    /// One row of the refresh summary: the view name and whether it refreshed, with the error text.
    /// </summary>
    public class ViewProgressControl : Label
    {
        public ViewProgressControl(string viewName, bool isSuccess, string errorMessage, int row)
        {
            Name = "row" + row;
            AutoSize = true;
            Text = viewName + ": " + (isSuccess ? PELMELIO.Properties.Resources.STR_PELMELIO_OK : errorMessage);
            ForeColor = isSuccess ? SystemColors.ControlText : Color.DarkRed;
        }
    }
}
