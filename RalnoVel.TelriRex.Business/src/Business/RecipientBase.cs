/*
 * Serves as the base for an outgoing issue's recipients: it owns the id, the issue id and lazily
 * created receipts, and leaves delivery and contact details to subclasses. Creation assigns a
 * fresh id. Fetching sets the ids and receipts from the row, then hands the row to the subclass's
 * Fetch. Saving appends the recipient row on insert, calls the subclass's Insert or Update, and
 * then saves the receipts with this object as their recipient.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public abstract class RecipientBase<T> : SelectableBusinessBase<T>, IRecipient where T : RecipientBase<T>
	{
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>((T p) => p.Id, StringsBiz.Id);
		public static readonly PropertyInfo<Guid> OutIssueIdProperty = RP<Guid>((T p) => p.OutIssueId, StringsCtb.OutIssue);
		public static readonly PropertyInfo<OutTransmittalReceipts> ReceiptsProperty = RegisterProperty<OutTransmittalReceipts>((T p) => p.Receipts, StringsCtb.Receipts, RelationshipTypes.LazyLoad);
		public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>((T p) => p.CompanyName, StringsBiz.Company);

		private Guid m_id;
		private Guid m_outIssueId;
		
		[System.ComponentModel.DataObjectField(true, true)]
		public Guid Id
		{
			get { return GetProperty(IdProperty, m_id); }
		}

		public Guid OutIssueId
		{
			get { return GetProperty(OutIssueIdProperty, m_outIssueId); }
		}

		public OutIssue OutIssue
		{
			get { return ((IRecipients)Parent).OutIssue; }
		}

		public virtual bool CanHaveReceipts
		{
			get { return true; }
		}

		public OutTransmittalReceipts Receipts
		{
			get
			{
				// A recipient whose receipts were never loaded gets an empty list on first read,
				// so this getter does not return null.
				if (!FieldManager.FieldExists(ReceiptsProperty))
					LoadProperty(ReceiptsProperty, OutTransmittalReceipts.NewOutTransmittalReceipts());

				return GetProperty(ReceiptsProperty);
			}
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		protected override void Child_Create()
		{
			m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

		protected void Child_Fetch(DalEf.OutIssueRecipient data)
		{
			// Copies the navigation collection to a fixed array for the receipts list.
			DalEf.OutTransmittalReceipt[] outTransmittalReceipts = data.OutTransmittalReceipts.ToArray();

			Child_Fetch(data.Id, data.OutIssueId, outTransmittalReceipts);
			// Runs after the ids and receipts are set, so subclasses can rely on them.
			Fetch(data);
		}

		protected void Child_Fetch(Guid id, Guid outIssueId, DalEf.OutTransmittalReceipt[] outTransmittalReceipts)
		{
			m_id = id;
			m_outIssueId = outIssueId;
			LoadProperty(ReceiptsProperty, OutTransmittalReceipts.GetOutTransmittalReceipts(outTransmittalReceipts));
		}

		protected virtual void Fetch(DalEf.OutIssueRecipient data)
		{
		}

		private void Child_Insert(OutIssue issue)
		{
			// The issue id comes from the issue being saved, not from fetched data.
			m_outIssueId = issue.Id;

			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new DalEf.OutIssueRecipient();
				data.Id = m_id;
				data.OutIssueId = m_outIssueId;
				// Appended before Insert and the receipts, so in the batch this row comes before
				// the rows that carry its id.
				db.DbContext.BatchProcessor.AppendInsertCommand(data);
				Insert();
				UpdateReceipts();
			}
		}

		private void Child_Update(OutIssue issue)
		{
			Update();
			UpdateReceipts();
		}

		private void UpdateReceipts()
		{
			// Receipts are skipped when the subclass disallows them or the list was never read;
			// passing this gives each receipt the recipient's id.
			if (CanHaveReceipts && FieldManager.FieldExists(ReceiptsProperty))
				DataPortal.UpdateChild(ReadProperty(ReceiptsProperty), this);
		}

		protected abstract void Insert();
		protected abstract void Update();

		public virtual string FullIssueOrIssueAdvice
		{
			get { return StringsCtb.FullIssue; }
		}

		public abstract int DeliveryMethodSort { get; }
		public abstract string DeliveryMethod { get; }
		public abstract string CompanyName { get; }
		public abstract string ContactName { get; }
		public abstract string AddressDescription { get; }
		public abstract string Address { get; }
	}
}
