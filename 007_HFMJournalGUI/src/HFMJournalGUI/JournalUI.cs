/*
 * Holds point-of-view data. POV is one chosen dimension member, POVDimension lists the members
 * available for a dimension along with the selected one, and DimensionList keeps a fixed array of
 * such dimensions. Filters keeps the string filter values and the ordered visible-column list, and
 * can be reset with Clear or copied with Clone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HFMJournalGUI;
using System.ComponentModel;

namespace HFMJournalGUI
{
    //  Struct for handling POV objects
    //
    struct POV
    {
        public string dimension;
        public string member;
        public string memberDescription;
        public int generation;

        public POV(string dimension, string member, string memberDescription, int generation)
        {
            this.dimension = dimension;
            this.member = member;
            this.memberDescription = memberDescription;
            this.generation = generation;
        }
    }

    //  Class to store POV dimension's complete list
    //
    class POVDimension
    {
        int _Id;
        string _Name;
        string _SelectedMember;
        List<POVMemberInfo> _MembersList;

        public POVDimension()
        {
            _MembersList = new List<POVMemberInfo>();
        }
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string SelectedMember
        {
            get { return _SelectedMember; }
            set { _SelectedMember = value; }
        }
        /// <summary>
        /// Starts as an empty list, so members can be added without a null check unless a caller
        /// assigns null.
        /// </summary>
        internal List<POVMemberInfo> MembersList
        {
            get { return _MembersList; }
            set { _MembersList = value; }
        }
    }
    /// <summary>
    /// This is a struct, so items read from a List&lt;POVMemberInfo&gt; are copies. Assigning a
    /// property on MembersList[i] does not compile, and changing a local copy leaves the list
    /// unchanged; write the whole value back into the list.
    /// </summary>
    struct POVMemberInfo
    {
        int _Id;
        string _Name;
        string _DispalyName;
        int _level;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string DispalyName
        {
            get { return _DispalyName; }
            set { _DispalyName = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }

    //  Class dedicated to store the POV dimension's list
    //
    class DimensionList
    {
        int povMemberIndent;
        POVDimension[] _POVDimensions;

        public DimensionList()
        {
            // The indent starts at 1. The array has four slots that stay null until each
            // POVDimension is assigned, so code indexing it must handle empty slots.
            povMemberIndent = 1;
            _POVDimensions = new POVDimension[4];
        }
        public int PovMemberIndent
        {
            get { return povMemberIndent; }
            set { povMemberIndent = value; }
        }
        public POVDimension[] POVDimensionList
        {
            get { return _POVDimensions; }
            set { _POVDimensions = value; }
        }
    }

    /// <summary>
    /// Holds a set of filters.
    /// </summary>
    [Serializable]
    public class Filters : ICloneable
    {
        string _entity;
        string _group;
        string _label;
        string _description;
        string _journal_types;
        string _balance_types;
        string _journal_status;
        string _orderedVisibleCols;

        public string Entity { get => _entity; set => _entity = value; }
        public string Group { get => _group; set => _group = value; }
        public string Label { get => _label; set => _label = value; }
        public string Description { get => _description; set => _description = value; }
        public string Journal_types { get => _journal_types; set => _journal_types = value; }
        public string Balance_types { get => _balance_types; set => _balance_types = value; }
        public string Journal_status { get => _journal_status; set => _journal_status = value; }
        public string OrderedVisibleCols { get => _orderedVisibleCols; set => _orderedVisibleCols = value; }

        /// <summary>
        /// Sets each field to an empty string, not null; a newly constructed Filters has null
        /// fields until this runs.
        /// </summary>
        public void Clear()
        {
            _entity = string.Empty;
            _group = string.Empty;
            _label = string.Empty;
            _description = string.Empty;
            _journal_types = string.Empty;
            _balance_types = string.Empty;
            _journal_status = string.Empty;
            _orderedVisibleCols = string.Empty;
        }

        /// <summary>
        /// Shallow copy. Every field is a string, so assigning a new value on the copy leaves the
        /// original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
