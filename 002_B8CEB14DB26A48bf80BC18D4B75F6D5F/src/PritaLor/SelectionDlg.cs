/*
 * Shows a checked list of update-list locations, remembers which ones the user picked, and fetches
 * updates for the picked ones on a background worker. On load, the previous selection is read from
 * a setting through the parent ExtensionConfig, with a properties.xml file as the fallback, and
 * getDisplayLocation turns each configured location into a display text and a tag. The get-updates
 * button probes each checked location, maps vanity URLs to the default update path, saves the
 * selection and starts the worker, which asks the parent for extension info. The completion
 * handler then has the parent build descriptor controls on the UI thread. extConfigParent and
 * _providerNames must be set before the dialog loads, and _providerNames must line up index by
 * index with the locations.
 */
using PritaLor.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
using Oracle.SmartView.Interop.SVRC;
using System.Globalization;

namespace PritaLor
{
    public class SelectionDlg : Form
    {
        #region private variables

        /// <summary>
        /// Holds the caller's own list reference, not a copy, so changes the caller makes to that
        /// list after construction show up here.
        /// </summary>
        private List<string>    _updateLocations;
        /// <summary>
        /// Passed unchanged to the worker and from there to GetUpdatesFromTheseUpdateListLocations.
        /// </summary>
        private string _autoUpdateLocation = String.Empty;
        /// <summary>
        /// Becomes true after the first AdjustControls call, so later presses of the get-updates
        /// button do not keep growing the form.
        /// </summary>
        private bool _fControlsAdjusted;

        /// <summary>
        /// Set through CompletionMessages while updates are fetched, shown once when the worker
        /// finishes, and then cleared.
        /// </summary>
        private string _completionMessage = String.Empty;
        /// <summary>
        /// Path used when a location maps to a vanity URL. It replaces that URL's path, or is
        /// appended when the URL has none.
        /// </summary>
        private const String DEFAULT_SERVER_PATH =
            "/epmstatic/smartview/Client/UpdateList.xml";

        /// <summary>
        /// When not empty, replaces the default prefix on display names for "epmstatic/eprcs"
        /// locations.
        /// </summary>
        private string _nameMap = String.Empty;

        /// <summary>
        /// Separator for the persisted selection string. The registry helpers and the properties
        /// file both split and trim on it.
        /// </summary>
        private char[] CHAR_SEPARATOR = new char[] { '|' };

        #endregion

        #region designer variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox txtProgress;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnClearProgress;
        /// <summary>
        /// Each item is a CheckedListBoxItem. The box shows its text, and the code reads its tag.
        /// </summary>
        public System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Label label1;

        #endregion

        #region constructors
        /// <summary>
        /// Leaves _updateLocations null. The Load handler reads its Count, so a dialog that is
        /// shown needs one of the other constructors.
        /// </summary>
        public SelectionDlg()
        {
            InitializeComponent();
        }

        public SelectionDlg(List<string> updateLocations, string autoUpdateLocation)
        {
            InitializeComponent();
            this._updateLocations = new List<string>();
            this._updateLocations = updateLocations;
            this._autoUpdateLocation = autoUpdateLocation;
        }

        public SelectionDlg(List<string> updateLocations, string autoUpdateLocation, String nameMap)
        {
            InitializeComponent();
            // Only this constructor mirrors the layout for right-to-left UI cultures.
            if(System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                RightToLeftLayout = true;
            }
            this._updateLocations = new List<string>();
            this._updateLocations = updateLocations;
            this._autoUpdateLocation = autoUpdateLocation;
            this._nameMap = nameMap;
        }
        #endregion


        #region public functions

        // For storing the provider names
        internal List<string> _providerNames;


        #endregion

        #region private helper functions

        /// <summary>
        /// Carries everything the worker needs as its single argument. The UI culture is included
        /// because the worker thread does not inherit the form thread's culture.
        /// </summary>
        private class CheckForUpdatesObject
        {
            public List<string> listLoc { get; set; }
            public string autoUpdateLocation { get; set; }
            public CultureInfo culture { get; set; }
        };
       
