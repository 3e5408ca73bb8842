/*
 * Wraps a creatable COM class. Calling new PlanningMemberSelectionClass() creates the native
 * object from the class Guid, and the runtime forwards each extern method to it through the
 * interfaces it implements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	[ComImport, Guid("6F339010-4131-4137-AB20-895735E9D419"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class PlanningMemberSelectionClass : IPlanningMemberSelection, PlanningMemberSelection
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool DoModal();
		/// <summary>
		/// The first two strings are named as XML, and all three cross as BSTRs.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.BStr), In] string sXMLMembers, [MarshalAs(UnmanagedType.BStr), In] string sXMLSubstitutionVars, [MarshalAs(UnmanagedType.BStr), In] string sSelectedMembers, [In] bool bMultipleSelection, [In] bool bDisableFunctions);
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSelectedMembers();
	}
}
