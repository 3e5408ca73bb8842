/*
 * Bridges an Excel add-in's query model and the Smart View COM connector: it turns ribbon, menu
 * and task-pane actions into changes on the model's current query, renders grids through Smart
 * View and triggers refreshes. The constructor gets the Excel application from the Smart View
 * office object, builds the BasicModel and plugs the office events; UnplugOfficeEvents undoes the
 * event subscription using the stored cookie. Most editing methods change the current query's grid
 * items, top sets or filters and then call TriggerRefreshOperation, which saves metadata to the
 * document and refreshes unless the query is set to manual refresh. Member selection runs through
 * SelectNewMembers, GetMemberCollection and AddMember, with CheckMemberDTS validating dynamic time
 * series members before they are kept.
 */
#define TRACE
using System;
using System.Collections.Generic;

using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics;
using Repository;
using SetOperations;
using System.Linq;

namespace SmartQuery
{
    // Core provider of command operations for the related the add-in.
    internal partial class CmdProcessor
    {
        /// <summary>
        /// Created in the constructor from the Smart View office object; if construction fails it
        /// stays null and every member that reads it will throw.
        /// </summary>
        private BasicModel _model = null;  // Local Model for processor

        #region Excel and SmartView inits
        // Refrence to SmartView Interface Defintion
        // Public to allow TaskPane access
        private SVConnOffice _svOffice;
        /// <summary>
        /// Taken from the Smart View office object rather than created, so it refers to the Excel
        /// instance hosting the add-in.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _excel;
        /// <summary>
        /// Parsed once in the constructor; falls back to 11.0 when Excel's version string is not a
        /// number, and stays 0 if getting the application throws first.
        /// </summary>
        public readonly decimal VersionOfExcel;

        // Event Management
        private int _nSmartViewEvtCookie = 0;  // Cookie used to maintain connection Excel events
        #endregion

        /// <summary>
        /// Order matters: the Excel application must be read before the version, and the model must
        /// exist before events are plugged, since the event handlers call Model.Initialize.
        /// </summary>
        internal CmdProcessor(SVConnOffice svOffice)
        {
            _svOffice = svOffice;
            try
            {
                _excel = (Microsoft.Office.Interop.Excel.Application)_svOffice.GetOfficeApplication();
                // Parsed with the invariant culture so a value such as "16.0" reads as 16.0 even
                // where the decimal separator is a comma.
                if (!Decimal.TryParse(_excel.Version, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out VersionOfExcel))
                {
                    VersionOfExcel = (decimal)11.0;
                }
                _model = new BasicModel(_svOffice);
                PlugOfficeEvents();
            }
            catch (Exception e)
            {
                // If we get here, then either reading the Excel version above failed
                // or we failed to push load the model.  Either way, we can't provide
                // support.
                Extension.TraceErrorInSmartView(e.Message);
            }
        }

        #region Cleanup

        // As the name implies, this method will unplug and prepare the class to be destroyed.
        internal void UnplugOfficeEvents()
        {
            // If we have already have created Office events cookie,
            // unplug event handling
            if (_nSmartViewEvtCookie != 0)
            {
                // The event interface cast only guards the unplug; the actual unsubscription goes
                // through the COM connection point below.
                _ISVConnOfficeEvents2_Event eventSource = _svOffice as
                    _ISVConnOfficeEvents2_Event;

                if (eventSource != null)
                {
                    new ISVConnOfficeEvents2_Sink(this);

                    // Get the connection point container
                    IConnectionPointContainer connPointContainer = (IConnectionPointContainer)_svOffice;

                    if (connPointContainer != null)
                    {
                        // get the connection point for the given IID
                        IConnectionPoint connPoint;
                        // The connection point is looked up by the IID of the events interface,
                        // the same one the sink implements.
                        Guid riid = typeof(_ISVConnOfficeEvents2).GUID;
                        connPointContainer.FindConnectionPoint(ref riid, out connPoint);

                        // Unadvise using the cookie
                        connPoint.Unadvise(_nSmartViewEvtCookie);
                        // Resetting the cookie makes a second call to this method do nothing.
                        _nSmartViewEvtCookie = 0;
                    }
                }
            }
        }
        #endregion

        #region Officia entity access
        public SVConnOffice SmartViewOffice { get { return _svOffice; } }

        public Microsoft.Office.Interop.Excel.Application Excel { get { return _excel; } }

        public BasicModel Model { get { return _model; } }

