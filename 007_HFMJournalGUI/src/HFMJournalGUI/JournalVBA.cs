/*
 * Exposes journal operations to COM callers such as VBA under the ProgId set below: listing,
 * opening, creating, validating and saving journals, setting journal properties, running journal
 * actions and listing templates. Each public int method returns a HFM_JOURNAL_ERROR value cast to
 * int, and it logs any exception through Errorlog instead of letting it reach the caller. Requests
 * are written as XML into a StringBuilder, sent with HFMJournalReqRes.sendHttpRequest and checked
 * with XMLParser.ResponseOK; the other work is handed to CExtension._handler. The static DimList
 * collects dimension members across calls and instances. ListJournals fills JournalList, which
 * OpenJournal then searches, and OpenJournal calls ListJournals itself, so listing always runs
 * before opening.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Journals;
using Journals.Utils;
using Oracle.SmartView.Interop.SVRC;
using System.IO;
using Microsoft.Office.Interop.Excel;


namespace HFMJournalGUI
{
    [ComVisible(true)]
    [Guid("7D1A3C6F-2C6A-4264-834D-0DEFEE883C52")]
    [ProgId("HFMJournal.JournalCOMAccessor")]
    public class JournalVBA : IJournalVBA
    {
        /// <summary>
        /// Forwards the sheet name, empty by default, to ConnectionUtils; none of the other methods
        /// here call it.
        /// </summary>
        public void UseActiveConnectionContext(string sheetName = "")
        {
            ConnectionUtils.UseActiveConnectionContext(sheetName);
        }

        /// <summary>
        /// Per-instance list that ListJournals refills through XMLParser.ParseListJournalResponse;
        /// OpenJournal reads its PropertyList at the position where the wanted id sits in the id
        /// array parsed from the same response.
        /// </summary>
        private CJournalList JournalList = new CJournalList();
        /// <summary>
        /// Static, so it is shared by every instance and kept between calls; populateDimList only
        /// adds or overwrites entries and never removes them, so a dimension given once still
        /// reaches later OpenJournal, CreateJournal and SetJournalProperty calls that omit it.
        /// </summary>
        private static List<Dim> DimList = new List<Dim>();

        /// <summary>
        /// Zero means success and every failure is negative, so callers can test the result for
        /// less than zero; Unknown is returned only by ListTemplates when no template filter is
        /// found.
        /// </summary>
        public enum HFM_JOURNAL_ERROR
        {
            NoError = 0,
            InvalidInput = -1,
            ServerError = -2,
            InvalidGrid = -3,
            Exception = -4,
            Unknown = -5
        }

        /// <summary>
        /// Returns InvalidInput when jrnId is not in the list; a failed ListJournals ends in the
        /// catch as Exception.
        /// </summary>
        public int OpenJournal(string jrnId, ref string[] dims, ref string[] dimVals)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;

            try
            {
                populateDimList(dims, dimVals);

                string[] arrJournalIDs = null;
                string[] arrJournalLabels = null;
                int jrnIndex = 0;
                bool jrnFound = false;

                // Besides returning the ids, this call refills JournalList, and the index found
                // below is applied to that list's PropertyList.
                ListJournals(
                        ref dims,
                        ref dimVals,
                        out arrJournalIDs,
                        out arrJournalLabels);

                /* Identify the journal node from list journal*/
                for (jrnIndex = 0; jrnIndex < arrJournalIDs.Length; jrnIndex++)
                {
                    // The comparison is exact and case-sensitive, and the first match wins; for
                    // example, ids split from "10|12|15" with jrnId "12" leave jrnIndex at 1.
                    if (arrJournalIDs[jrnIndex] == jrnId)
                    {
                        jrnFound = true;
                        break;
                    }
                }

                if (jrnFound)
                {
                    //OpenJournal indecis correspond to listJournal indecis.
                    Journals.CExtension._handler.OpenJournal(JournalList.PropertyList[jrnIndex], false, DimList);
                }
                else
                {
                    // Also reached when the listing succeeds but jrnId is not among the returned
                    // ids.
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Merges the pairs into the static DimList by exact name. An unknown name is appended and
        /// a known one gets the new member, so with Period=P1 stored, a call with Period=P2 and
        /// Entity=E leaves Period=P2 plus a new Entity=E. A name repeated in one call keeps its
        /// last member, and dimVals must be at least as long as dims or the index throws.
        /// </summary>
        private void populateDimList(string[] dims, string[] dimVals)
        {
            Dim check = null;
            for (int i = 0; i < dims.Length; i++)
            {
                check = DimList.Find(x => x.Name == dims[i]);
                if (check == null)
                {
                    DimList.Add(new Dim(dims[i], dimVals[i]));
                }
                else if (check.Name == dims[i] && check.Member != dimVals[i])
                {
                    check.Member = dimVals[i];
                }
            }
        }

        /// <summary>
        /// Saves the given properties for the journal the handler reports as current, sending along
        /// the grid of the named or active sheet; the background POVs come from the journal grid by
        /// position, not from DimList.
        /// </summary>
        public int SetJournalProperty(string sheetName, ref string[] props, ref string[] propVals)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                SVConnOfficeClass smartViewOffice = new SVConnOfficeClass();

                Application officeApp = (Application)((ISVConnOffice8)smartViewOffice).GetOfficeApplication();

                // An empty name keeps whichever sheet is already active; otherwise the named sheet
                // is activated first, so that ActiveSheet below refers to it.
                if (sheetName != string.Empty)
                {
                    ((Worksheet)officeApp.Sheets[sheetName]).Activate();
                }

                // A sheet without a Smart View grid returns InvalidGrid before any request is
                // built.
                Oracle.SmartView.Interop.SVRC.SVGrid curworksheet = ((ISVConnOffice)smartViewOffice).get_WorksheetGrid(officeApp.ActiveSheet);
                if (curworksheet is null)
                {
                    return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidGrid;
                }

                string worksheetXMLGridData = ((ISVGrid6)curworksheet).Serialize(3);

                StringBuilder NewHttpRequestString = new StringBuilder();

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = false, OmitXmlDeclaration = true };

                // The list is read by position below: entries 0 to 3 are taken as Scenario, Year,
                // Period and Value, so it needs at least four entries or ElementAt throws and the
                // method returns Exception.
                List<Dim> povDims = Journals.RibbonHandler.JournalGrid.GetPOVDimList();

                using (XmlWriter xmlWriter = XmlWriter.Create(NewHttpRequestString, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();

                    xmlWriter.WriteStartElement("req_SaveJournal");

                    XMLParser.WriteSessionID(xmlWriter);
                    XMLParser.WriteStaticPreferences(xmlWriter);

                    xmlWriter.WriteStartElement("properties");
                    for (int i = 0; i < props.Length; i++)
                    {
                        // Each property name becomes an element name and its value becomes the
                        // text, e.g. props {"label"} with propVals {"J1"} gives <label>J1</label>;
                        // propVals must be at least as long as props, and a name that is not a
                        // valid XML name makes the writer throw.
                        xmlWriter.WriteStartElement(props[i]);
                        xmlWriter.WriteValue(propVals[i]);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();

                    XMLParser.WriteBackgroundPOVs(writer: xmlWriter,
                                                    ScenarioVal: povDims.ElementAt(0).Member,
                                                    YearVal: povDims.ElementAt(1).Member,
                                                    PeriodVal: povDims.ElementAt(2).Member,
                                                    ValueVal: povDims.ElementAt(3).Member);

                    xmlWriter.WriteStartElement("journalId");
                    // The id comes from the handler's current journal rather than from an
                    // argument, so the journal must already be open there.
                    xmlWriter.WriteValue(Journals.CExtension._handler.getJournalID().ToString());
                    xmlWriter.WriteEndElement();

                    /* Fetch POV and metadata nodes from received grid as subtree */
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.IgnoreWhitespace = true; // skip whitespaces
                    readerSettings.IgnoreComments = true;

                    XmlDocument xDoc = new XmlDocument();
                    XmlReader xmlReader = XmlReader.Create(new StringReader(worksheetXMLGridData), readerSettings);
                    // Copies the first node of the serialized grid, with its subtree, into the
                    // request after journalId.
                    xDoc.ReadNode(xmlReader).WriteTo(xmlWriter);

                    xmlWriter.WriteEndElement(); /* Closing whole set */

                    xmlWriter.WriteEndDocument();
                }

                // Any response that ResponseOK rejects becomes ServerError; otherwise status stays
                // NoError.
                string objResponse = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);
                if (!XMLParser.ResponseOK(objResponse))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Opens jrnlId first so that the active sheet holds its grid, then sends the same save
        /// request as the other overload, but with jrnlId as the journal id and the background POVs
        /// looked up by name in DimList. If any of Scenario, Year, Period or Value was never
        /// supplied, Find returns null and the method returns Exception.
        /// </summary>
        public int SetJournalProperty(string jrnlId, ref string[] dims, ref string[] dimVals, ref string[] props, ref string[] propVals)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                // A journal that was not found leaves the active sheet unrelated to jrnlId, so
                // nothing is saved then.
                status = OpenJournal(jrnlId, ref dims, ref dimVals);
                // InvalidInput for an unknown id, or Exception, is passed on unchanged.
                if (status != (int)JournalVBA.HFM_JOURNAL_ERROR.NoError)
                {
                    return status;
                }
                SVConnOfficeClass smartViewOffice = new SVConnOfficeClass();
                Application officeApp = (Application)((ISVConnOffice8)smartViewOffice).GetOfficeApplication();
                // No sheet is activated here; the grid is read from whatever sheet is active after
                // OpenJournal.
                Oracle.SmartView.Interop.SVRC.SVGrid curworksheet = ((ISVConnOffice)smartViewOffice).get_WorksheetGrid(officeApp.ActiveSheet);
                if (curworksheet is null)
                {
                    return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidGrid;
                }

                string worksheetXMLGridData = ((ISVGrid6)curworksheet).Serialize(3);

                StringBuilder NewHttpRequestString = new StringBuilder();

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = false, OmitXmlDeclaration = true };
                using (XmlWriter xmlWriter = XmlWriter.Create(NewHttpRequestString, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();

                    xmlWriter.WriteStartElement("req_SaveJournal");

                    XMLParser.WriteSessionID(xmlWriter);
                    XMLParser.WriteStaticPreferences(xmlWriter);

                    xmlWriter.WriteStartElement("properties");
                    for (int i = 0; i < props.Length; i++)
                    {
                        xmlWriter.WriteStartElement(props[i]);
                        xmlWriter.WriteValue(propVals[i]);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();

                    // Reads the four dimensions of the static DimList by name, so the caller may
                    // give them in any order, possibly on earlier calls.
                    XMLParser.WriteBackgroundPOVs(writer: xmlWriter,
                                                ScenarioVal: DimList.Find(x => x.Name == "Scenario").Member,
                                                YearVal: DimList.Find(x => x.Name == "Year").Member,
                                                PeriodVal: DimList.Find(x => x.Name == "Period").Member,
                                                ValueVal: DimList.Find(x => x.Name == "Value").Member);

                    xmlWriter.WriteStartElement("journalId");
                    // Written exactly as the caller gave it, whereas the other overload asks the
                    // handler for the id.
                    xmlWriter.WriteValue(jrnlId);
                    xmlWriter.WriteEndElement();

                    /* Fetch POV and metadata nodes from received grid as subtree */
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.IgnoreWhitespace = true; // skip whitespaces
                    readerSettings.IgnoreComments = true;

                    XmlDocument xDoc = new XmlDocument();
                    XmlReader xmlReader = XmlReader.Create(new StringReader(worksheetXMLGridData), readerSettings);
                    xDoc.ReadNode(xmlReader).WriteTo(xmlWriter);

                    xmlWriter.WriteEndElement(); /* Closing whole set */

                    xmlWriter.WriteEndDocument();
                }

                string objResponse = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);
                if (!XMLParser.ResponseOK(objResponse))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Sends the journal columns request and hands back the filter node under
        /// res_ListJournalInfo, which ListJournals copies into its list request. A response that
        /// ResponseOK rejects yields a null node without throwing, so the later WriteTo fails and
        /// ListJournals returns Exception; a missing root or filter node throws XmlException.
        /// </summary>
        private void ListJournalInfo(out XmlNode filterNode)
        {
            StringBuilder NewHttpRequestString = new StringBuilder();

            string responeString = string.Empty;

            XMLParser.CreateJournalColumnsRequest(NewHttpRequestString);

            responeString = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);

            if (!XMLParser.ResponseOK(responeString))
            {
                filterNode = null;
                return;
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true; // skip whitespaces
            settings.IgnoreComments = true;

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(new StringReader(responeString), settings))
            {
                xDoc.Load(reader);
            }

            if (xDoc != null)
            {
                XmlNode rootNode = xDoc.SelectSingleNode("/res_ListJournalInfo");
                if (rootNode != null)
                {
                    // The node stays owned by xDoc; ListJournals only writes a copy of it into its
                    // own request.
                    filterNode = rootNode.SelectSingleNode("./filter");
                    if (filterNode == null)
                    {
                        throw new XmlException("Journal info response has no filter node.");
                    }
                }
                else
                {
                    throw new XmlException("Journal info response has no root node.");
                }
            }
            else
            {
                throw new XmlException("Journal info response could not be read.");
            }
        }
        /// <summary>
        /// Both outputs stay null unless the list response is OK and parses; on success they hold
        /// the pipe-split ids and labels from the response.
        /// </summary>
        public int ListJournals(ref string[] dims, ref string[] dimVals, out string[] jrnlIds, out string[] jrnlLabels)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;

            jrnlIds = null; jrnlLabels = null;

            try
            {
                /* Passed POV dimensions */
                populateDimList(dims, dimVals);

                /* List Journal Info network eligible response */
                XmlNode filterNode;
                // Must run before the request is built, because its filter node is copied into it.
                ListJournalInfo(out filterNode);

                /* Suplied POV dimensions */
                string statutoryScenario = string.Empty;
                string year = string.Empty;
                string period = string.Empty;
                string value = string.Empty;

                // Only these four names are taken from this call's arrays, matched exactly; other
                // dimensions are ignored here, and a missing one is sent as an empty string.
                for (int i = 0; i < dims.Length; i++)
                {
                    switch (dims[i])
                    {
                        case "Scenario": statutoryScenario = dimVals[i]; break;
                        case "Year": year = dimVals[i]; break;
                        case "Period": period = dimVals[i]; break;
                        case "Value": value = dimVals[i]; break;
                    }
                }
                /* Prepare list journal request */
                StringBuilder NewHttpRequestString = new StringBuilder();

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = false, OmitXmlDeclaration = true };

                using (XmlWriter xmlWriter = XmlWriter.Create(NewHttpRequestString, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();

                    xmlWriter.WriteStartElement("req_listJournals");

                    XMLParser.WriteSessionID(xmlWriter);
                    XMLParser.WriteStaticPreferences(xmlWriter);
                    // Uses only this call's values, not the members kept in DimList from earlier
                    // calls.
                    XMLParser.WriteBackgroundPOVs(xmlWriter, statutoryScenario, year, period, value);
                    filterNode.WriteTo(xmlWriter);

                    xmlWriter.WriteEndElement(); /* We have the entire set to make request required for either get one journal data as well as a journal.*/
                    xmlWriter.WriteEndDocument();
                }

                string objResponse = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);
                if (!XMLParser.ResponseOK(objResponse))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
                else
                {
                    // The same response is parsed twice: once into JournalList for OpenJournal,
                    // and once into the plain arrays returned to the caller.
                    XMLParser.ParseListJournalResponse(objResponse, "res_ListJournal", JournalList);
                    parseListJournalResponse(objResponse, out jrnlIds, out jrnlLabels);
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Reads the first Journals/id and Journals/label nodes under res_ListJournal; a missing
        /// root, id or label node throws XmlException, which ListJournals turns into Exception.
        /// </summary>
        private void parseListJournalResponse(string strResponse, out string[] jrnlIds, out string[] jrnlLabels)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true; // skip whitespaces
            settings.IgnoreComments = true;

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(new StringReader(strResponse), settings))
            {
                xDoc.Load(reader);
            }

            if (xDoc != null)
            {
                XmlNode mainNode = xDoc.SelectSingleNode("/res_ListJournal");
                if (mainNode != null)
                {
                    XmlNode idList = mainNode.SelectSingleNode("./Journals/id");
                    XmlNode labelList = mainNode.SelectSingleNode("./Journals/label");
                    if (idList != null && labelList != null)
                    {
                        // Both nodes hold pipe-separated lists that pair by index, e.g. "10|12"
                        // and "A|B" give ids {"10","12"} and labels {"A","B"}; an empty text gives
                        // a one-element array holding an empty string.
                        jrnlIds = idList.InnerText.Split('|');
                        jrnlLabels = labelList.InnerText.Split('|');
                    }
                    else
                    {
                        throw new XmlException("Journal list response has no id or label node.");
                    }
                }
                else
                {
                    throw new XmlException("Journal list response has no root node.");
                }
            }
            else
            {
                throw new XmlException("Journal list response could not be read.");
            }
        }

        /// <summary>
        /// Checks the input before any work: null dims or dimVals, an empty or unknown
        /// templateType, or a null templateNames for standard or recurring gives InvalidInput.
        /// templateType must match exactly in lower case, and for blank templateNames may be null.
        /// </summary>
        public int CreateJournal(
                            ref string[] dims,
                            ref string[] dimVals,
                            string templateType,        //blank|standard|recurring
                            ref string[] templateNames)
        {
            if (dims == null || dimVals == null || templateType == "")
            {
                return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput;
            }
            if (templateType != "blank" && templateType != "standard" && templateType != "recurring")
            {
                return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput;
            }

            //Manage blank, Standard and recurring with name. incase of standard and recuring template names is required
            if (templateType == "standard" || templateType == "recurring")
            {
                if (templateNames == null)
                {
                    return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput;
                }
            }

            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                // Passes the whole static DimList, so dimensions supplied on earlier calls go
                // along with this call's ones.
                populateDimList(dims, dimVals);
                CExtension._handler.CreateJournalForSelectedTemplate(DimList, templateType, templateNames);
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Returns ServerError when the handler reports the journal invalid; the error arrays are
        /// whatever the handler sets and start out as null.
        /// </summary>
        public int ValidateJournal(out string[] errNames, out string[] errValues)
        {
            errNames = null; errValues = null;
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                if (!CExtension._handler.ValidateJournal(out errNames, out errValues))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Copies the recognised property names onto the shared RibbonHandler.JournalItemProperties
        /// and asks the handler to save; unlike CreateJournal, this method does not touch DimList.
        /// </summary>
        public int SaveJournal(ref string[] props, ref string[] propVals, ref string[] dims, ref string[] dimVals)
        {
            if (props == null || propVals == null || dims == null || dimVals == null)
            {
                return (int)JournalVBA.HFM_JOURNAL_ERROR.InvalidInput;
            }
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                JournalProperties PropertyObject = Journals.RibbonHandler.JournalItemProperties;
                for (int i = 0; i < props.Length; i++)
                {
                    // Names must match exactly; unknown names are skipped without error.
                    switch (props[i])
                    {
                        case "label":
                            PropertyObject.Label = propVals[i];
                            break;
                        case "description":
                            PropertyObject.Description = propVals[i];
                            break;
                        case "type":
                            PropertyObject.Type = propVals[i];
                            break;
                        case "balance_type":
                            PropertyObject.BalanceType = propVals[i];
                            break;
                        case "group":
                            PropertyObject.Group = propVals[i];
                            break;
                        case "security":
                            PropertyObject.SecurityClass = propVals[i];
                            break;
                        case "readonly":
                            // Any value other than "0" sets ReadOnly, so "1" and "false" both give
                            // true; a null value throws and the method returns Exception.
                            PropertyObject.ReadOnly = !propVals[i].Equals("0");
                            break;
                    }
                }
                PropertyObject.Id = -1; //New journal

                //Populate the POV dimensions if none exist before sending the request
                if (Journals.RibbonHandler.JournalGrid.povDims.Count == 0)
                {
                    // Dimensions are added only when the grid has no POVs yet; if it already has
                    // some, dims and dimVals go unused, though they still must be non-null.
                    for (int i = 0; i < dims.Length; i++)
                    {
                        Journals.POV pov = new Journals.POV();
                        pov.name = dims[i];
                        pov.pov = dimVals[i];
                        Journals.RibbonHandler.JournalGrid.povDims.Add(pov);
                    }
                }

                if (!CExtension._handler.SaveJournal(false))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Passes the action name to the handler unchanged; a false result becomes ServerError.
        /// </summary>
        public int PerformAction(string action)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;
            try
            {
                if (!CExtension._handler.onJournalActions(action))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
        /// <summary>
        /// Fetches the filter node under res_listJournalTemplateInfo. Unlike ListJournalInfo, it
        /// does not throw when the response is rejected or lacks the root or filter node; each of
        /// those cases leaves filterNode null, which ListTemplates maps to Unknown.
        /// </summary>
        private void ListTemplateInfo(out XmlNode filterNode)
        {
            filterNode = null;
            StringBuilder NewHttpRequestString = new StringBuilder();
            try
            {
                XMLParser.CreateListJournalTemplateInfoRequest(NewHttpRequestString);

                //Request the journal template info, used only to extract the filter node
                string responeString = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);
                if (XMLParser.ResponseOK(responeString))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.IgnoreWhitespace = true; // skip whitespaces
                    settings.IgnoreComments = true;

                    XmlDocument xDoc = new XmlDocument();
                    using (XmlReader reader = XmlReader.Create(new StringReader(responeString), settings))
                    {
                        xDoc.Load(reader);
                    }

                    if (xDoc != null)
                    {
                        XmlNode rootNode = xDoc.SelectSingleNode("/res_listJournalTemplateInfo");
                        if (rootNode != null)
                        {
                            filterNode = rootNode.SelectSingleNode("./filter");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the pipe-split template types and labels, which pair by index. A missing root or
        /// node leaves both null without throwing, so ListTemplates then reports NoError with null
        /// outputs.
        /// </summary>
        private void parseListTemplatesResponse(string strResponse, out string[] templateType, out string[] templateName)
        {
            templateType = null; templateName = null;

            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true; // skip whitespaces
                settings.IgnoreComments = true;

                XmlDocument xDoc = new XmlDocument();
                using (XmlReader reader = XmlReader.Create(new StringReader(strResponse), settings))
                {
                    xDoc.Load(reader);
                }

                if (xDoc != null)
                {
                    XmlNode mainNode = xDoc.SelectSingleNode("/res_listJournalTemplates");
                    if (mainNode != null)
                    {
                        XmlNode idList = mainNode.SelectSingleNode("./templates/templateType");
                        XmlNode labelList = mainNode.SelectSingleNode("./templates/label");
                        if (idList != null && labelList != null)
                        {
                            templateType = idList.InnerText.Split('|');
                            templateName = labelList.InnerText.Split('|');
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Makes two requests: the template info request to get a filter node, then
        /// req_listJournalTemplates carrying only the session and that filter, without preferences
        /// or POVs.
        /// </summary>
        public int ListTemplates(out string[] templateType, out string[] templateName)
        {
            int status = (int)JournalVBA.HFM_JOURNAL_ERROR.NoError;

            templateType = null; templateName = null;
            try
            {
                /* List Template info request */
                XmlNode filterNode;
                ListTemplateInfo(out filterNode);

                if (filterNode == null)//list filter node is null
                {
                    return (int)JournalVBA.HFM_JOURNAL_ERROR.Unknown;
                }

                /* Prepare list journal template request */
                StringBuilder NewHttpRequestString = new StringBuilder();

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = false, OmitXmlDeclaration = true };

                using (XmlWriter xmlWriter = XmlWriter.Create(NewHttpRequestString, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();

                    xmlWriter.WriteStartElement("req_listJournalTemplates");

                    XMLParser.WriteSessionID(xmlWriter);
                    filterNode.WriteTo(xmlWriter);

                    xmlWriter.WriteEndElement(); /* We have the entire set to make request required for either get one journal data as well as a journal.*/
                    xmlWriter.WriteEndDocument();
                }
                //## List template request construction end

                //Make List Template request
                string objResponse = HFMJournalReqRes.sendHttpRequest(NewHttpRequestString);
                // A rejected response returns ServerError and leaves both outputs null.
                if (!XMLParser.ResponseOK(objResponse))
                {
                    status = (int)JournalVBA.HFM_JOURNAL_ERROR.ServerError;
                }
                else
                {
                    parseListTemplatesResponse(objResponse, out templateType, out templateName);
                }
            }
            catch (Exception ex)
            {
                Errorlog.LogMessage(ex.Message, true);
                status = (int)JournalVBA.HFM_JOURNAL_ERROR.Exception;
            }
            return status;
        }
    }
}
