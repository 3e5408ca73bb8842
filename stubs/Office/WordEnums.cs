// Stand-in for the Office object model (Microsoft.Office.Interop.Word enums) for this build;
// values as the Word type library defines them.
namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel { wdAlertsAll = -1, wdAlertsNone = 0 }

    public enum WdAutoFitBehavior { wdAutoFitContent = 1 }

    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }

    public enum WdBreakType { wdTextWrappingBreak = 11 }

    public enum WdCellVerticalAlignment { wdCellAlignVerticalTop = 0, wdCellAlignVerticalCenter = 1, wdCellAlignVerticalBottom = 3 }

    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }

    public enum WdColor { wdColorAutomatic = -16777216 }

    public enum WdContentControlType { wdContentControlPicture = 2 }

    public enum WdInformation { wdActiveEndPageNumber = 3, wdWithInTable = 12 }

    public enum WdLineSpacing { wdLineSpaceSingle = 0 }

    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDot = 2, wdLineStyleDashSmallGap = 3, wdLineStyleDashLargeGap = 4, wdLineStyleDashDot = 5, wdLineStyleDashDotDot = 6, wdLineStyleDouble = 7 }

    public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth075pt = 6, wdLineWidth100pt = 8, wdLineWidth150pt = 12, wdLineWidth225pt = 18, wdLineWidth300pt = 24, wdLineWidth450pt = 36, wdLineWidth600pt = 48 }

    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }

    /// <summary>
    /// Word also defines wdPreferredWidthPercent = 2, which this stub leaves out, so a percent
    /// width has no named member here.
    /// </summary>
    public enum WdPreferredWidthType { wdPreferredWidthAuto = 1, wdPreferredWidthPoints = 3 }

    public enum WdRelativeHorizontalPosition { wdRelativeHorizontalPositionMargin = 0, wdRelativeHorizontalPositionPage = 1 }

    public enum WdRelativeVerticalPosition { wdRelativeVerticalPositionMargin = 0, wdRelativeVerticalPositionPage = 1 }

    public enum WdRowHeightRule { wdRowHeightAuto = 0 }

    /// <summary>
    /// This stub leaves out Word's wdSelectionColumn, wdSelectionRow and wdSelectionBlock (4 to 6).
    /// </summary>
    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2, wdSelectionFrame = 3, wdSelectionInlineShape = 7, wdSelectionShape = 8 }

    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1 }

    public enum WdUnits { wdLine = 5, wdTable = 15 }
}
