/*
 * Holds the settings the copier reads when it plans copies and superseded moves: the destination
 * root, whether and where earlier copies are moved, category subfolders, which revisions to copy
 * and how file names are tagged with the revision code. Each setting is a registered CSLA property
 * kept in a private backing field. The three tag-style flags are views over one private enum, and
 * SupersededFolder is worked out from other settings each time it is read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.IO;
using Csla;
using Csla.Data;

using Dravidor.Business.Csla;
using Dravidor.Business;
using Dravidor.Data;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class DocumentFilesCopyOptions : RalnoVel.TelriRex.Business.CtBusinessBase<DocumentFilesCopyOptions>
    {
        #region Data Access Constructor

        /// <summary>
        /// The factory below goes through the data portal, which creates the object using this
        /// constructor. Starting values come from the field initializers at the end of the class.
        /// </summary>
        public DocumentFilesCopyOptions()
        {
        }

        #endregion


        #region Business Rules

        /// <summary>
        /// No rules are added beyond those of the base class.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }


        #endregion
        #region Properties

        /// <summary>
        /// Limited to 260, the classic Windows MAX_PATH length.
        /// </summary>
        public static readonly PropertyInfo<string> DestinationFolderProperty = RP<string>(p => p.DestinationFolder, StringsBiz.DestinationFolder);
        [Required]
        [StringLength(260)]
        public string DestinationFolder
        {
            get { return GetProperty<string>(DestinationFolderProperty, m_destinationFolder); }
            set { SetProperty<string>(DestinationFolderProperty, ref m_destinationFolder, value); }
        }

        public static readonly PropertyInfo<bool> SupersedeExistingFilesProperty = RP<bool>(p => p.SupersedeExistingFiles);
        public bool SupersedeExistingFiles
        {
            get { return GetProperty<bool>(SupersedeExistingFilesProperty, m_supersedeExistingFiles); }
            set
            {
                SetProperty<bool>(SupersedeExistingFilesProperty, ref m_supersedeExistingFiles, value);
                // SupersededFolder's value depends on this flag, so bound views are told it has
                // changed as well.
                OnPropertyChanged(SupersededFolderProperty);
            }
        }

        public static readonly PropertyInfo<string> SupersededFolderProperty = RP<string>(p => p.SupersededFolder, Business.StringsCtb.SupersededFolder);
        /// <summary>
        /// Built once, when the type is first used, so the folder name keeps the resource text of
        /// that moment even if the culture changes later.
        /// </summary>
        private static readonly string SUPERSEDED = "(" + Business.StringsCtb.Superseded + ")";
        [StringLength(260)]
        public string SupersededFolder
        {
            // Returns empty when superseding is off. When no folder has been set, the default is
            // "(Superseded)" inside the destination folder, and it follows later changes to
            // DestinationFolder.
            get
            {
                if (!m_supersedeExistingFiles) return String.Empty;
                // For example, with DestinationFolder "D:\Out" this gives "D:\Out\" followed by
                // the bracketed resource text. While DestinationFolder is still empty,
                // Path.Combine returns only the bracketed name, which is a relative path.
                if (m_supersededFolder == String.Empty) return Path.Combine(m_destinationFolder, SUPERSEDED);
                return GetProperty<string>(SupersededFolderProperty, m_supersededFolder);
            }
            // The setter stores the value even while superseding is off. The getter hides it until
            // SupersedeExistingFiles is true again, and setting it back to empty restores the
            // default.
            set { SetProperty<string>(SupersededFolderProperty, ref m_supersededFolder, value); }
        }

        public static readonly PropertyInfo<bool> UseCategorySubfolderProperty = RP<bool>(p => p.UseCategorySubfolder);
        public bool UseCategorySubfolder
        {
            get { return GetProperty<bool>(UseCategorySubfolderProperty, m_useCategorySubfolder); }
            set { SetProperty<bool>(UseCategorySubfolderProperty, ref m_useCategorySubfolder, value); }
        }

        public static readonly PropertyInfo<bool> CopyAllRevisionsProperty = RP<bool>(p => p.CopyAllRevisions);
        public bool CopyAllRevisions
        {
            get { return GetProperty<bool>(CopyAllRevisionsProperty, m_copyAllRevisions); }
            set { SetProperty<bool>(CopyAllRevisionsProperty, ref m_copyAllRevisions, value); }
        }

        public static readonly PropertyInfo<bool> AppendRevisionCodeProperty = RP<bool>(p => p.AppendRevisionCode);
        public bool AppendRevisionCode
        {
            get { return GetProperty<bool>(AppendRevisionCodeProperty, m_appendRevisionCode); }
            set { SetProperty<bool>(AppendRevisionCodeProperty, ref m_appendRevisionCode, value); }
        }

        /// <summary>
        /// Only one tag style can be chosen at a time. The three public bool properties below are
        /// views of this single value.
        /// </summary>
        enum RevisionTagType
        {
            SquareBrackets,
            SpaceSquareBrackets,
            Underscore
        }

        /// <summary>
        /// Kept private, so only the three bool setters below change it, each through SetProperty
        /// on this property.
        /// </summary>
        private static readonly PropertyInfo<RevisionTagType> RevisionTagProperty = RP<RevisionTagType>(p => p.RevisionTag);
        private RevisionTagType RevisionTag
        {
            get { return GetProperty<RevisionTagType>(RevisionTagProperty, m_revisionTagType); }
            set { SetProperty<RevisionTagType>(RevisionTagProperty, ref m_revisionTagType, value); }
        }

        public static readonly PropertyInfo<bool> AppendSquareBracketsRevisionCodeProperty = RP<bool>(p => p.AppendSquareBracketsRevisionCode);
        public bool AppendSquareBracketsRevisionCode
        {
            // All three getters compare the same enum field, so exactly one of them is true at a
            // time. For example, setting AppendUnderscoreRevisionCode to true makes this getter
            // return false.
            get { return m_revisionTagType == RevisionTagType.SquareBrackets; }
            // Setting false does nothing; a style is deselected only by setting a different one to
            // true.
            set { if (value) RevisionTag = RevisionTagType.SquareBrackets; }
        }

        public static readonly PropertyInfo<bool> AppendSpaceSquareBracketsRevisionCodeProperty = RP<bool>(p => p.AppendSpaceSquareBracketsRevisionCode);
        public bool AppendSpaceSquareBracketsRevisionCode
        {
            get { return m_revisionTagType == RevisionTagType.SpaceSquareBrackets; }
            set { if (value) RevisionTag = RevisionTagType.SpaceSquareBrackets; }
        }

        public static readonly PropertyInfo<bool> AppendUnderscoreRevisionCodeProperty = RP<bool>(p => p.AppendUnderscoreRevisionCode);
        public bool AppendUnderscoreRevisionCode
        {
            get { return m_revisionTagType == RevisionTagType.Underscore; }
            set { if (value) RevisionTag = RevisionTagType.Underscore; }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns a new instance through the data portal's create path instead of calling the
        /// constructor directly.
        /// </summary>
        public static DocumentFilesCopyOptions NewDocumentFilesCopyOptions()
        {
            return DataPortal.Create<DocumentFilesCopyOptions>();
        }

        #endregion
        
        #region Protected members
        /// <summary>
        /// Singular and plural display names come from the shared string resources.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return Dravidor.Business.StringsBiz.Option; }
        }

        protected override string FriendlyNamePlural
        {
            get { return Dravidor.Business.StringsBiz.Options; }
        }

        #endregion

        #region Back fields
        /// <summary>
        /// Read directly by the SupersededFolder getter when it builds the default path, so the
        /// current value is used on every read.
        /// </summary>
        private string m_destinationFolder = String.Empty;
        /// <summary>
        /// Defaults are: supersede on, category subfolders on, no revision tag, square brackets,
        /// current revision only.
        /// </summary>
        private bool m_supersedeExistingFiles = true;
        private string m_supersededFolder = String.Empty;
        private bool m_useCategorySubfolder = true;
        /// <summary>
        /// While this stays false, the copier's AppendRevisionCode returns names unchanged, so the
        /// tag style below has no effect.
        /// </summary>
        private bool m_appendRevisionCode = false;
        private RevisionTagType m_revisionTagType = RevisionTagType.SquareBrackets;
        /// <summary>
        /// False makes the copier take only each document's current Revision instead of all of its
        /// Revisions.
        /// </summary>
        private bool m_copyAllRevisions = false;
        #endregion
    }
}
