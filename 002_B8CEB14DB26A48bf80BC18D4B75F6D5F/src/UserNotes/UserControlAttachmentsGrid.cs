using PritaLor.Resources;
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PritaLor.Properties;

namespace UserNotes
{
    // UserControlAttachmentsGrid - usercontrol class for displaying an object's attachments
    public partial class UserControlAttachmentsGrid : UserControl
    {
		private AttachmentsHelper _helper;
		/// <summary>
		/// Flag values passed straight to AssocQueryString; Init_ByExeName and Open_ByExeName
		/// deliberately share 0x2.
		/// </summary>
		public enum AssocF
		{
			Init_NoRemapCLSID = 0x1,
			Init_ByExeName = 0x2,
			Open_ByExeName = 0x2,
			Init_DefaultToStar = 0x4,
			Init_DefaultToFolder = 0x8,
			NoUserSettings = 0x10,
			NoTruncate = 0x20,
			Verify = 0x40,
			RemapRunDll = 0x80,
			NoFixUps = 0x100,
			IgnoreBaseClass = 0x200
		}

		/// <summary>
		/// Passed by value to Shlwapi, so the order must match the native enum; numbering starts at
		/// 1, making Executable 2.
		/// </summary>
		public enum AssocStr
		{
			Command = 1,
			Executable,
			FriendlyDocName,
			FriendlyAppName,
			NoOpen,
			ShellNewValue,
			DDECommand,
			DDEIfExec,
			DDEApplication,
			DDETopic
		}

		[DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
		public static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, ref uint pcchOut);

		/// <summary>
		/// While true, CellValueChanged ignores edits; set by clearGrid and reset by setGrid.
		/// </summary>
		internal bool _clearingGrid;

		/// <summary>
		/// InitializeComponent must run first: the theme and the column lookups below need the
		/// created controls.
		/// </summary>
		public UserControlAttachmentsGrid()
        {
            InitializeComponent();
            B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.Utils.ApplyDarkTheme(this);

            // Grid has the focus color issue in dark theme.
            this.gridAttachments.ForeColor = SystemColors.ControlText;

			// Columns are looked up by the Name set in the designer; renaming a column breaks
			// these lookups.
			setUiStrings();
            this._clearingGrid = false;
        }

        /// <summary>
        /// Must be called before setGrid or any grid event, since they all use _helper.
        /// </summary>
        public void setHelper(AttachmentsHelper helper)
        {
            this._helper = helper;
        }
		public void clearGrid()
		{
			// Set before Rows.Clear so value changes raised during clearing are not taken as user
			// edits.
			this._clearingGrid = true;
			this.gridAttachments.Rows.Clear();
		}

		// Set data grid column names
		private void setUiStrings()
        {
            gridAttachments.AccessibleName = Strings.STR_ATTACHMENTS;
            gridAttachments.AccessibleDescription = Strings.STR_ATTACHMENTS;

            // Connect the column names in code, as the resources can't be 
            // accessed in the properties window.
            gridAttachments.Columns["colDescription"].HeaderText = Strings.STR_DESCRIPTION;
            gridAttachments.Columns["colReference"].HeaderText = Strings.STR_REFERENCE;
            gridAttachments.Columns["colUser"].HeaderText = Strings.STR_USER;
            gridAttachments.Columns["colTimeStamp"].HeaderText = Strings.STR_DATE_ENTERED;

            gridAttachments.Columns["colImageLink"].ToolTipText = Strings.STR_CLICK_TO_LAUNCH;
            gridAttachments.Columns["colDescription"].ToolTipText = Strings.STR_DESCRIPTION;
            gridAttachments.Columns["colReference"].ToolTipText = Strings.STR_REFERENCE;
            gridAttachments.Columns["colUser"].ToolTipText = Strings.STR_USER;
            gridAttachments.Columns["colTimeStamp"].ToolTipText = Strings.STR_DATE_ENTERED;
        }

