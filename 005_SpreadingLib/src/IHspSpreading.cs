/*
 * Declares an imported dual COM interface of three methods, all taking a SpreadingDataSource
 * interface by reference. SpreadData and ManageLock share one signature: a SpreadingRange array
 * passed by reference as a SAFEARRAY of IDispatch, plus the data source, with a bool result.
 * InitializeLock takes an int id in place of the array.
 */
namespace SpreadingLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("B9443899-FACA-4D63-B988-9E854C9F1DAA")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IHspSpreading {
        
        /// <summary>
        /// Because the array is marshaled as a SAFEARRAY of VT_DISPATCH, every SpreadingRange
        /// element has to be reachable through IDispatch.
        /// </summary>
        [DispIdAttribute(0x60070000)]
        bool SpreadData([InAttribute()] [MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)] ref SpreadingRange[] range, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ref SpreadingDataSource ds);
        
        [DispIdAttribute(0x60070001)]
        bool ManageLock([InAttribute()] [MarshalAsAttribute(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH)] ref SpreadingRange[] range, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ref SpreadingDataSource ds);
        
        [DispIdAttribute(0x60070002)]
        void InitializeLock([InAttribute()] int RowColId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ref SpreadingDataSource ds);
    }
}
