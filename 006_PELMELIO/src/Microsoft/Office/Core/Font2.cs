/*
 * Interop declaration of Office's Font2 text font object, which TypeIdentifier ties to Office's
 * own type through its Guid. Style flags, size, underline and name are set directly on it. Color
 * is reached through the read-only Fill, then FillFormat.ForeColor, then ColorFormat.RGB.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport]
    [Guid("000C039A-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public partial interface Font2 : _IMsoDispObj
    {
        /// <summary>
        /// Typed as MsoTriState rather than bool, so values are compared against its members
        /// instead of being cast to bool; Italic and StrikeThrough work the same way.
        /// </summary>
        [DispId(2)]
        MsoTriState Bold
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        MsoTriState Italic
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// A float measured in points. The string CHART_DEFAULT_FONT_SIZE needs parsing before it
        /// can be assigned here.
        /// </summary>
        [DispId(9)]
        float Size
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }

        [DispId(11)]
        MsoTextUnderlineType UnderlineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// Getter only: the fill object cannot be replaced, only changed through the object it
        /// returns.
        /// </summary>
        [DispId(15)]
        FillFormat Fill
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(15)]
            get;
        }

        [DispId(24)]
        MsoTriState StrikeThrough
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            set;
        }

        /// <summary>
        /// Marshaled as a COM BSTR in both directions.
        /// </summary>
        [DispId(30)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
