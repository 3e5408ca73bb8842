/*
 * Displays the text passed to setPov in a label inside a group box, with the dark theme applied
 * when the control is constructed.
 */
using System.Windows.Forms;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;

namespace UserNotes
{
    public partial class UserControlPov : UserControl
    {
        public UserControlPov()
        {
            InitializeComponent();

            Utils.ApplyDarkTheme(this);
        }

        public void setPov(string pov)
        {
            this.lblPov.Text = pov;
        }

    }
}
