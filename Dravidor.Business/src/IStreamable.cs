/*
 * Objects that write their fields to an IStreamWriter and reload them through a read controller,
 * which BeginReadValues returns and LoadField, GetChild and EndReadValues receive.
 */
namespace Dravidor.Business {
    public interface IStreamable {
        void WriteFields(IStreamWriter writer);

        object BeginReadValues();
        void LoadField(object readController, int fieldId, object value);
        IStreamable GetChild(object readController, int childId);
        void EndReadValues(object readController);

        void MarkDirty();
    }
}
