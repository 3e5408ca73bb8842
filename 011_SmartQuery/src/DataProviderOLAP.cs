/*
 * Checks which OLAP provider components can be created and caches each answer in a static int: -1
 * not yet checked, 0 absent, 1 present. Each check runs once per process, on first read.
 * IsAvailable, which BasicModel uses to decide whether to offer the second provider, reflects only
 * the Oracle check. Connection-string key names are exposed as constants.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using IOLEDB = Oracle.SmartView.Interop.SVRC;


namespace SmartQuery
{
    public class DataProviderOLAP
    {
        public enum OlapProviderType {ORACLE_OLAP, MSOLAP, SAP, OTHER}
        public const string CONNECTION_STRING_KEY_DATASOURCE = "Data Source"; // the HTTP(s) data source with protocol and port
        public const string CONNECTION_STRING_KEY_CATALOG = "Initial Catalog"; // the database name
        private const string CONNECTION_STRING_KEY_CUBE = "Cube";
        // OLAP DB static connection details
        //
        private static int _olapType;
        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static int OlapType
        {
            get { return _olapType;  }
            set { _olapType = value; }
        }
        private Dictionary<string, ConnectionContext> _mapSessions; // GUID

        public Dictionary<int, string> _availableOlapProviders;
        private const string STATUS_CODE_BAD_LOGIN = "1017";

        private const string DEFAULT_OLAP_PROVIDER_NAME = "OracleMdxProvider";
        private static int _oracleOlapAvailable = -1;
        private static int _msolapAvailable = -1;
        private static int _sapAvailable = -1;

        public string MDX_PROVIDER_REGVALUE = "Oracle in instantclient11_1";
        public string REGISTRY_KEY_DSN = "Software\\ODBC\\ODBC.INI\\ODBC Data Sources";
        
        public DataProviderOLAP()
        {
        }

        public static bool IsAvailable
        {
            get
            {
                return IsOracleOlapAvailable;
            }
        }

        public static bool IsOracleOlapAvailable
        {
            get
            {
                // Example: the first read moves -1 to 0, then to 1 only if Native.CreateCOMObject
                // returns non-null; later reads return the cached answer without another creation
                // attempt.
                if (_oracleOlapAvailable == -1)
                {
                    _oracleOlapAvailable++;
                    if (Native.CreateCOMObject(DEFAULT_OLAP_PROVIDER_NAME) != null)
                    {
                        _oracleOlapAvailable++;
                    }
                }
                return _oracleOlapAvailable > 0;
            }
        }

        public static bool IsMsolapAvailable
        {
            get
            {
                if (_msolapAvailable == -1)
                {
                    _msolapAvailable++;
                    if (Native.CreateCOMObject("MSOLAP.5") != null)
                    {
                        _msolapAvailable++;
                    }
                }
                return _msolapAvailable > 0;
            }
        }

        public static bool IsSapAvailable
        {
            get
            {
                // No creation is attempted, so the value settles at 0 and the property returns
                // false.
                if (_sapAvailable == -1)
                {
                    _sapAvailable++;
                }
                return _sapAvailable > 0;
            }
        }
    }
}
