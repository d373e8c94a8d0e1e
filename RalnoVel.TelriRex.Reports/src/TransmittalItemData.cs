/*
 * Copies one outgoing transmittal item into report-ready values. It also classes the item as a
 * drawing or an attachment by whether it has a number.
 */
using System;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Reports
{
    internal class TransmittalItemData
    {
        public Guid Id { get; private set; }
        public Guid TransmittalId { get; private set; }
        public string FileName { get; private set; }
        public string Number { get; private set; }
        public string RevisionCode { get; private set; }
        public string ClientNumber { get; private set; }
        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        /// <summary>
        /// An exactly empty Number marks an attachment. Any other value, null included, is labelled
        /// a drawing.
        /// </summary>
        public string Type { get { return Number != string.Empty ? StringsScb.Drawing : StringsBiz.Attachment; } }

        public TransmittalItemData(OutTransmittalItem transmittalItem)
        {
            Id = transmittalItem.Id;
            TransmittalId = transmittalItem.OutTransmittalId;
            FileName = transmittalItem.FileName;
            Number = transmittalItem.Number;
            RevisionCode = transmittalItem.RevisionCode;
            // ClientNumber is filled from the item's alternative number.
            ClientNumber = transmittalItem.AlternativeNumber;
            Title1 = transmittalItem.Title1;
            Title2 = transmittalItem.Title2;
        }
    }
}
