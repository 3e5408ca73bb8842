/*
 * Interop declaration of Office's ColorFormat with RGB as its one property. DefaultMember together
 * with DispId 0 makes RGB the object's default value for late-bound callers.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport]
    [DefaultMember("RGB")]
    [Guid("000C0312-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public partial interface ColorFormat : _IMsoDispObj
    {
        [DispId(0)]
        int RGB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            set;
        }
    }
}
