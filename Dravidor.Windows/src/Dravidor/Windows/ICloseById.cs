using System;

namespace Dravidor.Windows
{
    /// <summary>
    /// Closes the open windows that show the object with the id.
    /// </summary>
    public interface ICloseById
    {
        void Close(Guid id);
    }
}
