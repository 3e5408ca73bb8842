/*
 * Holds the formatting of a table cell and its four borders as value objects. Each setter also
 * records, in a bit mask, that its property was assigned explicitly. IsPropertySet lets callers
 * tell a value that was set on purpose from a default. Equals compares these masks as well as the
 * values, so two objects with the same values can still differ. CellBorderEx pairs a border with
 * its position and supplies a comparer for hashed collections.
 */
using System;
using System.Collections.Generic;

namespace OfficeTableComponent
{
    /// <summary>
    /// Each setter ORs its CellBorderFlags bit into m_flags, and no code clears a bit, so setting a
    /// property to its current value still marks it as set.
    /// </summary>
    public class CellBorder : IEquatable<CellBorder>
    {
        public const float WEIGHT_DEFAULT_VALUE = 1;

        int color;
        string style = "";
        float width;
        bool visible;
        /// <summary>
        /// Starts with the visible bit already set while visible is false, so
        /// IsPropertySet(est_bVisible) is true on a new border.
        /// </summary>
        int m_flags = (int)CellBorderFlags.est_bVisible;


        public int Color
        {
            get { return color; }
            set { m_flags |= (int)CellBorderFlags.est_bColor; color = value; }
        }
        public string Style
        {
            get { return style; }
            set { m_flags |= (int)CellBorderFlags.est_bStyle; style = value; }
        }
        public float Width { get { return width; } set { m_flags |= (int)CellBorderFlags.est_bWeight; width = value; } }
        public bool Visible { get { return visible; } set { m_flags |= (int)CellBorderFlags.est_bVisible; visible = value; } }

        public bool Equals(CellBorder other)
        {
            //Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;

            //Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;

            // The flag mask is compared too: a border whose Color was assigned 0 is not equal to a
            // new border whose color is 0 only by default.
            if (m_flags == other.m_flags && color == other.color && style == other.style && visible == other.visible && width == other.width)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns true if any bit of propFlag is set, so a combined mask passes when just one of
        /// its flags was assigned.
        /// </summary>
        public bool IsPropertySet(CellBorderFlags propFlag)
        {
            return (m_flags & (int)propFlag) != 0;
        }
    }

    public class CellBorderEx
    {
        public CellBorderEx(BorderPosition position, CellBorder border)
        {
            mPosition = position;
            mCellBorder = border;
        }

        /// <summary>
        /// Returns an empty string for any value outside the four named positions.
        /// </summary>
        public string GetPosition()
        {
            switch (mPosition)
            {
                case BorderPosition.Left:
                    {
                        return "Left";
                    }
                case BorderPosition.Bottom:
                    {
                        return "Bottom";
                    }
                case BorderPosition.Right:
                    {
                        return "Right";
                    }
                case BorderPosition.Top:
                    {
                        return "Top";
                    }
            }
            return "";
        }

        public BorderPosition Position { get => mPosition; set => mPosition = value; }

        public CellBorder CellBorder { get => mCellBorder; set => mCellBorder = value; }

        /// <summary>
        /// Items that are equal get the same hash, because Equals compares the position and,
        /// through CellBorder.Equals, the color. The sum wraps silently on overflow, since int
        /// arithmetic is unchecked by default.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<CellBorderEx>
        {
            public bool Equals(CellBorderEx first, CellBorderEx second)
            {
                return first.Position == second.Position && first.CellBorder.Equals(second.CellBorder);
            }

            public int GetHashCode(CellBorderEx key)
            {
                return key.mCellBorder.Color + (int)key.mPosition;
            }
        }

        BorderPosition mPosition;
        /// <summary>
        /// Starts as a new border, so CellBorder is non-null unless a caller assigns null.
        /// </summary>
        CellBorder mCellBorder = new CellBorder();
    }

    public class CellStyles : IEquatable<CellStyles>
    {
        int id = -1;
        string font_family = "";
        float font_size = 12f;
        bool font_bold;
        bool font_italic;
        bool font_underlined;
        bool font_strikethrough;
        int text_color;
        int negative_color = 0x0F000000;
        int positive_color = 0x0F000000;
        int bg_color;
        /// <summary>
        /// Indexed by (int)BorderPosition, so the enum's values must lie between 0 and 3.
        /// </summary>
        CellBorder[] borders = new CellBorder[4];
        HAlign hAlign;
        VAlign vAlign;
        int leftIndent;
        bool wordWrap;
        string numFormat = "";
        bool bUnsecured;
        /// <summary>
        /// Holds one bit per CellStyleFlags value, set by each setter and never cleared; ID and
        /// Borders do not touch it.
        /// </summary>
        int m_styleFlags;

