using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Code, IsArchived, Notes.
    /// </summary>
    [Serializable] // For JS.
    public class IdCodeIsArchivedNotesDto : IdCodeDto, IHasIdCodeIsArchivedNotes
    {
        /// <summary>
        /// IsArchived.
        /// </summary>
        public bool? IsArchived { get; set; }

        bool IHasIsArchived.IsArchived
        {
            get
            {
                // Null reads as false through the interface, the same rule as in
                // IdCategoryCodeIsArchivedNotesDto.
                return this.IsArchived.ToValue();
            }
        }

        /// <summary>
        /// Notes.
        /// </summary>
        public string Notes { get; set; }
    }
}
