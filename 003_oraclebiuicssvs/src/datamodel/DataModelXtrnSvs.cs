/*
 * Forwards every data-model service operation, such as fetching a DataModelList for a view
 * definition, to the single BIController instance instead of doing any work locally. Each method
 * passes Invoke the same things: a fixed target class name, the operation's name, the five strings
 * held by the object, and its own arguments packed into an object array. It then returns what
 * comes back, cast to the declared type where that type is not object; disable discards the
 * result. The strings are set only by the five-argument constructor and have no setters, so one
 * instance always sends the same version, connection, page, parent class and access method values.
 */
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.datamodel.dvt;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.datamodel
{
  using BIController = oracle.bi.ui.cs.fwk.service.BIController;

  /// <summary> <p>This service returns the appropriate {@link DataModelList} for given
  /// {@link ViewDefn}.</p>
  /// </summary>
  public class DataModelXtrnSvs:BISvs
  {
    /// <summary>
    /// Read by every method below and written only by the five-argument constructor.
    /// </summary>
    private string version;
    private string connId;
    private string pageId;
    private string parentClsName;
    private string accMethodName;
    
    /// <summary>
    /// Leaves every field null, so calls made through an instance built this way send null version,
    /// connection id, page id, parent class and access method strings.
    /// </summary>
    public DataModelXtrnSvs() {}
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="version">requested version</param>
    /// <param name="connId">connection id passed with each request</param>
    /// <param name="pageId">page id passed with each request</param>
    /// <param name="parentClsName">Name of ParentClassName.</param>
    /// <param name="accMethodName">Name of AccessMethodName.</param>
    public DataModelXtrnSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)
      {
        this.version = version;
        this.connId = connId;
        this.pageId = pageId;
        this.parentClsName = parentClsName;
        this.accMethodName = accMethodName;
      }
	 
	/// <summary>
	/// Sends the view definition as the only element of the argument array. All four getDataModels
	/// overloads send the same target and method name, so in the call they differ only in the count
	/// and types of what the argument array holds.
	/// </summary>
	public DataModelList getDataModels(ViewDefn p0)
	  {
	    BIController controller = BIController.GetInstance();
		// The target class name is a fixed literal that differs from this class's own namespace,
		// so renaming or moving this class does not change what is sent.
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getDataModels";
		// These values are copied into locals only to pass them by position. Since all seven
		// leading Invoke arguments are strings, swapping two of them would still compile but would
		// send the wrong value in each slot.
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0 };
		
		// The direct cast throws InvalidCastException if the returned object is not a
		// DataModelList; a null result passes through as null.
		return (DataModelList) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	 
	/// <summary>
	/// Same call with the options object added as a second element, giving a two-element argument
	/// array.
	/// </summary>
	public DataModelList getDataModels(ViewDefn p0,DataModelSvsOpts p1)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getDataModels";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0, p1 };
		
		return (DataModelList) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	 
	/// <summary>
	/// Takes a string in place of a ViewDefn, so under the same method name the receiving side gets
	/// a string argument rather than a view definition.
	/// </summary>
	public DataModelList getDataModels(string p0)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getDataModels";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0 };
		
		return (DataModelList) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	 
	public DataModelList getDataModels(string p0,DataModelSvsOpts p1)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getDataModels";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0, p1 };
		
		return (DataModelList) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	  /// <summary>
	  /// Sends an empty argument array. Unboxing to bool throws NullReferenceException if Invoke
	  /// returns null, and InvalidCastException if it returns anything other than a boxed bool.
	  /// </summary>
	  public bool shutdown()
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "shutdown";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] {  };
		
		return (bool) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	  /// <summary>
	  /// The value returned by Invoke is ignored, while any exception it throws still reaches the
	  /// caller, since nothing here catches it.
	  /// </summary>
	  public void disable(string p0)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "disable";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0 };
		controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	  /// <summary>
	  /// The same unboxing rule as in shutdown applies to the returned value.
	  /// </summary>
	  public bool supportsAsyncExec()
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "supportsAsyncExec";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] {  };
		
		return (bool) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	  /// <summary>
	  /// The same unboxing rule as in shutdown applies: a null or non-bool result throws instead of
	  /// reading as false.
	  /// </summary>
	  public bool isAvailable()
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "isAvailable";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] {  };
		
		return (bool) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	  /// <summary>
	  /// The reference cast lets a null result through as null and throws InvalidCastException for
	  /// a non-string value.
	  /// </summary>
	  public string getServiceName()
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getServiceName";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] {  };
		
		return (string) controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	 
	/// <summary>
	/// Returns whatever Invoke yields with no cast, so callers must check the runtime type
	/// themselves.
	/// </summary>
	public object getFlattenedConfigProperty(string p0)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getFlattenedConfigProperty";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0 };
		
		return controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	 
	/// <summary>
	/// Differs from getFlattenedConfigProperty only in the method name sent; the value is likewise
	/// returned without a cast.
	/// </summary>
	public object getConfigProperty(string p0)
	  {
	    BIController controller = BIController.GetInstance();
		string strNS0 = "oracle.bi.nanserver.svs.datamodel.DataModelXtrnSvs";
		string strMethodName = "getConfigProperty";
		string strReqVersion = version;
		string strExConnId = connId;
		string strExPageId = pageId;
		string strParentClsName = parentClsName;
		string strAccMethodName = accMethodName;
		object[] args = new object[] { p0 };
		
		return controller.Invoke(
		  strNS0,
		  strMethodName,
		  strReqVersion,
		  strExConnId,
		  strExPageId,
		  strParentClsName,
		  strAccMethodName,
		  args
		);
	  }
	}
}
