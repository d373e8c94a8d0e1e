/*
 * Describes one planned file copy and holds a list of them. Each item keeps its revision ID, sort
 * number, revision code, source path, destination folder and destination path, all fixed at
 * construction. Only IsCompleted changes, and setting it raises PropertyChanged so a bound view
 * can show progress. The list adds creation from values, lookup by revision and a deep copy.
 */
using System;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentFileToCopy : NotifyPropertyChangedBase
    {
        private bool m_isCompleted = false;
        public bool IsCompleted
        {
            get
            {
                return m_isCompleted;
            }
            set
            {
                // PropertyChanged is raised on every assignment, even when the value does not
                // change.
                m_isCompleted = value;
                OnPropertyChanged("IsCompleted");
            }
        }
        public Guid RevisionId { get; private set; }
        public SortValueItem Number { get; private set; }
        public string RevisionCode { get; private set; }
        public string SourceFilePath { get; private set; }
        public string DestinationFolder { get; private set; }
        public string DestinationFilePath { get; private set; }

        /// <summary>
        /// Copies every value, including the completion flag, into a new item.
        /// </summary>
        public DocumentFileToCopy Clone()
        {
            DocumentFileToCopy fileToCopyClone = new DocumentFileToCopy(RevisionId, Number, RevisionCode, SourceFilePath, DestinationFolder, DestinationFilePath);
            fileToCopyClone.IsCompleted = m_isCompleted;
            return fileToCopyClone;
        }

        public DocumentFileToCopy(Guid revisionId, SortValueItem number, string revisionCode, string sourceFilePath, string destinationFolder, string destinationFilePath)
        {
            RevisionId = revisionId;
            Number = number;
            RevisionCode = revisionCode;
            SourceFilePath = sourceFilePath;
            DestinationFolder = destinationFolder;
            DestinationFilePath = destinationFilePath;
        }
    }

    public class DocumentFilesToCopy : List<DocumentFileToCopy>
    {
        public DocumentFileToCopy Add(Guid revisionId, SortValueItem number, string revisionCode, string sourceFilePath, string destinationFolder, string destinationFilePath)
        {
            DocumentFileToCopy fileToCopy = new DocumentFileToCopy(revisionId, number, revisionCode, sourceFilePath, destinationFolder, destinationFilePath);
            Add(fileToCopy);
            return fileToCopy;
        }

        /// <summary>
        /// Linear search that returns the first item for the revision, or null when none matches.
        /// </summary>
        public DocumentFileToCopy Get(Guid revisionId)
        {
            foreach (DocumentFileToCopy fileToCopy in this)
                if (fileToCopy.RevisionId == revisionId)
                    return fileToCopy;
            return null;
        }

        /// <summary>
        /// Clones each item, so setting IsCompleted in the copy leaves the original unchanged.
        /// </summary>
        public DocumentFilesToCopy Clone()
        {
            DocumentFilesToCopy filesToCopyClone = new DocumentFilesToCopy();
            foreach (DocumentFileToCopy fileToCopy in this)
                filesToCopyClone.Add(fileToCopy.Clone());
            return filesToCopyClone;
        }
    }
}
