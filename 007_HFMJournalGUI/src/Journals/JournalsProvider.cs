using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.SmartView.Interop.SVRC;
using System.Xml;
using HFMJournalGUI;

namespace Journals
{
    /// <summary>
    /// Smart View data provider for journal connections; keeps one current connection in mSVConn2
    /// and a session-to-connection map for lookups by session ID.
    /// </summary>
    public class JournalsProvider : ISVDataProvider2
    {


        //Connection information
        //-----------------------------------

        private SVConnector _svc; 

        private ISVConnection2 mSVConn2;

        /// <summary>
        /// Only SetConnection writes this map; Connect calls it with the session ID it returns.
        /// </summary>
        private Dictionary<string, ISVConnection> m_mapSessionID2Conn = new Dictionary<string, ISVConnection>();
        
        // Descriptor of this extension
        public DataProviderDescriptor descriptor
        {
            get { 
                DataProviderDescriptor dd = new DataProviderDescriptor();
                dd.GUID = "Oracle.SmartView.SVFMJournal";
                dd.Caption = "Oracle Journals";
                dd.services = default(DATA_PROVIDER_AVAILABLE_SERVICES);
                return dd;
            }
        }


        private SVConnector SmartView
        {
            get
            {
                // Created lazily on first use, so a provider that never touches Smart View never
                // builds a connector.
                if (_svc == null)
                {
                    _svc = new SVConnector();
                }
                return _svc;
            }
        }


        
        private ISVConnection GetConnection(string sSessionID)
        {
            ISVConnection conn;
            // Unknown session IDs give null, not an exception; callers must check for null.
            if (!m_mapSessionID2Conn.TryGetValue(sSessionID, out conn))
                conn = null;
            return conn;
        }


        private ISVConnection2 GetConnection2(string sSessionID)
        {
            // Direct cast, so a stored connection that is not an ISVConnection2 throws
            // InvalidCastException here.
            return (ISVConnection2)GetConnection(sSessionID);
        }


        private void SetConnection(string sSessionID, ISVConnection oNewConn)
        {
            // Indexer assignment replaces an existing entry for the same session ID instead of
            // throwing on a duplicate.
            m_mapSessionID2Conn[sSessionID] = oNewConn;
            // The last connection stored also becomes the current one used by ExecuteRequest.
            mSVConn2 = (ISVConnection2)oNewConn;
        }



        public virtual bool Connect(string connectionContext, out string sessionID)
        { 
            sessionID = "";
            // The context arrives XML-encoded and must be decoded before InitConnContext can parse
            // it as XML.
            connectionContext = HFMJournalGUI.XMLParser.DecodeXML(connectionContext);
            mSVConn2 = InitConnContext(connectionContext);
            

            // sessionID is set even when the connection failed; the return value reports whether
            // it is connected.
            sessionID = mSVConn2.Session;
            SetConnection(sessionID, mSVConn2);

            return mSVConn2.IsConnected();
        }


        // Loads the connection context and creates a SVConnection2 object
        private ISVConnection2 InitConnContext(string connectionContext, bool connect = true)
        {
            // Create a connection object
            ISVConnection2 conn = new SVConnectionClass();

            XmlDocument xDoc = new XmlDocument();
            // Malformed XML throws XmlException here rather than returning null.
            xDoc.LoadXml(connectionContext);
            if (xDoc.DocumentElement != null)
            {
                XmlNode connNode = xDoc.SelectSingleNode("/root/conn");
                // Without a /root/conn element there is nothing to read, so the result is null and
                // Connect would then fail on null.
                if (connNode == null)
                    return null;
                XmlNodeList nl = connNode.SelectNodes("kvpair");
                foreach (XmlNode node in nl)
                {
                    XmlAttribute keyAttr = node.Attributes["key"];
                    XmlAttribute valueAttr = node.Attributes["value"];
                    // Pairs with a missing or empty key or value are skipped, so the connection
                    // keeps its default for that field.
                    if ((keyAttr != null && valueAttr != null) && ((keyAttr.Value != "") && (valueAttr.Value != "")))
                    {
                        // Only server, url and app are read; other keys such as provider are
                        // ignored. For a key seen twice the later pair wins.
                        if (keyAttr.Value.Equals("server"))
                            conn.Server = valueAttr.Value;
                        else if (keyAttr.Value.Equals("url"))
                            conn.URL = valueAttr.Value;
                        else if (keyAttr.Value.Equals("app"))
                            conn.App = valueAttr.Value;
                    }
                }
                // Callers pass connect = false when they only need the parsed server, URL and app
                // for comparison or labels.
                if (connect)
                {
                    conn.Connect();
                }

                return conn;
            }

            return null;
        }



