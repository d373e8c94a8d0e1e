// Stand-in for Keyoti.RapidSpell.ISpellCheckableTextComponent: a text control the checker can read
// and select in.
using System;

namespace Keyoti.RapidSpell
{
    public interface ISpellCheckableTextComponent : IDisposable
    {
        event EventHandler Disposed;
        event EventHandler GotFocus;
        bool Enabled { get; }
        bool HideSelection { get; set; }
        bool ReadOnly { get; }
        void ScrollToCaret();
        string SelectedText { get; set; }
        int SelectionLength { get; set; }
        int SelectionStart { get; set; }
        string Text { get; set; }
    }
}
