/*
 * Editable CSLA object with id, tags and notes, plus a hook that takes the saved instance.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public interface ITagsNotes : Csla.Core.IEditableBusinessObject, IHasId, IHasTags, IHasNotes
    {
        void OnObjectSaved(ITagsNotes tagsNotes);
    }
}
