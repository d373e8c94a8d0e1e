/*
 * Rotation choice whose member values equal the angle in degrees, with Automatic at -1.
 */
namespace Dravidor.Business {
    public enum Rotation4WayAutoEnum {
        Automatic = -1,
        Rotate000 = 0,
        Rotate090 = 90,
        Rotate180 = 180,
        Rotate270 = 270,
    }
}
