/*
 * Defines the COM-facing profiler contract. Callers open and close timed profile nodes, log
 * request and response traffic, take screenshots, save documents, and stop or resume capture. Most
 * of these members take a clientId string first. IProfiler2 repeats every IProfiler member and
 * adds traceId-based request and response logging, file-name and directory lookups, and a trace
 * dialog.
 */
namespace Profiler
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID is the interface identity COM clients query for, so changing it breaks existing
    /// callers.
    /// </summary>
    [Guid("FB05305F-768B-4386-89E1-45256B74573C")]
    public interface IProfiler
    {
        /// <summary>
        /// Returns a long, the same type that CloseProfileNode takes as its entryID.
        /// </summary>
        long OpenProfileNode(string clientId, string functionName, string extensionName, string fileName, long lineNum);

        /// <summary>
        /// args is marshaled as a SAFEARRAY of VARIANT, so each element may be any
        /// automation-compatible value.
        /// </summary>
        long OpenProfileNodeArg(string clientId, string functionName, string extensionName, string fileName, long lineNum, [MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_VARIANT)]object[] args);

        /// <summary>
        /// args is a two-dimensional string array sent as a SAFEARRAY, so its row and column shape
        /// reaches the implementation intact.
        /// </summary>
        long OpenProfileNodeStr(string clientId, string extensionName, string tagName, [MarshalAs(UnmanagedType.SafeArray)]string[,] args, bool bCloseImmidiately, string text);
        
        void CloseProfileNode(long entryID, long elapsedTime, string text);

        string Test(string clientID);

        /// <summary>
        /// The start time arrives as two 32-bit ints rather than one long.
        /// </summary>
        string Init(string extName, int pid, int startTimeHigh, int startTimeLow, int type);

        void CloseFile(string clientId);

        void StopProfiling(string clientId);

        void ResumeProfiling(string clientId);

        /// <summary>
        /// The body arrives as raw bytes with a separate byte count, whereas
        /// ProfileResponseXMLAsString takes a response that is already a string.
        /// </summary>
        void ProfileRequestXML(string clientId, string extensionName, string headerStr, int nBytes, Byte[] request);

        void ProfileResponseXML(string clientId, string extensionName, string headerStr, int nBytes, Byte[] response);

        void ProfileResponseXMLAsString(string clientId, string extensionName, string headerStr, string response);

        void ProfileScreenShot(string clientId, string extensionName);

        bool SetProfilerFolderPath(string clientId);

        bool CreateArchive(string fileName);

        bool Masking();

        bool IsEnabled(string clientId);

        void SaveDocument(string clientId, string extensionName, int officeAppType);

        void DoScreenshot(string fileName);
  }

    /// <summary>
    /// Each base member is redeclared with new, in IProfiler's order, because COM interop lays out
    /// a derived interface only from the members it declares itself. Keeping this order lets
    /// IProfiler2 callers reach the original members at the same positions, ahead of the added
    /// ones.
    /// </summary>
    [Guid("ED75123B-6C80-4AC1-B013-C481B0072836")]
    public interface IProfiler2 : IProfiler
    {
        new long OpenProfileNode(string clientId, string functionName, string extensionName, string fileName, long lineNum);

        new long OpenProfileNodeArg(string clientId, string functionName, string extensionName, string fileName, long lineNum, [MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_VARIANT)]object[] args);

        new long OpenProfileNodeStr(string clientId, string extensionName, string tagName, [MarshalAs(UnmanagedType.SafeArray)]string[,] args, bool bCloseImmidiately, string text);

        new void CloseProfileNode(long entryID, long elapsedTime, string text);

        new string Test(string clientID);

        new string Init(string extName, int pid, int startTimeHigh, int startTimeLow, int type);

        new void CloseFile(string clientId);

        new void StopProfiling(string clientId);

        new void ResumeProfiling(string clientId);

        new void ProfileRequestXML(string clientId, string extensionName, string headerStr, int nBytes, Byte[] request);

        new void ProfileResponseXML(string clientId, string extensionName, string headerStr, int nBytes, Byte[] response);

        new void ProfileResponseXMLAsString(string clientId, string extensionName, string headerStr, string response);

        new void ProfileScreenShot(string clientId, string extensionName);

        new bool SetProfilerFolderPath(string clientId);

        new bool CreateArchive(string fileName);

        new bool Masking();

        new bool IsEnabled(string clientId);

        new void SaveDocument(string clientId, string extensionName, int officeAppType);

        new void DoScreenshot(string fileName);

        /// <summary>
        /// The added members identify traffic by an int traceId and pass bodies as strings instead
        /// of byte arrays with a count.
        /// </summary>
        void ProfileResponse(string clientId, string extensionName, int traceId, int httpStatus, string metadataAndResponseHeader, string body, string fileName);

        void ProfileRequest(string clientId, string extensionName, int traceId, string requestMetadataAndHeader, string body);
  
        /// <summary>
        /// GetRequestFileName and GetResponseFileName have identical parameter lists, so swapping
        /// one for the other still compiles; call sites must pick the right one.
        /// </summary>
        string GetRequestFileName(string clientId, int traceId, string url, string body, string headerStr);

        string GetResponseFileName(string clientId, int traceId, string url, string body, string headerStr);

        string GetFilesDirPath(string clientId);

        void ShowTraceDialog();
    }
}
