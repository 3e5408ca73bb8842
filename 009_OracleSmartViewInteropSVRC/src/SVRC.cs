/*
 * Declares managed views of COM types so .NET code can call a native connector and receive its
 * events. Interfaces and coclasses marked ComImport carry no managed code: their members are
 * extern or bodiless, and the runtime turns each call into a COM call on the native object that
 * matches the Guid. The sink helper classes work in the other direction: the native side calls
 * their public methods, and each method forwards to a delegate field only when one has been
 * assigned. Binding uses the Guids, DispIds and member order, not the managed names, so these must
 * match the native type library.
 */
namespace Oracle.SmartView.Interop.SVRC {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This is a dual interface. Callers can bind through the vtable, whose slots follow the order
    /// the members are declared here, or through IDispatch using the DispIds. Reordering or
    /// renumbering members breaks one of those two paths.
    /// </summary>
    [ComImport()]
    [Guid("DF40B14C-911F-499A-95A0-655C3EDE6260")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface ISVConnector4 {
        
        /// <summary>
        /// The request body goes out, and the reply comes back, as SAFEARRAYs of VT_UI1, which
        /// marshal to and from byte[]. The URL and header strings travel as BSTRs. responseHeaders
        /// is an out BSTR that the marshaler turns into a managed string after the call returns.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] SendHttpRequest3(
            [In, MarshalAs(UnmanagedType.BStr)] string URL, 
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] request, 
            [In, MarshalAs(UnmanagedType.BStr)] string requestHeaders, 
            [MarshalAs(UnmanagedType.BStr)] out string responseHeaders);
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetHelpURLContext();
    }

    /// <summary>
    /// This interface has its own IID, so code must query the object for it. Casting an object that
    /// does not support it throws InvalidCastException.
    /// </summary>
    [ComImport()]
    [Guid("A530240E-42C8-4A74-ABB4-74E7E17B9AFA")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface ISVConnector5 {
        
        /// <summary>
        /// Marshals the same way as SendHttpRequest3, with an extra BSTR method argument passed
        /// before the body.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] SendHttpRequest4(
            [In, MarshalAs(UnmanagedType.BStr)] string URL, 
            [In, MarshalAs(UnmanagedType.BStr)] string method, 
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] request, 
            [In, MarshalAs(UnmanagedType.BStr)] string requestHeaders, 
            [MarshalAs(UnmanagedType.BStr)] out string responseHeaders);
    }
    
    /// <summary>
    /// FNonExtensible limits IDispatch calls to the members described here, so late-bound callers
    /// cannot add names at run time.
    /// </summary>
    [ComImport()]
    [Guid("5BB71999-5638-4F4C-A41C-0973EAC1CC65")]
    [TypeLibType((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface ISVLockContentControlHandling {
        
        /// <summary>
        /// Takes and returns nothing, so a call only crosses into the native object.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dummy();
    }

    /// <summary>
    /// Because this class is ComImport with FCanCreate, the runtime turns new RCExcelClass() into
    /// CoCreateInstance with this Guid as the CLSID and forwards each extern member to the created
    /// object. The Outlook, PowerPoint and Word classes below repeat the same three members with
    /// the same DispIds. They differ only in CLSID and in the second interface they list.
    /// </summary>
    [ComImport()]
    [Guid("F3451CC6-D49A-43A4-A978-BBCC61F10EBB")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RCExcelClass : IRC, RCExcel {
        
        /// <summary>
        /// Returns a window handle as a 32-bit int, the same kind of value that SetForegroundWindow
        /// takes.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHWND();
        
        /// <summary>
        /// Passes one string request and returns one string reply, both as BSTRs; no parsing
        /// happens on the managed side.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvokeEx(
            [In, MarshalAs(UnmanagedType.BStr)] string sRequest);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetForegroundWindow([In] int lHWND);
    }

    [ComImport()]
    [Guid("1893B43D-458B-4CF7-BDFC-863BB94037BE")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RCOutlookClass : IRC, RCOutlook {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHWND();
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvokeEx(
            [In, MarshalAs(UnmanagedType.BStr)] string sRequest);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetForegroundWindow([In] int lHWND);
    }

    [ComImport()]
    [Guid("F0E230BA-0886-49CC-A4A6-D2719EC1EE1A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RCPowerPointClass : IRC, RCPowerPoint {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHWND();
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvokeEx(
            [In, MarshalAs(UnmanagedType.BStr)] string sRequest);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetForegroundWindow([In] int lHWND);
    }

    [ComImport()]
    [Guid("72404698-1FED-4E87-95F9-6267C2A543F7")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RCWordClass : IRC, RCWord {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHWND();
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string InvokeEx(
            [In, MarshalAs(UnmanagedType.BStr)] string sRequest);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetForegroundWindow([In] int lHWND);
    }
    
    /// <summary>
    /// This is a pure IDispatch event interface. The native source fires events by calling Invoke
    /// with these DispIds, so a sink must answer to exactly these numbers, whatever its method
    /// names are.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("A177068C-282B-419E-A46F-AFBE55311A48")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISVConnOfficeEvents2 {
        
        /// <summary>
        /// The workbook arrives as an untyped IDispatch object. Using it needs late binding or a
        /// cast to an interop type that the object supports.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExcelWorkbookActivate(
            [In, MarshalAs(UnmanagedType.IDispatch)] object workbook);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExcelWorksheetActivate(
            [In, MarshalAs(UnmanagedType.IDispatch)] object worksheet);

        /// <summary>
        /// By default, the bool marshals as a COM VARIANT_BOOL.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SecureOperation([In] bool SecureAll);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewGridOperation(
            [In, MarshalAs(UnmanagedType.IDispatch)] object worksheet, 
            [In, MarshalAs(UnmanagedType.IDispatch)] object NewGrid);
    }

    /// <summary>
    /// The DispIds continue from the previous event interface (13 after 12), as do 14–15, 24 and 25
    /// below, so each event keeps a distinct number across these interfaces.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("2D0C4A16-8AF6-4A10-AE9A-0F557BE08C30")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISVConnOfficeEvents3 {
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeforeRefreshOperation([In] bool fRefreshAll);
    }

    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("24407828-1551-4FD7-909C-AB503473AEDC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISVConnOfficeEvents4 {
        
        /// <summary>
        /// Takes no arguments, so a handler learns only that the event happened.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PasteOperation();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyOperation();
    }
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("071D656E-D070-4E4D-AE98-FDD37E006A43")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISVConnOfficeEvents7 {
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateContextMenus();
    }
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("F1731949-9E5C-496F-A6BE-AFCABC348242")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISVConnOfficeEvents8 {
        
        /// <summary>
        /// Takes no arguments and is dispatched as DispId 25.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
    }
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _ISVConnectorEvents_SinkHelper : _ISVConnectorEvents {
	    /// <summary>
	    /// The constructor is internal, so only code in this assembly creates sinks. The cookie
	    /// starts at zero.
	    /// </summary>
	    internal _ISVConnectorEvents_SinkHelper() {
		    m_dwCookie = 0;
	    }
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _ISVConnectorEventsEx_SinkHelper : _ISVConnectorEventsEx {
	    /// <summary>
	    /// Like the other sink, it starts with a zero cookie and can only be created from inside
	    /// this assembly.
	    /// </summary>
	    internal _ISVConnectorEventsEx_SinkHelper() {
		    m_dwCookie = 0;
	    }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _ISVConnOfficeEvents_SinkHelper : _ISVConnOfficeEvents {
	    /// <summary>
	    /// Starts with a zero cookie and every handler delegate set to null, so until handlers are
	    /// assigned, each incoming event below is received and dropped.
	    /// </summary>
	    internal _ISVConnOfficeEvents_SinkHelper() {
		    m_dwCookie = 0;
		    m_OfficeAppClosingDelegate = null;
		    m_ZoomDelegate = null;
		    m_RefreshOperationDelegate = null;
		    m_DoubleClickDelegate = null;
		    m_WriteBackDelegate = null;
		    m_PivotDelegate = null;
		    m_KeepOnlyDelegate = null;
		    m_RemoveOnlyDelegate = null;
	    }
	    
	    /// <summary>
	    /// Each forwarding method checks its delegate for null first, so an event with no
	    /// subscriber returns quietly instead of throwing NullReferenceException to the native
	    /// caller.
	    /// </summary>
	    public void OfficeAppClosing() {
		    if ((m_OfficeAppClosingDelegate != null)) {
			    m_OfficeAppClosingDelegate();
		    }
	    }
	    
	    /// <summary>
	    /// Arguments a through e reach the delegate unchanged and in the same order; nothing is
	    /// checked or converted here.
	    /// </summary>
	    public void Zoom(bool a, int b, int c, string d, string e) {
		    if ((m_ZoomDelegate != null)) {
			    m_ZoomDelegate(a, b, c, d, e);
		    }
	    }
	    
	    public void RefreshOperation(bool a, string b, string c) {
		    if ((m_RefreshOperationDelegate != null)) {
			    m_RefreshOperationDelegate(a, b, c);
		    }
	    }
	    
	    /// <summary>
	    /// b is an object and is passed on exactly as received.
	    /// </summary>
	    public void DoubleClick(bool a, object b) {
		    if ((m_DoubleClickDelegate != null)) {
			    m_DoubleClickDelegate(a, b);
		    }
	    }
	    
	    public void WriteBack(string a, string b) {
		    if ((m_WriteBackDelegate != null)) {
			    m_WriteBackDelegate(a, b);
		    }
	    }
	    
	    public void Pivot(string a, string b) {
		    if ((m_PivotDelegate != null)) {
			    m_PivotDelegate(a, b);
		    }
	    }
	    
	    public void KeepOnly(string a, string b) {
		    if ((m_KeepOnlyDelegate != null)) {
			    m_KeepOnlyDelegate(a, b);
		    }
	    }
	    
	    /// <summary>
	    /// Like the other two-string events, this one passes a and b straight through. Adding an
	    /// event takes a new delegate field, a null assignment in the constructor and a forwarding
	    /// method of this shape.
	    /// </summary>
	    public void RemoveOnly(string a, string b) {
		    if ((m_RemoveOnlyDelegate != null)) {
			    m_RemoveOnlyDelegate(a, b);
		    }
	    }
    }
}
