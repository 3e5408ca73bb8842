/*
 * Interop declaration of Office's FillFormat exposing ForeColor, which returns a ColorFormat. A
 * fill's color is therefore read or set through ForeColor.RGB.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport]
    [Guid("000C0314-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public partial interface FillFormat : _IMsoDispObj
    {
        [DispId(101)]
        ColorFormat ForeColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