        // Bring up panel
        public void InsertQueryIntoActiveWorksheetAndRefresh(Query query)
        {

            // A query already loaded in the model means the sheet is in use, so the user must
            // confirm before it is replaced.
            if (Model.Queries!=null && Model.Queries.Count > 0 )
            {
                DialogResult resultSaveOnClose = CommonUtils.MessageBoxCultured.Show(Properties.Resources.STR_ACTIVE_SHEET_NOT_EMPTY
                                                                    , Properties.Resources.STR_COMPOSITE_FILTER
                                                                    , MessageBoxButtons.YesNoCancel
                                                                    , MessageBoxIcon.Question  );
                // Allow user to cancel out of this op
                if (DialogResult.Yes != resultSaveOnClose)
                {
                    // Handle save to file and return
                    if (DialogResult.No == resultSaveOnClose)
                    {
                        // "No" exports the current query before abandoning the insert; "Cancel"
                        // abandons it without exporting. Only "Yes" goes on to replace the query.
                        _model.CurrentQuery.Export();
                    }
                    return;
                }
            }

            // The model is reset to hold only this query before the grid XML is produced for it.
            SetCurrentQuery(query);

            try
            {
                // An empty result means Smart View produced no grid, in which case nothing is
                // rendered and the panel is not shown.
                string xmlLink = _model.ExecuteSmartViewContext(query.ID, false);
                if (!String.IsNullOrEmpty(xmlLink))
                {
                    // The provider wraps the grid XML in its link document, keyed by the model's
                    // current query ID.
                    xmlLink = query.Provider.GetLinkXML(_model.CurrentQuery.ID, xmlLink);
                    SmartView.Render(ref xmlLink);
                    // The ribbon is activated in OLAP mode only when the provider is a
                    // DataProviderOLAP; other providers also get the main task panel shown.
                    RibbonHandler.Activate((query.Provider as DataProviderOLAP) != null);
                    if ((query.Provider as DataProviderOLAP) == null)
                    {
                        _svOffice.ShowPanelEx(true, Extension.MainPanelDescriptor);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only traced, so the user gets no feedback if rendering fails.
                Extension.TraceErrorInSmartView(e.Message);
                Extension.TraceErrorInSmartView(e.StackTrace);
            }
        }

        // Start Ad Hoc on a new sheet, copying the grid layout used in the specified query.
        public void StartAdhocOnNewSheet(Query query)
        {
            // Ad hoc grids need unique member names, so the flag is forced on just for producing
            // the grid XML and then restored to the query's saved value.
            bool fOldMemberUniqueNames = query.MemberUniqueNames;
            if (!fOldMemberUniqueNames)
            {
                // SQ will need to save real names. Adhoc requires unique names.
                query.MemberUniqueNames = true;
            }

            string xmlAdhocGrid = Model.ExecuteSmartViewContext(query.ID, false);
            if (query.MemberUniqueNames != fOldMemberUniqueNames)
            {
                query.MemberUniqueNames = fOldMemberUniqueNames;
            }

            // Captured here and written into the grid preferences below.
            bool fOldRepeatMemberLabels = query.RepeatedMembers;
            try
            {
                if (!string.IsNullOrEmpty(xmlAdhocGrid))
                {
                    XmlDocument tempDoc = new XmlDocument();
                    tempDoc.LoadXml(xmlAdhocGrid);

                    // The alias table preference is overwritten with the query's alias table, or
                    // "none" when the query has none.
                    XmlNode aliasNode = tempDoc.SelectSingleNode("grid/preferences/aliasTableName");
                    if(aliasNode!=null)
                    {
                        aliasNode.Attributes["val"].Value = string.IsNullOrEmpty(query.AliasTable) ? "none" : query.AliasTable;
                    }
                    XmlNode repeatNode = tempDoc.SelectSingleNode("grid/preferences/repeatMemberLabels");
                    if (repeatNode != null)
                    {
                        repeatNode.Attributes["val"].Value = fOldRepeatMemberLabels ? "0" : "1";
                    }

                    // Get grid dims
                    XmlNodeList nodes = tempDoc.SelectNodes(PATH_TO_DIMS);

                    // Each grid dimension node is matched against every POV item by either its
                    // dimension name or default name, so a renamed dimension still matches.
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            foreach (GridItem gridItem in query.CurrentGrid.POV)
                            {
                                if (node.Attributes["name"].Value == gridItem.Dimension ||
                                node.Attributes["name"].Value == gridItem.DimensionDefaultName)
                                {
                                    // Only POV items with a named member are copied; the unique
                                    // name is preferred, and the same value goes into both the pov
                                    // and display attributes.
                                    if (null != gridItem.PointOfViewMember && !String.IsNullOrEmpty(gridItem.PointOfViewMember.Name))
                                    {
                                        // A node lacking a pov or display attribute throws here;
                                        // the failure is swallowed so the remaining dimensions are
                                        // still patched.
                                        try
                                        {
                                            node.Attributes["pov"].Value = node.Attributes["display"].Value = (!String.IsNullOrEmpty(gridItem.PointOfViewMember.UniqueName)) ?
                                                gridItem.PointOfViewMember.UniqueName : gridItem.PointOfViewMember.Name;
                                        }
                                        catch(Exception)
                                        {

                                        }
                                    }
                                }

                            }
                        }
                    }

                    // construct a correct link tag
                    XmlDocument linkDoc = new XmlDocument();

                    // Builds the link envelope Smart View renders: placeholder {4} is the
                    // connection type and {0}-{3} are server, URL, application and cube.
                    linkDoc.LoadXml(String.Format("<link><OfficeTarget>EXCEL</OfficeTarget><connection><dataSource type=\"{4}\" srv=\"{0}\" url=\"{1}\" app=\"{2}\" cube=\"{3}\" /></connection></link>",
                        query.Connection.Server, query.Connection.URL, query.Connection.application, query.Connection.Cube, query.ConnectionType));
                    // The grid document's first child is imported into this new document, since
                    // nodes cannot be appended across XmlDocuments without ImportNode.
                    XmlElement linkRoot = linkDoc.SelectSingleNode("link") as XmlElement;

                    // extract grid the select the grid result
                    // import it into the link document and inset it to the root
                    linkRoot.AppendChild(linkDoc.ImportNode(tempDoc.FirstChild, true));

                    // The full link document, grid included, is what gets rendered.
                    xmlAdhocGrid = linkDoc.OuterXml;
                    SmartView.Render(ref xmlAdhocGrid);
                }
            }
            catch (Exception err)
            {
                Extension.TraceErrorInSmartView(err.Message);
                Extension.TraceErrorInSmartView(err.StackTrace);
            }
        }
        #endregion

        #region SV Interface
        // Helper method to avoid the delegation his method through the SVConnOffice.
        internal ISVConnector SmartView
        {
            // Created lazily on first access and reused afterwards, so all callers share one
            // connector instance.
            get
            {
                if (_smartView == null)
                {
                    _smartView = new SVConnectorClass();
                }
                return _smartView;
            }
        }

        /// <summary>
        /// Backing field for SmartView; null until the property is first read.
        /// </summary>
        private ISVConnector _smartView = null;
        #endregion

