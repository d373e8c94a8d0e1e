using System.Collections;

namespace Dravidor.Windows
{
    /// <summary>
    /// The owner of a CtlSelectableValues drop-down: fills its form and takes the values on OK.
    /// </summary>
    public interface IHasCtlSelectableValues
    {
        void BindUI(CtlSelectableValues ctlSelectableValues, FormSelectableValuesLightweight form);
        void OnOK(CtlSelectableValues ctlSelectableValues, IEnumerable selectableValues);
    }
}