        public CellStyles()
        {
            // Fills every slot, so each position holds its own border object after construction.
            foreach (BorderPosition position in Enum.GetValues(typeof(BorderPosition)))
            {   // create cell borders
                borders[(int)position] = new CellBorder();
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return this.id; } set { this.id = value; } }
        /// <summary>
        /// Retrieve Font family
        /// </summary>
        public string FontFamily { get { return font_family; } set { this.font_family = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontName; } }
        public float FontSize { get { return font_size; } set { this.font_size = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontSize; } }
        public bool FontBold { get { return font_bold; } set { this.font_bold = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontBold; } }
        public bool FontItalic { get { return font_italic; } set { this.font_italic = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontItalic; } }

        public bool FontUnderlined { get { return font_underlined; } set { this.font_underlined = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontUnderlined; } }

        public bool FontStrikeThrough { get { return font_strikethrough; } set { this.font_strikethrough = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontLineThrough; } }

        public int TextColor { get { return text_color; } set { this.text_color = value; m_styleFlags |= (int)CellStyleFlags.eff_bFontColor; } }
        public int BgColor { get { return bg_color; } set { this.bg_color = value; m_styleFlags |= (int)CellStyleFlags.eff_bBackgroundColor; } }
        /// <summary>
        /// Returns the live array, so callers change borders in place, and those changes set no
        /// style flag.
        /// </summary>
        public CellBorder[] Borders { get { return borders; } }
        public HAlign HAlign { get { return hAlign; } set { this.hAlign = value; m_styleFlags |= (int)CellStyleFlags.eef_bAlignHor; } }
        public VAlign VAlign { get { return vAlign; } set { this.vAlign = value; m_styleFlags |= (int)CellStyleFlags.eef_bAlignVer; } }
        public int LeftIndent { get { return this.leftIndent; } set { this.leftIndent = value; m_styleFlags |= (int)CellStyleFlags.eef_bLeftIndent; } }
        public bool WordWrap { get { return this.wordWrap; } set { this.wordWrap = value; m_styleFlags |= (int)CellStyleFlags.eef_bWordwrap; } }
        /// <summary>
        /// To hold the number format
        /// </summary>
        public string NumFormat { get { return numFormat; } set { this.numFormat = value; m_styleFlags |= (int)CellStyleFlags.eef_bFormat; } }
        public int NegativeColor { get { return negative_color; } set { this.negative_color = value; m_styleFlags |= (int)CellStyleFlags.eff_bNegativeColor; } }
        public int PositiveColor { get { return positive_color; } set { this.positive_color = value; m_styleFlags |= (int)CellStyleFlags.eff_bPositiveColor; } }

        public bool Unsecured { get { return this.bUnsecured; } set { this.bUnsecured = value; m_styleFlags |= (int)CellStyleFlags.eff_bNeedUnsecured; } }


        /// <summary>
        /// ID is not compared, so two styles with different IDs but the same formatting are equal.
        /// </summary>
        public bool Equals(CellStyles other)
        {
            //Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;

            //Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;

            // Borders are compared first, one position at a time, including each border's own flag
            // mask.
            foreach (BorderPosition position in Enum.GetValues(typeof(BorderPosition)))
            {  // test cell borders
                if (!Borders[(int)position].Equals(other.Borders[(int)position]))
                    return false;
            }

            if ((font_family == null && other.font_family != null) ||
                 (font_family != null && other.font_family == null) ||
                 (!font_family.Equals(other.font_family)))
                return false;

            if ((numFormat == null && other.numFormat != null) ||
                 (numFormat != null && other.numFormat == null) ||
                 (!numFormat.Equals(other.numFormat)))
                return false;

            if ((negative_color != other.negative_color) ||
                  (positive_color != other.positive_color))
                return false;

            // m_styleFlags is part of the comparison, so a style with FontBold explicitly set to
            // false differs from a default style.
            if (m_styleFlags == other.m_styleFlags && font_size == other.font_size && font_bold == other.font_bold &&
                 font_italic == other.font_italic && font_underlined == other.font_underlined &&
                 font_strikethrough == other.font_strikethrough && text_color == other.text_color &&
                 bg_color == other.bg_color && hAlign == other.hAlign && vAlign == other.vAlign &&
                 wordWrap == other.wordWrap && leftIndent == other.leftIndent && bUnsecured == other.bUnsecured)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Uses the same any-bit test as CellBorder.IsPropertySet, applied to the style mask.
        /// </summary>
        public bool IsPropertySet(CellStyleFlags propFlag)
        {
            return (m_styleFlags & (int)propFlag) != 0;
        }
    }
}
