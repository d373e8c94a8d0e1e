/*
 * Describes one outgoing transmittal for reports and can be built two ways. Built from an
 * OutTransmittal, it copies that transmittal's values. Built from raw ids and numbers, it formats
 * its own number and zip name and leaves NofM empty until SetNofM is called.
 */
using System;
using System.IO;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    internal class TransmittalData
    {
        /// <summary>
        /// Set only by the numeric constructor. It stays 0 when built from an OutTransmittal, so
        /// SetNofM on such an instance passes 0.
        /// </summary>
        private int m_number;

        public Guid Id { get; private set; }
        public Guid IssueId { get; private set; }
        public string Number { get; private set; }
        public string ZipFileName { get; private set; }

        public string NofM { get; private set; }

        /// <summary>
        /// Overwrites NofM, so call it once the issue's total transmittal count is known.
        /// </summary>
        public void SetNofM(int totalTransmittals)
        {
            NofM = OutTransmittals.GetNofM(m_number, totalTransmittals);
        }

        public TransmittalData(OutTransmittal transmittal)
        {
            Id = transmittal.Id;
            IssueId = transmittal.OutIssueId;
            Number = transmittal.Number;
            // Keeps only the file name and drops any directory part of the stored zip path.
            ZipFileName = System.IO.Path.GetFileName(transmittal.ZipFileName);
            NofM = transmittal.NofM;
        }

        public TransmittalData(Guid id, Guid issueId, string issueNumber, int transmittalNumber)
        {
            m_number = transmittalNumber;
            Id = id;
            IssueId = issueId;
            // Uses the same formatter as IssueNumberData, so both give the same text for equal
            // inputs.
            Number = OutTransmittal.FormatNumber(issueNumber, transmittalNumber);
            // The zip name is derived from the formatted number, so the two always agree.
            ZipFileName = Number + ".zip";
            // Empty until SetNofM supplies the total.
            NofM = string.Empty;
        }
    }
}
