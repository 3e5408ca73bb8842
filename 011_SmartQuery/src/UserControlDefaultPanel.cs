/*
 * Start panel with two command links, one to open a saved query definition through Query.Import
 * and one to paste it through Query.PasteFromClipboard. The constructor fills in the links' text
 * and flattens them, resizing stretches them to the panel width, and OnClipboardUpdated enables
 * pasting only while the clipboard holds a Query.
 */
using System;
using System.Windows.Forms;
using SVUtilities;


namespace SmartQuery
{
    public partial class UserControlDefaultPanel : UserControl
    {
        public UserControlDefaultPanel()
        {
            InitializeComponent();

            this.commandLink_Paste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.commandLink_Paste.FlatAppearance.BorderSize = 0;
            this.commandLink_Paste.DescriptionText = Properties.Resources.STR_PASTE_SQ_DEFINITION;
            this.commandLink_Paste.HeaderText = Properties.Resources.STR_PASTE;
            this.commandLink_Import.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.commandLink_Import.FlatAppearance.BorderSize = 0;
            this.commandLink_Import.DescriptionText = Properties.Resources.STR_OPEN_SQ_DEFINITION;
            this.commandLink_Import.HeaderText = Properties.Resources.STR_OPEN;

            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The extra window style bits are OR'd in only when the UI culture is
                // right-to-left and the control is not in the designer.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft &&
                   (!this.DesignMode))
                {
                    cp.ExStyle |= 0x00500000;
                }
                return cp;
            }
        }

        private void UserControlDefaultPanel_Resize(object sender, EventArgs e)
        {
            // Each link's width is the panel width minus its right margin. Example: a 300-wide
            // panel and a right margin of 3 give links 297 wide.
            foreach (Control c in this.flowLayoutPanel1.Controls)
                c.Width = this.Width - c.Margin.Right;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            Query.Import();
        }

        private void buttonPaste_Click(object sender, EventArgs e)
        {
            Query.PasteFromClipboard();
        }
        /// <summary>
        /// The clipboard is not watched here; the paste link's enabled state changes only when this
        /// method is called.
        /// </summary>
        public void OnClipboardUpdated()
        {
            this.commandLink_Paste.Enabled = BasicModel.IsObjectPresentOnClipboard(typeof(Query));
        }
    }
}
