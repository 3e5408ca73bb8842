#pragma warning disable 1591

namespace Oracle.SmartView.Interop.SVRC
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the runtime not to implement this interface but to query the wrapped COM
    /// object for it, so a cast fails unless that object answers this exact Guid. The flags mark it
    /// as a dual, dispatchable, non-extensible interface.
    /// </summary>
    [ComImport()]
    [Guid("7CC486F2-C8B6-4B86-B345-C02904DCDBE6")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible))]
    public interface ISVConnOffice16 : ISVConnOffice15
    {
        
        /// <summary>
        /// The runtime lays out the members of this body as vtable slots in declaration order,
        /// after the IDispatch slots. Inserting, removing or reordering a member shifts every later
        /// slot, and early-bound calls then reach the wrong native method.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetOfficeApplication();
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetMainSmartViewMenu();
        
        [DispId(3)]
        void StorageWrite([In, MarshalAs(UnmanagedType.IDispatch)] object document, [In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        /// The BSTR result is copied into a managed string, and the marshaler then frees the native
        /// copy. fDelete is passed through as a plain boolean.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StorageRead([In, MarshalAs(UnmanagedType.IDispatch)] object document, [In] bool fDelete, [In, MarshalAs(UnmanagedType.BStr)] string key);

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendExtensionRequest([In, MarshalAs(UnmanagedType.BStr)] string extensionID, [In, MarshalAs(UnmanagedType.BStr)] string dataIn);

        [DispId(10)]
        void ImportReport([In, MarshalAs(UnmanagedType.BStr)] string ReportXML);
        
        [DispId(13)]
        void Refresh([In] bool bAll);
        
        [DispId(14)]
        void ShowPanel([In] bool bShow, [In, MarshalAs(UnmanagedType.BStr)] string Caption);
        
        /// <summary>
        /// Getter and setter share DispId 20. IDispatch tells them apart by the property-get or
        /// property-put invoke flag, and each accessor takes its own vtable slot.
        /// </summary>
        [DispId(20)]
        bool Interactive { [DispId(20)] get; [DispId(20)] [param: In] set; }

        [DispId(28)]
        void ActivateRibbonTab([In, MarshalAs(UnmanagedType.BStr)] string TapCaption);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so pHandler can
        /// carry any value a VARIANT holds, including a COM object.
        /// </summary>
        [DispId(29)]
        void SubscribeTableDblclick([In, MarshalAs(UnmanagedType.BStr)] string extID, [In, MarshalAs(UnmanagedType.Struct)] object pHandler);
        
        [DispId(37)]
        int DeleteSVObject([In, MarshalAs(UnmanagedType.BStr)] string objectID);

        [DispId(38)]
        void DeleteWorksheetGrid([In, MarshalAs(UnmanagedType.IDispatch)] object worksheet);

        [DispId(39)]
        object CustomTaskPaneFactory { [DispId(39)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The member and property names travel as VARIANTs. Both out arrays come back from the
        /// callee as SAFEARRAYs of BSTR and are converted to managed string arrays on return.
        /// </summary>
        [DispId(40)]
        void GetMemberInformation([In, MarshalAs(UnmanagedType.IDispatch)] object worksheet, [In, MarshalAs(UnmanagedType.Struct)] object vtMemberName, [In, MarshalAs(UnmanagedType.Struct)] object vtPropertyName, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pvtPropertyValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pvtPropertyStringValues);
        
        [DispId(42)]
        bool DisplayAlerts { [DispId(42)] get; [DispId(42)] [param: In] set; }
        
        [DispId(43)]
        void DisplayInformation([In, MarshalAs(UnmanagedType.BStr)] string bstrXML, [MarshalAs(UnmanagedType.BStr)] out string pbstrOutXML);
        
        [DispId(46)]
        void Paste();
        
        [DispId(48)]
        void Copy();
        
        [DispId(49)]
        void UpdateDocumentContents([In, MarshalAs(UnmanagedType.BStr)] string updateExtensionID);
        
        [DispId(51)]
        bool DisableOfficeEventsProcessing { [DispId(51)] get; [DispId(51)] [param: In] set; }
        
        [DispId(57)]
        void StorageWrite2([In, MarshalAs(UnmanagedType.IDispatch)] object document, [In] bool customXMLCompatible, [In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string value);
        
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StorageRead2([In, MarshalAs(UnmanagedType.IDispatch)] object document, [In] bool customXMLCompatible, [In] bool fDelete, [In, MarshalAs(UnmanagedType.BStr)] string key);
        
        /// <summary>
        /// The colour is carried as a 32-bit unsigned value. ComAliasName only records the
        /// type-library type and does not change marshaling.
        /// </summary>
        [DispId(62)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint PanelBackColor { [DispId(62)] [return: ComAliasName("stdole.OLE_COLOR")] get; }
        
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetMainSmartViewContextMenu();
        
        [DispId(66)]
        void AddProviderWithoutCubeSupport([In, MarshalAs(UnmanagedType.BStr)] string ProviderID);
        
        [DispId(68)]
        string AvailableServices { [DispId(68)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetAndClearMessages();
        
        /// <summary>
        /// request is in/out: its text is sent as a BSTR, and whatever string the callee leaves
        /// there replaces the caller's variable.
        /// </summary>
        [DispId(72)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LaunchBrowserDialog([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string request);
        
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object QuerySVforObject([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string QuerySVforString([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        /// <summary>
        /// The SAFEARRAY of VARIANT is unpacked into object[], so each element keeps the type the
        /// callee stored. QuerySVforArray below instead yields elements marshaled as IUnknown
        /// objects.
        /// </summary>
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        object[] QuerySVforKeyVal([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)]
        object[] QuerySVforArray([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        /// <summary>
        /// Besides the returned string, the callee fills responseIsBinary, responseHeadersSet,
        /// httpCode and responseHeaders. It also fills binaryResponse, which is converted from a
        /// SAFEARRAY of VT_UI1 into a managed byte array.
        /// </summary>
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LaunchBrowserDialogEx([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, MarshalAs(UnmanagedType.BStr)] string headers, [In, MarshalAs(UnmanagedType.BStr)] string cookies, [In, MarshalAs(UnmanagedType.BStr)] string request, [In, MarshalAs(UnmanagedType.BStr)] string Title, [In] int Height, [In] int Width, [In] bool closeButton, out bool responseIsBinary, out bool responseHeadersSet, out int httpCode, [MarshalAs(UnmanagedType.BStr)] out string responseHeaders, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] binaryResponse);
        
        /// <summary>
        /// All five arguments go by value. As the last member declared, this takes the final vtable
        /// slot of the interface.
        /// </summary>
        [DispId(80)]
        void StartDiagnostics([In] bool setMasking, [In] bool maskMembers, [In] bool maskData, [In] bool setOptions, [In] int options);
    }
}
