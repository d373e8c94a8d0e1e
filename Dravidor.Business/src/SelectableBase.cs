using System;

namespace Dravidor.Business
{
    /// <summary>
    /// An item that can be ticked in a list (the Selected column of a selectable grid).
    /// </summary>
    [Serializable]
    public class SelectableBase : NotifyPropertyChangedBase, ISelectable
    {
        private bool m_selected;

        public bool Selected
        {
            get { return m_selected; }
            set { if (m_selected != value) { m_selected = value; OnPropertyChanged(SelectableValue.SELECTED); } }
        }
    }
}