        private void SelectionDlg_Load(object sender, EventArgs e)
        {
            txtProgress.ReadOnly = true;
            txtProgress.Visible = false;
            txtProgress.BackColor = System.Drawing.SystemColors.Window;

            // Pins the form at its designer size. AdjustControls later releases this pin, grows
            // the form and pins it again.
            this.MinimumSize = new Size(Width, Height);
            this.MaximumSize = new Size(Width, Height);

            this.AccessibleDescription = Strings.STR_SELECTION_DIALOG_TITLE;
            this.AccessibleName = Strings.STR_SELECTION_DIALOG_TITLE;

            this.Text = Strings.STR_SELECTION_DIALOG_TITLE;

            label1.Text = Strings.STR_SELECTION_DIALOG_INSTRUCTIONS;

            label1.AccessibleDescription = Strings.STR_SELECTION_DIALOG_INSTRUCTIONS;

            btnCancel.Text = Strings.STR_CLOSE;
            btnOk.Text = Strings.STR_GET_UPDATES;
            checkBox1.Text = Strings.STR_SELECT_ALL;


            btnClearProgress.Enabled = false;
            btnClearProgress.Visible = false;
            btnClearProgress.Text = Strings.STR_CLEAR_TEXT;

             // Set the "Clear ..." button size to its current size + 40 pixel
            int height = btnClearProgress.Size.Height;
            int width = btnClearProgress.Size.Width;
            // The button keeps its height and gains 40 pixels of width, so 75x23 becomes 115x23.
            Size newButtonSize = new Size(new Point(width + 40, height));
            btnClearProgress.Size = newButtonSize;

            ToolTip btnOkTip = new ToolTip();
            btnOkTip.SetToolTip(this.btnOk, Strings.STR_TTIP_GET_UPDATES_BTN);

            // First check the registry for the most recently used checked list boxes
            List<string> lastLocations = GetLastUpdateLocationsRegistry();
            // The registry setting wins. The properties file is read only when the setting yields
            // nothing, and a non-empty result from the file is copied into the setting so the next
            // load finds it there.
            if (0 == lastLocations.Count)
            {
                // not found in registry, check the properties file
                lastLocations = GetLastUpdateLocations();

                // if found, update the registry
                if (lastLocations.Count > 0)
                {
                    // Joining with "|" matches CHAR_SEPARATOR, so GetLastUpdateLocationsRegistry
                    // splits this value back into the same entries.
                    SetLastUpdateLocationsRegistry(string.Join("|", lastLocations));
                }
            }

            // The index i reads both _updateLocations and _providerNames, so _providerNames needs
            // at least as many entries as there are locations.
            for ( int i = 0; i < _updateLocations.Count; i++ )
            {
                CheckedListBoxItem locationItem = new CheckedListBoxItem();
                string location = _updateLocations[i];
                string providerName = _providerNames[i];

                // The placeholder location is compared case-insensitively after trimming and is
                // never listed.
                if( string.Compare( "http://server:port/extensionupdatelist/UpdateList.xml", location.Trim(), true ) != 0 )
                {
                    string locationWithInstallPath = string.Empty;
                    // Replaces the install-path token with the client install folder before the
                    // text is parsed as a URI, and trims the result. The trimmed result becomes
                    // the tag.
                    locationWithInstallPath = location.Replace("%SVCLIENTINSTALLPATH%", ExtensionConfig._svClientInstallFolder ).Trim();
                    // A location that is not an absolute URI makes getDisplayLocation return false
                    // and is left out of the list without any message.
                    if( getDisplayLocation( locationWithInstallPath, providerName, ref locationItem.text, ref locationItem.tag ) )
                    {
                        bool isChecked = false;
                        // An item starts checked when a remembered entry equals its tag exactly,
                        // case-sensitively. Remembered values are saved from tags, so they are
                        // stored in this substituted, trimmed form.
                        for ( int j = 0; j < lastLocations.Count; j++ )
                        {
                            if( lastLocations[ j ] == locationItem.tag )
                            {
                                isChecked = true;
                                break;
                            }
                        }

                        // add the item to the listbox and check it if necessary
                        checkedListBox1.Items.Add( locationItem, isChecked );
                        isChecked = false;
                    }
                    // Sorted is set once any location passes the placeholder test, so items appear
                    // ordered by their display text (ToString) rather than by configuration order.
                    checkedListBox1.Sorted = true;
                }
            }
        }

