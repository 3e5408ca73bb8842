/*
 * Declares two imported dual COM interfaces. ICell has six parameterless methods that return bool
 * or nothing. IDataSourceManagerCtrl has three methods, each passing a stdole interface pointer
 * under a stock property dispatch ID. Only IDataSourceManagerCtrl carries FNonExtensible, so
 * ICell's dispatch side is not declared closed to members beyond those listed.
 */
namespace SpreadingLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("C0C7DAF0-4079-429C-9588-1A968A5E852C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface ICell {
        [DispIdAttribute(0x60040005)]
        bool IsReadOnly();

        [DispIdAttribute(0x60040006)]
        void SetReadOnly();

        [DispIdAttribute(0x60040007)]
        void ClearReadOnly();

        [DispIdAttribute(0x60040008)]
        bool HasFormula();

        [DispIdAttribute(0x60040009)]
        bool HasEnumeration();

        /// <summary>
        /// The dispatch ID jumps from 0x60040009 to 0x60040010, a gap of seven. Late-bound calls
        /// are routed by this exact number, so it has to match the implementing type library rather
        /// than follow the sequence.
        /// </summary>
        [DispIdAttribute(0x60040010)]
        bool HasDetails();
    }
    
    [ComImportAttribute()]
    [GuidAttribute("B7BE760E-1F0A-4068-9F98-D82CC91EFF4C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | 
                TypeLibTypeFlags.FDispatchable))]
    public interface IDataSourceManagerCtrl {
        
        /// <summary>
        /// The values -512, -522 and -523 are the OLE stock dispatch IDs for Font, MouseIcon and
        /// Picture. FBindable and FRequestEdit mark each as a bindable property that calls
        /// IPropertyNotifySink.OnRequestEdit before it changes.
        /// </summary>
        [DispIdAttribute(-512)]
        [TypeLibFuncAttribute((TypeLibFuncFlags.FRequestEdit | TypeLibFuncFlags.FBindable))]
        void let_Font([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] [ComAliasNameAttribute("stdole.IFontDisp")] stdole.IFontDisp ppFont);
        
        [DispIdAttribute(-522)]
        [TypeLibFuncAttribute((TypeLibFuncFlags.FRequestEdit | TypeLibFuncFlags.FBindable))]
        void let_MouseIcon([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] [ComAliasNameAttribute("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);
        
        [DispIdAttribute(-523)]
        [TypeLibFuncAttribute((TypeLibFuncFlags.FRequestEdit | TypeLibFuncFlags.FBindable))]
        void let_Picture([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] [ComAliasNameAttribute("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
    }
}
