/*
 * Options page with one checkbox for showing dimension properties in a separate window; the
 * constructor builds the controls, creates a Config, calls ReadSettings and applies the Office
 * theme.
 */
using SVUtilities;
using System;
using System.Windows.Forms;


namespace SmartQuery
{
    public partial class UserControlConfig : UserControl
    {
        Config _cfg;

        public UserControlConfig()
        {
            InitializeComponent();
            _cfg = new Config();
            this.ReadSettings();
            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);            
        }

        private void ReadSettings()
        {
        }

    }
}
