/*
 * Declares managed bindings so .NET code can create and drive several COM objects: a spreadsheet
 * control, a slider control, cell and data-source objects, and a TPCtrl control, plus their event
 * dispinterfaces and enums. Every method is extern with a runtime-implemented body. The CLR's COM
 * interop layer forwards each call to the native object by DispId and converts the arguments as
 * the MarshalAs attributes say. Events go the other way: the native object invokes a source
 * dispinterface, and the runtime calls managed handlers of the matching delegate types. The data
 * source hands out SpreadingCell objects, and the enums supply the alignment and type values
 * passed across.
 */
namespace SpreadingLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("216FB799-C8CF-4232-A41A-99E9C01CD5F7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces(typeof(_ISVSpreadSheetCtlEvents))]
    public partial class SVSpreadSheetCtlClass : SVSpreadSheetCtl, ISVSpreadSheetCtl, _ISVSpreadSheetCtlEvents_Event
    {
        
        /// <summary>
        /// Sets the stock Font property (DISPID -512) by value, and SpecialName marks it as a
        /// property accessor. FBindable and FRequestEdit mean the control reports changes for data
        /// binding and first asks its container through OnRequestEdit, so the container may refuse
        /// the change.
        /// </summary>
        [DispId(-512)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        public virtual extern void let_Font([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] IFontDisp ppFont);

        /// <summary>
        /// Stock MouseIcon property (DISPID -522), passed as an IPictureDisp interface pointer with
        /// the same binding and request-edit flags as Font.
        /// </summary>
        [DispId(-522)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        public virtual extern void let_MouseIcon([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] IPictureDisp ppMouseIcon);

        /// <summary>
        /// Stock Picture property (DISPID -523), also an IPictureDisp.
        /// </summary>
        [DispId(-523)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        public virtual extern void let_Picture([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] IPictureDisp ppPicture);

        /// <summary>
        /// The column count comes first, then the row count, which reverses the row-then-column
        /// order of every SetCell method below. Both counts are unsigned, so a negative value
        /// cannot be passed.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In()] uint nCol, [In()] uint nRow, [In()] bool bClean);

        /// <summary>
        /// The column position is a signed int here, while the cell methods take unsigned indexes.
        /// bstrName crosses as a BSTR.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InsertColumn([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] int nCol);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals pRecord as a VARIANT. Because it is passed by
        /// ref, the native side can write a different value back into the caller's variable.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InsertRow([In()] [MarshalAs(UnmanagedType.Struct)] ref object pRecord, [In()] int nRow);

        /// <summary>
        /// Row comes before column in every SetCell call, for example SetCellText(2, 0, "x")
        /// targets row 2, column 0.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellText([In()] uint nRow, [In()] uint nCol, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrText);

        /// <summary>
        /// bkColor is an OLE_COLOR. For an RGB value the low byte is red, then green, then blue, so
        /// pure red is 0x000000FF and pure blue is 0x00FF0000.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellBackColor([In()] uint nRow, [In()] uint nCol, [In()] [ComAliasName("stdole.OLE_COLOR")] uint bkColor);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellTextColor([In()] uint nRow, [In()] uint nCol, [In()] [ComAliasName("stdole.OLE_COLOR")] uint textColor);

        /// <summary>
        /// Takes no arguments, so it acts on the whole control rather than on one cell.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Redraw();

        /// <summary>
        /// Returns the selection through two out parameters, row first. Both are unsigned, so they
        /// can go straight back into the SetCell methods in the same order.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSelectedCell(out uint pnRow, out uint pnCol);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetIdentifier([In()] [MarshalAs(UnmanagedType.BStr)] string bstrId);

        /// <summary>
        /// Here the font is named by a string, not passed as an IFontDisp as in let_Font.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellFont([In()] uint nRow, [In()] uint nCol, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrTextFont);

        /// <summary>
        /// ComAliasName only records the type-library name of the parameter type. It does not
        /// change how the enum value is marshaled.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellTextHAlign([In()] uint nRow, [In()] uint nCol, [In()] [ComAliasName("SpreadingLib.HAlign")] HAlign HAlign);

        /// <summary>
        /// VAlign starts at 1 (Top=1, Bottom=2, Center=3), so default(VAlign), which is 0, is not a
        /// member.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellTextVAlign([In()] uint nRow, [In()] uint nCol, [In()] [ComAliasName("SpreadingLib.VAlign")] VAlign VAlign);

        /// <summary>
        /// With no MarshalAs, a bool parameter on a COM interop method crosses as VARIANT_BOOL,
        /// where true is -1 rather than 1. This also holds for Init's bClean.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellFontItalic([In()] uint nRow, [In()] uint nCol, [In()] bool bItalic);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellFontBold([In()] uint nRow, [In()] uint nCol, [In()] bool bBold);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellFontUnderline([In()] uint nRow, [In()] uint nCol, [In()] bool bUnderline);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCellFontStrikeOut([In()] uint nRow, [In()] uint nCol, [In()] bool bStrikeOut);
    }
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1ACA5B09-76CD-41B2-915B-9DC0DB3CC2FF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces(typeof(_ISliderATLEvents))]
    public partial class SliderATLClass : SliderATL, ISliderATL, _ISliderATLEvents_Event
    {
        
        /// <summary>
        /// Same three stock properties and DispIds as the spreadsheet control, but without
        /// FBindable or FRequestEdit. These sets therefore do not advertise binding notification or
        /// ask the container first.
        /// </summary>
        [DispId(-512)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Font([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] IFontDisp ppFont);

        [DispId(-522)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_MouseIcon([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] IPictureDisp ppMouseIcon);

        [DispId(-523)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Picture([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] IPictureDisp ppPicture);
    }
    
    /// <summary>
    /// Unlike the two controls above, this cell wrapper lists no event source, so nothing can be
    /// subscribed on it. SetReadOnly and ClearReadOnly toggle the read-only state, and IsReadOnly
    /// reads it back.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("45D0B9A7-7D03-4727-99E7-2BCBA917555E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SpreadingCellClass : SpreadingCell, ICell
    {
        
        [DispId(1610874885)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsReadOnly();

        [DispId(1610874886)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetReadOnly();

        [DispId(1610874887)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearReadOnly();

        /// <summary>
        /// HasFormula, HasEnumeration and HasDetails take no arguments, so each answers only for
        /// this cell object. The class has no managed fields, so any state they report lives in the
        /// native object.
        /// </summary>
        [DispId(1610874888)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool HasFormula();

        [DispId(1610874889)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool HasEnumeration();

        [DispId(1610874896)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool HasDetails();
    }
    
    /// <summary>
    /// Row and column ids here are signed ints, unlike the unsigned indexes of the spreadsheet
    /// control, so moving an index between the two needs a conversion.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("05605203-F870-441B-A529-DFA7DF61E576")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SpreadingDataSourceClass : SpreadingDataSource, ISLDataSource
    {
        /// <summary>
        /// Returns the cell at RowId, ColId as a SpreadingCell interface pointer, which the runtime
        /// wraps in a managed callable wrapper.
        /// </summary>
        [DispId(1611005952)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SpreadingCell GetCell([In()] int RowId, [In()] int ColId);

        [DispId(1611005953)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetIsRowBased();

        /// <summary>
        /// The native SAFEARRAY of IDispatch pointers is converted on return into a managed
        /// SpreadingDependency array.
        /// </summary>
        [DispId(1611005954)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)]
        public virtual extern SpreadingDependency[] GetAllDependencies();

        /// <summary>
        /// Takes a single Id rather than a row/column pair, and the result crosses as the
        /// SPREAD_TYPE enum's integer value.
        /// </summary>
        [DispId(1611005955)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("SpreadingLib.SPREAD_TYPE")]
        public virtual extern SPREAD_TYPE GetSpreadingType([In()] int Id);

        [DispId(1611005956)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MarkEditStateForCell([In()] int RowId, [In()] int ColId);

        /// <summary>
        /// Takes no row or column, so it cannot pick out one cell the way MarkEditStateForCell
        /// does.
        /// </summary>
        [DispId(1611005957)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearEditStateForCell();

        [DispId(1611005958)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)]
        public virtual extern SpreadingDependency[] GetAllUnusedDependencies();

        /// <summary>
        /// Takes no arguments and acts on every dependency at once. The flags it clears, and those
        /// GetAllUnusedDependencies consults, are held by the native object.
        /// </summary>
        [DispId(1611005959)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearUsedFlagsFromAllDependencies();
    }
    
    /// <summary>
    /// FControl marks this type as an ActiveX control in the type library.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("43FCD74F-41D4-4235-AA65-936C38F180FA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces(typeof(_ITPCtrlEvents))]
    public class TPCtrlClass : TPCtrl, ITPCtrl, _ITPCtrlEvents_Event
    {
        
        /// <summary>
        /// The argument is a 64-bit unsigned integer, not an interface, so the runtime passes the
        /// raw number without marshaling or reference counting.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AttachPOVToolbarUI([In()] ulong pPOVToolbarUI);
    }
    /// <summary>
    /// Event source for the spreadsheet control. The native side calls IDispatch::Invoke with
    /// DispId 1 or 2, and the runtime dispatches the call to managed handlers of the delegates
    /// below.
    /// </summary>
    [ComImport()]
    [Guid("2885EE06-A26B-11D1-B49B-00C04F98EFE0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISVSpreadSheetCtlEvents
    {
        
        /// <summary>
        /// PreserveSig keeps the signature as written, so no HRESULT is turned into an exception. x
        /// and y are signed ints.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClickIn(
                        [In()] int x, 
                        [In()] int y);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClickOut(
                        [In()] int x, 
                        [In()] int y);
    }
    
    /// <summary>
    /// Handler type for ClickIn, whose parameters mirror the dispinterface method so the runtime
    /// can forward the two ints unchanged. ComVisible(false) keeps it out of any exported type
    /// library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISVSpreadSheetCtlEvents_ClickInEventHandler(
                    [In()] int x, 
                    [In()] int y);
    
    /// <summary>
    /// Handler type for ClickOut, with the same two-int shape as ClickIn.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISVSpreadSheetCtlEvents_ClickOutEventHandler(
                    [In()] int x, 
                    [In()] int y);
    /// <summary>
    /// Event source for the slider. Unlike the spreadsheet events, these methods lack PreserveSig.
    /// </summary>
    [ComImport()]
    [Guid("EAF7DE0C-641C-42AD-9560-3FDA0DBB1710")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISliderATLEvents
    {
        
        /// <summary>
        /// pObj arrives as an IDispatch reference typed object on the managed side, and iPos is a
        /// signed position.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Scroll(
                        [In()] [MarshalAs(UnmanagedType.IDispatch)] object pObj, 
                        [In()] int iPos);
        
        /// <summary>
        /// Change shares Scroll's parameter list, so only the DispId tells the two apart when the
        /// native side raises them.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Change(
                        [In()] [MarshalAs(UnmanagedType.IDispatch)] object pObj, 
                        [In()] int iPos);
    }
    
    /// <summary>
    /// Handler for Change. It carries the same IDispatch marshaling on pObj as the interface
    /// method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISliderATLEvents_ChangeEventHandler(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object pObj, 
                    [In()] int iPos);
    
    [ComVisible(false)]
    public delegate void _ISliderATLEvents_ScrollEventHandler(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object pObj, 
                    [In()] int iPos);
}
namespace SpreadingLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Members start at 1, so an unassigned VAlign field holds 0, which names no alignment.
    /// </summary>
    public enum VAlign
    {
        
        vAlignTop = 1,
        
        vAlignBottom = 2,
        
        vAlignCenter = 3,
    }

    /// <summary>
    /// Two sizes, 0 and 1, so the default value 0 is RibbonControlSizeRegular.
    /// </summary>
    public enum __MIDL___MIDL_itf_spreading_0000_0000_0001
    {

        RibbonControlSizeRegular = 0,
        
        RibbonControlSizeLarge = 1,
    }

    /// <summary>
    /// Values run from -1 through 9 without gaps, so a range check is -1 &lt;= value &lt;= 9.
    /// ST_EVEN is the only negative member, and the default value 0 is ST_FLOW_NO_445, not ST_EVEN.
    /// </summary>
    public enum __MIDL___MIDL_itf_spreading_0000_0000_0002
    {
        
        ST_EVEN = -1,

        ST_FLOW_NO_445 = 0,

        ST_FLOW_445 = 1,

        ST_FLOW_454 = 2,

    ST_FLOW_544 = 3,

        ST_FIRST = 4,

        ST_LAST = 5,

        ST_AVERAGE = 6,

        ST_AVERAGE_AVERAGE = 7,

        ST_AVERAGE_365 = 8,

        ST_FILL = 9,
    }
    
    /// <summary>
    /// Values 0 to 2, and the default 0 is CT_POUNDMISSING.
    /// </summary>
    public enum __MIDL___MIDL_itf_spreading_0000_0000_0003
    {
        
        CT_POUNDMISSING = 0,
        
        CT_MEMBERNAME = 1,
        
        CT_DATA = 2,
    }

    /// <summary>
    /// Same names and values as VAlign, 1 to 3. Being a separate type, a value needs a cast to pass
    /// where VAlign is expected.
    /// </summary>
    public enum __MIDL___MIDL_itf_spreading_0000_0000_0004
    {
        
        vAlignTop = 1,
        
        vAlignBottom = 2,
        
        vAlignCenter = 3,
    }
    
    /// <summary>
    /// Horizontal counterpart with values 1 to 3, so the default 0 is not a member here either.
    /// </summary>
    public enum __MIDL___MIDL_itf_spreading_0000_0000_0005
    {
        
        hAlignLeft = 1,
        
        hAlignCenter = 2,
        
        hAlignRight = 3,
    }
}
