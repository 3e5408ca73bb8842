/*
 * Binds a creatable COM control class. Constructing it creates the native control from the class
 * Guid, and the runtime forwards every extern member to that object. It implements
 * ISVEmbeddedBrowserCtl with matching DispIds, so late-bound calls and vtable calls reach the same
 * members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	/// <summary>
	/// ComSourceInterfaces names the outgoing event interface as a string list split by null
	/// characters and closed by a double null. .NET handlers added through the _Event interface are
	/// hooked to that connection point.
	/// </summary>
	[ComImport, ComSourceInterfaces("SpreadingLib._ISVEmbeddedBrowserCtlEvents\0\0"), Guid("6CE40C79-C9BF-4375-B54D-3CD65993A139"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class SVEmbeddedBrowserCtlClass : ISVEmbeddedBrowserCtl, SVEmbeddedBrowserCtl, _ISVEmbeddedBrowserCtlEvents_Event
	{
		[DispId(-512), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
		[DispId(-522), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		public virtual extern void let_MouseIcon([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit), DispId(-523), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void let_Picture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
		/// <summary>
		/// These DispIds must stay equal to those in ISVEmbeddedBrowserCtl, because the class
		/// members implement that interface's methods.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Redraw();
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bstrId);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetHtml([In, MarshalAs(UnmanagedType.BStr)] string bstrHTML);
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Navigate([In, MarshalAs(UnmanagedType.BStr)] string bstrURL);
	}
}
