using System;

namespace Dravidor.Business
{
    /// <summary>
    /// For testing concurrency of DTO.
    /// </summary>
    [Serializable] // For JS.
    public abstract class ConcurrencyStampDto : ISetConcurrencyStamp, IHasConcurrencyStamp
    {
        /// <summary>
        /// ConcurrencyStamp - base-class version.
        /// </summary>
        public byte[] ConcurrencyStamp
        {
            // Null until the stamp is set, e.g. for a record that has not been saved yet.
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ConcurrencyStampDto() : base()
        { }
    }
}
