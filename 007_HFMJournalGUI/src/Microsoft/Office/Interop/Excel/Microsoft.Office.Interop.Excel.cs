/*
 * Local declarations of the Excel enums, application event delegates and COM interfaces this
 * program works with. Each carries TypeIdentifier, so the runtime treats it as the same type as
 * Excel's by type library GUID and full type name. Interfaces marked InterfaceType(2) are pure
 * IDispatch interfaces, so each member is reached by its DispId rather than by its position.
 * Members typed object or dynamic cross as VARIANTs (UnmanagedType.Struct), so callers get boxed
 * or late-bound values back.
 */
namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// Only the integer crosses COM, so both values must stay exactly as Excel defines them;
	/// changing either would send Excel a different setting.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlReferenceStyle")]
	public enum XlReferenceStyle
	{
		xlA1 = 1,
		xlR1C1 = -4150
	}
	/// <summary>
	/// Members are listed out of numeric order; Excel receives the explicit values, so
	/// xlSaveChanges is 1 and xlDoNotSaveChanges is 2 whatever their position.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAction")]
	public enum XlSaveAction
	{
		xlDoNotSaveChanges = 2,
		xlSaveChanges = 1
	}
	/// <summary>
	/// Excel passes the activated sheet as a plain IDispatch object and the delegate fixes no sheet
	/// type, so a handler must cast it or use dynamic to reach sheet members.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetActivateEventHandler")]
	public delegate void AppEvents_SheetActivateEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh);
	/// <summary>
	/// Excel raises this after cell contents change. Target is the changed Range and can cover many
	/// cells or several areas, so a handler that assumes one cell should check Target.Count first.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetChangeEventHandler")]
	public delegate void AppEvents_SheetChangeEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Range Target);
	/// <summary>
	/// Same shape as the activate handler; Sh is the sheet being left, again as an untyped
	/// IDispatch object.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetDeactivateEventHandler")]
	public delegate void AppEvents_SheetDeactivateEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh);
	/// <summary>
	/// Unlike the sheet events, the workbook arrives as a typed Workbook interface rather than as
	/// IDispatch.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookActivateEventHandler")]
	public delegate void AppEvents_WorkbookActivateEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("00020860-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[global::System.Runtime.InteropServices.InterfaceType(2)]
	[global::System.Reflection.DefaultMember("_Default")]
	public partial interface Areas
	{
		/// <summary>
		/// DispId -4 is the standard new-enumerator id, and the custom marshaler wraps Excel's
		/// IEnumVARIANT as an IEnumerator. A foreach over a non-contiguous range's Areas therefore
		/// yields one Range per contiguous block: A1:B2 plus D4 gives two.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		global::System.Collections.IEnumerator GetEnumerator();
	}
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("0002084D-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[global::System.Runtime.InteropServices.InterfaceType(2)]
	public partial interface Font
	{
		/// <summary>
		/// Bold is typed object because it crosses as a VARIANT both ways: the getter returns a
		/// boxed value that must be converted before use as a bool, and the setter boxes whatever
		/// is assigned, such as true.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(96)]
		object Bold
		{
			[global::System.Runtime.InteropServices.DispId(96)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			// The getter and setter share DispId 96; IDispatch tells them apart by the invoke kind
			// (property get versus property put), not by the id.
			[global::System.Runtime.InteropServices.DispId(96)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}
	}
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("00020846-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[global::System.Runtime.InteropServices.InterfaceType(2)]
	public partial interface Range
	{
		/// <summary>
		/// Areas splits a possibly non-contiguous range into its contiguous blocks; for a single
		/// block it holds just the range itself.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(568)]
		Areas Areas
		{
			[global::System.Runtime.InteropServices.DispId(568)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Excel only autofits entire rows or columns, so this is reached through Columns or Rows,
		/// for example Columns.AutoFit().
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(237)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		object AutoFit();
		/// <summary>
		/// Cells returns a Range that pairs with the default indexer. Indexes are 1-based and
		/// relative to the range's top-left cell, so on a range starting at B2, Cells[1, 1] is B2
		/// and Cells[2, 3] is D3.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(238)]
		Range Cells
		{
			[global::System.Runtime.InteropServices.DispId(238)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Column is the 1-based number of the range's first column, counted from the sheet rather
		/// than from the range: for C5:E9 it is 3.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240)]
		int Column
		{
			[global::System.Runtime.InteropServices.DispId(240)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			get;
		}
		/// <summary>
		/// Columns gives the same cells viewed as a collection of columns, so Columns.Count on
		/// C5:E9 is 3, while Count on the range itself is 15 (3 columns by 5 rows).
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(241)]
		Range Columns
		{
			[global::System.Runtime.InteropServices.DispId(241)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Count shares DispId 118 with Sheets.Count. Dispatch ids are looked up within one
		/// interface only, so the repeat is not a clash.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(118)]
		int Count
		{
			[global::System.Runtime.InteropServices.DispId(118)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			get;
		}
		/// <summary>
		/// The default member (DispId 0) appears as this[row, col] under the name _Default. Both
		/// arguments are optional VARIANTs, so a single index counts across each row and then down:
		/// on A1:B2, index 3 is A2. The result is dynamic because Excel returns it as a VARIANT.
		/// </summary>
		[global::System.Runtime.CompilerServices.IndexerName("_Default")]
		[global::System.Runtime.InteropServices.DispId(0)]
		dynamic this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object RowIndex, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ColumnIndex]
		{
			[global::System.Runtime.InteropServices.DispId(0)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispId(0)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.Optional]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}
		/// <summary>
		/// Font returns one formatting object for the whole range, so setting Font.Bold applies to
		/// every cell in it at once.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(146)]
		Font Font
		{
			[global::System.Runtime.InteropServices.DispId(146)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Same new-enumerator DispId and marshaler as Areas. A foreach over Rows or Columns yields
		/// whole rows or columns; over other ranges it yields single cells.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		global::System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// The format code is read and written in the user's regional notation, for example with
		/// that locale's decimal and thousands separators, so the same string can mean something
		/// different on a machine with other settings.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1097)]
		object NumberFormatLocal
		{
			[global::System.Runtime.InteropServices.DispId(1097)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispId(1097)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}
		/// <summary>
		/// Row is the 1-based number of the range's first row, counted from the sheet: for C5:E9 it
		/// is 5, and adding Rows.Count - 1 gives the last row, 9.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(257)]
		int Row
		{
			[global::System.Runtime.InteropServices.DispId(257)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			get;
		}
		[global::System.Runtime.InteropServices.DispId(258)]
		Range Rows
		{
			[global::System.Runtime.InteropServices.DispId(258)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Select moves Excel's selection, and Excel raises an error if the range's sheet is not
		/// the active sheet.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(235)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		object Select();
		/// <summary>
		/// Text has only a getter and returns the value as displayed, so a column too narrow for a
		/// number can make it return #### rather than the digits.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(138)]
		object Text
		{
			[global::System.Runtime.InteropServices.DispId(138)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
		}
		/// <summary>
		/// Value2 reads the raw cell value without Excel's Currency and Date conversions, so a date
		/// comes back as a serial number in a double rather than a DateTime. A multi-cell range
		/// returns a 2-D object array indexed from 1 in both dimensions.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1388)]
		object Value2
		{
			[global::System.Runtime.InteropServices.DispId(1388)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			// Assigning one value to a multi-cell range writes it into every cell; assigning a 2-D
			// array fills the cells by position.
			[global::System.Runtime.InteropServices.DispId(1388)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall|global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}
	}
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("000208D7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public partial interface Sheets : global::System.Collections.IEnumerable
	{
		/// <summary>
		/// Sheets has no InterfaceType, so the default dual interface applies. Add returns the new
		/// sheet as dynamic IDispatch. LCIDConversion(4) passes the caller's locale id as the fifth
		/// argument, right after the four optional parameters. If both Before and After are
		/// omitted, Excel inserts the sheet before the active one.
		/// </summary>
		[global::System.Runtime.InteropServices.LCIDConversion(4)]
		[global::System.Runtime.InteropServices.DispId(181)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		dynamic Add([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Before, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object After, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Count, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
		/// <summary>
		/// Counts every sheet in the collection, chart sheets as well as worksheets.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(118)]
		int Count
		{
			[global::System.Runtime.InteropServices.DispId(118)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Index can be a 1-based position or a sheet name, both sent as a VARIANT. The sheet comes
		/// back as dynamic, so member access on it is late-bound and a misspelled member fails only
		/// at run time.
		/// </summary>
		[global::System.Runtime.CompilerServices.IndexerName("_Default")]
		[global::System.Runtime.InteropServices.DispId(0)]
		dynamic this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
		{
			[global::System.Runtime.InteropServices.DispId(0)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
	}
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("000208DB-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[global::System.Reflection.DefaultMember("_Default")]
	public partial interface Workbooks : global::System.Collections.IEnumerable
	{
		/// <summary>
		/// Template is optional; when it is omitted Excel creates a workbook with its default
		/// sheets. LCIDConversion(1) places the locale id right after Template.
		/// </summary>
		[global::System.Runtime.InteropServices.LCIDConversion(1)]
		[global::System.Runtime.InteropServices.DispId(181)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Workbook Add([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Template);
		/// <summary>
		/// Filename is the only required argument and crosses as a BSTR; the fourteen optional
		/// VARIANTs follow in Excel's order, so named arguments let a caller skip any of them.
		/// LCIDConversion(15) puts the locale id after all fifteen declared parameters, at
		/// zero-based index 15.
		/// </summary>
		[global::System.Runtime.InteropServices.LCIDConversion(15)]
		[global::System.Runtime.InteropServices.DispId(1923)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		Workbook Open([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object UpdateLinks, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ReadOnly, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Format, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Password, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object WriteResPassword, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Origin, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Delimiter, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Editable, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Notify, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Converter, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToMru, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Local, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object CorruptLoad);
	}
}
