using Dravidor.Business;

namespace Dravidor.Windows
{
    /// <summary>
    /// The owner of a CtlSelectableStrings drop-down: gives the strings and takes them back.
    /// </summary>
    public interface IHasCtlSelectableStrings
    {
        SelectableStrings GetSelectableStrings();
        void OnSelectableStringsChanged(SelectableStrings selectableStrings);
    }
}
