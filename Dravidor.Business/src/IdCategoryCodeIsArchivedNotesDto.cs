using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Category, Code, IsArchived, Notes.
    /// </summary>
    [Serializable] // For JS.
    public class IdCategoryCodeIsArchivedNotesDto : IdCategoryCodeDto, IHasIdCategoryCodeIsArchivedNotes
    {
        /// <summary>
        /// IsArchived.
        /// </summary>
        public bool? IsArchived { get; set; }

        bool IHasIsArchived.IsArchived
        {
            get
            {
                // Through the interface, null is read as false (not archived); the public property
                // keeps null distinct.
                return this.IsArchived.ToValue();
            }
        }

        /// <summary>
        /// Notes.
        /// </summary>
        public string Notes { get; set; }
    }
}
