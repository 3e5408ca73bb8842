/*
 * Builds a Smart View connection from connection XML, asks the server for its structure definition
 * and passes the reply to the dashboard. SetConnectionInfo stores the connection from
 * InitConnContext in a static field before sending the request, and an empty catch absorbs any
 * failure along the way.
 */
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Xml;

namespace PritaLor
{
    public class UserHomeHelper : ISVUserHomeHelper
    {
        /// <summary>
        /// Static, so every instance shares one connection, and each SetConnectionInfo call
        /// replaces it.
        /// </summary>
        internal static ISVConnection2 Conn;

        public void Reset() {}

        public void SetConnectionInfo(string connXML)
        {
            try
            {
                Conn = this.InitConnContext(connXML);
                string response;
                Conn.SendXMLRequest(true, "<req_GetFuseStructureDef></req_GetFuseStructureDef>", out response);

                DashBoard.instance.SetConnectionInfo(response);
            } catch (Exception)
            {
            }
        }

        private ISVConnection2 InitConnContext(string connectionContext, bool connect = true)
        {
            ISVConnection2 conn = new SVConnectionClass();
            var doc = new XmlDocument();

            doc.LoadXml(connectionContext);
            if (doc.DocumentElement != null)
            {
                // Only a conn element directly under a root element named root is read; without it
                // the method returns null and never connects.
                var connNode = doc.SelectSingleNode("/root/conn");
                if (connNode == null)
                {
                    return null;
                }
                var addrsList = connNode.SelectNodes("kvpair");
                foreach (XmlNode addrNode in addrsList)
                {
                    var keyAttr = addrNode.Attributes["key"];
                    var valueAttr = addrNode.Attributes["value"];

                    // Pairs missing either attribute or with empty text are skipped, unknown keys
                    // are ignored, and a repeated key keeps its last value.
                    if (keyAttr != null && valueAttr != null && keyAttr.Value != "" && valueAttr.Value != "")
                    {
                        if (keyAttr.Value.Equals("server")) conn.Server = valueAttr.Value;
                        if (keyAttr.Value.Equals("url")) conn.URL = valueAttr.Value;
                        if (keyAttr.Value.Equals("app")) conn.App = valueAttr.Value;
                    }
                }
                // With connect false the caller gets a configured but unconnected object.
                if (connect)
                {
                    conn.Connect();
                }
                return conn;
            }
            return null;
        }
    }
}
