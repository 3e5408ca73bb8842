/*
 * A WinForms row control that shows one extension's caption, description, version and owner, and
 * offers actions to enable or disable, install or download, update and remove it. SetExtInfo must
 * run first. It stores the SVExtensionInfo in _info, which every handler reads, and chooses which
 * links, labels and buttons show from the fInstalledNotLoaded, fNew, fRequired and fUpdate flags.
 * The enabled state is read and written through ExtensionConfig._activator, and files are handled
 * through Packer and ExtensionUpdater. The control's Tag is cast to the owning ExtensionConfig for
 * focus tracking and Tab navigation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using Oracle.SmartView.Interop.SVRC;
using CommonUtils;
using Newtonsoft.Json.Linq;
using System.IO.Compression;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
	internal class UsrCtlExtDescriptor : UserControl
	{
		#region Construction
        /// <summary>
        /// Stays null until SetExtInfo runs, and the click, key and check handlers dereference it
        /// without a check, so they depend on SetExtInfo having been called.
        /// </summary>
        private SVExtensionInfo _info = null;
        /// <summary>
        /// Marker stored in the Tag of linkLabelTrash and linkLabelRemove. The designer sets those
        /// Tags to "0", and any value other than this marker sends a click to RemoveExtension
        /// instead of InstallExtension.
        /// </summary>
        private string INSTALL_EXTENSION = "1";

        /// <summary>
        /// Docking to the top stacks rows in a parent. The back color set here replaces the White
        /// set by InitializeComponent, before the dark theme is applied.
        /// </summary>
        public UsrCtlExtDescriptor()
		{
			InitializeComponent();
			
			this.Dock = DockStyle.Top;
			this.BackColor = Control.DefaultBackColor;
            Utils.ApplyDarkTheme(this);
		}
		
		/// <summary>
		/// Adds extended window style bits only at run time and only when the current UI culture
		/// reads right to left.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
                if (!this.DesignMode && Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                    cp.ExStyle |= 0x500000;
				return cp;
			}
		}

		#endregion

		#region System.Windows.Forms.UserControl method overrides

		/// <summary>
		/// Fills the labels from info.descr, then sets up one of three action layouts: installed
		/// but not loaded, new, or existing (handled by ProcessPrivateExtension). After that it
		/// overlays the required and update indicators. Any exception is caught and dropped, which
		/// leaves the row partly filled.
		/// </summary>
		public void SetExtInfo(SVExtensionInfo info)
		{
            try
            {
                string tooltip = string.Empty;
                // Stored before any other step because ProcessPrivateExtension and the ExtEnabled
                // path read _info.
                _info = info;    

                this.label_ExtName.Text = info.descr.Caption;
                this.label_ExtName.AccessibleName = info.descr.Caption;
                this.label_ExtName.AccessibleDescription = info.descr.Caption;
                this.label_ExtDescr.Text = info.descr.Description;
                this.label_ExtDescr.AccessibleName = info.descr.Description;
                this.label_ExtDescr.AccessibleDescription = info.descr.Description;
                this.label_Version.Text = info.descr.versionString;
                this.label_Version.AccessibleName = info.descr.versionString;
                this.label_Version.AccessibleDescription = info.descr.versionString;

                toolTip1.SetToolTip(this.label_ExtName, info.owner);
                // The enabled flag is refreshed from the activator rather than trusted from info,
                // so the row shows the current registration state.
                _info.fEnabled = ExtensionConfig._activator.IsExtensionEnabled(info.registrationID);
                ExtEnabled = _info.fEnabled;

                // Installed but not yet loaded: the install icon and text are shown but both links
                // are disabled, and every other action control is hidden.
                if (info.fInstalledNotLoaded)
                {
                    this.linkLabelTrash.Image = PritaLor.Properties.Resources.download_16x16;
                    this.linkLabelTrash.Tag = INSTALL_EXTENSION;
                    this.linkLabelRemove.Text = PritaLor.Resources.Strings.STR_INSTALL;
                    this.linkLabelRemove.Tag = INSTALL_EXTENSION;       
                    this.linkLabelRemove.AccessibleName = PritaLor.Resources.Strings.STR_INSTALL;
                    this.linkLabelTrash.AccessibleName = PritaLor.Resources.Strings.STR_INSTALL;
                    this.linkLabelTrash.Enabled = false;
                    this.linkLabelRemove.Enabled = false;
                    this.linkLabelWarning.Visible = false;
                    this.labelRequired.Visible = false;
                    this.checkBoxEnabled.Visible = false;
                    this.linkLabelUpdateAvailable.Visible = false;
                    this.linkLabelUpdate.Visible = false;
                    this.button_Enable.Visible = false;
                    this.button_Remove.Visible = false;
                }
                else if (info.fNew)
                {
                    // New extension: the tooltip wording depends on fManualInstall. For example, a
                    // manual, required extension gets the download tooltip, then a space and
                    // versionString, then a space and the required text.
                    this.linkLabelTrash.Image = PritaLor.Properties.Resources.download_16x16;
                    this.linkLabelTrash.Tag = INSTALL_EXTENSION;
                    this.linkLabelRemove.Tag = INSTALL_EXTENSION;
                    if (info.fManualInstall == true)
                    {
                        tooltip = PritaLor.Resources.Strings.STR_DOWNLOAD_EXT_TOOLTIP + " " + info.descr.versionString;
                        this.linkLabelRemove.Text = PritaLor.Resources.Strings.STR_DOWNLOAD;
                    }
                    else
                    {
                        tooltip = PritaLor.Resources.Strings.STR_DOWNLOAD_INSTALL_EXT_TOOLTIP + " " + info.descr.versionString;
                        this.linkLabelRemove.Text = PritaLor.Resources.Strings.STR_INSTALL;
                    }
                        
                    if (info.fRequired)
                        tooltip = tooltip + " " + PritaLor.Resources.Strings.STR_REQUIRED;
                    // The accessible names join caption, description and tooltip with spaces, so
                    // screen readers announce the action together with the extension.
                    this.linkLabelRemove.AccessibleName = this.label_ExtName.Text + " " + this.label_ExtDescr.Text + " " + tooltip;
                    this.linkLabelTrash.AccessibleName = this.label_ExtName.Text + " " + this.label_ExtDescr.Text + " " + tooltip;

                    toolTip1.SetToolTip(this.linkLabelRemove, tooltip);
                    toolTip1.SetToolTip(this.linkLabelTrash, tooltip);
                    this.linkLabelWarning.Visible = false;
                    this.labelRequired.Visible = false;
                    this.checkBoxEnabled.Visible = false;
                    this.linkLabelUpdateAvailable.Visible = false;
                    this.linkLabelUpdate.Visible = false;
                    this.button_Enable.Visible = false;
                    this.button_Remove.Visible = false;
                }
                else
                {
                    // An existing extension: ProcessPrivateExtension sets the link visibility and
                    // the check box state.
                    ProcessPrivateExtension();
                }

                // Runs after every branch above, so a required extension shows labelRequired and
                // linkLabelWarning even where a branch had hidden them.
                if (info.fRequired)
                {
                    this.labelRequired.Visible = true;
                    this.linkLabelWarning.Visible = true;
                }
                else
                {
                    this.labelRequired.Visible = false;
                    this.linkLabelWarning.Visible = false;
                }
                // The tooltips on both update links show updateAvailableVersion.
                if (info.fUpdate)
                {
                    this.linkLabelUpdateAvailable.Text = PritaLor.Resources.Strings.STR_UPDATE_AVAILABLE;
                    this.linkLabelUpdate.Image = PritaLor.Properties.Resources.download_16x16;
                    this.linkLabelUpdate.Visible = true;
                    this.linkLabelUpdateAvailable.Visible = true;

                    toolTip1.SetToolTip(this.linkLabelUpdate, info.updateAvailableVersion);
                    toolTip1.SetToolTip(this.linkLabelUpdateAvailable, info.updateAvailableVersion);
                }
                else
                {
                    this.linkLabelUpdate.Visible = false;
                    this.linkLabelUpdateAvailable.Visible = false;
                }

                // Disable linklabels if extension is still waiting to be installed
                if (info.fUpdate || info.fNew)
                {
                    // A pending install is detected by a folder named after the extension GUID
                    // under the updater's UpdatesPath. While that folder exists, the install,
                    // remove, enable and update controls stay disabled.
                    if (IsExtensionWaitingToBeInstalled(info))
                    {
                        this.linkLabelRemove.Enabled = false;
                        this.linkLabelTrash.Enabled = false;
                        this.checkBoxEnabled.Enabled = false;
                        this.linkLabelUpdate.Enabled = false;
                        this.linkLabelUpdateAvailable.Enabled = false;
                    }
                }

                this.button_Enable.AccessibleName = this.button_Enable.Text + " " + this.label_ExtName.Text;
                this.button_Remove.AccessibleName = this.button_Remove.Text + " " + this.label_ExtName.Text;

                // The recursive pass runs first, then each link label is themed on its own.
                Utils.ApplyOfficeThemeRecursive(this);
                Utils.ApplyOfficeTheme(linkLabelRemove);
                Utils.ApplyOfficeTheme(linkLabelUpdateAvailable);
                Utils.ApplyOfficeTheme(linkLabelTrash);
                Utils.ApplyOfficeTheme(linkLabelWarning);
                Utils.ApplyOfficeTheme(linkLabelUpdate);
            }

            catch (Exception ex)
            {
            }
		}

        /// <summary>
        /// Walks the subdirectories of UpdatesPath from last to first and returns true at the first
        /// exact, case-sensitive name match with descr.GUID. Any exception, such as a missing
        /// updates folder, yields false.
        /// </summary>
        private bool IsExtensionWaitingToBeInstalled(SVExtensionInfo info)
        {
            bool fInstall = false;
            string msi_install_path = info.descr.GUID;
            try
            {
                ExtensionUpdater upd = new ExtensionUpdater(ExtensionConfig._activator);
                DirectoryInfo di = new DirectoryInfo(upd.UpdatesPath);
                DirectoryInfo[] dirs;
                dirs = di.GetDirectories();
                for (int i = dirs.Length - 1; i >= 0; --i)
                {
                    if (dirs[i].Name == msi_install_path)
                    {
                        fInstall = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return fInstall;    
        }
        /// <summary>
        /// Toggles based on what the activator reports now, not on the button text, so the button
        /// works even if the text is stale.
        /// </summary>
        private void button_Enable_Click(object sender, EventArgs e)
		{        
            if (ExtensionConfig._activator.IsExtensionEnabled(_info.registrationID))
            {
                ExtensionConfig._activator.EnableExtension(false, _info.registrationID);
                ExtEnabled = false;
                this.button_Enable.AccessibleName = this.label_ExtName.Text + " is disabled";
            }
            else
            {
                ExtensionConfig._activator.EnableExtension(true, _info.registrationID);
                ExtEnabled = true;
                this.button_Enable.AccessibleName = this.label_ExtName.Text + " is enabled";
            }
		}

		/// <summary>
		/// Marks the package path for removal, then lets ProcessPrivateExtension re-evaluate link
		/// visibility and the check box.
		/// </summary>
		private void button_Remove_Click(object sender, EventArgs e)
		{
            Packer.MarkForRemoval(_info.path);
            ProcessPrivateExtension();
		}
        

		/// <summary>
		/// Write-only. True shows the enabled texts with normal text color. False grays the row's
		/// ForeColor but keeps the check box and button in ControlText so they stay readable. The
		/// dark theme is applied again afterwards because the colors have just changed.
		/// </summary>
		private bool ExtEnabled
		{
			set
			{				
				if (value)
				{
					this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_CHKBOX_ENABLED;
					this.button_Enable.Text = PritaLor.Resources.Strings.STR_ENABLED;
					this.ForeColor = SystemColors.ControlText;
				}
				else
				{
					this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_CHKBOX_ENABLE;
					this.checkBoxEnabled.ForeColor = SystemColors.ControlText;
					this.ForeColor = SystemColors.GrayText;
					this.button_Enable.Text = PritaLor.Resources.Strings.STR_DISABLED;
					this.button_Enable.ForeColor = SystemColors.ControlText;
				}
                Utils.ApplyDarkTheme(this);
            }
		}
        /// <summary>
        /// When Packer.IsPackage recognises the path, its out flag decides link visibility (only if
        /// uninstall is allowed) and, together with _info.fEnabled, the check box state. Otherwise
        /// the check box follows _info.fEnabled alone, the links follow fAllowUninstall, and
        /// button_Remove is hidden.
        /// </summary>
        private void ProcessPrivateExtension()
        {
            bool fEnabled = false;
            if (Packer.IsPackage(_info.path, out fEnabled))
            {
                if (_info.fAllowUninstall)
                {
                    this.linkLabelTrash.Visible = fEnabled;
                    this.linkLabelRemove.Visible = fEnabled;
                }
                else
                {
                    this.linkLabelTrash.Visible = false;
                    this.linkLabelRemove.Visible = false;
                }

                // Changing Checked raises CheckedChanged, so checkBox1_CheckedChanged may run here
                // and call EnableExtension with the new state. This happens unless the row's own
                // Tag text is "0".
                if (!fEnabled || !_info.fEnabled)
                {
                    this.checkBoxEnabled.Checked = false;
                    this.checkBoxEnabled.Tag = "1";
                    this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_DISABLED;
                    ExtEnabled = false;
                }
                else
                {
                    this.checkBoxEnabled.Checked = true;
                    this.checkBoxEnabled.Tag = "1";
                    this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_CHKBOX_ENABLED;
                }
            }
            else
            {
                if (_info.fEnabled)
                {
                    this.checkBoxEnabled.Checked = true;
                    this.checkBoxEnabled.Tag = "1";
                    this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_CHKBOX_ENABLED;
                }
                else
                {
                    this.checkBoxEnabled.Checked = false;
                    this.checkBoxEnabled.Tag = "1";
                    this.checkBoxEnabled.Text = PritaLor.Resources.Strings.STR_CHKBOX_ENABLE;
                }
                this.linkLabelTrash.Visible = _info.fAllowUninstall;
                this.linkLabelRemove.Visible = _info.fAllowUninstall;
                this.button_Remove.Visible = false;
            }
        }

		/// <summary>
		/// Entering records this row as LastFocused on the ExtensionConfig held in Tag, so Tag must
		/// be an ExtensionConfig or the cast throws. Both entering and leaving repaint the row.
		/// </summary>
		private void Activate(bool fActivate)
		{
			if (fActivate)
				((ExtensionConfig)this.Tag).LastFocused = this;
			
			Refresh();
		}

		private void UsrCtlExtDescriptor_Leave(object sender, EventArgs e)
		{
			Activate(false);
		}
		
		private void UsrCtlExtDescriptor_Enter(object sender, EventArgs e)
		{
			Activate(true);
		}			

		/// <summary>
		/// Set by the owner; WndProc reads it to decide which dialog code to return.
		/// </summary>
		private bool _fLastInList = false;
		internal bool LastInList
		{
			set
			{
				_fLastInList = value;
			}
		}
		
		/// <summary>
		/// The base handler runs first and the result is then overridden. For WM_GETDLGCODE the row
		/// asks for all keys, and for arrows too unless it is last in the list. Tab asks the owner
		/// to select the next row and returns 1 if it moved. The other message carrying a space key
		/// code toggles the enable state.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
		
			const int WM_GETDLGCODE = 0x0087;
			const int WM_KEYDOWN = 0x0100;
			const int VK_TAB = 9;
			const int VK_SPACE = ' ';
			
			if (m.Msg == WM_GETDLGCODE)
			{
				if (!_fLastInList )
					m.Result = new IntPtr(0x82);    // DLGC_WANTALLKEYS | DLGC_WANTARROWS;
				else
					m.Result = new IntPtr(0x80);	// DLGC_WANTALLKEYS
			}
			else if (m.Msg == WM_KEYDOWN)
			{
				// For WM_KEYDOWN, WParam holds the virtual key code.
				if (m.WParam.ToInt32() == (int)VK_TAB)
				{
					if (((ExtensionConfig)this.Tag).SelectNext(true, false))
						m.Result = new IntPtr(1);
					else
						m.Result = new IntPtr(0);					
				}
			} 
			else if (m.Msg == 0x102 && m.WParam.ToInt32() == VK_SPACE)
			{
                // Passing nulls works because the click handler never reads its sender or event
                // arguments.
                button_Enable_Click(null, null);
			}
		}

		#endregion
		#region Control Paint method overrides

		/// <summary>
		/// Sets antialiasing and returns early when button_Enable is hidden.
		/// </summary>
		private void UsrCtlExtDescriptor_Paint(object sender, PaintEventArgs e)
		{	
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			bool fHighContrast = SystemInformation.HighContrast;
			if (!button_Enable.Visible)
				return;

			bool fEnabled = (this.ForeColor == SystemColors.ControlText);
		}

		#endregion

        /// <summary>
        /// The link's Tag picks the action: the install marker installs, and the designer's "0" or
        /// any other value removes.
        /// </summary>
        private void linkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (String.Compare((string)linkLabelRemove.Tag, INSTALL_EXTENSION) == 0)
                InstallExtension();
            else
                RemoveExtension();
        }

        /// <summary>
        /// Same Tag test as linkLabelRemove, applied to the icon link.
        /// </summary>
        private void linkLabelTrash_Click(object sender, EventArgs e)
        {
            if (String.Compare((string)linkLabelTrash.Tag, INSTALL_EXTENSION) == 0)
                InstallExtension();
            else
                RemoveExtension();
        }

        /// <summary>
        /// First gates on the host version. If the extension names a supported version and the host
        /// version is not that literal, a CompareExtensionVersions result of -1 asks Yes/No, and No
        /// stops the install. A failed comparison is traced and the install continues. Then one
        /// confirmation decides whether to download, install or update.
        /// </summary>
        private void InstallExtension()
        {
            string installationPath = string.Empty;
            bool fIsMSI = false;
            bool fAskDirectoty = true;
            DialogResult dr;
            // A new connector instance is created only to read the running host version.
            ISVConnector svc = new SVConnectorClass();
            string current_version = svc.descriptor.Version;
            string ext_version_required = _info.svVersionSupported;
            if (ext_version_required != string.Empty)
            {
                if (current_version != "HYPPRODUCTVERSIONNUMBER")
                {
                    try
                    {
                        if (ExtensionConfig.CompareExtensionVersions(current_version, ext_version_required) == -1)
                        {
                            dr = MessageBox.Show(string.Format(PritaLor.Resources.Strings.STR_SMARTVIW_LATER_VERSION_REQUIRED, ext_version_required, current_version), 
                                              PritaLor.Resources.Strings.STR_CAPTION,
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dr == DialogResult.No || dr == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        ExtensionConfig._activator.TraceMessage("Error checking versions - SV current: " + current_version + "  SV required by ext: " + ext_version_required, TraceLevel.TraceError);
                    }
                }
            }
            // A manual update or a manual new install is download-only, so fAskDirectoty becomes
            // false and the package is not run. All other cases get the install prompt. Only Yes
            // goes on; No and Cancel return silently.
            if (_info.fUpdate && _info.fManualUpdate)
            {
                fAskDirectoty = false;
                dr = CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_DOWNLOAD_EXTENSION, PritaLor.Resources.Strings.STR_DOWNLOAD, MessageBoxButtons.YesNoCancel);
            }
            else if (_info.fNew && _info.fManualInstall)
            {
                fAskDirectoty = false;
                dr = CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_DOWNLOAD_EXTENSION_CONFIRMATION, PritaLor.Resources.Strings.STR_DOWNLOAD, MessageBoxButtons.YesNoCancel);
            }
            else
                dr = CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_APPLY_UPDATE, PritaLor.Resources.Strings.STR_INSTALL, MessageBoxButtons.YesNoCancel);
            
            if (dr == DialogResult.Yes) 
            {
                ExtensionUpdater upd = new ExtensionUpdater(ExtensionConfig._activator);                          
                // The wait cursor is reset both after a successful download and at the end, so
                // every path after Yes restores it.
                Application.UseWaitCursor = true;
                // Outputs the downloaded package path and whether it is an MSI. The Boolean result
                // selects between the success branches and the error report.
                if (upd.DownloadInstallationPackageEx(_info, out installationPath, out fIsMSI, fAskDirectoty))
                {
                    Application.UseWaitCursor = false;
                    // Update path: the old copy is removed first and the row is refreshed. Its
                    // actions are then disabled and the extension is re-enabled.
                    if (fAskDirectoty && _info.fUpdate)
                    {
                        MarkExtensionForRemoval(upd);
                        ProcessPrivateExtension();
                        UpdateExtensionUI(false);
                        ExtensionConfig._activator.EnableExtension(true, _info.registrationID);
                        CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_UPDATE_COMPLETE, PritaLor.Resources.Strings.STR_CAPTION);
                    }
                    else if (fAskDirectoty)
                    {
                        // New install path: the package runs with the GUID and msiOptions. On
                        // success the flag is set to installed-not-loaded, and a completion box
                        // appears only for MSI packages.
                        if (upd.RunInstallationPackage(_info.descr.GUID, installationPath, fIsMSI, _info.msiOptions))
                        {
                            if (fIsMSI)
                                CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_UPDATE_COMPLETE, PritaLor.Resources.Strings.STR_CAPTION);
                            _info.fInstalledNotLoaded = true;
                            UpdateExtensionUI(false);
                            ExtensionConfig._activator.EnableExtension(true, _info.registrationID);
                        }
                        else
                        {
                            CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERR_UPDATE, PritaLor.Resources.Strings.STR_CAPTION);
                        }
                    }
                    else
                    {
                        // Download-only path: after the notice, the folder that contains the
                        // downloaded file opens in the shell.
                        dr = CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_UPDATE_DOWNLOADED.ToString()
                            + "  " + PritaLor.Resources.Strings.STR_OPEN_DOWNLOAD_FOLDER.ToString()
                            + "  \n\n" + PritaLor.Resources.Strings.STR_EXTENSION.ToString() + ":  " + _info.descr.Caption,
                            PritaLor.Resources.Strings.STR_PRODUCT_UPDATE, MessageBoxButtons.OK);
                        System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(installationPath));


                    }
                }
                else
                {
                    // The download source is written to the trace log before a generic error box
                    // is shown.
                    ExtensionConfig._activator.TraceMessage("Error downloading extension from " + _info.installationPath, TraceLevel.TraceError);
                    MessageBox.Show("Error downloading extension.  See log file for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                Application.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// False disables both action links and hides the check box and both update links. Reading
        /// Handle creates the window handle if it does not exist yet, before SetForegroundWindow is
        /// called.
        /// </summary>
        private void UpdateExtensionUI(bool fEnable)
        {
            this.linkLabelRemove.Enabled = fEnable;
            this.linkLabelTrash.Enabled = fEnable;
            this.checkBoxEnabled.Visible = fEnable;
            this.linkLabelUpdate.Visible = fEnable;
            this.linkLabelUpdateAvailable.Visible = fEnable;
            IntPtr hWnd = this.Handle;
            Native.SetForegroundWindow(hWnd);

        }
        /// <summary>
        /// Uses the extension's own uninstallMsg when it has one, otherwise the default text. On
        /// Yes, MSI installs and packages are removed in different ways, and the check box and
        /// update links are hidden afterwards either way.
        /// </summary>
        private void RemoveExtension()
        {
            string message = string.Empty;
            if (string.IsNullOrEmpty(_info.uninstallMsg))
            {
                message = PritaLor.Resources.Strings.STR_UNINSTALL_EXTENSION;
            }
            else
            {
                message = _info.uninstallMsg;
            }
   
            DialogResult dr = CommonUtils.MessageBoxCultured.Show(message,
                                                        PritaLor.Resources.Strings.STR_UNINSTALL,
                                                        MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                string path = "";
                ExtensionUpdater upd = new ExtensionUpdater(ExtensionConfig._activator);
                bool fIsMSI = upd.IsMsi(_info);
                path = _info.path;
                if (fIsMSI)
                {
                    // MSI: the installation is marked for removal, and clearing fAllowUninstall
                    // makes ProcessPrivateExtension hide both links. A fresh updater then deletes
                    // the key for the GUID.
                    upd.MarkInstallationForRemoval(_info.descr.GUID, path);
                    _info.fAllowUninstall = false;
                    ProcessPrivateExtension();
                    upd = new ExtensionUpdater(ExtensionConfig._activator);
                    upd.DeleteKey(_info.descr.GUID);
                    CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_EXTENSION_FLAGGED_FOR_REMOVAL, PritaLor.Resources.Strings.STR_CAPTION);
                }
                else
                {
                    // Package: after marking for removal, the enabled state is read by GUID before
                    // ProcessPrivateExtension and written back after it. This matters because that
                    // call can change the state through the check box event.
                    MarkExtensionForRemoval(upd);

                    bool fEnabled = false;
                    fEnabled = ExtensionConfig._activator.IsExtensionEnabled(_info.descr.GUID);

                    ProcessPrivateExtension();
                    ExtensionConfig._activator.EnableExtension(fEnabled, _info.descr.GUID);
                    CommonUtils.MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_EXTENSION_FLAGGED_FOR_REMOVAL, PritaLor.Resources.Strings.STR_CAPTION);
                }
                this.checkBoxEnabled.Visible = false;
                this.linkLabelUpdate.Visible = false;
                this.linkLabelUpdateAvailable.Visible = false;
            }
        }
        /// <summary>
        /// Marks the package path with Packer and calls the extension's install entry with false.
        /// It then deletes the GUID folder under InstallationsPath recursively if that folder
        /// exists. A failing delete throws to the caller.
        /// </summary>
        private void MarkExtensionForRemoval(ExtensionUpdater upd)
        {
            Packer.MarkForRemoval(_info.path);
            Packer.CallExtensionInstall(_info.obj, false, string.Empty, _info.path);
          
            string ext_path = Path.Combine(upd.InstallationsPath, _info.descr.GUID);
            if (Directory.Exists(ext_path))
                Directory.Delete(ext_path, true);
        }

        /// <summary>
        /// Tests the row's own Tag, not the check box Tag. Each pair of conditions reduces to
        /// Checked or not Checked, whatever the activator reports, so exactly one branch runs and
        /// the activator always ends up matching the box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Tag.ToString() == "0")
                return;

            bool enabled = false;
            enabled = ExtensionConfig._activator.IsExtensionEnabled(_info.registrationID); 
            if ((checkBoxEnabled.Checked && enabled) || (checkBoxEnabled.Checked && !enabled))
            {
                    ExtensionConfig._activator.EnableExtension(true, _info.registrationID);
                    ExtEnabled = true;
                    this.checkBoxEnabled.AccessibleName = this.label_ExtName.Text + " " + this.label_ExtDescr.Text + " " + this.label_Version.Text + " is enabled";
            }

            if ((!checkBoxEnabled.Checked && enabled) || (!checkBoxEnabled.Checked && !enabled))
            {
                    ExtensionConfig._activator.EnableExtension(false, _info.registrationID);
                    ExtEnabled = false;
                    this.checkBoxEnabled.AccessibleName = this.label_ExtName.Text + " " + this.label_ExtDescr.Text + " " + this.label_Version.Text + " is disabled";
            }
                
        }

        /// <summary>
        /// Space on the focused link does the same as clicking it, using the same Tag test.
        /// </summary>
        private void linkLabelRemove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (String.Compare((string)linkLabelRemove.Tag, INSTALL_EXTENSION) == 0)
                    InstallExtension();
                else
                    RemoveExtension();
            }
        }

        /// <summary>
        /// Space on the update link starts the same flow as clicking it.
        /// </summary>
        private void linkLabelUpdateAvailable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                InstallExtension();
            }
        }

        private void linkLabelUpdateAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InstallExtension();
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns toolTip1, so disposing the container in Dispose also disposes the tooltip.
        /// </summary>
        private IContainer components;
        private Label label_ExtName;
        private Label label_ExtDescr;
        private Button button_Enable;
        private Label label_Version;
        private Button button_Remove;
        private CheckBox checkBoxEnabled;
        private LinkLabel linkLabelTrash;
        private LinkLabel linkLabelRemove;
        private LinkLabel linkLabelWarning;
        private Label labelRequired;
        private LinkLabel linkLabelUpdate;
        private LinkLabel linkLabelUpdateAvailable;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The check box and both action links start with Tag "0", which routes
        /// link clicks to removal until SetExtInfo stores the install marker. Localized resources
        /// set the sizes and text, and the constructor later replaces the White background.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UsrCtlExtDescriptor));
            this.label_ExtName = new Label();
            this.label_ExtDescr = new Label();
            this.button_Enable = new Button();
            this.label_Version = new Label();
            this.button_Remove = new Button();
            this.checkBoxEnabled = new CheckBox();
            this.linkLabelTrash = new LinkLabel();
            this.linkLabelRemove = new LinkLabel();
            this.linkLabelWarning = new LinkLabel();
            this.labelRequired = new Label();
            this.linkLabelUpdate = new LinkLabel();
            this.linkLabelUpdateAvailable = new LinkLabel();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label_ExtName
            // 
            resources.ApplyResources(this.label_ExtName, "label_ExtName");
            this.label_ExtName.BackColor = Color.Transparent;
            this.label_ExtName.Name = "label_ExtName";
            // 
            // label_ExtDescr
            // 
            this.label_ExtDescr.AutoEllipsis = true;
            resources.ApplyResources(this.label_ExtDescr, "label_ExtDescr");
            this.label_ExtDescr.BackColor = Color.Transparent;
            this.label_ExtDescr.Name = "label_ExtDescr";
            // 
            // button_Enable
            // 
            resources.ApplyResources(this.button_Enable, "button_Enable");
            this.button_Enable.Name = "button_Enable";
            this.button_Enable.TabStop = false;
            this.button_Enable.UseVisualStyleBackColor = false;
            this.button_Enable.Click += new EventHandler(this.button_Enable_Click);
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.BackColor = Color.Transparent;
            this.label_Version.Name = "label_Version";
            // 
            // button_Remove
            // 
            resources.ApplyResources(this.button_Remove, "button_Remove");
            this.button_Remove.FlatAppearance.BorderSize = 0;
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.TabStop = false;
            this.button_Remove.UseVisualStyleBackColor = false;
            this.button_Remove.Click += new EventHandler(this.button_Remove_Click);
            // 
            // checkBoxEnabled
            // 
            resources.ApplyResources(this.checkBoxEnabled, "checkBoxEnabled");
            this.checkBoxEnabled.BackColor = Color.Transparent;
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Tag = "0";
            this.checkBoxEnabled.UseVisualStyleBackColor = false;
            this.checkBoxEnabled.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // linkLabelTrash
            // 
            this.linkLabelTrash.ActiveLinkColor = Color.Transparent;
            resources.ApplyResources(this.linkLabelTrash, "linkLabelTrash");
            this.linkLabelTrash.BackColor = Color.Transparent;
            this.linkLabelTrash.Cursor = Cursors.Hand;
            this.linkLabelTrash.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelTrash.Name = "linkLabelTrash";
            this.linkLabelTrash.Tag = "0";
            this.linkLabelTrash.Click += new EventHandler(this.linkLabelTrash_Click);
            // 
            // linkLabelRemove
            // 
            this.linkLabelRemove.ActiveLinkColor = SystemColors.ControlText;
            resources.ApplyResources(this.linkLabelRemove, "linkLabelRemove");
            this.linkLabelRemove.BackColor = Color.Transparent;
            this.linkLabelRemove.DisabledLinkColor = SystemColors.ControlLight;
            this.linkLabelRemove.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelRemove.LinkColor = SystemColors.ControlText;
            this.linkLabelRemove.Name = "linkLabelRemove";
            this.linkLabelRemove.TabStop = true;
            this.linkLabelRemove.Tag = "0";
            this.linkLabelRemove.VisitedLinkColor = SystemColors.ControlText;
            this.linkLabelRemove.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelRemove_LinkClicked);
            this.linkLabelRemove.KeyDown += new KeyEventHandler(this.linkLabelRemove_KeyDown);
            // 
            // linkLabelWarning
            // 
            this.linkLabelWarning.ActiveLinkColor = Color.Transparent;
            this.linkLabelWarning.BackColor = Color.Transparent;
            resources.ApplyResources(this.linkLabelWarning, "linkLabelWarning");
            this.linkLabelWarning.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelWarning.Name = "linkLabelWarning";
            // 
            // labelRequired
            // 
            resources.ApplyResources(this.labelRequired, "labelRequired");
            this.labelRequired.Name = "labelRequired";
            // 
            // linkLabelUpdate
            // 
            this.linkLabelUpdate.ActiveLinkColor = Color.Transparent;
            resources.ApplyResources(this.linkLabelUpdate, "linkLabelUpdate");
            this.linkLabelUpdate.BackColor = Color.Transparent;
            this.linkLabelUpdate.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelUpdate.Name = "linkLabelUpdate";
            // 
            // linkLabelUpdateAvailable
            // 
            this.linkLabelUpdateAvailable.ActiveLinkColor = SystemColors.ControlText;
            resources.ApplyResources(this.linkLabelUpdateAvailable, "linkLabelUpdateAvailable");
            this.linkLabelUpdateAvailable.BackColor = Color.Transparent;
            this.linkLabelUpdateAvailable.DisabledLinkColor = SystemColors.ControlLight;
            this.linkLabelUpdateAvailable.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelUpdateAvailable.LinkColor = SystemColors.ControlText;
            this.linkLabelUpdateAvailable.Name = "linkLabelUpdateAvailable";
            this.linkLabelUpdateAvailable.TabStop = true;
            this.linkLabelUpdateAvailable.VisitedLinkColor = SystemColors.ControlText;
            this.linkLabelUpdateAvailable.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelUpdateAvailable_LinkClicked);
            this.linkLabelUpdateAvailable.KeyDown += new KeyEventHandler(this.linkLabelUpdateAvailable_KeyDown);
            // 
            // UsrCtlExtDescriptor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.linkLabelUpdateAvailable);
            this.Controls.Add(this.linkLabelUpdate);
            this.Controls.Add(this.labelRequired);
            this.Controls.Add(this.linkLabelWarning);
            this.Controls.Add(this.linkLabelTrash);
            this.Controls.Add(this.linkLabelRemove);
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.button_Enable);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_ExtDescr);
            this.Controls.Add(this.label_ExtName);
            this.DoubleBuffered = true;
            this.Name = "UsrCtlExtDescriptor";
            this.Paint += new PaintEventHandler(this.UsrCtlExtDescriptor_Paint);
            this.Enter += new EventHandler(this.UsrCtlExtDescriptor_Enter);
            this.Leave += new EventHandler(this.UsrCtlExtDescriptor_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
