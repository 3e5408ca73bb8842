using System.Windows.Forms;

namespace UserNotes
{
	// UserControlEditField - usercontrol class for displaying selected note for viewing,
	// editing, and saving.
    public partial class UserControlEditField : UserControl
    {
        public UserControlEditField()
        {
            InitializeComponent();
            // Applied after InitializeComponent so the created text box already exists.
            B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Utils.ApplyDarkTheme(this);
        }
    }
}
