namespace System.Windows.Forms
{
    /// <summary>
    /// A form that follows the current item of its controls' binding sources.
    /// </summary>
    public interface IOnCurrentItemChanged
    {
        void SubscribeOnCurrentItemChanged(params BindingSource[] bindingSources);
        void UnsubscribeOnCurrentItemChanged(params BindingSource[] bindingSources);
    }
}
