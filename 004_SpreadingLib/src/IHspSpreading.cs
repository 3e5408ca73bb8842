/*
 * Declares an imported COM interface with three methods, each taking a data source object by
 * reference.
 */
namespace SpreadingLib;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Represents the COM interface for spreading data over ranges and managing their locks.
/// </summary>
[Guid("B9443899-FACA-4D63-B988-9E854C9F1DAA")]
[TypeIdentifier]
[ComImport]
public interface IHspSpreading
{
    /// <summary>
    /// The range array is marshalled as a SAFEARRAY of IDispatch pointers and the data source as a
    /// COM interface pointer; the result is a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1611071488)]
    bool SpreadData([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH)] ref SpreadingRange[] range, [In][MarshalAs(UnmanagedType.Interface)] ref SpreadingDataSource ds);

    /// <summary>
    /// Same parameters and marshalling as SpreadData.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1611071489)]
    bool ManageLock([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH)] ref SpreadingRange[] range, [In][MarshalAs(UnmanagedType.Interface)] ref SpreadingDataSource ds);

    /// <summary>
    /// Takes an int identifier instead of a range array and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1611071490)]
    void InitializeLock([In] int RowColId, [In][MarshalAs(UnmanagedType.Interface)] ref SpreadingDataSource ds);
}
