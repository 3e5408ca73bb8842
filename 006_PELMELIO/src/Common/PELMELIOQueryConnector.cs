/*
 * Saves a query's link to a report view as an XML string and restores it from that string.
 * QueryConnection holds the report path, view name and type, render format, refresh option,
 * definition XML, view structure, page and section selections, section and pie indices and sheet
 * location. Serialize writes all of these into one Persist element, and Deserialize, which the
 * string constructor runs, reads the same element back into the fields. PersistSectionData and
 * PersistPieData each hold an index and a pipe-joined list of sibling ids and build their own
 * fragment, which Serialize embeds. SVPagePrompt holds one key/display pair and writes it as a
 * Pair element. Both Serialize and Deserialize log exceptions and swallow them, so a failure gives
 * an empty string or a partly filled object.
 */
using System;
using System.Windows.Forms;
using oracle.bi.ui.cs.svs;
using System.Xml;
using System.Xml.XPath;
using Oracle.SmartView.Interop.SVRC;
using System.Collections;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata;
using System.Text;
using PELMELIO.Utils;
using groupKeyValue = System.Collections.Generic.SortedDictionary<System.String, System.Collections.Generic.KeyValuePair<System.Int32, System.Collections.Generic.Queue<System.Object>>>;



namespace PELMELIO.Common
{
    /// <summary>
    /// Keeps the selected pie index and its sibling pie ids so they survive a save and reload.
    /// QueryConnection writes its fragment directly under Persist and rebuilds it from PieIndex and
    /// AllPieIds.
    /// </summary>
    public class PersistPieData
    {
        /// <summary>
        /// Starts at -1. This value is written as PieIndex even when no pie was ever chosen.
        /// </summary>
        int _pieChartIdx = -1;

        /// <summary>
        /// Holds pie ids as strings. The setter accepts null; AddToPieSiblings and
        /// GeneratePersistString handle null, but NumberOfPies would throw.
        /// </summary>
        ArrayList _pieSiblings = new ArrayList();

        internal int PieChartIndex
        {
            get { return _pieChartIdx; }
            set { _pieChartIdx = value; }
        }

        internal ArrayList PieSiblings
        {
            get { return _pieSiblings; }
            set { _pieSiblings = value; }
        }

        /// <summary>
        /// Counts the stored sibling ids, which never include the empty pieces that
        /// AddAllPieSiblings skips.
        /// </summary>
        internal int NumberOfPies
        {
            get { return _pieSiblings.Count; }

        }

