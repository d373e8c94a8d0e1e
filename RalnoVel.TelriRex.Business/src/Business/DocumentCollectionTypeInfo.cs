/*
 * A read-only list item describing one document collection type: its name, a sortable copy of the
 * name, description, icon and folder. The list fills it through Child_Fetch with five positional
 * arguments. OnObjectSaved later overwrites the same fields from a saved DocumentCollectionType
 * whose Id matches. GetDocumentsCollectionTypeInfo runs a nested command through the data portal
 * that reads one row directly from the database into a new instance.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Common;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{

    /// <summary>
    /// A read-only Document Collection Type for use in lists
    /// </summary>
    [Serializable]
    public class DocumentCollectionTypeInfo 
        : SelectableReadOnlyBase<DocumentCollectionTypeInfo>, IDocumentCollectionType, IHasId
    {
        #region Properties

        /// <summary>
        /// Maintains metadata about <see cref="Name"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty
            = RP<string>(p => p.Name, StringsBiz.Name);

        /// <summary>
        /// Gets the Name value.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Maintains metadata about <see cref="NameSort"/> property.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> NameSortProperty
            = RP<SortValueItem>(p => p.NameSort, StringsBiz.Name);

        /// <summary>
        /// Gets the Name value for sorting.
        /// </summary>
        public SortValueItem NameSort { get; private set; }


        /// <summary>
        /// As with the other properties here, the value lives in a plain auto-property. The
        /// registered PropertyInfo carries the display name.
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty
            = RP<string>(p => p.Description, StringsBiz.Description);

        public string Description { get; private set; }

        /// <summary>
        /// Maintains metadata about <see cref="IconProperty"/> property.
        /// </summary>
        public static readonly PropertyInfo<CommonIcon16> IconProperty
            = RP<CommonIcon16>(p => p.Icon, StringsBiz.Icon);

        /// <summary>
        /// Gets the Icon value.
        /// </summary>
        public CommonIcon16 Icon { get; private set; }

        public static readonly PropertyInfo<string> FolderProperty
            = RP<string>(p => p.Folder, StringsBiz.Folder);

        public string Folder { get; private set; }

        #endregion

        #region Methods
        /// <summary>
        /// This method is used to update this Info object when a saved document collection type occurs, so if
        /// the info list contains this info, then this info is refreshed with the instance's data.
        /// </summary>
        public void OnObjectSaved(DocumentCollectionType instance)
        {
            // Returns early for any other collection type, leaving this item unchanged.
            if (instance.Id != this.Id)
                return;

            this.Id = instance.Id;
            this.Name = instance.Name;
            // The string is assigned to a SortValueItem through an implicit conversion, so the
            // sort key is refreshed together with Name.
            this.NameSort = instance.Name;
            this.Description = instance.Description;
            this.Icon = instance.Icon;
            this.Folder = instance.Folder;
        }

        #endregion

        #region System.Object override
        /// <summary>
        /// The text form is just Name, so it is null when Name was loaded as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Called when fetching an InfoList
        /// </summary>
        private void Child_Fetch(Guid id, string name, string description, CommonIcon16 icon, string folder)
        {
            // The argument order must match the FetchChild calls in DocumentCollectionTypeList:
            // id, name, description, icon, folder.
            Id = id;
            // Hydrate (fill) object from Data
            Name = name;
            NameSort = name;
            Description = description;
            Icon = icon;
            Folder = folder;
        }
        #endregion

        #region Strings
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentCollectionType; }
        }
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentCollectionTypes; }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Synchronous entry point. The command runs through the data portal and its Result is
        /// returned.
        /// </summary>
        public static DocumentCollectionTypeInfo GetDocumentsCollectionTypeInfo()
        {
            return CommandGetDocumentsCollectionTypeInfo.Execute();
        }
        public static async Task<DocumentCollectionTypeInfo> GetDocumentsCollectionTypeInfoAsync()
        {
            return await CommandGetDocumentsCollectionTypeInfo.ExecuteAsync();
        }

        /// <summary>
        /// The command object carries its Result back from DataPortal_Execute to the caller through
        /// the data portal.
        /// </summary>
        [Serializable]
        private class CommandGetDocumentsCollectionTypeInfo
            : CslaCommandBase<CommandGetDocumentsCollectionTypeInfo>
        {
            #region Factory Methods

            public static DocumentCollectionTypeInfo Execute()
            {
                var cmd = new CommandGetDocumentsCollectionTypeInfo();
                // Execute returns the command instance that actually ran, so the reassignment is
                // needed to read the Result filled in DataPortal_Execute.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public static async Task<DocumentCollectionTypeInfo> ExecuteAsync()
            {
                var cmd = new CommandGetDocumentsCollectionTypeInfo();
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }
            #endregion

            #region Server-side code

            public DocumentCollectionTypeInfo Result { get; private set; }

            protected override void DataPortal_Execute()
            {
                using (EfDbContext ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Filters on Id equal to Guid.Empty and projects straight into a new info
                    // object. First throws InvalidOperationException when no row matches. The
                    // stored Icon number is cast to CommonIcon16. NameSort is not set here, unlike
                    // in Child_Fetch and OnObjectSaved.
                    Result = ctx.DocumentCollectionTypes.Where(d=>d.Id==Guid.Empty).Select(d=>new DocumentCollectionTypeInfo{
                        Id = d.Id,
                        Name = d.Name,
                        Description = d.Description,
                        Icon = (CommonIcon16)d.Icon,
                        Folder = d.Folder,
                    }).First();
                }
            }
            #endregion
        }
        #endregion
    }
}