        public bool Disconnect(string sessionID)
        {
            ISVConnection conn = GetConnection(sessionID);
            if (conn != null)
            {
                // Disconnect is only attempted on a live connection; an unknown session or one
                // already closed returns false.
                return( conn.IsConnected() && conn.Disconnect());
            }
            return false;
        }


        //First method that is encountered in the list of APIs. First provides some connection context. What context should be formed.. depends on our need. 
        //Later that connection context will be used to make a successful connection to provider.
        public string CreateNewConnectionContext()
        {
            ISVConnector2 connector = new SVConnector2Class();

            SVConnection oConn = new SVConnectionClass();

            // Opens the Smart View connection dialog; a false result means no context was made,
            // and an empty string is returned.
            if (connector.CreateModifyHTTPProviderConnectionContext(false, oConn))
            {
                // Placeholders are swapped by plain text replacement, so values are not
                // XML-escaped and cube is filled from the dialog.
                string sXMLOut = "<connection app=\"%app\" cube=\"%cube\" form=\"\" srv=\"%srv\" url=\"%url\" provider=\"Hyperion Financial Management\" userName=\"\"/>";
                sXMLOut = sXMLOut.Replace("%app", oConn.App);
                sXMLOut = sXMLOut.Replace("%cube", oConn.Cube);
                sXMLOut = sXMLOut.Replace("%srv", oConn.Server);
                sXMLOut = sXMLOut.Replace("%url", oConn.URL);
                mSVConn2 = (ISVConnection2)oConn;
                return sXMLOut;
            }
            return "";
        }


        internal ISVConnection2 GetSVConn2(string ConnectionContextURL = "", bool forceConnect = true)
        {
            ISVConnOffice8 objSVCOnnOffice = (ISVConnOffice8)new SVConnOfficeClass();

            // Get the active connection object.
            ISVConnection2 oC = (ISVConnection2)objSVCOnnOffice.GetActiveConnection();

            // With no active Smart View connection, the stored connection is returned, which may
            // be null.
            if (oC == null)
            {
                return mSVConn2;
            }

            // Compare the active connection
            if (mSVConn2 == null || mSVConn2.XML != oC.ExtensionProviderConnContext || !mSVConn2.IsConnected())
            {
                // Check we are connected or not.
                if (!oC.IsConnected() && forceConnect)
                {
                    // Connect to the provider.
                    oC.Connect();
                }
                else if (oC.ExtensionProviderConnContext.Length == 0 && oC.ProviderDisplayName == "Hyperion Financial Management")
                {
                    // An unconnected active connection with no provider context is handed back
                    // only when forceConnect is false and it is an HFM connection.
                    return oC;
                }
                mSVConn2 = oC;
            }

            return mSVConn2;
        }

        // Update the active connection
        internal void UpdateActiveConnection(string ConnectionContextURL)
        {
            // Return if the length of ConnectionContextURL <= 1
            if (ConnectionContextURL.Length <= 1)
            {
                // Contexts of length 0 or 1 are treated as empty and leave the current connection
                // unchanged.
                return;
            }

            // If SVC connection is empty create the connection.
            if (mSVConn2 == null)
            {
                mSVConn2 = InitConnContext(ConnectionContextURL);
                return;
            }

            // We have an active connection. We have to verify whether the connection context details are changed.
            ISVConnection2 conn = InitConnContext(ConnectionContextURL, false);

            // The current connection is replaced when the server, URL or app differ, or when it
            // has dropped; the new object is connected before it replaces the current one.
            if (conn.Server != mSVConn2.Server ||
                conn.URL != mSVConn2.URL ||
                conn.App != mSVConn2.App ||
               !mSVConn2.IsConnected())
            {
                conn.Connect();
                mSVConn2 = conn;
            }
        }


