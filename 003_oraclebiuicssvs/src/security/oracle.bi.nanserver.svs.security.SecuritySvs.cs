/*
 * Acts as the client-side proxy for the remote security service, covering logon and logoff,
 * connections, session state, privileges, session properties and user preferences. Each method
 * hands the server class name, a method name, the five context values and then its own arguments
 * to the single BIController instance, and casts the result. Nothing is computed locally. Several
 * methods are overloaded, and each overload sends the same method name, so only the arguments
 * after the context values differ between them.
 */
namespace oracle.bi.ui.cs.svs.security
{
  using oracle.bi.ui.cs.fwk.connection;
  using oracle.bi.ui.cs.fwk.service;
  using oracle.bi.ui.cs.fwk.util;
  using oracle.bi.ui.cs.svs.model;
  using System;
  using System.Collections.Generic;
  public class SecuritySvs : BISvs
  {
    /// <summary>
    /// These context values are placed ahead of every call's arguments in a fixed order. Only the
    /// five-argument constructor sets them, so after the parameterless constructor they are null
    /// and nulls are sent.
    /// </summary>
    private string version;
    private string connId;
    private string pageId;
    private string parentClsName;
    private string accMethodName;

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public SecuritySvs() : base() 
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public SecuritySvs(string version, string connId, string pageId, string parentClsName, string accMethodName) : base()
    {
      // The values are copied as given with no checks, so every later call repeats these exact
      // values.
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
    #endregion Constructors
    /// <summary>
    /// restoreSessionState 
    /// </summary>
    public bool restoreSessionState()
    {
      // Unboxing the Invoke result to bool throws NullReferenceException when it returns null. The
      // same holds for every bool-returning method in this class.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "restoreSessionState", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// restoreSessionState 
    /// </summary>
    /// <param name="p0">opts (type-cls)</param>
    public bool restoreSessionState(string p0)
    {
      // Sends one more argument than the parameterless overload, under the same method name
      // restoreSessionState. The opts value goes as a string.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "restoreSessionState", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// createConnection 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    public PELMELIOConnection createConnection(string p0, string p1)
    {
      // The username and password strings are placed after the context values exactly as given.
      // The cast yields null if Invoke returns null, and throws InvalidCastException for any other
      // type.
      return (PELMELIOConnection)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "createConnection", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    /// <summary>
    /// createConnection 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    /// <param name="p2">refreshUserSettings (type-bool)</param>
    public PELMELIOConnection createConnection(string p0, string p1, bool p2)
    {
      // Uses the same method name as the two-argument overload, with the bool appended, boxed, as
      // a third argument.
      return (PELMELIOConnection)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "createConnection", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    /// <summary>
    /// refreshSharedDirs 
    /// </summary>
    /// <param name="p0">connection (type-cls)</param>
    public void refreshSharedDirs(string p0)
    {
      // Any result of Invoke is discarded. This overload passes one string, and the one below
      // passes nothing after the context values.
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "refreshSharedDirs", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// refreshSharedDirs 
    /// </summary>
    public void refreshSharedDirs()
    {
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "refreshSharedDirs", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// closeConnection 
    /// </summary>
    /// <param name="p0">connection (type-cls)</param>
    /// <param name="p1">force (type-bool)</param>
    public bool closeConnection(PELMELIOConnection p0, bool p1)
    {
      // The connection object itself is passed, followed by the boxed force flag.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "closeConnection", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    /// <summary>
    /// getTenantID 
    /// </summary>
    /// <param name="p0">virtualHostName (type-str)</param>
    [ClientVersion(1.2)]
    public string getTenantID(string p0)
    {
      // The method carries a ClientVersion attribute of 1.2. The call sends only the virtual host
      // name after the context values and returns the result cast to string.
      return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getTenantID", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getCurUser 
    /// </summary>
    public string getCurUser()
    {
      return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getCurUser", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// logon 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    public LoginResult logon(string p0, string p1)
    {
      // All four logon overloads send the name logon, with username and password first. The longer
      // overloads append the options, or a session property map and then the options, or a virtual
      // host name, the map and the options.
      return (LoginResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logon", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    /// <summary>
    /// logon 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    /// <param name="p2">opts (type-cls)</param>
    public LoginResult logon(string p0, string p1, SecuritySvsOpts p2)
    {
      return (LoginResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logon", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    /// <summary>
    /// logon 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    /// <param name="p2">sessionProp (type-map)</param>
    /// <param name="p3">opts (type-cls)</param>
    public LoginResult logon(string p0, string p1, System.Collections.Generic.Dictionary<string, Object> p2, SecuritySvsOpts p3)
    {
      // The session property Dictionary is passed as the object itself, ahead of the options.
      return (LoginResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logon", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
    }
    /// <summary>
    /// logon 
    /// </summary>
    /// <param name="p0">username (type-str)</param>
    /// <param name="p1">password (type-str)</param>
    /// <param name="p2">virtualHostName (type-str)</param>
    /// <param name="p3">sessionProp (type-map)</param>
    /// <param name="p4">opts (type-cls)</param>
    public LoginResult logon(string p0, string p1, string p2, System.Collections.Generic.Dictionary<string, Object> p3, SecuritySvsOpts p4)
    {
      // In this overload the third string is the virtual host name, so the argument order must be
      // username, password, host, map, options.
      return (LoginResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logon", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3, p4);
    }
    /// <summary>
    /// logoff 
    /// </summary>
    public void logoff()
    {
      // Without an argument only the context values are sent. The overload below adds a
      // PELMELIOConnection.
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logoff", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// logoff 
    /// </summary>
    /// <param name="p0">userConnection (type-cls)</param>
    public void logoff(PELMELIOConnection p0)
    {
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "logoff", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// isLoggedIn 
    /// </summary>
    public bool isLoggedIn()
    {
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "isLoggedIn", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getGlobalPrivileges 
    /// </summary>
    public System.Collections.Generic.List<NameDescr> getGlobalPrivileges()
    {
      // The result is cast to List<NameDescr>. Any other collection type from Invoke throws
      // InvalidCastException, while null passes through.
      return (System.Collections.Generic.List<NameDescr>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getGlobalPrivileges", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getUserGlobalPrivileges 
    /// </summary>
    public System.Collections.Generic.List<NameDescr> getUserGlobalPrivileges()
    {
      return (System.Collections.Generic.List<NameDescr>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getUserGlobalPrivileges", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// hasPrivilege 
    /// </summary>
    /// <param name="p0">name (type-expression)</param>
    public bool hasPrivilege(string p0)
    {
      // hasPrivilege is overloaded on string and Privilege?, and both accept null. A bare null
      // argument therefore fails to compile as ambiguous, and must be cast to pick one overload.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "hasPrivilege", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// hasPrivilege 
    /// </summary>
    /// <param name="p0">id (type-i4)</param>
    public bool hasPrivilege(System.Nullable<oracle.bi.ui.cs.svs.security.Privilege> p0)
    {
      // A null Privilege? reaches Invoke as a null reference and a set value reaches it as a boxed
      // Privilege, because boxing a nullable gives either null or the boxed underlying value.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "hasPrivilege", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getCurUserSessionProp 
    /// </summary>
    /// <param name="p0">props (type-array)</param>
    public System.Collections.Generic.List<System.String> getCurUserSessionProp(System.Collections.Generic.List<System.String> p0)
    {
      // Uses the same remote name as the string overload below, and, as with hasPrivilege, a bare
      // null argument is ambiguous between the two at compile time. The list of property names
      // goes as given, and a List<string> is expected back.
      return (System.Collections.Generic.List<System.String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getCurUserSessionProp", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getCurUserSessionProp 
    /// </summary>
    /// <param name="p0">propName (type-str)</param>
    public string getCurUserSessionProp(string p0)
    {
      // Sends a single property name and casts the result to string, whereas the list overload
      // above expects a list back.
      return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getCurUserSessionProp", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getUserPreferences 
    /// </summary>
    [ClientVersion(4)]
    public Dictionary<string, string> getUserPreferences()
    {
      // Marked with ClientVersion 4, as setUserPreferences is. The result must be a
      // Dictionary<string, string> or null, otherwise the cast throws InvalidCastException.
      return (Dictionary<string, string>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getUserPreferences", version, connId, pageId, parentClsName, accMethodName);
    }

    /// <summary>
    /// setUserPreferences
    /// </summary>
    /// <param name="p0">preferences </param>
    [ClientVersion(4)]
    public void setUserPreferences(System.Collections.Generic.Dictionary<string, string> p0)
    {
      // The preferences map is sent as given, and any result is discarded.
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "setUserPreferences", version, connId, pageId, parentClsName, accMethodName, p0);
    }

    /// <summary>
    /// shutdown 
    /// </summary>
    public bool shutdown()
    {
      // shutdown, disable, supportsAsyncExec, isAvailable, getServiceName and the two config
      // getters form the same set of calls as on the search service, only aimed at the security
      // class name.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// disable 
    /// </summary>
    /// <param name="p0">reason (type-str)</param>
    public void disable(string p0)
    {
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// supportsAsyncExec 
    /// </summary>
    public bool supportsAsyncExec()
    {
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// isAvailable 
    /// </summary>
    public bool isAvailable()
    {
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getServiceName 
    /// </summary>
    public string getServiceName()
    {
      return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getFlattenedConfigProperty 
    /// </summary>
    /// <param name="p0">name (type-str)</param>
    public Object getFlattenedConfigProperty(string p0)
    {
      // The result is returned without a cast, so any object or null from Invoke reaches the
      // caller as it is.
      return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getConfigProperty 
    /// </summary>
    /// <param name="p0">name (type-str)</param>
    public Object getConfigProperty(string p0)
    {
      return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.security.SecuritySvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }

  }
}
