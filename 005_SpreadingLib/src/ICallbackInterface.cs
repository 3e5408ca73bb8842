/*
 * Declares a dual COM callback interface with forty methods for interop. Unmanaged code can reach
 * them through the vtable or through IDispatch, using the fixed dispatch IDs 1 to 40. Almost every
 * member receives the calling control as an IDispatch pointer. Each answers with a BSTR string, a
 * bool, an int, a stdole.IPictureDisp picture or the RibbonControlSize value declared alongside
 * it. Nothing here carries behavior: a class implementing ICallbackInterface supplies it. The
 * attributes only fix how arguments and results cross the COM boundary.
 */
namespace SpreadingLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Both members carry explicit values because the enum crosses COM as a plain integer, so 0 and
    /// 1 are exactly what the unmanaged side sees and sends.
    /// </summary>
    public enum RibbonControlSize {
        
        RibbonControlSizeLarge = 0,
        
        RibbonControlSizeRegular = 1,
    }
    
    /// <summary>
    /// With ComImport, the order in which members are declared defines their vtable slots.
    /// Inserting, removing or reordering methods shifts every later slot for early-bound callers,
    /// even while the DispIds keep late-bound calls working. The GUID is what COM queries for, so
    /// changing it breaks the cast to this interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F23DA929-A328-40ED-BD7B-51D809240591")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | 
                TypeLibTypeFlags.FDispatchable))]
    public interface ICallbackInterface {
        
        /// <summary>
        /// Each control argument is marshaled as IDispatch, so the implementation receives an
        /// untyped object and has to use late binding or a cast to read anything from it.
        /// </summary>
        [DispIdAttribute(1)]
        void ButtonClicked([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        /// <summary>
        /// A bool with no MarshalAs uses the COM interop default, a two-byte VARIANT_BOOL, so the
        /// unmanaged side sees -1 for true and 0 for false; this holds for every bool result and
        /// parameter in the interface.
        /// </summary>
        [DispIdAttribute(2)]
        bool IsEnabled([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(3)]
        void RibbonLoaded([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonUI);

        /// <summary>
        /// Unlike the other callbacks, this one takes no control. It receives only an image name,
        /// as a BSTR passed by reference, and returns the picture as a stdole.IPictureDisp
        /// interface pointer.
        /// </summary>
        [DispIdAttribute(4)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [return: ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp LoadImages([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string pImageName);

        [DispIdAttribute(5)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetSubContent([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(6)]
        void ChangeActiveConn([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(7)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetLabel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(8)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetKeyTip([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(9)]
        bool IsVisible([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(10)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetScreenTip([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(11)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetSuperTip([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(12)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [return: ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp GetImage([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(13)]
        bool GetShowLabel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(14)]
        void SelectMostRecentlyUsed([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        [DispIdAttribute(15)]
        bool GetShowImage([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        /// <summary>
        /// The result travels as the integer value of RibbonControlSize, so returning the enum
        /// selects 0 or 1 on the unmanaged side; ComAliasName only records the enum's type-library
        /// name.
        /// </summary>
        [DispIdAttribute(16)]
        [return: ComAliasNameAttribute("SpreadingLib.RibbonControlSize")]
        RibbonControlSize GetSize([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(17)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetImageMso([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetDescription([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(19)]
        bool GetPressed([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(20)]
        int GetItemCount([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        /// <summary>
        /// The item methods from here through GetItemSuperTip pair the control with a plain int
        /// index. Which index values are valid is left to the implementation, not enforced by this
        /// declaration.
        /// </summary>
        [DispIdAttribute(21)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetItemID([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] int cIndex);

        [DispIdAttribute(22)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [return: ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp GetItemImage([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] int cIndex);

        [DispIdAttribute(23)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetItemLabel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] int cIndex);

        [DispIdAttribute(24)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetItemScreentip([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] int cIndex);

        [DispIdAttribute(25)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetItemSuperTip([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] int cIndex);

        [DispIdAttribute(26)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetText([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        /// <summary>
        /// The text arrives as a BSTR passed by reference rather than by value, matching a BSTR
        /// pointer in the unmanaged signature. The same shape is used for selectedId in OnSelect
        /// and pbstrID in ItemClicked.
        /// </summary>
        [DispIdAttribute(27)]
        void OnChange([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string pbstrText);

        /// <summary>
        /// Returns an int even though GetItemID returns a BSTR string, so the two kinds of item ID
        /// cannot be assumed interchangeable.
        /// </summary>
        [DispIdAttribute(28)]
        int GetSelectedItemID([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(29)]
        int GetSelectedItemIndex([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(30)]
        void OnSelect([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string selectedId, [InAttribute()] int cSelectedIndex);

        [DispIdAttribute(31)]
        int GetItemHeight([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(32)]
        int GetItemWidth([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(33)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetTitle([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl);

        [DispIdAttribute(34)]
        void OnToggle([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl, [InAttribute()] bool bIsSet);

        [DispIdAttribute(35)]
        void ItemClicked([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string pbstrID, [InAttribute()] int cIndex);

        [DispIdAttribute(36)]
        void SetNamedConnectionActive([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object RibbonControl);

        /// <summary>
        /// pbCancelDefault is a VARIANT passed in and out by reference, so a value the
        /// implementation assigns to it is copied back to the caller. The three sort methods that
        /// follow repeat the same signature.
        /// </summary>
        [DispIdAttribute(37)]
        void SVSortAscendingExcel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object pbCancelDefault);

        [DispIdAttribute(38)]
        void SVSortDescendingExcel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object pbCancelDefault);

        [DispIdAttribute(39)]
        void SVSortDialog([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object pbCancelDefault);

        [DispIdAttribute(40)]
        void SVSortCustomExcel([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pControl, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object pbCancelDefault);
    }
}
