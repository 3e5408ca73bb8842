/*
 * Forwards every filter-editor operation to BIController.Invoke and does no work locally. Each
 * public method gets the controller from BIController.GetInstance() and names the remote class and
 * operation as strings. It adds the five strings stored at construction, packs its own parameters
 * into an object array in declaration order, and casts whatever Invoke returns to the declared
 * return type. No method reads or changes any state of this class other than those five fields.
 * The constructor sets them once, so this class itself needs no particular order of calls.
 */
using System.Runtime.CompilerServices;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model.expression;
using System.Collections.Generic;
namespace oracle.bi.ui.cs.svs.editor.filter
{
	/// <summary>
	/// Every method passes the same command class string. The method-name string and the argument
	/// array are the only per-call values that change.
	/// </summary>
	public class FilterEditorSvs : EditorSvs
	{
		/// <summary>
		/// These five fields are assigned only in the five-argument constructor and never changed
		/// afterwards. Every call forwards them to Invoke in the same order: version, connection
		/// id, page id, parent class name, accessor method name.
		/// </summary>
		private string version;

		private string connId;

		private string pageId;

		private string parentClsName;

		private string accMethodName;

		/// <summary>
		/// Leaves all five fields null, so every call made on an instance built this way passes
		/// null for each of them to Invoke.
		/// </summary>
		public FilterEditorSvs()
		{
		}

        /// <summary>
        /// Stores the values as given, with no checks. Null or empty strings are kept and sent
        /// unchanged on every later call.
        /// </summary>
        public FilterEditorSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)

