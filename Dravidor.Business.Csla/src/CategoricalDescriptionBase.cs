/*
 * Base for editable items whose Guid id, description, sort order and last-changed time live in
 * backing fields rather than framework storage. Subclasses call Create to assign a new id and run
 * the rules, or Fetch to load stored values. The rules require a unique description that, once
 * trimmed, fits DescriptionMaxLength.
 */
#region Using
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;
using Csla.Security;
using Csla.Serialization;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class CategoricalDescriptionBase<T> : SortOrderBusinessBase<T>, ICategoricalDescription where T : CategoricalDescriptionBase<T>, ICategoricalDescription
	{
		protected Guid m_id;
        protected string m_description = string.Empty;
        protected DateTime m_lastChanged;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[DataObjectField(true, true)]
		public Guid Id
        {
            get
            {
				// GetProperty with a backing field returns m_id, still passing through the
				// framework's read check for IdProperty.
				return GetProperty(IdProperty, m_id);
            }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        [Required]
        public string Description
        {
            get
            {
                return GetProperty(DescriptionProperty, m_description);
            }
            set
            {
                SetProperty(DescriptionProperty, ref m_description, value);
            }
        }

        /// <summary>
        /// The length is measured after trimming. With a limit of 50, "  abc  " counts as 3
        /// characters, and a value that trims to empty is skipped here.
        /// </summary>
        private class StringLengthRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                T target = (T)context.Target;
                string value = target.m_description.Trim();

                if (value == String.Empty)
                    return;

                int length = value.Length;
                if (length > target.DescriptionMaxLength)
                    context.AddErrorResultStringLengthRule(DescriptionProperty, target.DescriptionMaxLength);
            }
        }

        public virtual bool CanDelete
		{
			get { return true; }
		}

		/// <summary>
		/// Each subclass supplies the limit that StringLengthRule reads from the target instance.
		/// </summary>
		protected abstract int DescriptionMaxLength { get; }

        public override string ToString()
        {
            return m_description;
        }

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			BusinessRules.AddRule(new UniqueValueRule<String>(DescriptionProperty));
			BusinessRules.AddRule(new StringLengthRule { PrimaryProperty = DescriptionProperty });
		}

		protected void Create()
		{
			m_id = Guid.NewGuid();
			// Checking rules right after the id is assigned lets a new item report broken rules,
			// such as a duplicate description, before any edit.
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// Fields are written directly here, so no rules run and no property-changed notifications
		/// are raised while loading.
		/// </summary>
		protected void Fetch(Guid id, string description, int sortOrder, DateTime lastChanged)
		{
			m_id = id;
			m_description = description;
			m_sortOrder = sortOrder;
			m_lastChanged = lastChanged;
		}
	}
}
