/*
 * Horizontal alignment values start at 1, so center is 2 and right is 3.
 */
namespace SpreadingLib
{
    public enum HAlign
    {
        hAlignLeft = 1,
        hAlignCenter,
        hAlignRight
    }
}