		{
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
		/// <summary>
		/// The operator is a nullable enum. When it has a value, it is boxed as the enum itself.
		/// When it is empty, the array slot holds a null reference, so the call still carries two
		/// arguments.
		/// </summary>
		public void setSelectedCompOperator(int p0, ComparisonExpression__Operator? p1)
		{
			// The longer methods repeat these steps: get the controller, copy the fields into
			// locals with the same names, then build args. The locals shadow the fields, so this.
			// is needed on the right-hand side. The copies hold the same values as the fields,
			// which no method reassigns.
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSelectedCompOperator"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			// Array order matches parameter order, with p0 first. Invoke receives the values by
			// position, so reordering these entries changes what the remote operation gets.
			object[] args = new object[]
			{
				p0,
				p1
			};
			// The return value of Invoke is ignored here, as in every void method of this class.
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Same steps as setSelectedCompOperator; only the method string and the operator enum type
		/// differ.
		/// </summary>
		public void setSelectedListOperator(int p0, ListExpression__Operator? p1)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSelectedListOperator"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Same pattern again, with a SpecialExpression operator as the second argument, boxed or
		/// null by the same nullable rule.
		/// </summary>
		public void setSelectedSpecialOperator(int p0, SpecialExpression__Operator? p1)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSelectedSpecialOperator"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Same pattern with a RankExpression operator; an empty p1 is sent as a null entry.
		/// </summary>
		public void setSelectedRankOperator(int p0, RankExpression__Operator? p1)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSelectedRankOperator"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// The result is cast to IFilter with a reference cast. A null result comes back as null,
		/// while an object that does not implement IFilter raises InvalidCastException here.
		/// </summary>
		public IFilter getFilterDefn(bool p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getFilterDefn"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (IFilter)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Written as a single expression, but it sends the same values as the longer methods, with
		/// an empty argument array. Unboxing to bool means a null result throws
		/// NullReferenceException, and a boxed value of another type throws InvalidCastException.
		/// </summary>
		public bool hasFilter()
		{
			return (bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "hasFilter", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		public LogicalExpression__Operator? getSelectedTopLevelOperator()
		{
			// A null result from Invoke gives an empty value.
			return (LogicalExpression__Operator?)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getSelectedTopLevelOperator", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// This takes a nullable operator, so null can be sent to the server.
		/// </summary>
		public void setSelectedTopLevelOperator(LogicalExpression__Operator? p0)
		{
			// With p0 empty, boxing yields null, so args is a one-element array whose only entry
			// is null, not an empty array.
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSelectedTopLevelOperator"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// The list is returned as Invoke produced it, with no copy, so changes the caller makes
		/// affect that same object. A null result is returned as null.
		/// </summary>
		public List<LogicalExpression__Operator> getTopLevelOperatorTypes()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getTopLevelOperatorTypes"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			// Zero-argument calls pass an empty array rather than null, so Invoke always receives
			// an array.
			object[] args = new object[0];
			return (List<LogicalExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Same cast rule as getTopLevelOperatorTypes: the list is passed through uncopied, and
		/// null stays null.
		/// </summary>
		public List<IColumn> getFilterableColumns()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getFilterableColumns"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<IColumn>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Written inline like hasFilter. The cast is to a list of FilterEditorModel__FilterModel,
		/// so the result must be that list type or a subclass of it, or null.
		/// </summary>
		public List<FilterEditorModel__FilterModel> getColumnFilterModel()
		{
			return (List<FilterEditorModel__FilterModel>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getColumnFilterModel", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// This and the operator-list getters after it share one shape and differ only in the
		/// method string and the list's element type.
		/// </summary>
		public List<ComparisonExpression__Operator> getCompOperatorTypes()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getCompOperatorTypes"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<ComparisonExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		public List<ListExpression__Operator> getListOperatorTypesAttrib()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getListOperatorTypesAttrib"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<ListExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Returns the same element type as getListOperatorTypesAttrib; only the method string
		/// differs.
		/// </summary>
		public List<ListExpression__Operator> getListOperatorTypesAttribDatetime()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getListOperatorTypesAttribDatetime"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<ListExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Same element type again; only the method string selects a different remote operation.
		/// </summary>
		public List<ListExpression__Operator> getListOperatorTypesMeas()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getListOperatorTypesMeas"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<ListExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// A List&lt;T&gt; cast does not convert between element types. If Invoke returns a list of
		/// any other element type, this throws InvalidCastException.
		/// </summary>
		public List<SpecialExpression__Operator> getSpecialOperatorTypes()
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getSpecialOperatorTypes"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[0];
			return (List<SpecialExpression__Operator>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Inline form of the same getter pattern for rank operators.
		/// </summary>
		public List<RankExpression__Operator> getRankOperatorTypes()
		{
			return (List<RankExpression__Operator>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getRankOperatorTypes", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// Four addColumnFilter overloads all send the method string addColumnFilter. In the call,
		/// they differ only in the number of entries in args and their runtime types:
		/// PresentationColumn or string first, then optionally an object and a List&lt;object&gt;.
		/// </summary>
		public int addColumnFilter(PresentationColumn p0, object p1, List<object> p2)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addColumnFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1,
				p2
			};
			// Unboxing to int: a null result throws NullReferenceException. A boxed long or other
			// numeric type throws InvalidCastException rather than being converted.
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// One-argument string form. A null p0 is sent as a null entry, which leaves nothing in
		/// args to tell this call apart from the PresentationColumn form.
		/// </summary>
		public int addColumnFilter(string p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addColumnFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// One-argument PresentationColumn form; the note on the string overload about null applies
		/// here too.
		/// </summary>
		public int addColumnFilter(PresentationColumn p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addColumnFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
        /// <summary>
        /// Three-argument string form. p1 and p2 go in as given, so a null list is sent as null
        /// rather than as an empty list.
        /// </summary>
        public int addColumnFilter(string p0, object p1, List<object> p2)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addColumnFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1,
				p2
			};
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Returns the unboxed bool from Invoke, with the same null and type rules as hasFilter.
		/// </summary>
		public bool removeColumnFilter(int p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "removeColumnFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (bool)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Two addSavedFilter overloads share the method string. With a null argument, both produce
		/// the same one-entry array holding null.
		/// </summary>
		public int addSavedFilter(string p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addSavedFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// IFilter form. The object goes into args as the same reference, with no conversion here.
		/// </summary>
		public int addSavedFilter(IFilter p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "addSavedFilter"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return (int)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// p1 goes into args as the list reference itself; this method makes no copy.
		/// </summary>
		public void setRHSValues(int p0, List<object> p1)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setRHSValues"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Three arguments in declaration order: the int, then both lists, each passed as the same
		/// reference.
		/// </summary>
		public void setRHSValuesSearch(int p0, List<object> p1, List<object> p2)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setRHSValuesSearch"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1,
				p2
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Returns a List&lt;object&gt; as Invoke produced it; a null result stays null.
		/// </summary>
		public List<object> getRHSValidValues(int p0, string p1)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getRHSValidValues"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1
			};
			return (List<object>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Seven arguments in fixed order. Either nullable operator with no value becomes a null
		/// entry, so the array always has seven slots, and p5 is boxed as a bool.
		/// </summary>
		public List<object> getRHSValidValuesSearch(int p0, ListExpression__Operator? p1, ComparisonExpression__Operator? p2, object p3, object p4, bool p5, string p6)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getRHSValidValuesSearch"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0,
				p1,
				p2,
				p3,
				p4,
				p5,
				p6
			};
			return (List<object>)(instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args));
		}
		/// <summary>
		/// Returns list-expression operators, while the Datetime variant below returns comparison
		/// operators. Each cast must match the element type Invoke actually returns.
		/// </summary>
		public List<ListExpression__Operator> getRHSValidValuesSearchOperatorTypes()
		{
			return (List<ListExpression__Operator>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getRHSValidValuesSearchOperatorTypes", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		public List<ComparisonExpression__Operator> getRHSValidValuesSearchOperatorTypesDatetime()
		{
			return (List<ComparisonExpression__Operator>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getRHSValidValuesSearchOperatorTypesDatetime", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// Returns a list of strings from Invoke, uncopied; null stays null.
		/// </summary>
		public List<string> isValidForSave()
		{
			return (List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "isValidForSave", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// isSaved and setSaved are separate remote calls. Nothing here caches the flag, so each
		/// read goes through Invoke.
		/// </summary>
		public bool isSaved()
		{
			return (bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "isSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// p0 is boxed as a bool in a one-entry array.
		/// </summary>
		public void setSaved(bool p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "setSaved"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Returns Invoke's result without a cast, so any type, or null, reaches the caller.
		/// </summary>
		public object getEditingState()
		{
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]);
		}
		/// <summary>
		/// Sends p0 unchanged as the single argument; this method does not check its type.
		/// </summary>
		public void restoreEditingState(object p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "restoreEditingState"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		/// <summary>
		/// Returns the unboxed bool. The class keeps no flag of its own, so later calls on this
		/// instance are not blocked here after shutdown.
		/// </summary>
		public bool shutdown()
		{
			return (bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "shutdown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// p0 is sent as given; null becomes a null entry in the one-element array.
		/// </summary>
		public void disable(string p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "disable"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		public bool supportsAsyncExec()
		{
			return (bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "supportsAsyncExec", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		public bool isAvailable()
		{
			return (bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "isAvailable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// Reference cast to string: null passes, and a non-string result throws
		/// InvalidCastException.
		/// </summary>
		public string getServiceName()
		{
			return (string)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs", "getServiceName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, new object[0]));
		}
		/// <summary>
		/// Both config-property getters return Invoke's result uncast and differ only in the method
		/// string.
		/// </summary>
		public object getFlattenedConfigProperty(string p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getFlattenedConfigProperty"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
		public object getConfigProperty(string p0)
		{
			BIController instance = BIController.GetInstance();
			string cmdCls = "oracle.bi.nanserver.svs.editor.filter.FilterEditorSvs";
			string method = "getConfigProperty"; /* method name. don't change. */
			string version = this.version;
			string connectionId = this.connId;
			string pageId = this.pageId;
			string parentClsName = this.parentClsName;
			string accMethodName = this.accMethodName;
			object[] args = new object[]
			{
				p0
			};
			return instance.Invoke(cmdCls, method, version, connectionId, pageId, parentClsName, accMethodName, args);
		}
	}
}
