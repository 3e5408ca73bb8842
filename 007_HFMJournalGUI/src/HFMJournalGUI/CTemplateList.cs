using System.Collections.Generic;

namespace HFMJournalGUI
{
    /// <summary>
    /// Holds one fetched journal template list: its rows, its column ids and the filters used to
    /// fetch it.
    /// </summary>
    class CTemplateList
    {
        private List<TemplateProperties> _PropertyList = new List<TemplateProperties>();
        private List<string> _ColumnList = new List<string>();
        private TemplateFilters _FilterData = new TemplateFilters();

        public List<TemplateProperties> PropertyList { get => _PropertyList; set => _PropertyList = value; }
        public List<string> Columns { get => _ColumnList; set => _ColumnList = value; }
        public TemplateFilters FilterData { get => _FilterData; set => _FilterData = value; }

        /// <summary>
        /// Empties rows and columns; the filters are kept, so a reply that leaves a filter field
        /// empty keeps its earlier value.
        /// </summary>
        public void Clear()
        {
            _ColumnList.Clear();
            _PropertyList.Clear();
        }
    }

    /// <summary>
    /// One journal template as listed by the server.
    /// </summary>
    class TemplateProperties
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public string Group { get; set; }
        public string BalanceType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// blank, standard or recurring.
        /// </summary>
        public string Type { get; set; }
    }

    /// <summary>
    /// Filters of the journal template list.
    /// </summary>
    class TemplateFilters
    {
        public string Entity { get; set; }
        public string Group { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// '|'-separated balance type codes.
        /// </summary>
        public string Balance_types { get; set; }
    }

    /// <summary>
    /// POV and templates picked in the create journal dialog.
    /// </summary>
    class SelectedTemplatesInfo
    {
        public List<KeyValuePair<string, string>> POVsNameValue { get; } = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Template id and label of each selected template.
        /// </summary>
        public List<KeyValuePair<string, string>> TemplatesNameValue { get; } = new List<KeyValuePair<string, string>>();
        public string Type { get; set; }
    }
}
