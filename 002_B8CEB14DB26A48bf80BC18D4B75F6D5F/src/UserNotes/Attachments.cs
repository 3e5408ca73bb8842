/*
 * Holds data about a set of attachments as separate lists of strings and flags, plus one flag
 * about being added to a cell. Each list property creates an empty list the first time it is read,
 * so callers can add to it straight away without a null check. Setters replace a list outright.
 * The class never adds, removes or compares entries, so any matching of positions across the lists
 * is left to its callers.
 */
using System;
using System.Collections.Generic;

namespace UserNotes
{
    public class Attachments
    {
        #region private variables

        /// <summary>
        /// Plain flag with no lazy setup; it stays false until set through AttachAddedToCell.
        /// </summary>
        private bool _attachAdded;
        /// <summary>
        /// These backing fields stay null until their property getter or setter is first used.
        /// </summary>
        private List<string> _ids;
        private List<string> _ref;
        private List<string> _type;
        private List<string> _desc;
        private List<string> _users;
        private List<string> _timestamps;
        private List<bool> _added;
        private List<bool> _submitted;
        private List<bool> _dirty;
        private List<bool> _deleted;
        private List<string> _fileBase64;

        #endregion private variables

        /// <summary>
        /// Does nothing, so every field starts at its default of null or false and the lists appear
        /// lazily.
        /// </summary>
        public Attachments()
        {
            // constructor
        }

        //----------------------------------------------------------------------
        // properties
        //----------------------------------------------------------------------

        public bool AttachAddedToCell
        {
            get
            {
                return _attachAdded;
            }
            set
            {
                _attachAdded = value;
            }
        }

        public List<string> Ids
        {
            get
            {
                // Lazy creation: the first read of Ids on a new object stores a fresh empty list
                // and returns it, so later reads return that same instance and items added through
                // it persist.
                if (_ids == null)
                {
                    _ids = new List<string>();
                }
                return _ids;
            }
            set
            {
                // Assigning null is accepted; the next read then puts a new empty list in its
                // place, so the getter never returns null.
                _ids = value;
            }
        }

        public List<string> References
        {
            get
            {
                if (_ref == null)
                {
                    _ref = new List<string>();
                }
                return _ref;
            }
            set
            {
                _ref = value;
            }
        }

        /// <summary>
        /// Here Type is a list of strings, not System.Type.
        /// </summary>
        public List<string> Type
        {
            get
            {
                if (_type == null)
                {
                    _type = new List<string>();
                }
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public List<string> Desc
        {
            get
            {
                if (_desc == null)
                {
                    _desc = new List<string>();
                }
                return _desc;
            }
            set
            {
                _desc = value;
            }
        }

        public List<string> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new List<string>();
                }
                return _users;
            }
            set
            {
                _users = value;
            }
        }

        public List<string> Timestamps
        {
            get
            {
                if (_timestamps == null)
                {
                    _timestamps = new List<string>();
                }
                return _timestamps;
            }
            set
            {
                _timestamps = value;
            }
        }

        /// <summary>
        /// Deleted, Added, Submitted and Dirty follow the same lazy pattern with bool lists; a
        /// newly created list is empty, not filled with false.
        /// </summary>
        public List<bool> Deleted
        {
            get
            {
                if (_deleted == null)
                {
                    _deleted = new List<bool>();
                }
                return _deleted;
            }
            set
            {
                _deleted = value;
            }
        }

        public List<bool> Added
        {
            get
            {
                if (_added == null)
                {
                    _added = new List<bool>();
                }
                return _added;
            }
            set
            {
                _added = value;
            }
        }

        public List<bool> Submitted
        {
            get
            {
                if (_submitted == null)
                {
                    _submitted = new List<bool>();
                }
                return _submitted;
            }
            set
            {
                _submitted = value;
            }
        }

        public List<bool> Dirty
        {
            get
            {
                if (_dirty == null)
                {
                    _dirty = new List<bool>();
                }
                return _dirty;
            }
            set
            {
                _dirty = value;
            }
        }

        /// <summary>
        /// Same pattern as the other lists; strings are stored exactly as given and are not encoded
        /// or checked as Base64 here.
        /// </summary>
        public List<string> FileBase64
        {
            get
            {
                if (_fileBase64 == null)
                {
                    _fileBase64 = new List<string>();
                }
                return _fileBase64;
            }
            set
            {
                _fileBase64 = value;
            }
        }
    }
}
