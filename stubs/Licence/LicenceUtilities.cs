// Stand-in for the licence service COM object that PritaLor.PritaLor.CheckLicense late-binds by
// ProgID ("Garrovex.Utils.CBApplication.Utilities"). It always refuses: no feature is licensed.
// (Under Mono, Type.GetTypeFromProgID is not supported, so the check is refused before this is
// reached; on Windows it is registered with regasm.)
using System.Runtime.InteropServices;

namespace Garrovex.Utils.CBApplication
{
    [ComVisible(true)]
    [ProgId("Garrovex.Utils.CBApplication.Utilities")]
    [Guid("5B0B2C7E-6C1E-4E63-9C52-3E0C2A0B7A11")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class Utilities
    {
        public bool CheckLicenseFeature(string feature)
        {
            return false;
        }
    }
}
