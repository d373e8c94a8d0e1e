namespace System.Windows.Forms
{
    /// <summary>
    /// The owner of a BtnDropDown, told before the button shows its menu.
    /// </summary>
    public interface IHasBtnDropDown
    {
        void BeforeShowDropDownMenu(BtnDropDown btn);
    }
}
