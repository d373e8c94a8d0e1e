/*
 * Carries one loaded record for a transmittal revision, with the key ids, number, titles, code,
 * file name and path data, into InTransmittalDocumentRevision.Child_Fetch. Each value is set once
 * by the constructor and is read-only afterwards, and the Serializable attribute lets it travel
 * with data portal calls.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    internal class InTransmittalDocumentRevisionData
    {
        public Guid InTransmittalId { get; private set; }
        public Guid DocumentId { get; private set; }
        public Guid DocumentRevisionId { get; private set; }
        public string Number { get; private set; }
        public string AlternativeNumber { get; private set; }
        public string Code { get; private set; }
        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        public string Title3 { get; private set; }
        public string Title4 { get; private set; }
        public string FileName { get; private set; }
        public PathDataProject PathData { get; private set; }

        /// <summary>
        /// Values are stored exactly as given, with no null handling; the consumer's Child_Fetch
        /// passes the optional strings through ToStringEmpty when reading them.
        /// </summary>
        public InTransmittalDocumentRevisionData(Guid inTransmittalId, Guid documentId, Guid documentRevisionId, string number, 
            string alternativeNumber, string code, string title1, string title2, string title3, string title4, 
            string fileName, PathDataProject pathData)
        {
            InTransmittalId = inTransmittalId;
            DocumentId = documentId;
            DocumentRevisionId = documentRevisionId;
            Number = number;
            AlternativeNumber = alternativeNumber;
            Code = code;
            Title1 = title1;
            Title2 = title2;
            Title3 = title3;
            Title4 = title4;
            FileName = fileName;
            PathData = pathData;
        }
    }
}