        /// <summary>
        /// Fills display and tag for one location and returns false only when the Uri constructor
        /// rejects it. In that case both ref values are left unchanged. A non-empty provider name
        /// takes precedence over the substring-based prefixes. For example, name "Sales" with a URL
        /// whose authority is "host:9000" gives "Sales - host:9000". Uri.Authority includes the
        /// port only when it is not the scheme's default.
        /// </summary>
        private bool getDisplayLocation( String location, String name, ref string display, ref string tag )
        {
            bool fSucceeded = false;
            Uri uri = null;
            string displayNamePrefix = "";

            // Only UriFormatException is caught, so a relative path or malformed text leaves uri
            // null and the method returns false.
            try { uri = new Uri(location); } catch (UriFormatException) { }

            if( null == uri )
            {
                fSucceeded = false;
            }
            else
            {
                if (uri.IsFile)
                {
                    display = uri.LocalPath;
                    tag = location;
                }
                else
                {
                    if (name != String.Empty && name != null)
                    {
                        display = name + " - " + uri.Authority;
                    }
                    else
                    {
                        // The prefixes are tested in order and the first substring match wins. A
                        // URL matching none of them shows only its authority.
                        if (location.IndexOf("epmstatic/eprcs") != -1)
                        {
                            if (String.IsNullOrEmpty(_nameMap))
                            {
                                displayNamePrefix = "EPRCS - ";
                            }
                            else
                            {
                                displayNamePrefix = _nameMap + " - ";
                            }
                        }
                        else if (location.IndexOf("essbase/rest") != -1)
                        {
                            displayNamePrefix = "Essbase - ";
                        }
                        else if (location.IndexOf("aps/SmartView") != -1)
                        {
                            displayNamePrefix = "APS - ";
                        }
                        else if (location.IndexOf("epmstatic/smartview/Client") != -1)
                        {
                            displayNamePrefix = "EPM - ";
                        }
                        display = displayNamePrefix + uri.Authority;
                    }
                    tag = location;
                }
                fSucceeded = true;
            }

            return fSucceeded;
        }

        /// <summary>
        /// Works like getDisplayLocation without a provider name, with two differences. The client
        /// path is tested before "essbase/rest" and "aps/SmartView", and it gets a localized prefix
        /// instead of a fixed one.
        /// </summary>
        private bool ParseLocation( String location, ref string display, ref string tag )
        {
            bool fSucceeded = false;
            Uri uri = null;

            try { uri = new Uri( location ); } catch ( UriFormatException ) { }

            if( null == uri )
            {
                fSucceeded = false;
            }
            else
            {
                if( uri.IsFile )
                {
                    display = uri.LocalPath;
                    tag = location;
                }
                else
                {

                    string displayNamePrefix = "";
                    if (location.IndexOf("epmstatic/eprcs") != -1)
                    {
                        if (String.IsNullOrEmpty(_nameMap))
                        {
                            displayNamePrefix = "EPRCS - ";
                        }
                        else
                        {
                            displayNamePrefix = _nameMap + " - ";
                        }
                    }
                    else if (location.IndexOf("epmstatic/smartview/Client") != -1)
                    {
                        displayNamePrefix = Strings.STR_SHARED_CONNECTION_AUTO_UPDATES + " - ";
                    }
                    else if(location.IndexOf("essbase/rest") != -1)
                    {
                        displayNamePrefix = "Essbase - ";
                    }
                    else if (location.IndexOf("aps/SmartView") != -1)
                    {
                        displayNamePrefix = "APS - ";
                    }
                    display = displayNamePrefix + uri.Authority;
                    tag = location;
                }
                fSucceeded = true;
            }

            return fSucceeded;
        }

        

