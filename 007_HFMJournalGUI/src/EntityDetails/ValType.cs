/*
 * Byte-sized tag for a value: plain text, column header or hyperlink.
 */
namespace EntityDetails
{
    enum ValType : byte
    {
        Text         = 0,
        ColumnHeader = 1,
        HyperLink    = 2
    }

} // namespace EntityDetails
