// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
using System;

namespace oracle.bi.ui.cs.svs.metadata.format
{
    public enum Border__BorderPositionByString
    {
        /// <summary>
        /// BOTTOM_HORIZ_SHADOW is 0 and the default; Top through All are 1 to 5.
        /// </summary>
        BOTTOM_HORIZ_SHADOW, Top, Left, Right, Bottom, All
    }

    public enum Border__BorderStyle
    {
        /// <summary>
        /// Upper- and mixed-case names sit together; THIN is 0 and the default, and Single is 6.
        /// </summary>
        THIN, MEDIUM, NONE, THICK, Double, Heavy, Single
    }

    public enum Caption__CaptionType
    {
    }

    public enum CellProp__HAlign
    {
        /// <summary>
        /// Center is 0 here but 2 in CellProp__VAlign, so casting Center from this enum to
        /// CellProp__VAlign through int gives Top.
        /// </summary>
        Center, Left, Right
    }

    public enum CellProp__VAlign
    {
        Top, Bottom, Center
    }

    public enum DateFormat__DateFormatEnum
    {
        LongDateLongTime, FullDateLongTime, yyyyDashMmDashDdhhmmss
    }

    public enum Font__FontEffects
    {
        NONE, STRIKETHROUGH, UNDERLINE, Underline, Strikethrough
    }

    public enum Font__FontStyle
    {
        /// <summary>
        /// BOLD (0) and Bold (7) are separate values, so a comparison against one does not match
        /// the other.
        /// </summary>
        BOLD, BOLD_REGULAR, ITALIC, REGULAR, NONE, CAPS, BOLDITALIC, Bold, Italic, BoldItalic
    }

    public enum GreenBarFormat__GreenBar
    {
    }

    public enum Image__ImagePlacement
    {
    }

    public enum MiscFormatProp__ConditionsMerge
    {
    }

    public enum MiscFormatProp__Interaction
    {
    }

    public enum MiscFormatProp__Suppress
    {
    }

    public enum MiscFormatProp__Visibility
    {
        /// <summary>
        /// HidePromt is the only member and has value 0, so default(MiscFormatProp__Visibility) is
        /// HidePromt.
        /// </summary>
        HidePromt
    }

    public enum NumberFormat__NegativeType
    {
        Minus, BracketsWithRed, Brackets, Red, MinusRed
    }

    public enum TextFormat__TextFormatEnum
    {
        EmbeddedHtml, Html
    }

    public enum Title__TitleMode
    {
    }
}
