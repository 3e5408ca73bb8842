namespace OfficeTableComponent
{
    /// <summary>
    /// Bits of CellStyles' set-mask, one per property; the short names are the same bits under
    /// the names the parser and renderers use.
    /// </summary>
    public enum CellStyleFlags
    {
        eff_bFontName = 0x1,
        eff_bFontSize = 0x2,
        eff_bFontBold = 0x4,
        eff_bFontItalic = 0x8,
        eff_bFontUnderlined = 0x10,
        eff_bFontLineThrough = 0x20,
        eff_bFontColor = 0x40,
        eff_bBackgroundColor = 0x80,
        eef_bAlignHor = 0x100,
        eef_bAlignVer = 0x200,
        eef_bLeftIndent = 0x400,
        eef_bWordwrap = 0x800,
        eef_bFormat = 0x1000,
        eff_bNegativeColor = 0x2000,
        eff_bPositiveColor = 0x4000,
        eff_bNeedUnsecured = 0x8000,

        FontFamily = eff_bFontName,
        FontSize = eff_bFontSize,
        FontBold = eff_bFontBold,
        FontItalic = eff_bFontItalic,
        FontUnderlined = eff_bFontUnderlined,
        FontStrikeThrough = eff_bFontLineThrough,
        TextColor = eff_bFontColor,
        BgColor = eff_bBackgroundColor,
        HAlign = eef_bAlignHor,
        VAlign = eef_bAlignVer,
        LeftIndent = eef_bLeftIndent,
        WordWrap = eef_bWordwrap,
        NumFormat = eef_bFormat,
        NegativeColor = eff_bNegativeColor,
        PositiveColor = eff_bPositiveColor,
        Unsecured = eff_bNeedUnsecured,
    }

    /// <summary>
    /// Bits of CellBorder's set-mask; the short names are the same bits.
    /// </summary>
    public enum CellBorderFlags
    {
        est_bColor = 0x1,
        est_bStyle = 0x2,
        est_bWeight = 0x4,
        est_bVisible = 0x8,

        Color = est_bColor,
        Style = est_bStyle,
        Width = est_bWeight,
        Visible = est_bVisible,
    }

    /// <summary>
    /// Index of a border in CellStyles.Borders (the grid's placement order: Left, Top, Right, Bottom).
    /// </summary>
    public enum BorderPosition
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
    }

    /// <summary>
    /// Table-wide style switches of a slice (grid element table_style_options).
    /// </summary>
    public class TableStyleOptions
    {
        public bool mHeaderRow;
        public bool mTotalRow;
        public bool mFirstColumn;
        public bool mLastColumn;
        public bool mBandedRows;
        public bool mBandedColumns;
        public bool mIgnoreDefaultBorders;
        public bool mNoSpacing;
    }

    /// <summary>
    /// Cell type codes compared with SliceCellData.mType.
    /// </summary>
    public static class CellType
    {
        public const int CELL_URL = (int)DataTypes.CA_CELL_CONTENT_TYPE_HYPERLINK;
    }

    /// <summary>
    /// What DataRenderer.Render draws (DataRenderer.RENDER_FORMATTING / RENDER_DATA bits).
    /// </summary>
    public enum Render
    {
        RENDER_FORMATTING = DataRenderer.RENDER_FORMATTING,
        RENDER_DATA = DataRenderer.RENDER_DATA,
        RENDER_ALL = RENDER_FORMATTING | RENDER_DATA,
    }
}

namespace OfficeTableComponentCommon
{
    /// <summary>
    /// Border side, as an index into CellStyles.Borders (same order as BorderPosition).
    /// </summary>
    public enum Direction
    {
        kLeft = 0,
        kTop = 1,
        kRight = 2,
        kBottom = 3,
    }
}
