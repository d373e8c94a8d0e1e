/*
 * Page orientation where Portrait is zero, and so the default value, followed by Landscape.
 */
namespace Dravidor.Business {
    public enum PageOrientationEnum {
        Portrait = 0,
        Landscape
    }
}
