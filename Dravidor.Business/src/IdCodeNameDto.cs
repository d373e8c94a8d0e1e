using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Code, Name.
    /// </summary>
    [Serializable] // For JS.
    public class IdCodeNameDto : IdCodeDto, IHasName, ISetName
    {
        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }



        /// <summary>
        /// SetNone.
        /// </summary>
        protected override void SetNone()
        {
            // The base call sets Code to the "none" text first; this override then clears Name.
            base.SetNone();

            this.Name = string.Empty;
        }
    }
}
