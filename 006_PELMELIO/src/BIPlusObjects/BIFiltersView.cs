
/*
 * Stores a report path, a view name and a provider object, all supplied once through the
 * constructor.
 */
namespace PELMELIO.BIPlusObjects
{
    class BIFiltersView
    {
        string mReportpath;
        string mViewname;
        CTelraLin mProvider;

        /// <summary>
        /// Each argument is kept exactly as passed, with no null or empty checks.
        /// </summary>
        public BIFiltersView(CTelraLin oProvider, string reportpath, string viewname)
        {
            mReportpath = reportpath;
            mViewname = viewname;
            mProvider = oProvider;
        }
    }
}
