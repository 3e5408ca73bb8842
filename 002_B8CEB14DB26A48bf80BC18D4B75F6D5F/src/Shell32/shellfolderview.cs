/*
 * Declares Shell32 COM interfaces for working with folders through the shell. A caller gets a
 * Folder from IShellDispatch4.NameSpace, then lists its contents with Items or transfers an item
 * into that folder with CopyHere or MoveHere. Each call is dispatched by its DispId, and
 * TypeIdentifier lets these declarations be treated as the same types as others that share their
 * Guids.
 */
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Drawing.Imaging;

namespace Shell32
{
    [ComImport, DefaultMember("Title"), TypeIdentifier, Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    public interface Folder
    {
        [DispId(0)]
        string Title { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Items is a method rather than a property, so it is called with parentheses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)][return: MarshalAs(UnmanagedType.Interface)]
        FolderItems Items();
        /// <summary>
        /// Both the item and the options are variants; vOptions may be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        void MoveHere([In, MarshalAs(UnmanagedType.Struct)] object vItem, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vOptions);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        void CopyHere([In, MarshalAs(UnmanagedType.Struct)] object vItem, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vOptions);
    }

    [Guid("EFD84B2D-4BCF-4298-BE25-EB542A59FBDA"), ComImport, TypeIdentifier]
    public interface IShellDispatch4 : IShellDispatch3
    {
        /// <summary>
        /// The directory is passed as a variant, not a typed string.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Folder NameSpace([In, MarshalAs(UnmanagedType.Struct)] object vDir);
    }
}
