/*
 * Models a batch of file moves. Each DocumentFileToMove holds a source path, a destination folder
 * and a destination file path, all fixed at construction, plus a completion flag that notifies
 * listeners whenever it is set. DocumentFilesToMove is an ordered list of these entries. Callers
 * fill it through Add, look entries up by source path, and deep-copy it with Clone so that a
 * copy's progress can change independently of the original.
 */
using System;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Tracks one planned move into the superseded folder. IsCompleted raises change notification
    /// so views can show progress.
    /// </summary>
    public class DocumentFileToMove : NotifyPropertyChangedBase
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
                // The notification fires on every set, even when the new value equals the old one.
                m_isCompleted = value;
                OnPropertyChanged("IsCompleted");
            }
        }
        public string SourceFilePath { get; private set; }
        public string DestinationFolder { get; private set; }
        public string DestinationFilePath { get; private set; }

        public DocumentFileToMove Clone()
        {
            DocumentFileToMove fileToMoveClone = new DocumentFileToMove(SourceFilePath, DestinationFolder, DestinationFilePath);
            // Assigning through the property raises a change notification on the new clone before
            // it is returned.
            fileToMoveClone.IsCompleted = m_isCompleted;
            return fileToMoveClone;
        }

        public DocumentFileToMove(string sourceFilePath, string destinationFolder, string destinationFilePath)
        {
            SourceFilePath = sourceFilePath;
            DestinationFolder = destinationFolder;
            DestinationFilePath = destinationFilePath;
        }
    }

    public class DocumentFilesToMove : List<DocumentFileToMove>, ICloneable
    {
        public DocumentFileToMove Add(string sourceFilePath, string destinationFolder, string destinationFilePath)
        {
            DocumentFileToMove fileToMove = new DocumentFileToMove(sourceFilePath, destinationFolder, destinationFilePath);
            // No duplicate check is made, so the same source path can be added twice; Get then
            // returns only the earlier entry.
            Add(fileToMove);
            return fileToMove;
        }

        /// <summary>
        /// Returns the first entry moving this file, or null.
        /// </summary>
        public DocumentFileToMove Get(string sourceFilePath)
        {
            // This is a linear scan using ordinal, case-sensitive string equality, so paths that
            // differ only in letter case or separators do not match.
            foreach (DocumentFileToMove fileToMove in this)
                if (fileToMove.SourceFilePath == sourceFilePath)
                    return fileToMove;
            return null;
        }

        public bool Contains(string sourceFilePath)
        {
            return Get(sourceFilePath) != null;
        }

        public object Clone()
        {
            DocumentFilesToMove filesToMoveClone = new DocumentFilesToMove();
            // Each entry is cloned rather than shared, so marking a copy's entry completed leaves
            // the original list untouched.
            foreach (DocumentFileToMove fileToMove in this)
                filesToMoveClone.Add(fileToMove.Clone());
            return filesToMoveClone;
        }
    }
}