        #endregion

        #region event handlers

        //To changes in the "Select All" checkbox
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the check box state to every item, so unchecking Select All also clears
            // items that were checked one by one.
            bool ischecked = checkBox1.Checked;
            for( int i = 0; i < checkedListBox1.Items.Count; i++ )
            {
                checkedListBox1.SetItemChecked(i, ischecked);
            }
            
        }

        /// <summary>
        /// OK button press
        /// </summary>
        private void btnOk_Click( object sender, EventArgs e )
        {
            // Stops with a message when nothing is checked, before any layout change or network
            // call.
            if (0 >= checkedListBox1.CheckedItems.Count)
            {
                MessageBox.Show(Strings.STR_MSG_AT_LEAST_ONE_LOCATION_MUST_BE_SELECTED, Strings.STR_CAPTION);
                return;
            }

            // Only the first press enlarges the form to reveal the progress box.
            if( !_fControlsAdjusted ) AdjustControls();

            _completionMessage = String.Empty;

            // Butt out the dialog
            btnOk.Enabled = false;
            // Disabling Cancel also blocks closing, because SelectionDlg_FormClosing refuses to
            // close while Cancel is disabled. The buttons are re-enabled only in
            // backgroundWorker1_RunWorkerCompleted.
            btnClearProgress.Enabled = false;
            btnCancel.Enabled = false;

            // We need to save these locations
            string lastLocations = String.Empty;

            // the url for checking in with the server
            List<string> urls = new List<string>();

            // let's go check for updates
            CheckForUpdatesObject locationChkObject;


            Uri uri = null;
            
            // A location whose probe fails is skipped entirely. It is neither fetched nor saved as
            // part of the selection.
            foreach(CheckedListBoxItem item in this.checkedListBox1.CheckedItems)
            {
                if (!AuthenticateIfNeeded(item.tag, item.text))
                    continue;
                uri = new Uri(item.tag);
                // A new connector is created for each item. GetVanityURL is asked only for
                // non-file URIs, and bMap stays false for file URIs, so their tag is used as is.
                ISVConnector7 _oConnector = new SVConnector7Class();
                bool bMap = false;
                string sMapVersion = string.Empty;
                if(!uri.IsFile)
                    sMapVersion = _oConnector.GetVanityURL(uri.AbsoluteUri, out bMap);
                if(bMap)
                {
                    string updateUrl = string.Empty;
                    Uri sMapUri = new Uri(sMapVersion);
                    // A mapped URL with no path or query (or just "/") becomes its scheme and
                    // authority plus DEFAULT_SERVER_PATH. Otherwise every occurrence of its
                    // path-and-query text in the absolute URI is replaced by DEFAULT_SERVER_PATH.
                    if (string.IsNullOrEmpty(sMapUri.PathAndQuery) || sMapUri.PathAndQuery == "/")
                        updateUrl = sMapUri.GetLeftPart(UriPartial.Authority) + DEFAULT_SERVER_PATH;
                    else
                        updateUrl = sMapUri.AbsoluteUri.Replace(sMapUri.PathAndQuery, DEFAULT_SERVER_PATH);
                    urls.Add(updateUrl);
                }
                else
                    urls.Add(item.tag);
                // The saved value is the tag, not the mapped URL, so the next load can match it
                // against list items. The trailing "|" is trimmed when the value is stored.
                lastLocations += item.tag + "|";
            }

            // When every probe failed, the previous saved selection is kept, and the worker still
            // starts with an empty URL list.
            if( string.Empty != lastLocations ) SetLastUpdateLocationsRegistry(lastLocations);

            locationChkObject = new CheckForUpdatesObject();
            locationChkObject.listLoc = urls;
            locationChkObject.autoUpdateLocation = _autoUpdateLocation;
            // Captures the UI culture here so that DoWork can apply it on the worker thread.
            locationChkObject.culture = Thread.CurrentThread.CurrentUICulture;

            // Launch the update process.  Monitor the progress if needed
            backgroundWorker1.RunWorkerAsync(locationChkObject);

        }
        /// <summary>
        /// Makes a test call to the provider url.
        /// If no authentication occurs, this is a no-op.  Otherwise, it ensures any return trip for authentication occurs.
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="sDisplayText">Used for "server-not-responding" messages</param>
        /// <returns>true if no connection errors.  false on connection error.</returns>
        public bool AuthenticateIfNeeded(string sUrl, string sDisplayText)
        {
            bool testSuccessful = false;
            try
            {
                int pos = 0;
                pos = sUrl.IndexOf("essbase/rest");
                if (pos != (-1))
                {
                    string response = String.Empty;
                    testSuccessful = AuthenticateThruSmartView
                        (sUrl.Substring(0, pos) + "essbase/smartview");
                }
                else
                {
                    testSuccessful = true;
                }
            }
            catch (Exception) //Do not stop Smartview when the update provider thinks he cannot reach WORK OFFLINE servers.
            {
                ExtensionConfig._activator.TraceError("SelectionDlg-AuthenticateIfNeeded failed");
            }
            return testSuccessful;
        }