        #region Menu and Ribbon commands

        /// <summary>
        /// Used by ApplySetName to append a use count, e.g. "Top 10 Product" with count 2 becomes
        /// "Top 10 Product (2)".
        /// </summary>
        public const string DECORATED_NAME_FORMAT
            = "{0} ({1})";

        /// <summary>
        /// XPath to each dimension element of a grid document, relative to the document root.
        /// </summary>
        private const string
              PATH_TO_DIMS = "grid/dims/dim";

        /// <summary>
        /// Builds a query from a Smart View connection and inserts it; nothing happens if the
        /// dimension section cannot be produced or the formatter rejects the slice.
        /// </summary>
        public void CreateQuery(ISVConnection2 conn2)
        {
            string temp;
            // The Essbase provider is cast to DataProviderEss, so a provider of another type
            // throws InvalidCastException here; on success temp holds the slice descriptor.
            if (((DataProviderEss)(Model.DataProviderEssbase)).InsertDimensionSection(conn2, out temp))
            {
                Slice slice = new Slice();
                Connection conn = new Connection();
                Query query = new Query();
                FormatterSmartView formatterSV = new FormatterSmartView();

                slice.descriptor = temp;
                query.ProviderName = conn2.ProviderDisplayName;

                // The connection is passed by reference so the formatter can fill or replace it
                // before it is attached to the query.
                if (formatterSV.InitializeFromSlice(slice, query, ref conn))
                {
                    query.Connection = conn;
                    query.CurrentGrid.Table = FormatterSmartView.GetTableName(conn.application, conn.Cube);
                    InsertQueryIntoActiveWorksheetAndRefresh(query);
                }
            }
        }

        /// <summary>
        /// fSaveMetadataOnDocument saves the model (and refreshes the task pane for non-OLAP
        /// providers); fForceRefresh refreshes even when the query is on manual refresh.
        /// </summary>
        public void TriggerRefreshOperation(bool fSaveMetadataOnDocument, bool fForceRefresh)
        {
            if (fSaveMetadataOnDocument)
            {
                Model.Save();
                if ((CurrentQuery.Provider as DataProviderOLAP) == null)
                {
                    UserControlMain.Instance.RefreshState(false);
                }
            }
            // Example: (true, false) with ManualRefresh on saves, skips the Smart View refresh and
            // marks the workbook unsaved; (false, false) with ManualRefresh on does nothing.
            if (fForceRefresh || !_model.CurrentQuery.ManualRefresh)
            {
                _svOffice.Refresh(true);
            }
            else if (fSaveMetadataOnDocument)
            {
                // Manual refresh just mark the document deltat as changed
                // to get Excel to trigger Save events.
                try
                {
                    ((Microsoft.Office.Interop.Excel._Application)_svOffice.GetOfficeApplication()).ActiveWorkbook.Saved = false;
                }
                catch (Exception err)
                {
                    // Only the dirty-flag update is guarded; a failure in Model.Save above
                    // propagates to the caller.
                    Extension.TraceErrorInSmartView("Metadata failed to save: " + err.Message);
                }
            }
        }

        // Not supported.
        public bool ZoomIn()
        {
            // The active cell is touched but not used; any COM error is swallowed and the command
            // reports false.
            try
            {
                var cells = _excel.ActiveCell.Cells;
            }
            catch (Exception) { }
            return false;
        }

