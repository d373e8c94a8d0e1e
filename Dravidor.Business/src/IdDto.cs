using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id.
    /// </summary>
    [Serializable] // For JS.
    public class IdDto : ISetId
    {
        /// <summary>
        /// Id.
        /// </summary>
        public Guid Id { get; set; }
    }
}
