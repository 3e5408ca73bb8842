/*
 * A link label that hides or shows the POV through the helper, then changes its own text to offer
 * the opposite action. _povShowing starts true to match the initial hide text. setHelper must be
 * called before the first click.
 */
using PritaLor.Resources;
using System.Windows.Forms;

namespace UserNotes
{
    public partial class UserControlTogglePov : UserControl
    {
        public UserControlTogglePov()
        {
            InitializeComponent();

            this.linkTogglePov.Text = Strings.STR_HIDE_INTERSECTION;

            this.linkTogglePov.AutoSize = true;
            this.AutoSize = true;

            // Office themes
            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme(this);
            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme(this.linkTogglePov);
        }

        public void setHelper(IHelper helper)
        {
            this._helper = helper;
        }

        private void linkTogglePov_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.togglePov();
        }

        /// <summary>
        /// Can also be called directly. The helper is called before the text and flag change, and
        /// Refresh repaints the link at once.
        /// </summary>
        public void togglePov()
        {
            if (this._povShowing == true)
            {
                this._helper.togglePovHide();

                this.linkTogglePov.Text = Strings.STR_SHOW_INTERSECTION;
                this._povShowing = false;
            }
            else
            {
                this._helper.togglePovShow();

                this.linkTogglePov.Text = Strings.STR_HIDE_INTERSECTION;
                this._povShowing = true;
            }
            this.linkTogglePov.Refresh();
        }

        private IHelper _helper;
        private bool _povShowing = true;
    }//End Class
}
