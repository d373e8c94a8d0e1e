/*
 * Carries the settings for filing emails as one value: the target email box, folder and category,
 * tags, notes and what happens to the original. The constructor sets every property, and the
 * setters are private, so callers can only read them afterwards.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Where and how emails are filed: the email box, the folder and category in it, tags and
    /// notes, and what happens to the original.
    /// </summary>
    public class EmailFilerOptions
    {
        public IEmailBox EmailBox { get; private set; }
        /// <summary>
        /// Worked out from EmailBox on each read: Guid.Empty when there is no box, otherwise the
        /// box's Id.
        /// </summary>
        public Guid EmailBoxId { get { return EmailBox == null ? Guid.Empty : EmailBox.Id; } }
        public string Category { get; private set; }
        public string FolderPath { get; private set; }
        public bool CreateCategorySubfolders { get; private set; }
        public string Tags { get; private set; }
        public string Notes { get; private set; }
        public bool DeleteAfterFiling { get; private set; }
        public EmailFilerMode Mode { get; private set; }
        public EmailImportMode ImportMode { get; private set; }

        /// <summary>
        /// Each argument is stored as given, with no checks or trimming, so null strings and a null
        /// box pass through unchanged.
        /// </summary>
        public EmailFilerOptions(IEmailBox emailBox, string category, string folderPath, bool createCategorySubfolders,
            string tags, string notes, bool deleteAfterFiling, EmailFilerMode mode, EmailImportMode importMode)
        {
            EmailBox = emailBox;
            Category = category;
            FolderPath = folderPath;
            CreateCategorySubfolders = createCategorySubfolders;
            Tags = tags;
            Notes = notes;
            DeleteAfterFiling = deleteAfterFiling;
            Mode = mode;
            ImportMode = importMode;
        }
    }
}
