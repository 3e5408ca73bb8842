// Stand-in for the Office object model (Microsoft.Office.Core enums and base interface) for this
// build; enum values as the Office type library defines them.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("000C0300-0000-0000-C000-000000000046")]
    public partial interface _IMsoDispObj
    {
    }

    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }

    public enum MsoTextUnderlineType { msoNoUnderline = 0, msoUnderlineSingleLine = 2 }

    public enum MsoButtonState { msoButtonUp = 0, msoButtonDown = -1 }

    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public enum MsoShapeType { msoGroup = 6, msoPicture = 13, msoTable = 19, msoTextBox = 17 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
}
