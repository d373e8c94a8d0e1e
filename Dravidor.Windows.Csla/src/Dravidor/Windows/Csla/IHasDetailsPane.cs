/*
 * Ancestor callback that CtlDetailsBase invokes after its delay when it has no BindList.
 */
namespace Dravidor.Windows.Csla
{
    public interface IHasDetailsPane
    {
        void OnDelayedShowDetails();
    }
}
