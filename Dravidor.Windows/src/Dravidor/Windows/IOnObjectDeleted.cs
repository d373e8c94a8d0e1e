using System;

namespace Dravidor.Windows
{
    /// <summary>
    /// Told when a business object was deleted anywhere in the program (ObjectEventHelper).
    /// </summary>
    public interface IOnObjectDeleted
    {
        void OnObjectDeleted(object sender, Type type, Guid id, object obj);
    }
}
