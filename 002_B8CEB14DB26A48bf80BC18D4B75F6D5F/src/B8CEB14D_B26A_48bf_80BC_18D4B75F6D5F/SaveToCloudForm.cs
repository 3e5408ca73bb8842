/*
 * Lets the user pick a library provider from a drop-down, sign in to it, choose a destination
 * folder and upload the local file under a typed name and description. Selecting a provider in
 * CboConnections_SelectedIndexChanged authenticates, loads the root folder tree and fills the
 * shared fields (Provider, DestinationLibraryFolder, ParentFolderId, root listings).
 * BtnBrowse_Click and BtnUpload_Click then read those fields. Providers whose provider string is
 * "PBCS" use a folder-id based object API; all others use an artifacts API addressed by system
 * paths. The caller must set ListOfLibraryProviders and m_saveImpl before the form loads, because
 * SaveToCloudForm_Load reads both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonUtils;
using System.IO;
using PritaLor.Resources;
using System.Linq;
using System.Globalization;
using Oracle.SmartView.Interop.SVRC;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    public partial class SaveToCloudForm : Form
    {
        bool folderExists;
        /// <summary>
        /// Artifact folder tree for non-PBCS providers. It is set by the five-argument constructor
        /// or by the connection handler, and handed to SelectFolderForm when browsing.
        /// </summary>
        ArtifactsRoot artifactRootLevel;
        Item myLibraryArtifactFolder;
        /// <summary>
        /// PBCS root listing loaded by the connection handler and passed to the PBCS folder picker.
        /// </summary>
        PBCS.PbcsRoot objectRootLevel;
        PBCS.Item documentFolder;
        List<LibraryProvider> listLibraryProviders;
        /// <summary>
        /// Does the actual upload. BtnUpload_Click sets its SavedDocumentId and bDocumentExists
        /// before calling uploadAction, and reads the local file's extension from localFile during
        /// Load.
        /// </summary>
        public SaveToCloudImpl m_saveImpl;

        string connectionUrl = string.Empty;
        /// <summary>
        /// For PBCS this holds a folder id; for other providers it holds a system path built as
        /// systemPath + "/" + folder name.
        /// </summary>
        string destinationLibraryFolder = string.Empty;
        string defaultLibraryFolder = string.Empty;
        string systemPath = string.Empty;
        /// <summary>
        /// Folder in which doesDocumentExist looks for a same-named document. It is updated
        /// together with DestinationLibraryFolder on provider selection and on browsing.
        /// </summary>
        string parentFolderId = string.Empty;
        string appName = string.Empty;
        string serverPort = string.Empty;
        string pbcsEndpointObjects = string.Empty;
        string provider = string.Empty;
        /// <summary>
        /// Passed by ref to uploadAction, which may fill it.
        /// </summary>
        public string returnValue = string.Empty;

        #region "Public Properties"
        public List<LibraryProvider> ListOfLibraryProviders
        {
            get { return listLibraryProviders; }
            set { listLibraryProviders = value; }
        }
        public string ConnectionUrl
        {
            get { return connectionUrl; }
            set { connectionUrl = value; }
        }

        public string DestinationLibraryFolder
        {
            get { return destinationLibraryFolder; }
            set { destinationLibraryFolder = value; }
        }

        public string DefaultLibraryFolder
        {
            get { return defaultLibraryFolder; }
            set { defaultLibraryFolder = value; }
        }

        public bool FolderExists
        {
            get { return folderExists; }
            set { folderExists = value; }
        }

        public string SystemPath
        {
            get { return systemPath; }
            set { systemPath = value; }
        }

        public PBCS.PbcsRoot ObjectRootLevel
        {
            get { return objectRootLevel; }
            set { objectRootLevel = value; }
        }

        public PBCS.Item DocumentFolder
        {
            get { return documentFolder; }
            set { documentFolder = value; }
        }

        public string ParentFolderId
        {
            get { return parentFolderId; }
            set { parentFolderId = value; }
        }

        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public string ServerPort
        {
            get { return serverPort; }
            set { serverPort = value; }
        }

        public string PBCSEndpointObjects
        {
            get { return pbcsEndpointObjects; }
            set { pbcsEndpointObjects = value; }
        }

        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }
        #endregion
        /// <summary>
        /// Only this constructor applies the dark theme.
        /// </summary>
        public SaveToCloudForm()
        {
            InitializeComponent();
            initializeUI();
            Utils.ApplyDarkTheme(this);
        }
        /// <summary>
        /// Values set here are overwritten when the user picks a provider in the combo box.
        /// </summary>
        public SaveToCloudForm(string url, string defaultFolder, string sysPath)
        {
            InitializeComponent();

            ConnectionUrl = url;
            DefaultLibraryFolder = defaultFolder;
            SystemPath = sysPath;

            initializeUI();
        }

        /// <summary>
        /// Supplies a ready artifact tree and default folder so browsing can start from them.
        /// </summary>
        public SaveToCloudForm(ArtifactsRoot rootFolders, Item myLibraryFolder, string url, string sysPath, string display)
        {
            InitializeComponent();

            ConnectionUrl = url;
            DefaultLibraryFolder = display;
            SystemPath = sysPath;
            artifactRootLevel = rootFolders;
            myLibraryArtifactFolder = myLibraryFolder;

            initializeUI();
        }

        public SaveToCloudForm(string url)
        {
            InitializeComponent();

            ConnectionUrl = url;

            initializeUI();
        }

        /// <summary>
        /// Index 0 is a prompt string and providers start at index 1, which is why the selection
        /// handler treats SelectedIndex &lt;= 0 as no provider.
        /// </summary>
        private void SaveToCloudForm_Load(object sender, EventArgs e)
        {
            cboConnections.Items.Add(Strings.STR_CBO_SELECT_PROVIDER);
            foreach (LibraryProvider lp in ListOfLibraryProviders)
            {
                Uri tempUri = new Uri(lp.connection);
                // The entry displays the connection string and carries the LibraryProvider, which
                // handlers get back through getProvider.
                cboConnections.Items.Add(new ComboItem(lp.connection, lp));
            }
            // Moving from -1 to 0 raises SelectedIndexChanged, which keeps Browse and Upload
            // disabled.
            cboConnections.SelectedIndex = 0;
            // The extension is shown beside the name box and appended to the typed name at upload,
            // e.g. "report.xlsx" gives ".xlsx".
            string ext = Path.GetExtension(m_saveImpl.localFile);
            lblExtension.Text = ext;
            lblExtension.AccessibleDescription = ext;
            lblExtension.AccessibleName = ext;
        }

        /// <summary>
        /// Applies localized strings, using each caption also as the control's accessible name and
        /// description.
        /// </summary>
        private void initializeUI()
        {
            this.Text = Strings.STR_SAVE_TO_CLOUD;
            this.AccessibleName = Strings.STR_SAVE_TO_CLOUD;
            this.AccessibleDescription = Strings.STR_SAVE_TO_CLOUD;

            lblCurrentConnection.Text = Strings.STR_CLOUD_CONNECTION;
            lblCurrentConnection.AccessibleDescription = Strings.STR_CLOUD_CONNECTION;
            lblCurrentConnection.AccessibleName = Strings.STR_CLOUD_CONNECTION;

            lblDefaultUploadLocation.Text = Strings.STR_LIBRARY_LOCATION;
            lblDefaultUploadLocation.AccessibleDescription = Strings.STR_LIBRARY_LOCATION;
            lblDefaultUploadLocation.AccessibleName = Strings.STR_LIBRARY_LOCATION;

            txtDefaultLocation.AccessibleDescription = Strings.STR_LIBRARY_LOCATION;
            txtDefaultLocation.AccessibleName = Strings.STR_LIBRARY_LOCATION;

            lblArtifactName.Text = Strings.STR_DOCUMENT_NAME;
            lblArtifactName.AccessibleDescription = Strings.STR_DOCUMENT_NAME;
            lblArtifactName.AccessibleName = Strings.STR_DOCUMENT_NAME;

            txtName.AccessibleDescription = Strings.STR_DOCUMENT_NAME;
            txtName.AccessibleName = Strings.STR_DOCUMENT_NAME;

            lblArtifactDescription.Text = Strings.STR_DESCRIPTION;
            lblArtifactDescription.AccessibleDescription = Strings.STR_DESCRIPTION;
            lblArtifactDescription.AccessibleName = Strings.STR_DESCRIPTION;

            txtDesc.AccessibleDescription = Strings.STR_DESCRIPTION;
            txtDesc.AccessibleName = Strings.STR_DESCRIPTION;

            btnBrowse.Text = Strings.STR_BROWSE;
            btnBrowse.AccessibleDescription = Strings.STR_BROWSE;
            btnBrowse.AccessibleName = Strings.STR_BROWSE;

            btnCancel.Text = Strings.STR_CANCEL;
            btnCancel.AccessibleDescription = Strings.STR_CANCEL;
            btnCancel.AccessibleName = Strings.STR_CANCEL;

            btnUpload.Text = Strings.STR_UPLOAD;
            btnUpload.AccessibleDescription = Strings.STR_UPLOAD;
            btnUpload.AccessibleName = Strings.STR_UPLOAD;

            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }


            // The hidden read-only box sits at the same spot as the combo box, so only the
            // drop-down is visible.
            this.txtConnection.Visible = false;
            // Both buttons stay disabled until a provider has been authenticated and its default
            // folder resolved.
            this.btnBrowse.Enabled = false;
            this.btnUpload.Enabled = false;
            this.cboConnections.Select();

        }

        /// <summary>
        /// Queries the artifacts endpoint with no parent and no field filter, returning the
        /// top-level items or null when the call returns nothing.
        /// </summary>
        private List<Item> getFolders()
        {
            ArtifactsRoot artifactsRoot = SaveToCloudImpl.getLibraryFolders(connectionUrl + "/artifacts", string.Empty, string.Empty);
            if (artifactsRoot != null)
            {
                return artifactsRoot.items;
            }
            return null;
        }

        /// <summary>
        /// btnUpload carries DialogResult.OK, so each early exit resets DialogResult to None to
        /// keep the dialog open.
        /// </summary>
        private void BtnUpload_Click(object sender, EventArgs e)
        {
            // Only an exactly empty name is rejected; a name of spaces passes.
            if (this.txtName.Text == string.Empty)
            {
                MessageBoxCultured.Show(Strings.STR_ARTIFACT_NAME_REQUIRED, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                DialogResult = DialogResult.None;
                return;
            }
            // make sure the default folder and document don't have the name document already
            if (cboConnections.SelectedIndex >= 0)
            {
                // allow an existing document to be overridden, check the name to see if it is the same
                string fileNameWithoutPath = txtName.Text + lblExtension.Text;
                string documentId = string.Empty;
                // The cast expects a ComboItem, which only provider entries are; the prompt at
                // index 0 is a plain string.
                LibraryProvider lp = (LibraryProvider)((ComboItem)this.cboConnections.SelectedItem).getProvider();
                if (lp != null)
                {

                    // Searches ParentFolderId's children for the exact name and returns the
                    // match's id through documentId.
                    if (doesDocumentExist(lp, fileNameWithoutPath, ParentFolderId, ref documentId))
                    {
                        // confirm over-write
                        DialogResult dr = MessageBoxCultured.Show(string.Format(Strings.STR_MSG_FILE_ALREADY_EXISTS, fileNameWithoutPath), Strings.STR_SAVE_TO_CLOUD, MessageBoxButtons.YesNoCancel);
                        // Yes marks the upload as an overwrite of the found id; No and Cancel both
                        // leave the dialog open without uploading.
                        if (dr == DialogResult.Yes)
                        {
                            m_saveImpl.SavedDocumentId = documentId;
                            m_saveImpl.bDocumentExists = true;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    else
                    {
                        m_saveImpl.bDocumentExists = false;
                    }

                    // connection url is already locked and has the API
                    if (!m_saveImpl.uploadAction(true, lp,
                        fileNameWithoutPath,
                        txtDesc.Text,
                        DestinationLibraryFolder,
                        lp.connection,
                        ref returnValue))
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    // Clears the overwrite flag so a later upload through the same m_saveImpl does
                    // not reuse it.
                    m_saveImpl.bDocumentExists = false;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Opens the folder picker matching the current provider type, seeded with the roots loaded
        /// on provider selection.
        /// </summary>
        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            SelectFolderForm sf = null;
            if (Provider == "PBCS")
            {
                // DocumentFolder is set only on the PBCS path of the connection handler, so this
                // branch relies on a PBCS provider having been selected first.
                sf = new SelectFolderForm(ObjectRootLevel, DocumentFolder, ServerPort, PBCSEndpointObjects, AppName, DocumentFolder.id, Provider);
            }
            else
            {
                sf = new SelectFolderForm(artifactRootLevel, myLibraryArtifactFolder, DefaultLibraryFolder, ConnectionUrl );
            }
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // The three values change together so the shown path, upload destination and
                // duplicate-check folder stay in step.
                if (sf.DisplayFolderPath != string.Empty)
                {
                    txtDefaultLocation.Text = sf.DisplayFolderPath;
                    DestinationLibraryFolder = sf.SystemFolderPath;
                    ParentFolderId = sf.ParentFolderId;
                }
            }
        }

        /// <summary>
        /// Each new selection re-authenticates and reloads the root folder, replacing any folder
        /// chosen earlier through Browse.
        /// </summary>
        private void CboConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveToCloudImpl.LogMessage("Begin:  CboConnections_SelectedIndexChanged", TraceLevel.Verbose);

            try
            {
                // Index 0 is the prompt entry, and -1 means nothing is selected.
                if (this.cboConnections.SelectedIndex <= 0)
                {
                    this.btnBrowse.Enabled = false;
                    this.btnUpload.Enabled = false;
                    return;
                }
                
                // we already used Combo item when we created the form
                LibraryProvider lp = (LibraryProvider)((ComboItem)this.cboConnections.SelectedItem).getProvider();
                if (lp == null)
                {
                    MessageBoxCultured.Show(Strings.STR_ERR_INVALID_LIBRARY_PROVIDER, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SaveToCloudImpl.LogMessage("Invalid library provider", TraceLevel.Error);
                    return;
                }

                // Buttons are disabled while loading; any return or exception before the end
                // leaves them disabled.
                Cursor.Current = Cursors.WaitCursor;
                this.btnBrowse.Enabled = false;
                this.btnUpload.Enabled = false;

                // On failed authentication only a log entry is written; the buttons remain
                // disabled.
                if (!SaveToCloudImpl.AuthenticateThruSmartView(lp.connection))
                {
                    SaveToCloudImpl.LogMessage("Error:  Unable to authenticate user.", TraceLevel.Error);
                    return;
                }

                Provider = lp.provider;
                Uri uri = new Uri(lp.connection);
                // Now use the original url - it is used further in the upload
                String origUrl = string.Empty;
                // When a vanity mapping is found, the original URL replaces the connection for all
                // further requests.
                if (SaveToCloudImpl.getOriginalUrlFromVanity(lp.connection, ref origUrl))
                {
                    uri = new Uri(origUrl);
                }

                string serverUrl = uri.GetLeftPart(UriPartial.Authority);

                if (lp.provider == "PBCS")
                {
                    // endpointObjects is a format string taking the application as {0} and a
                    // folder id as {1}; an empty id requests the root.
                    PBCS.PbcsRoot objectRootFolders = SaveToCloudImpl.getLibraryFoldersPBCS(serverUrl + String.Format(lp.endpointObjects, lp.app,string.Empty), "", "");

                    // get my library object folder
                    PBCS.Item myLibraryObjectFolder = objectRootFolders.items[0]; // hardcode, because we already requested the root folder of the PBCS , there is no oower-level folders

                    DocumentFolder = objectRootFolders.items[0];   // hardcode, because we already requested the root folder of the PBCS , there is no oower-level folders

                    DefaultLibraryFolder = Strings.STR_DOCUMENTS;   // always documents for folder content
                    SystemPath = myLibraryObjectFolder.path;
                    ObjectRootLevel = objectRootFolders;
                    AppName = lp.app;
                    ServerPort = serverUrl;
                    PBCSEndpointObjects = lp.endpointObjects;
                    this.txtDefaultLocation.Text = DefaultLibraryFolder;
                    // For PBCS the destination is a folder id rather than a path.
                    this.DestinationLibraryFolder = myLibraryObjectFolder.id;       // we change the parameter to PBCS ID not the system path + name
                    ParentFolderId = myLibraryObjectFolder.id;  // keep it the same. Only needed for SaveAsBIP anyway
                }
                else
                {
                    string API_endpoint = serverUrl + lp.endpointArtifacts + "/artifacts";
                    // The fields query limits the returned properties to those used for folder
                    // navigation and path building.
                    artifactRootLevel = SaveToCloudImpl.getLibraryFolders(API_endpoint, String.Empty, "fields=name,type,artifactId,pathName,mimeType,folderType,systemPath");
                    myLibraryArtifactFolder = new Item();
                    // need to get MyLibrary folder which is actually under a Library folder under root

                    SaveToCloudImpl.getMyLibraryPaths(artifactRootLevel, ref myLibraryArtifactFolder);

                    // E.g. systemPath "/Library" and name "Mine" give "/Library/Mine" as the
                    // upload destination, shown as STR_DOCUMENTS + "/Mine".
                    string myLibraryFolder = myLibraryArtifactFolder.systemPath + "/" + myLibraryArtifactFolder.name;
                    string display = Strings.STR_DOCUMENTS + "/" + myLibraryArtifactFolder.name;

                    DefaultLibraryFolder = display;
                    // Stores the artifacts base URL that BtnBrowse_Click passes to
                    // SelectFolderForm.
                    ConnectionUrl = serverUrl + lp.endpointArtifacts;
                    this.txtDefaultLocation.Text = DefaultLibraryFolder;
                    this.DestinationLibraryFolder = myLibraryFolder;
                    ParentFolderId = myLibraryArtifactFolder.artifactId;
                }

                // Reached only when every step succeeded, so the buttons are enabled only for a
                // fully loaded provider.
                Cursor.Current = Cursors.Default;
                this.btnBrowse.Enabled = true;
                this.btnUpload.Enabled = true;
            }
            catch (Exception ex)
            {
                // The cursor is restored, but Browse and Upload stay disabled until another
                // selection succeeds.
                Cursor.Current = Cursors.Default;
                SaveToCloudImpl.LogMessage("Exception getting library provider root folder", TraceLevel.Error);
                SaveToCloudImpl.LogException(ex);
                SaveToCloudImpl.LogMessage(ex.StackTrace, TraceLevel.Verbose);
            }
            SaveToCloudImpl.LogMessage("End:  CboConnections_SelectedIndexChanged", TraceLevel.Verbose);

        }
        /// <summary>
        /// Lists the children of parentId on the provider and compares names with a case-sensitive
        /// exact match. Any exception is logged and yields false, so the upload then proceeds as a
        /// new document.
        /// </summary>
        private bool doesDocumentExist(LibraryProvider libProv, string documentName, string parentId, ref string id)
        {
            bool ret = false;
            // Now use the original url - it is used further in the upload
            Uri uri = new Uri(libProv.connection);
            String origUrl = string.Empty;
            if (SaveToCloudImpl.getOriginalUrlFromVanity(libProv.connection, ref origUrl))
            {
                uri = new Uri(origUrl);
            }
            string serverUrl = uri.GetLeftPart(UriPartial.Authority);
            try
            {
                if (libProv.provider == "PBCS")
                {
                    // Here parentId also fills the {1} slot of the endpoint format, so the listing
                    // is of that folder rather than the root.
                    PBCS.PbcsRoot objectRootFolders = SaveToCloudImpl.getLibraryFoldersPBCS(serverUrl + String.Format(libProv.endpointObjects, libProv.app, parentId), parentId, libProv.provider);
                    // A listing without items counts as not found.
                    if (objectRootFolders.items != null)
                    {
                        foreach (PBCS.Item item in objectRootFolders.items)
                        {
                            if (documentName == item.name)
                            {
                                ret = true;
                                id = item.id;   // return the FILE ID, not doccument id
                                break;
                            }
                        }
                    }
                }
                else
                {
                    string API_endpoint = serverUrl + libProv.endpointArtifacts + "/artifacts";
                    // The same field list as in the connection handler, but requested for the
                    // children of parentId.
                    ArtifactsRoot artifactRootLevel = SaveToCloudImpl.getLibraryFolders(API_endpoint, parentId, "fields=name,type,artifactId,pathName,mimeType,folderType,systemPath");

                    foreach (Item item in artifactRootLevel.items)
                    {
                        if (documentName == item.name)
                        {
                            ret = true;
                            id = item.artifactId;   // return the FILE ID, not doccument id
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                SaveToCloudImpl.LogMessage("Exception checking if document exists", TraceLevel.Error);
                SaveToCloudImpl.LogException(ex);
                SaveToCloudImpl.LogMessage(ex.StackTrace, TraceLevel.Verbose);
            }
            return ret;
        }
    }

    /// <summary>
    /// Pairs display text, returned by ToString for the combo box, with an arbitrary payload
    /// returned by getProvider.
    /// </summary>
    public class ComboItem
    {

        protected string m_Name;
        protected object m_Value;

        public ComboItem(string name, object in_value)
        {
            m_Name = name;
            m_Value = in_value;
        }

        public override string ToString()
        {
            return m_Name;
        }

        public object getProvider()
        {
            return m_Value;
        }
    }
}
