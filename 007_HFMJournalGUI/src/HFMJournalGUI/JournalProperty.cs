/*
 * Edits a journal's properties in a modal dialog. LaunchDialog fills the five combo boxes from the
 * server's property lists and selects the current values, turning stored keys into display names
 * through the ConnectionUtils maps. It then records the shown values in static fields and shows
 * the form. btnOk_Click checks the label, maps the display names back to keys and writes them into
 * the cloned properties. It calls CExtension._handler.UpdateJournalProperties only when a shown
 * value differs from the recorded one. LaunchDialog must run first, because the OK handler reads
 * the clone and the recorded values it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Journals;
using Journals.Properties;
using Journals.Utils;

namespace HFMJournalGUI
{
    public partial class JournalProperty : Form
    {
        /// <summary>
        /// Clone of the properties passed to LaunchDialog; btnOk_Click writes edits here and sends
        /// this object, not the caller's.
        /// </summary>
        JournalProperties CurJournalProperties;
        public JournalProperty()
        {
            // Right-to-left and theme settings run after InitializeComponent so they reach every
            // control the designer created.
            InitializeComponent();
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                RightToLeft = RightToLeft.Yes;
                RightToLeftLayout = true;
            }
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        /// <summary>
        /// Static, so the values are shared by all instances; a second dialog launched before the
        /// first is confirmed would overwrite the first dialog's recorded values.
        /// </summary>
        private static string strOrgDescription;
        private static string strOrgLabel;
        private static string strOrgBalanceType;
        private static string strOrgType;
        private static string strOrgStatus;
        private static string strOrgGroup;
        private static string strOrgSecurityClass;
        internal DialogResult LaunchDialog(JournalProperties CurJournalProperties)
        {
            // Inside this method the parameter hides the field, so later reads of
            // CurJournalProperties use the caller's object, while this.CurJournalProperties is the
            // clone.
            this.CurJournalProperties = (JournalProperties)CurJournalProperties.Clone();
            this.txtDescription.Text = string.Empty;
            this.txtLabel.Text = string.Empty;
            // Lists are cleared so that relaunching the same form does not append duplicate
            // entries.
            this.cboBalanceType.Items.Clear();
            this.cboType.Items.Clear();
            this.cboStatus.Items.Clear();
            this.cboGroup.Items.Clear();
            this.cboSecurityClass.Items.Clear();
            // If the property list is null, nothing is shown and Cancel is returned at the end.
            List<Property> list = (List<Property>)ConnectionUtils.GetJournalProperties(CExtension._providerJournals.GetSVConn2("", true));
            if (list != null)
            {
                foreach (Property current in list)
                {
                    ComboBox comboBox = null;
                    // Each property name routes to one combo box; any name other than these five
                    // throws NotImplementedException and aborts the launch.
                    switch (current.Name)
                    {
                        case "balance_Type":
                            comboBox = this.cboBalanceType;
                            break;
                        case "type":
                            comboBox = this.cboType;
                            break;
                        case "status":
                            comboBox = this.cboStatus;
                            break;
                        case "groups":
                            comboBox = this.cboGroup;
                            break;
                        case "security_classes":
                            comboBox = this.cboSecurityClass;
                            break;
                    }
                    if (comboBox != null)
                    {
                        foreach (PropertyAttributes current2 in current.AttributesList)
                        {
                            comboBox.Items.Add(current2.DisplayName);
                        }
                    }
                    else
                    {
                        throw new NotImplementedException();
                    }
                }
                if (CurJournalProperties != null)
                {
                    this.txtLabel.Text = CurJournalProperties.Label;
                    this.txtDescription.Text = CurJournalProperties.Description;
                    // Balance type, type and status are stored as keys and shown as the mapped
                    // display names; a key missing from its map leaves that combo unselected.
                    if (ConnectionUtils.BalanceTypesMap.ContainsKey(CurJournalProperties.BalanceType))
                    {
                        this.cboBalanceType.SelectedItem = ConnectionUtils.BalanceTypesMap[CurJournalProperties.BalanceType];
                    }
                    if (ConnectionUtils.JournalTypesMap.ContainsKey(CurJournalProperties.Type))
                    {
                        this.cboType.SelectedItem = ConnectionUtils.JournalTypesMap[CurJournalProperties.Type];
                    }
                    if (ConnectionUtils.StatusMap.ContainsKey(CurJournalProperties.Status))
                    {
                        this.cboStatus.SelectedItem = ConnectionUtils.StatusMap[CurJournalProperties.Status];
                    }
                    // Group and security class are stored as their display text, so they are
                    // selected directly.
                    this.cboGroup.SelectedItem = CurJournalProperties.Group;
                    this.cboSecurityClass.SelectedItem = CurJournalProperties.SecurityClass;
                }
                else
                {
                    this.cboBalanceType.SelectedIndex = 0;
                    this.cboType.SelectedIndex = 0;
                    this.cboStatus.SelectedIndex = 0;
                    this.cboGroup.SelectedIndex = 0;
                    this.cboSecurityClass.SelectedIndex = 0;
                }
                // Status is shown but can never be edited in this dialog.
                this.cboStatus.Enabled = false;
                // With Id -1 the type stays editable, but entries whose attribute has IsEnable
                // false are removed from the list; any other Id locks the type.
                if (CurJournalProperties.Id == -1)
                {
                    foreach (Property current3 in list)
                    {
                        if (current3.Name == "type")
                        {
                            foreach (PropertyAttributes current4 in current3.AttributesList)
                            {
                                if (!current4.IsEnable)
                                {
                                    this.cboType.Items.Remove(current4.DisplayName);
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    this.cboType.Enabled = false;
                }
                // Taken after selection and entry removal, so these are exactly the values the
                // user first sees; btnOk_Click compares against them.
                JournalProperty.strOrgDescription = this.txtDescription.Text;
                JournalProperty.strOrgLabel = this.txtLabel.Text;
                JournalProperty.strOrgBalanceType = ((this.cboBalanceType.SelectedItem != null) ? this.cboBalanceType.SelectedItem.ToString() : string.Empty);
                JournalProperty.strOrgType = ((this.cboType.SelectedItem != null) ? this.cboType.SelectedItem.ToString() : string.Empty);
                JournalProperty.strOrgStatus = ((this.cboStatus.SelectedItem != null) ? this.cboStatus.SelectedItem.ToString() : string.Empty);
                JournalProperty.strOrgGroup = ((this.cboGroup.SelectedItem != null) ? this.cboGroup.SelectedItem.ToString() : string.Empty);
                JournalProperty.strOrgSecurityClass = ((this.cboSecurityClass.SelectedItem != null) ? this.cboSecurityClass.SelectedItem.ToString() : string.Empty);
                // Read-only journals disable every editable field; OK still closes the dialog, and
                // since nothing can change, no update is sent.
                if (CurJournalProperties.ReadOnly)
                {
                    this.cboBalanceType.Enabled = false;
                    this.cboGroup.Enabled = false;
                    this.cboSecurityClass.Enabled = false;
                    this.txtDescription.ReadOnly = true;
                    this.txtLabel.ReadOnly = true;
                }
                return this.ShowDialog();
            }
            return DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only labels fail too, for example "   " trims to empty; setting
            // DialogResult to None overrides the button's OK result so the dialog stays open for
            // correction.
            if (string.IsNullOrEmpty(this.txtLabel.Text.Trim()))
            {
                this.DialogResult = DialogResult.None;
                Errorlog.LogMessage(Resources.STR_JOURNAL_ERR_NO_LABEL, true);
                this.txtLabel.Text = string.Empty;
                this.txtLabel.Select();
                return;
            }
            this.CurJournalProperties.Label = this.txtLabel.Text;
            this.CurJournalProperties.Description = this.txtDescription.Text;
            if (this.cboBalanceType.SelectedItem != null)
            {
                // Reverse lookup takes the first map entry whose value equals the shown name; if
                // none matches, FirstOrDefault yields a default pair whose Key is null.
                this.CurJournalProperties.BalanceType = ConnectionUtils.BalanceTypesMap.Where((KeyValuePair<string, string> x) => x.Value == this.cboBalanceType.SelectedItem.ToString()).FirstOrDefault<KeyValuePair<string, string>>().Key;
            }
            else
            {
                this.CurJournalProperties.BalanceType = string.Empty;
            }
            if (this.cboType.SelectedItem != null)
            {
                this.CurJournalProperties.Type = (from x in ConnectionUtils.JournalTypesMap
                                                  where x.Value == this.cboType.SelectedItem.ToString()
                                                  select x).FirstOrDefault<KeyValuePair<string, string>>().Key;
            }
            else
            {
                this.CurJournalProperties.Type = string.Empty;
            }
            if (this.cboStatus.SelectedItem != null)
            {
                this.CurJournalProperties.Status = (from x in ConnectionUtils.StatusMap
                                                    where x.Value == this.cboStatus.SelectedItem.ToString()
                                                    select x).FirstOrDefault<KeyValuePair<string, string>>().Key;
            }
            else
            {
                this.CurJournalProperties.Status = string.Empty;
            }
            // Unlike the three mapped fields, which become empty when nothing is selected, group
            // and security class keep their previous value.
            if (this.cboGroup.SelectedItem != null)
            {
                this.CurJournalProperties.Group = this.cboGroup.SelectedItem.ToString();
            }
            if (this.cboSecurityClass.SelectedItem != null)
            {
                this.CurJournalProperties.SecurityClass = this.cboSecurityClass.SelectedItem.ToString();
            }
            // These are rebuilt with the same null-to-empty rule as the recorded values, so an
            // unselected combo compares equal to an originally unselected one.
            string text = this.txtDescription.Text;
            string text2 = this.txtLabel.Text;
            string text3 = (this.cboBalanceType.SelectedItem != null) ? this.cboBalanceType.SelectedItem.ToString() : string.Empty;
            string text4 = (this.cboType.SelectedItem != null) ? this.cboType.SelectedItem.ToString() : string.Empty;
            string text5 = (this.cboStatus.SelectedItem != null) ? this.cboStatus.SelectedItem.ToString() : string.Empty;
            string text6 = (this.cboGroup.SelectedItem != null) ? this.cboGroup.SelectedItem.ToString() : string.Empty;
            string text7 = (this.cboSecurityClass.SelectedItem != null) ? this.cboSecurityClass.SelectedItem.ToString() : string.Empty;
            // The comparison uses shown text, so editing the description and then restoring it
            // counts as no change and no update is sent.
            if (JournalProperty.strOrgDescription != text || JournalProperty.strOrgLabel != text2 || JournalProperty.strOrgBalanceType != text3 || JournalProperty.strOrgType != text4 || JournalProperty.strOrgStatus != text5 || JournalProperty.strOrgGroup != text6 || JournalProperty.strOrgSecurityClass != text7)
            {
                CExtension._handler.UpdateJournalProperties(this.CurJournalProperties);
            }
            // Close keeps the OK result from the button, so ShowDialog in LaunchDialog returns OK.
            base.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The button's Cancel result becomes the value LaunchDialog returns.
            base.Close();
        }

        private void JournalProperty_Load(object sender, EventArgs e)
        {
            // Runs on Load, after InitializeComponent, and replaces the designer's fixed captions
            // with resource strings.
            this.Text = Resources.STR_JOURNAL_PROPERTIES;
            this.lblLabel.Text = Resources.STR_JOURNAL_PROPERTIES_LABEL;
            this.lblDescription.Text = Resources.STR_JOURNAL_PROPERTIES_DESCRIPTION;
            this.lblBalanceType.Text = Resources.STR_JOURNAL_PROPERTIES_BALANCE_TYPE;
            this.lblType.Text = Resources.STR_JOURNAL_PROPERTIES_TYPE;
            this.lblGroup.Text = Resources.STR_JOURNAL_PROPERTIES_GROUP;
            this.lblSecurityClass.Text = Resources.STR_JOURNAL_PROPERTIES_SECURITY_CLASS;
            this.lblStatus.Text = Resources.STR_JOURNAL_PROPERTIES_STATUS;
            this.btnOk.Text = Resources.STR_JOURNAL_OK;
            this.btnCancel.Text = Resources.STR_JOURNAL_CANCEL;
        }
    }
}
