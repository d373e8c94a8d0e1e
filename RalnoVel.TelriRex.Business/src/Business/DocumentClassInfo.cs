/*
 * Read-only row for one document class, used in a selectable list. Child_Fetch fills it from a
 * DocumentClassDto. OnObjectSaved refreshes its name and description from a saved DocumentClass
 * with the same id. ToString returns the name, so the row appears by name wherever it is bound.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentClassInfo : SelectableReadOnlyBaseMgd<DocumentClassInfo>, IDocumentClass
    {
        #region [ Properties ]

        #region Name

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Name)]
        public string Name
        {
            get { return ReadProperty(NameProperty); }
            // LoadProperty stores the value without running business rules or authorization
            // checks, which lets Child_Fetch and OnObjectSaved assign it on a read-only object.
            set { LoadProperty(NameProperty, value); }
        }

        #endregion

        #region Description

        public static readonly PropertyInfo<string> DescriptionProperty = RegisterProperty<string>(p => p.Description, StringsBiz.Description);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Description)]
        public string Description
        {
            get { return ReadProperty(DescriptionProperty); }
            set { LoadProperty(DescriptionProperty, value); }
        }

        #endregion

        #endregion

        #region [ Load, Override, Inherited ]

        public void OnObjectSaved(DocumentClass instance)
        {
            // Only a save of the same class updates this row; any other id leaves it unchanged.
            if (instance.Id != Id) return;

            Id = instance.Id;
            Name = instance.Name;
            Description = instance.Description;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region [ Data Portal ]

        #region Fetch

        /// <summary>
        /// Reached through DataPortal.FetchChild. DocumentClassList calls it for each database row,
        /// for the "none" row and for caller-supplied DTOs.
        /// </summary>
        private void Child_Fetch(DocumentClassDto dto)
        {
            Id = dto.Id;
            Name = dto.Name;
            Description = dto.Description;
        }

        #endregion

        #endregion

        #region [ Friendly Name ]

        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentClass; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentClasses; } }

        #endregion
    }
}
