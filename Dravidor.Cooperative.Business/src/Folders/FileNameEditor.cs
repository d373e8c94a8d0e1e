/*
 * CSLA child that edits one file name held in a parent's row. It keeps the folder type, site
 * folder name and file name in fields, and derives FilePath from them and from the parent's
 * folder. A single rule validates the name, and Dependency rules rerun it whenever the folder type
 * or the site folder changes. The factories pick the allowed folder types from FolderTypeAF or
 * FolderTypeAPF, and Load splits a stored site-relative text into site folder and file name. Its
 * data portal save methods write nothing.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A file name property of a business object: the file name, how it is kept (absolute,
    /// relative to the owner's project folder or below a site folder) and the site folder it is
    /// below. The parent (IOwnerFolder) gives the folder relative names are kept against and saves
    /// the values (SiteFolderNameSLASHFileName, FolderTypeByte) in its own row.
    /// </summary>
    [Serializable]
    public class FileNameEditor : CoreBusinessBase<FileNameEditor>
    {
        #region Properties

        /// <summary>
        /// The friendly name of the owner's property, for the messages of the rules.
        /// </summary>
        public static readonly PropertyInfo<string> PropertyFriendlyNameProperty = RP<string>(p => p.PropertyFriendlyName);
        /// <summary>
        /// Set only by Load; the property has no setter.
        /// </summary>
        private string m_propertyFriendlyName = string.Empty;
        public string PropertyFriendlyName
        {
            get { return GetProperty(PropertyFriendlyNameProperty, m_propertyFriendlyName); }
        }

        public static readonly PropertyInfo<FolderTypeAPSJF> FolderTypeProperty = RP<FolderTypeAPSJF>(p => p.FolderType, StringsScb.FolderType);
        /// <summary>
        /// Absolute until Load sets the type that was created or fetched.
        /// </summary>
        private FolderTypeAPSJF m_folderType = FolderTypeAPSJF.Absolute;
        public FolderTypeAPSJF FolderType
        {
            get { return GetProperty(FolderTypeProperty, m_folderType); }
            set
            {
                // FilePath is computed, so its change is announced after every assignment, even
                // one that changes nothing.
                SetProperty(FolderTypeProperty, ref m_folderType, value);
                OnPropertyChanged(FilePathProperty);
            }
        }

        public static readonly PropertyInfo<string> SiteFolderNameProperty = RP<string>(p => p.SiteFolderName, StringsScb.SiteFolder);
        private string m_siteFolderName = string.Empty;
        public string SiteFolderName
        {
            get { return GetProperty(SiteFolderNameProperty, m_siteFolderName); }
            set
            {
                // Null is stored as empty, so the rule's Trim never meets null.
                SetProperty(SiteFolderNameProperty, ref m_siteFolderName, value ?? string.Empty);
                OnPropertyChanged(FilePathProperty);
            }
        }

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        private string m_fileName = string.Empty;
        public string FileName
        {
            get { return GetProperty(FileNameProperty, m_fileName); }
            set
            {
                // Null becomes empty; the rule trims this field, so a name made only of spaces
                // counts as empty.
                SetProperty(FileNameProperty, ref m_fileName, value ?? string.Empty);
                OnPropertyChanged(FilePathProperty);
            }
        }

        /// <summary>
        /// Registered for change notifications under the FileName friendly name; it has no backing
        /// field.
        /// </summary>
        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath, StringsBiz.FileName);
        public string FilePath
        {
            get { return GetFilePath(); }
        }

        /// <summary>
        /// Whether an empty file name is an error; set only in Load.
        /// </summary>
        private bool m_isRequired;
        /// <summary>
        /// The folder types offered by GetFolderTypeList; only Absolute until Load replaces it.
        /// </summary>
        private FolderTypeAPSJF[] m_folderTypes = { FolderTypeAPSJF.Absolute };

        public bool IsRequired
        {
            get { return m_isRequired; }
        }

        public DisplayValueItems GetFolderTypeList()
        {
            var list = new DisplayValueItems();
            // One entry per allowed type, in the order FolderEditor.GetFolderTypes returned them,
            // each shown by its friendly name.
            foreach (var folderType in m_folderTypes)
                list.Add(FolderTypeHelper.GetFriendlyName(folderType), folderType);
            return list;
        }

        public byte FolderTypeByte
        {
            // The enum's numeric value cast to a byte.
            get { return (byte)m_folderType; }
        }

        public FolderTypeAF FolderTypeAF
        {
            get { return FolderEditor.ToFolderType<FolderTypeAF>(m_folderType); }
        }

        public FolderTypeAPF FolderTypeAPF
        {
            get { return FolderEditor.ToFolderType<FolderTypeAPF>(m_folderType); }
        }

        public bool IsFolderTypeSiteFolderRelative
        {
            get { return m_folderType == FolderTypeAPSJF.SiteFolderRelative; }
        }

        public bool IsFolderAbsolute
        {
            get { return m_folderType == FolderTypeAPSJF.Absolute; }
        }

        /// <summary>
        /// How the owner keeps the file name: "SiteFolderName/FileName" when site-relative, else
        /// the file name.
        /// </summary>
        public string SiteFolderNameSLASHFileName
        {
            get { return FolderEditor.FormatSiteFolderNameSLASHFolder(m_folderType, m_siteFolderName, m_fileName); }
        }

        public string OwnerFolder
        {
            get
            {
                // Null when the editor has no parent or its parent is not an IOwnerFolder.
                var owner = Parent as IOwnerFolder;
                return owner == null ? null : owner.OwnerFolder;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The full file name: as kept when absolute, below the site folder when site-relative,
        /// else below the owner folder.
        /// </summary>
        public string GetFilePath()
        {
            // Every type other than Absolute and SiteFolderRelative is combined with the owner
            // folder, which may be null.
            switch (m_folderType)
            {
                case FolderTypeAPSJF.Absolute:
                    return m_fileName;
                case FolderTypeAPSJF.SiteFolderRelative:
                    return FolderTypeHelper.GetSiteFolderPath(m_fileName, m_siteFolderName);
                default:
                    return FolderTypeHelper.Combine(OwnerFolder, m_fileName);
            }
        }

        /// <summary>
        /// Both variants return GetFilePath unchanged, whatever the folder type.
        /// </summary>
        public string GetFilePathAF()
        {
            return GetFilePath();
        }

        public string GetFilePathAPF()
        {
            return GetFilePath();
        }

        /// <summary>
        /// Sets the file name without marking the editor changed.
        /// </summary>
        public void LoadFileName(string fileName)
        {
            // Writes the field directly instead of calling SetProperty, so the editor is not
            // marked changed and no rules run; both notifications are raised by hand for bindings.
            m_fileName = fileName ?? string.Empty;
            OnPropertyChanged(FileNameProperty);
            OnPropertyChanged(FilePathProperty);
        }

        public override string ToString()
        {
            return GetFilePath();
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The rule reads the folder type and the site folder, so changing either one reruns
            // the rules of FileName.
            BusinessRules.AddRule(new Dependency(FolderTypeProperty, FileNameProperty));
            BusinessRules.AddRule(new Dependency(SiteFolderNameProperty, FileNameProperty));
            // Attached to FileName, so its errors appear on that property.
            BusinessRules.AddRule(new ValidateFileNameRule(FileNameProperty));
        }

        /// <summary>
        /// Required when the property is; the file name must fit its folder type.
        /// </summary>
        private class ValidateFileNameRule : BusinessRule
        {
            public ValidateFileNameRule(IPropertyInfo primaryProperty)
                : base(primaryProperty)
            {
            }

            protected override void Execute(IRuleContext context)
            {
                // Reads the target's fields instead of input values, so it always sees the current
                // folder type and site folder.
                var target = (FileNameEditor)context.Target;
                // Example: a required editor whose FileName is "  " gets the required error, an
                // optional one gets none, and in both cases the later checks are skipped.
                if (target.m_fileName.Trim().Length == 0)
                {
                    if (target.m_isRequired)
                        context.AddErrorResultRequiredRule(target.m_propertyFriendlyName);
                    return;
                }
                // A site-relative name with a blank site folder reports the site folder as
                // required and skips the path check.
                if (target.m_folderType == FolderTypeAPSJF.SiteFolderRelative && target.m_siteFolderName.Trim().Length == 0)
                {
                    context.AddErrorResultRequiredRule(StringsScb.SiteFolder);
                    return;
                }
                // ValidatePath returns null when the path fits the folder type, otherwise the
                // message to show.
                string error = FolderTypeHelper.ValidatePath(target.m_folderType, target.m_fileName, target.m_propertyFriendlyName);
                if (error != null)
                    context.AddErrorResult(error);
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The overload chosen decides which folder types the editor offers.
        /// </summary>
        public static FileNameEditor NewFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAF folderType)
        {
            return DataPortal.CreateChild<FileNameEditor>(propertyFriendlyName, isRequired, folderType);
        }

        public static FileNameEditor NewFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType)
        {
            return DataPortal.CreateChild<FileNameEditor>(propertyFriendlyName, isRequired, folderType);
        }

        /// <param name="value">As the owner keeps it (SiteFolderNameSLASHFileName).</param>
        public static FileNameEditor GetFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAF folderType, string value)
        {
            // When folderType is site-relative, Load splits value into site folder and file name.
            return DataPortal.FetchChild<FileNameEditor>(propertyFriendlyName, isRequired, folderType, value);
        }

        public static FileNameEditor GetFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType, string value)
        {
            return DataPortal.FetchChild<FileNameEditor>(propertyFriendlyName, isRequired, folderType, value);
        }

        public FileNameEditor()
        {
        }

        #endregion

        #region Data Access

        private void Child_Create(string propertyFriendlyName, bool isRequired, FolderTypeAF folderType)
        {
            // A new editor starts with an empty file name. The cast keeps the enum's number, so
            // each FolderTypeAF member becomes the FolderTypeAPSJF member with the same number.
            Load(propertyFriendlyName, isRequired, FolderEditor.GetFolderTypes<FolderTypeAF>(), (FolderTypeAPSJF)folderType, string.Empty);
        }

        private void Child_Create(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType)
        {
            Load(propertyFriendlyName, isRequired, FolderEditor.GetFolderTypes<FolderTypeAPF>(), (FolderTypeAPSJF)folderType, string.Empty);
        }

        private void Child_Fetch(string propertyFriendlyName, bool isRequired, FolderTypeAF folderType, string value)
        {
            Load(propertyFriendlyName, isRequired, FolderEditor.GetFolderTypes<FolderTypeAF>(), (FolderTypeAPSJF)folderType, value);
        }

        private void Child_Fetch(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType, string value)
        {
            Load(propertyFriendlyName, isRequired, FolderEditor.GetFolderTypes<FolderTypeAPF>(), (FolderTypeAPSJF)folderType, value);
        }

        private void Load(string propertyFriendlyName, bool isRequired, FolderTypeAPSJF[] folderTypes, FolderTypeAPSJF folderType, string value)
        {
            m_propertyFriendlyName = propertyFriendlyName ?? string.Empty;
            m_isRequired = isRequired;
            m_folderTypes = folderTypes;
            m_folderType = folderType;
            // Only a site-relative value holds a site folder name; any other value is the whole
            // file name, with null stored as empty.
            if (folderType == FolderTypeAPSJF.SiteFolderRelative)
                FolderEditor.LoadSiteFolderNameAndFolder(value, out m_siteFolderName, out m_fileName);
            else
                m_fileName = value ?? string.Empty;
            // The fields were set directly, so the rules are checked here once; a required editor
            // created empty starts out invalid.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// The owner writes the values in its own row; saving only marks the editor unchanged.
        /// </summary>
        private void Child_Insert()
        {
        }

        /// <summary>
        /// Nothing to write, as with Child_Insert.
        /// </summary>
        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            // Falls back to the general file name text when no property name was given.
            get { return string.IsNullOrEmpty(m_propertyFriendlyName) ? StringsBiz.FileName : m_propertyFriendlyName; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.FileNames; }
        }
    }
}