		/// <summary>
		/// Fills the grid from parallel lists indexed alike. Deleted, Added and Type are read at
		/// every index without a length check, so they must be at least as long as Ids. Any deleted
		/// or added entry marks the set as changed.
		/// </summary>
		public void setGrid(Attachments attachs)
		{
			int rowNum;
			this._clearingGrid = false;
				
			if (attachs.Ids != null && attachs.Ids.Count > 0)
			{
				rowNum = 0;

				for (int i = 0; i < attachs.Ids.Count; i++)
				{
					// A deleted entry gets no row, so the grid row number can fall behind i.
					if (attachs.Deleted[i])
					{
                        this._helper.ItemAddedToCell = true;
					}
					else
					{
						if (attachs.Added[i])
						{
                            this._helper.ItemAddedToCell = true;
						}

						rowNum = this.gridAttachments.Rows.Add();
						// Every row starts with the column tooltip; file rows overwrite it below.
						this.gridAttachments.Rows[rowNum].Cells["colImageLink"].ToolTipText = this.gridAttachments.Columns["colImageLink"].ToolTipText.ToString();
						// The type kept in the Tag is what the click, key and selection handlers
						// test against "file".
						this.gridAttachments.Rows[rowNum].Cells["colImageLink"].Tag = attachs.Type[i];

						if (attachs.Type[i] == "file")
						{
							this.gridAttachments.Rows[rowNum].Cells["colDescription"].ReadOnly = true;
							this.gridAttachments.Rows[rowNum].Cells["colReference"].ReadOnly = true;
							this.gridAttachments.Rows[rowNum].Cells["colImageLink"].Value = Resources.FRCS_IMG_ATTACH_16;
                            if (_helper._supportsDownload == false)
                            {
                                this.gridAttachments.Rows[rowNum].Cells["colImageLink"].ToolTipText = Strings.STR_DOWNLOAD_ATTACH_NOT_SUPPORTED_TOOLTIP;
                            }
                            else
                            {
                                this.gridAttachments.Rows[rowNum].Cells["colImageLink"].ToolTipText = Strings.STR_CLICK_TO_DOWNLOAD_ATTACHMENT;
                            }
                            
						}

						if (attachs.Desc != null && attachs.Desc.Count > i)
						{
							this.gridAttachments.Rows[rowNum].Cells["colDescription"].Value = attachs.Desc[i];
						}

						if (attachs.References != null && attachs.References.Count > i)
						{
							// References are kept escaped; the grid shows and launches the
							// unescaped text, e.g. "a%20b" becomes "a b".
							this.gridAttachments.Rows[rowNum].Cells["colReference"].Value = Uri.UnescapeDataString(attachs.References[i]);
						}

						if (attachs.Users != null && attachs.Users.Count > i)
						{
							this.gridAttachments.Rows[rowNum].Cells["colUser"].Value = attachs.Users[i];
						}

						if (attachs.Timestamps != null && attachs.Timestamps.Count > i)
						{
							this.gridAttachments.Rows[rowNum].Cells["colTimeStamp"].Value = attachs.Timestamps[i];
						}

						if (attachs.Ids != null && attachs.Ids.Count > i)
						{
							this.gridAttachments.Rows[rowNum].Cells["colId"].Value = attachs.Ids[i];
						}
					}
				}

				// Clear first so only the first row ends up selected.
				this.gridAttachments.ClearSelection();
				if (this.gridAttachments.Rows.Count > 0 && !this.gridAttachments.Rows[0].IsNewRow)
				{
					this.gridAttachments.Rows[0].Selected = true;
					this.gridAttachments.Rows[0].Cells["colDescription"].Selected = true;
				}

				// With no pending changes only Add is enabled; with changes Add is disabled and
				// Save and apply-to-all are enabled. Apply-to-all always starts unchecked.
				if (!_helper.ItemAddedToCell)
				{
					this._helper.formAttachments.btnAdd.Enabled = true;
					this._helper.formAttachments.btnSave.Enabled = false;
					this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = false;
					this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
				}
				else
				{
					this._helper.formAttachments.btnAdd.Enabled = false;
					this._helper.formAttachments.btnSave.Enabled = true;
					this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = true;
					this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
				}
			}
			else
			{
				// Null or empty Ids leaves the form in the no-changes state.
				this._helper.formAttachments.btnAdd.Enabled = true;
				this._helper.formAttachments.btnSave.Enabled = false;
				this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Enabled = false;
				this._helper.formAttachments.userControlApplyAllCheckbox1.chkApplyToAll.Checked = false;
			}
		}

