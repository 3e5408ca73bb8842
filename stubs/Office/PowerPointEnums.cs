// Stand-in for the Office object model (Microsoft.Office.Interop.PowerPoint enums) for this build;
// values as the PowerPoint type library defines them.
namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpActionType { ppActionNone = 0, ppActionHyperlink = 7 }

    public enum PpAlertLevel { ppAlertsNone = 1, ppAlertsAll = 2 }

    public enum PpAutoSize { ppAutoSizeMixed = -2, ppAutoSizeShapeToFitText = 1 }

    public enum PpBaselineAlignment { ppBaselineAlignBaseline = 1, ppBaselineAlignTop = 2, ppBaselineAlignCenter = 3, ppBaselineAlignFarEast50 = 4 }

    public enum PpBorderType { ppBorderTop = 1, ppBorderLeft = 2, ppBorderBottom = 3, ppBorderRight = 4 }

    public enum PpMouseActivation { ppMouseClick = 1 }

    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3 }

    public enum PpSlideLayout { ppLayoutText = 2 }
}
