/*
 * Holds one recipient's receipts, with at most one per transmittal when they are added through
 * Add, and is created empty or loaded from data rows.
 */
using System;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class OutTransmittalReceipts : CoreBusinessListBase<OutTransmittalReceipts, OutTransmittalReceipt>
	{
		internal IRecipient Recipient
		{
			// Receipts reach their issue through this parent, and at save time they take the
			// recipient id from it.
			get { return (IRecipient)Parent; }
		}

		public OutTransmittalReceipt GetOutTransmittalReceipt(Guid outTransmittalId)
		{
			foreach (OutTransmittalReceipt outIssueRecipient in this)
				if (outIssueRecipient.OutTransmittalId == outTransmittalId)
					return outIssueRecipient;

			return null;
		}

		public OutTransmittalReceipt Add(OutTransmittal outTransmittal, DateTime date)
		{
			// An existing receipt for this transmittal is returned unchanged, and the new date is
			// ignored.
			OutTransmittalReceipt outIssueRecipient = GetOutTransmittalReceipt(outTransmittal.Id);
			if (outIssueRecipient != null)
				return outIssueRecipient;

			outIssueRecipient = OutTransmittalReceipt.NewOutTransmittalReceipt(outTransmittal, date);
			Add(outIssueRecipient);
			return outIssueRecipient;
		}

		internal static OutTransmittalReceipts NewOutTransmittalReceipts()
		{
			return new OutTransmittalReceipts();
		}

		internal static OutTransmittalReceipts GetOutTransmittalReceipts(DalEf.OutTransmittalReceipt[] data)
		{
			// A typed array would convert to object[] and be spread over the params argument, so
			// it is wrapped to reach Child_Fetch as one value.
			return DataPortal.FetchChild<OutTransmittalReceipts>(new object[] { data });
		}

		private void Child_Fetch(DalEf.OutTransmittalReceipt[] data)
		{
			if (data == null)
				return;

			// List change events are off during the bulk load so bound views get no per-row
			// notices; a null array leaves the list empty.
			RaiseListChangedEvents = false;
			foreach (DalEf.OutTransmittalReceipt dalData in data)
				Add(OutTransmittalReceipt.GetOutTransmittalReceipt(dalData));
			RaiseListChangedEvents = true;
		}
	}
}
