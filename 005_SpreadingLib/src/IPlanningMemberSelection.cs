/*
 * Declares an imported dual COM interface with three members: DoModal returning a bool, Initialize
 * taking three BSTR strings and two bool flags, and GetSelectedMembers returning a BSTR.
 * Declaration order fixes the vtable slots, with DoModal first.
 */
namespace SpreadingLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("13EA2841-8129-4A0D-A0F2-55435D0AA1A4")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | 
                TypeLibTypeFlags.FDispatchable))]
    public interface IPlanningMemberSelection {
        
        [DispIdAttribute(1)]
        bool DoModal();
        
        /// <summary>
        /// All five arguments are input-only. The strings cross as BSTRs and the two flags as
        /// VARIANT_BOOL, the COM interop default for bool.
        /// </summary>
        [DispIdAttribute(2)]
        void Initialize([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sXMLMembers, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sXMLSubstitutionVars, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sSelectedMembers, [InAttribute()] bool bMultipleSelection, [InAttribute()] bool bDisableFunctions);
        
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetSelectedMembers();
    }
}
