/*
 * Nine alignment positions plus Automatic at -1; TopLeft through BottomRight take 0 to 8, the same
 * numbers as Alignment9WayEnum.
 */
namespace Dravidor.Business {
    public enum Alignment9WayAutoEnum {
        Automatic = -1,
        TopLeft,
        TopCentre,
        TopRight,
        MiddleLeft,
        MiddleCentre,
        MiddleRight,
        BottomLeft,
        BottomCentre,
        BottomRight
    }
}
