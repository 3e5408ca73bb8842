/*
 * Declares a runtime-callable wrapper for a COM coclass: creating it with new asks COM to
 * instantiate the class registered under the given GUID, and each extern method is forwarded by
 * the runtime to the matching member of the implemented interfaces on that COM object, so no
 * managed logic runs here. Any state lives in the COM object, not in this class. Controls cross as
 * IDispatch pointers, text as BSTR and images as OLE IPictureDisp, with DispIds 1 through 40
 * giving each member a fixed dispatch identifier for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace SpreadingLib
{
    /// <summary>
    /// ComImport with the Guid makes the runtime resolve instances through COM registration instead
    /// of managed code. FCanCreate marks the coclass as creatable, and ClassInterfaceType.None
    /// means no extra class interface is generated, so clients reach the members only through the
    /// two listed interfaces.
    /// </summary>
    [ComImport]
    [Guid("A1BCF230-BD95-40CB-BACA-46ACEDA81D28")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CallbackInterfaceClass : ICallbackInterface, CallbackInterface
    {
        /// <summary>
        /// As with every member here, InternalCall plus extern means the body comes from the COM
        /// interop layer. The DispId must match the interface definition, because late-bound
        /// callers invoke members by this number rather than by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void ButtonClicked([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern bool IsEnabled([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        /// <summary>
        /// Every control parameter in this class is marshaled as an IDispatch pointer, so the COM
        /// side receives a late-bound object it queries by name rather than a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RibbonLoaded([MarshalAs(UnmanagedType.IDispatch), In] object RibbonUI);
        /// <summary>
        /// The image name is a BSTR passed by reference but marshaled In only, so any change the
        /// COM side makes to it is not copied back into the caller's string variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        public virtual extern IPictureDisp LoadImages([MarshalAs(UnmanagedType.BStr), In] ref string pImageName);
        /// <summary>
        /// A returned BSTR is converted into a managed string by the marshaler, which also frees
        /// the COM-allocated buffer, so callers never release it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSubContent([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void ChangeActiveConn([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLabel([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetKeyTip([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool IsVisible([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetScreenTip([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSuperTip([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        public virtual extern IPictureDisp GetImage([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool GetShowLabel([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SelectMostRecentlyUsed([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        /// <summary>
        /// From here on the control parameter is called pControl instead of RibbonControl; only the
        /// name differs, and it is marshaled the same way as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool GetShowImage([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        /// <summary>
        /// The result is typed by the RibbonControlSize enum that the type library aliases, so the
        /// integer coming back from COM is handed to the caller as that enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: ComAliasName("SpreadingLib.RibbonControlSize")]
        public virtual extern RibbonControlSize GetSize([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetImageMso([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDescription([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool GetPressed([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        /// <summary>
        /// The count pairs with the GetItem methods below, which take the same control plus an int
        /// index cIndex. The index is forwarded unchanged, so the range of valid indexes is
        /// whatever the COM object enforces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern int GetItemCount([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemID([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        public virtual extern IPictureDisp GetItemImage([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemLabel([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemScreentip([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemSuperTip([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetText([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        /// <summary>
        /// The new text arrives as an In-only BSTR by reference, so the callee sees the caller's
        /// text, but any edit it makes is not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void OnChange([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.BStr), In] ref string pbstrText);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int GetSelectedItemID([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern int GetSelectedItemIndex([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        /// <summary>
        /// Selection is reported as both an identifier string and an integer index. The identifier
        /// is In only, like the other by-reference strings here, so it is not returned to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void OnSelect([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.BStr), In] ref string selectedId, [In] int cSelectedIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern int GetItemHeight([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern int GetItemWidth([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTitle([MarshalAs(UnmanagedType.IDispatch), In] object pControl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void OnToggle([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl, [In] bool bIsSet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void ItemClicked([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl, [MarshalAs(UnmanagedType.BStr), In] ref string pbstrID, [In] int cIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void SetNamedConnectionActive([MarshalAs(UnmanagedType.IDispatch), In] object RibbonControl);
        /// <summary>
        /// This and the next three sort members share one pattern: pbCancelDefault is a VARIANT
        /// marshaled both In and Out. Whatever value the COM side writes into it replaces the
        /// caller's object once the call returns, so callers pass a boxed value and read it back
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void SVSortAscendingExcel([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pbCancelDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void SVSortDescendingExcel([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pbCancelDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void SVSortDialog([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pbCancelDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void SVSortCustomExcel([MarshalAs(UnmanagedType.IDispatch), In] object pControl, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pbCancelDefault);
    }
}
