using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Name, Code, ConcurrencyStamp.
    /// </summary>
    [Serializable] // For JS.
    public class IdCodeNameConcurrencyStampDto : IdCodeNameDto, ISetConcurrencyStamp
    {
        /// <summary>
        /// ConcurrencyStamp.
        /// </summary>
        public byte[] ConcurrencyStamp { get; set; }
    }
}