        private void gridAttachments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the image link column; RowIndex -1 is the header row.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                // Is this a file attachment?
                if ((string)(this.gridAttachments.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag) == "file")
                    {
                    // is Download Attachment enabled?
                    if (this._helper._supportsDownload == false)
                    {
                        CommonUtils.MessageBoxCultured.Show(Strings.STR_ERR_DOWNLOAD_ATTACH_NOT_SUPPORTED, Strings.STR_CAPTION);
                    }
                    else
                    {
                        string id = this.gridAttachments.Rows[e.RowIndex].Cells["colId"].Value.ToString();
                        string reference = this.gridAttachments.Rows[e.RowIndex].Cells["colReference"].Value.ToString();
                        // Download the file
                        _helper.downloadAttachment(id, reference);
                    }
                    }
                else
                    {
                    // This is a URL attachment, launch it
                    launchAttachment(e.RowIndex);
                    }
                }
        }

        // launch the attachment
        private void launchAttachment(int row)
        {
            // FormattedValue is the unescaped text that setGrid put in the cell.
            string destination = this.gridAttachments.Rows[row].Cells["colReference"].FormattedValue.ToString();

            try
            {
                Uri uri = null;

                try
                {
                    // First assume destination is a URL / UNC Path
                    uri = new Uri(destination);
                }
                catch (UriFormatException)
                {
                    // Not a URL / UNC, assume it is a local path and strip any quote characters.
                    if (destination.Substring(0, 1) == "\"")
                        destination = destination.Substring(1, destination.Length - 1);

                    // Strips a trailing quote, e.g. "\"C:\\a b.txt\"" becomes C:\a b.txt.
                    if (destination.Substring(destination.Length - 1, 1) == "\"")
                        destination = destination.Substring(0, destination.Length - 1);

                    // Create URI object from the expected destination
                    uri = new Uri(destination);
                }

                // File URIs include UNC paths; both go through the file association rather than
                // the browser.
                if (uri != null && uri.IsFile)
                {
                    // Verify file exists
                    if (new FileInfo(destination).Exists)
                    {
                        // get and execute the managing app for this filename
                        // in-lieu of ShellExecute, which is blocked in IIS in Windows Server 2003
                        launchWithFileAssoc(destination);
                    }
                    else
                    {
                        // throw error
                        throw new FileNotFoundException();
                        
                    }
                }
                else if (uri != null
                    && (uri.Scheme == Uri.UriSchemeHttp
                        || uri.Scheme == Uri.UriSchemeHttps
                        || uri.Scheme == Uri.UriSchemeFtp))
                {
                    // Launch via browser
                    Process.Start(uri.AbsoluteUri);
                }
                else
                {
                    // Any other scheme is rejected and reported through the message below.
                    throw new InvalidOperationException();
                }
            }
            catch (Exception)
            {
                // Every failure above, including from launchWithFileAssoc, ends in this one
                // generic message; the exception details are discarded.
                CommonUtils.MessageBoxCultured.Show(Strings.STR_UNABLE_TO_LAUNCH_ATTACHMENT, Strings.STR_CAPTION);
            }
        }

        // Determine the app associated with the extension, and execute it
        // in-lieu of ShellExecute, which is blocked in IIS in Windows Server 2003
        private void launchWithFileAssoc(string file)
        {
            // Zero length with a null buffer asks only for the required size.
            uint pcchOut = 0;
            FileInfo fi = new FileInfo(file);
            string fileExt = fi.Extension;

            // Find out how large the buffer must be
            uint ret = AssocQueryString(
                AssocF.Verify,
                AssocStr.Executable,
                fileExt,
                null,
                null,
                ref pcchOut
                );

            // With no output buffer, this size query is expected to return S_FALSE (1) and set
            // pcchOut to the needed length in characters; any other result aborts the launch.
            if (ret != 1) // ERROR: S_FALSE is expected
            {
                throw new InvalidOperationException("Could not determine associated string.");
            }

            // Create a buffer of the correct length, and get the file association
            StringBuilder pszOut = new StringBuilder((int)pcchOut);
            // NoTruncate makes the call fail instead of returning a cut-off path if the buffer is
            // still too small.
            ret = AssocQueryString(
                AssocF.NoTruncate,
                AssocStr.Executable,
                fileExt,
                null,
                pszOut,
                ref pcchOut
                );

            // S_OK (0) is the only result accepted once the buffer is supplied.
            if (ret != 0)  // ERROR: S_OK is expected
            {
                throw new InvalidOperationException("Could not determine associated string.");
            }

            // Get the string of the executable that will be launched by windows with AssocQueryString
            string appForOpeningFileType = pszOut.ToString();

            // Launch the specified file with the found associaation
            Process.Start(new ProcessStartInfo
                {
                    Arguments = '"' + fi.FullName + '"',
                    UseShellExecute = true,
                    WorkingDirectory = '"' + Path.GetDirectoryName(appForOpeningFileType) + '"',
                    FileName = '"' + appForOpeningFileType + '"',
                    Verb = "OPEN"
                });
            
        }

        // Check the selected rows for edits and go enable the save button if found.
        private void gridAttachments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // e.ColumnIndex 
            //  0 - Link icon
            //  1 - Description
            //  2 - Reference
            //  3 - User
            //  4 - Time stamp
            //  5 - Id
            //
            // Only test column index 1 and 2 - data that the user can edit.
            if (e.ColumnIndex > 0)
			{
				// Only a pending edit in the current cell counts as a user change.
				if (this.gridAttachments.IsCurrentCellDirty)
				{
					// check for silent adding of rows by the grid control
					if (this._clearingGrid)
					{
						return;
					}

                    // The edited row's user and timestamp are blanked, since they no longer
                    // describe its contents.
                    this._helper.ItemAddedToCell = true;
					this.gridAttachments.Rows[e.RowIndex].Cells["colUser"].Value = "";
					this.gridAttachments.Rows[e.RowIndex].Cells["colTimeStamp"].Value = "";

					// Assume if the user is editing a grid cell that they want to save
					// the changes so enable the save button.
					this._helper.formAttachments.btnSave.Enabled = true;
				}
			}
        }

        // Check current cell for the link icon and launch the attachment if necessary
        // This allows the use of the Spacebar to initiate file downloads.
        private void gridAttachments_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Guards the use of CurrentCell when the grid has no rows.
            if (this.gridAttachments.RowCount > 0)
            {
                // Spacebar         and        link icon
                if ((e.KeyCode == Keys.Space) && (gridAttachments.CurrentCell.ColumnIndex == 0))
                {
                    // Is this a file attachment?
                    if ((string)this.gridAttachments.CurrentCell.Tag == "file")
                    {
                        // is Download Attachment enabled?
                        if (this._helper._supportsDownload == false)
                        {
                            CommonUtils.MessageBoxCultured.Show(Strings.STR_ERR_DOWNLOAD_ATTACH_NOT_SUPPORTED, Strings.STR_CAPTION);
                        }
                        else
                        {
                            int rownum = this.gridAttachments.CurrentCell.RowIndex;
                            string id = this.gridAttachments.Rows[rownum].Cells["colId"].Value.ToString();
                            string reference = this.gridAttachments.Rows[rownum].Cells["colReference"].Value.ToString();
                            // Download the file
                            _helper.downloadAttachment(id, reference);
                        }
                    }
                    else
                    {
                        // This is a URL attachment, launch it
                        launchAttachment(this.gridAttachments.CurrentCell.RowIndex);
                    }
                }
            }
        }

    /// <summary>
    /// File attachments cannot be viewed or edited, so both buttons are disabled; other rows enable
    /// only View/Edit and leave the Done button as it is.
    /// </summary>
    private void gridAttachments_SelectionChanged(object sender, EventArgs e)
    {
        if (this.gridAttachments.RowCount > 0)
        {
            int rowNum = this.gridAttachments.CurrentCell.RowIndex;
            if ((string)this.gridAttachments.Rows[rowNum].Cells[0].Tag
                            == "file")
            {
                this._helper.formAttachments.btnViewEdit.Enabled = false;
                this._helper.formAttachments.btnViewEditDone.Enabled = false;
            }
            else
            {
                this._helper.formAttachments.btnViewEdit.Enabled = true;
            }
        }
    }
}
}
