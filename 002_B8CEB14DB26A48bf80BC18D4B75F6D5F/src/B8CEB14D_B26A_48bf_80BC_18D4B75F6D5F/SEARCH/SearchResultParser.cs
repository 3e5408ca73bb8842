/*
 * Fetches a page of form artifacts from a cloud service through the Smart View connector and turns
 * it into XML for a tree view. SearchForm sends a GET with JSON Content-Type and Accept headers
 * via SVConnectorClass.SendHttpRequest4 and binds the UTF-8 body to Forms.
 * convertJSONObjectListtoXMLString then flattens a Forms into an artifacts element holding one
 * item per FormItem, a count and the links. SearchForm shows its failures in a message box and
 * writes them to the Smart View trace through LogMessage and LogException, each of which creates a
 * fresh connector object per call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Oracle.SmartView.Interop.SVRC;
using Newtonsoft.Json;
using System.Windows.Forms;
using CommonUtils;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.SEARCH
{
    /// <summary>
    /// Mirrors one entry of the reply's items array; every field is a string or a string list, so
    /// keys absent from the JSON simply stay null.
    /// </summary>
    public class FormItem
    {
        public string modified { get; set; }
        public string subType { get; set; }
        public string modifiedBy { get; set; }
        public string displayPath { get; set; }
        public string parentId { get; set; }
        public string created { get; set; }
        public string description { get; set; }
        public List<string> access { get; set; }
        public string objectType { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string path { get; set; }
        public string displayName { get; set; }
        public string mimeType { get; set; }
        public string state { get; set; }
        public string trafficLightState { get; set; }
        public string flexForm { get; set; }
    }

    /// <summary>
    /// Same shape as the PBCS Link but declared separately in this namespace; only rel and href are
    /// copied into the XML.
    /// </summary>
    public class Link
    {
        public string rel { get; set; }
        public string href { get; set; }
        public string action { get; set; }
    }

    /// <summary>
    /// One reply page; convertJSONObjectListtoXMLString tolerates null items or links but always
    /// writes totalResultsCount, which is 0 when the key is absent.
    /// </summary>
    public class Forms
    {
        public int totalResultsCount { get; set; }
        public bool hasMore { get; set; }
        public List<FormItem> items { get; set; }
        public List<Link> links { get; set; }
    }

    /// <summary>
    /// Description : To perform http requests to get Form details associated with provided cloud service connection.
    /// </summary>
    class SearchResultParser
    {
        public const string POST_REQ = "POST";
        public const string PARAM_TRUE = "true";
        public const string PARAM_FALSE = "false";

        public const string CONTENT_TYPE = "-HContent-type:";
        public const string CONTENT_APP_JSON = "application/json";
        public const string CONTENT_APP_XML = "application/xml";
        public const string CONTENT_APP_STREAM = "application/octet-stream";
        public const string CONTENT_APP_STREAM_APP_JSON = "application/octet-stream, application/json";
        public const string CONTENT_APP_STREAM_APP_WEBFORM = "application/x-www-form-urlencoded;charset=UTF-8";
        public const string STR_HTTP_CONTENT_TYPE = "Content-Type: {0}";
        public const string STR_HTTP_ACCEPT_TYPE = "Accept: {0}";
        /// <summary>
        /// Format template whose {0} placeholder receives the client's external version, while the
        /// remaining values are fixed literals.
        /// </summary>
        public const string SMARTVIEW_CONNECT_TO_PROVIDER_REQUEST = "<req_ConnectToProvider><ClientXMLVersion>4.2.5.6.5</ClientXMLVersion>" +
                "<ClientInfo><ExternalVersion>{0}</ExternalVersion><OfficeVersion>15.0</OfficeVersion><OSVersion>Windows MajorVersion.MinorVersion.BuildNumber 6.1.7601</OSVersion></ClientInfo>" +
                "<lngs enc=\"0\">en_US</lngs><usr></usr><pwd></pwd></req_ConnectToProvider>";


        /// <summary>
        /// Search the library forms for reports, grids and other form artifacts.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="v"></param>
        /// <param name="strInfo"></param>
        /// <returns></returns>
        public Forms SearchForm(string url, string v, string strInfo)
        {
            LogMessage("SearchForm - begin" , TraceLevel.Debug);

            string returncookies = string.Empty;
            byte[] bytesIn = null;

            // Created up front so that a failed request returns this empty instance, with null
            // items and links, rather than null.
            Forms cloudform = new Forms();

            try
            {
                string strContentType = string.Format(STR_HTTP_CONTENT_TYPE, CONTENT_APP_JSON);
                string strAcceptType = string.Format(STR_HTTP_ACCEPT_TYPE, CONTENT_APP_JSON);
                string cookies = strContentType + Environment.NewLine + strAcceptType + Environment.NewLine + "Pragma: no-cache" + Environment.NewLine;

                ISVConnector5 obj = new SVConnectorClass();
                // bytesIn stays null because a GET sends no body.
                byte[] byteInfo = obj.SendHttpRequest4(url.ToString(), "GET", bytesIn, cookies, out returncookies);

                cloudform = JsonConvert.DeserializeObject<Forms>(System.Text.Encoding.UTF8.GetString(byteInfo, 0, byteInfo.Length));
            }
            catch (Exception ex)
            {
                // Any failure, in the request or in the JSON binding, shows the library-folders
                // error box and traces the message and stack, then falls through to return the
                // empty Forms.
                MessageBoxCultured.Show(PritaLor.Resources.Strings.STR_ERROR_GETTING_LIBRARY_FOLDERS, PritaLor.Resources.Strings.STR_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogMessage("Exception SearchForm", TraceLevel.Error);
                LogException(ex);
                LogMessage(ex.StackTrace, TraceLevel.Debug);
            }

            LogMessage("SearchForm - end" , TraceLevel.Debug);

            return cloudform;
        }

        /// <summary>
        /// Write the message to smartview trace file.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="level"></param>
        private void LogMessage(string message, TraceLevel level = TraceLevel.Debug)
        {
            // A new connector object is created for every trace call, and level defaults to Debug.
            ISVConnector trashLogger = new SVConnectorClass();
            trashLogger.Trace(message, level);
        }

        /// <summary>
        /// Write the exception to smartview trace file.
        /// </summary>
        /// <param name="e"></param>
        private void LogException(Exception e)
        {
            ISVConnector trashLogger = new SVConnectorClass();

            // A null exception is still recorded, as fixed placeholder text at Error level, so
            // callers need not check for null first.
            if (e != null)
            {
                trashLogger.Trace(e.Message, TraceLevel.Error);
                trashLogger.Trace(e.StackTrace, TraceLevel.Error);
            }
            else
            {
                trashLogger.Trace("exception uninitialized", TraceLevel.Error);
            }

        }

        /// <summary>
        /// Convert the Json Object to XML for rendering on UI in a treeview.
        /// </summary>
        /// <param name="jsonObj"></param>
        /// <returns></returns>
        public string convertJSONObjectListtoXMLString(Forms jsonObj)
        {

            // Builds an artifacts root holding item elements, then count, then link elements, and
            // returns OuterXml without an XML declaration. Example: two items and one link give
            // <artifacts><item .../><item .../><count>N</count><link .../></artifacts>. A null
            // jsonObj throws NullReferenceException.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement rootNode = xmlDoc.CreateElement("artifacts");
            xmlDoc.AppendChild(rootNode);

            // The null check sits in the loop condition, so a null items list writes no item
            // elements instead of throwing.
            for (int counter = 0; jsonObj.items != null && counter < jsonObj.items.Count; counter++)
            {
                FormItem formrow = jsonObj.items[counter];

                XmlElement node = xmlDoc.CreateElement("item");
                // Each null field becomes an empty attribute, so every item element carries the
                // same set of attributes.
                node.SetAttribute("artifactId", formrow.id == null ? "" : formrow.id);
                node.SetAttribute("name", formrow.name == null ? "" : formrow.name);
                node.SetAttribute("type", formrow.objectType == null ? "" : formrow.objectType);
                node.SetAttribute("subType", formrow.subType == null ? "" : formrow.subType);
                node.SetAttribute("description", formrow.description == null ? "" : formrow.description);
                node.SetAttribute("path", formrow.path == null ? "" : formrow.path);
                node.SetAttribute("displayPath", formrow.displayPath == null ? "" : formrow.displayPath);
                node.SetAttribute("displayName", formrow.displayName == null ? "" : formrow.displayName);
                node.SetAttribute("parentId", formrow.parentId == null ? "" : formrow.parentId);
                node.SetAttribute("modified", formrow.modified == null ? "" : formrow.modified);
                node.SetAttribute("modifiedBy", formrow.modifiedBy == null ? "" : formrow.modifiedBy);
                // The createdBy attribute is filled from the created field.
                node.SetAttribute("createdBy", formrow.created == null ? "" : formrow.created);
                // Writes the numeric FileType code as digits instead of the MIME string; for
                // example "application/pdf" becomes the PDF value's number.
                node.SetAttribute("mimeType", formrow.mimeType == null ? "" : getFileTypeFromMimeType(formrow.mimeType).ToString());
                node.SetAttribute("state", formrow.state == null ? "" : formrow.state.ToString());
                node.SetAttribute("trafficLightState", formrow.trafficLightState == null ? "" : formrow.trafficLightState.ToString());
                node.SetAttribute("flexForm", formrow.flexForm == null ? "" : formrow.flexForm);

                rootNode.AppendChild(node);

            }

            // Append count and next link url


            XmlElement countNode = xmlDoc.CreateElement("count");
            // This is the total reported by the server and is not recomputed from the item
            // elements written above.
            countNode.InnerText = jsonObj.totalResultsCount.ToString();

            rootNode.AppendChild(countNode);

            // rel and href are copied as they are, and action is not written.
            if (jsonObj.links != null)
            {
                Int32 linksCount = jsonObj.links.Count;

                for (int counter = 0; counter < linksCount; counter++)
                {
                    XmlElement link = xmlDoc.CreateElement("link");
                    link.SetAttribute("rel", jsonObj.links[counter].rel);
                    link.SetAttribute("href", jsonObj.links[counter].href);

                    rootNode.AppendChild(link);
                }
            }

            return xmlDoc.OuterXml;
        }

        private Int32 getFileTypeFromMimeType(string mimeType)
        {
            // The switch compares strings exactly and case-sensitively, so "application/PDF" or
            // any type not listed falls back to RAW.
            int type = (int)FileType.RAW;

            switch (mimeType)
            {
                case ("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"):
                    type = (int)FileType.XLSX;
                    break;
                // Two aliases map to the same type, as they do in the Word and PowerPoint cases
                // below.
                case ("application/vnd.ms-excel"):
                case ("application/excel"):
                    type = (int)FileType.XLS;
                    break;
                case ("application/vnd.openxmlformats-officedocument.wordprocessingml.document"):
                    type = (int)FileType.DOCX;
                    break;

                case ("application/vnd.ms-word"):
                case ("application/msword"):
                    type = (int)FileType.DOC;
                    break;

                case ("application/vnd.openxmlformats-officedocument.presentationml.presentation"):
                    type = (int)FileType.PPTX;
                    break;

                case ("application/vnd.ms-powerpoint"):
                case ("application/powerpoint"):
                    type = (int)FileType.PPT;
                    break;
                case ("application/pdf"):
                    type = (int)FileType.PDF;
                    break;
            }

            return type;

        }
    }
}
