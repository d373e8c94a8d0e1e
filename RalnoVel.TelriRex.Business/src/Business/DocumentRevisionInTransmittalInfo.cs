/*
 * Holds one received transmittal in which a document revision appears, as a read-only record.
 * Child_Fetch fills it from a DocumentRevisionInTransmittalInfoDto built by the list query. It
 * stores the received date in local time and exposes that date to ITransmittalData consumers as
 * Date.
 */
using System;
using Csla;
using Csla.Data;
using Dravidor.Business;
using CsDal = RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentRevisionInTransmittalInfo (read only object).
    /// </summary>
    [Serializable]
    public class DocumentRevisionInTransmittalInfo : CoreReadOnlyBase<DocumentRevisionInTransmittalInfo>, ITransmittalData
    {
        #region Properties

        public Guid DocumentId { get; private set; }
        public Guid DocumentRevisionId { get; private set; }
        public Guid InIssueId { get; private set; }
        public Guid InTransmittalId { get; private set; }
        public string Number { get; private set; }
        public DateTime DateReceived { get; private set; }
        /// <summary>
        /// Explicit interface member, so code that holds the object as ITransmittalData sees the
        /// same local received date under the name Date.
        /// </summary>
        DateTime ITransmittalData.Date { get { return DateReceived; } }

        /// <summary>
        /// Data-mapping method called by server DataPortal to fetch the data.
        /// </summary>
        /// <param name="dto">The source object.</param>
        private void Child_Fetch(DocumentRevisionInTransmittalInfoDto dto)
        {
            // Set properties
            DocumentId = dto.DocumentId;
            DocumentRevisionId = dto.DocumentRevisionId;
            InIssueId = dto.InIssueId;
            InTransmittalId = dto.InTransmittalId;
            Number = dto.Number;
            // The dto carries the stored UTC value; converting here means every consumer of
            // DateReceived and ITransmittalData.Date works in local time.
            DateReceived = dto.DateReceivedUtc.ToLocalTime();
        }

        protected override string FriendlyNameSingular { get { return StringsCtb.InTransmittal; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.InTransmittals; } }

        #endregion
    }

    /// <summary>
    /// Dto type class for <see cref="DocumentRevisionInTransmittalInfo"/>.
    /// </summary>
    [Serializable]
    public class DocumentRevisionInTransmittalInfoDto
    {
        /// <summary>
        /// Built inside the LINQ projection of DocumentRevisionInTransmittalList's fetch and passed
        /// unchanged to Child_Fetch; DateReceivedUtc is still UTC at this stage.
        /// </summary>
        public Guid DocumentId { get; set; }
        public Guid DocumentRevisionId { get; set; }
        public Guid InIssueId { get; set; }
        public Guid InTransmittalId { get; set; }
        public string Number { get; set; }
        public DateTime DateReceivedUtc { get; set; }
    }
}
