using System.Runtime.InteropServices;

namespace PELMELIO
{
    /// <summary>
    /// OLE's IOleObject, declared up to GetClientSite (the vtable order is kept).
    /// </summary>
    [ComImport, Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IOleObject
    {
        void SetClientSite(IOleClientSite pClientSite);
        IOleClientSite GetClientSite();
    }

    [ComImport, Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IOleClientSite
    {
    }
}
