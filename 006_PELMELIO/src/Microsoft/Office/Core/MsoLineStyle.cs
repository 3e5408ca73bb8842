/*
 * Interop copy of Office's MsoLineStyle enum, matched to Office's own type by the scope Guid and
 * type name.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoLineStyle")]
    public enum MsoLineStyle
    {
        msoLineStyleMixed = -2,
        msoLineSingle = 1,
        msoLineThinThin = 2,
        msoLineThinThick = 3,
        msoLineThickThin = 4,
        msoLineThickBetweenThin = 5,
    }
}
