/*
 * Output formats a client can request. XMLAPI, PNGAPI and SVGAPI carry a ClientVersion attribute
 * of 3.0, which enum serialization checks against the target version.
 */
namespace oracle.bi.ui.cs.fwk.common
{
    using oracle.bi.ui.cs.fwk.util;

    public enum OutputForm
    {
        XML,
        TEXT,
        AMF3,
        SWF,
        OIR,
        PDF,
        IPDF,
        HTML,
        SVG,
        PNG,
        JPEG,

        [ClientVersion(3.0)]
        XMLAPI,
        [ClientVersion(3.0)]
        PNGAPI,
        [ClientVersion(3.0)]
        SVGAPI
    }
}
