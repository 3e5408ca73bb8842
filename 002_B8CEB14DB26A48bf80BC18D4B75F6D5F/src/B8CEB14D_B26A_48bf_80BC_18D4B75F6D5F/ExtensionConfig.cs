/*
 * Builds the extensions page of a settings dialog: a user control that lists extensions as
 * descriptor controls in a scrolling table panel, above check boxes for update options. On
 * creation and on each refresh, it takes the extension map from the static activator and merges in
 * update lists. These lists come from properties.xml files in the install folder and in per-user
 * application data, from local or remote XML, and from provider manifests. UpdateExtensionMap
 * either marks newer versions on known entries or adds new entries. The check-for-updates link
 * gathers every update list location and opens a selection dialog, which reports progress while
 * GetUpdatesFromTheseUpdateListLocations merges the chosen lists. Option changes are held in
 * static fields and are only written out through ExtensionUpdater when update_Registry_On_OK runs
 * after the page has been created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.Linq;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;
using PritaLor;
using PritaLor.Resources;
using System.Windows.Forms.VisualStyles;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
	/// <summary>
	/// The descriptor list is only built when the static _activator is non-null, so it must be
	/// assigned before the control is created or refreshed. The same activator also backs every
	/// ExtensionUpdater this class creates.
	/// </summary>
	public class ExtensionConfig : UserControl, IExtnConfig
	{
		#region Initialize Variables
		/*
		 * initialize Registry Key, Variables
		 */
		internal const string REG_KEY_STRING = "Software\\Oracle\\SmartView\\extensions";
		/// <summary>
		/// Value names under REG_KEY_STRING in the current user's hive. GetSetting and SetSetting
		/// read and write string values there.
		/// </summary>
		internal const string REG_OPT_INSTALLER_LOG = "UseInstallerLog";
		internal const string REG_OPT_UPD_ON_STARTUP = "CheckOnStartup";
		internal const string REG_OPT_DO_NOT_SHOW_EXTENSION_ALERTS = "DoNotShowExtensionAlerts";
		internal const string REG_OPT_USE_OVERRIDE_URL = "UseOverrideUrl";
		internal const string REG_OPT_OVERRIDE_URL = "OverrideUrl";
        /// <summary>
        /// Base URI of the update list being processed. It is set before each call to
        /// UpdateExtensionMap so that GetAbsolutePath can resolve relative location children
        /// against that list. It is empty when the list came from a file path or a relative
        /// location, because GetUpdateListPropertiesUri returns "" for those.
        /// </summary>
        internal string _updateListPropertiesUri = "";
        /// <summary>
        /// Sample update list location. Both location loops skip it, comparing case-insensitively
        /// after trimming.
        /// </summary>
        internal const string DEFAULT_PROPERTIES_EXTENSIONUPDATELIST_LOCATION = "http://server:port/extensionupdatelist/UpdateList.xml";
        /// <summary>
        /// Sample workspace URL. GetUpdatesFromURI treats it as "no server configured".
        /// </summary>
        internal const string DEFAULT_WORKSPACE_URI = "http://server:port/workspace/SmartViewProviders";
		/// <summary>
		/// Stays false until OnCreateControl has loaded the stored options. The check-box handlers
		/// and update_Registry_On_OK do nothing before then, so programmatic Checked changes during
		/// loading are not recorded, and a page that was never shown writes nothing.
		/// </summary>
		private bool _fInitialized;

		/// <summary>
		/// Static, so every instance of this control shares one activator and one install folder.
		/// GetUpdateListLocation fills _svClientInstallFolder, and the value is substituted for
		/// %SVCLIENTINSTALLPATH% in update list locations.
		/// </summary>
		internal static ExtensionActivatorBase _activator = null;
		public static string _svClientInstallFolder = "";
		private Icon _iconUpdate = new Icon(SystemIcons.Exclamation, 16, 16);		// Exclamation
        private Control _ctlLastFocused;
        /// <summary>
        /// Set by GetAllUpdateListLocations when a server is configured. It is consumed once,
        /// either by Refresh calling GetProviderUpdates or by the server branch of
        /// GetUpdatesFromTheseUpdateListLocations, and then reset to false.
        /// </summary>
        private bool _fGetServerUpdates;
        /// <summary>
        /// Values of an extension element's "format" attribute. UpdateExtensionMap uses format 0
        /// when the attribute is absent. Format 1 keeps name, description and location in child
        /// elements; format 0 keeps them in attributes and inner text.
        /// </summary>
        private const int XML_FORMAT_ORIGINAL0 = 0;
        private const int XML_FORMAT_VERSION1 = 1;

        /// <summary>
        /// Pending option states, copied from ExtensionUpdater in OnCreateControl and changed by
        /// the check-box handlers. Because they are static, every instance shares them until
        /// update_Registry_On_OK writes them back.
        /// </summary>
        private static bool _CheckOnStartup;
        private static bool _InstallerLogEnabled;
        private static bool _UseOverrideUrl;
        private static bool _chkSuppressAlerts;

		/// <summary>
		/// A new dialog is created on every click of the check-for-updates link.
		/// GetUpdatesFromTheseUpdateListLocations writes its progress to this field, so that method
		/// needs the dialog to exist first.
		/// </summary>
		private PritaLor.SelectionDlg _dlgSelection;

		/// <summary>
		/// TableLayoutPanel with an auto width adjustment, to account
		/// for a vertical scroll bar
		/// </summary>
		private class TableLayoutPanelWithAutoWidthAdjustment : TableLayoutPanel
		{
			// The width of the verticle scroll bar, to be added to the
			// width of the table to prevent horizontal scroll's
			public readonly int WIDTH_ADJUSTMENT = SystemInformation.VerticalScrollBarWidth;

			/// <summary>
			/// After the base layout, this compares the current vertical scroll bar visibility with
			/// the last value it saw. On a change, it posts AdjustPanel with BeginInvoke, so the
			/// width change runs after the current layout pass instead of re-entering it. _busy
			/// blocks further posts until AdjustPanel has run. BeginInvoke needs a created window
			/// handle.
			/// </summary>
			protected override void OnLayout(LayoutEventArgs levent)
			{
				base.OnLayout(levent);

				// If the control is busy, including layout/show and
				// resize, no need to redo this
				if (!_busy)
				{
					// The vertical scroll bar may have shown/hide,
					// see if adjusting is needed
					bool fScrollBarWasShowing = GetScrollState(ScrollableControl.ScrollStateVScrollVisible);
					if (fScrollBarWasShowing != _VScroll)
					{
						_VScroll = fScrollBarWasShowing;

						_busy = true;
						BeginInvoke(new MethodInvoker(AdjustPanel));
					}
				}
			}

			/// <summary>
			/// Widens the panel by the scroll bar width when the bar appeared and narrows it when
			/// the bar went away. With a 17-pixel bar, a width of 380 becomes 397, or 397 becomes
			/// 380. The layout that this width change triggers runs while _busy is still true, so
			/// it posts nothing more.
			/// </summary>
			private void AdjustPanel()
			{
				// Adjust the control width to account for the vertical
				// scroll bar
				if (_VScroll)
					Width += WIDTH_ADJUSTMENT;
				else
					Width -= WIDTH_ADJUSTMENT;

				_busy = false;
			}

			// Boolean to let us know we're busy, preventing stack overflow
			private bool _busy;

			// Boolean set to true to account for the scroll-bar
			private bool _VScroll;

			/// <summary>
			/// Gives the scroll bar width while the bar was last seen as visible, and 0 otherwise.
			/// CreateDescriptorControls uses it to size the panel after refilling it.
			/// </summary>
			public int CurrentWidthAdjustment
			{
				get
				{
					// If the scroll bar is not being shown, do not account
					// for any width adjustment in use
					if (!_VScroll)
						return 0;

					return WIDTH_ADJUSTMENT;
				}
			}
		};

		// Our only child control, needed to see how to adjust the panel width
		// to keep the buttons visible across multiple cultures that may
		// need an horizontal scroll bar
		private TableLayoutPanelWithAutoWidthAdjustment panel1;

		#endregion
		#region OnLoad
		/// <summary>
		/// Creates the designer controls, swaps in the width-adjusting table panel, applies
		/// theming, and then disables and hides the override URL check box, its text box and the
		/// folder button. Finally it moves the check-for-updates link up 4 pixels so the page is
		/// shorter.
		/// </summary>
		public ExtensionConfig()
		{
			_fInitialized = false;

            /*
            * InitializeComponent: Initilaize our UI components 
            */
            InitializeComponent();           
            // Must run after InitializeComponent, because it removes the tableLayoutPanel1
            // instance created there.
            Replace_TableLayoutPanel();
            this.linkIconCheckForUpdates.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            base.BorderStyle = BorderStyle.FixedSingle;

            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme((UserControl)this);
            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme((Control)this.btnChkUpdates);

            // Check boxes are switched to the standard flat style only when the theme utility
            // reports theming as enabled.
            if (Utils.IsOfficeThemeEnabled())
            {
                this.checkBox_CheckOnStartup.FlatStyle = FlatStyle.Standard;
                this.checkBox_LogUpdates.FlatStyle = FlatStyle.Standard;
                this.checkBox_OverrideDefaultURL.FlatStyle = FlatStyle.Standard;
                this.chkSuppressAlerts.FlatStyle = FlatStyle.Standard;
            }
                        
            // These controls stay hidden. checkBox_OverrideDefaultURL_CheckedChanged can still
            // enable the text box and button when the stored option is on, but it never makes them
            // visible.
            checkBox_OverrideDefaultURL.Enabled = false;
            checkBox_OverrideDefaultURL.Visible = false;
            textBox_DownloadURL.Enabled = false;
            textBox_DownloadURL.Visible = false;
            btnOpenFolder.Enabled = false;
            btnOpenFolder.Visible = false;
            //to reduce the ext panel size
            this.btnChkUpdates.Location = new System.Drawing.Point(this.btnChkUpdates.Location.X, this.btnChkUpdates.Location.Y - 4);
        }
        
        #region Replace_TableLayoutPanel
		/// <summary>
		/// Temporary fix for Column/Cred Chooser alignment during certain cultures
		/// Need to find a better, elegant way
		/// </summary>
		private void Replace_TableLayoutPanel()
        {
            // Layout is suspended while the designer's table panel is removed and the subclass is
            // added in its place. Applying resources under the same key, "tableLayoutPanel1",
            // gives the new panel the localized size, location and anchoring of the old one. The
            // tableLayoutPanel1 field still refers to the removed control.
            SuspendLayout();

			Controls.Remove(this.tableLayoutPanel1);
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtensionConfig));

			this.panel1 = new TableLayoutPanelWithAutoWidthAdjustment();
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "tableLayoutPanel1");
			this.panel1.BackColor = Color.White;
			this.panel1.BackgroundImage = null;
			this.panel1.Font = null;
			this.panel1.TabStop = true;

			// Adding this line to allow toggling the scroll bar on and off
			this.panel1.AutoSize = false;

            this.panel1.BorderStyle = BorderStyle.FixedSingle;

			Controls.Add(this.panel1);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		#endregion
		#region Overrides

		// This function now gets called when user switches back and forth between
		// "Preferences" and "Extensions" tabs
        public override void Refresh()
        {
            base.Refresh();

			// Every refresh re-reads the extension map and merges the local and per-user update
			// lists, so newly listed extensions show up each time. Provider manifests are merged
			// only on the first refresh after _fGetServerUpdates is set. Both merges must run
			// before CreateDescriptorControls, because that method rebuilds the panel from the
			// finished map.
			if (_activator != null)
			{
				IDictionary<string, SVExtensionInfo> extMap = _activator.GetExtensions(true);

                // Here in refresh we should re-draw the UI. If new extensions are discovered we will still want to see them
                //  even if we pass up clickonce
				GetUpdates(ref extMap);

				// Now get the updates from the manifests BUT keep in mind we don't want to do it
				// here everytime the UI needs to redraw. (In this case every time the user switches a tab).
                if (_fGetServerUpdates)
                {
                    GetProviderUpdates(ref extMap);
                    _fGetServerUpdates = false; // Reset back to false so we do not make this call again
                }

				CreateDescriptorControls(extMap);
			}
        }

		// This function is only called when extension setting page is created
        protected override void OnCreateControl()
		{
			// Builds the list from the activator's map alone, without any update lists. It then
			// copies each stored option into its check box and into the matching static field.
			// Setting Checked fires the handlers, but _fInitialized is still false, so the static
			// fields are assigned directly instead. _fInitialized is set last so that later user
			// changes are recorded.
			base.OnCreateControl();

            // No need to get updates here, extensions are always evaluated when user clicks "Extensions" tab,
            // and Refresh() is called.
            if (_activator != null)
			{
				IDictionary<string, SVExtensionInfo> extMap = _activator.GetExtensions(true);
				CreateDescriptorControls(extMap);
			}

			ExtensionUpdater updater = new ExtensionUpdater(_activator);

            checkBox_CheckOnStartup.Checked = updater.CheckOnStartup;
            _CheckOnStartup = updater.CheckOnStartup;

            checkBox_LogUpdates.Checked = updater.InstallerLogEnabled;
            _InstallerLogEnabled = updater.InstallerLogEnabled;

            checkBox_OverrideDefaultURL.Checked = updater.UseOverrideUrl;
            _UseOverrideUrl = updater.UseOverrideUrl;

            chkSuppressAlerts.Checked = updater.DoNotShowAlerts;
            _chkSuppressAlerts = updater.DoNotShowAlerts;

            textBox_DownloadURL.Text = updater.OverrideUrl;
            // Checks whatever is typed as an override URL when the box loses focus. This includes
            // the focus change made after browsing for a folder.
            textBox_DownloadURL.LostFocus += new EventHandler(textBox_DownloadURL_LostFocus);

            toolTip1.SetToolTip(btnChkUpdates, Strings.STR_INFO_CHECKING_FOR_UPDATES);
            btnOpenFolder.AccessibleDescription = Strings.STR_BROWSE;
            btnOpenFolder.AccessibleName = Strings.STR_BROWSE;

            linkIconCheckForUpdates.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            btnChkUpdates.Text = Strings.STR_CHECK_AUTO_USER_UPDATES;
            btnChkUpdates.Font = new System.Drawing.Font(btnChkUpdates.Font, System.Drawing.FontStyle.Bold);

			_fInitialized = true;
		}

        /// <summary>
        /// Clears and refills the panel with one descriptor per map entry. Before adding children
        /// it sets the width as if the scroll bar were shown. After layout it recomputes the width
        /// with the actual adjustment: for a control width of 420, a right margin of 3 and a
        /// 17-pixel bar, the width is first 400, then 417 if no bar is showing.
        /// </summary>
        internal void CreateDescriptorControls(IDictionary<string, SVExtensionInfo> extMap)
		{
            // If control exists, clear it before recreating it
            // Clear the control instead of removing it because we're using a TLP.
            panel1.Controls.Clear();

			panel1.Width = (Width - this.panel1.Margin.Right) - this.panel1.WIDTH_ADJUSTMENT;
			panel1.SuspendLayout();
            foreach (SVExtensionInfo extInfo in extMap.Values)
			{
				UsrCtlExtDescriptor usrInfo = new UsrCtlExtDescriptor();
                // We need get a reference to this extension config class instance from the descriptor class in order to  use "_credManager.InvokeCredentialChallenge()"
                // for getting the credentials and validating the update URL.
                usrInfo.Tag = this;
                usrInfo.SetExtInfo(extInfo);
				panel1.Controls.Add(usrInfo);
            }

            // Puts panel1 first in the Controls collection and the option controls after it in a
            // fixed order. In Windows Forms the collection index sets z-order and docking order.
            int i = 0;
            this.Controls.SetChildIndex(panel1, i++);
            this.Controls.SetChildIndex(btnChkUpdates, i++);
            this.Controls.SetChildIndex(checkBox_CheckOnStartup, i++);
            this.Controls.SetChildIndex(checkBox_LogUpdates, i++);
            this.Controls.SetChildIndex(chkSuppressAlerts, i++);
            this.Controls.SetChildIndex(checkBox_OverrideDefaultURL, i++);
            this.Controls.SetChildIndex(textBox_DownloadURL, i++);
            this.Controls.SetChildIndex(btnOpenFolder, i++);

            panel1.ResumeLayout(false);
            panel1.PerformLayout();

			// Resets the layout, needed since we've just changed pressets
			panel1.Width = ((Width - this.panel1.Margin.Right) -
				this.panel1.CurrentWidthAdjustment);

            // Need to mark the last child so that round corner effect shows.
            if (panel1.Controls.Count > 0)
            {
                // The cast holds because only UsrCtlExtDescriptor instances are added after the
                // panel was cleared. Only the final child gets LastInList.
                UsrCtlExtDescriptor lastExttDescr = (UsrCtlExtDescriptor)panel1.Controls[panel1.Controls.Count-1];
                lastExttDescr.LastInList = true;  // this will trigger  OnPaint().
            }

		}

		#endregion
		#region update_Registry_On_OK
   		/// <summary>
   		/// Writes the pending option states through ExtensionUpdater, and does nothing if the page
   		/// was never created. The override URL is written only when the override option is on and
   		/// the trimmed text passes IsPathOrURL. Otherwise the previously stored URL is left as it
   		/// was.
   		/// </summary>
   		public void update_Registry_On_OK()
		{
			if (_fInitialized)
			{
                ExtensionUpdater updater = new ExtensionUpdater(_activator);

                updater.InstallerLogEnabled = _InstallerLogEnabled;
                updater.CheckOnStartup = _CheckOnStartup;
                updater.DoNotShowAlerts = _chkSuppressAlerts;
                updater.UseOverrideUrl = _UseOverrideUrl;

                if (_UseOverrideUrl)
				{
					string url = textBox_DownloadURL.Text.Trim();
					if (IsPathOrURL(url))
					{
						updater.OverrideUrl = url;
					}
				}
            }
        }

		#endregion Registry

        #region isPathOrURL
        public static bool IsPathOrURL(string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    if (Uri.IsWellFormedUriString(url, UriKind.Absolute) ||
                        Path.IsPathRooted(url))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }
        #endregion

        #region Updates Configuration

        internal void GetUpdates(ref IDictionary<string, SVExtensionInfo> extMap)
        {
            // Get the updates from Properties.xml file either from local file system or urls
            string locations = GetUpdateListLocation();
            
            /*
             * Get updates from AppData as well as base. Since client properties is in two locations, get updates from both locations.
             * Activator checks AppData for client properties before looking in base, traced to GetLocalAppDir method in ClientProperties class in SmartViewCom.
             */
            string appUpdates = GetUpdateListAppDataLocation();
            if (appUpdates != string.Empty)
            {
                locations += "|" + appUpdates;
            }

            char[] delimiterChars = { '|' };

            if (locations == "")
            {
                return;
            }
            string[] listLocations = locations.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < listLocations.Length; i++)
            {
                if (string.IsNullOrEmpty(listLocations[i]) || // skip empty strings
                    string.Compare(DEFAULT_PROPERTIES_EXTENSIONUPDATELIST_LOCATION, listLocations[i].Trim(), true) == 0)
                {
                    continue; // skip this - the default sample update list pathname
                }

                // GetUpdateListLocation, called at the start of this method, has already set the
                // install folder used in this substitution.
                String location = listLocations[i].Replace("%SVCLIENTINSTALLPATH%", _svClientInstallFolder).Trim();

                XmlDocument xmlDoc = GetExtensionUpdateListXml(location);

                // The properties URI is updated for every location, even when the fetch failed.
                // This keeps relative paths in each list resolved against that list's own host.
                _updateListPropertiesUri = GetUpdateListPropertiesUri(location);

                if (xmlDoc != null)
                {
                    UpdateExtensionMap(xmlDoc, ref extMap); // Update the extension map
                }
            }
        }

        /// <summary>
        /// Returns a fresh extension map from the activator merged with the chosen locations, and
        /// reports each step on _dlgSelection and in the trace. An empty selection shows a message
        /// and returns the map unmerged. Empty entries and the sample location are skipped.
        /// </summary>
        internal IDictionary<string, SVExtensionInfo> GetUpdatesFromTheseUpdateListLocations(
            List <string> updateListLocations,  string autoUpdateLocation)
        {
            IDictionary<string, SVExtensionInfo> extMap = _activator.GetExtensions(true);

            if (updateListLocations.Count <= 0 )
            {
                MessageBox.Show(Strings.STR_MSG_AT_LEAST_ONE_LOCATION_MUST_BE_SELECTED, Strings.STR_CAPTION);
                return extMap;
            }

            _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_SV_CHECKING_FOR_UPDATES);
            _activator.TraceMessage(Strings.STR_PROGRESS_SV_CHECKING_FOR_UPDATES, TraceLevel.TRACE_VIEWER);

            for (int i = 0; i < updateListLocations.Count; i++)
            {
                if (string.IsNullOrEmpty(updateListLocations[i]) || // skip empty strings
                    string.Compare(DEFAULT_PROPERTIES_EXTENSIONUPDATELIST_LOCATION, updateListLocations[i].Trim(), true) == 0)
                {
                    continue; // skip this - the default sample update list pathname
                }

                // Csg location has already processed on clickonce installation time. No need to process it again.
                if (_fGetServerUpdates && autoUpdateLocation != null && autoUpdateLocation == updateListLocations[i].Trim())
                {
                    bool foundNewPackage = false;
                    ExtensionUpdater updater = new ExtensionUpdater(_activator);

                    _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_CHECKING_AUTO_UPDATES + autoUpdateLocation);
                    _activator.TraceMessage(Strings.STR_PROGRESS_CHECKING_AUTO_UPDATES + autoUpdateLocation, TraceLevel.TRACE_VIEWER);

                    // A false return is reported as a failure to start the update. With a true
                    // return, foundNewPackage chooses between the updates-ready message and the
                    // no-auto-updates message. The provider manifest check below runs in every
                    // case.
                    if (!updater.CheckAndDownload(ref foundNewPackage, false, false))
                    {
                        _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_FAILED_AUTO_UPDATES);
                        _dlgSelection.UpdateProgress("- " + Strings.STR_ERR_FAILED_TO_START_UPDATE);
                        _activator.TraceMessage(Strings.STR_ERR_FAILED_TO_START_UPDATE, TraceLevel.TRACE_ERROR);
                    }
                    else
                    {
                        if (foundNewPackage)
                        {
                            _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_AUTO_UPDATES_FOUND);
                            _dlgSelection.UpdateProgress("- " + Strings.STR_UPDATES_ARE_READY);

                            // Done. Let user decide when to install
                            _dlgSelection.CompletionMessages(Strings.STR_UPDATES_ARE_READY);
                            _activator.TraceMessage(Strings.STR_UPDATES_ARE_READY, TraceLevel.TRACE_VIEWER);
                        }
                        else
                        {
                            _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_NO_AUTO_UPDATES);
                            _dlgSelection.UpdateProgress("- " + Strings.STR_NO_AUTO_UPDATES_REVIEW_USER_UPDATES);
                            _activator.TraceMessage(Strings.STR_NO_AUTO_UPDATES_REVIEW_USER_UPDATES, TraceLevel.TRACE_VIEWER);
                        }
                    }

                    _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_CHECKING_PROVIDER_UPDATES + autoUpdateLocation);
                    _activator.TraceMessage(Strings.STR_PROGRESS_CHECKING_PROVIDER_UPDATES + autoUpdateLocation, TraceLevel.TRACE_VIEWER);

                    // Set to the location exactly as given, not through
                    // GetUpdateListPropertiesUri, before the manifests are merged. Relative
                    // location children therefore resolve against this server location.
                    _updateListPropertiesUri = updateListLocations[i];  // needed for processing the 'updates.xml'

                    GetProviderUpdates(ref extMap);  // Here, invoke all registered extensions for update. Compare version based.

                    _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_DONE);

                    _fGetServerUpdates = false;  // Reset back to false so we do not make this call again
                }
                else
                {
                    String location = updateListLocations[i].Replace("%SVCLIENTINSTALLPATH%", _svClientInstallFolder).Trim();
                   
                    _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_CHECKING_AVAILABLE_UPDATES + updateListLocations[i].ToString());
                    _activator.TraceMessage(Strings.STR_PROGRESS_CHECKING_AVAILABLE_UPDATES + updateListLocations[i].ToString(), TraceLevel.TRACE_VIEWER);

                    XmlDocument xmlDoc = GetExtensionUpdateListXml(location);

                    _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_DONE);

                    _updateListPropertiesUri = GetUpdateListPropertiesUri(location);

                    if (xmlDoc != null)
                    {
                        UpdateExtensionMap(xmlDoc, ref extMap); // Update the extension map
                    }
                }
            }

            _dlgSelection.UpdateProgress(Strings.STR_PROGRESS_CHECK_FOR_UPDATES_COMPLETE);
            _dlgSelection.UpdateProgress(Strings.STR_REVIEW_EXT_LIST_FOR_UPDATES);

            return extMap; // Update the list of providers.
        }
		/// <summary>
		/// Merges the update list XML that ExtensionUpdater builds from provider manifests. If that
		/// call returns null, the map is unchanged.
		/// </summary>
		internal void GetProviderUpdates(ref IDictionary<string, SVExtensionInfo> extMap)
        {
            ExtensionUpdater updater = new ExtensionUpdater(_activator);

            // Get the updates from manifests
            XmlDocument xmlDoc = updater.GetProviderExtensionUpdateListXml();

            if (xmlDoc != null)
            {
                UpdateExtensionMap(xmlDoc, ref extMap); // Update the extension map
            }
        }
	
        #region UpdateXMLFormat1
        /// <summary>
        /// Processes every extension element that has attributes and a non-zero "visible"
        /// attribute. A known id is patched in place; an unknown id gets a new entry. Elements with
        /// no attributes, no "visible" or visible="0" are ignored. Any exception, such as a
        /// non-numeric number or a missing id, silently ends the loop, and changes already made are
        /// kept.
        /// </summary>
        internal void UpdateExtensionMap(XmlDocument xmlUpdates, ref IDictionary<string, SVExtensionInfo> extMap)
        {
            try
            {
                string strValue = "";
                string strValue2 = "";
                string strId = "";

                XmlNodeList xmlExtensions = xmlUpdates.GetElementsByTagName("extension");

                XmlAttribute xmlAttribute = null;
                SVExtensionInfo extInfo = null;

                int format = -1;

                if (xmlExtensions != null)
                {
                    foreach (XmlNode node in xmlExtensions)
                    {
                        extInfo = new SVExtensionInfo();
                        extInfo.fAllowUninstall = true; // Default to true, If node's attribute not EXPLICITLY set to 0 then we allow uninstall
                        extInfo.fManualInstall = false; // Default to false
                        extInfo.fManualUpdate = false; // Default to false
                        extInfo.uninstallMsg = string.Empty;

                        if (node.Attributes.Count > 0)
                        {
                            xmlAttribute = node.Attributes["format"];

                            if (xmlAttribute != null)
                            {
                                strValue = xmlAttribute.Value;
                                // A non-numeric format value throws here, which stops processing
                                // of the remaining elements.
                                format = System.Convert.ToInt32(strValue);
                            }
                            else
                            {
                                format = XML_FORMAT_ORIGINAL0;
                            }

                            xmlAttribute = node.Attributes["visible"];
                            if (xmlAttribute != null)
                            {
                                strValue = xmlAttribute.Value;

                                if (System.Convert.ToInt32(strValue) != 0) //VISIBLE is denoted by this being non-zero.
                                {
                                    xmlAttribute = node.Attributes["id"];
                                    strId = xmlAttribute.Value;

                                    // TryGetValue replaces extInfo with the map's own object.
                                    // SVExtensionInfo is a reference type, so every change below
                                    // updates the map entry directly.
                                    if (extMap.TryGetValue(strId, out extInfo))
                                    {
                                        xmlAttribute = node.Attributes["allowUninstall"];
                                        if (xmlAttribute != null)
                                        {
                                            strValue = xmlAttribute.Value;
                                            // Only "1" allows uninstall; any other value forbids
                                            // it. When the attribute is absent, the entry keeps
                                            // its current setting.
                                            if (strValue == "1")
                                            {
                                                extInfo.fAllowUninstall = true;
                                            }
                                            else
                                            {
                                                extInfo.fAllowUninstall = false;
                                            }
                                        }

                                        if (extInfo.fAllowUninstall && format == XML_FORMAT_VERSION1)
                                        {
                                           extInfo.uninstallMsg = GetUninstallMsg(node);
                                        }

                                        xmlAttribute = node.Attributes["manualUpdate"];
                                        if (xmlAttribute != null)
                                        {
                                            if (xmlAttribute.Value == "1")
                                                extInfo.fManualUpdate = true;
                                        }

                                        xmlAttribute = node.Attributes["version"];
                                        if (xmlAttribute != null)
                                        {
                                            strValue = xmlAttribute.Value;

                                            // Compares against a pending update version when one
                                            // exists, and otherwise against the installed version.
                                            // So when several lists are merged, only a higher
                                            // version wins. With 1.0.5 installed, one list
                                            // offering 1.0.7 and another offering 1.0.6, the
                                            // pending version stays 1.0.7.
                                            if (string.IsNullOrEmpty(extInfo.updateAvailableVersion))
                                                strValue2 = extInfo.descr.versionString;
                                            else
                                                strValue2 = extInfo.updateAvailableVersion;

                                            // The string check skips identical text.
                                            // CompareExtensionVersions returning a negative value
                                            // means the offered version is newer.
                                            if (strValue2 != strValue && CompareExtensionVersions(strValue2, strValue) < 0)
                                            {
                                                // Scenario:
                                                //
                                                // No version is installed, but provider has an update XML with
                                                // an extension versions 1.0.052.0 that already installed and provider's
                                                // newest XML has 1.0.0.70 for new install.

                                                if (extInfo.fNew)
                                                {
                                                    // An entry that is not yet installed is rebuilt from
                                                    // this newer element instead of patched, so its
                                                    // caption, description and location all come from
                                                    // the newer version.
                                                    extMap.Remove(strId);
                                                    CreateNewExtensionEntry(node, format, strId, ref extMap);
                                                }
                                                else
                                                {
                                                    extInfo.updateAvailableVersion = strValue;
                                                    extInfo.fUpdate = true;
                                                    // Format 1 keeps its location in a child element,
                                                    // which GetExtensionPropertiesFromXml reads. Only
                                                    // format 0 uses the attribute here.
                                                    if (format != XML_FORMAT_VERSION1)
                                                    {
                                                        xmlAttribute = node.Attributes["location"];
                                                        if (xmlAttribute != null)
                                                            extInfo.installationPath = getLocationPath(xmlAttribute.Value);
                                                    }

                                                    GetExtensionPropertiesFromXml(node, ref extInfo);
                                                }
                                            }                                            
                                        }
                                    }
                                    else //for development purposes we may want to be able to insert extensions without re-installing CSG
                                    {
                                        CreateNewExtensionEntry(node, format, strId, ref extMap);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds a new entry from the element and marks it new and enabled. Format 1 reads the
        /// name, the "default" attribute of desc, and owner from child elements. Format 0 reads the
        /// location and options attributes and uses the cleaned inner text as both caption and
        /// description. Add throws if the id already exists; UpdateExtensionMap calls this only
        /// after a failed lookup or a Remove.
        /// </summary>
        internal void CreateNewExtensionEntry(XmlNode node, int format, string id, ref IDictionary<string, SVExtensionInfo> extMap)
        {
		    string strValue = "";

            XmlAttribute xmlAttribute = null;
            SVExtensionInfo extInfo = null;

            extInfo = new SVExtensionInfo();

            SVExtensionDescriptor descr = new SVExtensionDescriptor();

            xmlAttribute = node.Attributes["manualInstall"];
            if (xmlAttribute != null)
            {
                if (xmlAttribute.Value == "1")
                    extInfo.fManualInstall = true;
            }

            extInfo.fNew = true;

            xmlAttribute = node.Attributes["version"];
            if (xmlAttribute != null)
            {
                descr.versionString = xmlAttribute.Value;
            }

            descr.GUID = id;
            extInfo.registrationID = id;

            if (format == XML_FORMAT_VERSION1)
            {
                XmlNodeList xmlChildren = node.ChildNodes;

                if (xmlChildren != null && xmlChildren.Count > 0)
                {
                    foreach (XmlNode childNode in xmlChildren)
                    {
                        // Don't localize this. Internal xml tag strings
                        if (childNode.Name == "name")
                        {
                            descr.Caption = childNode.InnerText;
                        }

                        if (childNode.Name == "desc")
                        {
                            XmlAttribute xmlChildAttribute = childNode.Attributes["default"];
                            if (xmlChildAttribute != null)
                                descr.Description = xmlChildAttribute.Value;

                        }

                        if (childNode.Name == "owner")
                        {
                            extInfo.owner = childNode.InnerText;
                        }
                    }
                }
            }
            else
            {
                xmlAttribute = node.Attributes["location"];

                if (xmlAttribute != null)
                    extInfo.installationPath = getLocationPath(xmlAttribute.Value);

                // Inner text such as "\r\n\tMy Extension\r\n" becomes "My Extension" after line
                // breaks and tabs are removed and the result is trimmed.
                strValue = node.InnerText;

                if (strValue != "")
                {
                    strValue = strValue.Replace(Environment.NewLine, "");
                    strValue = strValue.Replace("\t", "");
                    strValue = strValue.Trim();

                    descr.Caption = strValue;
                    descr.Description = strValue;
                }

                xmlAttribute = node.Attributes["options"];
                if (xmlAttribute != null)
                {
                    extInfo.msiOptions = xmlAttribute.Value;
                }
            }

            extInfo.descr = descr;
            GetExtensionPropertiesFromXml(node, ref extInfo);
            extInfo.fEnabled = true; // Enable the extension if we are seeing this for the first time (SmartView will wipe out our setting if it is not found in the list.)
            extMap.Add(id, extInfo);
        }

        internal string GetAbsolutePath(string relPath)
        {
            string absPath = "";
            Uri parentUri = null;

            try
            {
                parentUri = new Uri(_updateListPropertiesUri);
                ISVConnector7 connector = new SVConnector7Class();
                bool fGot = false;
                string vanityURL = string.Empty;
                if (!parentUri.IsFile)
                {
                    vanityURL = connector.GetVanityURL(parentUri.AbsoluteUri, out fGot);                
                }
                if (fGot)
                {
                    Uri uriVanity = new Uri(vanityURL);

                    if (string.IsNullOrEmpty(uriVanity.PathAndQuery))
                    {
                        absPath = uriVanity.AbsoluteUri + relPath;
                    }
                    else if (uriVanity.PathAndQuery == "/")
                    {
                        absPath = uriVanity.GetLeftPart(UriPartial.Authority) + relPath;
                    }
                    else
                    {
                        absPath = uriVanity.AbsoluteUri.Replace(uriVanity.PathAndQuery, relPath);
                    }
                }
                else
                {

                    if (string.IsNullOrEmpty(parentUri.PathAndQuery))
                    {
                        absPath = parentUri.AbsoluteUri + relPath;
                    }
                    else if (parentUri.PathAndQuery == "/")
                    {
                        absPath = parentUri.GetLeftPart(UriPartial.Authority) + relPath;
                    }
                    else
                    {
                        absPath = parentUri.AbsoluteUri.Replace(parentUri.PathAndQuery, relPath);
                    }
                }
            }
            catch (System.UriFormatException uriEx)
            {
            }

            return absPath;
        }

        /// <summary>
        /// An absolute URI, including a rooted file path, is returned unchanged. Anything else
        /// fails to parse, is prefixed with "/" when needed, and is resolved by
        /// ExtensionUpdater.GetURL, so "pkg/a.msi" is passed as "/pkg/a.msi".
        /// </summary>
        internal string getLocationPath(string location)
        {
            // Determine if the location is an absolute url
            // 
            // 1. if so, probably a UUC manifest which has already got ip replaced for url
            // 2. else - it is CSG package that we need to get url from authorized connections dialog

            string absPath = string.Empty;

            Uri relUri = null;

            try
            {
                relUri = new Uri(location);
            }
            catch (System.UriFormatException uriEx)
            {
            }

            if ((null == relUri) || (!relUri.IsAbsoluteUri))
            {
                if (!location.StartsWith("/"))
                {
                    location = "/" + location;
                }
                ExtensionUpdater updater = new ExtensionUpdater(_activator);

                absPath = updater.GetURL(location);
            }
            else
            {
                absPath = location;
            }

            return absPath;
        }

        /// <summary>
        /// Returns the "default" attribute of the first uninstallMsg child. The result is empty
        /// when there is no such child, when that child lacks the attribute, or when an error
        /// occurs. Later uninstallMsg children are never read.
        /// </summary>
        internal string GetUninstallMsg(XmlNode node)
        {
            string strValue = string.Empty;

            try
            {
                XmlNodeList childNodes = node.ChildNodes;

                if (childNodes != null && childNodes.Count > 0)
                {
                    foreach (XmlNode childNode in childNodes)
                    {
                        // Don't localize this. Internal xml tag strings
                        if (childNode.Name == "uninstallMsg")
                        {
                            XmlAttribute xmlChildAttribute = childNode.Attributes["default"];
                            if (xmlChildAttribute == null)
                                break;

                            strValue = xmlChildAttribute.Value;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return strValue;
        }

        /// <summary>
        /// "required" is parsed as an integer: "0" gives false and any other integer gives true.
        /// Non-numeric text throws to UpdateExtensionMap's handler. If several location children
        /// are present, the last one sets installationPath. Its options attribute replaces
        /// msiOptions only when present.
        /// </summary>
        internal void GetExtensionPropertiesFromXml(XmlNode node, ref SVExtensionInfo extInfo)
        {
            string strValue = "";

            XmlAttribute xmlAttribute = null;

            xmlAttribute = node.Attributes["required"];
            if (xmlAttribute != null)
            {
                strValue = xmlAttribute.Value;
                extInfo.fRequired = Convert.ToBoolean(System.Convert.ToInt32(strValue));
            }
            else
                extInfo.fRequired = false; // Default, not required

            xmlAttribute = node.Attributes["svVersion"];
            if (xmlAttribute != null)
            {
                strValue = xmlAttribute.Value;
                extInfo.svVersionSupported = strValue;
            }
            else
                extInfo.svVersionSupported = ""; // Default, any version supported

            XmlNodeList xmlChildren = node.ChildNodes;

            if (xmlChildren != null)
            {
                foreach (XmlNode childNode in xmlChildren)
                {
                    // Don't localize this. Internal xml tag strings
                    if (childNode.Name == "location")
                    {
                        String loc = "";

                        XmlAttribute xmlChildAttribute = childNode.Attributes["relative"];
                        if (xmlChildAttribute != null)
                        {
                            // Only relative="1" resolves the text against the current update
                            // list's host. Any other value, or no attribute, uses the text
                            // unchanged.
                            if (xmlChildAttribute.Value == "1")
                            {
                                // Prepend it onto updateListPropertiesUri host name
                                loc = GetAbsolutePath(childNode.InnerText);
                            }
                            else
                            {
                                loc = childNode.InnerText;
                            }
                        }
                        else
                        {
                            loc = childNode.InnerText;
                        }

                        extInfo.installationPath = loc;

                        xmlChildAttribute = childNode.Attributes["options"];
                        if (xmlChildAttribute != null)
                        {
                            extInfo.msiOptions = xmlChildAttribute.Value;
                        }
                    }

                    // Don't localize this. Internal xml tag strings
                    if (childNode.Name == "owner")
                    {
                        extInfo.owner = childNode.InnerText;
                    }
                }
            }
        }
        #endregion UpdateXMLFormat1

        #region Version Comparison Utility
        internal static int CompareExtensionVersions(string currentExt, string updateExt)
        {
            string[] fieldSeperator = new string[] { "." };

            List<int> curVersion = ConvertToList(currentExt, fieldSeperator);
            List<int> updateVersion = ConvertToList(updateExt, fieldSeperator);

            while (curVersion.Count < updateVersion.Count)
                curVersion.Add(0);
            while (updateVersion.Count < curVersion.Count)
                updateVersion.Add(0);

            for (int i = 0; i < curVersion.Count; i++)
            {
                if (curVersion[i] > updateVersion[i])
                {
                    return 1;
                }
                else if (updateVersion[i] > curVersion[i])
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Empty fields are kept, so "1..2" or "" makes Convert.ToInt32 throw a FormatException,
        /// which the caller's handler deals with.
        /// </summary>
        internal static List<int> ConvertToList(string s, string [] separator)
        {
            List<int> list = new List<int>();

            string [] ss = s.Split(separator, StringSplitOptions.None);

            foreach (string str in ss)
                list.Add(Convert.ToInt32(str));

            return list;
        }

		/// <summary>
		/// Relative locations are first turned into URLs through ExtensionUpdater.GetURL. File URIs
		/// are loaded only if the file exists; otherwise null is returned. Other URIs are fetched
		/// through the connector. URLs containing the REST path segment are sent with a session
		/// authorization header and decoded as UTF-8. Every failure is traced and returns null.
		/// XmlResolver is null, so DTD and external entity references are not fetched.
		/// </summary>
		internal XmlDocument GetExtensionUpdateListXml(string location)
        {
            XmlDocument xmlDoc = null;

            try
            {
                Uri locUri = null;
                ExtensionUpdater updater = new ExtensionUpdater(_activator);

                try
                {
                    locUri = new Uri(location);
                }
                catch (System.UriFormatException uriEx)
                {
                }

                if ((null == locUri) || (!locUri.IsAbsoluteUri))
                {
                    if (!location.StartsWith("/"))
                    {
                        location = "/" + location;
                    }

                    locUri = new Uri(updater.GetURL(location));
                }

                if (locUri.IsFile)
                {
                    FileInfo fi = new FileInfo(locUri.LocalPath);
                    if (fi.Exists)
                    {
                        FileStream fileStream = fi.OpenRead();
                        xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(fileStream);
                        fileStream.Close();
                    }
                }
                else
                {
                    try
                    {
                        // Check if it is an Essbase REST location
                        if (locUri.ToString().IndexOf("essbase/rest") != -1)
                        {
                            string responseHeader = string.Empty;
                            string requestHeader = "Authorization: session";
                            ISVConnector5 client = (ISVConnector5)new SVConnectorClass();
                            byte[] response = client.SendHttpRequest4(locUri.ToString(), "GET", null, requestHeader, out responseHeader);

                            string responseString = System.Text.Encoding.UTF8.GetString(response);

                            xmlDoc = new XmlDocument();
                            xmlDoc.XmlResolver = null;
                            xmlDoc.LoadXml(responseString);
                        }
                        else
                        {
                            ISVConnector connector = new SVConnectorClass();
                            string url = locUri.ToString();
                            string xmlResponse = null;

                            using (StringReader sr = new StringReader(connector.SendHttpRequest(url, ref xmlResponse, false)))
                            {
                                xmlDoc = new XmlDocument();
                                xmlDoc.XmlResolver = null;
                                xmlDoc.Load(sr);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        _activator.TraceException("Error getting UpdateList.xml  (" + locUri.ToString() + ")", ex);
                    }
                }
            }
            catch (Exception e)
            {
                _activator.TraceException("Failed to to get the xml updates pointed to by client properties xml. location= " + location + ": ", e);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Reads cfg\\properties.xml under the parent of this assembly's folder: for an assembly in
        /// C:\\App\\bin, that is C:\\App\\cfg\\properties.xml. It sets the install folder to
        /// C:\\App before opening the file, so the folder is set even if reading fails. Returns the
        /// trimmed text of the first extensionupdatelist element, or "" on any error.
        /// </summary>
        internal string GetUpdateListLocation()
        {
            string location = "";

            try
            {
                DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                DirectoryInfo diParent = di.Parent;

                string path = Path.Combine(Path.Combine(diParent.FullName.ToString(), "cfg"), "properties.xml");
                _svClientInstallFolder = diParent.FullName.ToString();

                XmlDocument xmlDoc = new XmlDocument();
                FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                xmlDoc.Load(fileStream);
                XmlNodeList xmlNodes = null;
                int ordinal = 0;

                xmlNodes = xmlDoc.GetElementsByTagName("extensionupdatelist");

                if (xmlNodes != null && xmlNodes.Count > 0)
                {
                    // cleanup the pathname - get rid of newline, linefeeds, spaces and tabs from the string
                    location = xmlNodes[ordinal].InnerText.Trim();
                }

                fileStream.Close();
            }
            catch (Exception ex)
            {
            }

            return location;
        }

        /// <summary>
        /// Same lookup in properties.xml under the per-user roaming application data folder.
        /// Returns "" when the folder is missing, when the file cannot be read, or when the element
        /// is absent.
        /// </summary>
        internal string GetUpdateListAppDataLocation()
        {
            string location = "";

            try
            {
                string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView");

                // If AppData path doesn't exist, bypass updating the Local Properties like the ClientProperties constructor does
                if (Directory.Exists(appData))
                {

                    string appDataPropsPath = Path.Combine(appData, "properties.xml");

                    XmlDocument xmlDoc = new XmlDocument();
                    FileStream fileStream = new FileStream(appDataPropsPath, FileMode.Open, FileAccess.Read);
                    xmlDoc.Load(fileStream);
                    XmlNodeList xmlNodes = null;
                    int ordinal = 0;

                    xmlNodes = xmlDoc.GetElementsByTagName("extensionupdatelist");

                    if (xmlNodes != null && xmlNodes.Count > 0)
                    {
                        // cleanup the pathname - get rid of newline, linefeeds, spaces and tabs from the string
                        location = xmlNodes[ordinal].InnerText.Trim();
                    }

                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
            }

            return location;
        }

        /// <summary>
        /// Reads the first extensionprovidername element from the per-user properties.xml. Its
        /// '|'-separated names are paired by position with the per-user update list locations in
        /// GetAllUpdateListLocations.
        /// </summary>
        internal string GetProviderNamesAppDataForLocations()
        {
            string location = "";

            try
            {
                string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView");

                // If AppData path doesn't exist, bypass updating the Local Properties like the ClientProperties constructor does
                if (Directory.Exists(appData))
                {

                    string appDataPropsPath = Path.Combine(appData, "properties.xml");

                    XmlDocument xmlDoc = new XmlDocument();
                    FileStream fileStream = new FileStream(appDataPropsPath, FileMode.Open, FileAccess.Read);
                    xmlDoc.Load(fileStream);
                    XmlNodeList xmlNodes = null;
                    int ordinal = 0;

                    xmlNodes = xmlDoc.GetElementsByTagName("extensionprovidername");

                    if (xmlNodes != null && xmlNodes.Count > 0)
                    {
                        // cleanup the pathname - get rid of newline, linefeeds, spaces and tabs from the string
                        location = xmlNodes[ordinal].InnerText.Trim();
                    }

                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
            }

            return location;
        }

        /// <summary>
        /// Returns the trimmed nameMap text from the per-user properties.xml, or "" if it is not
        /// available. The value is handed to the selection dialog as is.
        /// </summary>
        internal string GetNameMap()
        {
            string nameMap = "";

            try
            {
                string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView");

                // If AppData path doesn't exist, bypass updating the Local Properties like the ClientProperties constructor does
                if (Directory.Exists(appData))
                {

                    string appDataPropsPath = Path.Combine(appData, "properties.xml");

                    XmlDocument xmlDoc = new XmlDocument();
                    FileStream fileStream = new FileStream(appDataPropsPath, FileMode.Open, FileAccess.Read);
                    xmlDoc.Load(fileStream);
                    XmlNodeList xmlNodes = null;
                    int ordinal = 0;

                    xmlNodes = xmlDoc.GetElementsByTagName("nameMap");

                    if (xmlNodes != null && xmlNodes.Count > 0)
                    {
                        nameMap = xmlNodes[ordinal].InnerText.Trim();
                    }

                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
            }

            return nameMap;
        }

        internal string GetUpdateListPropertiesUri(string location)
        {
            string propUri = "";
            Uri relUri = null;

            if (!string.IsNullOrEmpty(location))
            {
                try
                {
                    relUri = new Uri(location);
                }
                catch (System.UriFormatException uriEx)
                {
                }
            }

            if ((null != relUri) && relUri.IsAbsoluteUri)
            {
                if (!relUri.IsFile)
                {
                    propUri = location;
                }
            }

            return propUri;
        }

        /// <summary>
        /// With the override option on, a non-empty override URL counts as configured. Otherwise
        /// the workspace URL must parse and have a host. Any exception counts as not configured.
        /// </summary>
        internal bool IsServerConfigured(ExtensionUpdater updater)
        {
            try
            {
                // Check to see if the user has enabled and added a custom server
                if (updater.UseOverrideUrl)
                    return !string.IsNullOrEmpty(updater.OverrideUrl);
                else
                    return !string.IsNullOrEmpty(WorkspaceURI.Host);
            }
            catch(Exception ex)
            {
            }

            return false;
        }

        #endregion

        #endregion

        #region Property Management
		/* Properties Management
		 */
		internal System.Uri WorkspaceURI
        {
            // Built on every access from the connector's descriptor. An empty or relative URL
            // makes the Uri constructor throw, so callers wrap this in try blocks.
            get
            {
                ISVConnector connector = new SVConnectorClass();
                string workspaceUri = connector.descriptor.WorkspaceURL;
                return new System.Uri(workspaceUri);
            }
        }

		/// <summary>
		/// A missing key makes OpenSubKey return null, and a non-string value fails the cast. Both
		/// cases are caught and return "", and an absent value also reads as "".
		/// </summary>
		internal string GetSetting(string strName)
		{
			string strValue = "";

			try
			{
				RegistryKey baseKey = Registry.CurrentUser.OpenSubKey(REG_KEY_STRING);

				strValue = (string)baseKey.GetValue(strName, string.Empty);

				baseKey.Close();
			}
			catch (Exception e)
			{
				strValue = "";
			}
			return strValue;
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it. The value is always stored as a string, and
		/// any failure is ignored.
		/// </summary>
		internal void SetSetting(string strName, string strValue)
		{
			try
			{
                RegistryKey baseKey = Registry.CurrentUser.CreateSubKey(REG_KEY_STRING);
				baseKey.SetValue(strName, strValue);
				baseKey.Close();
			}
			catch (Exception ex)
			{
				//ignore
			}
		}
		#endregion Property
		#region First Level Click Events

        /// <summary>
        /// Despite the menu-style name, InitializeComponent wires this to the startup check box's
        /// CheckedChanged event.
        /// </summary>
        private void checkForUpdatesDuringOfficeStartUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (_fInitialized)
				_CheckOnStartup = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Wired to CheckedChanged of the log check box. Like the other handlers, it records
        /// changes only after initialization.
        /// </summary>
        private void saveInstallationLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (_fInitialized)
				_InstallerLogEnabled = ((CheckBox)sender).Checked;
        }

		#endregion

		#region Dialog Handlers

        /// <summary>
        /// Collects the update list locations and a parallel list of provider names, reads the name
        /// map, and shows the selection dialog modally. The dialog receives this control as its
        /// parent so it can call back into the update methods.
        /// </summary>
        private void toolStripSplitBtnCheckUpdates_ButtonClick(object sender, EventArgs e)
        {
            ExtensionUpdater upd = new ExtensionUpdater(_activator);

            string autoUpdateLocation = string.Empty;
            List<string> _arrProviders = new List<string>();
            List<string> updateListLocations = GetAllUpdateListLocations( upd, ref autoUpdateLocation, ref _arrProviders);

            string nameMap = GetNameMap();

            _dlgSelection = new PritaLor.SelectionDlg(updateListLocations, autoUpdateLocation, nameMap);

            // NOTE !! Need to reference SelectionDlg._extConfigParent here in ExtensionConfig!
            _dlgSelection.extConfigParent = this;
            _dlgSelection._providerNames = _arrProviders;
            _dlgSelection.ShowDialog();
        }

        /// <summary>
        /// Locations are returned in this order: install-folder entries, then the server location,
        /// then per-user entries. arrAllProviders gets names in the same order, so indexes match.
        /// With local "a|b", a configured server and per-user "c|d|e" named "P1|P2", the result is
        /// [a,b,server,c,d,e] with names [Local,Local,label,P1,P2,""].
        /// </summary>
        internal List<string> GetAllUpdateListLocations(ExtensionUpdater upd, ref string autoUpdateLocation, ref List<string> arrAllProviders)
        {
            List<string> updServrLocations = new List<string>();
            List<string> appDataLocations = new List<string>();
            List<string> locations = new List<string>();
            List<string> provNames = new List<string>();
            List<string> appDataProvNames = new List<string>();
            List<string> arrProviders = new List<string>();
            List<string> updateListLocations = new List<string>();

            if (arrAllProviders == null)
            {
                arrAllProviders = new List<string>();
            }

            char[] _delimiterChars = { '|' };

            // Reset on every call, so the server branch of GetUpdatesFromTheseUpdateListLocations
            // runs only if a server is configured now.
            _fGetServerUpdates = false;

            if (GetUpdatesFromURI(upd))
            {
                _fGetServerUpdates = true;  // To invoke ACR reqeust from getUpdates()

                try
                {
                    string csgUpdatePropertiesUri = upd.GetSharedServicesUrl();

                    updServrLocations.Add(csgUpdatePropertiesUri);
                    // Set csgUpdatePropertiesUri for processing later in GetUpdatesFromTheseUpdateListLocations.
                    autoUpdateLocation = csgUpdatePropertiesUri; 
                    provNames.Add(Strings.STR_SHARED_CONNECTION_AUTO_UPDATES);
                }
                catch (System.Exception ex)
                {
                }
            }

            // Get the updates from Properties.xml file either from local file system or urls
            var SVInstUpdates = GetUpdateListLocation();
            if (SVInstUpdates != string.Empty)
            {
                // This split keeps empty entries, so "a||b" gives a "Local" name for an empty
                // location. GetUpdatesFromTheseUpdateListLocations skips that entry later.
                locations = SVInstUpdates.Split(_delimiterChars).ToList();

                foreach (string _ in locations)
                {
                    arrProviders.Add("Local");
                }
            }
            
            /*
             * Get updates from AppData as well as base. Since client properties is in two locations, get updates from both locations.
             * Also, provider details populated on base location client properties when product install happens. But on AppData level, provider details
             * are populated when Enable/Update extensions if there is a popup with multiple connections.
             */
            var svAppdataUpdates = GetUpdateListAppDataLocation();
            if (svAppdataUpdates != "")
            {
                appDataLocations = svAppdataUpdates.Split(_delimiterChars).ToList();
            }

            // Provider names populated along with new connection extensions added date.

            var strProvNames = GetProviderNamesAppDataForLocations();
            if (strProvNames != "")
            {
                appDataProvNames = strProvNames.Split(_delimiterChars).ToList();

                //In some scenarios, XML will be corrupt and have a different number of AppData provider names than Locations. To handle this issue, adjust size of AppData provider names list
                if (appDataLocations.Count > appDataProvNames.Count) 
                {
                    int add_count = appDataLocations.Count - appDataProvNames.Count;
                    for(int i=0;i<add_count;i++)
                    {
                        appDataProvNames.Add("");
                    }
                }
                else if (appDataLocations.Count < appDataProvNames.Count)
                {
                    int remove_count = appDataProvNames.Count - appDataLocations.Count;
                    int remove_index = appDataLocations.Count;
                    appDataProvNames.RemoveRange(remove_index, remove_count);
                }
            }
            else
            {
                // With no stored names, the list holds one null per per-user location so that
                // indexes still line up.
                appDataProvNames = new List<string>(new string[appDataLocations.Count]);
            }
                       
            updateListLocations.AddRange(locations);
            updateListLocations.AddRange(updServrLocations);
            updateListLocations.AddRange(appDataLocations);
            arrAllProviders.AddRange(arrProviders);
            arrAllProviders.AddRange(provNames);
            arrAllProviders.AddRange(appDataProvNames);

            return updateListLocations;
        }
        /// <summary>
        /// With the override option on, only a non-empty override URL counts. Otherwise the
        /// workspace URL must have a host, must not be empty, and must not be the sample URL. An
        /// exception, for example from parsing an empty workspace URL, returns false.
        /// </summary>
        internal bool GetUpdatesFromURI(ExtensionUpdater upd)
        {
            try
            {
                if (upd.UseOverrideUrl)
                {
                    if (!string.IsNullOrEmpty(upd.OverrideUrl))
                        return true;
                }
                else
                {
                    ISVConnector connector = new SVConnectorClass();
                    if (!string.IsNullOrEmpty(WorkspaceURI.Host) &&
                        (connector.descriptor.WorkspaceURL != DEFAULT_WORKSPACE_URI) &&
                        (connector.descriptor.WorkspaceURL != ""))
                        return true;
                }
            }
            catch (System.Exception ex)
            {
            }

            return false;
        }
		#endregion Dialog Handlers

		#region For getting tab focus
		/// <summary>
		/// The descriptor that last had focus, set from outside this class. SelectNext uses it as
		/// the starting point.
		/// </summary>
		public Control LastFocused
		{
			set { _ctlLastFocused = value; }
		}

		/// <summary>
		/// With no last-focused control, focuses the first descriptor if one exists and returns
		/// true even when the panel is empty. Otherwise it moves one step from the last-focused
		/// descriptor, wrapping by modulo: with 3 children and i=2 going down, (3+2+1)%3=0; with
		/// i=0 going up, (3+0-1)%3=2. When fWrap is false and the last descriptor is current, it
		/// returns false without moving. It also returns false if the last-focused control is not
		/// in the panel.
		/// </summary>
		public bool SelectNext(bool fDown, bool fWrap)
		{
			bool fLooped = false;

			if (_ctlLastFocused == null)
			{
				if (panel1.Controls.Count > 0)
				{
					panel1.Controls[0].Select();
					panel1.Controls[0].Focus();
					_ctlLastFocused = panel1.Controls[0];
				}
				fLooped = true;
			}

			for (int i = 0; i < panel1.Controls.Count && !fLooped; i++)
			{
				if (panel1.Controls[i] == _ctlLastFocused)
				{
					if (!fWrap)
					{
						if (i == panel1.Controls.Count - 1)
							break;  // NO looping around as well.
					}

					int offset = panel1.Controls.Count + i;
					offset = ((fDown ? ++offset : --offset) % panel1.Controls.Count);
					panel1.Controls[offset].Focus();
					fLooped = true;
				}
			}

			return fLooped;
		}
		#endregion For getting tab focus

        /// <summary>
        /// The text box and folder button follow the check box's state at any time, but the pending
        /// option is recorded only after initialization.
        /// </summary>
        private void checkBox_OverrideDefaultURL_CheckedChanged(object sender, EventArgs e)
        {
            btnOpenFolder.Enabled = textBox_DownloadURL.Enabled = checkBox_OverrideDefaultURL.Checked;

            if (_fInitialized)
            {
                _UseOverrideUrl = ((CheckBox)sender).Checked;
            }
        }

        /// <summary>
        /// The chosen folder path goes into the text box, and focus is moved there so the later
        /// LostFocus check validates it.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog openFolderDlg = new FolderBrowserDialog();

            if (DialogResult.OK == openFolderDlg.ShowDialog())
            {
                textBox_DownloadURL.Text = openFolderDlg.SelectedPath;
                textBox_DownloadURL.Focus();    // This is to trigger text validation, TextBox.LostFocus().
            }
        }

        /// <summary>
        /// Only warns about text that is neither a URL nor a rooted path; the text is kept.
        /// update_Registry_On_OK checks it again and does not store it if it fails.
        /// </summary>
        private void textBox_DownloadURL_LostFocus(object sender, EventArgs e)
        {
            if (!IsPathOrURL(textBox_DownloadURL.Text.Trim()))
            {
                CommonUtils.MessageBoxCultured.Show(Strings.STR_ERR_BAD_URL, Strings.STR_CAPTION);
            }
        }

        #region BiDi
        protected override CreateParams CreateParams
        {
            get
            {
                // Read when the window handle is created, so a change of UI culture affects only
                // handles created afterwards.
                CreateParams cp = base.CreateParams;

                // Are we live?
                if (!this.DesignMode)
                {
                    // Yes, are we running under Arabic or Hebrew? 
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                    {
                        // Yes, flip mirror and RTL reading layout bits... 
                        cp.ExStyle |= 0x400000; // WS_EX_LAYOUTRTL 			

                        // and don't let these bits propagate to our child controls
                        cp.ExStyle |= 0x100000;   // WS_EX_NOINHERITLAYOUT
                    }
                }

                return cp;
            }
        }
        #endregion Bidi

        /// <summary>
        /// Exposes the shared static install folder. It is empty until GetUpdateListLocation has
        /// run.
        /// </summary>
        public string SVClientInstallFolder
        {
            get
            {
                return _svClientInstallFolder;
            }
        }

        const int WS_EX_LAYOUTRTL = 0x00400000;
        const int WS_EX_NOINHERITLAYOUT = 0x00100000;

        /// <summary>
        /// Lets the Space key on the focused link start the same update check as a click.
        /// </summary>
        private void btnChkUpdates_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                toolStripSplitBtnCheckUpdates_ButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Records the alert suppression choice for update_Registry_On_OK, once initialization is
        /// complete.
        /// </summary>
        private void chkSuppressAlerts_CheckedChanged(object sender, EventArgs e)
        {
            if (_fInitialized)
            {
                _chkSuppressAlerts = ((CheckBox)sender).Checked;
            }
        }
                
        #region designer stuff here
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBox_CheckOnStartup;
        private System.Windows.Forms.CheckBox checkBox_LogUpdates;
        private System.Windows.Forms.LinkLabel btnChkUpdates;
        private System.Windows.Forms.CheckBox checkBox_OverrideDefaultURL;
        private System.Windows.Forms.TextBox textBox_DownloadURL;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.LinkLabel linkIconCheckForUpdates;
        private System.Windows.Forms.CheckBox chkSuppressAlerts;

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, before the base
        /// control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Designer-generated setup: the controls get their localized layout from resources and
        /// their event handlers are attached. The constructor later replaces tableLayoutPanel1 with
        /// the width-adjusting panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionConfig));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBox_DownloadURL = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_CheckOnStartup = new System.Windows.Forms.CheckBox();
            this.checkBox_LogUpdates = new System.Windows.Forms.CheckBox();
            this.btnChkUpdates = new System.Windows.Forms.LinkLabel();
            this.checkBox_OverrideDefaultURL = new System.Windows.Forms.CheckBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.linkIconCheckForUpdates = new System.Windows.Forms.LinkLabel();
            this.chkSuppressAlerts = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBox_DownloadURL
            // 
            resources.ApplyResources(this.textBox_DownloadURL, "textBox_DownloadURL");
            this.textBox_DownloadURL.AutoCompleteMode = ((System.Windows.Forms.AutoCompleteMode)((System.Windows.Forms.AutoCompleteMode.SuggestAppend | System.Windows.Forms.AutoCompleteMode.Suggest)));
            this.textBox_DownloadURL.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.textBox_DownloadURL.Name = "textBox_DownloadURL";
            this.toolTip1.SetToolTip(this.textBox_DownloadURL, resources.GetString("textBox_DownloadURL.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabStop = true;
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // checkBox_CheckOnStartup
            // 
            resources.ApplyResources(this.checkBox_CheckOnStartup, "checkBox_CheckOnStartup");
            this.checkBox_CheckOnStartup.Name = "checkBox_CheckOnStartup";
            this.toolTip1.SetToolTip(this.checkBox_CheckOnStartup, resources.GetString("checkBox_CheckOnStartup.ToolTip"));
            this.checkBox_CheckOnStartup.UseVisualStyleBackColor = true;
            this.checkBox_CheckOnStartup.CheckedChanged += new System.EventHandler(this.checkForUpdatesDuringOfficeStartUpToolStripMenuItem_Click);
            // 
            // checkBox_LogUpdates
            // 
            resources.ApplyResources(this.checkBox_LogUpdates, "checkBox_LogUpdates");
            this.checkBox_LogUpdates.Name = "checkBox_LogUpdates";
            this.toolTip1.SetToolTip(this.checkBox_LogUpdates, resources.GetString("checkBox_LogUpdates.ToolTip"));
            this.checkBox_LogUpdates.UseVisualStyleBackColor = true;
            this.checkBox_LogUpdates.CheckedChanged += new System.EventHandler(this.saveInstallationLogToolStripMenuItem_Click);
            // 
            // btnChkUpdates
            // 
            resources.ApplyResources(this.btnChkUpdates, "btnChkUpdates");
            this.btnChkUpdates.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnChkUpdates.Name = "btnChkUpdates";
            this.btnChkUpdates.TabStop = true;
            this.toolTip1.SetToolTip(this.btnChkUpdates, resources.GetString("btnChkUpdates.ToolTip"));
            this.btnChkUpdates.UseCompatibleTextRendering = true;
            this.btnChkUpdates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnChkUpdates_KeyDown);
            this.btnChkUpdates.Click += new System.EventHandler(this.toolStripSplitBtnCheckUpdates_ButtonClick);
            // 
            // checkBox_OverrideDefaultURL
            // 
            resources.ApplyResources(this.checkBox_OverrideDefaultURL, "checkBox_OverrideDefaultURL");
            this.checkBox_OverrideDefaultURL.Name = "checkBox_OverrideDefaultURL";
            this.toolTip1.SetToolTip(this.checkBox_OverrideDefaultURL, resources.GetString("checkBox_OverrideDefaultURL.ToolTip"));
            this.checkBox_OverrideDefaultURL.UseVisualStyleBackColor = true;
            this.checkBox_OverrideDefaultURL.CheckedChanged += new System.EventHandler(this.checkBox_OverrideDefaultURL_CheckedChanged);
            // 
            // btnOpenFolder
            // 
            resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.FlatAppearance.BorderSize = 0;
            this.btnOpenFolder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.toolTip1.SetToolTip(this.btnOpenFolder, resources.GetString("btnOpenFolder.ToolTip"));
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // linkIconCheckForUpdates
            // 
            resources.ApplyResources(this.linkIconCheckForUpdates, "linkIconCheckForUpdates");
            this.linkIconCheckForUpdates.BackColor = System.Drawing.Color.Transparent;
            this.linkIconCheckForUpdates.Name = "linkIconCheckForUpdates";
            this.toolTip1.SetToolTip(this.linkIconCheckForUpdates, resources.GetString("linkIconCheckForUpdates.ToolTip"));
            // 
            // chkSuppressAlerts
            // 
            resources.ApplyResources(this.chkSuppressAlerts, "chkSuppressAlerts");
            this.chkSuppressAlerts.Name = "chkSuppressAlerts";
            this.toolTip1.SetToolTip(this.chkSuppressAlerts, resources.GetString("chkSuppressAlerts.ToolTip"));
            this.chkSuppressAlerts.UseVisualStyleBackColor = true;
            this.chkSuppressAlerts.CheckedChanged += new System.EventHandler(this.chkSuppressAlerts_CheckedChanged);
            // 
            // ExtensionConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CausesValidation = false;
            this.Controls.Add(this.chkSuppressAlerts);
            this.Controls.Add(this.linkIconCheckForUpdates);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.textBox_DownloadURL);
            this.Controls.Add(this.checkBox_OverrideDefaultURL);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnChkUpdates);
            this.Controls.Add(this.checkBox_CheckOnStartup);
            this.Controls.Add(this.checkBox_LogUpdates);
            this.DoubleBuffered = true;
            this.Name = "ExtensionConfig";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion designer stuff here
	}
}
