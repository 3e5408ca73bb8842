/*
 * Declares an imported dual COM interface. It returns a SpreadingCell for an integer row and
 * column pair and a SPREAD_TYPE for an integer id. It hands out SpreadingDependency objects as
 * SAFEARRAYs of IDispatch. Its dispatch IDs run consecutively from 0x60060000 to 0x60060007 in
 * declaration order.
 */
namespace SpreadingLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("8018DF66-1D09-475A-805E-A7ED59D63192")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface ISLDataSource {
        
        [DispIdAttribute(0x60060000)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        SpreadingCell GetCell([InAttribute()] int RowId, [InAttribute()] int ColId);
        
        [DispIdAttribute(0x60060001)]
        bool GetIsRowBased();
        
        [DispIdAttribute(0x60060002)]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)]
        SpreadingDependency[] GetAllDependencies();
        
        [DispIdAttribute(0x60060003)]
        [return: ComAliasNameAttribute("SpreadingLib.SPREAD_TYPE")]
        SPREAD_TYPE GetSpreadingType([InAttribute()] int Id);
        
        /// <summary>
        /// MarkEditStateForCell takes a row and a column, but ClearEditStateForCell takes neither,
        /// so clearing cannot name a single cell through this interface.
        /// </summary>
        [DispIdAttribute(0x60060004)]
        void MarkEditStateForCell([InAttribute()] int RowId, [InAttribute()] int ColId);
        
        [DispIdAttribute(0x60060005)]
        void ClearEditStateForCell();
        
        /// <summary>
        /// Uses the same marshaling as GetAllDependencies: a SAFEARRAY of IDispatch mapped to a
        /// SpreadingDependency array.
        /// </summary>
        [DispIdAttribute(0x60060006)]
        [return: MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)]
        SpreadingDependency[] GetAllUnusedDependencies();
        
        [DispIdAttribute(0x60060007)]
        void ClearUsedFlagsFromAllDependencies();
    }
}
