/*
 * Three type marker values from the older AMF0 encoding.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
    public enum LegacyDataType
    {
        OBJECT = 3,
        STRICT_ARRAY = 10,
        AVMPLUS_OBJECT = 17
    }
}
