/*
 * Records one recipient's confirmation that a transmittal was received, keeping the transmittal
 * id, the recipient id and a receipt date held in UTC. The OutTransmittalReceipts list creates or
 * fetches each receipt through the data portal and saves it as a child. Insert and update receive
 * the owning recipient, and every write is appended to the shared context's batch. The parent
 * chain from list to recipient to OutIssue resolves the transmittal number and carries date-change
 * notices.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class OutTransmittalReceipt : CtBusinessBase<OutTransmittalReceipt>
	{
		public static readonly PropertyInfo<Guid> OutTransmittalIdProperty = RP<Guid>(p => p.OutTransmittalId, StringsCtb.OutTransmittal);
		public static readonly PropertyInfo<Guid> OutIssueRecipientIdProperty = RP<Guid>(p => p.OutIssueRecipientId, StringsCtb.OutIssueRecipient);
		public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
		public static readonly PropertyInfo<DateTime> TransmittalNumberProperty = RP<DateTime>(p => p.TransmittalNumber, StringsCtb.Transmittal);

		private Guid m_outTransmittalId;
		private Guid m_outIssueRecipientId;
		private DateTime m_date;

		/// <summary>
		/// Caches the transmittal lookup and is left out of undo snapshots, so an undo neither
		/// restores nor clears it.
		/// </summary>
		[NotUndoable]
		private OutTransmittal m_outTransmittal;

		[System.ComponentModel.DataObjectField(true, true)]
		public Guid OutTransmittalId
		{
			get { return GetProperty(OutTransmittalIdProperty, m_outTransmittalId); }
		}

		public Guid OutIssueRecipientId
		{
			get { return GetProperty(OutIssueRecipientIdProperty, m_outIssueRecipientId); }
		}

		[RangeDate]
		public DateTime Date
		{
			// The field holds UTC and callers see local time, so a value that is read and set
			// again keeps the same instant.
			get { return m_date.ToLocalTime(); }
			private set
			{
				SetProperty(DateProperty, ref m_date, value.ToUniversalTime());

				// After the store, the owning issue is told about the change; a receipt not yet in
				// a list finds no issue and tells nothing.
				OutIssue outIssue = OutIssue;
				if (outIssue != null)
					outIssue.OnReceiptsConfirmedPropertyChanged();
			}
		}

		private OutIssue OutIssue
		{
			get
			{
				OutTransmittalReceipts outTransmittalReceipts = Parent as OutTransmittalReceipts;
				return outTransmittalReceipts != null ? outTransmittalReceipts.Recipient.OutIssue : null;
			}
		}

		public string TransmittalNumber
		{
			get
			{
				// The lookup is resolved once and then cached; while no issue is reachable or the
				// id is not found, it is retried on the next read and an empty string is returned.
				if (m_outTransmittal == null)
				{
					OutIssue outIssue = OutIssue;
					if (outIssue != null)
						m_outTransmittal = outIssue.Transmittals.GetTransmittal(m_outTransmittalId);
				}

				return m_outTransmittal != null ? m_outTransmittal.Number : string.Empty;
			}
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			BusinessRules.AddRule(new ValidateDateRule { PrimaryProperty = DateProperty });
		}

		internal static OutTransmittalReceipt NewOutTransmittalReceipt(OutTransmittal transmittal, DateTime date)
		{
			return DataPortal.CreateChild<OutTransmittalReceipt>(transmittal, date);
		}

		internal static OutTransmittalReceipt GetOutTransmittalReceipt(DalEf.OutTransmittalReceipt data)
		{
			return DataPortal.FetchChild<OutTransmittalReceipt>(data);
		}

		private void Child_Create(OutTransmittal outTransmittal, DateTime date)
		{
			m_outTransmittalId = outTransmittal.Id;
			// Goes through the setter, so the date is converted to UTC and rules run; Child_Fetch
			// instead copies the stored value as already UTC.
			Date = date;
		}

		private void Child_Fetch(DalEf.OutTransmittalReceipt data)
		{
			m_outTransmittalId = data.OutTransmittalId;
			m_outIssueRecipientId = data.OutIssueRecipientId;
			m_date = data.Date;
		}

		private void Child_Insert(IRecipient recipient)
		{
			// The recipient id is only known at save time, when the parent recipient passes itself
			// in.
			m_outIssueRecipientId = recipient.Id;

			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new DalEf.OutTransmittalReceipt();
				SetData(data);
				db.DbContext.BatchProcessor.AppendInsertCommand(data);
			}
		}

		/// <summary>
		/// Writes a changed receipt date; the row keeps its transmittal and recipient.
		/// </summary>
		private void Child_Update(IRecipient issueRecipient)
		{
			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new DalEf.OutTransmittalReceipt();
				SetData(data);
				db.DbContext.BatchProcessor.AppendUpdateCommand(data);
			}
		}

		private void SetData(DalEf.OutTransmittalReceipt data)
		{
			data.OutTransmittalId = m_outTransmittalId;
			data.OutIssueRecipientId = m_outIssueRecipientId;
			data.Date = m_date;
		}

		private void Child_DeleteSelf()
		{
			// Deletes by the transmittal id and recipient id pair.
			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				db.DbContext.BatchProcessor.AppendStoredProcedureCommand("dbo.OutTransmittalReceiptDelete", m_outTransmittalId, m_outIssueRecipientId);
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsCtb.Receipt; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsCtb.Receipts; }
		}

		#region Business Rules

		private class ValidateDateRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				OutTransmittalReceipt outTransmittalReceipt = (OutTransmittalReceipt)context.Target;
				// Reads the raw UTC field, not the local getter, and errors when its date part is
				// later than the start of tomorrow, local time, converted to UTC.
				DateTime date = outTransmittalReceipt.m_date;
				if (date.Date > DateTime.Today.AddDays(1).ToUniversalTime())
					context.AddErrorResult(string.Format(StringsCtb.DateCannotBeInFuture, DateProperty.FriendlyName));
			}
		}

		#endregion
	}
}
