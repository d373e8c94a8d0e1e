using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A form that animates "..." after a control's text while it processes.
    /// </summary>
    public interface IHasEllipsisAnimator
    {
        void CreateEllipsisAnimator(Control control);
        void DisposeEllipsisAnimator();
    }
}
