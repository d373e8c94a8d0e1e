/*
 * Tracks per-document progress over a set of documents to be cloned. DocumentsToClone is built
 * from the selected entries of a DocumentList. Each DocumentToClone snapshots the document's id
 * and number, then collects output lines, a completion flag and an error flag; the list's
 * HasErrors summarises the error flags. Output and IsCompleted raise property-change notifications
 * so a bound view can follow progress.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Dravidor.Geometry;
using Dravidor.Business;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Office;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentToClone : NotifyPropertyChangedBase
    {
        private bool m_isCompleted = false;
        public bool IsCompleted
        {
            get{ return m_isCompleted; }
            // Notifies on every assignment, even when the value does not change.
            set { m_isCompleted = value; OnPropertyChanged("IsCompleted"); }
        }

        public DocumentInfo DocumentInfo { get; private set; }

        public Guid DocumentId { get; private set; }

        public SortValueItem Number { get; private set; }

        public string Output { get; private set; }

        public bool HasError { get; internal set; }

        /// <summary>
        /// Lines are joined with Environment.NewLine. The first value goes in without a separator
        /// because Output starts empty, so adding a then b gives a, newline, b.
        /// </summary>
        internal void AddToOutput(string value)
        {
            if (Output != string.Empty)
                Output += Environment.NewLine;
            Output += value;
            OnPropertyChanged("Output");
        }
        public DocumentToClone(DocumentInfo documentInfo)
        {
            DocumentInfo = documentInfo;
            DocumentId = documentInfo.Id;
            Number = documentInfo.Number;
            Output = string.Empty;
        }
    }
    public class DocumentsToClone : List<DocumentToClone>
    {
        public DocumentToClone Add(DocumentInfo documentInfo)
        {
            var item = new DocumentToClone(documentInfo);
            Add(item);
            return item;
        }

        /// <summary>
        /// Linear search; returns the first item with this id, or null.
        /// </summary>
        public DocumentToClone Get(Guid id)
        {
            foreach (DocumentToClone dtc in this)
            {
                if (dtc.DocumentId == id)
                    return dtc;
            }
            return null;
        }

        public bool HasErrors 
        { 
            get 
            {
                foreach (DocumentToClone dtc in this)
                {
                    if (dtc.HasError)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Only entries with Selected set are taken, in list order.
        /// </summary>
        public DocumentsToClone(DocumentList list)
        {
            foreach (DocumentInfo documentInfo in list)
            {
                if (documentInfo.Selected)
                    Add(documentInfo);
            }
        }
    }
}
