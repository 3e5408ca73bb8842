/*
 * Holds search strings in a list that starts empty, so callers can add without null checks.
 */
using System.Collections.Generic;

namespace SmartQuery
{
    public class SmartQuerySettings
    {
        public List<string> SearchStrings;

        public SmartQuerySettings()
        {
            SearchStrings = new List<string>();
        }
    }
}
