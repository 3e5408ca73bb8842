/*
 * Declares a non-extensible dual COM interface with one method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("E7FEBC8B-830B-4EE4-A518-53C8624D6B22")]
	public interface ITPCtrl
	{
		/// <summary>
		/// The toolbar reference is passed as a 64-bit unsigned integer, not as a COM interface.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AttachPOVToolbarUI([In] ulong pPOVToolbarUI);
	}
}
