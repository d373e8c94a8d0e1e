/*
 * Holds one folder setting of a parent business object as a CSLA child: a folder type, an optional
 * site folder name and a folder string, from which the full path is worked out. The parent creates
 * it through a NewFolderEditor or GetFolderEditor overload, and the enum type of that overload
 * fixes which folder types the editor may take. Child_Create or Child_Fetch then loads those
 * settings and runs the rules. While editing, the setters raise a change for the computed
 * FolderPath, and the dependency rules re-validate Folder. The parent supplies the folder that
 * relative paths resolve against and stores FolderTypeByte and SiteFolderNameSLASHFolder itself,
 * so the editor's own save methods write nothing.
 */
using System;
using System.IO;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A folder property of a business object: the folder, how it is kept (FolderTypeAPSJF, limited
    /// to the folder types the property was created with) and, for a site-relative folder, the
    /// site folder it is below. The parent (IOwnerFolder) gives the folder that relative folders
    /// are kept against and saves the values (SiteFolderNameSLASHFolder, FolderTypeByte) in its
    /// own row.
    /// </summary>
    [Serializable]
    public class FolderEditor : CoreBusinessBase<FolderEditor>
    {
        /// <summary>
        /// Between the site folder name and the folder below it in SiteFolderNameSLASHFolder.
        /// </summary>
        public const char SITE_FOLDER_NAME_SEPARATOR = '/';

        #region Properties

        public static readonly PropertyInfo<FolderTypeAPSJF> FolderTypeProperty = RP<FolderTypeAPSJF>(p => p.FolderType, StringsScb.FolderType);
        private FolderTypeAPSJF m_folderType = FolderTypeAPSJF.Absolute;
        public FolderTypeAPSJF FolderType
        {
            get { return GetProperty(FolderTypeProperty, m_folderType); }
            set
            {
                SetProperty(FolderTypeProperty, ref m_folderType, value);
                // FolderPath is computed, not stored, so each setter that feeds it raises its
                // change by hand; without this, anything bound to the full path would keep showing
                // the old value.
                OnPropertyChanged(FolderPathProperty);
            }
        }

        public static readonly PropertyInfo<string> SiteFolderNameProperty = RP<string>(p => p.SiteFolderName, StringsScb.SiteFolder);
        private string m_siteFolderName = string.Empty;
        public string SiteFolderName
        {
            get { return GetProperty(SiteFolderNameProperty, m_siteFolderName); }
            set
            {
                // Null becomes empty, so GetFolderPath, the Trim calls in the rule and
                // FormatSiteFolderNameSLASHFolder never get null from this field; the Folder
                // setter does the same.
                SetProperty(SiteFolderNameProperty, ref m_siteFolderName, value ?? string.Empty);
                OnPropertyChanged(FolderPathProperty);
            }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        private string m_folder = string.Empty;
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set
            {
                SetProperty(FolderProperty, ref m_folder, value ?? string.Empty);
                OnPropertyChanged(FolderPathProperty);
            }
        }

        /// <summary>
        /// Registered so that OnPropertyChanged can name it; there is no backing field, and the
        /// value always comes from GetFolderPath.
        /// </summary>
        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath
        {
            get { return GetFolderPath(); }
        }

        private string m_propertyName = string.Empty;
        private string m_propertyFriendlyName = string.Empty;
        private bool m_isRequired;
        /// <summary>
        /// The allowed folder types. This holds just Absolute until Load replaces it with the list
        /// the factory passed. CanBeFolderType and GetFolderTypeList read it, but the FolderType
        /// setter does not check it.
        /// </summary>
        private FolderTypeAPSJF[] m_folderTypes = { FolderTypeAPSJF.Absolute };

        /// <summary>
        /// The name of the owner's property that holds this editor.
        /// </summary>
        public string PropertyName
        {
            get { return m_propertyName; }
        }

        public string PropertyFriendlyName
        {
            get { return m_propertyFriendlyName; }
        }

        public bool IsRequired
        {
            get { return m_isRequired; }
        }

        /// <summary>
        /// The folder types this property can be kept as, with their friendly names.
        /// </summary>
        public DisplayValueItems GetFolderTypeList()
        {
            var list = new DisplayValueItems();
            // The list keeps the order of m_folderTypes, which for editors made by the factories
            // is the order Enum.GetValues gives for the chosen enum.
            foreach (var folderType in m_folderTypes)
                list.Add(FolderTypeHelper.GetFriendlyName(folderType), folderType);
            return list;
        }

        public bool CanBeFolderType(FolderTypeAPSJF folderType)
        {
            return m_folderTypes.Contains(folderType);
        }

        public byte FolderTypeByte
        {
            // The numeric value of the type, which the owner stores next to
            // SiteFolderNameSLASHFolder.
            get { return (byte)m_folderType; }
        }

        public FolderTypeAF FolderTypeAF
        {
            // Converted by number through ToFolderType, so a current type that the narrower enum
            // does not define comes back as that enum's zero value.
            get { return ToFolderType<FolderTypeAF>(m_folderType); }
        }

        public FolderTypeAPF FolderTypeAPF
        {
            get { return ToFolderType<FolderTypeAPF>(m_folderType); }
        }

        public FolderTypeARF FolderTypeARF
        {
            get { return ToFolderType<FolderTypeARF>(m_folderType); }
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
        /// How the owner keeps the folder: "SiteFolderName/Folder" when site-relative, else the
        /// folder.
        /// </summary>
        public string SiteFolderNameSLASHFolder
        {
            // For SiteFolderRelative with site folder name Data and folder Images this gives
            // Data/Images; for any other type the site folder name is dropped and only the folder
            // is returned.
            get { return FormatSiteFolderNameSLASHFolder(m_folderType, m_siteFolderName, m_folder); }
        }

        /// <summary>
        /// The folder of the owner (IOwnerFolder) that relative folders are kept against.
        /// </summary>
        public string OwnerFolder
        {
            get
            {
                // Null when there is no parent or the parent does not implement IOwnerFolder; the
                // default branch of GetFolderPath then passes that null to Combine.
                var owner = Parent as IOwnerFolder;
                return owner == null ? null : owner.OwnerFolder;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The full folder: as kept when absolute, below the site folder when site-relative, else
        /// below the owner folder.
        /// </summary>
        public string GetFolderPath()
        {
            // Absolute returns the folder as kept. Every type other than Absolute and
            // SiteFolderRelative falls to the default branch and resolves against OwnerFolder.
            switch (m_folderType)
            {
                case FolderTypeAPSJF.Absolute:
                    return m_folder;
                case FolderTypeAPSJF.SiteFolderRelative:
                    return FolderTypeHelper.GetSiteFolderPath(m_folder, m_siteFolderName);
                default:
                    return FolderTypeHelper.Combine(OwnerFolder, m_folder);
            }
        }

        public string GetFolderPathAF()
        {
            // The AF, APF and ARF variants all give the same path as GetFolderPath; the limits on
            // the type are set when the editor is created, not here.
            return GetFolderPath();
        }

        public string GetFolderPathAPF()
        {
            return GetFolderPath();
        }

        public string GetFolderPathARF()
        {
            return GetFolderPath();
        }

        /// <summary>
        /// Keeps a full folder the shortest way the property allows: relative to the owner folder,
        /// else below a site folder of the current site, else absolute.
        /// </summary>
        public void SetFolderAndTryScanForRelativeFolder(string folder)
        {
            // Trimmed first, so stray spaces neither stop a match against the owner or site folder
            // nor end up in the kept value.
            folder = folder == null ? string.Empty : folder.Trim();
            string relative;
            string ownerFolder = OwnerFolder;
            // The types are tried in this order, each only when the editor allows it, and the
            // first one for which ScanForRelativePath reports a match wins. All three scan against
            // the same owner folder, so when Relative is allowed and matches, Project and Job are
            // never reached.
            foreach (var folderType in new[] { FolderTypeAPSJF.Relative, FolderTypeAPSJF.Project, FolderTypeAPSJF.Job })
            {
                if (CanBeFolderType(folderType) && FolderTypeHelper.ScanForRelativePath(folder, ownerFolder, out relative))
                {
                    // FolderType is set before Folder, so the last setter call re-runs the folder
                    // rule with both values final.
                    FolderType = folderType;
                    Folder = relative;
                    return;
                }
            }
            // Site folders are only scanned for rooted input; input that is not rooted goes
            // straight to Absolute. When several site folders match, the first one in
            // SiteConfigurationFolderList order is taken.
            if (CanBeFolderType(FolderTypeAPSJF.SiteFolderRelative) && Path.IsPathRooted(folder))
            {
                foreach (var siteFolder in SiteConfigurationFolderList.Instance)
                {
                    if (FolderTypeHelper.ScanForRelativePath(folder, siteFolder.Folder, out relative))
                    {
                        FolderType = FolderTypeAPSJF.SiteFolderRelative;
                        SiteFolderName = siteFolder.Name;
                        Folder = relative;
                        return;
                    }
                }
            }
            // This is the fallback when no allowed relative form fits. The input is kept as given,
            // and any earlier site folder name is cleared so that state from a previous
            // site-relative value does not remain.
            FolderType = FolderTypeAPSJF.Absolute;
            SiteFolderName = string.Empty;
            Folder = folder;
        }

        /// <summary>
        /// Asks the owner to set its default folder for this property.
        /// </summary>
        public void SetDefaultFolder()
        {
            var owner = Parent as IOwnerFolder;
            // Does nothing when the parent is not an IOwnerFolder; the property name tells the
            // owner which of its folder editors to reset.
            if (owner != null) owner.SetDefaultFolder(m_propertyName);
        }

        /// <summary>
        /// Splits "SiteFolderName/Folder"; a value with no site folder name (no '/' before the
        /// folder, or a rooted path) is all folder.
        /// </summary>
        public static void LoadSiteFolderNameAndFolder(string value, out string siteFolderName, out string folder)
        {
            value = value ?? string.Empty;
            // Only the first '/' separates; any later ones stay in the folder.
            int index = value.IndexOf(SITE_FOLDER_NAME_SEPARATOR);
            // The value stays a whole folder when the '/' is missing or first (index -1 or 0),
            // when the value is rooted, or when a backslash or colon comes before the '/'. For
            // example, Data/Images/A gives site Data and folder Images/A, while C:/Work and /Work
            // stay whole folders.
            if (index <= 0 || Path.IsPathRooted(value) || value.IndexOf('\\', 0, index) >= 0 || value.IndexOf(':', 0, index) >= 0)
            {
                siteFolderName = string.Empty;
                folder = value;
                return;
            }
            siteFolderName = value.Substring(0, index);
            folder = value.Substring(index + 1);
        }

        internal static string FormatSiteFolderNameSLASHFolder(FolderTypeAPSJF folderType, string siteFolderName, string folder)
        {
            if (folderType != FolderTypeAPSJF.SiteFolderRelative) return folder;
            return siteFolderName + SITE_FOLDER_NAME_SEPARATOR + folder;
        }

        internal static TFolderType ToFolderType<TFolderType>(FolderTypeAPSJF folderType) where TFolderType : struct
        {
            // Maps by number, not by name: the byte of the wide type becomes the value of the
            // narrower enum with the same number.
            object value = Enum.ToObject(typeof(TFolderType), (byte)folderType);
            // A number the narrower enum does not define yields default(TFolderType), its zero
            // value, instead of an undefined enum value.
            return Enum.IsDefined(typeof(TFolderType), value) ? (TFolderType)value : default(TFolderType);
        }

        internal static FolderTypeAPSJF[] GetFolderTypes<TFolderType>() where TFolderType : struct
        {
            // Each value of the narrower enum is turned into its number and read as a
            // FolderTypeAPSJF, so the allowed list holds the wide members that share those
            // numbers.
            return Enum.GetValues(typeof(TFolderType)).Cast<object>().Select(v => (FolderTypeAPSJF)Convert.ToByte(v)).ToArray();
        }

        public override string ToString()
        {
            return GetFolderPath();
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // CSLA Dependency rules: a change to FolderType or SiteFolderName re-runs the rules of
            // Folder, since ValidateFolderRule reads all three fields.
            BusinessRules.AddRule(new Dependency(FolderTypeProperty, FolderProperty));
            BusinessRules.AddRule(new Dependency(SiteFolderNameProperty, FolderProperty));
            BusinessRules.AddRule(new ValidateFolderRule(FolderProperty));
        }

        /// <summary>
        /// Required when the property is; the folder must fit its folder type; a site-relative one
        /// needs its site folder name.
        /// </summary>
        private class ValidateFolderRule : BusinessRule
        {
            public ValidateFolderRule(IPropertyInfo primaryProperty)
                : base(primaryProperty)
            {
            }

            protected override void Execute(IRuleContext context)
            {
                var target = (FolderEditor)context.Target;
                // An empty or blank folder passes unless the property is required. Site-relative
                // folders skip this test, so an empty folder below a site folder goes on to the
                // next checks.
                if (target.m_folder.Trim().Length == 0 && target.m_folderType != FolderTypeAPSJF.SiteFolderRelative)
                {
                    if (target.m_isRequired)
                        context.AddErrorResultRequiredRule(target.m_propertyFriendlyName);
                    return;
                }
                // A site-relative folder without a site folder name fails as required, even when
                // the property itself is optional.
                if (target.m_folderType == FolderTypeAPSJF.SiteFolderRelative && target.m_siteFolderName.Trim().Length == 0)
                {
                    context.AddErrorResultRequiredRule(StringsScb.SiteFolder);
                    return;
                }
                // The remaining checks depend on the folder type and are done by
                // FolderTypeHelper.ValidatePath; a null result adds no error.
                string error = FolderTypeHelper.ValidatePath(target.m_folderType, target.m_folder, target.m_propertyFriendlyName);
                if (error != null)
                    context.AddErrorResult(error);
            }
        }

        #endregion

        #region Factory Methods

        public static FolderEditor NewFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeAF folderType)
        {
            // The enum of the chosen overload sets the allowed types (all of its values) and, cast
            // by number, the starting type; CreateChild passes these arguments on to Child_Create.
            return DataPortal.CreateChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeAF>(), (FolderTypeAPSJF)folderType);
        }

        public static FolderEditor NewFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeAPF folderType)
        {
            return DataPortal.CreateChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeAPF>(), (FolderTypeAPSJF)folderType);
        }

        public static FolderEditor NewFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeARF folderType)
        {
            return DataPortal.CreateChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeARF>(), (FolderTypeAPSJF)folderType);
        }

        /// <param name="value">As the owner keeps it (SiteFolderNameSLASHFolder).</param>
        public static FolderEditor GetFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeAF folderType, string value)
        {
            // Works like NewFolderEditor but also passes the stored value, which Child_Fetch
            // splits or copies according to the starting folder type.
            return DataPortal.FetchChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeAF>(), (FolderTypeAPSJF)folderType, value);
        }

        public static FolderEditor GetFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeAPF folderType, string value)
        {
            return DataPortal.FetchChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeAPF>(), (FolderTypeAPSJF)folderType, value);
        }

        public static FolderEditor GetFolderEditor(IPropertyInfo property, bool isRequired, FolderTypeARF folderType, string value)
        {
            return DataPortal.FetchChild<FolderEditor>(property.Name, property.FriendlyName, isRequired, GetFolderTypes<FolderTypeARF>(), (FolderTypeAPSJF)folderType, value);
        }

        /// <summary>
        /// CSLA's data portal creates the object through this parameterless constructor; use the
        /// factories so that Load runs.
        /// </summary>
        public FolderEditor()
        {
        }

        #endregion

        #region Data Access

        private void Child_Create(string propertyName, string propertyFriendlyName, bool isRequired, FolderTypeAPSJF[] folderTypes, FolderTypeAPSJF folderType)
        {
            // Load must come before CheckRules, because the rule reads m_isRequired,
            // m_folderTypes-derived state and the folder type set here.
            Load(propertyName, propertyFriendlyName, isRequired, folderTypes, folderType);
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(string propertyName, string propertyFriendlyName, bool isRequired, FolderTypeAPSJF[] folderTypes, FolderTypeAPSJF folderType, string value)
        {
            Load(propertyName, propertyFriendlyName, isRequired, folderTypes, folderType);
            // The fields are written directly rather than through the setters, so loading raises
            // no change events. Only site-relative values are split at the first '/'; other types
            // keep the whole string as the folder.
            if (folderType == FolderTypeAPSJF.SiteFolderRelative)
                LoadSiteFolderNameAndFolder(value, out m_siteFolderName, out m_folder);
            else
                m_folder = value ?? string.Empty;
            BusinessRules.CheckRules();
        }

        private void Load(string propertyName, string propertyFriendlyName, bool isRequired, FolderTypeAPSJF[] folderTypes, FolderTypeAPSJF folderType)
        {
            m_propertyName = propertyName ?? string.Empty;
            m_propertyFriendlyName = propertyFriendlyName ?? string.Empty;
            m_isRequired = isRequired;
            m_folderTypes = folderTypes;
            m_folderType = folderType;
        }

        /// <summary>
        /// The owner writes the values in its own row; saving only marks the editor unchanged.
        /// </summary>
        private void Child_Insert()
        {
        }

        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            // Falls back to the generic folder name when the property was created without a
            // friendly name.
            get { return string.IsNullOrEmpty(m_propertyFriendlyName) ? StringsBiz.Folder : m_propertyFriendlyName; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Folders; }
        }
    }
}
