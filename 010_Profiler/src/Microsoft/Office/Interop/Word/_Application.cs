/*
 * Exposes Word's application object through its Name and FileDialog indexer, which returns the
 * same FileDialog type as the Excel and PowerPoint interfaces.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("00020970-0000-0000-C000-000000000046")]
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    public partial interface _Application {
        
        [DispIdAttribute(0)]
        string Name {
            [DispIdAttribute(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Word dispatches FileDialog through DispId 450, so this value must match Word's type
        /// library for the call to land on the dialog property.
        /// </summary>
        [IndexerName("FileDialog")]
        [DispIdAttribute(450)]
        Microsoft.Office.Core.FileDialog this[[In()] Microsoft.Office.Core.MsoFileDialogType FileDialogType] {
            [DispIdAttribute(450)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
