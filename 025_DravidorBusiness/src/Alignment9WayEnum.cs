namespace Dravidor.Business {
    public enum Alignment9WayEnum {
        /// <summary>
        /// Values 0 to 8 match the matching members of Alignment9WayAutoEnum.
        /// </summary>
        TopLeft = 0,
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
