#pragma warning disable 1591

namespace Oracle.SmartView.Interop.SVRC
{
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("3DDBD9EA-208A-4262-8D00-1CB3757164E6")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible))]
    public partial interface ISVConnOffice2
    {
        
        /// <summary>
        /// Vtable slots follow the order of this body, so members must stay in place for
        /// early-bound calls to reach the right native method.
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
        /// Pairs with StorageWrite through the same document and key; fDelete is passed straight
        /// through as a boolean.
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
        
        [DispId(20)]
        bool Interactive { [DispId(20)] get; [DispId(20)] [param: In] set; }

        [DispId(28)]
        void ActivateRibbonTab([In, MarshalAs(UnmanagedType.BStr)] string TapCaption);

        [DispId(29)]
        void SubscribeTableDblclick([In, MarshalAs(UnmanagedType.BStr)] string extID, [In, MarshalAs(UnmanagedType.Struct)] object pHandler);
        
        [DispId(37)]
        int DeleteSVObject([In, MarshalAs(UnmanagedType.BStr)] string objectID);

        [DispId(38)]
        void DeleteWorksheetGrid([In, MarshalAs(UnmanagedType.IDispatch)] object worksheet);

        /// <summary>
        /// ISVConnOffice16 declares CustomTaskPaneFactory between DeleteWorksheetGrid and this
        /// member. From here on, slot positions in the two interfaces differ even though the
        /// DispIds match.
        /// </summary>
        [DispId(40)]
        void GetMemberInformation([In, MarshalAs(UnmanagedType.IDispatch)] object worksheet, [In, MarshalAs(UnmanagedType.Struct)] object vtMemberName, [In, MarshalAs(UnmanagedType.Struct)] object vtPropertyName, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pvtPropertyValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] pvtPropertyStringValues);
        
        /// <summary>
        /// bstrXML is passed in as a BSTR, and pbstrOutXML is filled by the callee and converted to
        /// a managed string on return.
        /// </summary>
        [DispId(43)]
        void DisplayInformation([In, MarshalAs(UnmanagedType.BStr)] string bstrXML, [MarshalAs(UnmanagedType.BStr)] out string pbstrOutXML);
    }
}
