/*
 * Carries a read-only Id and Name summary of an out-issue advice template for use in lists. The
 * data portal fills it through Child_Fetch, and OnObjectSaved refreshes it from a saved template.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueAdviceTemplateInfo: ReadOnlyBaseHasId<OutIssueAdviceTemplateInfo>
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        /// <summary>
        /// Not cached: each read calls OutIssueAdviceTemplate.CanBeDeleted with the current Id.
        /// </summary>
        public bool CanBeDeleted
        {
            get
            {
                return OutIssueAdviceTemplate.CanBeDeleted(Id);
            }
        }

        /// <summary>
        /// Copies both Id and Name so the summary matches the saved template without a refetch.
        /// </summary>
        public void OnObjectSaved(OutIssueAdviceTemplate outIssueAdviceTemplate)
        {
            Id = outIssueAdviceTemplate.Id;
            Name = outIssueAdviceTemplate.Name;
        }

        public override string ToString()
        {
            return Name;
        }

        #region Factory Methods

        private void Child_Fetch(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        #endregion

        protected override string FriendlyNameSingular { get { return StringsCtb.OutIssueAdviceTemplate; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.OutIssueAdviceTemplates; } }
    }
}
