/*
 * Paper size choice starting at 8, so A3 is 8 and A4 is 9.
 */
namespace Dravidor.Business {
    public enum PaperSizeEnum {
        A3 = 8,
        A4
    }
}
