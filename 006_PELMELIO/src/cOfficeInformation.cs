/*
 * Identifies the Office application hosting the code, which is obtained from SVConnOffice, and
 * reports its kind and, for Excel, its version. OfficeApplication fetches the application on first
 * use and caches it. OfficeApplicationType refreshes that cache on every read but classifies the
 * application only while the cached type is still None. OfficeVersion parses Excel's version
 * string once and caches the result.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;
using Oracle.SmartView.Interop.SVRC;

namespace PELMELIO
{
    public class cOfficeInformation
    {
        private SVConnOffice _SVConnOffice = new SVConnOffice();

        private object _OfficeApplication;

        public object OfficeApplication
        {
            get
            {
                if (_OfficeApplication == null)
                {
                    _OfficeApplication = _SVConnOffice.GetOfficeApplication();
                }
                return _OfficeApplication;
            }
        }

        public OfficeApplications OfficeApplicationType
        {
            get
            {
                // Overwrites the cached application on every read of this property.
                _OfficeApplication = _SVConnOffice.GetOfficeApplication();
                // Once a type other than None is stored, later reads return it unchanged even if
                // the fetched application differs.
                if (OfficeApplication != null && _OfficeApplicationType == OfficeApplications.None)
                {
                    if (OfficeApplication is Excel.Application)
                    {
                        _OfficeApplicationType = OfficeApplications.Excel;
                    }
                    else if (OfficeApplication is Word.Application)
                    {
                        _OfficeApplicationType = OfficeApplications.Word;
                    }
                    else if (OfficeApplication is PowerPoint.Application)
                    {
                        _OfficeApplicationType = OfficeApplications.Powerpoint;
                    }
                    else
                    {
                        _OfficeApplicationType = OfficeApplications.Other;
                    }
                }
                return _OfficeApplicationType;
            }
        }

        private OfficeApplications _OfficeApplicationType = OfficeApplications.None;

        /// <summary>
        /// Sentinel meaning the version has not been read yet.
        /// </summary>
        private static readonly Version NoVersion = new Version(0, 0, 0, 0);

        private Version _OfficeApplicationVersion = NoVersion;

        public Version OfficeVersion
        {
            get
            {
                // Version equality compares values. Non-Excel hosts keep NoVersion, so the check
                // runs again on every read.
                if (_OfficeApplicationVersion == NoVersion && OfficeApplication != null)
                {
                    string version = string.Empty;
                    switch (OfficeApplicationType)
                    {
                        case OfficeApplications.Excel:
                            // Excel reports a string such as "16.0", which becomes Version 16.0.
                            version = ((Excel.Application)OfficeApplication).Version;
                            _OfficeApplicationVersion = new Version(version);
                            break;
                    }
                }
                return _OfficeApplicationVersion;
            }
        }
    }
}
