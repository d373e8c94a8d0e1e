/*
 * Represents one document template as a read-only, selectable item grouped by category, holding
 * its id, application type, name, file path, type, tags and notes. Child_Fetch fills it from
 * database values when a list is loaded, and OnObjectSaved refreshes it from a saved
 * DocumentTemplate. Both paths end by building a two-part display value from the application
 * type's friendly name and the template name. They then set the category properties from the
 * category, that value and the name, so the display value must be built before the category is
 * set.
 */
using System;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla;
using System.Linq.Expressions;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentTemplateInfo : SelectableCategoryReadOnlyBase<DocumentTemplateInfo>
    {

        #region Properties

        public static readonly PropertyInfo<int> ApplicationTypeProperty =
            RP<int>(p => p.ApplicationType, StringsCtb.ApplicationType);
        public int ApplicationType { get; private set; }

        public static readonly PropertyInfo<Dravidor.Business.MultiValueSortItem> ApplicationTypeDisplayProperty =
            RP<Dravidor.Business.MultiValueSortItem>(p => p.ApplicationTypeDisplay, StringsCtb.ApplicationType);
        public Dravidor.Business.MultiValueSortItem ApplicationTypeDisplay { get; private set; }

        public static readonly PropertyInfo<string> NameProperty =
            RP<string>(p => p.Name, Dravidor.Business.StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> FileNameProperty =
            RP<string>(p => p.FileName, Dravidor.Business.StringsBiz.FileName);
        /// <summary>
        /// Worked out from FilePath on each read rather than stored, so it always matches the
        /// current path.
        /// </summary>
        public string FileName
        {
            get { return System.IO.Path.GetFileName(FilePath); }
        }

        public static readonly PropertyInfo<string> FilePathProperty =
            RP<string>(p => p.FilePath, Dravidor.Business.StringsBiz.FilePath);
        public string FilePath { get; private set; }

        public static readonly PropertyInfo<string> TypeProperty =
            RP<string>(p => p.Type, Dravidor.Business.StringsBiz.Type);
        public string Type { get; private set; }

        public static readonly PropertyInfo<Dravidor.Business.TagsValueItem> TagsProperty =
            RP<Dravidor.Business.TagsValueItem>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);
        public Dravidor.Business.TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty =
            RP<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);
        public string Notes { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Combines the application type's friendly name and the template name into a single
        /// display value, which SetCategory then uses.
        /// </summary>
        private void SetApplicationTypeDisplay()
        {
            ApplicationTypeDisplay = new Dravidor.Business.MultiValueSortItem(
                ApplicationTypeExtensions.GetFriendlyName(ApplicationType),
                Name
            );
        }

        private void SetCategory(string category)
        {
            SetCategoryProperties(category, ApplicationTypeDisplay, Name);
        }

        /// <summary>
        /// A saved instance with a different id is ignored, so every item can be offered each save
        /// and only the matching one updates itself. All fields shown for the template are copied
        /// again, including the category.
        /// </summary>
        public void OnObjectSaved(DocumentTemplate instance)
        {
            if (instance.Id != Id)
            {
                return;
            }

            Id = instance.Id;
            ApplicationType = instance.ApplicationType;
            Name = instance.Name;
            FilePath = instance.FilePath;
            Type = instance.Type;
            Tags = (Dravidor.Business.TagsValueItem)instance.Tags;
            Notes = instance.Notes;
            SetApplicationTypeDisplay();
            SetCategory(instance.Category);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The folder type turns the stored file name into the full FilePath, and the tags string
        /// is converted to a TagsValueItem by an explicit cast. ApplicationType and Name are
        /// assigned before the display value and category are built from them.
        /// </summary>
        private new void Child_Fetch(Guid id, int applicationType, string category, string name, Dravidor.Cooperative.Business.FolderTypeAF folderType, string fileName, string type, string tags, string notes)
        {
            Id = id;
            ApplicationType = applicationType;
            Name = name;
            FilePath = folderType.GetPath(fileName);
            Type = type;
            Tags = (Dravidor.Business.TagsValueItem)tags;
            Notes = notes;
            SetApplicationTypeDisplay();
            SetCategory(category);
        }

        #endregion

        #region Constructors

        public DocumentTemplateInfo() { }

        #endregion

        #region Static Accessors

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentTemplate; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentTemplates; }
        }

        #endregion
    }
}
