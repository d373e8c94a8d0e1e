using System;
using System.ComponentModel;

namespace Dravidor.Business
{
    /// <summary>
    /// Raises PropertyChanged for binding; subclasses call OnPropertyChanged from their setters.
    /// </summary>
    [Serializable]
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