        // Not supported.
        public bool ZoomOut()
        {
            try
            {
                var cells = _excel.ActiveCell.Cells;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same shape as the other unsupported grid commands: touches the active cell and always
        /// returns false.
        /// </summary>
        public bool KeepOnly()
        {
            try
            {
                var cells = _excel.ActiveCell.Cells;
            }
            catch (Exception) { }
            return false;
        }

        // Not supported.
        public bool RemoveOnly()
        {
            try
            {
                var cells = _excel.ActiveCell.Cells;
            }
            catch (Exception) { }
            return false;
        }

        // Not yet supported.
        public bool Pivot()
        {
            try
            {
                var cells = _excel.ActiveCell.Cells;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Keeps the query's PovVisible flag and the worksheet grid's POV toolbar in step; the
        /// return value is always false.
        /// </summary>
        public bool TogglePov()
        {
            if (CurrentQuery.PovVisible)
            {
                CurrentQuery.PovVisible = false;
                ((ISVGrid2)_svOffice.get_WorksheetGrid(null)).PovToolbarVisible = false;
            }
            else
            {
                CurrentQuery.PovVisible = true;
                ((ISVGrid2)_svOffice.get_WorksheetGrid(null)).PovToolbarVisible = true;
            }
            return false;
        }
        #endregion

        #region Member querying

        // Bring retrieve member selections to deifne a new top/bottom for a grid item.
        public bool SelectBaseMembers(object memberContainer, string dimension)
        {
            // Only top set definitions are accepted; any other container throws
            // ApplicationException.
            if (memberContainer is DimensionTopSetDefinition)
            {
                var tsd = (DimensionTopSetDefinition)memberContainer;
                MemberCollectionPerDimension collBaseMembers = new MemberCollectionPerDimension();
                // The existing base members are copied into a per-dimension collection so the
                // selector opens with them preselected.
                foreach (MemberDescriptorBase md in tsd.MemberDescriptors) collBaseMembers.Base.Add(new MemberDescriptor(md, dimension));

                // fAppend is false, so on success the collection's Base is replaced by the user's
                // choice rather than added to.
                bool ret = Extension.Processor.SelectNewMembers(
                    fAllowMultipleMembers: true,
                    fAllowFiltersOrMultiplePairs: true,
                    fAllowDTS: true,
                    dimensions: new string[] { dimension },
                    ms: collBaseMembers,
                    fAppend: false );

                if (ret)
                {
                    // The selection is written back only when the user confirmed; cancelling
                    // leaves the top set's members unchanged.
                    MemberDescriptorBase[] arrayBaseMember = new MemberDescriptorBase[collBaseMembers.Base.Count];
                    for (int i = 0; i < collBaseMembers.Base.Count; i++) arrayBaseMember[i] = collBaseMembers.Base[i];
                    tsd.MemberDescriptors = arrayBaseMember;
                }

                return ret;
            }
            else throw new ApplicationException();
        }

        // Update top/bottom against a named set and to use the CHILDREN member to limit member selection
        public void SetBaseMembers_Children(object memberContainer, string dimension)
        {
            // Replaces the top set's base members with one filter; for dimension "Product" the
            // expression is "([Product].CHILDREN)". A container that is not a
            // DimensionTopSetDefinition throws InvalidCastException.
            MemberDescriptorBase buffer = new MemberDescriptorBase();
            buffer.FilterDisplay = "CHILDREN";
            buffer.FilterExpression = String.Format("([{0}].{1})", dimension, "CHILDREN");
            ((DimensionTopSetDefinition)memberContainer).MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase(buffer) };
        }
        // Update top/bottom against a dimension set and to use the CHILDREN member to limit member selection
        public void SetBaseMembers_Descendants(object memberContainer, string dimension)
        {
            // For "Product" this gives display "Product, Descendants" and expression
            // "DESCENDANTS([Product])".
            MemberDescriptorBase buffer = new MemberDescriptorBase();
            buffer.FilterDisplay = string.Format("{0}, Descendants", dimension);
            buffer.FilterExpression = String.Format("DESCENDANTS([{0}])", dimension);
            ((DimensionTopSetDefinition)memberContainer).MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase(buffer) };
        }
        // Update top/bottom against a named set and to use the Level0 member to limit member selection
        public void SetBaseMembers_Level0(object memberContainer, string dimension)
        {
            // For "Product" the expression is
            // "DESCENDANTS([Product],[Product].DIMENSION.LEVELS(0))", limiting the set to level-0
            // members.
            MemberDescriptorBase buffer = new MemberDescriptorBase();
            buffer.FilterDisplay = string.Format("{0}, Level, 0", dimension);
            buffer.FilterExpression = String.Format("DESCENDANTS([{0}],[{0}].DIMENSION.LEVELS(0))", dimension);
            ((DimensionTopSetDefinition)memberContainer).MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase(buffer) };
        }

        /// <summary>
        /// Fills the grid item's member names from the first column of the filtered dimension
        /// members, or, when there are none, from a single member named after the dimension itself.
        /// </summary>
        public void InitializeCurrentMemberNames(GridItem gridItem)
        {
            DataSet dataSetMembers = _model.CurrentQuery.GetDimensionMembersFiltered(gridItem.Dimension);

            if (dataSetMembers.Column.Count > 0)
            {
                gridItem.MemberNames = dataSetMembers.Column[0].MemberNames;
            }
            else
            {
                gridItem.MemberNames = new MemberEssb[] { new MemberEssb(gridItem.Dimension) };
            }
        }

        /// <summary>
        /// Returns attribute descriptors when the item uses attributes in the POV, otherwise the
        /// item's member names, which are refreshed first.
        /// </summary>
        public object[] GetPOVMemberNames(GridItem gridItem)
        {
            if (gridItem.UseAttributeInPOV)
            {
                List<object> retObjects = new List<object>();
                // One entry is produced for each value of each applicable attribute dimension, so
                // two attribute dimensions with 3 values each give 6 entries.
                foreach (string strAttributeDimension in gridItem.ApplicableAttributeDimensions)
                {
                    // Get shared members of the attribute dimension
                    AttributeDescriptor ad = new AttributeDescriptor(new MemberEssb[] { new MemberEssb(strAttributeDimension) },
                            new string[] { }, null);

                    // The descriptor is passed by reference and its AttrDimType is read afterwards
                    // for every value of this attribute dimension.
                    object[] arrAttribValue = CurrentQuery.GetAttributeDimValues(ref ad);
                    // Each returned value is cast to string by the foreach, so a non-string
                    // element throws InvalidCastException.
                    foreach (string s in arrAttribValue)
                    {
                        AttributeDescriptorSimple adsPOV =
                            new AttributeDescriptorSimple(s,
                            strAttributeDimension,
                            ad.AttrDimType
                            );

                        retObjects.Add(adsPOV);
                    }
                }
                return retObjects.ToArray();
            }
            else
            {
                InitializeCurrentMemberNames(gridItem);
                return gridItem.MemberNames;
            }
        }

        /// <summary>
        /// Opens the member selector for the given dimensions, prefilled from ms.Base, and stores
        /// the result back into ms; returns false when ms is null or the user cancels.
        /// </summary>
        public bool SelectNewMembers(bool fAllowMultipleMembers, bool fAllowFiltersOrMultiplePairs, bool fAllowDTS, string[] dimensions, MemberCollectionPerDimension ms, bool fAppend)
        {
            bool fRes = false;
            if (ms != null)
            {
                // If the caller of this method specified an incomplete/empty list, then
                // use the grids list instead.
                if (dimensions == null || dimensions.Length < 1)
                {
                    // With no dimensions given, every dimension of the current grid is offered, in
                    // the grid's order.
                    GridItems items = CurrentQuery.CurrentGrid.GetAllDimensions(true);
                    dimensions = new string[items.Count];
                    for (int i = 0; i < dimensions.Length; i++)
                    {
                        dimensions[i] = items[i].Dimension;
                    }
                }
                List<MSDimension> arrSMDims = new List<MSDimension>();

                foreach (string strDimName in dimensions)
                {
                    // One selector dimension is built per requested name, marked Selected when
                    // ms.Base holds at least one member of it.
                    MSDimension smDim = new MSDimensionClass();
                    smDim.Name = strDimName;
                    List<MSMember> listSelectedMembers = new List<MSMember>();

                    // Find any selected member in current top member descriptors for this dimension
                    for (int i = 0; i < ms.Base.Count; i++)
                        if (ms.Base[i].Dimension == strDimName)
                        {
                            smDim.Selected = true;
                            MSMember mbrCurrent = new MSMemberClass();
                            // A filter expression is passed through as the name, except for
                            // dynamic time series, which are resolved to an outline member name
                            // with aliases.
                            if (!string.IsNullOrEmpty(ms.Base[i].FilterExpression))
                            {
                                if (!ms.Base[i].IsDTS)
                                {
                                    mbrCurrent.Name = ms.Base[i].FilterExpression;
                                }
                                else
                                {
                                    mbrCurrent.Name = CurrentQuery.CurrentGrid.GetMemberNameFromOutline(ms.Base[i].FilterExpression, strDimName, CurrentQuery, fAliased: true, fIsDTS: true);
                                }
                            }
                            else
                            {
                                // A descriptor with neither filter nor member selects the
                                // dimension's top member, named after the dimension.
                                mbrCurrent.Name = !string.IsNullOrEmpty(ms.Base[i].Member) ? ms.Base[i].Member : strDimName;
                            }
                            listSelectedMembers.Add(mbrCurrent);
                        }
                        // These two lines run once per dimension, including dimensions with no
                        // preselected members, which get an empty member list.
                        smDim.Members = listSelectedMembers.ToArray();
                        arrSMDims.Add(smDim);
                }

                MSDimension[] arrMemberSelected = null;

                // arrMemberSelected is filled by the selector only when it returns true.
                if (_model.CurrentQuery.SelectMembers(fAllowMultipleMembers, arrSMDims.ToArray(), ref arrMemberSelected, fAllowFiltersOrMultiplePairs))
                {
                    fRes = true;
                    if (fAppend)
                        ms.Base.AddRange(GetMemberCollection(arrMemberSelected, fAllowDTS));
                    else
                        ms.Base = GetMemberCollection(arrMemberSelected, fAllowDTS);
                }
            }
            return fRes;
        }

        /// <summary>
        /// Flattens the selector's dimensions into one collection; members that AddMember rejects
        /// are left out, so the result can be shorter than the input.
        /// </summary>
        public MemberCollection GetMemberCollection(MSDimension[] dims, bool fAllowDTS)
        {
            MemberCollection retMemberDescriptor = new MemberCollection();
            foreach (MSDimension dim in dims)
            {
                string strDimName = dim.Name;

                foreach (MSMember mbr in dim.Members)
                {
                    AddMember(retMemberDescriptor, mbr, fAllowDTS, strDimName);
                }
            }
            return retMemberDescriptor;
        }

        /// <summary>
        /// Classifies one selected member: filters keep their expression and display text, dynamic
        /// time series are validated first, and plain members keep their name. A member with none
        /// of these adds nothing.
        /// </summary>
        private void AddMember(MemberCollection arrDestination, MSMember mbr, bool fAllowDTS, string strDimName)
        {
            MemberDescriptor mD = new MemberDescriptor();
            mD.Dimension = strDimName;

            if (mbr.HasFilter)
            {
                mD.FilterExpression = mbr.GetDisplayName(fUseFilterExpr: true);
                mD.FilterDisplay = mbr.GetDisplayName();
                arrDestination.Add(mD);
                return;
            }
            else if (mbr.IsDTS)
            {
                // Dynamic time series are only accepted when the caller allows them; otherwise the
                // user sees an error and the member is dropped.
                if (fAllowDTS)
                {
                    mD.IsDTS = true;
                    mD.FilterExpression = mbr.GetDisplayName(fUseFilterExpr: true);
                    mD.FilterDisplay = mbr.GetDisplayName();
                    // The descriptor is added only if validation passes; CheckMemberDTS shows its
                    // own error otherwise and may rewrite FilterExpression.
                    if (CheckMemberDTS(mD, strDimName))
                    {
                        arrDestination.Add(mD);
                    }
                }
                else
                {
                    CommonUtils.MessageBoxCultured.Show(Properties.Resources.STR_ERR_DTS_NOT_SUPPORTED, Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(mbr.Name))
            {
                mD.Member = mbr.Name;
                arrDestination.Add(mD);
            }

        }


        /// <summary>
        /// Returns true only when the expression resolves in the outline and validates against
        /// another grid dimension; on false it shows the user an error naming the member.
        /// </summary>
        private bool CheckMemberDTS(MemberDescriptor memberDTS, string strDimensionDTS)
        {
            bool fValidMemberDTS = false;

            // The expression is resolved to a plain outline name; an empty result means the member
            // does not exist and validation fails.
            string strValidUniqueName = _model.CurrentQuery.CurrentGrid.GetMemberNameFromOutline(memberDTS.FilterExpression, strDimensionDTS, _model.CurrentQuery, false /*fUseUniqueNames*/, true /*fDtsAlone*/);

            if (!string.IsNullOrEmpty(strValidUniqueName))
            {
                memberDTS.FilterExpression = strValidUniqueName;
                // Validation needs a dimension other than the DTS one; only the first such
                // dimension is checked, and a grid with no other dimension leaves the result
                // false.
                foreach (GridItem item in CurrentQuery.CurrentGrid.GetAllDimensions(true))
                {
                    bool fDiffDim = item.Dimension != strDimensionDTS;
                    if (fDiffDim)
                    {
                        string strDimOut = string.Empty;
                        string strValidExpr = MemberDescriptorBase.GetExpressionDTS(memberDTS, ref strDimOut, false);
                        if (!string.IsNullOrEmpty(strValidExpr))
                            fValidMemberDTS = CurrentQuery.IsValidCustomMemberExpression(strDimensionDTS, item.Dimension, strValidExpr);
                        break;
                    }
                }
            }

            if (!fValidMemberDTS)
                CommonUtils.MessageBoxCultured.Show(string.Format(Properties.Resources.STR_ERR_MEMBER_NOT_VALID, memberDTS.FilterDisplay), Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            return fValidMemberDTS;
        }
        #endregion

        #region Misc.

        /// <summary>
        /// Reading never throws: failures are traced and an empty string is returned.
        /// </summary>
        public string PreferredDimensionToUse
        {
            get
            {
                try
                {
                    return _model.CurrentQuery.LastUsedDimension;
                }
                catch (Exception e)
                {
                    Extension.TraceErrorInSmartView("Failed to read preferred dimension. " + e.Message);
                    return String.Empty;
                }
            }
            set
            {
                try
                {
                    // The model is saved only when the value actually changes, avoiding a save on
                    // every repeated selection.
                    if (value != _model.CurrentQuery.LastUsedDimension)
                    {
                        _model.CurrentQuery.LastUsedDimension = value;
                        _model.Save();
                    }
                }
                catch (Exception e)
                {
                    Extension.TraceErrorInSmartView("Failed to save preferred dimension. " + e.Message);
                }
            }
        }
        #endregion

        #region Queries and Query functions
        /// <summary>
        /// The model always ends up with exactly one query, the given one, and is reinitialized
        /// from it.
        /// </summary>
        internal void SetCurrentQuery(Query query)
        {
            var queryList = _model.Queries;
            queryList.Clear();
            queryList.Add(query);
				
            _model.Queries = queryList;

            _model.Initialize();
        }

        public Query CurrentQuery { get { return _model.CurrentQuery; } }

        /// <summary>
        /// Creates a query for the connection, then rebuilds its rows, columns and POV from the
        /// dimension layout of an existing Smart View grid XML.
        /// </summary>
        private void CreateQueryTopLevel(string xmlGrid, ISVConnection2 conn)
        {
            // Create empty CDS based on the connection provided
            CreateQuery(conn);

            // Use the connection provided to load the grid dimension details into the CDS
            // reproducing the grid.

            // find grid members using LINQ to XML
            XElement xGrid = XElement.Parse(xmlGrid);
            // Rows and columns are ordered by their position number.
            var dimsRow = from types in xGrid.Descendants("dims").Elements()
                          where !String.IsNullOrEmpty((string)types.Attribute("row"))
                          orderby (int)types.Attribute("row")
                          select (string)types.Attribute("name");

            // Rows and columns are ordered by their numeric row or col attribute; a non-integer
            // value throws when the query is enumerated below.
            var dimsCol = from types in xGrid.Descendants("dims").Elements()
                          where !String.IsNullOrEmpty((string)types.Attribute("col"))
                          orderby (int)types.Attribute("col")
                          select (string)types.Attribute("name");

            // POV dimensions keep document order; any dimension with a non-empty pov attribute is
            // included, even if it also has a row or column position.
            var dimsPov = from types in xGrid.Descendants("dims").Elements()
                          where !String.IsNullOrEmpty((string)types.Attribute("pov"))
                          select (string)types.Attribute("name");

            // for each dimension selection a member selection and number of dimensions to the cds
            // based on position within the grid
            CurrentQuery.CurrentGrid.Rows.Clear();
            // The layout from the created query is discarded so the grid matches the source
            // exactly; the new items carry only a dimension name.
            CurrentQuery.CurrentGrid.Columns.Clear();
            CurrentQuery.CurrentGrid.POV.Clear();

            foreach (string dimRow in dimsRow)
            {
                GridItem item = new GridItem();
                item.Dimension = dimRow;
                CurrentQuery.CurrentGrid.Rows.Add(item);
            }
            foreach (string dimCol in dimsCol)
            {
                GridItem item = new GridItem();
                item.Dimension = dimCol;
                CurrentQuery.CurrentGrid.Columns.Add(item);
            }
            foreach (string dimPov in dimsPov)
            {
                GridItem item = new GridItem();
                item.Dimension = dimPov;
                CurrentQuery.CurrentGrid.POV.Add(item);
            }
        }

        /// <summary>
        /// The sheet is refreshed with a save even when conversion throws, since the failure is
        /// only traced.
        /// </summary>
        public void StartSheetFromGrid(ISVGrid grid)
        {
            try
            {
                ConvertCurrentSheetToSQ(grid.XML, (ISVConnection2)grid.Connection);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Failed to initialize from SV adhoc: " + e.Message);
            }

            // Refresh the current sheet to show the result of this operation.
            // SQ will save current query data back to the hidden SQ sheeet.
            TriggerRefreshOperation(true, true);
        }


        /// <summary>
        /// Converts an ad hoc grid into a query whose first row dimension is limited to level-0
        /// members and filtered by a top 20 percent rule.
        /// </summary>
        public void ConvertCurrentSheetToSQ(string sourceGridXML, ISVConnection2 conn)
        {
            // Create a Grid using the source grid as a template. The general format will look
            // like the current Adhoc grid; but the contained data needs to be modified to be used
            // in an outline query and to work with our query design.

            CreateQueryTopLevel(sourceGridXML, conn);

            // Assumes the source grid has at least one row and one column dimension and that the
            // row item has a first top set.
            GridItem rows0Item = CurrentQuery.CurrentGrid.Rows[0];

            SetBaseMembers_Level0(rows0Item.TopSets[0], rows0Item.Dimension);

            SelectionModule tempSelection = new SelectionModule();
            MemberCollection mbrs = new MemberCollection();
            // The filter's base is the top member of the first column dimension, named after that
            // dimension.
            MemberDescriptor mrd = new MemberDescriptor();
            mrd.Dimension = CurrentQuery.CurrentGrid.Columns[0].Dimension;
            mrd.Member = CurrentQuery.CurrentGrid.Columns[0].Dimension;
            mbrs.Add(mrd);

            tempSelection.TopBottom.Dimension = rows0Item.Dimension;
            tempSelection.TopBottom.Members = new string[] { rows0Item.Dimension };
            tempSelection.TopBottom.Base = mbrs;
            // Top 20 percent: value 20, direction top, type Percent. Example: rows Product,
            // columns Measures gives a top 20 percent filter on level-0 Product members against
            // Measures.
            tempSelection.TopBottom._value = 20;
            tempSelection.TopBottom._fTop = true;
            tempSelection.TopBottom._type = TopBottomType.Percent;
            AddSet(rows0Item.TopSets[0].FilterDefinitions, tempSelection, rows0Item.Dimension);
        }

        /// <summary>
        /// A null container is ignored; otherwise a default-named selection is renamed after the
        /// dimension before it is added.
        /// </summary>
        public void AddSet(SetContainer container, SelectionModule selection, string dimension)
        {
            if (container != null)
            {
                if (SelectionModule.IsDefaultName(selection) &&
                    !String.IsNullOrEmpty(dimension))
                {
                    selection.Name = String.Format(Properties.Resources.STR_DEFAULT_FILTER_NAME, dimension);
                }
                container.Add(selection);
                // Called after the selection is added, so its own name is counted; ApplySetName
                // decorates only when another set shares the name.
                ApplySetName(selection, selection.Name, true);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of the item; an object of any other type is silently
        /// ignored, though the refresh still runs if requested.
        /// </summary>
        public void RemoveSet(SetContainer container, object objSelection, bool fTriggerRefresh)
        {
            if (container != null)
            {
                if (objSelection is SetContainer)
                    container.Remove((SetContainer)objSelection);
                else if (objSelection is SelectionModule)
                    container.Remove((SelectionModule)objSelection);
                else if (objSelection is SetLink)
                    container.Remove((SetLink)objSelection);

                if (fTriggerRefresh)
                    TriggerRefreshOperation(true, false);
            }
        }

        public void InsertDimTopSet(DimensionTopSetDefinition newTopSet, GridItem gridItem, bool fDecorate)
        {
            if (newTopSet != null)
            {
                // Clearing the ID keeps the new top set from being matched to an existing one.
                newTopSet.ID = null; // Since it is a new top set, It don't need to have an existing ID. 

                // With decoration, the name falls back to the dimension when the set has none, and
                // AddItem is used with that name only when GetNewIndex returns a positive index.
                if (fDecorate)
                {
                    string name = String.IsNullOrEmpty(newTopSet.Name) ? gridItem.Dimension : newTopSet.Name;
                    int newIndex = SetContainerWithSelectableBaseMembers.GetNewIndex(gridItem.TopSets, name, false );
                    if (newIndex > 0)
                        gridItem.TopSets.AddItem(newTopSet, name);
                    else
                        gridItem.TopSets.Add(newTopSet);
                }
                else
                {
                    gridItem.TopSets.Add(newTopSet);
                }
            }
        }

        /// <summary>
        /// Trims the name and rejects it, returning false with nothing changed, when it has 100 or
        /// more characters; otherwise decorates it with a count if needed and saves the model.
        /// </summary>
        public bool ApplySetName(SelectionModule selection, string name, bool fNewItem)
        {
            string strNameInput = name.Trim();

            bool ret = strNameInput.Length < 100;
            if (ret)
            {
                // Count how many items are already using this name
                int count = 0;
                // The count spans every top set of every column, row and POV item, and matches by
                // prefix, so "Top 10" also counts "Top 10 Product".
                foreach (GridItem gridItem in _model.CurrentQuery.CurrentGrid.Columns)
                {
                    foreach (DimensionTopSetDefinition item in gridItem.TopSets)
                    {
                        count += item.FilterDefinitions.CountNamesStartingWith(strNameInput);
                    }
                }

                foreach (GridItem gridItem in _model.CurrentQuery.CurrentGrid.Rows)
                {
                    foreach (DimensionTopSetDefinition item in gridItem.TopSets)
                    {
                        count += item.FilterDefinitions.CountNamesStartingWith(strNameInput);
                    }
                }

                foreach (GridItem gridItem in _model.CurrentQuery.CurrentGrid.POV)
                {
                    foreach (DimensionTopSetDefinition item in gridItem.TopSets)
                    {
                        count += item.FilterDefinitions.CountNamesStartingWith(strNameInput);
                    }
                }

                // A new item is already in its container and counts itself, so decoration starts
                // at a count of 2: three matching names give "Top 10 Product (3)".
                if (fNewItem)
                {
                    // Ignore if we save the name the same as before. ie Top 10 Product => Top 10 Product 
                    if (count > 1)
                    {
                        StringBuilder nname = new StringBuilder();
                        nname.AppendFormat(DECORATED_NAME_FORMAT, strNameInput, count);
                        selection.Name = nname.ToString();
                    }
                }
                else
                {
                    // For a rename, any existing match decorates the name; with no match the
                    // trimmed name is used as is.
                    if(count > 0)
                    {

                        StringBuilder nname = new StringBuilder();
                        nname.AppendFormat(DECORATED_NAME_FORMAT, strNameInput, count);
                        selection.Name = nname.ToString();
                    }
                    else
                        selection.Name = strNameInput;
                    
                }

                _model.Save();
            }
            return ret;
        }


        /// <summary>
        /// Replaces the filter and saves; the refresh is not forced, so manual-refresh queries only
        /// get marked as changed.
        /// </summary>
        public void UpdateTopBottomFilterNode(SelectionModule selection, FilterTopBottom newValue)
        {
            selection.TopBottom = newValue;
            TriggerRefreshOperation(true, false);
        }

        public void UpdateStringMatch(SelectionModule selection, FilterStringMatch newValue)
        {
            selection.StringSearch = newValue;
            TriggerRefreshOperation(true, false);
        }

        /// <summary>
        /// Membership test by the POV collection's Contains, so an item from rows or columns
        /// returns false.
        /// </summary>
        public bool IsPovItem(GridItem gridItem)
        {
            return CurrentQuery.CurrentGrid.POV.Contains(gridItem);
        }

        /// <summary>
        /// Items outside the POV are ignored, as are members that are neither MemberEssb nor
        /// AttributeDescriptor; only the two handled types trigger a refresh.
        /// </summary>
        public void UpdatePovSelection(GridItem povItem, object member)
        {
            if (IsPovItem(povItem))
            {
                if (member is MemberEssb)
                {
                    povItem.PointOfViewMember = (MemberEssb)member;
                    TriggerRefreshOperation(true, false);
                }
                else if (member is AttributeDescriptor)
                {
                    povItem.PointOfViewMemberAttrib = ((AttributeDescriptor)member).ToString();
                    TriggerRefreshOperation(true, false);
                }
            }
        }

        /// <summary>
        /// The lists are paired by index; mismatched lengths make the call a no-op, and items not
        /// in the POV are skipped.
        /// </summary>
        public void UpdatePovSelectionMultiple(List<GridItem> listCurrentPovItems, List<MemberEssb> listNewMbrs)
        {
            bool fRefresh = false;
            if (listCurrentPovItems.Count != listNewMbrs.Count)
                return;

            for (int i = 0; i < listCurrentPovItems.Count; i++)
            {
                if (IsPovItem(listCurrentPovItems[i]))
                {
                    listCurrentPovItems[i].PointOfViewMember = listNewMbrs[i];
                    fRefresh = true;
                }
            }

            // One refresh covers all updated items, and none runs if no item was in the POV.
            if (fRefresh)
                TriggerRefreshOperation(true, false);
        }
        #endregion

        #region Menu commands


        /// <summary>
        /// COM-visible sink for the Smart View office events; each handler receives the processor
        /// it was created with.
        /// </summary>
        [ComVisible(true)]
        internal class ISVConnOfficeEvents2_Sink : _ISVConnOfficeEvents2
        {
            private CmdProcessor _cp;
            public ISVConnOfficeEvents2_Sink(CmdProcessor cp)
            {
                _cp = cp;
            }

            /// <summary>
            /// Workbook and worksheet activation both reinitialize the model so it follows the
            /// newly active sheet, then release the COM argument.
            /// </summary>
            public void ExcelWorkbookActivate(object workbook)
            {
                _cp.Model.Initialize();
                if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
            }

            public void ExcelWorksheetActivate(object worksheet)
            {
                _cp.Model.Initialize();
                if (Marshal.IsComObject(worksheet)) Marshal.ReleaseComObject(worksheet);
            }

            /// <summary>
            /// Nothing is done for a new grid beyond releasing the worksheet COM reference.
            /// </summary>
            public void NewGridOperation(object worksheet, object NewGrid)
            {
                if (Marshal.IsComObject(worksheet)) Marshal.ReleaseComObject(worksheet);
            }

            public void SecureOperation(bool SecureAll)
            {
                return;
            }
        }

        /// <summary>
        /// Resets the model when a sheet is deactivated and releases the sheet's COM reference.
        /// </summary>
        private void Excel_SheetDeactivate(object Sh)
        {
            _model.Reset();
            if (Marshal.IsComObject(Sh)) Marshal.ReleaseComObject(Sh);
        }

        public bool IsEditable { get { return _model.IsEditable; } }

        /// <summary>
        /// True only when a current query exists and its provider name is exactly "Analytic View";
        /// the comparison is case-sensitive.
        /// </summary>
        public bool IsAnalyticViewProvider
        {
            get
            {
                if (_model.CurrentQuery != null && _model.CurrentQuery.ProviderName == "Analytic View")
                {
                    return true;
                }
                return false;
            }
        }

        public void SetAliasTable(String aliasTable)
        {
            // The wait cursor is restored in finally, so it resets even though failures in setting
            // the alias or refreshing are swallowed.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                CurrentQuery.SetAliasTable(aliasTable);
                // Forced refresh with save, so the new alias names show even on manual-refresh
                // queries.
                TriggerRefreshOperation(true, true);
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hands the current query to the Essbase provider, then refreshes without saving and
        /// without forcing, so manual-refresh queries are not refreshed.
        /// </summary>
        public void CreateReportingQuery()
        {
            _model.DataProviderEssbase.SetSmartViewQuery(_model.CurrentQuery);
            TriggerRefreshOperation(false, false);
        }
        /// <summary>
        /// Loads a query from storage, retargets it to the given connection's server, URL,
        /// application and cube, and exports it; a null import does nothing.
        /// </summary>
        public void UpdateQueryDatasourceAndExport(ISVConnection2 connection)
        {
            SmartQueryDataStorage storage = new SmartQueryDataStorage();
            object rootObject = storage.ImportFromFile(new Connection(), null, typeof(Query));

            if (rootObject != null)
            {
                Query queryItem = (Query)rootObject;
                queryItem.Connection.application = connection.App;
                queryItem.Connection.Cube = connection.Cube;
                queryItem.Connection.Server = connection.Server;
                queryItem.Connection.URL = connection.URL;
                // The table name is rebuilt from the new application and cube so it matches the
                // retargeted connection.
                queryItem.CurrentGrid.Table = FormatterSmartView.GetTableName(connection.App, connection.Cube);
                queryItem.SetDefaultName();
                queryItem.Export();
            }
        }
        #endregion
    }
}
