// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// Enumerations, with every spelling the program uses (several names share one value).
namespace MxDrawXLib
{
    public enum MCAD_McUiPrStatus
    {
        mcOk = 0, McUiPrStatus_OK = 0, MCAD_McUiPrStatus_OK = 0, McUiPrStatus_kOk = 0, McUiPrNormal = 0, McUiPrRTNormal = 0,
        McUiPrStatus_Normal = 0, Normal = 0,
        mcNone = 1,
        mcCancel = 2,
        mcKeyWord = 3,
    }

    public enum MCAD_McSelect
    {
        mcSelectionSetAll = 0, kAllSelect = 0, McSelectAll = 0, McSelActiveSpace = 0,
        mcSelectionSetCrossing = 1, MCAD_McSelect_Crossing = 1, McSelectCrossing = 1, mcSelCrossing = 1, mcSelectionSetCrossingAll = 1,
        mcSelectionSetUserSelect = 2, McSelectUserSelect = 2, McSelectInput = 2, MCAD_SELECT_LINE = 2,
        mcSelectionSetCrossingPolygon = 3, McSelectCP = 3,
        mcSelectionSetWindowPolygon = 4, kWindowPoly = 4,
    }

    /// <summary>AutoCAD colour index (256 = by layer)</summary>
    public enum MCAD_COLOR
    {
        mcRed = 1,
        mcYellow = 2, MCAD_COLOR_YELLOW = 2,
        mcGreen = 3, kGreen = 3, mxdGreen = 3,
        mcCyan = 4,
        mcBlue = 5,
        mcMagenta = 6,
    }

    public enum MCAD_McExtendOption
    {
        mcExtendNone = 0, kExtendNone = 0, MCAD_McExtendOption_None = 0,
        mcExtendThisEntity = 1,
        mcExtendOtherEntity = 2, mcExtendOther = 2,
        mcExtendBoth = 3, mcBothAreExtended = 3,
    }

    public enum MCAD_McHorizontalAlignment
    {
        mcHorizontalAlignmentLeft = 0, McHorizontalAlignment_kLeft = 0,
        mcHorizontalAlignmentCenter = 1, McHorizontalAlignment_kCenter = 1,
        mcHorizontalAlignmentMiddle = 4,
    }

    public enum MCAD_McVerticalAlignment
    {
        McVerticalAlignment_kBaseline = 0,
        mcVerticalAlignmentBottom = 1, McVerticalAlignment_kBottom = 1,
        mcVerticalAlignmentMiddle = 2,
        mcVerticalAlignmentTop = 3, McVerticalAlignment_kTop = 3,
    }
}
