/*
 * Gives lazy, cached access to the Office host application that Smart View reports, to the kind of
 * that host (Excel or other), and to its version. OfficeVersion depends on OfficeApplicationType,
 * and both read the host through OfficeApplication. The host type and the version are worked out
 * once and then kept in fields for the life of the instance.
 */
using System;
using SmartQuery;
using Oracle.SmartView.Interop.SVRC;
using EXCEL = Microsoft.Office.Interop.Excel;

// required references: SVRC, EXCEL

namespace Oracle.SmartView.ExtensionHelper
{
    public class cOfficeInformation
    {
        static readonly System.Version NoVersion = new System.Version(0, 0, 0, 0);

        /// <summary>
        /// Smart View connection object that every getter below asks for the host application.
        /// </summary>
        ISVConnOffice _SVConnOffice = new SVConnOfficeClass();

        private object _OfficeApplication = null;
        public object OfficeApplication
        {
            get
            {

                // The host is fetched only on the first read; later reads return the stored
                // object.
                if (_OfficeApplication == null)
                {
                    // switching to this call (instead of the former): Application;
                    _OfficeApplication = _SVConnOffice.GetOfficeApplication();
                }
                return _OfficeApplication;
            }
        }

        OfficeApplications _OfficeApplicationType = OfficeApplications.None;
        public OfficeApplications OfficeApplicationType
        {
            get
            {
                // switching to this call (instead of the former): Application;
                _OfficeApplication = _SVConnOffice.GetOfficeApplication();
                // The host reference is refreshed on every read, but the type is classified only
                // while it is still None, so the first non-null host decides the result for good.
                if ((OfficeApplication != null) && (_OfficeApplicationType == OfficeApplications.None))
                {
                    if (OfficeApplication is EXCEL.Application)
                        _OfficeApplicationType = OfficeApplications.Excel;
                    else
                        _OfficeApplicationType = OfficeApplications.Other;
                }
                return _OfficeApplicationType;
            }
        }

        System.Version _OfficeApplicationVersion = NoVersion;
        public System.Version OfficeVersion
        {
            get
            {
                if ((_OfficeApplicationVersion == NoVersion) && (OfficeApplication != null))
                {
                    string s = string.Empty;
                    switch (OfficeApplicationType)
                    {
                        // Only an Excel host gets its version string parsed; any other host leaves
                        // the result at 0.0.0.0.
                        case OfficeApplications.Excel: s = (OfficeApplication as EXCEL.Application).Version; _OfficeApplicationVersion = new System.Version(s); break;
                    }
                }

                return _OfficeApplicationVersion;
            }
        }
    }
}
