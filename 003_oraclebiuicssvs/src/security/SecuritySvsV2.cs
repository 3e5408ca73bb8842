/*
 * Client proxy for a security service. Each public method calls Invoke on the shared BIController
 * instance and passes, in order, the fixed service class name, the method's own name, the five
 * context strings stored by the constructor, and then its own arguments. The returned object is
 * cast to the method's declared type, or discarded for void methods. Fields are written only in
 * the constructor, so calls never change the instance. The parameterless constructor leaves all
 * five context values null, and they are then forwarded as null.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.security
{
  public class SecuritySvsV2 : SecuritySvs
	{
		//--- begin: client specific code ---
		private string version;
		/// <summary>
		/// These context values are set only by the second constructor. They are sent, always in
		/// this order, as the leading arguments of every call, right after the method name.
		/// </summary>
		private string connId;
		private string pageId;
		private string parentClsName;
		private string accMethodName;

		/// <summary>
		/// Leaves all five context fields null. Every call still goes out, carrying nulls in their
		/// place.
		/// </summary>
		public SecuritySvsV2()
		{
		}

		/// <summary>
		/// Stores the five values unchanged. Nothing is checked, so null or empty strings are
		/// forwarded as given on every later call.
		/// </summary>
		public SecuritySvsV2(string version, string connId, string pageId, string parentClsName, string accMethodName)
		{
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
		//--- end: client specific code ---
    public string getSCID()
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                    "getSCID",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The bool is unboxed from the returned object. A null result throws NullReferenceException,
    /// and a result of another type throws InvalidCastException. This holds for every
    /// bool-returning method here.
    /// </summary>
    public bool restoreSessionState()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "restoreSessionState",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Sends the same method name as the overload above. The only difference in the call is the
    /// extra string after the five context values.
    /// </summary>
    public bool restoreSessionState(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "restoreSessionState",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName,
			                                  p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The result is cast straight to PELMELIOConnection. If the server returns a different type, an
    /// InvalidCastException is thrown here.
    /// </summary>
    public PELMELIOConnection createConnection(string p0, string p1)
    {
      //--- begin: autogen-ed method implementation ---
			return (PELMELIOConnection) BIController.GetInstance()
			                                    .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                            "createConnection",
			                                            version,
			                                            connId,
			                                            pageId,
			                                            parentClsName,
			                                            accMethodName,
			                                            p0,
			                                            p1);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Same as the two-string overload, but the bool goes out as a third trailing argument. The
    /// cast behaves the same way.
    /// </summary>
    public PELMELIOConnection createConnection(string p0, string p1, bool p2)
    {
      //--- begin: autogen-ed method implementation ---
			return (PELMELIOConnection) BIController.GetInstance()
			                                    .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                            "createConnection",
			                                            version,
			                                            connId,
			                                            pageId,
			                                            parentClsName,
			                                            accMethodName,
			                                            p0,
			                                            p1,
			                                            p2);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Void call: any value Invoke returns is discarded. The string is forwarded without a null
    /// check.
    /// </summary>
    public void refreshSharedDirs(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "refreshSharedDirs",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName,
			                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Argument-less overload: the call carries only the five context values after the method name.
    /// </summary>
    public void refreshSharedDirs()
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "refreshSharedDirs",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The connection object itself is passed after the context values and before the bool. A null
    /// connection is forwarded as null.
    /// </summary>
    public bool closeConnection(PELMELIOConnection p0, bool p1)
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "closeConnection",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName,
			                                  p0,
			                                  p1);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The ClientVersion attribute marks this method with the value 1.2. The call itself is built
    /// exactly like the unmarked methods.
    /// </summary>
    [ClientVersion(new double[] {1.2})]
    public string getTenantID(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                    "getTenantID",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName,
			                                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// A string cast of a null result yields null rather than throwing, so the caller can receive
    /// null here.
    /// </summary>
    public string getCurUser()
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                    "getCurUser",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Both strings are forwarded in the order given. Casting to LoginResult lets a null result
    /// through as null, but a result of another type throws InvalidCastException.
    /// </summary>
    public LoginResult logon(string p0, string p1)
    {
      //--- begin: autogen-ed method implementation ---
			return (LoginResult) BIController.GetInstance()
			                                 .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                         "logon",
			                                         version,
			                                         connId,
			                                         pageId,
			                                         parentClsName,
			                                         accMethodName,
			                                         p0,
			                                         p1);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Every logon overload sends the same method name. They differ only in how many arguments
    /// follow the context values: two, three, four or five.
    /// </summary>
    public LoginResult logon(string p0, string p1, SecuritySvsOpts p2)
    {
      //--- begin: autogen-ed method implementation ---
			return (LoginResult) BIController.GetInstance()
			                                 .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                         "logon",
			                                         version,
			                                         connId,
			                                         pageId,
			                                         parentClsName,
			                                         accMethodName,
			                                         p0,
			                                         p1,
			                                         p2);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The dictionary sits between the two strings and the options, matching this signature's
    /// order. Neither it nor the options are checked for null.
    /// </summary>
    public LoginResult logon(string p0, string p1, Dictionary<string, object> p2, SecuritySvsOpts p3)
    {
      //--- begin: autogen-ed method implementation ---
			return (LoginResult) BIController.GetInstance()
			                                 .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                         "logon",
			                                         version,
			                                         connId,
			                                         pageId,
			                                         parentClsName,
			                                         accMethodName,
			                                         p0,
			                                         p1,
			                                         p2,
			                                         p3);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Five trailing arguments go out in order: three strings, then the dictionary, then the
    /// options.
    /// </summary>
    public LoginResult logon(string p0, string p1, string p2, Dictionary<string, object> p3, SecuritySvsOpts p4)
    {
      //--- begin: autogen-ed method implementation ---
			return (LoginResult) BIController.GetInstance()
			                                 .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                         "logon",
			                                         version,
			                                         connId,
			                                         pageId,
			                                         parentClsName,
			                                         accMethodName,
			                                         p0,
			                                         p1,
			                                         p2,
			                                         p3,
			                                         p4);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Without a connection the call carries only the context values. The overload below adds the
    /// connection as one trailing argument.
    /// </summary>
    public void logoff()
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "logoff",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// A null connection still goes out as one trailing null argument. That keeps the call distinct
    /// from the argument-less overload above.
    /// </summary>
    public void logoff(PELMELIOConnection p0)
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "logoff",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName,
			                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// No argument beyond the context values. The result is unboxed as bool, with the null and type
    /// rules noted above.
    /// </summary>
    public bool isLoggedIn()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "isLoggedIn",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The result is cast to List&lt;NameDescr&gt;. A null result passes through as null, and a
    /// list of any other element type throws InvalidCastException.
    /// </summary>
    public List<NameDescr> getGlobalPrivileges()
    {
      //--- begin: autogen-ed method implementation ---
			return (List<NameDescr>) BIController.GetInstance()
			                                     .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                             "getGlobalPrivileges",
			                                             version,
			                                             connId,
			                                             pageId,
			                                             parentClsName,
			                                             accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Built the same way as getGlobalPrivileges, with only the method name sent differing.
    /// </summary>
    public List<NameDescr> getUserGlobalPrivileges()
    {
      //--- begin: autogen-ed method implementation ---
			return (List<NameDescr>) BIController.GetInstance()
			                                     .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                             "getUserGlobalPrivileges",
			                                             version,
			                                             connId,
			                                             pageId,
			                                             parentClsName,
			                                             accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// A call written as hasPrivilege(null) does not compile. Both overloads accept null and
    /// neither is more specific, so the caller must cast the null to string or Privilege? to pick
    /// one.
    /// </summary>
    public bool hasPrivilege(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "hasPrivilege",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName,
			                                  p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// A Privilege? with no value boxes to null, so the call then carries a null argument. A
    /// present value is sent as a boxed Privilege.
    /// </summary>
    public bool hasPrivilege(System.Nullable<Privilege> p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "hasPrivilege",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName,
			                                  p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// As with hasPrivilege, a bare null argument is ambiguous between the list and string
    /// overloads and must be cast to compile. The list is forwarded as a single argument.
    /// </summary>
    public List<string> getCurUserSessionProp(List<string> p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (List<string>) BIController.GetInstance()
			                                  .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                          "getCurUserSessionProp",
			                                          version,
			                                          connId,
			                                          pageId,
			                                          parentClsName,
			                                          accMethodName,
			                                          p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The single-name form: its result is cast to one string instead of a list, so a null result
    /// comes back as null.
    /// </summary>
    public string getCurUserSessionProp(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                    "getCurUserSessionProp",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName,
			                                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Marked with ClientVersion value 4, as is setUserPreferences below. The result is cast to a
    /// string-to-string dictionary, and a null result passes through.
    /// </summary>
    [ClientVersion(new double[] {4})]
    public Dictionary<string, string> getUserPreferences()
    {
      //--- begin: autogen-ed method implementation ---
			return (Dictionary<string, string>) BIController.GetInstance()
			                                                .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                                        "getUserPreferences",
			                                                        version,
			                                                        connId,
			                                                        pageId,
			                                                        parentClsName,
			                                                        accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The dictionary is forwarded without a null check. Any value Invoke returns is discarded.
    /// </summary>
    [ClientVersion(new double[] {4})]
    public void setUserPreferences(Dictionary<string, string> p0)
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "setUserPreferences",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName,
			                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// This method and the ones after it have the same names and shapes as in ViewSuggestSvs. Only
    /// the service class name sent differs.
    /// </summary>
    public bool shutdown()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "shutdown",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Void call that forwards its string as the only trailing argument. Any result is discarded.
    /// </summary>
    public void disable(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                    "disable",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName,
			                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Unboxed as bool, so a null result throws NullReferenceException.
    /// </summary>
    public bool supportsAsyncExec()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "supportsAsyncExec",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// No trailing arguments. The bool result follows the same unboxing rules.
    /// </summary>
    public bool isAvailable()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                  "isAvailable",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Cast to string, so a null result reaches the caller as null.
    /// </summary>
    public string getServiceName()
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                                    "getServiceName",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Returns the raw object with no cast, so the caller must check its type, and a null result
    /// comes back as null.
    /// </summary>
    public object getFlattenedConfigProperty(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return BIController.GetInstance()
			                   .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                           "getFlattenedConfigProperty",
			                           version,
			                           connId,
			                           pageId,
			                           parentClsName,
			                           accMethodName,
			                           p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Same as getFlattenedConfigProperty except for the method name sent. The result is likewise
    /// returned uncast.
    /// </summary>
    public object getConfigProperty(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return BIController.GetInstance()
			                   .Invoke("oracle.bi.nanserver.svs.security.SecuritySvsV2",
			                           "getConfigProperty",
			                           version,
			                           connId,
			                           pageId,
			                           parentClsName,
			                           accMethodName,
			                           p0);
      //--- end: autogen-ed method implementation ---
    }
  }
}
