using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, DateCreated, ConcurrencyStamp.
    /// </summary>
    [Serializable] // For JS.
    public class IdDateCreatedConcurrencyStampDto : IdConcurrencyStampDto, ISetDateCreated
    {
        /// <summary>
        /// Date created (UTC).
        /// </summary>
        public DateTime? DateCreated { get; set; }
    }
}
