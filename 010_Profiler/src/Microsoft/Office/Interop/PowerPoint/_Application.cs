/*
 * Exposes PowerPoint's application object through just its Name and FileDialog indexer, so code
 * holding a PowerPoint instance can open the shared Office file dialog.
 */
namespace Microsoft.Office.Interop.PowerPoint {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("91493442-5A91-11CF-8700-00AA0060263B")]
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
        /// This has the same shape as the Excel and Word indexers but is dispatched through DispId
        /// 2045, which must match PowerPoint's own type library.
        /// </summary>
        [IndexerName("FileDialog")]
        [DispIdAttribute(2045)]
        Microsoft.Office.Core.FileDialog this[[In()] Microsoft.Office.Core.MsoFileDialogType Type] {
            [DispIdAttribute(2045)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
