using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Code.
    /// </summary>
    [Serializable] // For JS.
    public class IdCodeDto : IdDto, IHasIdCode, ISetCode
    {
        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }



        /// <summary>
        /// SetNone.
        /// </summary>
        protected virtual void SetNone()
        {
            // Marks the record as "none" using the shared text, so the same text appears wherever
            // "none" is shown.
            this.Code = StringsBiz.NoneBrackets;
        }



        /// <summary>
        /// ToString for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // May return null when Code was never set.
            return this.Code;
        }
    }
}
