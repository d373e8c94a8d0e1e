/*
 * Editable child object for one issue line of a border, holding a line number and text fields such
 * as revision codes, sign-off names, date and notes. A line is made new through NewBorderIssueLine
 * or loaded from a database row through GetBorderIssueLine. When the owning Border is saved, the
 * data portal calls Child_Insert, Child_Update or Child_DeleteSelf with that border. Insert and
 * update both fill a fresh row through SetData, which trims the text fields in place. Both read
 * LastChanged back after saving, so the next update sends the current value.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using DataAnnotations = System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The BorderIssueLine class is a Csla business object.
	/// </summary>
	[Serializable]
	public class BorderIssueLine : CtBusinessBase<BorderIssueLine>
	{
		#region Static Properties
		/// <summary>
		/// Each RP call registers a managed property with its display name; the getters and setters
		/// below pass these to GetProperty and SetProperty.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(o => o.Id, StringsBiz.Id);
		public static readonly PropertyInfo<Guid> BorderIdProperty = RP<Guid>(p => p.BorderId, StringsCtb.BorderId);
		public static readonly PropertyInfo<int> LineNumberProperty = RP<int>(p => p.LineNumber, StringsCtb.LineNumber);
		public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
		public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
		public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
		public static readonly PropertyInfo<string> DrawnByProperty = RP<string>(p => p.DrawnBy, StringsCtb.DrawnBy);
		public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);
		public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);
		public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);
		public static readonly PropertyInfo<string> DateProperty = RP<string>(p => p.Date, StringsBiz.Date);
		public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
		#endregion

		#region Business Properties
		/// <summary>
		/// Text fields start as empty strings, so SetData's Trim calls have a value to work on for
		/// a newly created line.
		/// </summary>
		private Guid m_id;
		private Guid m_borderId;
		private int m_lineNumber;
		private string m_revisionCode = string.Empty;
		private string m_revisionAlternativeCode = string.Empty;
		private string m_description = string.Empty;
		private string m_drawnBy = string.Empty;
		private string m_checkedBy = string.Empty;
		private string m_approvedBy = string.Empty;
		private string m_verifiedBy = string.Empty;
		private string m_date = string.Empty;
		private string m_notes = string.Empty;
		/// <summary>
		/// Holds the row's LastChanged value from fetch, insert or update so it can be sent back on
		/// the next update; no property exposes it.
		/// </summary>
		private DateTime m_lastChanged;
		#endregion

		#region IBusinessBase Members

		/// <summary>
		/// Gets the Csla object id value.
		/// </summary>
		[DataObjectField(true, true)]
		public Guid Id => GetProperty(IdProperty, m_id);
        #endregion

        #region Custom Properties

        /// <summary>
        /// Gets the border Id.
        /// </summary>
        public Guid BorderId => GetProperty(BorderIdProperty, m_borderId);

        /// <summary>
        /// Gets or sets the line number.
        /// </summary>
        public int LineNumber
        {
            get => GetProperty(LineNumberProperty, m_lineNumber);
            // Only code in this assembly can renumber a line; assigning the number it already has
            // returns before SetProperty is reached.
            internal set
            {
                if (m_lineNumber == value) return;
                SetProperty(LineNumberProperty, ref m_lineNumber, value);
            }
        }

        /// <summary>
        /// Gets the parent <see cref="Border"/> business object.
        /// </summary>
        public Border Border => (((BorderIssueLines)Parent)).Border;

        /// <summary>
		/// Gets the revision code.
		/// </summary>
		[DataAnnotations.StringLength(50)]
		public string RevisionCode
		{
			get { return GetProperty(RevisionCodeProperty, m_revisionCode); }
			// These text setters are public and have no early return; SetProperty marks the line
			// dirty when the value changes.
			set { SetProperty(RevisionCodeProperty, ref m_revisionCode, value); }
		}

		/// <summary>
		/// Gets the revision alternative code.
		/// </summary>
		[DataAnnotations.StringLength(50)]
		public string RevisionAlternativeCode
		{
			get { return GetProperty(RevisionAlternativeCodeProperty, m_revisionAlternativeCode); }
			set { SetProperty(RevisionAlternativeCodeProperty, ref m_revisionAlternativeCode, value); }
		}

        /// <summary>
        /// Gets the description.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        /// <summary>
        /// Gets the drawn by.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string DrawnBy
        {
            get { return GetProperty(DrawnByProperty, m_drawnBy); }
            set { SetProperty(DrawnByProperty, ref m_drawnBy, value); }
        }

        /// <summary>
        /// Gets the checked by.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string CheckedBy
        {
            get { return GetProperty(CheckedByProperty, m_checkedBy); }
            set { SetProperty(CheckedByProperty, ref m_checkedBy, value); }
        }

        /// <summary>
        /// Gets the approved by.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string ApprovedBy
        {
            get { return GetProperty(ApprovedByProperty, m_approvedBy); }
            set { SetProperty(ApprovedByProperty, ref m_approvedBy, value); }
        }

        /// <summary>
        /// Gets the verified by.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string VerifiedBy
        {
            get { return GetProperty(VerifiedByProperty, m_verifiedBy); }
            set { SetProperty(VerifiedByProperty, ref m_verifiedBy, value); }
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string Date
        {
            // The date is kept as free text of up to 50 characters, not as a DateTime, so no date
            // format is checked here.
            get { return GetProperty(DateProperty, m_date); }
            set { SetProperty(DateProperty, ref m_date, value); }
        }

        /// <summary>
        /// Gets the notes.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
            // Keeps the base rules, then requires LineNumber to be at least 1; a new line starts
            // at 0 and so breaks the rule until a number such as 1 is assigned.
            BusinessRules.AddRule(new MinValue<int>(LineNumberProperty, 1));
        }
		#endregion

		#region New BorderIssueLine

		/// <summary>
		/// Returns new <see cref="BorderIssueLine"/> business object.
		/// </summary>
		internal static BorderIssueLine NewBorderIssueLine()
		{
            // Runs the parameterless Child_Create below, so the new line gets a fresh Id while
            // BorderId stays empty until insert.
            return DataPortal.CreateChild<BorderIssueLine>();
		}
		#endregion

		#region Get BorderIssueLine

		/// <summary>
		/// Gets the borderIssueLine with its related business objects.
		/// </summary>
		/// <param name="data">The data.</param>
		internal static BorderIssueLine GetBorderIssueLine(DalEf.BorderIssueLine data)
		{
			// Loads through Child_Fetch, which copies every column of the row, LastChanged
			// included.
			return DataPortal.FetchChild<BorderIssueLine>(data);
		}
		#endregion

		#region Data Access - Create

		/// <summary>
		/// Creates this instance.
		/// </summary>
		[RunLocal]
		protected override void Child_Create()
		{
            // The key is generated locally under RunLocal, so the line has its Id before it is
            // inserted; CheckRules then reports the zero line number at once.
            m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

		#endregion

		#region Data Access - Fetch

		#region Fetch

		/// <summary>
		/// Fetches the specified borderIssueLine data.
		/// </summary>
		/// <param name="data">The data.</param>
		private void Child_Fetch(DalEf.BorderIssueLine data)
		{
			// Fields are assigned directly instead of through SetProperty, so loading neither
			// marks the line dirty nor runs rules.
			m_id = data.Id;
			m_borderId = data.BorderId;
			m_lineNumber = data.LineNumber;
			m_revisionCode = data.RevisionCode;
			m_revisionAlternativeCode = data.RevisionAlternativeCode;
			m_description = data.Description;
			m_drawnBy = data.DrawnBy;
			m_checkedBy = data.CheckedBy;
			m_approvedBy = data.ApprovedBy;
			m_verifiedBy = data.VerifiedBy;
            m_date = data.Date;
            m_notes = data.Notes;
			m_lastChanged = data.LastChanged;
		}
		#endregion
		#region Insert
		/// <summary>
		/// Inserts this instance.
		/// </summary>
		/// <param name="border">The border.</param>
		private void Child_Insert(Border border)
		{
			// A new line gets its BorderId only here, from the border being saved, and it must be
			// set before SetData copies it into the row.
			m_borderId = border.Id;

			// Gets the shared context manager for this connection string; the using block disposes
			// of the manager once the row is saved.
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = ctx.DbContext;
				var data = new DalEf.BorderIssueLine();
				SetData(data);
				dbContext.BorderIssueLines.Add(data);
                dbContext.SaveChanges();
                // Copies LastChanged back from the entity after SaveChanges, so a later
                // Child_Update sends the value held after this insert.
                m_lastChanged = data.LastChanged;
            }
		}
		#endregion
		#region Update
		/// <summary>
		/// Updates this instance.
		/// </summary>
		/// <param name="border">The border.</param>
		private void Child_Update(Border border)
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = ctx.DbContext;
				var data = new DalEf.BorderIssueLine();
				SetData(data);
                data.LastChanged = m_lastChanged;
                // The row is built in memory rather than loaded, and the previous LastChanged is
                // put on it before AttachAsModified, so the update carries the value this object
                // last read or saved.
                dbContext.AttachAsModified(data);
                dbContext.SaveChanges();
                // Takes the saved value back, as Child_Insert does.
                m_lastChanged = data.LastChanged;
            }
		}

		private void SetData(DalEf.BorderIssueLine data)
		{
			data.Id = m_id;
			data.BorderId = m_borderId;
			data.LineNumber = m_lineNumber;
			// Each text field is trimmed and written back to its backing field as well as to the
			// row, so " A " becomes "A" in both and the object matches what was stored; writing
			// the fields directly avoids SetProperty, so trimming does not mark the line dirty
			// again.
			data.RevisionCode = m_revisionCode = m_revisionCode.Trim();
			data.RevisionAlternativeCode = m_revisionAlternativeCode = m_revisionAlternativeCode.Trim();
			data.Description = m_description = m_description.Trim();
			data.DrawnBy = m_drawnBy = m_drawnBy.Trim();
			data.CheckedBy = m_checkedBy = m_checkedBy.Trim();
			data.ApprovedBy = m_approvedBy = m_approvedBy.Trim();
			data.VerifiedBy = m_verifiedBy = m_verifiedBy.Trim();
			data.Date = m_date = m_date.Trim();
			data.Notes = m_notes = m_notes.Trim();
		}
		#endregion

		#endregion

		#region Data Access - DeleteSelf

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		private void Child_DeleteSelf()
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
                var dbContext = ctx.DbContext;
                // Removes the row by its key alone, so none of the other fields are needed to
                // delete it.
                dbContext.DeleteByPK<DalEf.BorderIssueLine>(m_id);
			}
		}
		#endregion

		#region Save Overrides

		/// <summary>
		/// Gets the friendly name (singular)
		/// </summary>
		protected override string FriendlyNameSingular => StringsCtb.IssueLines;

		/// <summary>
		/// Gets the friendly name (plural)
		/// </summary>
		protected override string FriendlyNamePlural => StringsCtb.IssueLines;
        #endregion
    }
}
