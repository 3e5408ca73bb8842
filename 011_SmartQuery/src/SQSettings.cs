/*
 * Keeps a lazily loaded SmartQuerySettings from Settings.cfg through GenericStorage, reachable
 * only through Instance because the constructor is private. AddSearchString keeps search strings
 * oldest first, capped at 20, and the finalizer writes the data back if it was loaded.
 */
using System;
using System.Linq;

namespace SmartQuery
{
    class SQSettings : GenericStorage
    {
        static SQSettings _instance;

        const string FILE_NAME = "Settings.cfg";
        static SmartQuerySettings _info;
        const int MAX_ENTRIES = 20;

        public static SQSettings Instance { 
            get {
                if (_instance == null)
                {
                    _instance = new SQSettings();
                }
                return _instance;
            } 
        }
        
        private SQSettings(): base(FILE_NAME,typeof(SmartQuerySettings))
        {
        }

        ~SQSettings()
        {
            if (_info != null)
                Write(_info);
        }

        public SmartQuerySettings Data
        {
            get
            {
                if (_info == null)
                {
                    _info = (SmartQuerySettings)Read();
                    if (_info == null)
                    {
                        _info = new SmartQuerySettings();
                    }
                }
                return _info;
            }
        }

        public void AddSearchString(String newString)
        {
            // An exact, case-sensitive duplicate is ignored and keeps its old position.
            foreach (var s in Data.SearchStrings)
            {
                if (newString == s)
                {
                    return;
                }
            }
            // At the cap, the oldest entry at index 0 is dropped first, so with 20 stored the list
            // keeps entries 1 to 19 plus the new one.
            if (Data.SearchStrings.Count >= MAX_ENTRIES)
            {
                Data.SearchStrings.RemoveAt(0);
            }
            Data.SearchStrings.Add(newString);
        }

        public string[] SavedSearchStrings
        {
            get { return Data.SearchStrings.ToArray(); }
        }
    }
}
