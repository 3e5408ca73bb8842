using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Lists the repository files (passed in Tag) that hold items of one type, by stored name and
    /// description, and returns the chosen file.
    /// </summary>
    public class FormImport : Form
    {
        private readonly Type _type;
        private readonly ListView listView_Items = new ListView();

        public FormImport(Type type)
        {
            _type = type;
            Text = Properties.Resources.STR_OPEN;
            listView_Items.Name = "listView_Items";
            listView_Items.View = View.Details;
            listView_Items.FullRowSelect = true;
            listView_Items.MultiSelect = false;
            listView_Items.Height = 200;
            listView_Items.Columns.Add(Properties.Resources.STR_QUERY, 120);
            listView_Items.Columns.Add(Properties.Resources.STR_PROPERTIES, 200);
            FormLayout.Build(this, Properties.Resources.STR_REPOSITORY, listView_Items);
            listView_Items.Width = 340;
            listView_Items.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            Load += FormImport_Load;
        }

        private void FormImport_Load(object sender, EventArgs e)
        {
            foreach (string file in (string[])Tag)
            {
                Repository.SmartQueryDataStorage storage;
                string name;
                if (Repository.SmartQueryDataStorage.FromFile(file, _type, out storage, out name))
                    listView_Items.Items.Add(new ListViewItem(new[] { name, storage.Caption }) { Tag = file });
            }
            if (listView_Items.Items.Count > 0)
                listView_Items.Items[0].Selected = true;
        }

        /// <summary>
        /// File name of the selected item; null when nothing is selected.
        /// </summary>
        public string SelectedStorageItem
        {
            get { return listView_Items.SelectedItems.Count > 0 ? (string)listView_Items.SelectedItems[0].Tag : null; }
        }
    }
}
