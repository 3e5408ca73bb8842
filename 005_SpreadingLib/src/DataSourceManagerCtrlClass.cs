/*
 * Wraps a creatable control coclass, flagged FControl, for COM interop. Its three extern property
 * setters assign a font, a mouse icon and a picture on the COM object, and ComSourceInterfaces
 * lets managed code subscribe to the control's events through the event interface it names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("03DF7CEE-42F5-428D-821B-3E237716B1C8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SpreadingLib._IDataSourceManagerCtrlEvents\0\0")]
    public class DataSourceManagerCtrlClass : IDataSourceManagerCtrl, DataSourceManagerCtrl, _IDataSourceManagerCtrlEvents_Event
    {
        /// <summary>
        /// FBindable marks a property that supports data binding, and FRequestEdit means the object
        /// asks for permission before changing it. The negative DispId is one of the reserved stock
        /// identifiers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-512)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        public virtual extern void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        [DispId(-522)]
        public virtual extern void let_MouseIcon([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        [DispId(-523)]
        public virtual extern void let_Picture([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
    }
}
