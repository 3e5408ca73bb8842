/*
 * Shows a modal folder picker that fills a tree with remote folders and, when DialogResult is OK,
 * reports the user's choice through DisplayFolderPath, SystemFolderPath and ParentFolderId. The
 * constructor stores connection data, then the Load handler builds the tree by one of two branches
 * chosen by Provider. When Provider is "PBCS" it walks the planning object endpoint from
 * ObjectFolder; otherwise it walks the artifacts endpoint under connectionUrl. Both branches
 * recurse with one synchronous service call per folder and keep each folder item in its node's
 * Tag. The OK handler casts the selected Tag to the same branch's item type, so Provider must stay
 * the same between Load and OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PritaLor.Resources;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    public class SelectFolderForm : Form
    {
        private ArtifactsRoot artifactRootLevel;
        /// <summary>
        /// Set only by the four-argument constructor; the artifact branch of Load adds a My Library
        /// subtree only when this is non-null.
        /// </summary>
        private Item myLibraryArtifactFolder;        
        private PBCS.PbcsRoot objectRootLevel;
        private PBCS.Item objectFolder;
        /// <summary>
        /// Reported as the display path when the selected item has no path; the planning
        /// constructor sets it to the documents string.
        /// </summary>
        private string defaultFolder = string.Empty;
        /// <summary>
        /// Base URL to which "/artifacts" is appended for every artifact request; the parameterless
        /// and planning constructors leave it empty.
        /// </summary>
        private string connectionUrl = string.Empty;
        private string displayFolderPath = string.Empty;
        private string systemFolderPath = string.Empty;
        /// <summary>
        /// Output of OK, but the planning constructor also presets it from its parentId argument.
        /// </summary>
        private string parentFolderId = string.Empty;
       
        private string appName = string.Empty;
        private string serverPort = string.Empty;
        /// <summary>
        /// Composite format string: {0} receives the application name and {1} the parent folder id,
        /// and the result is appended to ServerPort to form each listing URL.
        /// </summary>
        private string pbcsEndpointObjects = string.Empty;
        /// <summary>
        /// Compared exactly and case-sensitively with "PBCS" in Load and OK; any other value,
        /// including empty, selects the artifact branch.
        /// </summary>
        private string provider = String.Empty;

        public string DisplayFolderPath
        {
            get
            {
                return displayFolderPath;
            }

            set
            {
                displayFolderPath = value;
            }
        }

        public string SystemFolderPath
        {
            get
            {
                return systemFolderPath;
            }

            set
            {
                systemFolderPath = value;
            }
        }

        public PBCS.PbcsRoot ObjectRootLevel
        {
            get
            {
                return objectRootLevel;
            }

            set
            {
                objectRootLevel = value;
            }
        }

        public PBCS.Item ObjectFolder
        {
            get
            {
                return objectFolder;
            }

            set
            {
                objectFolder = value;
            }
        }

        public string ParentFolderId
        {
            get
            {
                return parentFolderId;
            }

            set
            {
                parentFolderId = value;
            }
        }

        public string AppName
        {
            get
            {
                return appName;
            }

            set
            {
                appName = value;
            }
        }

        public string ServerPort
        {
            get
            {
                return serverPort;
            }

            set
            {
                serverPort = value;
            }
        }

        public string PBCSEndpointObjects
        {
            get
            {
                return pbcsEndpointObjects;
            }

            set
            {
                pbcsEndpointObjects = value;
            }
        }

        public string Provider
        {
            get
            {
                return provider;
            }

            set
            {
                provider = value;
            }
        }

        public SelectFolderForm()
        {
            InitializeComponent();
            initializeUI();
        }
        public SelectFolderForm(string defFolder, string conn)
        {
            InitializeComponent();
            defaultFolder = defFolder;
            connectionUrl = conn;
            initializeUI();
        }

        public SelectFolderForm(ArtifactsRoot rootFolders, Item myLibraryFolder, string defFolder, string conn)
        {
            InitializeComponent();
            defaultFolder = defFolder;
            connectionUrl = conn;
            artifactRootLevel = rootFolders;
            myLibraryArtifactFolder = myLibraryFolder;
            // Applied before initializeUI, which changes only texts and accessibility strings.
            Utils.ApplyDarkTheme(this);

            initializeUI();
        }

        /// <summary>
        /// Planning-service constructor. It leaves connectionUrl empty, and only the planning
        /// branch uses the values set here. The planning root is shown as the documents folder.
        /// </summary>
        public SelectFolderForm(PBCS.PbcsRoot root, PBCS.Item item, string serverPort, string endpoint, 
            string app, string parentId, string provider)
        {
            InitializeComponent();
            // Lets OK report the documents name when the chosen planning folder has an empty path.
            defaultFolder = Strings.STR_DOCUMENTS;
            this.ObjectRootLevel = root;
            this.ServerPort = serverPort;
            this.PBCSEndpointObjects = endpoint;
            this.AppName = app;
            this.ParentFolderId = parentId;
            this.ObjectRootLevel = root;
            this.ObjectFolder = item;
            this.Provider = provider;
            Utils.ApplyDarkTheme(this);

            initializeUI();
        }

        /// <summary>
        /// Replaces the designer's literal captions with localized strings and copies each into the
        /// accessible name and description. It must run after InitializeComponent, because the
        /// buttons exist only from then on.
        /// </summary>
        private void initializeUI()
        {
            this.Text = Strings.STR_SELECT_FOLDER;
            this.AccessibleDescription = Strings.STR_SELECT_FOLDER;
            this.AccessibleName = Strings.STR_SELECT_FOLDER;
            btnOk.Text = Strings.STR_OK;
            btnOk.AccessibleDescription = Strings.STR_OK;
            btnOk.AccessibleName = Strings.STR_OK;
            btnCancel.Text = Strings.STR_CANCEL;
            btnCancel.AccessibleDescription = Strings.STR_CANCEL;
            btnCancel.AccessibleName = Strings.STR_CANCEL;            
        }

        private void SelectFolderForm_Load(object sender, EventArgs e)
        {
            // The tree is filled by blocking network calls on the UI thread; the reset below sits
            // after the catch, so the cursor is restored even when loading fails.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                tvFolders.Nodes.Clear();
                // The root node is added before any service call, so the tree holds at least this
                // node even if populating throws.
                TreeNode libsnode = new TreeNode(Strings.STR_DOCUMENTS);
                tvFolders.Nodes.Add(libsnode);

                if (this.Provider == "PBCS")
                {
                    // In planning mode the root itself carries objectFolder, so choosing the root
                    // returns that folder; if objectFolder is null the root stays untagged and OK
                    // shows the folder-info error.
                    if (objectFolder != null)
                    {
                        libsnode.Tag = objectFolder;
                        populateTreeViewRecursivePbcs(libsnode, AppName, objectFolder.id);
                        tvFolders.ExpandAll();
                    }
                }
                else
                {
                    TreeNode myLibraryNode = new TreeNode();
                    if (myLibraryArtifactFolder != null)
                    {
                        myLibraryNode.Text = myLibraryArtifactFolder.name;
                        // Overwriting pathName makes OK take its non-empty branch and report
                        // "<documents>/<name>" for this folder.
                        myLibraryArtifactFolder.pathName = Strings.STR_DOCUMENTS;
                        myLibraryNode.Tag = myLibraryArtifactFolder;
                        libsnode.Nodes.Add(myLibraryNode);
                        // Default myLibraryOnly is true, so every folder below My Library is kept
                        // whatever its folderType.
                        populateTreeViewRecursive(myLibraryNode);
                    }

                    // The root is untagged here, so the request uses an empty artifact id and
                    // lists the top level; false keeps only NON_SYSTEM folders, which appear after
                    // the My Library node.
                    populateTreeViewRecursive(libsnode, false);
                    tvFolders.ExpandAll();
                }

                // Preselecting the root lets OK succeed without a click in planning mode; in the
                // artifact branch the root has no Tag, so OK on it reports an error.
                if (tvFolders.Nodes.Count > 0)
                    tvFolders.SelectedNode = tvFolders.Nodes[0];
            }
            catch (Exception ex)
            {
                // Failures are only logged; the dialog still opens with whatever part of the tree
                // was built before the exception.
                SaveToCloudImpl.LogMessage("Exception:  Failed to load form and populate tree:  SelectFolderForm_Load", Oracle.SmartView.Interop.SVRC.TraceLevel.Error);
                SaveToCloudImpl.LogException(ex);
                SaveToCloudImpl.LogMessage(ex.StackTrace, Oracle.SmartView.Interop.SVRC.TraceLevel.Verbose);
            }

            Cursor.Current = Cursors.Default;
            return;
        }

        /// <summary>
        /// Lists the top-level artifacts and sets rootFolder to the last item with the matching
        /// name. If none matches and createIfNotThere is true, it POSTs a folder named
        /// defaultFolder and deserializes the response into rootFolder. It returns the listing, not
        /// the created folder: null when the service returns null, otherwise the listing, or an
        /// empty ArtifactsRoot if the request threw.
        /// </summary>
        private ArtifactsRoot getLibraryFolder(bool createIfNotThere, ref Item rootFolder)
        {
            bool docFolderExists = false;
            ArtifactsRoot artLevelRoot = new ArtifactsRoot();
            try
            {     
                // The fields filter limits which properties the service returns for each item.
                string libraryFilters = "fields=" + "name," + "type," + "artifactId," + "pathName," + "mimeType," + "folderType";
                artLevelRoot = SaveToCloudImpl.getLibraryFolders(connectionUrl + "/artifacts", string.Empty, libraryFilters);
                if (artLevelRoot == null)
                    return null;

                if (artLevelRoot.items != null && artLevelRoot.items.Count > 0)
                {
                    foreach (Item item in artLevelRoot.items)
                    {
                        if (item.name == "Smart View Documents")
                        {
                            rootFolder = item;
                            docFolderExists = true;
                        }
                    }
                }

                if (docFolderExists == false)
                {
                    if (createIfNotThere == true)
                    {
                        string contentType = string.Empty;
                        byte[] responseData = null;

                        LibraryFolder folderToCreate = new LibraryFolder();
                        folderToCreate.name = this.defaultFolder;
                        folderToCreate.type = "FolderResourceType";
                        folderToCreate.pathName = string.Empty;
                        string postData = Newtonsoft.Json.JsonConvert.SerializeObject (folderToCreate);

                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
                        string content = "application/json";

                        SaveToCloudImpl.createFolder(connectionUrl + "/artifacts",
                           string.Empty,
                           bytes,
                           "POST",
                           content,
                           out contentType,
                           out responseData);

                        // The response body is decoded as UTF-8 JSON into a single Item.
                        string charSet = System.Text.Encoding.UTF8.GetString(responseData, 0, responseData.Length);
                        rootFolder = Newtonsoft.Json.JsonConvert.DeserializeObject<Item>(charSet);
                    }
                    else
                        rootFolder = null;
                }
            }
            catch(Exception ex)
            {
                SaveToCloudImpl.LogMessage("Exception:  Failed to get default document folder and structure:  getLibraryFolder", Oracle.SmartView.Interop.SVRC.TraceLevel.Error);
                SaveToCloudImpl.LogException(ex);
                SaveToCloudImpl.LogMessage(ex.StackTrace, Oracle.SmartView.Interop.SVRC.TraceLevel.Verbose);
                rootFolder = null;
            }

            return artLevelRoot;
        }

        /// <summary>
        /// Same top-level listing; sets myLibraryRoot to the last item whose folderType is
        /// USER_MY_LIBRARY. When none matches the ref argument keeps its incoming value; it is set
        /// to null only when an exception is caught.
        /// </summary>
        private ArtifactsRoot getLibraryFolderMyLibrary(ref Item myLibraryRoot)
        {
            ArtifactsRoot artLevelRoot = new ArtifactsRoot();
            try
            {
                string libraryFilters = "fields=" + "name," + "type," + "artifactId," + "pathName," + "mimeType," + "folderType,"
                    + "systemPath," + "name";
                artLevelRoot = SaveToCloudImpl.getLibraryFolders(connectionUrl + "/artifacts", string.Empty, libraryFilters);
                if (artLevelRoot == null)
                    return null;

                if (artLevelRoot.items != null && artLevelRoot.items.Count > 0)
                {
                    foreach (Item item in artLevelRoot.items)
                    {
                        if (item.folderType == "USER_MY_LIBRARY")
                            myLibraryRoot = item;
                    }
                }
            }
            catch (Exception ex)
            {
                SaveToCloudImpl.LogMessage("Exception:  Failed to get My Library root", Oracle.SmartView.Interop.SVRC.TraceLevel.Error);
                SaveToCloudImpl.LogException(ex);
                SaveToCloudImpl.LogMessage(ex.StackTrace, Oracle.SmartView.Interop.SVRC.TraceLevel.Verbose);
                myLibraryRoot = null;
            }

            return artLevelRoot;
        }

        /// <summary>
        /// Fetches the children of the node's artifact (an untagged node yields the top level),
        /// adds folder items as child nodes and recurses depth-first with no depth limit. With
        /// myLibraryOnly true every FolderResourceType item is kept; with false only NON_SYSTEM
        /// folders are kept and their pathName is rewritten. Non-folder items are skipped.
        /// </summary>
        private void populateTreeViewRecursive(TreeNode node, bool myLibraryOnly = true)
        {
            string nodeArtifactId = string.Empty;

            if (node == null)
                return;

            if (node != null && node.Tag != null)
            {
                Item itemTag = (Item)node.Tag;
                nodeArtifactId = itemTag.artifactId;
            }

            string libraryFilters = "fields=" + "name," + "artifactId," + "href," + "type,"
                    + "mimeType," + "pathName," + "folderType,"
                    + "systemPath";

            // There is no catch here: an exception climbs to Load's catch and stops the whole
            // population, while a null result just ends this branch.
            ArtifactsRoot artLevelRoot = SaveToCloudImpl.getLibraryFolders(connectionUrl + "/artifacts", nodeArtifactId, libraryFilters);
            if (artLevelRoot == null || artLevelRoot.items == null)
                return;

            foreach(Item item in artLevelRoot.items)
            {
                if (item.type == "FolderResourceType" && myLibraryOnly == true)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = item.name;
                    tn.Tag = item;
                    // The subtree is built before the node is attached, so each branch is complete
                    // when added.
                    populateTreeViewRecursive(tn, true);
                    node.Nodes.Add(tn);
                }
                else if (item.type == "FolderResourceType" && item.folderType == "NON_SYSTEM")
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = item.name;
                    // With D the documents string, a pathName of "Library/Reports" becomes
                    // "D/Reports".
                    item.pathName = replacePathName(item.pathName, Strings.STR_DOCUMENTS);
                    tn.Tag = item;
                    populateTreeViewRecursive(tn, false);
                    node.Nodes.Add(tn);
                }
            }
        }

        /// <summary>
        /// Planning counterpart of populateTreeViewRecursive. The URL comes from the parentId
        /// argument, not from the Tag, and only items whose objectType is "Folder" are added,
        /// labelled by displayName. Each folder's id becomes the parentId of the next level.
        /// </summary>
        private void populateTreeViewRecursivePbcs(TreeNode node, string app, string parentId)
        {
            string nodeArtifactId = string.Empty;

            if (node == null)
                return;

            if (node != null && node.Tag != null)
            {
                PBCS.Item itemTag = (PBCS.Item)node.Tag;
                nodeArtifactId = itemTag.id;
            }

            PBCS.PbcsRoot artLevelRoot = SaveToCloudImpl.getLibraryFoldersPBCS(ServerPort +
                           string.Format(this.PBCSEndpointObjects, app, parentId), 
                           string.Empty, string.Empty);
            // A null result ends this branch quietly; exceptions go on to Load's catch.
            if (artLevelRoot == null || artLevelRoot.items == null)
                return;            

            foreach (PBCS.Item item in artLevelRoot.items)
            {
                if (item.objectType == "Folder")
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = item.displayName;
                    tn.Tag = item;
                    populateTreeViewRecursivePbcs(tn, app, item.id);
                    node.Nodes.Add(tn);
                }
            }
        }

        /// <summary>
        /// Replaces the first path segment, the text before the first '/', with virtualFolder. For
        /// "Library/Reports/Q1", ix is 7 and the result is "D/Reports/Q1". With no slash, or with a
        /// slash at index 0 such as "/Reports", the result is virtualFolder alone. A null pathName
        /// throws.
        /// </summary>
        private string replacePathName (string pathName, string virtualFolder)
        {
            string systemPath = string.Empty;
            string displayPath = string.Empty;

            int ix = pathName.IndexOf('/');
            if (ix > 0)
            {
                displayPath = pathName.Substring(ix, pathName.Length - ix);
                systemPath = virtualFolder + displayPath;
            }
            else
                systemPath = virtualFolder;
            return systemPath;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // With nothing selected the user is warned and the dialog stays open.
            if (tvFolders.SelectedNode == null)
            {
                CommonUtils.MessageBoxCultured.Show(Strings.STR_FOLDER_REQUIRED, Strings.STR_CAPTION, MessageBoxButtons.OK,
                     MessageBoxIcon.Warning);
                return;
            }

            if (this.Provider == "PBCS")
            {
                // A direct cast of a null Tag yields null, which leads to the error branch below.
                PBCS.Item itemTemp = (PBCS.Item)tvFolders.SelectedNode.Tag;
                string displayPath = string.Empty;
                if (itemTemp != null)
                {
                    // An empty path marks the top planning folder: the display path becomes
                    // defaultFolder, and the system path keeps the empty or null path.
                    if (itemTemp.path == null || itemTemp.path == string.Empty)
                    {
                        this.DisplayFolderPath = defaultFolder;
                        this.SystemFolderPath = itemTemp.path;
                        this.ParentFolderId = itemTemp.id;
                    }
                    else
                    {
                        // Drops the first character, then replaces the first segment: "/App/Sales"
                        // becomes "App/Sales", then "D/Sales". In this branch SystemFolderPath
                        // holds the item id, not a path.
                        displayPath = itemTemp.displayPath.Substring(1);
                        this.DisplayFolderPath = replacePathName(displayPath, Strings.STR_DOCUMENTS);
                        this.SystemFolderPath = itemTemp.id;
                        this.ParentFolderId = itemTemp.id;
                    }
                    // Setting DialogResult and closing returns control to the ShowDialog caller,
                    // which reads the three output properties.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    SaveToCloudImpl.LogMessage("Error:  artifact item on this treenode is null.", Oracle.SmartView.Interop.SVRC.TraceLevel.Error);
                    CommonUtils.MessageBoxCultured.Show(Strings.STR_ERROR_GETTING_FOLDER_INFO_FROM_TREE, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                Item itemTemp = (Item)tvFolders.SelectedNode.Tag;
                if (itemTemp != null)
                {
                    // The My Library node has a non-empty pathName, so it never takes this branch;
                    // items with an empty pathName report defaultFolder and their systemPath.
                    if (itemTemp.pathName == null || itemTemp.pathName == string.Empty)
                    {
                        this.DisplayFolderPath = defaultFolder;
                        this.SystemFolderPath = itemTemp.systemPath;
                        this.ParentFolderId = itemTemp.artifactId;
                    }
                    else
                    {
                        // Appends the folder name: pathName "D/Reports" with name "Q1" gives
                        // "D/Reports/Q1", and systemPath is extended the same way.
                        DisplayFolderPath = itemTemp.pathName + "/" + itemTemp.name;
                        SystemFolderPath = itemTemp.systemPath + "/" + itemTemp.name;
                        this.ParentFolderId = itemTemp.artifactId;
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    SaveToCloudImpl.LogMessage("Error:  artifact item on this treenode is null.", Oracle.SmartView.Interop.SVRC.TraceLevel.Error);
                    CommonUtils.MessageBoxCultured.Show(Strings.STR_ERROR_GETTING_FOLDER_INFO_FROM_TREE, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so pressing Esc ends here too.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView tvFolders;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container; the base call disposes the form and its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvFolders = new TreeView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // tvFolders
            // 
            this.tvFolders.Anchor = AnchorStyles.Top 
                | AnchorStyles.Bottom 
                | AnchorStyles.Left 
                | AnchorStyles.Right;
            this.tvFolders.Location = new Point(12, 12);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.Size = new Size(428, 219);
            this.tvFolders.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom 
                | AnchorStyles.Right;
            this.btnOk.Location = new Point(262, 237);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom 
                | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(353, 237);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // SelectFolderForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(452, 268);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tvFolders);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(468, 307);
            this.Name = "SelectFolderForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Folder";
            this.Load += new EventHandler(this.SelectFolderForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
