/*
 * Forwards binding sources from a user control to its parent form's subscribe or unsubscribe
 * method when that form implements IOnCurrentItemChanged, and returns whether the call was made.
 */
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public static class IOnCurrentItemChangedHelper
    {
        public static bool ParentFormSubscribeOnCurrentItemChanged(this UserControl ctl, params BindingSource[] bindingSources)
        {
            IOnCurrentItemChanged ictl = ctl.ParentForm as IOnCurrentItemChanged;
            // False when there is no parent form or it lacks the interface; nothing is forwarded.
            if (ictl == null)
                return false;
            else
            {
                ictl.SubscribeOnCurrentItemChanged(bindingSources);
                return true;
            }
        }

        public static bool ParentFormUnsubscribeOnCurrentItemChanged(this UserControl ctl, params BindingSource[] bindingSources)
        {
            IOnCurrentItemChanged ictl = ctl.ParentForm as IOnCurrentItemChanged;
            if (ictl == null)
                return false;
            else
            {
                ictl.UnsubscribeOnCurrentItemChanged(bindingSources);
                return true;
            }
        }
    }
}
