namespace Microsoft.Office.Core {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("000C0362-0000-0000-C000-000000000046")]
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public partial interface FileDialog : _IMsoDispObj {
        
        /// <summary>
        /// Calls go through IDispatch by these DispIds, so each value must match the Office type
        /// library; a changed ID makes the call reach a different member.
        /// </summary>
        [DispIdAttribute(1610809356)]
        string InitialFileName {
            [DispIdAttribute(1610809356)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1610809356)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispIdAttribute(1610809358)]
        FileDialogSelectedItems SelectedItems {
            [DispIdAttribute(1610809358)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(0)]
        string Item {
            [DispIdAttribute(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(1610809361)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int Show();
    }
    
    [GuidAttribute("000C0363-0000-0000-C000-000000000046")]
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public partial interface FileDialogSelectedItems : _IMsoDispObj, IEnumerable {
        
        /// <summary>
        /// Selected paths are fetched one at a time by index, and because the interface also
        /// derives from IEnumerable, a foreach loop can walk the selection.
        /// </summary>
        [DispIdAttribute(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string Item([In()] int Index);
    }
    
    /// <summary>
    /// These values cross to the applications' FileDialog indexers as plain integers, so they must
    /// stay equal to the Office enumeration's numbers.
    /// </summary>
    [TypeIdentifierAttribute("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoFileDialogType")]
    public enum MsoFileDialogType : int {
        
        msoFileDialogOpen = 1,
        
        msoFileDialogSaveAs = 2,
        
        msoFileDialogFilePicker = 3,
        
        msoFileDialogFolderPicker = 4,
    }
}
