/*
 * Exposes only two members of Excel's application object, its default _Default value and its
 * FileDialog indexer, as an equivalence type.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    public partial interface _Application {
        
        [DispIdAttribute(0)]
        string _Default {
            [DispIdAttribute(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IndexerName keeps the COM-side name FileDialog while C# callers write
        /// app[MsoFileDialogType.msoFileDialogOpen]; Excel's DispId 1942 differs from the
        /// PowerPoint and Word ones.
        /// </summary>
        [IndexerName("FileDialog")]
        [DispIdAttribute(1942)]
        Microsoft.Office.Core.FileDialog this[[In()] Microsoft.Office.Core.MsoFileDialogType fileDialogType] {
            [DispIdAttribute(1942)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