        /// <summary>
        /// Sends a ConnectToProvider request to the given url.
        /// </summary>
        /// <param name="url"></param>
        /// <returns>true if the provider answered with success status.  false otherwise.</returns>
        public static bool AuthenticateThruSmartView(string url)
        {
            // Builds a connect request with the extension version in the {0} slot and POSTs it
            // through the connector. It returns true only when the response status text is exactly
            // "200". Any exception, including one thrown by GetStatusCode, is traced and returns
            // false.
            bool testSuccessful = false;
            string httpResponseHeader = String.Empty;
            string message = string.Empty;
            string connection_message =
                "<req_ConnectToProvider>" +
                "<ClientXMLVersion>4.2.5.6.5</ClientXMLVersion>" +
                "<ClientInfo>" +
                "<ExternalVersion>{0}</ExternalVersion>" +
                "<OfficeVersion>15.0</OfficeVersion>" +
                "<OSVersion>Windows MajorVersion.MinorVersion.BuildNumber 6.1.7601</OSVersion>" +
                "</ClientInfo>" +
                "<lngs enc=\"0\">en_US</lngs>" +
                "<usr></usr>" +
                "<pwd></pwd>" +
                "</req_ConnectToProvider>";
            // Reads the version from the connector's descriptor before the request body is
            // formatted.
            string extVersion = ((ISVConnector)new SVConnectorClass()).descriptor.Version;

            message = string.Format(connection_message, extVersion);
           // Encodes the body as UTF-8 bytes, so it must be formatted before this step.
           byte[] bodyData = Encoding.UTF8.GetBytes(message);

           message = string.Empty;
           httpResponseHeader = string.Empty;
           try
           {
               string s_Header = "Content-Type: application/xml";
               string s_Header1 = "Accept: */*";
               // Each header line, including the last, ends with Environment.NewLine.
               string header = s_Header + Environment.NewLine + s_Header1 + Environment.NewLine + "Pragma: no-cache" + Environment.NewLine;
               ISVConnector5 _oConnector = (ISVConnector5)(object)new SVConnectorClass();
               _oConnector.SendHttpRequest4(url.ToString(), "POST", bodyData, header, out httpResponseHeader);
               // Compares the status as text, so any other 2xx code also counts as failure.
               if (GetStatusCode(httpResponseHeader) != "200")
               {
                   message = "AuthenticateThruSmartView - ConnectToProvider returned unexpected status: " + GetStatusCode(httpResponseHeader);
                   ExtensionConfig._activator.TraceError(message);
                   testSuccessful = false;
               }
               else
               {
                   testSuccessful = true;
               }
           }
           catch (Exception ex)
           {
               message = "AuthenticateThruSmartView - Submit request failed (ConnectToProvider)\n" + ex.Message;
               ExtensionConfig._activator.TraceError(message);
               testSuccessful = false;
           }

           return testSuccessful;
        }

