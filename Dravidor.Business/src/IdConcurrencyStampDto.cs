using System;

namespace Dravidor.Business
{
    /// <summary>
    /// For testing concurrency of DTO.
    /// </summary>
    [Serializable] // For JS.
    public abstract class IdConcurrencyStampDto : IdDto, ISetConcurrencyStamp
    {
        /// <summary>
        /// ConcurrencyStamp - base-class version.
        /// </summary>
        public byte[] ConcurrencyStamp
        {
            // Null until the stamp is set; it is kept separate from the Id supplied by IdDto.
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected IdConcurrencyStampDto() : base()
        { }
    }
}
