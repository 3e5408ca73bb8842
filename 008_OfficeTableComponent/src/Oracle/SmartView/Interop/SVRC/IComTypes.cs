/*
 * Declares three COM-imported interfaces that managed code uses to call native objects identified
 * by these GUIDs. None sets an InterfaceType attribute, so each defaults to a dual interface.
 * Early-bound calls go through vtable slots in declaration order, while the DispId values serve
 * late-bound IDispatch callers.
 */
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9B48DE72-21C2-4162-8809-2ED47FAB0A7A")]
    public partial interface ISVTable
    {
        [DispId(1)]
        void ApplyFormatting([In, MarshalAs(UnmanagedType.BStr)] string data);
    }

    /// <summary>
    /// Because the interface is ComImport, the runtime supplies no implementation. A cast of a COM
    /// object to this type queries for this GUID and fails if the object does not support it.
    /// </summary>
    [ComImport, Guid("2436764C-F1CB-4504-A41C-4826F222500C")]
    public interface ISVTableCommon
    {
        /// <summary>
        /// Both document and eventHandler are marshaled as IDispatch pointers, so each argument
        /// must expose IDispatch.
        /// </summary>
        [DispId(1)]
        void SubscribeTableDoubleclick(
            [In, MarshalAs(UnmanagedType.IDispatch)] object document,
            [In, MarshalAs(UnmanagedType.BStr)] string extID,
            [In, MarshalAs(UnmanagedType.IDispatch)] object eventHandler);
    }

    [ComImport, Guid("282885FC-B6BB-4A5F-B233-5E6461B99D00")]
    public interface IWorkbookCreator
    {
        /// <summary>
        /// Keep these members in the declared order, because the vtable slots follow it. Reordering
        /// or inserting members would make calls reach the wrong native method.
        /// </summary>
        [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] string Create();
        [DispId(2)] int AddNumberFormat
        (
            [In, MarshalAs(UnmanagedType.BStr)] string formatString
        );
        [DispId(3)] int AddFont
        (
            [In] int whatsSetMask,
            [In] int fontWeight,
            [In, MarshalAs(UnmanagedType.BStr)] string fontName,
            [In] int txtFormatMask,
            [In] int color
        );
        [DispId(4)] int AddBackground
        (
            [In] int color
        );
        [DispId(5)] int AddBorders
        (
            [In] int whatsSetMask,
            [In] int leftBorderColor,
            [In] int rightBorderColor,
            [In] int bottomBorderColor,
            [In] int topBorderColor,
            [In] float leftBorderWidth,
            [In] float rightBorderWidth,
            [In] float bottomBorderWidth,
            [In] float topBorderWidth,
            [In, MarshalAs(UnmanagedType.BStr)] string leftBorderStyle,
            [In, MarshalAs(UnmanagedType.BStr)] string rightBorderStyle,
            [In, MarshalAs(UnmanagedType.BStr)] string bottomBorderStyle,
            [In, MarshalAs(UnmanagedType.BStr)] string topBorderStyle
        );
        /// <summary>
        /// The style argument is marshaled as a COM interface pointer, so SVStyle must be a
        /// COM-visible type.
        /// </summary>
        [DispId(6)] int AddCellFormat
        (
            [In, MarshalAs(UnmanagedType.Interface)] SVStyle style
        );
        /// <summary>
        /// wrapText has no MarshalAs attribute, so it uses the default COM marshaling for bool in
        /// interface methods, which is VARIANT_BOOL.
        /// </summary>
        [DispId(7)] int AddAlignment
        (
            [In] int whatsSetMask,
            [In] int vertical,
            [In] int horizontal,
            [In] bool wrapText,
            [In] int indent
        );
        [DispId(8)] void SetGridSize([In] int NumRows, [In] int NumCols);
        [DispId(9)] void SetSheetDataXMLStr
        (
            [In, MarshalAs(UnmanagedType.BStr)] string innerXML
        );
        [DispId(10)] void SetMergesXmlStr
        (
            [In, MarshalAs(UnmanagedType.BStr)] string innerXML
        );
        [DispId(11)] void SetColsXMLStr
        (
            [In, MarshalAs(UnmanagedType.BStr)] string innerXML
        );
    }
}
