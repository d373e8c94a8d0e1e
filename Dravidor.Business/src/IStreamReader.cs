/*
 * Contract pairing a BinaryReader setter with a Read of an IStreamable.
 */
using System.IO;

namespace Dravidor.Business
{
    public interface IStreamReader
    {
        void SetMemoryStream(BinaryReader binaryReader);
        void Read(IStreamable streamable);
    }
}