        //This is for sharing the same SVConnex instance from different Extension and Provider instances.
        //Usefull, for example, when Public Extension creates the connection and provider is using it.
        internal void SetSVConn2(ISVConnection2 conn)
        {
            // If SVC Conn2 is empty.
            if (mSVConn2 == null)
            {
                mSVConn2 = conn;
            }

            // After the null case above the fields compare equal, so this only swaps connections
            // pointing at a different server, URL or app.
            if (conn.Server != mSVConn2.Server ||
                conn.URL != mSVConn2.URL ||
                conn.App != mSVConn2.App)
            {
                mSVConn2 = conn;
            }
        }


        //Setting up the display name which is visible on Excel. If we return empty string, then the name should be name of the application like, for HFM, "HFM1"
        public string get_ConnectionContextDisplay(string connectionContext)
        {
            // Get the Smart View office interface
            ISVConnOffice5 officeConn = (ISVConnOffice5)new SVConnOfficeClass();

            // Get the office application
            Microsoft.Office.Interop.Excel.Application officeApp = (Microsoft.Office.Interop.Excel.Application)officeConn.GetOfficeApplication();

            // Get journal label
            string displayLabel = XMLParser.ReadJournalInfoFromCustomXML(officeConn.StorageRead(officeApp.ActiveSheet, false, "SVJournal"), ref RibbonHandler.JournalGrid).Label;

            // Get the connection object.
            ISVConnection2 conn = InitConnContext(connectionContext, false);

            // Verify the connection object is null or not.
            if (conn != null)
                displayLabel = displayLabel + " - " + conn.Server + "_" + conn.App;

            return displayLabel;
        }


        //Similar to Connect, except it has additional parameters for user and password.
        public bool Connect2(string connectionContext, string user, string password, out string sessionID)
        {
            // User and password are ignored; the connection is made from the context alone.
            return this.Connect(connectionContext, out sessionID);
        }


        public bool ExecuteRequest(string sessionID, string request, out string response)
        {
            response = "";
            if (!String.IsNullOrEmpty(request))
            {
                XmlDocument xDoc = new XmlDocument();
                // A non-empty request that is not well-formed XML throws here.
                xDoc.LoadXml(request);
                String rootNodeName = xDoc.DocumentElement.Name;

                
                // Nothing done in provider currently
                if (rootNodeName == "req_GetAvailableServices")
                {
                    return false;
                }
                
                else if (rootNodeName == "req_GetDefaultPOV")
                {
                    return false;
                }
                    
                else if (rootNodeName == "req_EnumDims" ||
                    rootNodeName == "req_EnumMembers" ||
                    rootNodeName == "req_EnumFilters" ||
                    rootNodeName == "req_EnumChildren" ||
                    rootNodeName == "req_FindMember")
                {
                    // Only dimension and member lookups go to the server, on the current
                    // connection, not on the one for sessionID.
                    mSVConn2.SendXMLRequestEx(false, true, request, out response);
                    return true;
                }
                
                
                
            }
            return false;
        }



        public bool ShowInDataSourceManager
        {
            get { return false; }
        }

        public string GetConnectionQuickConnectInfo(string connectionContext, out string[] Path)
        {
            Path = new string[0];
            return "";
        }




        #region ISVDataProvider Members

        public string OnImportConnectionContext(string connectionContext, SVConnection importConn)
        {
            // The import URL becomes the value of the context's url pair, read back by Connect.
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(HFMJournalGUI.XMLParser.DecodeXML(connectionContext));
            ((XmlElement)xDoc.SelectSingleNode("/root/conn/kvpair[@key='url']")).SetAttribute("value", importConn.URL);
            return xDoc.OuterXml;
        }

        public ISVConnectionSubtree GetConnectionSubtree(string connectionContext)
        {
            throw new NotImplementedException();
        }

        public ISVSharedConnectionContextSubtree GetSharedConnectionContextSubtree(string sharedConnectionContext)
        {
            throw new NotImplementedException();
        }

        public string ModifyConnectionContext(string oldConnectionContext)
        {
            throw new NotImplementedException();
        }


        #endregion
    }
}
