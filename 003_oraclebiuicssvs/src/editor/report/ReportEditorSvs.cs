/*
 * Sends every report-editor operation through the BIController singleton. Each call passes a fixed
 * remote class name, the operation's name, the five identity strings held in fields, and then the
 * caller's arguments in the order they were declared. Most methods go through Invoke and cast the
 * returned Object to their declared type. The sub-editor getters instead ask GetSvsProvider for a
 * typed object, handing it this class's remote name and the getter's own name. The class keeps no
 * state besides the five strings, so every read reflects what Invoke returns at that moment.
 * Overloads that share a remote name reach Invoke with the same name string and differ only in how
 * many values follow, or in their types.
 */
using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.service;

using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.editor.filter;
using oracle.bi.ui.cs.svs.editor.view;
using oracle.bi.ui.cs.svs.editor.view.table;
using oracle.bi.ui.cs.svs.editor.view.chart;
using oracle.bi.ui.cs.svs.editor.view.title;
using oracle.bi.ui.cs.svs.editor.column;
using oracle.bi.ui.cs.svs.editor.view.viewcontainer;
using oracle.bi.ui.cs.svs.editor.format;
using oracle.bi.ui.cs.svs.editor.view.pivot;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.editor.report {
	/// <summary>
	/// Extends ViewEditorSvs, so a ReportEditorSvs can be passed wherever a ViewEditorSvs is
	/// expected. The view-column methods declared here still route to the report editor's remote
	/// class name and carry this object's identity strings.
	/// </summary>
	public class ReportEditorSvs:ViewEditorSvs
	{
		/// <summary>
		/// The five identity strings are sent on every Invoke call, right after the method name, in
		/// the order version, connId, pageId, parentClsName, accMethodName. No member writes them
		/// after construction.
		/// </summary>
		private String version;
		/// <summary>
		/// connId is one of the three strings, with version and pageId, that also go to
		/// GetSvsProvider.
		/// </summary>
		private String connId;
		/// <summary>
		/// pageId is passed to both Invoke and GetSvsProvider in third place.
		/// </summary>
		private String pageId;
		/// <summary>
		/// parentClsName reaches Invoke only. In the GetSvsProvider calls its slot carries this
		/// class's remote name instead, so a sub-editor's parent name is this class, not this
		/// object's own parent.
		/// </summary>
		private String parentClsName;
		/// <summary>
		/// accMethodName is sent to Invoke only. GetSvsProvider receives the getter's own name in
		/// its place, for example "getTableEditorSvs".
		/// </summary>
		private String accMethodName;

		/// <summary>
		/// Leaves all five identity strings null. No method checks them, so every later call sends
		/// those nulls to Invoke as they are.
		/// </summary>
		public ReportEditorSvs()
		{
		}
		/// <summary>
		/// Stores the five values unchanged with no checks. Worked example: new
		/// ReportEditorSvs("v","c","p","P","m").removeColumnSort("x") calls Invoke(remoteName,
		/// "removeColumnSort", "v", "c", "p", "P", "m", "x").
		/// </summary>
		public ReportEditorSvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
		{
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
	
		/// <summary>
		/// Sends seven values after the method name: the five identity strings, then xml and opts.
		/// The uri-and-xml overload sends eight, so the two are told apart by count alone, since
		/// both lead with a String.
		/// </summary>
		public void initialize(String xml, ReportEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "initialize", version, connId, pageId, parentClsName, accMethodName, xml, opts);
		}
		/// <summary>
		/// Sends opts alone after the identity strings, six values in total. This is the fewest of
		/// the five "initialize" overloads.
		/// </summary>
		public void initialize(ReportEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "initialize", version, connId, pageId, parentClsName, accMethodName, opts);
		}
		/// <summary>
		/// Eight values, the same count as the uri-and-xml overload. The two differ only in the
		/// type of the sixth value, IReport here versus String there.
		/// </summary>
		public void initialize(IReport report, String uri, ReportEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "initialize", version, connId, pageId, parentClsName, accMethodName, report, uri, opts);
		}
		public void initialize(String uri, String xml, ReportEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "initialize", version, connId, pageId, parentClsName, accMethodName, uri, xml, opts);
		}
		/// <summary>
		/// Seven values, the same count as the xml-and-opts overload. The runtime type of the sixth
		/// value, IReport versus String, is the only difference in what Invoke receives.
		/// </summary>
		public void initialize(IReport report, ReportEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "initialize", version, connId, pageId, parentClsName, accMethodName, report, opts);
		}
		/// <summary>
		/// A null result casts to null. An object of any other type, including a list with a
		/// different element type, makes the cast throw InvalidCastException.
		/// </summary>
		public List<System.Collections.ArrayList> getColumnSortModel()
		{
			return ((List<System.Collections.ArrayList>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getColumnSortModel", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// An order with no value is boxed as a null object in the seventh slot. If Invoke returns
		/// null, unboxing to bool throws NullReferenceException instead of yielding false.
		/// </summary>
		public bool addColumnSort(String columnId, ColumnOrder__Direction? order)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addColumnSort", version, connId, pageId, parentClsName, accMethodName, columnId, order));
		}
		/// <summary>
		/// Sends columnId alone after the identity strings. The same bool unboxing rule applies, so
		/// a null result throws.
		/// </summary>
		public bool removeColumnSort(String columnId)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeColumnSort", version, connId, pageId, parentClsName, accMethodName, columnId));
		}
		/// <summary>
		/// Passes only the column id, so no target direction travels with it. Whatever direction
		/// results is not computed in this class.
		/// </summary>
		public bool changeSortOrder(String columnId)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "changeSortOrder", version, connId, pageId, parentClsName, accMethodName, columnId));
		}

		/// <summary>
		/// Uses GetSvsProvider rather than Invoke. It passes the requested type, version, connId
		/// and pageId, then this class's remote name and "getFormatEditorSvs". The result is cast,
		/// so a provider of another type throws InvalidCastException.
		/// </summary>
		public FormatEditorSvs getFormatEditorSvs()
		{
			return (FormatEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(FormatEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getFormatEditorSvs");
		}

		/// <summary>
		/// This is a reference cast, so a null result comes back as null. Callers must check for
		/// null before using the column.
		/// </summary>
		public IColumn getCriteriaColumnById(String id)
		{
			return ((IColumn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumnById", version, connId, pageId, parentClsName, accMethodName, id));
		}

		/// <summary>
		/// The copy flag is forwarded as is; this class does nothing else with it.
		/// </summary>
		public IReport getReportDefn(bool copy)
		{
			return ((IReport)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportDefn", version, connId, pageId, parentClsName, accMethodName, copy));
		}


		public SubjectArea getSubjectArea()
		{
			return ((SubjectArea)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSubjectArea", version, connId, pageId, parentClsName, accMethodName));
		}

		/// <summary>
		/// No flag is kept here. Calls made after deinitialize still reach Invoke with the same
		/// identity strings.
		/// </summary>
		public void deinitialize()
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "deinitialize", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// Carries a ClientVersion attribute with the value 2. Because ReportEditorSvs is itself a
		/// ViewEditorSvs, the cast accepts an instance of either class.
		/// </summary>
		[ClientVersion(2)]
		public ViewEditorSvs editView(String viewId)
		{
			return ((ViewEditorSvs)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "editView", version, connId, pageId, parentClsName, accMethodName, viewId));
		}
		/// <summary>
		/// The save flag is forwarded unchanged. A null result stays null under the String cast.
		/// </summary>
		public String getReportXML(bool save)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportXML", version, connId, pageId, parentClsName, accMethodName, save));
		}
		/// <summary>
		/// The name getter and setter are separate round trips. A read right after setReportName
		/// returns what Invoke reports, not a cached copy.
		/// </summary>
		public String getReportName()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportName", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Forwards the new name as the sixth value. A null name is sent as null.
		/// </summary>
		public void setReportName(String name)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setReportName", version, connId, pageId, parentClsName, accMethodName, name);
		}
		/// <summary>
		/// Sends the same identity strings and returns the String as is, with no fallback to
		/// getReportName.
		/// </summary>
		public String getReportDisplayName()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportDisplayName", version, connId, pageId, parentClsName, accMethodName));
		}
		public void setReportDisplayName(String displayName)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setReportDisplayName", version, connId, pageId, parentClsName, accMethodName, displayName);
		}
		/// <summary>
		/// Returns the description through its own Invoke call; no value is derived here.
		/// </summary>
		public String getReportDescr()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportDescr", version, connId, pageId, parentClsName, accMethodName));
		}
		public void setReportDescr(String description)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setReportDescr", version, connId, pageId, parentClsName, accMethodName, description);
		}
		/// <summary>
		/// Fetches name and description as one NameDescr in a single round trip, instead of two
		/// separate getter calls.
		/// </summary>
		public NameDescr getReportNameDescr()
		{
			return ((NameDescr)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportNameDescr", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Sends the whole NameDescr object as the sixth value.
		/// </summary>
		public void setReportNameDescr(NameDescr nameDescr)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setReportNameDescr", version, connId, pageId, parentClsName, accMethodName, nameDescr);
		}
		/// <summary>
		/// Takes MetadataSvsOpts rather than the ReportEditorSvsOpts used by initialize. It
		/// forwards the options unchanged.
		/// </summary>
		public void saveReport(MetadataSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "saveReport", version, connId, pageId, parentClsName, accMethodName, opts);
		}
		/// <summary>
		/// Both setSubjectArea overloads send six values under the same name. The sixth value's
		/// type, SubjectArea here and String in the next overload, is the only difference Invoke
		/// sees.
		/// </summary>
		public void setSubjectArea(SubjectArea area)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSubjectArea", version, connId, pageId, parentClsName, accMethodName, area);
		}


		/// <summary>
		/// Sends the subject-area id string where the other overload sends a SubjectArea object.
		/// </summary>
		public void setSubjectArea(String saUid)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSubjectArea", version, connId, pageId, parentClsName, accMethodName, saUid);
		}
		/// <summary>
		/// The list cast follows the same rule: null passes, a different type throws
		/// InvalidCastException.
		/// </summary>
		public List<SubjectArea> getSubjectAreas()
		{
			return ((List<SubjectArea>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSubjectAreas", version, connId, pageId, parentClsName, accMethodName));
		}

		/// <summary>
		/// A single method covers both adding and removing. The remove flag follows the area list
		/// as the seventh value.
		/// </summary>
		public bool addRemoveSubjectAreas(List<String> areas, bool remove)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addRemoveSubjectAreas", version, connId, pageId, parentClsName, accMethodName, areas, remove));
		}
		/// <summary>
		/// Returns SelectedMetadataObj entries rather than SubjectArea objects, so they are not
		/// interchangeable with the getSubjectAreas result.
		/// </summary>
		public List<SelectedMetadataObj> getAvailableSubjectAreas()
		{
			return ((List<SelectedMetadataObj>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getAvailableSubjectAreas", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// The batch form returns a list of strings for the columns. The single-column overloads
		/// below return one String each.
		/// </summary>
		public List<String> addPresentationColumns(List<PresentationColumn> presColumns, ReportEditorSvsOpts opts)
		{
			return ((List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationColumns", version, connId, pageId, parentClsName, accMethodName, presColumns, opts));
		}
		/// <summary>
		/// Seven values after the method name. The name-based overloads send eight and nine, so
		/// count separates all three.
		/// </summary>
		public String addPresentationColumn(PresentationColumn presColumn, ReportEditorSvsOpts opts)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationColumn", version, connId, pageId, parentClsName, accMethodName, presColumn, opts));
		}
		/// <summary>
		/// Eight values: pName, sa_uid and opts after the identity strings.
		/// </summary>
		public String addPresentationColumn(String pName, String sa_uid, ReportEditorSvsOpts opts)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationColumn", version, connId, pageId, parentClsName, accMethodName, pName, sa_uid, opts));
		}
		/// <summary>
		/// Nine values; sPath sits between sa_uid and opts.
		/// </summary>
		public String addPresentationColumn(String pName, String sa_uid, String sPath, ReportEditorSvsOpts opts)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationColumn", version, connId, pageId, parentClsName, accMethodName, pName, sa_uid, sPath, opts));
		}
		/// <summary>
		/// Nine values. The hName overload below sends eight, so the two differ in count as well as
		/// in the meaning of the first String.
		/// </summary>
		public String addPresentationHierarchicalColumn(String pName, String sa_uid, String sPath, ReportEditorSvsOpts opts)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationHierarchicalColumn", version, connId, pageId, parentClsName, accMethodName, pName, sa_uid, sPath, opts));
		}
		/// <summary>
		/// Eight values under the same remote name as the sPath overload above.
		/// </summary>
		public String addPresentationHierarchicalColumn(String hName, String sa_uid, ReportEditorSvsOpts opts)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addPresentationHierarchicalColumn", version, connId, pageId, parentClsName, accMethodName, hName, sa_uid, opts));
		}
		/// <summary>
		/// Returns nothing, so a caller cannot learn from this call whether the column was added.
		/// </summary>
		public void addNonCriteriaColumn(IColumn col)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addNonCriteriaColumn", version, connId, pageId, parentClsName, accMethodName, col);
		}

		/// <summary>
		/// Each getter in this group is its own Invoke round trip. Reading both the columns and
		/// their ids costs two calls.
		/// </summary>
		public List<IColumn> getCriteriaColumns()
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumns", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Only the remote method name differs from getCriteriaColumns.
		/// </summary>
		public List<IColumn> getCriteriaMeasureColumns()
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaMeasureColumns", version, connId, pageId, parentClsName, accMethodName));
		}

		/// <summary>
		/// Sends the whole id list as a single sixth value rather than one value per id.
		/// </summary>
		public List<IColumn> getCriteriaColumnsById(List<String> ids)
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumnsById", version, connId, pageId, parentClsName, accMethodName, ids));
		}
		public List<String> getCriteriaColumnIds()
		{
			return ((List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumnIds", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A null result casts to null. A dictionary with different type arguments throws
		/// InvalidCastException.
		/// </summary>
		public Dictionary<String, IColumn> getCriteriaColumnsMap()
		{
			return ((Dictionary<String, IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumnsMap", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Uses the same cast rule as the criteria map; only the remote method name differs.
		/// </summary>
		public Dictionary<String, IColumn> getNonCriteriaColumnsMap()
		{
			return ((Dictionary<String, IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getNonCriteriaColumnsMap", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// The three formula lookups below differ only in the method name string. Each can return
		/// null without an exception because the cast is to a reference type.
		/// </summary>
		public IColumn getCriteriaColumnByFormula(String formula)
		{
			return ((IColumn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaColumnByFormula", version, connId, pageId, parentClsName, accMethodName, formula));
		}
		public IColumn getNonCriteriaColumnByFormula(String formula)
		{
			return ((IColumn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getNonCriteriaColumnByFormula", version, connId, pageId, parentClsName, accMethodName, formula));
		}
		public IColumn getReportColumnByFormula(String formula)
		{
			return ((IColumn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportColumnByFormula", version, connId, pageId, parentClsName, accMethodName, formula));
		}
		/// <summary>
		/// Unboxing a null result to bool throws NullReferenceException.
		/// </summary>
		public bool hasCriteriaColumn()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "hasCriteriaColumn", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Shares the bool unboxing rule: a null result throws rather than reading as false.
		/// </summary>
		public bool hasCriteriaFilter()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "hasCriteriaFilter", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// This and the following sub-editor getters all call GetSvsProvider with version, connId
		/// and pageId, this class's remote name, and the getter's own name.
		/// </summary>
		public FilterEditorSvs getCriteriaFilterEditorSvs()
		{
			return (FilterEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(FilterEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCriteriaFilterEditorSvs");
		}

		/// <summary>
		/// Passes "getColumnEditorSvs" where Invoke calls would pass accMethodName.
		/// </summary>
		public ColumnEditorSvs getColumnEditorSvs()
		{
			return (ColumnEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(ColumnEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getColumnEditorSvs");
		}
		/// <summary>
		/// Passes "getTableEditorSvs" as the accessor name.
		/// </summary>
		public TableEditorSvs getTableEditorSvs()
		{
			return (TableEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(TableEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getTableEditorSvs");
		}
		/// <summary>
		/// Passes "getPivotEditorSvs" as the accessor name.
		/// </summary>
		public PivotEditorSvs getPivotEditorSvs()
		{
			return (PivotEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(PivotEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getPivotEditorSvs");
		}
		/// <summary>
		/// Passes "getChartEditorSvs" as the accessor name.
		/// </summary>
		public ChartEditorSvs getChartEditorSvs()
		{
			return (ChartEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(ChartEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getChartEditorSvs");
		}
		/// <summary>
		/// Passes "getTitleEditorSvs" as the accessor name.
		/// </summary>
		public TitleEditorSvs getTitleEditorSvs()
		{
			return (TitleEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(TitleEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getTitleEditorSvs");
		}
		/// <summary>
		/// Returns a ViewContainerEditorSvs and passes "getCompoundViewEditorSvs" as the accessor
		/// name.
		/// </summary>
		public ViewContainerEditorSvs getCompoundViewEditorSvs()
		{
			return (ViewContainerEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(ViewContainerEditorSvs), version, connId, pageId, "oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getCompoundViewEditorSvs");
		}

		public String getReportViewName()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportViewName", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A null result casts to null; any other type throws InvalidCastException.
		/// </summary>
		public List<ChartViewType> getChartViewTypes()
		{
			return ((List<ChartViewType>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getChartViewTypes", version, connId, pageId, parentClsName, accMethodName));
		}
		
		/// <summary>
		/// Casting null to a nullable enum yields an empty value, unlike the bool methods, which
		/// throw on null.
		/// </summary>
		public ChartViewType? getRecommendedChartViewType()
		{
			return ((ChartViewType?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getRecommendedChartViewType", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// An empty result means Invoke returned null. No default type is filled in here.
		/// </summary>
		public ChartViewType? getSelectedChartViewType()
		{
			return ((ChartViewType?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSelectedChartViewType", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A chartViewType with no value is boxed as a null object in the sixth slot.
		/// </summary>
		public void setSelectedChartViewType(ChartViewType? chartViewType)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSelectedChartViewType", version, connId, pageId, parentClsName, accMethodName, chartViewType);
		}
		/// <summary>
		/// The bool is unboxed without parentheses around the cast, which gives the same result as
		/// the other bool methods.
		/// </summary>
		public bool isSummarizableTabularViewType()
		{
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isSummarizableTabularViewType", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// Uses the same list cast rule as getChartViewTypes.
		/// </summary>
		public List<TabularViewType> getTabularViewTypes()
		{
			return ((List<TabularViewType>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getTabularViewTypes", version, connId, pageId, parentClsName, accMethodName));
		}
		
		/// <summary>
		/// Returns an empty TabularViewType? when Invoke returns null.
		/// </summary>
		public TabularViewType? getRecommendedTabularViewType()
		{
			return ((TabularViewType?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getRecommendedTabularViewType", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Uses the same nullable cast as the recommended getter.
		/// </summary>
		public TabularViewType? getSelectedTabularViewType()
		{
			return ((TabularViewType?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSelectedTabularViewType", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// An empty tabularViewType is sent as null.
		/// </summary>
		public void setSelectedTabularViewType(TabularViewType? tabularViewType)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSelectedTabularViewType", version, connId, pageId, parentClsName, accMethodName, tabularViewType);
		}

		/// <summary>
		/// The id is forwarded unchanged. A null result throws when unboxed to bool.
		/// </summary>
		public bool isMeasure(String id)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isMeasure", version, connId, pageId, parentClsName, accMethodName, id));
		}
		/// <summary>
		/// The list cast passes null through and throws on a mismatched type.
		/// </summary>
		public List<SimpleReportLayout> getReportLayoutTypes()
		{
			return ((List<SimpleReportLayout>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getReportLayoutTypes", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A null result becomes an empty SimpleReportLayout?.
		/// </summary>
		public SimpleReportLayout? getSelectedReportLayout()
		{
			return ((SimpleReportLayout?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSelectedReportLayout", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// layoutType already has this type, so the cast in the call does not change the value
		/// sent.
		/// </summary>
		public void setSelectedReportLayout(SimpleReportLayout? layoutType)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSelectedReportLayout", version, connId, pageId, parentClsName, accMethodName, (SimpleReportLayout?)layoutType);
		}
		/// <summary>
		/// Returns the label as given by Invoke. A null result stays null.
		/// </summary>
		public String getSummaryLabel()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSummaryLabel", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// The label is forwarded as the sixth value.
		/// </summary>
		public void setSummaryLabel(String label)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSummaryLabel", version, connId, pageId, parentClsName, accMethodName, label);
		}
		/// <summary>
		/// Sends only the identity strings; whichever views result are not reported back here.
		/// </summary>
		public void createDefaultViews()
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "createDefaultViews", version, connId, pageId, parentClsName, accMethodName);
		}
		/// <summary>
		/// Uses the same list cast rule as the other List&lt;IColumn&gt; getters.
		/// </summary>
		public List<IColumn> getSortableColumns()
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getSortableColumns", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Up and down moves are separate remote names. Each returns a bool that throws if Invoke
		/// returns null.
		/// </summary>
		public bool moveColumnSortUp(String columnId)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnSortUp", version, connId, pageId, parentClsName, accMethodName, columnId));
		}
		/// <summary>
		/// Mirrors moveColumnSortUp under a different remote name.
		/// </summary>
		public bool moveColumnSortDown(String columnId)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnSortDown", version, connId, pageId, parentClsName, accMethodName, columnId));
		}
		/// <summary>
		/// The flag is forwarded unchanged. A null result stays null under the list cast.
		/// </summary>
		public List<String> isReportWizardCompatible(bool recreateDecorators)
		{
			return ((List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isReportWizardCompatible", version, connId, pageId, parentClsName, accMethodName, recreateDecorators));
		}
		/// <summary>
		/// Takes no arguments beyond the identity strings and returns a list of strings or null.
		/// </summary>
		public List<String> isReportValidForSave()
		{
			return ((List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isReportValidForSave", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A null result throws when unboxed to bool.
		/// </summary>
		public bool isEditingSingleView()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isEditingSingleView", version, connId, pageId, parentClsName, accMethodName));
		}

		/// <summary>
		/// viewType already has this type, so the cast does not change the value. An empty value is
		/// sent as null.
		/// </summary>
		public String getNewViewName(MetadataObjDefn__Type? viewType)
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getNewViewName", version, connId, pageId, parentClsName, accMethodName, (MetadataObjDefn__Type?)viewType));
		}
		/// <summary>
		/// The all-columns form sends no column. The next overload sends one.
		/// </summary>
		public void resolveColumnFormats()
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "resolveColumnFormats", version, connId, pageId, parentClsName, accMethodName);
		}
		/// <summary>
		/// The IColumn cast on an argument already of that type changes nothing.
		/// </summary>
		public void resolveColumnFormat(IColumn column)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "resolveColumnFormat", version, connId, pageId, parentClsName, accMethodName, (IColumn)column);
		}
		/// <summary>
		/// An edgeType with no value travels as a null object. The remote side sees the same null
		/// whatever the caller meant.
		/// </summary>
		public List<IColumn> getViewColumns(EdgeType? edgeType)
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getViewColumns", version, connId, pageId, parentClsName, accMethodName, edgeType));
		}
		/// <summary>
		/// Uses the same list cast rule; null passes.
		/// </summary>
		public List<IColumn> getExcludedColumns()
		{
			return ((List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getExcludedColumns", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Id counterpart of getViewColumns, with the same null-edge behaviour.
		/// </summary>
		public List<String> getViewColumnIds(EdgeType? edgeType)
		{
			return ((List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getViewColumnIds", version, connId, pageId, parentClsName, accMethodName, edgeType));
		}
		/// <summary>
		/// The copy flag is forwarded unchanged, as in getReportDefn.
		/// </summary>
		public IView getViewDefn(bool copy)
		{
			return ((IView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getViewDefn", version, connId, pageId, parentClsName, accMethodName, copy));
		}
		/// <summary>
		/// Seven values; the edge overload below sends eight.
		/// </summary>
		public bool removeColumns(List<String> columnIds, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, opts));
		}
		/// <summary>
		/// Eight values, with edgeType between the id list and opts.
		/// </summary>
		public bool removeColumns(List<String> columnIds, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, edgeType, opts));
		}
		/// <summary>
		/// Carries a ClientVersion attribute of 1.2. This overload and the edgeType one both send
		/// seven values, so only the sixth value's type, bool versus a possibly null EdgeType,
		/// separates them.
		/// </summary>
		[ClientVersion(1.2)]
		public bool removeAllColumns(bool useView, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, useView, opts));
		}
		/// <summary>
		/// With an empty edgeType the sixth value is null, which carries no type at all.
		/// </summary>
		public bool removeAllColumns(EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, edgeType, opts));
		}
		/// <summary>
		/// Six values, the fewest of the three overloads.
		/// </summary>
		public bool removeAllColumns(ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, opts));
		}
		/// <summary>
		/// Eight values: ids, edgeType and opts.
		/// </summary>
		public bool addColumns(List<String> columnIds, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, edgeType, opts));
		}
		/// <summary>
		/// Carries a ClientVersion attribute of 3. It sends nine values, with useView between
		/// edgeType and opts.
		/// </summary>
		[ClientVersion(3)]
		public bool addColumns(List<String> columnIds, EdgeType? edgeType, bool useView, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, edgeType, useView, opts));
		}
		/// <summary>
		/// Seven values, the fewest of the three addColumns overloads.
		/// </summary>
		public bool addColumns(List<String> columnIds, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, opts));
		}
		/// <summary>
		/// Each move below has a two-argument form sending seven values and an edge form sending
		/// eight.
		/// </summary>
		public bool moveColumnUp(String columnId, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, columnId, opts));
		}
		/// <summary>
		/// Eight values; an empty edgeType is sent as null.
		/// </summary>
		public bool moveColumnUp(String columnId, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, columnId, edgeType, opts));
		}
		/// <summary>
		/// Uses the same count split as moveColumnUp.
		/// </summary>
		public bool moveColumnDown(String columnId, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, columnId, opts));
		}
		/// <summary>
		/// Edge form of moveColumnDown, eight values.
		/// </summary>
		public bool moveColumnDown(String columnId, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, columnId, edgeType, opts));
		}
		/// <summary>
		/// The seven-value form of moveColumnFirst.
		/// </summary>
		public bool moveColumnFirst(String columnId, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, columnId, opts));
		}
		/// <summary>
		/// Eight values with edgeType in the seventh slot.
		/// </summary>
		public bool moveColumnFirst(String columnId, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, columnId, edgeType, opts));
		}
		/// <summary>
		/// The seven-value form of moveColumnLast.
		/// </summary>
		public bool moveColumnLast(String columnId, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, columnId, opts));
		}
		/// <summary>
		/// Eight values; the bool unboxing rule applies to the result.
		/// </summary>
		public bool moveColumnLast(String columnId, EdgeType? edgeType, ViewEditorSvsOpts opts)
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, columnId, edgeType, opts));
		}
		/// <summary>
		/// Nine values: ids, both edges and opts. It returns nothing, so success is not visible to
		/// the caller.
		/// </summary>
		public void moveColumns(List<String> columnIds, EdgeType? fromEdgeType, EdgeType? toEdgeType, ViewEditorSvsOpts opts)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "moveColumns", version, connId, pageId, parentClsName, accMethodName, columnIds, fromEdgeType, toEdgeType, opts);
		}
		/// <summary>
		/// isSaved and setSaved are separate round trips with no local cache.
		/// </summary>
		public bool isSaved()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// The flag is forwarded unchanged.
		/// </summary>
		public void setSaved(bool saved)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, saved);
		}
		/// <summary>
		/// Returns Invoke's result with no cast. The object can be handed back unchanged to
		/// restoreEditingState.
		/// </summary>
		public Object getEditingState()
		{
			return (BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Sends the state object as is; its type is not checked here.
		/// </summary>
		public void restoreEditingState(Object state)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, state);
		}

		/// <summary>
		/// A null result throws when unboxed to bool.
		/// </summary>
		public bool shutdown()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// The reason string is forwarded unchanged; null is allowed through.
		/// </summary>
		public void disable(String reason)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, reason);
		}
		/// <summary>
		/// Uses the same bool unboxing rule as the other flags.
		/// </summary>
		public bool supportsAsyncExec()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// A null result throws, just as in supportsAsyncExec.
		/// </summary>
		public bool isAvailable()
		{
			return ((bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Returns the String from Invoke or null.
		/// </summary>
		public String getServiceName()
		{
			return ((String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName));
		}
		/// <summary>
		/// Returns a bare Object, so the caller must cast it and handle null.
		/// </summary>
		public Object getFlattenedConfigProperty(String propertyName)
		{
			return (BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, propertyName));
		}
		/// <summary>
		/// Sends the same arguments as the flattened form; only the remote method name differs.
		/// </summary>
		public Object getConfigProperty(String propertyName)
		{
			return (BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.report.ReportEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, propertyName));
		}
	}
}
