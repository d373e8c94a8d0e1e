/*
 * A read-only summary of one email box. It is filled either from an EmailBoxInfoDto by Child_Fetch
 * when a list is loaded, or from a saved EmailBox by OnObjectSaved. Both paths set Id, Name,
 * CanCreate and CanDelete. Only Child_Fetch sets Taxonomy and NumberOfEmails and rebuilds the
 * owner sort key. The static PropertyInfo fields register each property with its display label.
 * IsRecent is not stored; each read checks the recent email box settings. MergeTaxonomy rewrites
 * Taxonomy in place as newline-separated paths.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class EmailBoxInfo : CtOwnedFolderInfoBase<EmailBoxInfo>, IEmailBox
    {
        public static readonly PropertyInfo<SortValueItem> NameProperty = RP<SortValueItem>(p => p.Name, StringsBiz.Name);
        public SortValueItem Name { get; private set; }

        public static readonly PropertyInfo<string> TaxonomyProperty = RP<string>(p => p.Taxonomy, StringsBiz.Taxonomy);
        public string Taxonomy { get; private set; }

        public static readonly PropertyInfo<int> NumberOfEmailsProperty = RP<int>(p => p.NumberOfEmails, StringsCtb.NumberOfEmails);
        public int NumberOfEmails { get; private set; }

        /// <summary>
        /// IsRecent has no backing value; it is worked out on each read.
        /// </summary>
        public static readonly PropertyInfo<bool> IsRecentProperty = RP<bool>(p => p.IsRecent, StringsBiz.Recent);

        

        public static readonly PropertyInfo<bool> CanCreateProperty =
            RP<bool>(p => p.CanCreate);

        /// <summary>
        /// Set by the server web methods not by the client
        /// </summary>
        public bool CanCreate { get; private set; }

        public static readonly PropertyInfo<bool> CanDeleteProperty =
            RP<bool>(p => p.CanDelete);

        /// <summary>
        /// Set by the server web methods not by the client
        /// </summary>
        public bool CanDelete { get; private set; }

        /// <summary>
        /// Splits the current Taxonomy into paths, merges them with the given list into sorted
        /// values, and joins the result back with newlines. A box with paths "A" and "C" merged
        /// with "B" is stored as three lines in sorted order.
        /// </summary>
        internal void MergeTaxonomy(IEnumerable<string> list)
        {
            var taxonomy = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(Taxonomy);
            var merged = SortValueItemsHelper.GetSortedValues(true, taxonomy, list);

            Taxonomy = string.Join(Environment.NewLine, merged);
        }

        public bool IsRecent
        {
            get { return SettingsRecentEmailBox.TryHasId(Id); }
        }

        /// <summary>
        /// The sort key is owner type display, then owner, then name. Name is left out when it is
        /// null, so unnamed boxes still sort by owner.
        /// </summary>
        protected override void SetOwnerTypeSort()
        {
            if (Name != null) OwnerTypeSort = new MultiValueSortItem(OwnerTypeDisplay, Owner, Name);
            else OwnerTypeSort = new MultiValueSortItem(OwnerTypeDisplay, Owner);
        }

        /// <summary>
        /// When Owner is not empty it is put in front with a space, so owner "Sales" and name
        /// "Inbox" give "Sales Inbox"; an empty owner gives just "Inbox".
        /// </summary>
        public override string ToString()
        {
            var ownerTypeDisplay = Owner;

            if (ownerTypeDisplay != string.Empty) return ownerTypeDisplay + " " + Name;
            return Name.ToString();
        }
        /// <summary>
        /// This is so the web methods can set the CanCreate/CanDelete authorisation fields
        /// when setting up the EmailBox and making a new EmailBoxInfo instance to be returned to the client.
        /// </summary>
        public void OnObjectSaved(EmailBox emailBox)
        {
            // Only identity, name and the authorisation flags are copied here; Taxonomy and
            // NumberOfEmails keep whatever they held.
            Id = emailBox.Id;
            Name = new SortValueItem(emailBox.Name);
            CanCreate = emailBox.CanCreate;
            CanDelete = emailBox.CanDelete;

            OnOwnedFolderBaseSaved(emailBox);
        }
        private void Child_Fetch(EmailBoxInfoDto dto)
        {
            // The base folder fields are filled first, because SetOwnerTypeSort at the end reads
            // the owner values along with Name.
            FetchDto(dto);
            Id = dto.Id;
            // The string from the dto is turned into a SortValueItem by that type's explicit
            // conversion.
            Name = (SortValueItem)dto.Name;
            Taxonomy = dto.Taxonomy;
            NumberOfEmails = dto.NumberOfEmails;
            CanCreate = dto.CanCreate;
            CanDelete = dto.CanDelete;

            SetOwnerTypeSort();
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.EmailBox; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.EmailBoxes; }
        }
    }
}