        /// Initializes the set of siblings
        internal void AddAllPieSiblings(string pieIdList)
        {
            // Split on a non-null string always returns at least one element, so the check below
            // always passes and the old list is always replaced. An empty argument leaves an empty
            // list, and a null argument throws here.
            string[] sibling_Ids = pieIdList.Split('|');
            if (sibling_Ids.Length > 0)
            {
                _pieSiblings = new ArrayList();

                foreach (string pieID in sibling_Ids)
                {
                    // last one will be empty
                    if (pieID != null && pieID.Length > 0)
                    {
                        _pieSiblings.Add(pieID);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one id and creates the list first if it was set to null. Duplicates are kept.
        /// </summary>
        internal void AddToPieSiblings(string pieId)
        {
            if (_pieSiblings == null)
            {
                _pieSiblings = new ArrayList();
            }
            _pieSiblings.Add(pieId);

        }

        /// <summary>
        /// Builds the fragment that is read back under Persist. For index 2 with siblings "a" and
        /// "b" it gives "&lt;PieIndex&gt;2&lt;/PieIndex&gt;" and
        /// "&lt;AllPieIds&gt;a|b&lt;/AllPieIds&gt;", each followed by a line break. The ids are not
        /// escaped, so any '|' inside an id would split into extra ids on reload.
        /// </summary>
        internal string GeneratePersistString()
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("<PieIndex>");
            sBuilder.Append(_pieChartIdx);
            sBuilder.AppendLine("</PieIndex>");


            if (_pieSiblings != null)
            {
                sBuilder.Append("<AllPieIds>");

                foreach (string pieId in _pieSiblings)
                {
                    sBuilder.Append(pieId + "|");
                }
                // Drops the trailing '|' left by the loop, so a list of "a" and "b" ends as "a|b".
                // With no ids the element stays empty and nothing is removed.
                if (_pieSiblings.Count > 0)
                    sBuilder.Remove(sBuilder.Length - 1, 1);
                sBuilder.AppendLine("</AllPieIds>");
            }
            return sBuilder.ToString();
        }

    }

    /// <summary>
    /// Holds one section's index and its sibling section ids for a view with several sections.
    /// QueryConnection keeps a list of these and wraps each fragment in a Section element.
    /// </summary>
    class PersistSectionData
    {
        int _sectionIdx = -1;


        ArrayList _siblingSections = new ArrayList();

        internal int SectionIndex
        {
            get { return _sectionIdx; }
            set { _sectionIdx = value; }
        }

        internal ArrayList SiblingSections
        {
            get { return _siblingSections; }
            set { _siblingSections = value; }
        }

        /// <summary>
        /// Throws if SiblingSections was set to null.
        /// </summary>
        internal int NumberOfSections
        {
            get { return _siblingSections.Count; }
        }

        /// Initializes the set of siblings
        internal void AddAllSectionSiblings(string sectionIdList)
        {
            // Works like AddAllPieSiblings: Split always yields at least one element, so the list
            // is always replaced, and empty pieces such as the one after a trailing '|' are
            // skipped.
            string[] sibling_Ids = sectionIdList.Split('|');
            if (sibling_Ids.Length > 0)
            {
                _siblingSections = new ArrayList();

                foreach (string sectionID in sibling_Ids)
                {
                    // last one will be empty
                    if (sectionID != null && sectionID.Length > 0)
                    {
                        _siblingSections.Add(sectionID);
                    }
                }
            }
        }

        internal void AddToSectionSiblings(string sectionId)
        {
            if (_siblingSections == null)
            {
                _siblingSections = new ArrayList();
            }
            _siblingSections.Add(sectionId);

        }

        /// <summary>
        /// Produces SectionIndex and AllSectionIds with no outer element, because the caller
        /// supplies the Section wrapper. For index 0 with ids "s1" and "s2" the text is
        /// "&lt;SectionIndex&gt;0&lt;/SectionIndex&gt;" and
        /// "&lt;AllSectionIds&gt;s1|s2&lt;/AllSectionIds&gt;".
        /// </summary>
        internal string GenerateXML()
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("<SectionIndex>");
            sBuilder.Append(_sectionIdx);
            sBuilder.AppendLine("</SectionIndex>");


            if (_siblingSections != null)
            {
                sBuilder.Append("<AllSectionIds>");

                foreach (string sectionId in _siblingSections)
                {
                    sBuilder.Append(sectionId + "|");
                }
                if (_siblingSections.Count > 0)
                    sBuilder.Remove(sBuilder.Length - 1, 1);
                sBuilder.AppendLine("</AllSectionIds>");
            }
            return sBuilder.ToString();
        }
    }

    /// <summary>
    /// Represents one query placed from a report view. An instance comes either from a service
    /// manager (new id, live context) or from a saved string (everything restored by Deserialize).
    /// </summary>
    public class QueryConnection
    {
        protected string _ID;
        /// <summary>
        /// Written as Connection in preference to the service manager's context. When read back,
        /// the manager's value replaces it if a manager is set.
        /// </summary>
        private string connectionContext;
        protected string _reportPath;
        protected string _viewName;
        protected ViewType _viewType;
        private RenderFormat _renderFormat;
        protected string _defnXML;
        /// <summary>
        /// Stored and restored as raw markup through InnerXml, not as escaped text, so it must be
        /// well-formed XML or the saved document will not load.
        /// </summary>
        internal string FlattenXML;
        protected ViewImportSource viewSource;
        protected string _customData;
        /// <summary>
        /// Stays null unless set or restored. Serialize writes a Location element only when it is
        /// non-null.
        /// </summary>
        internal BIViewLocation viewLocation { get; set; }
        protected PELMELIOServiceManager _PELMELIOServiceMgr;
        public PELMELIOServiceManager ServiceManger
        {
            get { return _PELMELIOServiceMgr; }
            set { _PELMELIOServiceMgr = value; }
        }
        /// <summary>
        /// Starts as a plain BIViewStructure. Deserialize replaces it with a tabular or chart
        /// structure for Table, Pivot and Chart views, and other view types keep the base instance.
        /// </summary>
        BIViewStructure viewStruct = new BIViewStructure();
        protected List<SVPrompt> _promptsSelection = new List<SVPrompt>();
        protected ArrayList _sectionSelection = new ArrayList();
        protected ArrayList _pageSelection = new ArrayList();

        /// <summary>
        /// Is replaced during Deserialize only when the saved XML contains PieIndex. Otherwise the
        /// default with index -1 and no siblings remains.
        /// </summary>
        PersistPieData pieData = new PersistPieData();

        /// <summary>
        /// Holds PersistSectionData items. Deserialize appends to it and does not clear it first.
        /// </summary>
        ArrayList sectionDataList = new ArrayList();
        /// <summary>
        /// Written together with the chart index as attributes of the Sections element. Both stay
        /// at -1 until set.
        /// </summary>
        int _curSectionIdx = -1;
        int _curChartIdx = -1;
        
        RefreshOption refreshPreference = RefreshOption.AllowDataRefresh;
        /// <summary>
        /// Used here only to write trace messages. It is a field initializer, so it already exists
        /// when the string constructor calls Deserialize.
        /// </summary>
        Oracle.SmartView.Interop.SVRC.ISVConnector m_svc = new SVConnectorClass();

        /// <summary>
        /// Gives a new query a fresh identity and copies the manager's current connection context,
        /// so Serialize can write a Connection even if the manager is later replaced.
        /// </summary>
        public QueryConnection(PELMELIOServiceManager pelmelioSvsMgr)
        {
            // The "N" format gives 32 hex digits with no hyphens.
            _ID = System.Guid.NewGuid().ToString("N");
            _PELMELIOServiceMgr = pelmelioSvsMgr;
            connectionContext = pelmelioSvsMgr.ConnectionContext;
        }

        /// <summary>
        /// Rebuilds a query from text made by Serialize. Field initializers have already run, so
        /// the lists and m_svc exist. ServiceManger is still null here, which means the persisted
        /// Connection value is kept.
        /// </summary>
        public QueryConnection(string SerializedData)
        {
            _customData = SerializedData;
            Deserialize();
        }
        /// <summary>
        /// Writes elements in the order Deserialize looks them up: QueryID, Connection, Source,
        /// ViewInfo, ViewDefn, PageSelection, SectionSelection, Sections, pie data, then Location.
        /// Any exception makes the method return an empty string.
        /// </summary>
        public virtual string Serialize()
        {
            
            m_svc.Trace("Entering QueryConnection:Serialize", Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);
            try
            {
                /* Serialize the XML */

                StringBuilder sBuilder = new StringBuilder();

                #region Persist
                sBuilder.AppendLine("<Persist>");

                #region QueryID
                sBuilder.Append("<QueryID>");
                sBuilder.Append(_ID);
                sBuilder.AppendLine("</QueryID>");
                #endregion

                #region Connection
                // Connection is left out only when there is neither a stored context nor a
                // manager. Deserialize then catches the failed lookup and leaves the context null.
                if (_PELMELIOServiceMgr != null || !String.IsNullOrEmpty(connectionContext))
                {
                    sBuilder.Append("<Connection>");
                    if (!String.IsNullOrEmpty(connectionContext))
                    {
                        sBuilder.Append(connectionContext);
                    }
                    else
                    {
                        sBuilder.Append(_PELMELIOServiceMgr.ConnectionContext);
                    }
                    sBuilder.AppendLine("</Connection>");
                }
                #endregion

                sBuilder.Append("<Source>");
                sBuilder.Append(EnumUtils.ConvertToText(viewSource));
                sBuilder.AppendLine("</Source>");

                #region ViewInfo
                sBuilder.AppendLine("<ViewInfo>");

                sBuilder.Append("<ReportPath>");
                // The path and view name are passed through Utility.Encode, and the sheet names in
                // Location are too. The definition XML below is appended unencoded so it stays
                // markup.
                sBuilder.Append(Utility.Encode(_reportPath));
                sBuilder.AppendLine("</ReportPath>");

                sBuilder.Append("<ViewName>");
                sBuilder.Append(Utility.Encode(_viewName));
                sBuilder.AppendLine("</ViewName>");


                sBuilder.Append("<ViewType>");
                sBuilder.Append(EnumUtils.ConvertToText(_viewType));
                sBuilder.AppendLine("</ViewType>");

                sBuilder.Append("<RenderFormat>");
                sBuilder.Append(EnumUtils.ConvertToText(_renderFormat));
                sBuilder.AppendLine("</RenderFormat>");

                sBuilder.Append("<RefreshOption>");
                sBuilder.Append(refreshPreference.ToString());
                sBuilder.AppendLine("</RefreshOption>");

                // DefnXML and FlattenXML are inserted as child markup. Deserialize reads them back
                // with InnerXml, which returns the same inner content.
                sBuilder.Append("<DefnXML>");
                sBuilder.Append(_defnXML);
                sBuilder.AppendLine("</DefnXML>");
                // if flattenXML is there write it
                if (FlattenXML != null)
                {
                    sBuilder.Append("<FlattenDefnXML>");
                    sBuilder.Append(FlattenXML);
                    sBuilder.AppendLine("</FlattenDefnXML>");
                }
                sBuilder.AppendLine("</ViewInfo>");

                #endregion

                #region ViewDefn
                // The view structure writes its own content here. Deserialize hands this node back
                // to the structure and also reads Prompts, Pages and Sections from inside it.
                sBuilder.AppendLine("<ViewDefn>");
                if (viewStruct != null)
                    sBuilder.Append(viewStruct.GeneratePersistString());
                sBuilder.AppendLine("</ViewDefn>");
                #endregion 

                #region PageSelection
                sBuilder.AppendLine("<PageSelection>");
                if (_pageSelection != null)
                {
                    foreach (SVPagePrompt selection in _pageSelection)
                    {
                        sBuilder.Append(selection.Serialize());
                    }
                }
                sBuilder.AppendLine("</PageSelection>");
                #endregion

                #region SectionSelection
                sBuilder.AppendLine("<SectionSelection>");
                if (_sectionSelection != null)
                {
                    // Each entry is XML-escaped and wrapped in its own element, so Deserialize reads
                    // it back as one child node.
                    foreach (string selection in _sectionSelection)
                    {
                        sBuilder.Append("<Selection>");
                        sBuilder.Append(System.Security.SecurityElement.Escape(selection));
                        sBuilder.Append("</Selection>");
                    }
                }
                sBuilder.AppendLine("</SectionSelection>");
                #endregion
                 
                #region Sections
                // AppendLine leaves a line break inside the CurrentIndex attribute value.
                // Convert.ToInt32 accepts the surrounding whitespace when the value is read back.
                sBuilder.AppendLine("<Sections CurrentIndex=\"");
                sBuilder.Append(_curSectionIdx);
                sBuilder.Append("\" CurrentChartIndex=\"");
                sBuilder.Append(_curChartIdx);
                sBuilder.Append("\">");

                // Serialize multiple sections within the same tab.
                foreach (PersistSectionData secData in sectionDataList)
                {
                    sBuilder.Append("<Section>");
                    sBuilder.Append(secData.GenerateXML());
                    sBuilder.AppendLine("</Section>");
                }

                sBuilder.AppendLine("</Sections>");

                // The pie fragment sits directly under Persist, after Sections, which is where
                // Deserialize looks for PieIndex and AllPieIds.
                if (pieData != null)
                    sBuilder.Append(pieData.GeneratePersistString());
                #endregion

                #region location
                // if location is not null
                if (viewLocation != null)
                {
                    sBuilder.AppendLine("<Location>");
                    sBuilder.Append("<SourceSheetName>");
                    sBuilder.Append(Utility.Encode(viewLocation.sourceSheetName));
                    sBuilder.AppendLine("</SourceSheetName>");
                    sBuilder.Append("<PivotSheetName>");
                    sBuilder.Append(Utility.Encode(viewLocation.destinationSheetName));
                    sBuilder.AppendLine("</PivotSheetName>");
                    // Range is "startRow|startCol|endRow|endCol", for example "3|1|20|8".
                    // Deserialize splits it back in that order.
                    sBuilder.Append(
                        "<Range>"
                        + viewLocation.rangeStartRow.ToString() + "|"
                        + viewLocation.rangeStartCol.ToString() + "|"
                        + viewLocation.rangeEndRow.ToString() + "|"
                        + viewLocation.rangeEndCol.ToString()
                        + "</Range>"
                        );
                    sBuilder.AppendLine("</Location>");
                }
                #endregion
                sBuilder.Append("</Persist>");
                #endregion 

                m_svc.Trace("Exiting QueryConnection:Serialize", Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);

                /* Return serialized data */
                return sBuilder.ToString();

            }
            catch (Exception e)
            {
                m_svc.Trace("QueryConnection:Serialize returned exception " + e.Message, Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);
                // Callers get an empty string, not an exception, when any value fails to
                // serialize.
                return "";
            }
        }

        /// <summary>
        /// Fills the fields from _customData. An exception at any step is logged and stops the
        /// method, so fields read before the failure keep their new values and the rest keep their
        /// defaults.
        /// </summary>
        public virtual void Deserialize()
        {

            m_svc.Trace("Entering QueryConnection:DeSerialize ", Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Loading parses the whole string first. Malformed text throws here and is caught
                // by the outer handler before any field changes.
                xmlDoc.LoadXml(_customData);
                string xpath = "Persist";
                XmlNode xRoot = xmlDoc.SelectSingleNode(xpath);

                xpath = "QueryID";
                // A missing QueryID gives a null node and throws, which ends deserialization.
                XmlNode xNode = xRoot.SelectSingleNode(xpath);
                ID = xNode.InnerText;

                try
                {
                    // A missing Connection element makes InnerText throw on a null node. The empty
                    // catch below leaves connectionContext unchanged in that case.
                    xpath = "Connection";
                    xNode = xRoot.SelectSingleNode(xpath);
                    connectionContext = xNode.InnerText;
                    // A live manager's context wins over the saved one.
                    if (_PELMELIOServiceMgr != null)
                    {
                        connectionContext = _PELMELIOServiceMgr.ConnectionContext;
                    }
                }
                catch
                {
                    //Ignore the exceptions wbcause the persist data generated by earlier versions doesn't contain
                    //the ConnectionContext.
                }


                xpath = "Source";
                xNode = xRoot.SelectSingleNode(xpath);
                // Without Source the method returns early. The view info, selections, sections and
                // location are then not restored.
                if (xNode == null || xNode.InnerText == null)
                    return;

                ImportSource = EnumUtils.ConvertToViewSourceEnum(xNode.InnerText);
                xpath = "ViewInfo";
                XmlNode xViewInfo = xRoot.SelectSingleNode(xpath);

                xpath = "ReportPath";
                xNode = xViewInfo.SelectSingleNode(xpath);
                ReportPath = xNode.InnerText;

                xpath = "ViewName";
                xNode = xViewInfo.SelectSingleNode(xpath);
                ViewName = xNode.InnerText;

                xpath = "ViewType";
                xNode = xViewInfo.SelectSingleNode(xpath);
                VwType = EnumUtils.ConvertToViewTypeEnum(xNode.InnerText);

                xpath = "RenderFormat";
                xNode = xViewInfo.SelectSingleNode(xpath);
                // RenderFormat and RefreshOption are parsed by enum name. A saved name that does
                // not match a member throws and ends deserialization.
                RenderFormat = (RenderFormat)Enum.Parse(typeof(RenderFormat), xNode.InnerText);

                xpath = "RefreshOption";
                xNode = xViewInfo.SelectSingleNode(xpath);
                refreshPreference = (RefreshOption)Enum.Parse(typeof(RefreshOption), xNode.InnerText);

                xpath = "DefnXML";
                xNode = xViewInfo.SelectSingleNode(xpath);
                // InnerXml keeps the child markup that Serialize inserted raw.
                DefnXML = xNode.InnerXml;

                xpath = "FlattenDefnXML";
                xNode = xViewInfo.SelectSingleNode(xpath);
                if (xNode != null)
                    FlattenXML = xNode.InnerXml;

                xpath = "ViewDefn";
                XmlNode xViewDefn = xRoot.SelectSingleNode(xpath);

                // Table and Pivot both map to the tabular structure. Any other type keeps the
                // current structure before Deserialize runs on it.
                if (VwType == ViewType.Table)
                {
                    ViewStructure = new BITabularViewStructure();
                }
                else if (VwType == ViewType.Pivot)
                {
                    ViewStructure = new BITabularViewStructure();
                }
                else if (VwType == ViewType.Chart)
                {
                    ViewStructure = new BIChartViewStructure();
                }

                if (ViewStructure != null)
                    ViewStructure.Deserialize(xViewDefn);

                #region prompts Parsing
                xpath = "Prompts";
                // Prompts, Pages and Sections are children of ViewDefn and are separate from the
                // Sections element under Persist read further down.
                XmlNode xPrompts = xViewDefn.SelectSingleNode(xpath);

                if (xPrompts != null)
                {
                    XmlNodeList xPromptList = xPrompts.ChildNodes;
                    if (xPromptList != null)
                    {
                        _promptsSelection = new List<SVPrompt>();
                        foreach (XmlNode prompt in xPromptList)
                        {
                            SVPrompt aPrompt = new SVPrompt(prompt);
                            _promptsSelection.Add(aPrompt);
                        }
                    }
                }
                #endregion

                #region pages Parsing
                xpath = "Pages";
                XmlNode xPages = xViewDefn.SelectSingleNode(xpath);

                if (xPages != null)
                {
                    // Each PageId moves that column onto the structure's page edge. SectionId
                    // nodes below do the same for the section edge.
                    XmlNodeList xPageList = xPages.SelectNodes("PageId");
                    if (xPageList != null)
                    {
                        foreach (XmlNode page in xPageList)
                        {
                            ViewStructure.AddColumnToPageEdge(page.InnerText);
                        }
                    }
                }
                #endregion

                #region sections Parsing
                xpath = "Sections";
                XmlNode xSections = xViewDefn.SelectSingleNode(xpath);

                if (xSections != null)
                {
                    XmlNodeList xSectionsList = xSections.SelectNodes("SectionId");
                    if (xSectionsList != null)
                    {
                        foreach (XmlNode section in xSectionsList)
                        {
                            ViewStructure.AddColumnToSectionEdge(section.InnerText);
                        }
                    }
                }
                #endregion


                #region pagesSelection Parsing
                xpath = "PageSelection";
                xNode = xRoot.SelectSingleNode(xpath);

                if (xNode != null)
                {
                    // An empty PageSelection gives a fresh empty list. Otherwise the entries are
                    // appended to the existing list.
                    if (xNode.ChildNodes.Count <= 0) //no values persisted: of type SVPagePrompt
                    {
                        _pageSelection = new ArrayList();
                    }
                    else
                    {
                        foreach (XmlNode selection in xNode.ChildNodes)
                        {
                            // Each Pair is "key|display", as written by SVPagePrompt.Serialize.
                            // For "42|North" the key becomes the string "42" and the display
                            // "North". A Pair with no '|' makes temp[1] throw.
                            String[] temp = selection.InnerText.Trim().ToString().Split('|');
                            SVPagePrompt pagePrompt = new SVPagePrompt();
                            SVPagePrompt.PagePromptValuePair pagePromptValPair = new SVPagePrompt.PagePromptValuePair();
                            pagePromptValPair.KeyValue = temp[0];
                            pagePromptValPair.DisplayValue = temp[1];
                            pagePrompt.PersistedPagePromptValuePair = pagePromptValPair;
                            _pageSelection.Add(pagePrompt);
                        }
                    }
                }
                #endregion

                #region sectionsSelection Parsing
                xpath = "SectionSelection";
                xNode = xRoot.SelectSingleNode(xpath);
                if (xNode != null)
                {

                    // InnerText undoes the escaping from Serialize, so each string comes back as
                    // it was before it was saved. The list is replaced, not appended to.
                    ArrayList arr = new ArrayList();
                    XmlNodeList nodetemp = xNode.ChildNodes;
                    for (int i = 0; i < nodetemp.Count; i++)
                        arr.Add(nodetemp.Item(i).InnerText.Trim());

                    _sectionSelection = arr;
                }
                #endregion

                #region pieIndex Parsing
                // PieIndex and AllPieIds are looked up directly under Persist, where Serialize
                // writes them. pieData keeps its default unless the saved XML carries them.
                xpath = "PieIndex";
                xNode = xRoot.SelectSingleNode(xpath);
                if (xNode != null)
                {
                    pieData = new PersistPieData();
                    // int.Parse throws on a non-numeric index, which ends deserialization before
                    // Sections and Location are read.
                    pieData.PieChartIndex = int.Parse(xNode.InnerText.Trim());
                   
                    xpath = "AllPieIds";

                    xNode = xRoot.SelectSingleNode(xpath);
                    if (xNode != null)
                    {
                        // Sibling ids are added only if AllPieIds is present. Otherwise the new
                        // PersistPieData keeps its empty list.
                        pieData.AddAllPieSiblings(xNode.InnerText.Trim());
                        
                    }

                }
                #endregion

                xpath = "Sections";
                XmlNode xSectionNode = xRoot.SelectSingleNode(xpath);
                // Sections and both of its attributes are required at this point. If either is
                // missing, a null reference is thrown and caught by the outer handler, and
                // Location is not read.
                _curSectionIdx = Convert.ToInt32(xSectionNode.Attributes["CurrentIndex"].Value);
                _curChartIdx = Convert.ToInt32(xSectionNode.Attributes["CurrentChartIndex"].Value);

                // Children without a SectionIndex, such as tabs built only from pie data, are
                // skipped and add nothing to sectionDataList.
                XmlNodeList nodeList = xRoot.SelectSingleNode(xpath).ChildNodes;
                if (nodeList != null && nodeList.Count > 0)
                {
                    // Check if there are multiple chart/pie/table/pivot inside a tab. This would make sense only for AW reports.
                    foreach (XmlNode XRootChild in nodeList)
                    {
                        // Some tabs formed only by collapsing multiple pies to a single pie chart. So Section may be null and just PieChartInfo.
                        #region Update Section Data
                        xpath = "SectionIndex";
                        xNode = XRootChild.SelectSingleNode(xpath);

                        #region SectionIndex
                        if (xNode != null)
                        {
                            // Each Section child becomes one PersistSectionData, kept in document
                            // order.
                            PersistSectionData data = new PersistSectionData();

                            data.SectionIndex = int.Parse(xNode.InnerText.Trim());

                            xpath = "AllSectionIds";

                            xNode = XRootChild.SelectSingleNode(xpath);
                            if (xNode != null)
                            {
                                data.AddAllSectionSiblings(xNode.InnerText.Trim());
                            }
                            // Items are appended to whatever the list already holds. Calling
                            // Deserialize twice would duplicate them.
                            sectionDataList.Add(data);
                        }
                        #endregion SectionIndex
                        #endregion
                    }
                }

                #region viewLocation
                xpath = "Location";
                XmlNode xLocationNode = xRoot.SelectSingleNode(xpath);
                if (xLocationNode != null)
                {
                    // A new location is built only when Location exists. Each of its child lookups
                    // must succeed, or the outer handler stops deserialization.
                    viewLocation = new BIViewLocation();
                    xpath = "SourceSheetName";
                    xNode = xLocationNode.SelectSingleNode(xpath);
                    viewLocation.sourceSheetName = xNode.InnerText;
                    xpath = "PivotSheetName";
                    xNode = xLocationNode.SelectSingleNode(xpath);
                    viewLocation.destinationSheetName = xNode.InnerText;
                    xpath = "Range";
                    xNode = xLocationNode.SelectSingleNode(xpath);
                    // The split expects four parts, in the order start row, start column, end row,
                    // end column. For "3|1|20|8" the start is row 3, column 1 and the end is row
                    // 20, column 8.
                    string[] xNodeValues = xNode.InnerText.Split('|');
                    viewLocation.rangeStartRow = Convert.ToInt32(xNodeValues[0]);
                    viewLocation.rangeStartCol = Convert.ToInt32(xNodeValues[1]);
                    viewLocation.rangeEndRow = Convert.ToInt32(xNodeValues[2]);
                    viewLocation.rangeEndCol = Convert.ToInt32(xNodeValues[3]);

                }
                try
                {
                    // This repeats the Range read. When there is no Location element,
                    // xLocationNode is null, and the exception raised here is swallowed, leaving
                    // viewLocation null.
                    xNode = xLocationNode.SelectSingleNode(xpath);
                    string[] xNodeValues = xNode.InnerText.Split('|');
                    viewLocation.rangeStartRow = Convert.ToInt32(xNodeValues[0]);
                    viewLocation.rangeStartCol = Convert.ToInt32(xNodeValues[1]);
                    viewLocation.rangeEndRow = Convert.ToInt32(xNodeValues[2]);
                    viewLocation.rangeEndCol = Convert.ToInt32(xNodeValues[3]);
                }
                catch (Exception)
                {
                    //do nothing previous copies of query connection won't have the range information
                }
                #endregion




                m_svc.Trace("Existing QueryConnection:DeSerialize ", Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);
            }
            catch (Exception e)
            {
                m_svc.Trace("QueryConnection:DeSerialize returned exception " + e.Message, Oracle.SmartView.Interop.SVRC.TraceLevel.logDETAILED);
            }
        }

        /// <summary>
        /// For Catalog or CopyFromAnswers sources this clears the structure's prompts to an empty
        /// list. For any other source nothing changes.
        /// </summary>
        public void UpdatePromptStructure(oracle.bi.ui.cs.svs.metadata.ReportDefn reportDef)
        {
            if ((ImportSource == ViewImportSource.Catalog) || (ImportSource == ViewImportSource.CopyFromAnswers))
            {
                viewStruct.Prompts = new List<SVPrompt>();
                return;
            }
        }

        #region Property

        public int CurrentChartIndex
        {
            get { return _curChartIdx; }
            set { _curChartIdx = value; }
        }

        public int CurrentSectionIndex
        {
            get { return _curSectionIdx; }
            set { _curSectionIdx = value; }
        }

        /// <summary>
        /// Setting this to null makes Serialize write an empty ViewDefn.
        /// </summary>
        public BIViewStructure ViewStructure
        {
            get { return viewStruct; }
            set { viewStruct = value; }
        }

        public PersistPieData PieData
        {
            get { return pieData; }
            set { pieData = value; }
        }

        public ArrayList SectionDataList
        {
            get { return sectionDataList; }
            set { sectionDataList = value; }
        }

        /// <summary>
        /// Deserialize sets this from QueryID, which replaces any id made by the first constructor.
        /// </summary>
        public string ID
        {
            set { _ID = value; }
            get { return _ID; }
        }

        public string ConnectionContext
        {
            set { connectionContext = value; }
            get { return connectionContext; }
        }

        public string ReportPath
        {
            set { _reportPath = value; }
            get { return _reportPath; }
        }

        public string ViewName
        {
            set { _viewName = value; }
            get { return _viewName; }

        }

        public ViewType VwType
        {
            set { _viewType = value; }
            get { return _viewType; }

        }

        public string DefnXML
        {
            set { _defnXML = value; }
            get { return _defnXML; }
        }

        public RenderFormat RenderFormat
        {
            set { _renderFormat = value; }
            get { return _renderFormat; }

        }

        public ViewImportSource ImportSource
        {
            set { viewSource = value; }
            get { return viewSource; }

        }

        public RefreshOption RefreshPreference
        {
            set { refreshPreference = value; }
            get { return refreshPreference; }

        }

        public List<SVPrompt> PromptsSelection
        {
            set { _promptsSelection = value; }
            get { return _promptsSelection; }
        }

        public ArrayList PagesSelection
        {
            set { _pageSelection = value; }
            get { return _pageSelection; }
        }

        #endregion Property

    }

    /// <summary>
    /// Holds one page prompt choice as a key and a display value. QueryConnection serializes these
    /// in PageSelection and parses the Pair text back on its own.
    /// </summary>
    class SVPagePrompt
    {
        private string columnID;
        public string ColumnID
        {
            get { return columnID; }
            set { columnID = value; }
        }
        private PagePromptValuePair pagePromptValuePair = new PagePromptValuePair();
        public PagePromptValuePair PersistedPagePromptValuePair
        {
            get { return pagePromptValuePair; }
            set {pagePromptValuePair = value; }
        }

        /// <summary>
        /// KeyValue is an object when set in code, but after a reload it is always the string split
        /// out of the Pair text.
        /// </summary>
        internal class PagePromptValuePair
        {
            private Object Keyvalue;
            private string displayvalue;

            public Object KeyValue
            {
                get { return Keyvalue; }
                set { Keyvalue = value; }
            }
            public string DisplayValue
            {
                get { return displayvalue; }
                set { displayvalue = value; }
            }
        }

        /// <summary>
        /// Writes "&lt;Pair&gt;key|display&lt;/Pair&gt;" with both parts XML-escaped, so reading
        /// InnerText later restores '&amp;', '&lt;' and similar characters. With no pair it returns
        /// an empty string.
        /// </summary>
        public string Serialize()
        {
            StringBuilder sBuilder = new StringBuilder();
            if (pagePromptValuePair != null)
            {
                sBuilder.Append("<Pair>");
                // Uses KeyValue.ToString(), so a null key throws here.
                sBuilder.Append(System.Security.SecurityElement.Escape(pagePromptValuePair.KeyValue.ToString()));
                sBuilder.Append("|");
                sBuilder.Append(System.Security.SecurityElement.Escape(pagePromptValuePair.DisplayValue));
                sBuilder.Append("</Pair>");
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Takes the key from the node's first child and the display from its last child. This
        /// expects a node with separate child elements, not the single text "key|display" that
        /// Serialize writes.
        /// </summary>
        public void Deserialize(XmlNode valueNode)
        {
            pagePromptValuePair.KeyValue = valueNode.FirstChild.InnerText;
            pagePromptValuePair.DisplayValue = valueNode.LastChild.InnerText;
        }
    }
}
