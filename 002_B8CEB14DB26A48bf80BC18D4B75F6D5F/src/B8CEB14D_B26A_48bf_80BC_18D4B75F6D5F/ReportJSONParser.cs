/*
 * Fetches report-service responses through Util.SubmitRequest, reads them as JSON or XML, and
 * reshapes report, grid and POV lists into small XML strings. Static members read report metadata
 * from the active Excel workbook's custom XML parts (MRInfo root) or from SVConnOfficeClass
 * storage, build an MRMetadata, and map the current cell or shape to one of its objects. The copy
 * and import methods move a downloaded workbook's visible worksheets, shapes and metadata into the
 * active workbook with screen updating, events and alerts off, and restore those settings through
 * CloseSourceAndRestoreExcel when they stop early. Most members swallow exceptions and return a
 * default such as "Error", "", null or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Text;

using System.Xml;
using Newtonsoft.Json;
using Oracle.SmartView.Interop.SVRC;
using Microsoft.Office.Interop.Excel;
using System.IO;
using PritaLor.Resources;
using System.Windows.Forms;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
   
    /// <summary>
    /// Instances hold one request URL and one header, used by GetReportListXML,
    /// GetReportGridListXML, GetPromptList and GetPOVList. The static members work on their
    /// arguments or on Excel's active workbook and need no instance.
    /// </summary>
    class ReportJSONParser
    {
        /// <summary>
        /// Request target of the four instance fetch methods. It is set only by the constructor, so
        /// one instance serves one endpoint.
        /// </summary>
        string sJSONURL = string.Empty;
        /// <summary>
        /// Passed as the header argument to Util.SubmitRequest by the instance fetch methods. The
        /// static fetchers pass "" instead.
        /// </summary>
        string sHeader = "";
        /// <summary>
        /// Pairs of (top-left cell address in A1 style, shape name) for the destination sheet.
        /// GetExistingShapeDetails fills it during CopyDataFromOneWorkbooktoActiveSheet, and the
        /// finally blocks of both copy methods empty it so nothing carries over between calls.
        /// </summary>
        List<KeyValuePair<string, string>> m_sheetShapeList = new List<KeyValuePair<string, string>>();

        public ReportJSONParser(string sURL, string sHdr)
        {
            sJSONURL = sURL;
            sHeader = sHdr;
        }
        /// <summary>
        /// The first argument is used in two ways. For provider "planning" it is the request handed
        /// to Util.SubmitRequest, and the response is read as MRUserPreference JSON. For any other
        /// provider it is parsed as XML directly. The result is the preview POV setting as text, or
        /// "false" whenever the request, the parsing or the lookup fails.
        /// </summary>
        public static string SetPreviewPOVEnabled(string xml,string provider)
        {
            string ret = "false";
            if(provider=="planning")
            {
                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                // Sent with an empty header, unlike the instance methods, which pass sHeader.
                if (Util.SubmitRequest(xml, string.Empty, "", null,out buffer,out verInfo,out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        try
                        {
                            MRUserPreference prefJSON = JsonConvert.DeserializeObject<MRUserPreference>(System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length));
                            // useDefault decides which field wins: with useDefault true,
                            // defaultValue "true" and value "false", the result is "true". A
                            // missing previewPov throws NullReferenceException, and the empty
                            // catch turns that into the "false" default.
                            ret = prefJSON.previewPov.useDefault?prefJSON.previewPov.defaultValue:prefJSON.previewPov.value;
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }

                }

                
            }
            else
            { 
            try
            {
                XmlDocument doc = new XmlDocument();
                // Malformed XML throws here, and the catch below leaves "false".
                doc.LoadXml(xml);

                // A bare name on the document node matches only a root element called
                // res_GetUserPreferences. Any other root gives null, ChildNodes then throws, and
                // the result stays "false".
                XmlNode userprefenrences = doc.SelectSingleNode("res_GetUserPreferences");
                XmlNodeList userpreferences = userprefenrences.ChildNodes;
                for (int idx = 0; idx < userpreferences.Count; idx++)
                {
                    XmlNode setting = userpreferences.Item(idx);
                    // Only a child element named POV whose Name child reads previewPOV counts, and
                    // the first such match returns at once. A POV element without a Name child
                    // makes SelectSingleNode return null, so the call throws and the search ends
                    // with "false", even if a later sibling would have matched.
                    if (setting != null && setting.Name.Equals("POV") && setting.SelectSingleNode("Name").InnerText.Equals("previewPOV"))
                    {
                        // A matching POV without a Value child throws in the same way and also
                        // yields "false".
                        ret = setting.SelectSingleNode("Value").InnerText;
                        return ret;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
            }
            return ret;
        }

        /// <summary>
        /// Returns the raw response body decoded as UTF-8, or "" when the request reports failure
        /// or the body is null or empty. No parsing is done on the text.
        /// </summary>
        public static string GetDatasourceListStrJSON(string url)
        {
           
            byte[] buffer;
            string cType = string.Empty;
            string verInfo = string.Empty;

            if (Util.SubmitRequest(url, string.Empty, "", null, out buffer, out verInfo, out cType))
            {
                if (null != buffer && 0 != buffer.Length)
                {
                    return System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                }
            }
            return "";

        }

        /// <summary>
        /// The argument is JSON text, not a URL. It is deserialized as ReportDataSources only when
        /// it contains the substring "datasourceInfo"; otherwise the result is null. There is no
        /// catch, so invalid JSON or a null argument reaches the caller.
        /// </summary>
        public static List<GridDataSource> GetDatasourceListEx(string url)
        {
            if(url.Contains("datasourceInfo") == true)
            {
                ReportDataSources wrapper = JsonConvert.DeserializeObject<ReportDataSources>(url);

                // A null datasource list makes foreach throw NullReferenceException. Each entry
                // needs a non-null datasourceInfo for the same reason.
                foreach (GridDataSource dataObj in wrapper.datasource)
                {
                    // Each entry gets a new SVConnectionClass whose App, Cube, URL and Server are
                    // copied from datasourceInfo, so any conn value the JSON carried is replaced.
                    dataObj.conn = new SVConnectionClass();
                    dataObj.conn.App = dataObj.datasourceInfo.applicationName;
                    dataObj.conn.Cube = dataObj.datasourceInfo.cubeName;
                    dataObj.conn.URL = dataObj.datasourceInfo.url;
                    dataObj.conn.Server = dataObj.datasourceInfo.srvName;
                }


                return wrapper.datasource;
            }
            return null;
		}
		
        /// <summary>
        /// The argument is XML text with a ReportDataSources root. Entries without
        /// connection/dataSource are skipped; each other entry is filled in as the last item added.
        /// An exception ends parsing, returning what was collected so far.
        /// </summary>
        public static List<DataSource> GetDatasourceList(string url,string provider)
        {
            List<DataSource> DS = new List<DataSource>();
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(url);
                // Only direct children of the root element are data-source entries. If the root is
                // not named ReportDataSources, SelectSingleNode returns null and the catch returns
                // an empty list.
                XmlNodeList dsNodeList = xDoc.SelectSingleNode("ReportDataSources").ChildNodes;

                for (int i = 0; i < dsNodeList.Count; i++)
                {
                    XmlNode dataSourceNode = dsNodeList.Item(i);
                    if (dataSourceNode == null)
                        continue;

                    XmlNode datasourceInfo = dataSourceNode.SelectSingleNode("connection/dataSource");
                    if (datasourceInfo == null)
                        continue;
                    else
                    {
                        // The new entry is added before its attributes are read. A missing srv,
                        // url, app or cube attribute therefore throws after the add, and the entry
                        // stays in the result with its conn only partly filled.
                        DS.Add(new DataSource());
                        DS[DS.Count - 1].conn = new SVConnectionClass();

                        // Attributes["srv"] returns null when the attribute is absent, so .Value
                        // throws. The same holds for url, app and cube, which makes all four
                        // required.
                        DS[DS.Count - 1].conn.Server = datasourceInfo.Attributes["srv"].Value;
                        DS[DS.Count - 1].conn.URL = datasourceInfo.Attributes["url"].Value;
                        DS[DS.Count - 1].conn.App = datasourceInfo.Attributes["app"].Value;
                        DS[DS.Count - 1].conn.Cube = datasourceInfo.Attributes["cube"].Value;

                        XmlNode dimsNode = dataSourceNode.SelectSingleNode("dims");
                        if (dimsNode != null && dimsNode.ChildNodes.Count > 0)
                        {
                            // dims stays null, not empty, when there is no dims element or when
                            // that element has no children.
                            DS[DS.Count - 1].dims = new List<Dimension>();

                            for (int j = 0; j < dimsNode.ChildNodes.Count; j++)
                            {
                                DS[DS.Count - 1].dims.Add(new Dimension());
                                // dims[j] is the Dimension just added, because the list was
                                // created fresh for this entry and one item is added per child
                                // before indexing. Every child must carry id and name attributes;
                                // pov is optional and stays unset when absent.
                                DS[DS.Count - 1].dims[j].id = dimsNode.ChildNodes[j].Attributes["id"].Value;
                                DS[DS.Count - 1].dims[j].name = dimsNode.ChildNodes[j].Attributes["name"].Value;

                                if (dimsNode.ChildNodes[j].Attributes["pov"] != null)
                                {
                                    DS[DS.Count - 1].dims[j].pov = dimsNode.ChildNodes[j].Attributes["pov"].Value;
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {

            }
            return DS;

        }

        /// <summary>
        /// Deserializes errorString as MRException JSON. When its title is non-empty, the title is
        /// shown in an error message box with Strings.STR_CAPTION as the caption. Returns "success"
        /// only after showing the box; invalid JSON, a null title (Length throws) or an empty title
        /// all return "".
        /// </summary>
        public static string DisplayJSONException(string errorString)
        {
            string ret = "";
            try
            {
                MRException exJSON = JsonConvert.DeserializeObject<MRException>(errorString);
                if (exJSON.title.Length > 0)
                {
                    CommonUtils.MessageBoxCultured.Show(exJSON.title, Strings.STR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ret = "success";
                }
            }
            catch (System.Exception ex) { }
            return ret;
        }

        /// <summary>
        /// "Error" is returned on request or parse failure. provider "epm" parses ReportsJSON. Any
        /// other value is split on '|' and parsed as planning JSON. When a second URL follows
        /// '|', its response is the one parsed.
        /// </summary>
        public string GetReportListXML(string provider)
        {
            // Stays "Error" when the first request fails, when its body is empty, or when anything
            // below throws.
            string sXMLString = "Error";
            try
            {

                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                bool epm = (provider == "epm");

                // The first request always goes to sJSONURL with sHeader, even when provider names
                // a second URL.
                if (Util.SubmitRequest(sJSONURL, string.Empty, sHeader, null, out buffer, out verInfo, out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        string jsonBuffer = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                        

                        if (epm) { 
                            // epm responses have the ReportsJSON shape. They go to the overload
                            // that also writes count, hasMore and per-item links.
                            ReportsJSON jsonObj = JsonConvert.DeserializeObject<ReportsJSON>(jsonBuffer);
                            sXMLString = convertJSONtoXMLString(jsonObj);
                            }
                        else
                        {
                            // The provider string can carry a second URL after '|'. "a|b" splits
                            // into {"a", "b"}, and the response for "b" replaces the first body. A
                            // provider with no '|' leaves the first body in place, and any parts
                            // after a second '|' are ignored.
                            string[] urls = provider.Split('|');
                            if(urls.Count()>1)
                            {
                                // The return value of this call is not checked. If buffer comes
                                // back null, GetString throws and the catch leaves "Error".
                                Util.SubmitRequest(urls[1], string.Empty, sHeader, null, out buffer, out verInfo, out cType);
                                jsonBuffer = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                            }
                            // Every provider other than epm is read as ReportsJSONPlanning and
                            // converted with the planning overload.
                            ReportsJSONPlanning jsonObj = JsonConvert.DeserializeObject<ReportsJSONPlanning>(jsonBuffer);
                            sXMLString = convertJSONtoXMLString(jsonObj);
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {

            }
            return sXMLString;
        }
      

        /// <summary>
        /// Builds &lt;reports&gt; with one &lt;item&gt; per entry of _items, then one &lt;link
        /// href&gt; per top-level link. Unlike the ReportsJSON overload, it writes no count,
        /// hasMore or per-item links, and no rel attribute on links. A null _items or _links throws
        /// up to GetReportListXML, which then returns "Error".
        /// </summary>
        private string convertJSONtoXMLString(ReportsJSONPlanning jsonObj)
        {
      
            XmlDocument doc = new XmlDocument();
            XmlElement rootNode = doc.CreateElement("reports");
            doc.AppendChild(rootNode);

            for (int i = 0; i < jsonObj._items.Count; i++)
            {
                // The cast throws InvalidCastException if an entry is not a ReportItem.
                ReportItem item = (ReportItem)jsonObj._items[i];

                XmlElement e = doc.CreateElement("item");
                // Every attribute is written, with "" in place of null, so readers can rely on all
                // nine attributes being present.
                e.SetAttribute("reportId", (item.reportID==null?"": item.reportID));
                // displayName wins over name. With displayName null and name "Q1" the result is
                // "Q1"; with both null it is "".
                e.SetAttribute("name", (item.displayName==null?(item.name==null?"":item.name):item.displayName));
                e.SetAttribute("description", (item.description==null?"":item.description));
                e.SetAttribute("objectType", (item.objectType==null?"":item.objectType));
                // objectTypeLabel receives the same objectType value as the attribute above.
                e.SetAttribute("objectTypeLabel", (item.objectType == null ? "" : item.objectType));
                // path follows the same rule: displayPath, else path, else "".
                e.SetAttribute("path", (item.displayPath==null? (item.path==null?"":item.path):item.displayPath));
                e.SetAttribute("created", (item.created==null?"":item.created));
                e.SetAttribute("modified", (item.modified==null?"": item.modified));
                e.SetAttribute("modifiedBy", (item.modifiedBy==null?"": item.modifiedBy));

                rootNode.AppendChild(e);
            }
            {


                // Links are appended after all items, so the item elements come first in the
                // output.
                int ilink = jsonObj._links.Count;
                for (int i = 0; i < ilink; i++)
                {
                    XmlElement e = doc.CreateElement("link");
                    
                    e.SetAttribute("href", jsonObj._links[i]._href);
                    rootNode.AppendChild(e);
                }
            }

            return doc.OuterXml;
        }
        /// <summary>
        /// Produces &lt;reports&gt; with one &lt;item&gt; per entry, each holding its own &lt;link
        /// rel href&gt; children, followed by &lt;count&gt;, &lt;hasMore&gt; and the top-level
        /// &lt;link&gt; elements. The loop runs _iCount times rather than _items.Count times.
        /// _iCount must not exceed the number of items, or indexing throws and GetReportListXML
        /// returns "Error".
        /// </summary>
        private string convertJSONtoXMLString(ReportsJSON jsonObj)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement rootNode = doc.CreateElement("reports");
            doc.AppendChild(rootNode);

            for (int i = 0; i < jsonObj._iCount; i++)
            {
                Items item = (Items)jsonObj._items[i];

                XmlElement e = doc.CreateElement("item");

                // Folders take their id from artifactId and other types take it from resourceId.
                // In both cases a set _reportID takes precedence, and all null gives "".
                if (item.typeID != null && item.typeID == "FolderResourceType")
                {
                    e.SetAttribute("reportId", (item._reportID == null ? (item.artifactId == null ?"" : item.artifactId) : item._reportID));
                }
                else
                {
                    e.SetAttribute("reportId", (item._reportID==null? (item.resourceId ==null? "": item.resourceId): item._reportID));
                }

                e.SetAttribute("name", (item._name==null?"": item._name));
                e.SetAttribute("description", (item._description==null?"": item._description));
                // When objectType is set, it fills both objectType and objectTypeLabel. Otherwise
                // objectType falls back to typeID and the label to typeLabel. For example,
                // objectType null, typeID "X" and typeLabel "Y" give objectType "X" and
                // objectTypeLabel "Y".
                e.SetAttribute("objectType", (item.objectType==null?(item.typeID == null?"": item.typeID): item.objectType));
                e.SetAttribute("objectTypeLabel", (item.objectType==null?(item.typeLabel == null? "" : item.typeLabel) : item.objectType));
                e.SetAttribute("path", (item.path==null?"": item.path));
                e.SetAttribute("created", (item.created==null?"": item.created));
                e.SetAttribute("modified", (item.modified==null?"": item.modified));
                e.SetAttribute("modifiedBy", (item.ModifiedBy==null?"": item.ModifiedBy));

                // j is the link count, read once at loop start. A null _itemLinks throws and
                // aborts the whole conversion.
                for (int j = jsonObj._items[i]._itemLinks.Count, k = 0; k < j; k++)
                {
                    Links linkItem = (Links)item._itemLinks[k];
                    XmlElement linkEle = doc.CreateElement("link");

                    linkEle.SetAttribute("rel", linkItem._relation);
                    linkEle.SetAttribute("href", linkItem._href);
                    e.AppendChild(linkEle);
                }

                rootNode.AppendChild(e);
            }
            {
                XmlElement countElement = doc.CreateElement("count");
                // count repeats _iCount, so it equals the number of item elements written.
                countElement.InnerText = jsonObj._iCount.ToString();
                rootNode.AppendChild(countElement);

                XmlElement hasMoreElement = doc.CreateElement("hasMore");
                // hasMore is the ToString of _hasMore; for example, a bool true is written as
                // "True".
                hasMoreElement.InnerText = jsonObj._hasMore.ToString();
                rootNode.AppendChild(hasMoreElement);

                int ilink = jsonObj._links.Count;
                for (int i = 0; i < ilink; i++)
                {
                    XmlElement e = doc.CreateElement("link");
                    e.SetAttribute("rel", jsonObj._links[i]._relation);
                    e.SetAttribute("href", jsonObj._links[i]._href);
                    rootNode.AppendChild(e);
                }
            }

            return doc.OuterXml;
        }

        /// <summary>
        /// Uses the same request pattern as GetReportListXML on sJSONURL with sHeader, but reads
        /// the body as ReportGridListJSON and turns it into a &lt;grids&gt; string. Returns "Error"
        /// on a failed request, an empty body or any exception.
        /// </summary>
        public string GetReportGridListXML()
        {
            string sXMLString = "Error";
            try
            {
                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                if (Util.SubmitRequest(sJSONURL, string.Empty, sHeader, null, out buffer, out verInfo, out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        ReportGridListJSON jsonObj = JsonConvert.DeserializeObject<ReportGridListJSON>(System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length));
                        sXMLString = convertJSONGridListtoXMLString(jsonObj);
                    }

                }
            }
            catch (System.Exception ex)
            {

            }
            return sXMLString;
        }

        /// <summary>
        /// Writes &lt;grids&gt; with one &lt;item gridID name datasource&gt; per entry, each with
        /// its &lt;link rel href&gt; children, then &lt;count&gt;, &lt;hasMore&gt; and the
        /// top-level links. This is the same layout as the ReportsJSON report converter. The loop
        /// is bounded by _iCount, which must not exceed the number of items present.
        /// </summary>
        private string convertJSONGridListtoXMLString(ReportGridListJSON jsonObj)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement rootNode = doc.CreateElement("grids");
            doc.AppendChild(rootNode);

            for (int i = 0; i < jsonObj._iCount; i++)
            {
                GridItems item = (GridItems)jsonObj._items[i];

                XmlElement e = doc.CreateElement("item");
                // Null fields become "", so every item has all three attributes.
                e.SetAttribute("gridID", (item._gridID == null?"": item._gridID));
                e.SetAttribute("name", (item._name==null?"": item._name));
                e.SetAttribute("datasource", (item._datasourceName == null?"": item._datasourceName));

                for (int j = jsonObj._items[i]._itemLinks.Count, k = 0; k < j; k++)
                {
                    Links linkItem = (Links)item._itemLinks[k];
                    XmlElement linkEle = doc.CreateElement("link");

                    linkEle.SetAttribute("rel", linkItem._relation);
                    linkEle.SetAttribute("href", linkItem._href);
                    e.AppendChild(linkEle);
                }

                rootNode.AppendChild(e);
            }
            {
                XmlElement countElement = doc.CreateElement("count");
                countElement.InnerText = jsonObj._iCount.ToString();
                rootNode.AppendChild(countElement);

                XmlElement hasMoreElement = doc.CreateElement("hasMore");
                hasMoreElement.InnerText = jsonObj._hasMore.ToString();
                rootNode.AppendChild(hasMoreElement);

                int ilink = jsonObj._links.Count;
                for (int i = 0; i < ilink; i++)
                {
                    XmlElement e = doc.CreateElement("link");
                    e.SetAttribute("rel", jsonObj._links[i]._relation);
                    e.SetAttribute("href", jsonObj._links[i]._href);
                    rootNode.AppendChild(e);
                }
            }

            return doc.OuterXml;
        }


        /// <summary>
        /// Static variant that fetches the given URL with an empty header and deserializes the body
        /// as ReportProperties. Returns null on a failed request, an empty body or bad JSON.
        /// </summary>
        public static ReportProperties GetReportProperties(string url)
        {
            try
            {
                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                if (Util.SubmitRequest(url, string.Empty, "", null, out buffer, out verInfo, out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        return JsonConvert.DeserializeObject<ReportProperties>(System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length));
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Fetches sJSONURL with sHeader and deserializes the body as ReportPromptsListJSON.
        /// Returns null on a failed request, an empty body or bad JSON.
        /// </summary>
        public ReportPromptsListJSON GetPromptList()
        {
            try
            {
                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                if (Util.SubmitRequest(sJSONURL, string.Empty, sHeader, null, out buffer, out verInfo, out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        return JsonConvert.DeserializeObject<ReportPromptsListJSON>(System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length));
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Works like GetPromptList but deserializes ReportPOVsListJSON. Its result is the input
        /// that convertPOVListJSONtoXMLString expects.
        /// </summary>
        public ReportPOVsListJSON GetPOVList()
        {
            try
            {
                byte[] buffer;
                string cType = string.Empty;
                string verInfo = string.Empty;

                if (Util.SubmitRequest(sJSONURL, string.Empty, sHeader, null, out buffer, out verInfo, out cType))
                {
                    if (null != buffer && 0 != buffer.Length)
                    {
                        return JsonConvert.DeserializeObject<ReportPOVsListJSON>(System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length));
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Starts from the DataSource XML stored in the active workbook's report metadata and
        /// appends a &lt;povs&gt; element. That element holds one &lt;item dim member&gt; per POV
        /// dimension, then &lt;count&gt;, &lt;hasMore&gt; and the links, e.g. &lt;DataSource
        /// ...&gt;&lt;povs&gt;&lt;item dim="D" member="M"/&gt;...&lt;/povs&gt;&lt;/DataSource&gt;.
        /// There is no catch here: when GetDataSourceFromMetadata returns "", LoadXml throws
        /// XmlException to the caller.
        /// </summary>
        public string convertPOVListJSONtoXMLString(ReportPOVsListJSON jsonObj)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(GetDataSourceFromMetadata());
            XmlElement povsNode = doc.CreateElement("povs");
            // The absolute path /DataSource matches because GetDataSourceFromMetadata returns the
            // OuterXml of a DataSource element, which becomes the document root.
            doc.SelectSingleNode("/DataSource").AppendChild(povsNode);

            // Bounded by _iCount like the other converters, so _iCount must not exceed the number
            // of items present.
            for (int i = 0; i < jsonObj._iCount; i++)
            {
                POVDimensionItems item = (POVDimensionItems)jsonObj._items[i];

                XmlElement e = doc.CreateElement("item");
                e.SetAttribute("dim", (item.name==null?"": item.name));
                // Only the first suggested member is used, and a dimension with none gets member
                // "". A null _suggestedMembers throws.
                e.SetAttribute("member", (item._suggestedMembers.Count == 0 ? "":item._suggestedMembers[0]._name));

                povsNode.AppendChild(e);
            }
            {
                XmlElement countElement = doc.CreateElement("count");
                countElement.InnerText = jsonObj._iCount.ToString();
                povsNode.AppendChild(countElement);

                XmlElement hasMoreElement = doc.CreateElement("hasMore");
                hasMoreElement.InnerText = jsonObj._hasMore.ToString();
                povsNode.AppendChild(hasMoreElement);

                int ilink = jsonObj._links.Count;
                for (int i = 0; i < ilink; i++)
                {
                    XmlElement e = doc.CreateElement("link");
                    e.SetAttribute("rel", jsonObj._links[i]._relation);
                    e.SetAttribute("href", jsonObj._links[i]._href);
                    povsNode.AppendChild(e);
                }
            }

            return doc.OuterXml;
        }
        private void parseReportJson(string sJson)
        {

        }

        // Static routines

        public static string ReadMRMetadata()
        {
            // Builds one SVMRInfo XML string from a custom XML part of the active workbook.
            // Returns "" when Excel is unavailable, when no part has /MRInfo/Connection, or when
            // every candidate fails. When several parts match, each one overwrites ret, so the
            // last one wins.
            string xml_data = string.Empty;
            string ret = string.Empty;

            Application oExcelApp = null;
            Workbook oExcelWorkbook = null;
            Microsoft.Office.Core.CustomXMLParts oCustomXMLParts = null;

            try
            {
                // A null application returns the still-empty xml_data. The finally block runs
                // anyway, with nothing to release.
                oExcelApp = (Application)ExtensionActivatorBase.App;
                if (oExcelApp == null)
                    return xml_data;

                oExcelWorkbook = oExcelApp.ActiveWorkbook;
                oCustomXMLParts = oExcelWorkbook.CustomXMLParts;

                XmlDocument xmlDoc = new XmlDocument();

                // Each part is parsed on its own. An unparsable part, or one missing a required
                // node, is skipped by the inner catch and the scan continues.
                foreach (Microsoft.Office.Core.CustomXMLPart partItem in oCustomXMLParts)
                {
                    xml_data = partItem.XML;
                    try
                    {
                    // The same XmlDocument is reused, and LoadXml discards the previous part's
                    // content.
                    xmlDoc.LoadXml(xml_data);

                    // Only parts with a Connection element under an MRInfo root are used.
                    XmlNode nd = xmlDoc.SelectSingleNode("/MRInfo/Connection");
                    if(nd != null)
                    {
                        XmlNode reportId = xmlDoc.SelectSingleNode("/MRInfo/ReportId");
                        bool hasPrompts = false;

                        XmlNode prompts = xmlDoc.SelectSingleNode("/MRInfo/Prompts");
                        if(prompts != null)
                        {
                            XmlNodeList promptIds = prompts.SelectNodes("./PromptId");
                            // hasprompts becomes "1" when Prompts has at least one PromptId child.
                            hasPrompts = promptIds != null && promptIds.Count > 0;
                        }

                        bool hasTableObjectsPrompts = false;

                        XmlNode tableObjectsNode = xmlDoc.SelectSingleNode("/MRInfo/Objects/TableObjects");
                        if (tableObjectsNode != null)
                        {
                            XmlNodeList tableObjects = tableObjectsNode.SelectNodes("./TableGridId");
                            // At least one TableGridId under Objects/TableObjects sets the value
                            // that is later written into isRelational.
                            hasTableObjectsPrompts = tableObjects != null && tableObjects.Count > 0;
                        }



            // Placeholders {0} to {6} are filled by string.Format below; path and lastrefresh stay
            // empty.
            string svmrInfo = "<SVMRInfo>" +
                        "<name>{0}</name>" +
                        "<id>{1}</id>" +
                        "<path></path>" +
                        "<app>{2}</app>" +
                        "<url>{3}</url>" +
                        "<localhosturl>{4}</localhosturl>" +
                        "<hasprompts>{5}</hasprompts>" +
                        "<isRelational>{6}</isRelational>" +                        
                        "<lastrefresh></lastrefresh>" +
                        "</SVMRInfo>";
                        
                        // A part that has Connection but no ReportId throws here and is skipped.
                        string rId = reportId.InnerText;
                        string reportName = oExcelWorkbook.Name;
                        // Only the ".xlsx" text is removed: "Budget.xlsx" becomes "Budget", while
                        // "Budget.xlsm" keeps its extension.
                        reportName = reportName.Replace(".xlsx","");
                                    
                        string srv = nd.InnerText;

                        // The embeddedMode attribute is required. Exactly "False" means the report
                        // is in the library; any other value, such as "True", means it is not.
                        bool isInLibrary = nd.Attributes["embeddedMode"].InnerText == "False";            

                        // The download URL is built from the bare server text, before the suffix
                        // is appended to srv below.
                        string url = srv+ "/epm/irest/v1/reports/" + rId + "/executedReport?format=xlsx";

                        // srv now becomes the localhosturl value. The library suffix starts with a
                        // slash, while the other suffix does not.
                        srv += (isInLibrary ? "/epm/SmartView" : "HyperionPlanning/SmartView");
                        // For the non-library suffix, this adds the missing slash. Server "S"
                        // gives "S" plus the unslashed suffix, and the Replace turns it into "S/"
                        // plus that suffix. A server ending in "/" already contains the slashed
                        // form and is left alone.
                        if(!isInLibrary && (srv.IndexOf("/HyperionPlanning/") < 0))
                        {
                            srv = srv.Replace("HyperionPlanning","/HyperionPlanning");
                        }
                        // app is "Library" only for library reports; hasprompts and isRelational
                        // are each "1" or "0".
                        ret = string.Format(svmrInfo,reportName, rId, isInLibrary? "Library" : "", url,srv,hasPrompts?"1":"0",hasTableObjectsPrompts?"1":"0");    
                    }
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
            }
            catch(System.Exception ex) { }
            finally
            {
                // Releases the COM references to the parts collection and the workbook. The
                // application reference is only cleared, not released.
                ExtensionActivatorBase.ReleaseComObjectsIfAny(oCustomXMLParts, oExcelWorkbook);
                oCustomXMLParts = null;
                oExcelWorkbook = null;
                oExcelApp = null;
            }
            
            return ret;
        }

        /// <summary>
        /// Returns true when any custom XML part of the active workbook has /MRInfo/ReportId. It
        /// then fills rptID, prompts (prompt id to its values) and povs (POV name to value). The
        /// ref arguments change only when such a part is found, and each matching part replaces the
        /// dictionaries, so the last match wins.
        /// </summary>
        internal static bool ReadMRMetadataEx(ref Dictionary<string, List<string>> prompts, ref Dictionary<string, string> povs, ref string rptID)
        {

            bool isMrReport = false;

            Application oExcelApp = null;
            Workbook oExcelWorkbook = null;
            Microsoft.Office.Core.CustomXMLParts oCustomXMLParts = null;
            try
            {
                // There is no null check on the application here; a null reference throws and the
                // method returns false.
                oExcelApp = (Application)ExtensionActivatorBase.App;
                oExcelWorkbook = oExcelApp.ActiveWorkbook;
                oCustomXMLParts = oExcelWorkbook.CustomXMLParts;

                XmlDocument miscXmlDoc = new XmlDocument();

                foreach (Microsoft.Office.Core.CustomXMLPart partItem in oCustomXMLParts) // for report
                {
                    string xml_data = partItem.XML;

                    try
                    {
                        // Parts that fail to parse are skipped by the inner catch.
                        miscXmlDoc.LoadXml(xml_data);
                        XmlNode rptId = miscXmlDoc.SelectSingleNode("/MRInfo/ReportId");
                        XmlNode promptsNodes = miscXmlDoc.SelectSingleNode("/MRInfo/Prompts");
                        XmlNode povsNodes = miscXmlDoc.SelectSingleNode("/MRInfo/POVs");
                        if (rptId != null)
                        {

                            // isMrReport is set before prompts and POVs are read. A failure while
                            // reading them therefore still returns true, with the outputs holding
                            // whatever was added up to that point.
                            isMrReport = true; ;
                            rptID = rptId.InnerText;
                            // New dictionaries replace whatever the caller passed in.
                            prompts = new Dictionary<string, List<string>>();
                            povs = new Dictionary<string, string>();
                            if (promptsNodes != null)
                            {

                                foreach (XmlNode promptIdNode in promptsNodes.SelectNodes("./PromptId"))
                                {
                                    string promptId = "";
                                    List<string> povvals = new List<string>();
                                    if (promptIdNode != null)
                                    {
                                        // The id is the value of the first child node, normally
                                        // the leading text:
                                        // <PromptId>P1<Values>…</Values></PromptId> gives "P1". If
                                        // the first child is an element, its Value is null, and
                                        // Dictionary.Add then throws ArgumentNullException, which
                                        // ends this part.
                                        promptId = promptIdNode.FirstChild.Value;
                                        XmlNode pidValuesNode = promptIdNode.SelectSingleNode("./Values");
                                        if (pidValuesNode != null)
                                        {
                                            XmlNodeList PIdList = (XmlNodeList)pidValuesNode.SelectNodes("./Value");
                                            if (PIdList != null)
                                            {

                                                foreach (XmlNode item2 in PIdList)
                                                {
                                                    // Each Value child's text becomes one value, in
                                                    // document order.
                                                    povvals.Add(item2.InnerText);
                                                }
                                            }

                                        }

                                        // A repeated prompt id makes Add throw ArgumentException,
                                        // which skips the rest of this part.
                                        prompts.Add(promptId, povvals);


                                    }
                                }
                            }
                            if (povsNodes != null)
                            {
                                // Every child of POVs is treated as an entry that must have Name
                                // and Value children. A missing child throws, and a repeated name
                                // throws on Add.
                                foreach (XmlNode item in povsNodes.ChildNodes)
                                {
                                    XmlNode nameNode = item.SelectSingleNode("./Name");
                                    XmlNode valueNode = item.SelectSingleNode("./Value");
                                    string povName = nameNode.InnerText;
                                    string povValue = valueNode.InnerText;
                                    povs.Add(povName, povValue);
                                }
                            }

                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
            finally
            {

                // Only the parts collection and the workbook are released; the application
                // reference is left as it is.
                ExtensionActivatorBase.ReleaseComObjectsIfAny(oCustomXMLParts, oExcelWorkbook);
                oCustomXMLParts = null;
                oExcelWorkbook = null;
            }
            return isMrReport;
        }



        /// <summary>
        /// Parses one MRInfo XML string into a new MRMetadata: report id, prompts, POVs, lists of
        /// grid, chart, image and text objects, and the active workbook's name. Returns false when
        /// the XML is null, empty or malformed, or lacks /MRInfo/ReportId; mrData is then left as
        /// passed. The xml argument is read but not changed.
        /// </summary>
        internal static bool ParseMRObject(ref string xml, ref MRMetadata mrData)
        {
            bool isMrReport = false;
            XmlDocument miscXmlDoc = new XmlDocument();

            // The application is captured up front because its active workbook supplies ReportName
            // at the end.
            Application oExcelApp = (Application)ExtensionActivatorBase.App; ;
            try
            {
                {
                    // A null or empty string makes LoadXml throw, so the method returns false.
                    miscXmlDoc.LoadXml(xml);
                    XmlNode reportId = miscXmlDoc.SelectSingleNode("/MRInfo/ReportId");
                    XmlNode promptsNodes = miscXmlDoc.SelectSingleNode("/MRInfo/Prompts");
                    XmlNode povsNodes = miscXmlDoc.SelectSingleNode("/MRInfo/POVs");
                    string sReportIdName = "";
                    if (reportId != null)
                    {
                        sReportIdName = reportId.InnerText;
                        Dictionary<string, List<string>> prompts = new Dictionary<string, List<string>>();
                        Dictionary<string, string> povs = new Dictionary<string, string>();
                        if (promptsNodes != null)
                        {

                            foreach (XmlNode promptIdNode in promptsNodes.SelectNodes("./PromptId"))
                            {
                                string promptId = "";
                                List<string> povvals = new List<string>();
                                if (promptIdNode != null)
                                {
                                    promptId = promptIdNode.FirstChild.Value;
                                    XmlNode pidValuesNode = promptIdNode.SelectSingleNode("./Values");
                                    if (pidValuesNode != null)
                                    {
                                        XmlNodeList PIdList = (XmlNodeList)pidValuesNode.SelectNodes("./Value");
                                        if (PIdList != null)
                                        {

                                            foreach (XmlNode item2 in PIdList)
                                            {
                                                povvals.Add(item2.InnerText);
                                            }
                                        }

                                    }

                                    // Prompt ids follow the same rules as in ReadMRMetadataEx: the
                                    // first child's value is the key, and a null or repeated key
                                    // throws. Here that returns false, because isMrReport is not
                                    // yet set.
                                    prompts.Add(promptId, povvals);
                                }
                            }
                        }
                        if (povsNodes != null)
                        {
                            foreach (XmlNode item in povsNodes.ChildNodes)
                            {
                                XmlNode nameNode = item.SelectSingleNode("./Name");
                                XmlNode valueNode = item.SelectSingleNode("./Value");
                                string povName = nameNode.InnerText;
                                string povValue = valueNode.InnerText;
                                povs.Add(povName, povValue);
                            }

                        }
                        // Object groups are optional. A missing group leaves its node list null
                        // and adds nothing.
                        XmlNode gridObjectsNode = miscXmlDoc.SelectSingleNode("/MRInfo/Objects/GridObjects");
                        XmlNode ChartObjectsNode = miscXmlDoc.SelectSingleNode("/MRInfo/Objects/ChartObjects");
                        XmlNode TextObjectsNode = miscXmlDoc.SelectSingleNode("/MRInfo/Objects/TextObjects");
                        XmlNode ImageObjectsNode = miscXmlDoc.SelectSingleNode("/MRInfo/Objects/ImageObjects");


                        XmlNodeList GridIdsNode = null;
                        if (gridObjectsNode != null)
                            GridIdsNode = gridObjectsNode.SelectNodes("./GridId");

                        XmlNodeList ChartIdsNode = null;
                        if (ChartObjectsNode != null)
                            ChartIdsNode = ChartObjectsNode.SelectNodes("./ChartId");

                        XmlNodeList TextIdsNode = null;
                        if (TextObjectsNode != null)
                            TextIdsNode = TextObjectsNode.SelectNodes("./TextId");

                        XmlNodeList ImageIdsNode = null;
                        if (ImageObjectsNode != null)
                            ImageIdsNode = ImageObjectsNode.SelectNodes("./ImageId");


                        if (sReportIdName != null)
                        {
                            isMrReport = true;
                            // The MRMetadata is created only after prompts and POVs are parsed, so
                            // an error before this point returns false and leaves mrData
                            // untouched. The Add calls below need GridIds, ChartIds, ImageIds and
                            // TextIds to be non-null lists. A failure from here on still returns
                            // true, with a partly filled object.
                            mrData = new MRMetadata();
                            mrData.ReportId = sReportIdName;
                            mrData.Prompts = prompts;
                            mrData.POVs = povs;

                        }



                        if (GridIdsNode != null)
                        {
                            foreach (XmlNode GridId in GridIdsNode)
                            {
                                // The DataSource child of each GridId is handed to DataSourceInfo
                                // and may be null when absent.
                                DataSourceInfo dsInfo = new DataSourceInfo(GridId.SelectSingleNode("./DataSource"));

                                MRObjectInfo item = new MRObjectInfo(GridId.InnerText);
                                item.DataSourceInfo = dsInfo;
                                mrData.GridIds.Add(item);
                            }
                        }


                        if (ChartIdsNode != null)
                        {
                            foreach (XmlNode ChartId in ChartIdsNode)
                            {
                                MRObjectInfo item = new MRObjectInfo(ChartId.InnerText);
                                // Only charts are flagged IsChart; image and text objects are
                                // added as plain entries.
                                item.IsChart = true;
                                mrData.ChartIds.Add(item);
                            }
                        }

                        if (ImageIdsNode != null)
                        {
                            foreach (XmlNode ImageId in ImageIdsNode)
                            {
                                MRObjectInfo item = new MRObjectInfo(ImageId.InnerText);
                                mrData.ImageIds.Add(item);
                            }
                        }

                        if (TextIdsNode != null)
                        {
                            foreach (XmlNode TextId in TextIdsNode)
                            {
                                MRObjectInfo item = new MRObjectInfo(TextId.InnerText);
                                mrData.TextIds.Add(item);
                            }
                        }


                        // The name is the active workbook's file name without its extension, so
                        // "Q1 Report.xlsx" becomes "Q1 Report" whatever the extension is. It is
                        // set only after every object list has been filled.
                        string wbName = System.IO.Path.GetFileNameWithoutExtension(oExcelApp.ActiveWorkbook.FullName);
                        mrData.ReportName = wbName;
                    }
                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                // Only the local reference is cleared; no COM release happens here.
                oExcelApp = null;
            }
            return isMrReport;
        }

        /// <summary>
        /// Looks first in the active workbook's custom XML parts and stops at the first one
        /// ParseMRObject accepts. If none does, it reads the "MR_METADATA_XML" storage entry, which
        /// SetMRCustomXMLToActiveSheet writes during a copy or import, and marks the result
        /// IsInsertedReport. Returns null when neither source holds a report or when any step
        /// throws.
        /// </summary>
        internal static MRMetadata GetMRMetadataObject()
        {
            // Fill MRMetadata object from XML

            bool isMRReport = false;            
            MRMetadata mrData = null;
            ISVConnOffice2 oSvConnOffice = null;
            Workbook oExcelWorkbook = null;
            Microsoft.Office.Core.CustomXMLParts oCustomXMLParts = null;
            try
            {
                
                // Created before the workbook is read, and released in the finally block together
                // with the parts collection and the workbook.
                oSvConnOffice = new SVConnOfficeClass();
                
                Application oExcelApp = (Application)ExtensionActivatorBase.App;
                oExcelWorkbook = oExcelApp.ActiveWorkbook;
                oCustomXMLParts = oExcelWorkbook.CustomXMLParts;

                foreach (Microsoft.Office.Core.CustomXMLPart partItem in oCustomXMLParts)
                {
                    string xml_data = partItem.XML;
                    // mrData is passed by ref, so a part that fails to parse leaves it null and
                    // the loop moves on to the next part.
                    isMRReport = ParseMRObject(ref xml_data, ref mrData);
                    if (isMRReport)
                        break;
                }

                // The storage fallback is tried only when no custom XML part held a report.
                if (!isMRReport)
                {
                    string xml_data = oSvConnOffice.StorageRead(null, false /*IsDelta*/, "MR_METADATA_XML");
                    isMRReport = ParseMRObject(ref xml_data, ref mrData);
                    // IsInsertedReport makes GetActiveObjectId also look up sheet-level names.
                    if (isMRReport)
                        mrData.IsInsertedReport = true;
                }
                
            }
            catch (System.Exception ex)
            {                
            }
            finally
            {
                ExtensionActivatorBase.ReleaseComObjectsIfAny(oCustomXMLParts, oExcelWorkbook, oSvConnOffice);
                oCustomXMLParts = null;
                oExcelWorkbook = null;
                oSvConnOffice = null;

                

            }
            return mrData;
        }

        /// <summary>
        /// Finds which report object the user is on. For a cell selection, the active cell is
        /// tested against the range named by each grid's RenderedObjectId. For a shape selection,
        /// the shape's alternative text is matched against the chart ids. Returns null when nothing
        /// matches.
        /// </summary>
        internal static MRObjectInfo GetActiveObjectId(MRMetadata mrMetadata)
        {
            Microsoft.Office.Interop.Excel.Range activeCell = null;

            Application oExcelApp = (Application)ExtensionActivatorBase.App;
            if (oExcelApp.Selection == null)
                return null;
            // Only range selections go through the grid search; any other selection falls through
            // to the shape lookup below.
            if (oExcelApp.Selection is Microsoft.Office.Interop.Excel.Range)
            {
                activeCell = oExcelApp.ActiveCell;
                if (activeCell != null)
                {

                    foreach (MRObjectInfo mrObject in mrMetadata.GridIds)
                    {


                        string renderedName = mrObject.RenderedObjectId;
                        // The workbook-level name must exist. Names.Item throws for an unknown
                        // name and nothing here catches it, so the exception leaves the method.
                        Microsoft.Office.Interop.Excel.Range tableRange = oExcelApp.ActiveWorkbook.Names.Item(renderedName, System.Type.Missing, System.Type.Missing).RefersToRange;

                        // The bounds are half-open: a range starting at row 5 with 3 rows covers
                        // rows 5 to 7, so row 8 is outside. Columns follow the same rule, and the
                        // sheet names must match too.
                        if (activeCell.Worksheet.Name.Equals(tableRange.Worksheet.Name) &&
                             activeCell.Row >= tableRange.Row && activeCell.Row < (tableRange.Row + tableRange.Rows.Count) &&
                             activeCell.Column >= tableRange.Column && activeCell.Column < (tableRange.Column + tableRange.Columns.Count)
                            )
                        {
                            ExtensionActivatorBase.ReleaseComObjectsIfAny(activeCell);
                            return mrObject;
                        }
                        // Inserted reports may keep their names at sheet level, so the active
                        // sheet's names are also tried. A lookup failure there is ignored and the
                        // next grid is checked.
                        if (mrMetadata.IsInsertedReport && (activeCell.Worksheet.Names.Count > 0))
                        {
                            try
                            {
                                tableRange = activeCell.Worksheet.Names.Item(renderedName, System.Type.Missing, System.Type.Missing).RefersToRange;
                                if (activeCell.Worksheet.Name.Equals(tableRange.Worksheet.Name) &&
                                 activeCell.Row >= tableRange.Row && activeCell.Row < (tableRange.Row + tableRange.Rows.Count) &&
                                 activeCell.Column >= tableRange.Column && activeCell.Column < (tableRange.Column + tableRange.Columns.Count)
                                )
                                {
                                    ExtensionActivatorBase.ReleaseComObjectsIfAny(activeCell);
                                    return mrObject;
                                }
                            }
                            catch (Exception ex) { }
                        }
                    }
                    // No grid contains the active cell, so the method returns null without trying
                    // charts.
                    ExtensionActivatorBase.ReleaseComObjectsIfAny(activeCell);
                    return null;
                }
            }
            // Shape Object

            ShapeRange shapeRange = oExcelApp.Selection.ShapeRange;
            // The copy methods carry each source shape's AlternativeText over to the pasted shape,
            // which is what lets this lookup find the chart.
            string altText = shapeRange.AlternativeText;
            MRObjectInfo retObj = null;
            // Only ChartIds are searched, so a selected image or text shape returns null.
            retObj = mrMetadata.ChartIds.Find(mro => mro.RenderedObjectId.Equals(altText));
            ExtensionActivatorBase.ReleaseComObjectsIfAny(shapeRange);
            return retObj;
        }




        /// <summary>
        /// Deletes from the active workbook the workbook-level name of every grid in the report
        /// metadata; the cells themselves are untouched. A missing name makes Names.Item throw, and
        /// there is no catch here.
        /// </summary>
        internal static void DeleteGridRangesInMRSheet()
        {

            Workbook oExcelWorkbook = (ExtensionActivatorBase.App as Application).ActiveWorkbook;

            // A workbook without report metadata gives null, and then no names are touched.
            MRMetadata mrMetado = GetMRMetadataObject();
            if (mrMetado != null)
                foreach (MRObjectInfo mrObject in mrMetado.GridIds)
                {
                    string renderedName = mrObject.RenderedObjectId;
                    oExcelWorkbook.Names.Item(renderedName, System.Type.Missing, System.Type.Missing).Delete();
                }

            ExtensionActivatorBase.ReleaseComObjectsIfAny(oExcelWorkbook);     
        }



        /// <summary>
        /// Returns a URL template whose "%s" placeholder is left for the caller to fill with the
        /// server. Returns "" when the workbook holds no report or the selection is not on a
        /// report object.
        /// </summary>
        internal static string AnalyzeThis()
        {
            // The metadata is read afresh on each call.
            MRMetadata mrMetadata = GetMRMetadataObject();
            if (mrMetadata == null)
                return "";
            MRObjectInfo actvObj = GetActiveObjectId(mrMetadata);
            string reportId = mrMetadata.ReportId;
            if (actvObj == null)
                return "";
            string gridId = actvObj.GridId;
            // The ids are appended as they are: reportId "R1" and gridId "G2" give
            // "%s/epm/irest/reportsService/smartviewGridXml?reportId=R1&gridId=G2".
            return "%s/epm/irest/reportsService/smartviewGridXml?reportId=" + reportId + "&gridId=" + gridId;
        }

        /// <summary>
        /// Returns the OuterXml of the first DataSource element under Objects/GridObjects/GridId,
        /// checking the active workbook's custom XML parts in order. Returns "" when no part has
        /// one or when the workbook cannot be read. convertPOVListJSONtoXMLString uses the result
        /// as its document root.
        /// </summary>
        public static string GetDataSourceFromMetadata()
        {
            Workbook oExcelWorkbook = null;
            try
            {
                oExcelWorkbook = (ExtensionActivatorBase.App as Application).ActiveWorkbook;

                Microsoft.Office.Core.CustomXMLParts oCustomXMLParts = oExcelWorkbook.CustomXMLParts;
                XmlDocument miscXmlDoc = new XmlDocument();
                foreach (Microsoft.Office.Core.CustomXMLPart partItem in oCustomXMLParts)
                {
                    string xml_data = partItem.XML;
                    try
                    {
                        miscXmlDoc.LoadXml(xml_data);
                        // XPath returns the first match in document order, so with several grids
                        // only the first grid's data source is returned.
                        XmlNode ds = miscXmlDoc.SelectSingleNode("/MRInfo/Objects/GridObjects/GridId/DataSource");
                        if (ds != null)
                            return ds.OuterXml;
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

            // Reached when no DataSource was found or when reading the workbook failed.
            ExtensionActivatorBase.ReleaseComObjectsIfAny(oExcelWorkbook);
            return "";
        }

        /// <summary>
        /// Appends each visible worksheet of the workbook at sSrcFilePath after the last sheet of
        /// Excel's active workbook, and stores the report metadata and the original sheet name for
        /// it. It then pastes the source's used range and shapes onto the copy. Last, it replaces
        /// the destination's report custom XML part with the source's. An error on one sheet skips
        /// that sheet; other errors show a message box.
        /// </summary>
        public void CopyDataFromOneWorkbooktoActiveSheet(string sSrcFilePath, string sReportName)
        {

            Application oExcelApp = null;
            Workbook oExcelSrcWorkbook = null;

            try
            {
                // Without Excel the method returns at once, and the finally block then has nothing
                // to restore.
                oExcelApp = (Application)ExtensionActivatorBase.App;
                if (oExcelApp == null)
                    return;


                // Switched off so the copy and paste run without redraws, prompts or event
                // handlers. The success path turns them back on, and the finally block covers
                // early returns and exceptions.
                oExcelApp.ScreenUpdating = false;
                oExcelApp.DisplayAlerts = false;
                oExcelApp.EnableEvents = false;
                
                // The destination workbook is captured before the source is opened.
                Workbook oExcelWorkbook = oExcelApp.ActiveWorkbook;


                Workbooks oExcelWorkbooks = oExcelApp.Workbooks;
                // Opens the file with every optional argument left at its default. The source
                // stays open until Close(false) below, which discards any changes.
                oExcelSrcWorkbook = oExcelWorkbooks.Open(sSrcFilePath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                if (oExcelSrcWorkbook == null)
                    return;

                int iNumOfSheets = oExcelSrcWorkbook.Sheets.Count;

                int iSrcTableStartRow = 1, iDestTableStartRow = 1;
                int iDestTableStartCol = 1, iDestTableEndRow = 1, iDestTableEndCol = 1;
                // Rows left between the end of one pasted table and the start of the next when
                // several source sheets are pasted.
                int iGapFromPrevTable = 15;
                bool bIsEmptySheet = true;

                Worksheet oDstSheet = oExcelWorkbook.ActiveSheet as Worksheet;

                // Only the sheet that is active at the start is checked and unprotected, and this
                // method does not protect it again.
                bool isProtecedContent = oDstSheet.ProtectContents;
                if (isProtecedContent == true)
                {
                    oDstSheet.Unprotect();
                }

                // Excel's sheet collection is 1-based, so idx runs from 1 to the count.
                for (int idx = 1; idx <= iNumOfSheets; idx++)
                {
                    Worksheet oSrcSheet = null;
                    try
                    {
                        
                        // A chart sheet is not a Worksheet, so the cast gives null. Reading Name
                        // then throws, and the outer catch skips that sheet.
                        oSrcSheet = oExcelSrcWorkbook.Sheets[idx] as Worksheet;
                        string sSheetNameTemp = oSrcSheet.Name;


                        // Hidden and very hidden worksheets are skipped and released; every
                        // visible sheet is copied.
                        bool isVisible = oSrcSheet.Visible != XlSheetVisibility.xlSheetHidden;
                        if (isVisible == false || oSrcSheet.Visible == XlSheetVisibility.xlSheetVeryHidden)
                        {
                            if (oSrcSheet.Type == XlSheetType.xlWorksheet)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(oSrcSheet);
                                oSrcSheet = null;
                                continue;
                            }
                        }
                        
                        try
                        {                           
                            // The copy lands after the last sheet of the active workbook, and that
                            // new last sheet becomes the destination.
                            oSrcSheet.Copy(After: oExcelApp.ActiveWorkbook.Sheets[oExcelApp.ActiveWorkbook.Sheets.Count]);                          
                            
                            oDstSheet = oExcelApp.ActiveWorkbook.Sheets[oExcelApp.ActiveWorkbook.Sheets.Count] as Worksheet;
                            oDstSheet.Activate();

                            // These run after Activate, so the copied sheet is the active one when
                            // the report metadata and its own name are written to storage.
                            Oracle.SmartView.Interop.SVRC.ISVConnOffice2 _svConnOffice = new SVConnOfficeClass();
                            SetMRCustomXMLToActiveSheet(oExcelSrcWorkbook);

                            // write MR_ORIGINALSHEETNAME
                            _svConnOffice.StorageWrite(null, "SV_MR_ORIGINALSHEETNAME", oDstSheet.Name);

                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            // If the sheet copy fails with a COMException, a blank sheet is added,
                            // moved to the end and given the source sheet's name. A name clash on
                            // the rename throws, and the outer catch skips the sheet.
                            oDstSheet = oExcelApp.ActiveWorkbook.Sheets.Add() as Worksheet;
                            oDstSheet.Move(Type.Missing, oExcelApp.ActiveWorkbook.Sheets[oExcelApp.ActiveWorkbook.Sheets.Count]);
                            oDstSheet.Name = sSheetNameTemp;
                        }


                        if (oDstSheet != null)
                        {
                            // The paste anchor starts at the top-left cell of the source's used
                            // range.
                            iSrcTableStartRow = oSrcSheet.UsedRange.Row;
                            int iSrcTableStartCol = oSrcSheet.UsedRange.Column;
                            oSrcSheet.UsedRange.Copy();
                            
                            oDstSheet.Activate();
                            // The row of the destination's last used cell shows whether the sheet
                            // already has content. Row 2 or more clears bIsEmptySheet, and once
                            // cleared it stays false for the remaining sheets.
                            iDestTableStartRow = oDstSheet.Cells.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell).Row;
                            if (iDestTableStartRow >= 2)
                                bIsEmptySheet = false;
                            // From the second source sheet on, the paste row moves below the
                            // existing content: a last used row of 40 gives row 55. idx also
                            // counts skipped hidden sheets.
                            if (idx >= 2)
                                iSrcTableStartRow = iDestTableStartRow + iGapFromPrevTable;

                            
                            
                        

                            // Selecting the anchor cell sets where the worksheet-level
                            // PasteSpecial below places the clipboard contents.
                            oDstSheet.Cells[iSrcTableStartRow, iSrcTableStartCol].Select();
                    

                        try
                        {
                            oDstSheet.PasteSpecial();
                            // Columns and rows are auto-fitted, and wrapping is turned off, only
                            // when the destination already had content.
                            if(bIsEmptySheet==false)
                            {
                                oDstSheet.Columns.AutoFit();
                                oDstSheet.Rows.AutoFit();
                                oDstSheet.Columns.WrapText = false;
                            }
                        }
                        catch 
                        {
                            // ignore pasteCoditions if clipboard has no data
                        }

                            if (oSrcSheet.Shapes.Count > 0)
                            {
                                // Records the shapes already on the destination into
                                // m_sheetShapeList before any source shape is pasted.
                                GetExistingShapeDetails(oDstSheet);
                                foreach (Shape shapeItem in oSrcSheet.Shapes)
                                {
                                    // The address is in absolute A1 style, e.g. "$C$5".
                                    string shapeAddress = shapeItem.TopLeftCell.Address[Type.Missing, Type.Missing,
                                                                                                XlReferenceStyle.xlA1, Type.Missing, Type.Missing];
                                    try
                                    {
                                        shapeItem.Copy();
                                        if (bIsEmptySheet)
                                        {                                            
                                            // The target row is the shape's source row plus an
                                            // offset. On an empty sheet the offset is the
                                            // destination's last row; otherwise it is the previous
                                            // end row plus 2. For example, source row 3 and end
                                            // row 40 give 45.
                                            iDestTableStartCol = shapeItem.TopLeftCell.Row + iDestTableStartRow;
                                        }
                                        else
                                        {
                                            iDestTableStartCol = shapeItem.TopLeftCell.Row + iDestTableEndRow + 2;
                                        }

                                        // From the second source sheet on, the address is rebuilt
                                        // from its second character and the new row: "$C$5" with
                                        // row 45 becomes "C45".
                                        if (idx >= 2)
                                            shapeAddress = shapeAddress[1] + iDestTableStartCol.ToString();

                                        // When the paste reports true, the last shape on the sheet
                                        // is taken to be the new one. It gets the source shape's
                                        // name and alternative text, which GetActiveObjectId later
                                        // matches against the chart ids.
                                        if (oDstSheet.Range[shapeAddress].PasteSpecial(XlPasteType.xlPasteAll, XlPasteSpecialOperation.xlPasteSpecialOperationNone) == true)
                                        {
                                            Shape newShapeItem = oDstSheet.Shapes.Item(oDstSheet.Shapes.Count);
                                            newShapeItem.Name = shapeItem.Name;
                                            newShapeItem.AlternativeText = shapeItem.AlternativeText;
                                        }

                                        iDestTableStartCol = shapeItem.BottomRightCell.Row;
                                    }
                                    catch (System.Exception ex)
                                    {                                        
                                    }
                                }
                            }

                            // The end row is refreshed after all shapes are placed, so the next
                            // sheet's shape offsets start below this one.
                            iDestTableEndRow = oDstSheet.Cells.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell).Row;

                            // The source sheet reference is released once for each processed
                            // sheet.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(oSrcSheet);
                            oSrcSheet = null;
                        }
                       
                        
                    }
                    catch (System.Exception ex1)
                    {
                        // Any error in a sheet releases its reference, and the loop moves on to
                        // the next sheet.
                        ExtensionActivatorBase.ReleaseComObjectsIfAny(oSrcSheet);
                        oSrcSheet = null;
                    }
                    iDestTableStartCol = iDestTableEndRow;
                }                
                // Runs after the loop, while the source is still open, so its metadata part can
                // still be read.
                UpdateCustomXML(oExcelSrcWorkbook, oExcelWorkbook);               
                oExcelSrcWorkbook.Close(false);
                oExcelApp.ScreenUpdating = true;
                oExcelApp.EnableEvents = true;
                // clear the clipboard
                try
                {
                    // Clears the ranges and shapes the copies left on the clipboard; a clipboard
                    // failure is ignored.
                    Clipboard.Clear();
                }
                catch { }
                oExcelApp.DisplayAlerts = true; 
                
                ExtensionActivatorBase.ReleaseComObjectsIfAny(oExcelSrcWorkbook, oExcelWorkbook, oExcelWorkbooks);
                // Clearing oExcelApp tells CloseSourceAndRestoreExcel in the finally block to do
                // nothing, because the source is already closed and the settings are already
                // restored.
                oExcelApp = null;
                return;
            }
            catch (System.Exception ex)
            {
                // Any other failure is shown to the user as the exception message.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // An early return or an exception leaves oExcelApp set.
                CloseSourceAndRestoreExcel(oExcelApp, oExcelSrcWorkbook);
                // Emptied on every exit, so no shape list survives into the next call.
                m_sheetShapeList.Clear();                
            }
        }

        /// <summary>
        /// Copies each visible worksheet of the file at sSrcFilePath whole into the active
        /// workbook, without pasting cells or shapes separately. Each copy gets the report metadata
        /// and its own name written to storage. In normal mode it also gets metadataxml as
        /// SV_MR_INFO and a "(n)" suffix. With replaceMR, its new name is looked up in a rename map
        /// parsed from metadataxml. No custom XML part is updated here.
        /// </summary>
        public void ImportReportIntoActiveWorkbook(string sSrcFilePath, string metadataxml = "", bool replaceMR = false)
        {
            Application oExcelApp = null;
            Workbook oExcelSrcWorkbook = null;

            try
            {
                // Created before the Excel check, and released together with the workbooks on the
                // success path.
                ISVConnOffice2 _rasoConnOffice = new SVConnOfficeClass();
                oExcelApp = (Application)ExtensionActivatorBase.App;
                if (oExcelApp == null)
                {
                    return;
                }
                oExcelApp.ScreenUpdating = false;
                oExcelApp.DisplayAlerts = false;
                oExcelApp.EnableEvents = false;
                Workbook oExcelWorkbook = oExcelApp.ActiveWorkbook;
                Dictionary<string, string> replacemap = new Dictionary<string, string>();
                Workbooks oExcelWorkbooks = oExcelApp.Workbooks;
                oExcelSrcWorkbook = oExcelWorkbooks.Open(sSrcFilePath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                if (oExcelSrcWorkbook == null)
                    return;

                if (replaceMR)
                {
                    // In replace mode, metadataxml is a control string of name:value pairs
                    // separated by '/'. "A:B/C:D" maps copied sheet A to B and C to D, and a
                    // repeated name keeps the last value. A pair without ':' throws
                    // IndexOutOfRangeException, and the import stops with a message box.
                    string[] controlString = metadataxml.Split('/');
                    for (int i = 0; i < controlString.Length; i++)
                    {
                        string[] nameValue = controlString[i].Split(':');
                        replacemap[nameValue[0]] = nameValue[1];

                    }
                    // The text is cleared so it is not used as metadata later.
                    metadataxml = "";

                }
                else
                {
                    // If the workbook's own metadata marks the report as relational, every
                    // "<isRelational>0" in the incoming text becomes "<isRelational>1". For
                    // example, "<isRelational>0</isRelational>" turns into
                    // "<isRelational>1</isRelational>".
                    if (ReadMRMetadata().Contains("<isRelational>1</isRelational>"))
                    {
                        metadataxml= metadataxml.Replace("<isRelational>0", "<isRelational>1");
                    }
                }



                // MR doesen't clear old report like SV. so create a missing sheet and add after
                try
                {
                    // Reading the count only probes whether the captured workbook is usable.
                    int isheetcnt = oExcelWorkbook.Sheets.Count;
                }
                catch (System.Exception)
                {
                    oExcelApp.EnableEvents = true;
                    oExcelApp.ScreenUpdating = true;
                    // When that probe fails, a new workbook becomes the destination. Events and
                    // screen updating are on while it is created, and screen updating is then
                    // turned off again. Events stay on for the rest of the import.
                    oExcelWorkbook = oExcelApp.Workbooks.Add();
                    oExcelApp.ScreenUpdating = false;
                }


                int iNumOfSheets = oExcelSrcWorkbook.Sheets.Count;

                // Sheet skipping and the chart-sheet case work as in
                // CopyDataFromOneWorkbooktoActiveSheet.
                for (int idx = 1; idx <= iNumOfSheets; idx++)
                {
                    Worksheet oSrcSheet = null;
                    Worksheet oDstSheet = null;
                    try
                    {
                        oSrcSheet = oExcelSrcWorkbook.Sheets[idx] as Worksheet;
                        string sSheetNameTemp = oSrcSheet.Name;

                        bool isVisible = oSrcSheet.Visible != XlSheetVisibility.xlSheetHidden;
                        if (isVisible == false || oSrcSheet.Visible == XlSheetVisibility.xlSheetVeryHidden)
                        {
                            if (oSrcSheet.Type == XlSheetType.xlWorksheet)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(oSrcSheet);
                                oSrcSheet = null;
                                continue;
                            }
                        }

                        try
                        {

                            // Unlike CopyDataFromOneWorkbooktoActiveSheet, the copy goes after the
                            // last sheet of the captured destination workbook, not after whatever
                            // workbook is active.
                            oSrcSheet.Copy(After: oExcelWorkbook.Sheets[oExcelWorkbook.Sheets.Count]);
                            oDstSheet = oExcelWorkbook.Sheets[oExcelWorkbook.Sheets.Count] as Worksheet;
                            oDstSheet.Activate();

                            // Writes the source's report metadata to storage while the new sheet
                            // is active.
                            SetMRCustomXMLToActiveSheet(oExcelSrcWorkbook);

                            _rasoConnOffice.StorageWrite(null, "SV_MR_ORIGINALSHEETNAME", oDstSheet.Name);
                            if (!replaceMR)
                            {
                                _rasoConnOffice.StorageWrite(null, "SV_MR_INFO", metadataxml);

                                // n is the sheet count after the copy, so a sheet copied into a
                                // workbook that now has 12 sheets gets "(12)" appended. Excel
                                // sheet names are limited to 31 characters, so a 30-character name
                                // becomes its first 27 characters plus "(12)".
                                string re = "(" + oExcelWorkbook.Sheets.Count.ToString() + ")";
                                string sheetName = oDstSheet.Name + re;
                                if (sheetName.Length > 31)
                                    sheetName = sheetName.Substring(0, 31 - re.Length) + re;
                                oDstSheet.Name = sheetName;
                            }
                            else
                            {
                                // Throws KeyNotFoundException when the copied sheet's name is not
                                // in the map. That is not a COMException, so the outer catch
                                // releases the sheets and the loop goes on.
                                oDstSheet.Name = replacemap[oDstSheet.Name];
                            }
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            // Same fallback as in the other copy methods: a blank sheet with the
                            // source name, placed at the end.
                            oDstSheet = oExcelWorkbook.Sheets.Add() as Worksheet;
                            oDstSheet.Move(Type.Missing, oExcelWorkbook.Sheets[oExcelWorkbook.Sheets.Count]);
                            oDstSheet.Name = sSheetNameTemp;

                        }
                    }
                    catch (System.Exception ex)
                    {
                        ExtensionActivatorBase.ReleaseComObjectsIfAny(oSrcSheet, oDstSheet);
                        oSrcSheet = null;
                        oDstSheet = null;
                    }
                }
                // The source closes without saving, and the success path then restores the Excel
                // settings itself.
                oExcelSrcWorkbook.Close(false);
                oExcelApp.ScreenUpdating = true;
                oExcelApp.EnableEvents = true;
                // clear the clipboard
                try
                {
                    Clipboard.Clear();
                }
                catch { }
                oExcelApp.DisplayAlerts = true;

                ExtensionActivatorBase.ReleaseComObjectsIfAny(oExcelSrcWorkbook, oExcelWorkbook, oExcelWorkbooks, _rasoConnOffice);
                // As in the other copy methods, clearing oExcelApp makes the finally block skip
                // the restore.
                oExcelApp = null;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // An early return or an exception leaves oExcelApp set.
                CloseSourceAndRestoreExcel(oExcelApp, oExcelSrcWorkbook);
            }
        }


        /// <summary>
        /// Refreshes the active workbook from the file at sSrcFilePath. A visible source sheet
        /// whose name is a key of sheetNameMap is pasted onto the existing sheet named by the key's
        /// value. Any other sheet is copied as a new sheet and, when storage holds SV_MR_INFO,
        /// stamped with it and given a "(n)" suffix. Cells keep their source positions, and shapes
        /// replace same-named shapes. The report custom XML part is then replaced from the source.
        /// </summary>
        public void CopyDataFromOneWorkbooktoAnother(string sSrcFilePath, System.Collections.Generic.Dictionary<string, string> sheetNameMap)
        {

            Application oExcelApp = null;
            Workbook oExcelSrcWorkbook = null;

            try
            {
                ISVConnOffice2 _rasoConnOffice = new SVConnOfficeClass();
                oExcelApp = (Application)ExtensionActivatorBase.App;
                if (oExcelApp == null)
                    return;
                // SV_MR_INFO is read once, before the source opens, and reused for every new
                // sheet.
                string mrInfo = _rasoConnOffice.StorageRead(null, false /*IsDelta*/, "SV_MR_INFO");


                oExcelApp.ScreenUpdating = false;
                oExcelApp.DisplayAlerts = false;
                oExcelApp.EnableEvents = false;                
                Workbook curWorkbook = oExcelApp.ActiveWorkbook;


                Workbooks oExcelWorkbooks = oExcelApp.Workbooks;
                oExcelSrcWorkbook = oExcelWorkbooks.Open(sSrcFilePath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                if (oExcelSrcWorkbook == null)
                    return;

                                
                int iNumOfSheets = oExcelSrcWorkbook.Sheets.Count;                              


                for (int idx = 1; idx <= iNumOfSheets; idx++)
                {
                    Worksheet oSrcSheet = null;
                    Worksheet oDstSheet = null;
                    try
                    {
                        oSrcSheet = oExcelSrcWorkbook.Sheets[idx] as Worksheet;
                        string sSheetNameTemp = oSrcSheet.Name;

                        bool isVisible = oSrcSheet.Visible != XlSheetVisibility.xlSheetHidden;
                        if (isVisible == false || oSrcSheet.Visible == XlSheetVisibility.xlSheetVeryHidden)
                        {
                            if (oSrcSheet.Type == XlSheetType.xlWorksheet)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(oSrcSheet);
                                oSrcSheet = null;
                                continue;
                            }
                        }


                        try
                        {
                            if (sheetNameMap.ContainsKey(sSheetNameTemp))
                            {
                                // A mapped name that does not exist makes Sheets[...] throw a
                                // COMException, so the handler below adds a blank sheet with the
                                // source name instead.
                                oDstSheet = curWorkbook.Sheets[sheetNameMap[sSheetNameTemp]] as Worksheet;
                            }
                            else
                            {
                                oSrcSheet.Copy(After: curWorkbook.Sheets[curWorkbook.Sheets.Count]);

                                oDstSheet = curWorkbook.Sheets[curWorkbook.Sheets.Count] as Worksheet;
                                oDstSheet.Activate();
                                // write info
                                _rasoConnOffice.StorageWrite(null, "SV_MR_ORIGINALSHEETNAME", oDstSheet.Name);
                                // New sheets are stamped and renamed only when metadata was found.
                                // The suffix follows the same 31-character rule as in
                                // ImportReportIntoActiveWorkbook.
                                if (mrInfo.Length > 0)
                                {
                                    _rasoConnOffice.StorageWrite(null, "SV_MR_INFO", mrInfo);
                                    string re = "(" + curWorkbook.Sheets.Count.ToString() +")";
                                    string sheetName = oDstSheet.Name + re ;
                                    if (sheetName.Length > 31)
                                        sheetName = sheetName.Substring(0, 31 - re.Length)+re;
                                    oDstSheet.Name = sheetName;
                                }
                            }
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            oDstSheet = curWorkbook.Sheets.Add() as Worksheet;
                            oDstSheet.Move(Type.Missing, curWorkbook.Sheets[curWorkbook.Sheets.Count]);
                            oDstSheet.Name = sSheetNameTemp;

                        }


                        if (oDstSheet != null)
                        {
                            int iSrcTableStartRow = oSrcSheet.UsedRange.Row;
                            int iSrcTableStartCol = oSrcSheet.UsedRange.Column;
                            // A protected destination is unprotected for the paste and protected
                            // again after the shapes are placed.
                            bool isProtecedContent = oDstSheet.ProtectContents;
                            if (isProtecedContent == true)
                            {
                                oDstSheet.Unprotect();
                            }
                            oSrcSheet.UsedRange.Copy();

                            oDstSheet.Activate();
                           
                            
                                                        

                            // Pasting at the corner of the source's own used range keeps every
                            // cell at the same address as in the source.
                            oDstSheet.Cells[iSrcTableStartRow, iSrcTableStartCol].Select();

                            try
                            {
                                oDstSheet.PasteSpecial();
                            }
                            catch (System.Exception ex)
                            {
                                // ignore pasteCoditions if clipboard has no data
                            }
                            if (oSrcSheet.Shapes.Count > 0)
                            {
                                foreach (Shape shapeItem in oSrcSheet.Shapes)
                                {
                                    try
                                    {

                                        try
                                        {
                                            // A shape with the same name is deleted first so the
                                            // paste replaces it. Shapes.Item throws when no such
                                            // shape exists, and that is ignored.
                                            Shape existingShape = oDstSheet.Shapes.Item(shapeItem.Name);
                                            if (existingShape != null)
                                                existingShape.Delete();
                                        }
                                        catch (System.Exception ex)
                                        {
                                            // the name not found exception is okay
                                        }
                                        shapeItem.Copy();
                                        // The last shape on the sheet is taken to be the pasted
                                        // one. Its name, alternative text, position and size are
                                        // copied from the source, so it lines up with the
                                        // refreshed cells and stays findable by GetActiveObjectId.
                                        oDstSheet.Paste();
                                        Shape newShapeItem = (Shape)oDstSheet.Shapes.Item(oDstSheet.Shapes.Count);
                                        newShapeItem.Name = shapeItem.Name;
                                        newShapeItem.AlternativeText = shapeItem.AlternativeText;
                                        newShapeItem.Left = shapeItem.Left;
                                        newShapeItem.Top = shapeItem.Top;
                                        newShapeItem.Width = shapeItem.Width;
                                        newShapeItem.Height = shapeItem.Height;
                                    }
                                    catch (System.Exception ex)
                                    {
                                    }
                                }
                           
                            // select default
                            oDstSheet.Range["A1"].Select();
                            }
                            if( isProtecedContent == true)
                            {
                                // Protect is called without a password.
                                oDstSheet.Protect();
                            }
                            
                            // Both sheet references are released for every sheet that reaches this
                            // point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(oSrcSheet);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(oDstSheet);                            
                            oSrcSheet = null;
                            oDstSheet = null;


                        }
                    }
                    catch (System.Exception ex)
                    {
                        ExtensionActivatorBase.ReleaseComObjectsIfAny(oSrcSheet, oDstSheet);
                        oSrcSheet = null;
                        oDstSheet = null;
                    }
                }

                // Replaces the destination's report custom XML part with the source's, as in
                // CopyDataFromOneWorkbooktoActiveSheet.
                UpdateCustomXML(oExcelSrcWorkbook, curWorkbook);

                
                oExcelSrcWorkbook.Close(false);
                oExcelApp.ScreenUpdating = true;
                oExcelApp.EnableEvents = true;
                // clear the clipboard
                try
                {
                    Clipboard.Clear();
                }
                catch { }
                oExcelApp.DisplayAlerts = true;
                ExtensionActivatorBase.ReleaseComObjectsIfAny(oExcelSrcWorkbook, curWorkbook, oExcelWorkbooks, _rasoConnOffice);
                // Clearing oExcelApp makes the finally block skip a second close and restore.
                oExcelApp = null;
                return;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);

                return;
            }
            finally
            {
                // An early return or an exception leaves oExcelApp set.
                CloseSourceAndRestoreExcel(oExcelApp, oExcelSrcWorkbook);
                m_sheetShapeList.Clear();
                
            }
        }

        /// <summary>
        /// After a copy or import that did not finish, closes the source workbook it opened and
        /// turns Excel's screen updating, events and alerts back on. Does nothing without Excel.
        /// </summary>
        private static void CloseSourceAndRestoreExcel(Application oExcelApp, Workbook oExcelSrcWorkbook)
        {
            if (oExcelApp == null)
                return;
            // Close(false) discards any changes made to the source workbook.
            if (oExcelSrcWorkbook != null)
                oExcelSrcWorkbook.Close(false);
            oExcelApp.ScreenUpdating = true;
            oExcelApp.EnableEvents = true;
            oExcelApp.DisplayAlerts = true;
        }

        private bool IsExistingShape(string sName, string sAddress)
        {
            try
            {
                foreach (KeyValuePair<string, string> keyValuePair in m_sheetShapeList)
                {
                    if (keyValuePair.Key == sAddress && keyValuePair.Value == sName)
                        return true;
                }
            }
            catch (System.Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Snapshots every shape on oSheet as (top-left A1 address, name) into m_sheetShapeList. A
        /// shape whose TopLeftCell cannot be read is left out, and the scan continues.
        /// </summary>
        private void GetExistingShapeDetails(Worksheet oSheet)
        {
            // The list is cleared first, so it only ever describes one sheet.
            m_sheetShapeList.Clear();
            foreach (Shape shapeItem in oSheet.Shapes)
            {
                try
                {
                    string shapeName = shapeItem.Name;
                    string shapeAddress = shapeItem.TopLeftCell.Address[Type.Missing, Type.Missing,
                                                                XlReferenceStyle.xlA1, Type.Missing, Type.Missing];

                    m_sheetShapeList.Add(new KeyValuePair<string, string>(shapeAddress, shapeName));
                }
                catch (System.Exception ex)
                {
                }
            }
        }


        /// <summary>
        /// Finds the first custom XML part of the source workbook that has /MRInfo/ReportId and
        /// writes its raw XML to the "MR_METADATA_XML" storage entry. That entry is the fallback
        /// GetMRMetadataObject reads for inserted reports. Nothing is written when no part matches,
        /// and unparsable parts are skipped.
        /// </summary>
        private void SetMRCustomXMLToActiveSheet(Workbook oSrcWorkbook)
        {
            Microsoft.Office.Core.CustomXMLParts oCustomXMLParts = oSrcWorkbook.CustomXMLParts;
            XmlDocument miscXmlDoc = new XmlDocument();
            Oracle.SmartView.Interop.SVRC.ISVConnOffice2 _svConnOffice = new SVConnOfficeClass();
            foreach (Microsoft.Office.Core.CustomXMLPart partItem in oCustomXMLParts)
            {
                string xml_data = partItem.XML;
                try
                {
                    miscXmlDoc.LoadXml(xml_data);
                    XmlNode gridObjectsNode = miscXmlDoc.SelectSingleNode("/MRInfo/ReportId");
                    if (gridObjectsNode != null)
                    {
                        _svConnOffice.StorageWrite(null, "MR_METADATA_XML", xml_data);
                        return;
                    }

                }
                catch (System.Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Copies the report metadata part from oSrcWorkbook into oDestWorkbook, but only by
        /// replacing an existing part: if the destination has no part with /MRInfo/ReportId,
        /// nothing is added. The first matching part on each side is the one used.
        /// </summary>
        private void UpdateCustomXML(Workbook oSrcWorkbook, Workbook oDestWorkbook)
        {             
            string strMRMetadataXml = string.Empty;

            // Despite its name, this collection holds the source workbook's parts, and
            // srcCustomXMLParts below holds the destination's.
            Microsoft.Office.Core.CustomXMLParts dstCustomXMLParts = oSrcWorkbook.CustomXMLParts;
            XmlDocument miscXmlDoc = new XmlDocument();

            foreach (Microsoft.Office.Core.CustomXMLPart srcPartItem in dstCustomXMLParts)
            {
                string srcXml_data = srcPartItem.XML;

                try
                {
                    miscXmlDoc.LoadXml(srcXml_data);

                    if (miscXmlDoc.SelectSingleNode("/MRInfo/ReportId") != null)
                    {
                        strMRMetadataXml = srcXml_data;
                        break;
                    }
                }
                catch (System.Exception ex)
                {
                }
            }

            // With no report metadata in the source, there is nothing to copy.
            if(string.IsNullOrEmpty(strMRMetadataXml))
            {
                return;
            }

            Microsoft.Office.Core.CustomXMLParts srcCustomXMLParts = oDestWorkbook.CustomXMLParts;
            
            foreach (Microsoft.Office.Core.CustomXMLPart dstPartItem in srcCustomXMLParts)
            {
                try
                {
                    miscXmlDoc.LoadXml(dstPartItem.XML);
                    if (miscXmlDoc.SelectSingleNode("/MRInfo/ReportId") != null)
                    {
                        // The old part is deleted before the source XML is added, so the
                        // destination ends up with one report part. The method stops after the
                        // first replacement.
                        dstPartItem.Delete(); 
                        srcCustomXMLParts.Add(strMRMetadataXml);
                        return;
                    }

                }
                catch (System.Exception ex)
                {
                }
            }            
        }
    }






}