        /// <summary>
        /// Returns the second space-separated token of the response header, so "HTTP/1.1 200 OK"
        /// gives "200". A null header gives an empty string, which never equals "200". A header
        /// with no space throws IndexOutOfRangeException.
        /// </summary>
        private static string GetStatusCode(String responseHeader)
        {
            string executeStatus = String.Empty;
            if (responseHeader != null)
            {
                executeStatus = responseHeader.Split(new Char[] { ' ' })[1];
            }
            return executeStatus;
        }

        /// <summary>
        /// Grows the form by the list height plus 30 pixels, so a 300-pixel form with a 120-pixel
        /// list becomes 450. MaximumSize is cleared first because the Load handler pinned it, and
        /// the new Size would otherwise be clamped back. The progress box takes the list's width
        /// and its height plus 5.
        /// </summary>
        public void AdjustControls()
        {
            int newHeight = Height + checkedListBox1.Height + 30;
            MaximumSize = new Size();
            Size = new Size( Width, newHeight );
            MinimumSize = new Size( Width, Height );
            MaximumSize = new Size( Width, Height );

            txtProgress.Size = new Size( checkedListBox1.Width, checkedListBox1.Height + 5 );
            txtProgress.Visible = true;
            _fControlsAdjusted = true;
        }


        // Implement UpdateProgress
        public void UpdateProgress( string progress )
        {

            // BeginInvoke queues the append on the UI thread, so the worker can call this method.
            // The text box handle must already exist.
            txtProgress.BeginInvoke(new Action(() => txtProgress.Text += progress + Environment.NewLine));

        }

        /// <summary>
        /// Stores only the latest message. Earlier calls are overwritten, and the message is shown
        /// when the worker completes.
        /// </summary>
        public void CompletionMessages(string msg)
        {
            _completionMessage = msg;
        }

        /// <summary>
        /// Must be assigned before the dialog loads. The registry helpers, the worker and the
        /// completion handler all call into it.
        /// </summary>
        public ExtensionConfig extConfigParent;


        /// <summary>
        /// Assigned on the worker thread in DoWork and also returned as the worker's result.
        /// </summary>
        public IDictionary<string, SVExtensionInfo> extMap;

        /// <summary>
        /// Runs off the UI thread and sets the thread's UI culture from the captured culture's
        /// name, so work done on this thread can pick localized strings for that culture. The map
        /// goes back through e.Result to RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork( object sender, DoWorkEventArgs e )
        {
            CheckForUpdatesObject locationChkObject = e.Argument as CheckForUpdatesObject;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(locationChkObject.culture.ToString());
            this.extMap = extConfigParent.GetUpdatesFromTheseUpdateListLocations(locationChkObject.listLoc, locationChkObject.autoUpdateLocation);
            e.Result = this.extMap;
        }

        /// <summary>
        /// On error, traces the failure, re-enables the buttons and drops any pending completion
        /// message without showing it. On success, it hands the result to the parent, re-enables
        /// the dialog and shows any completion message once.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            // Creating a descriptor control will add one to the list controls.  The controls can only be created
            // from the main thread, hence the creation happens here after the background work has finished.
            if( null == e )
            {
                btnOk.Enabled = true;
                return;
            }
            if( null != e.Error )
            {
                ExtensionConfig._activator.TraceError("SelectionDlg-GetUpdates failed\n" + e.Error.Message);
                btnOk.Enabled = true;
                btnClearProgress.Enabled = true;
                btnClearProgress.Visible = true;
                btnCancel.Enabled = true;
                this._completionMessage = String.Empty;
                return;
            }
            IDictionary<string, SVExtensionInfo> extensionConfig = (IDictionary<string, SVExtensionInfo>)e.Result;

         
            
