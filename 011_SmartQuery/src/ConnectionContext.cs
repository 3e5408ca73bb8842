/*
 * Holds one connection's settings (OLAP type, credentials, application, cube and a connection
 * tree) and can prompt for credentials through the SmartView login dialog. The properties are
 * plain get/set pairs with no validation, so whatever a caller sets is read back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    // configure details about connections
    //
    internal class ConnectionContext
    {
        private int _olapType;
        private string _userName;
        private string _password;
        /// <summary>
        /// Public field, so callers assign the connection tree directly.
        /// </summary>
        public SmartViewConnectionTree UITree;
        private string _datasource; // scheme https, host, port
        private string _catalog;
        private string _cube;
        #region

        public int OlapType
        {
            get { return _olapType;  }
            set { _olapType = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value;  }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// The password is cleared before the dialog, while the current user name is passed by ref
        /// and so pre-fills it; both fields then hold whatever the dialog returns. name and value
        /// form the single display property shown, and the dialog's result is returned.
        /// </summary>
        internal bool PromptForUserNamePassword(string name, string value)
        {
            _password = string.Empty;

            // A new SVConnOfficeClass is created for each prompt instead of using a shared
            // connection object.
            SVConnOffice cnnOffice = new SVConnOfficeClass();
            var conProps = new ConnDisplayProperty();
            conProps.Name = name;
            conProps.value = value;
            ConnDisplayProperty[] cp = new[] { conProps };
            return cnnOffice.DisplayLoginDialog(ref _userName, ref _password, cp, false);
        }

        internal void InsertSmartviewContext(string catalog, string cubeName)
        {
        }

        // catalog property has been misused
        //
        public string App
        {
            // App reads and writes _catalog; no separate application field exists.
            get { return _catalog; } 
            set { _catalog = value; }
       }

        public string Cube
        {
            get { return _cube; } 
            set { _cube = value; }
       }

        /// <summary>
        /// Fixed text, independent of OlapType.
        /// </summary>
        public string Description
        {
            get { return "OLAP Provider";  }
        }

        internal string[] Catalogs
        {
            // Builds and returns a new empty array on each read.
            get { 
                List<string> results = new List<string>();

                return results.ToArray();
            }
        }

        public void AttachObjectData(string userGUID, string type, string ID, string context, byte[] data)
        {
        }

        public CubeHierarchyDimension[] EnumDimensions(string aliasTable)
        {
            throw new System.NotImplementedException();
        }

        public CubeHierarchyMember[] EnumMembers(string Dim, string Parent, string aliasTable)
        {
            throw new System.NotImplementedException();
        }

        public string ExtensionProviderConnContext
        {
            get
            {
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public string ExtensionProviderID
        {
            get
            {
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public AvailableServices GetAvailableServices()
        {
            // Returns a new default AvailableServices on each call.
            return new AvailableServices();
        }

        public byte[] GetObjectData(string userGUID, string type, string ID, string context)
        {
            return null;
        }

        public string Name
        {
            get {
                throw new System.NotImplementedException();
            }
        }

        public string ProviderDisplayName
        {
            get { throw new System.NotImplementedException();  }
        }

        public bool SendXMLRequest(bool bAppendSessionInfo, string requestXML, out string responseXML)
        {
            throw new System.NotImplementedException();
        }

        public bool SendXMLRequestEx(bool bAppendSessionInfo, bool bIgnoreErrorMessages, string requestXML, out string responseXML)
        {
            throw new System.NotImplementedException();
        }

        public string Session
        {
            // Session and URL read as empty strings, and the URL setter keeps nothing.
            get { return string.Empty;}
        }

        public string URL
        {
            get { return string.Empty; }
            set {  }
        }

        public string XML
        {
            get { 
                throw new System.NotImplementedException();}
            set {
                throw new System.NotImplementedException();}
        }

        #endregion
    }
}
