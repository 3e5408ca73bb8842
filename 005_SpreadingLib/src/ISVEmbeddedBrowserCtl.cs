/*
 * Declares the early-bound COM contract of an embedded browser control. The runtime forwards each
 * call through the dual interface's vtable in the order the members are listed, while each DispId
 * serves late-bound IDispatch callers. SVEmbeddedBrowserCtlClass implements it with the same
 * DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("B8A64E97-963B-4C3C-8919-9F2B7D545C8E")]
	public interface ISVEmbeddedBrowserCtl
	{
		/// <summary>
		/// -512, -522 and -523 are the OLE stock Font, MouseIcon and Picture property ids. The let_
		/// methods are by-value property puts, and the flags ask the container through
		/// OnRequestEdit before a change and notify it after.
		/// </summary>
		[DispId(-512), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
		[DispId(-522), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		void let_MouseIcon([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);
		[DispId(-523), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		void let_Picture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Redraw();
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bstrId);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetHtml([In, MarshalAs(UnmanagedType.BStr)] string bstrHTML);
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Navigate([In, MarshalAs(UnmanagedType.BStr)] string bstrURL);
	}
}
