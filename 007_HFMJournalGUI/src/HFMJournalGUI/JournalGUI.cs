/*
 * Model types for the journal list. CJournalList gathers the journal rows, the column names and
 * the filter set behind one object, and its Clear empties all three in place. Each
 * JournalProperties row carries raw property strings, a StoredJournalProperties object with
 * display values, and an AllowedJournalActions object with one flag per workflow action. Clone
 * gives a shallow copy, so a copy shares those two nested objects with its source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace HFMJournalGUI
{
    class CJournalList
    {
        private System.Collections.Generic.List<JournalProperties> _PropertyList;
        private System.Collections.Generic.List<String> _ColumnList;
        private Filters _FilterData;

        /// <summary>
        /// The new filter set is not cleared here, so its string fields are null until set or until
        /// Clear runs.
        /// </summary>
        public CJournalList()
        {
            _PropertyList = new System.Collections.Generic.List<JournalProperties>();
            _ColumnList = new System.Collections.Generic.List<string>();
            _FilterData = new Filters();
        }
        public System.Collections.Generic.List<JournalProperties> PropertyList
        {
            get { return _PropertyList; }
            set { this._PropertyList = value; }
        }
        public System.Collections.Generic.List<string> Columns
        {
            get { return _ColumnList; }
            set { this._ColumnList = value; }
        }
        public Filters FilterData
        {
            get { return _FilterData; }
            set { this._FilterData = value; }
        }
        /// <summary>
        /// Empties the existing collections and resets the filter fields to empty strings instead
        /// of replacing the objects, so references held elsewhere also see the cleared state.
        /// </summary>
        public void Clear()
        {
            this._ColumnList.Clear();
            this._PropertyList.Clear();
            this._FilterData.Clear();
        }
    }

    /// <summary>
    /// Allowed journal action as per the role of user.
    /// </summary>
    class AllowedJournalActions
    {
        bool delete;
        bool submit;
        bool unsubmit;
        bool approve;
        bool reject;
        bool post;
        bool unpost;

        /// <summary>
        /// Every action starts disallowed, so an action is enabled only when a caller sets its
        /// flag.
        /// </summary>
        internal AllowedJournalActions()
        {
            delete = false;
            submit = false;
            unsubmit = false;
            approve = false;
            reject = false;
            post = false;
            unpost = false;
        }

        public bool Delete { get => delete; set => delete = value; }
        public bool Submit { get => submit; set => submit = value; }
        public bool UnSubmit { get => unsubmit; set => unsubmit = value; }
        public bool Approve { get => approve; set => approve = value; }
        public bool Reject { get => reject; set => reject = value; }
        public bool Post { get => post; set => post = value; }
        public bool UnPost { get => unpost; set => unpost = value; }
    }

    /// <summary>
    /// Journals to be displayed are fetched based on these properties.
    /// Filters.
    /// </summary>
    class JournalProperties : ICloneable
    {
        /// <summary>
        /// RowId and Id are separate values; IDs in PropertiesAndColumns also pairs a journal id
        /// with a row id.
        /// </summary>
        int _rowId;
        int _id;
        string _label;
        string _shortDescription;
        string _entity;
        string _status;
        string _group;
        string _approvedBy;
        string _dateApproved;
        string _balanceType;
        string _createdBy;
        string _dateCreated;
        string _description;
        string _postedBy;
        string _datePosted;
        string _parent;
        string _securityClass;
        string _type;
        string _submittedOn;
        string _submittedBy;
        bool readOnly;
        /// <summary>
        /// Not set by the constructor, so Actions is null until a caller assigns it.
        /// </summary>
        AllowedJournalActions objAllowedJournalActions;

        /// <summary>
        /// Created in the constructor, so StoredProperties is non-null unless it is later replaced
        /// with null.
        /// </summary>
        StoredJournalProperties _storedProperties;

        public AllowedJournalActions Actions
        {
            get { return objAllowedJournalActions; }
            set { objAllowedJournalActions = value; }
        }
        public bool ReadOnly { get => readOnly; set => readOnly = value; }
        public int RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public string ShortDescription
        {
            get { return _shortDescription; }
            set { _shortDescription = value; }
        }
        public string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }
        public string ApprovedBy
        {
            get { return _approvedBy; }
            set { _approvedBy = value; }
        }
        public string DateApproved
        {
            get { return _dateApproved; }
            set { _dateApproved = value; }
        }
        public string BalanceType
        {
            get { return _balanceType; }
            set { _balanceType = value; }
        }
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }
        public string DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string PostedBy
        {
            get { return _postedBy; }
            set { _postedBy = value; }
        }
        public string DatePosted
        {
            get { return _datePosted; }
            set { _datePosted = value; }
        }
        public string Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        public string SecurityClass
        {
            get { return _securityClass; }
            set { _securityClass = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string SubmittedBy { get => _submittedBy; set => _submittedBy = value; }
        public string SubmittedOn { get => _submittedOn; set => _submittedOn = value; }
        public StoredJournalProperties StoredProperties { get => _storedProperties; set => _storedProperties = value; }

        public JournalProperties()
        {
            StoredProperties = new StoredJournalProperties();
        }

        /// <summary>
        /// MemberwiseClone copies each field. The strings, ints and bool act as independent values,
        /// but the clone and the original share the same Actions and StoredProperties instances.
        /// Changing a flag or a display value through either one therefore shows in both; assign
        /// new objects on the clone to make it independent.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Contains displayable values for Journal properties obtained from server (HL response).
    /// </summary>
    class StoredJournalProperties
    {
        /// <summary>
        /// Display text for balance type, type and status, kept apart from the raw BalanceType,
        /// Type and Status strings on JournalProperties.
        /// </summary>
        private string _balanceTypeDispVal;
        private string _typeDispVal;
        private string _statusDispVal;

        public string BalanceTypeDispVal { get => _balanceTypeDispVal; set => _balanceTypeDispVal = value; }
        public string TypeDispVal { get => _typeDispVal; set => _typeDispVal = value; }
        public string StatusDispVal { get => _statusDispVal; set => _statusDispVal = value; }
    }
}
