/*
 * Two sizes with implicit values: Regular is 0 and Large is 1.
 */
namespace SpreadingLib
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular,
        RibbonControlSizeLarge
    }
}
