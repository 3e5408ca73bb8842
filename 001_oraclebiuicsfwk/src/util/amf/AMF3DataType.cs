/*
 * AMF3 type marker values, 0x00 through 0x0D, one for each kind of value an AMF3 stream can
 * encode.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
    public enum AMF3DataType
    {
        UNDEFINED = 0x00,
        NULL = 0x01,
        FALSE = 0x02,
        TRUE = 0x03,
        INTEGER = 0x04,
        DOUBLE = 0x05,
        STRING = 0x06,
        XML_DOC = 0x07,
        DATE = 0x08,
        ARRAY = 0x09,
        OBJECT = 0x0A,
        XML = 0x0B,
        BYTEARRAY = 0x0C,
        LOCALE = 0x0D
    }
}