            // This call must stay here rather than in DoWork because the controls it creates
            // belong to the UI thread.
            this.extConfigParent.CreateDescriptorControls(extensionConfig);
            // re-enable the dialog box
            btnOk.Enabled = true;
            btnOk.Focus();
            btnClearProgress.Enabled = true;
            btnClearProgress.Visible = true;
            btnCancel.Enabled = true;

            // show any informational messages that have resulted
            if( String.Empty != this._completionMessage ) CommonUtils.MessageBoxCultured.Show( this._completionMessage, Strings.STR_CAPTION );

            // clear out the message in case the box is reused
            this._completionMessage = String.Empty;
        }

        /// <summary>
        /// Clears the progress text only after the user confirms with OK.
        /// </summary>
        private void btnClearProgress_Click( object sender, EventArgs e )
        {
            if (CommonUtils.MessageBoxCultured.Show(Strings.STR_MSG_CLEAR_PROGRESS,
                Strings.STR_MSG_TITLE_CLEAR_PROGRESS, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.txtProgress.Clear();
            }
        }

        #endregion

        #region legacy code

        /// <summary>
        /// Gets locations of update listings that were used last from the properties file
        /// </summary>
        /// <returns>List<string></returns>
        internal List<string> GetLastUpdateLocations()
        {
            // Reads properties.xml under the application-data path's SmartView subfolder and takes
            // the text of the first lastUpdateLocations element. A missing folder, file or
            // element, or any exception, yields an empty list.
            string lastUpdateListLocationsDelimited = String.Empty;
            List<string> lastUpdateListLocations = new List<string>();

            try
            {
                string smartViewDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView");
                if( Directory.Exists( smartViewDirPath ) )
                {
                    string propertyFilePath = Path.Combine( smartViewDirPath, "properties.xml" );
                    if( !File.Exists( propertyFilePath ) ) return lastUpdateListLocations;
                    XmlDocument xmlPropertiesDoc = new XmlDocument();
                    XmlNodeList xmlNodeList = null;
                    int siblingPosition = 0;

                    FileStream fileStream = new FileStream(propertyFilePath,
                        FileMode.Open, FileAccess.Read);
                    xmlPropertiesDoc.Load(fileStream);
                    fileStream.Close();
                    xmlNodeList = xmlPropertiesDoc.GetElementsByTagName("lastUpdateLocations");

                    if( null != xmlNodeList && xmlNodeList.Count > 0 )
                    {
                        lastUpdateListLocationsDelimited = xmlNodeList[ siblingPosition ].InnerText.Trim();
                    }

                    // Empty entries are dropped, so "a|b||" gives ["a", "b"] and an empty string
                    // gives an empty list.
                    lastUpdateListLocations = lastUpdateListLocationsDelimited.Split( CHAR_SEPARATOR, StringSplitOptions.RemoveEmptyEntries ).ToList<string>();
                }
            }
            catch (Exception)
            {
                //Fail silently
            }

            return lastUpdateListLocations;
        }

        /// <summary>
        /// Writes the joined selection into properties.xml, creating the lastUpdateLocations
        /// element under the root when it is missing. It does nothing when the folder or file is
        /// absent and ignores every exception.
        /// </summary>
        private void SetLastUpdateLocations( string lastUpdateListLocationsDelimited ) 
        {
            try
            {
                //strip off any trailing pipes
                lastUpdateListLocationsDelimited = lastUpdateListLocationsDelimited.TrimEnd( CHAR_SEPARATOR );

                string smartViewDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView");
                if( Directory.Exists( smartViewDirPath ) )
                {
                    string propertyFilePath = Path.Combine( smartViewDirPath, "properties.xml" );
                    if( !File.Exists( propertyFilePath ) ) return;

                    XmlDocument xmlPropertiesDoc = new XmlDocument();
                    XmlNodeList xmlNodeList = null;

                    FileStream fileStream = new FileStream(propertyFilePath,
                        FileMode.Open, FileAccess.ReadWrite);
                    xmlPropertiesDoc.Load(fileStream);
                    // The read stream is closed before Save, which writes back to the same file by
                    // path.
                    fileStream.Close();

                    xmlNodeList = xmlPropertiesDoc.GetElementsByTagName("lastUpdateLocations");
                    if(null != xmlNodeList && xmlNodeList.Count > 0)
                    {
                        xmlNodeList[0].InnerText = lastUpdateListLocationsDelimited;
                    }
                    else
                    {
                        XmlElement xmlElement = xmlPropertiesDoc.CreateElement("lastUpdateLocations");
                        xmlElement.InnerText = lastUpdateListLocationsDelimited;
                        xmlPropertiesDoc.DocumentElement.AppendChild(xmlElement);
                    }
                    xmlPropertiesDoc.Save(propertyFilePath);
                }
            }
            catch (Exception)
            {
                //Fail silently
            }
        }

        /// <summary>
        /// Trailing separators are trimmed, so "a|b|" is stored as "a|b". A failure is traced and
        /// not rethrown.
        /// </summary>
        internal  void SetLastUpdateLocationsRegistry(string lastUpdateListLocationsDelimited)
        {
            try
            {
                //strip off any trailing pipes
                lastUpdateListLocationsDelimited = lastUpdateListLocationsDelimited.TrimEnd(CHAR_SEPARATOR);
                extConfigParent.SetSetting("LastExtUpdateSelection", lastUpdateListLocationsDelimited);
            }
            catch (Exception)
            {
                ExtensionConfig._activator.TraceError("SetLastUpdateLocationRegistry failed");
            }
        }

        internal List<string> GetLastUpdateLocationsRegistry()
        {
            List<string> lastUpdateListLocations = new List<string>();

            try
            {
                // If the lookup or the split throws, the failure is traced and an empty list is
                // returned, which makes the Load handler fall back to the properties file.
                lastUpdateListLocations = extConfigParent.GetSetting("LastExtUpdateSelection").Split(CHAR_SEPARATOR, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            }
            catch (Exception)
            {
                ExtensionConfig._activator.TraceError("GetLastUpdateLocationRegistry failed");
            }
            return lastUpdateListLocations;
        }

        /// <summary>
        /// Refuses every close while Cancel is disabled, which is while the worker runs. Once
        /// Cancel is re-enabled, closing proceeds.
        /// </summary>
        private void SelectionDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btnCancel.Enabled == false)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        #endregion

        #region designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionDlg));
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtProgress = new System.Windows.Forms.TextBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnClearProgress = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txtProgress
            // 
            resources.ApplyResources(this.txtProgress, "txtProgress");
            this.txtProgress.Name = "txtProgress";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnClearProgress
            // 
            resources.ApplyResources(this.btnClearProgress, "btnClearProgress");
            this.btnClearProgress.Name = "btnClearProgress";
            this.btnClearProgress.UseVisualStyleBackColor = true;
            this.btnClearProgress.Click += new System.EventHandler(this.btnClearProgress_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SelectionDlg
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClearProgress);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtProgress);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkedListBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionDlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectionDlg_FormClosing);
            this.Load += new System.EventHandler(this.SelectionDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The list box shows text through ToString. The tag holds the location string used for
        /// matching saved selections, for probing and for fetching.
        /// </summary>
        public class CheckedListBoxItem
        {
            public string text;
            public string tag;

            public override string ToString()
            {
                return text;
            }
        }
    }
}
