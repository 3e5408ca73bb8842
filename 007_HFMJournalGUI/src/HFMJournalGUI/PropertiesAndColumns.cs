/*
 * Data holders for journal property and column settings. Property groups named PropertyAttributes,
 * and CachedJournalProperties keeps a name, a description and a selected value per property. The
 * remaining types carry a dimension–member pair, a column's type and dynamic flag, a column's
 * visibility, and a journal id with a row id. None has logic beyond its constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HFMJournalGUI;
using System.ComponentModel;
using System.Reflection;

namespace HFMJournalGUI
{
    /// <summary>
    /// To store the list of properties.
    /// </summary>
    class Property
    {
        string _name;
        string _displayName;
        List<PropertyAttributes> _attributesList;

        /// <summary>
        /// The attribute list starts empty, so callers can add to AttributesList without a null
        /// check.
        /// </summary>
        public Property()
        {
            _attributesList = new List<PropertyAttributes>();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
        internal List<PropertyAttributes> AttributesList
        {
            get { return _attributesList; }
            set { _attributesList = value; }
        }
    }

    /// <summary>
    /// To store the list of attributes.
    /// </summary>
    class PropertyAttributes
    {
        string _id;
        string _displayName;
        bool _isEnable;

        /// <summary>
        /// Values are fixed at construction, since the properties have getters only.
        /// </summary>
        public PropertyAttributes(string id, string displayName, bool isEnable)
        {
            _id = id;
            _displayName = displayName;
            _isEnable = isEnable;
        }
        public string Id { get => _id; }
        public string DisplayName { get => _displayName; }
        public bool IsEnable { get => _isEnable; }
    }

    /// <summary>
    /// To cache Journal properties as selected by the user
    /// in the previous working session.
    /// </summary>
    class CachedJournalProperties
    {
        string _name;
        string _description;
        List<SelectedJournalProperty> _selectedJournalPropertyList;

        /// <summary>
        /// Name and description start as empty strings rather than null, and the selection list
        /// starts empty.
        /// </summary>
        public CachedJournalProperties()
        {
            _name = string.Empty;
            _description = string.Empty;
            _selectedJournalPropertyList = new List<SelectedJournalProperty>();
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        internal List<SelectedJournalProperty> SelectedJournalPropertyList
        {
            get { return _selectedJournalPropertyList; }
            set { _selectedJournalPropertyList = value; }
        }
    }

    /// <summary>
    /// To store journal properties and the selected ID(Member ID).
    /// </summary>
    class SelectedJournalProperty
    {
        string _propertyName;
        int _selectedId;
        string _selectedName;

        public SelectedJournalProperty(string propertyName, int selectedId, string selectedName)
        {
            _propertyName = propertyName;
            _selectedId = selectedId;
            _selectedName = selectedName;
        }
    }

    /// <summary>
    /// Holds selected dimensions name and pov.
    /// </summary>
    class Dim
    {
        /// <summary>
        /// This Dim lives in HFMJournalGUI and is a different type from EntityDetails.Dim, which
        /// holds id, name and pov. Code that imports both namespaces must qualify the name.
        /// </summary>
        private string _name;
        private string _member;

        public Dim(string name, string member)
        {
            _name = name;
            _member = member;
        }
        public string Name { get => _name; set => _name = value; }
        public string Member { get => _member; set => _member = value; }
    }

    /// <summary>
    /// Type of a column and whether it is added dynamically.
    /// </summary>
    public struct ColumnInfo
    {
        private Type _ColumnType;
        private bool _IsDynamic;

        /// <summary>
        /// isDynamic defaults to false; default(ColumnInfo) has a null ColumnType.
        /// </summary>
        public ColumnInfo(Type columnType, bool isDynamic = false)
        {
            _ColumnType = columnType;
            _IsDynamic = isDynamic;
        }
        public Type ColumnType { get => _ColumnType; set => _ColumnType = value; }
        public bool IsDynamic { get => _IsDynamic; set => _IsDynamic = value; }
    }

    /// <summary>
    /// Id and visibility info. of a column/field.
    /// </summary>
    public class ColumnVisibilityInfo
    {
        private string _id;
        private bool _isVisible;

        /// <summary>
        /// A column is visible unless false is passed.
        /// </summary>
        public ColumnVisibilityInfo(string Id, bool isVisible = true)
        {
            _id = Id;
            _isVisible = isVisible;
        }
        public string Id { get => _id; set => _id = value; }
        public bool IsVisible { get => _isVisible; set => _isVisible = value; }
    }

    /// <summary>
    /// Plain pair of a journal id and a row id, with no checks on either value.
    /// </summary>
    public class IDs
    {
        private int _journalId;
        private int _rowId;

        public IDs(int JournalId, int RowId)
        {
            this._journalId = JournalId;
            this._rowId = RowId;
        }

        public int JournalId { get => _journalId; set => _journalId = value; }
        public int RowId { get => _rowId; set => _rowId = value; }
    }
}
