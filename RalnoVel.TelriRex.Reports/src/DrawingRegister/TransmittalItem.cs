/*
 * Builds transmittal entries for the drawing register and groups them by revision. Each
 * TransmittalItem formats its number from the project's issue number and a transmittal counter and
 * converts the UTC date to local time. TransmittalItems renders a list through a chosen display
 * style, and TransmittalItemDictionary buckets a sequence of items by revision id.
 */
using System;
using System.Collections.Generic;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
    #region TransmittalItem

    [Serializable]
    public class TransmittalItem : ITransmittalData
    {
        public System.Guid RevisionId { get; private set; }
        public string TransmittalNumber { get; private set; }
        public DateTime Date { get; private set; }

        public TransmittalItem(System.Guid revisionId, int issueSequenceNumber, string issueAlternativeNumber,
            int transmittalNumber, DateTime dateUtc, IProjectConfig project)
        {
            string issueNumber = OutIssue.GetNumberOrAlternativeNumber(((IProjectInfo)project).Number,
                issueSequenceNumber, issueAlternativeNumber);

            RevisionId = revisionId;
            TransmittalNumber = OutTransmittal.FormatNumber(issueNumber, transmittalNumber);
            // The input is taken as UTC; the stored Date is local time.
            Date = dateUtc.ToLocalTime();
        }

        string ITransmittalData.Number
        {
            get { return TransmittalNumber; }
        }
    }

    #endregion

    #region TransmittalItems

    [Serializable]
    public class TransmittalItems : List<TransmittalItem>
    {
        public string ToString(XlsxTransmittalDisplayStyle style)
        {
            ITransmittalData[] items = ToArray();
            return XlsxTransmittalDisplayStyleExtensions.ToString(style, items);
        }
    }

    #endregion

    #region TransmittalItemDictionary

    [Serializable]
    public class TransmittalItemDictionary : Dictionary<System.Guid, TransmittalItems>
    {
        /// <summary>
        /// Starts a new bucket whenever the revision id differs from the previous item's, so the
        /// input must be ordered by revision; a revision that reappears after another would be
        /// added again, and Add throws on the duplicate key.
        /// </summary>
        public TransmittalItemDictionary(IEnumerable<TransmittalItem> values)
        {
            System.Guid revisionId = System.Guid.Empty;
            TransmittalItems items = null;

            foreach (TransmittalItem item in values)
            {
                if (item.RevisionId != revisionId)
                {
                    revisionId = item.RevisionId;
                    items = new TransmittalItems();
                    Add(revisionId, items);
                }

                items.Add(item);
            }
        }
    }

    #endregion
}
