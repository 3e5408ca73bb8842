/*
 * Declares a Word document interface for late-bound COM calls, so a document object can be read
 * and driven through IDispatch by dispatch identifier. Each member carries a DispId that must
 * match the one Word uses, because calls are routed by that number rather than by member name or
 * declaration order. TypeIdentifier lets this interface count as the same type as any other
 * declaration with the same Guid. String results come back as BSTRs, and collection properties
 * return COM interfaces.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    [ComImport, DefaultMember("Name"), TypeIdentifier, Guid("0002096B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _Document
    {
        /// <summary>
        /// DispId 0 makes Name the default member, matching the DefaultMember attribute on the
        /// interface.
        /// </summary>
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Path { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Unlike Path, which gives only the containing folder, this gives the full file name.
        /// </summary>
        [DispId(29)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(68)]
        InlineShapes InlineShapes { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// All three arguments are optional variants passed by reference, so a caller that leaves
        /// one unset passes Type.Missing in a local variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x451)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        void Activate();
        /// <summary>
        /// All sixteen arguments are optional ref variants; the first is the target file name, and
        /// any left as Type.Missing take the application's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x178)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object LockComments, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object EmbedTrueTypeFonts, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveNativePictureFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveFormsData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveAsAOCELetter, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object InsertLineBreaks, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AllowSubstitutions, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object LineEnding, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddBiDiMarks);
        [DispId(0x1fc)]
        ContentControls ContentControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fc)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The collection type comes from the shared Office core namespace rather than the Word
        /// namespace.
        /// </summary>
        [DispId(0x209)]
        Microsoft.Office.Core.CustomXMLParts CustomXMLParts { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x209)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
