/*
 * Declares the dual COM interface of a grid control that callers size with Init, fill and format
 * cell by cell, and repaint with Redraw. Calls bind through the vtable in member order, so members
 * must not be reordered, added or removed here unless the native control changes to match.
 * Late-bound callers use each member's DispId instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	[ComImport, Guid("2885EE04-A26B-11D1-B49B-00C04F98EFE0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISVSpreadSheetCtl
	{
		[DispId(-512), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);
		[DispId(-522), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		void let_MouseIcon([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);
		[DispId(-523), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void let_Picture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
		/// <summary>
		/// Takes the column count before the row count, the reverse of the cell setters below,
		/// which take row then column. Swapping them for a 10-column, 3-row grid would ask for 3
		/// columns and 10 rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void Init([In] uint nCol, [In] uint nRow, [In] bool bClean);
		/// <summary>
		/// The position is a signed int here, unlike the unsigned row and column indexes of the
		/// cell methods.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InsertColumn([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int nCol);
		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so the record can be any value a
		/// VARIANT holds, such as an array. It is passed by reference.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InsertRow([In, MarshalAs(UnmanagedType.Struct)] ref object pRecord, [In] int nRow);
		[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellText([In] uint nRow, [In] uint nCol, [In, MarshalAs(UnmanagedType.BStr)] string bstrText);
		/// <summary>
		/// OLE_COLOR packs RGB as 0x00BBGGRR, so pure red is 0x000000FF and pure blue is
		/// 0x00FF0000.
		/// </summary>
		[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellBackColor([In] uint nRow, [In] uint nCol, [In, ComAliasName("stdole.OLE_COLOR")] uint bkColor);
		[DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellTextColor([In] uint nRow, [In] uint nCol, [In, ComAliasName("stdole.OLE_COLOR")] uint textColor);
		[DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Redraw();
		/// <summary>
		/// Both indexes come back through out parameters, row first.
		/// </summary>
		[DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetSelectedCell(out uint pnRow, out uint pnCol);
		[DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bstrId);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellFont([In] uint nRow, [In] uint nCol, [In, MarshalAs(UnmanagedType.BStr)] string bstrTextFont);
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellTextHAlign([In] uint nRow, [In] uint nCol, [In, ComAliasName("SpreadingLib.HAlign")] HAlign HAlign);
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellTextVAlign([In] uint nRow, [In] uint nCol, [In, ComAliasName("SpreadingLib.VAlign")] VAlign VAlign);
		/// <summary>
		/// Each of these four style setters takes one flag for one cell. By default the bool
		/// crosses as a COM VARIANT_BOOL.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellFontItalic([In] uint nRow, [In] uint nCol, [In] bool bItalic);
		[DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellFontBold([In] uint nRow, [In] uint nCol, [In] bool bBold);
		[DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellFontUnderline([In] uint nRow, [In] uint nCol, [In] bool bUnderline);
		[DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetCellFontStrikeOut([In] uint nRow, [In] uint nCol, [In] bool bStrikeOut);
	}
}
