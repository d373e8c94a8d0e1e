/*
 * Direction choice where Automatic is zero, and so the default value, followed by Left, Right, Up
 * and Down.
 */
namespace Dravidor.Business {
    public enum LeftRightUpDownAutoEnum {
        Automatic = 0,
        Left,
        Right,
        Up,
        Down
    }
}
