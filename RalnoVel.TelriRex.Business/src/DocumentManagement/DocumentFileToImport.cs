/*
 * Holds one file queued for import as a document: its selection, whether it stays put or is copied
 * or moved to a destination folder, and the number, revision code, titles and other values that go
 * with it. The settings for revision parse mode, up to four prefix/suffix pairs, revision and
 * number formats and title splitting feed TryParseValues. TryParseValues derives Number and
 * RevisionCode from the file name. It then passes the character positions that the
 * DocumentUtilities helpers report to ExtractTitles and SplitTitles to fill Title1–Title4.
 * Business rules hold it together: a TryParseValuesRule on each parse setting reparses whenever
 * that setting changes, Dependency rules re-run checks on related properties, and further rules
 * force a move for temp files and require a destination folder and prefixes on selected items.
 * Instances come from NewDocumentFileToImport, whose Child_Create writes fields directly and then
 * runs every rule once, which performs the first parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Gets the Selected flag and its m_selected field from SelectableBusinessBase. The validation
    /// rules below return without an error for unselected items, so only selected files can be
    /// invalid.
    /// </summary>
    [System.Serializable()]
    public class DocumentFileToImport : SelectableBusinessBase<DocumentFileToImport>, IHasTags
    {
        #region Business Properties and Methods

        //declare members
        private string m_fileName = string.Empty;
        /// <summary>
        /// The default None leaves the file where it is, and DestinationFileName then returns the
        /// source path unchanged.
        /// </summary>
        private FileCopyMoveMode m_fileCopyMoveMode = FileCopyMoveMode.None;
        private string m_destinationFolder = string.Empty;

        /// <summary>
        /// While false (the default), TryParseValues overwrites Number, RevisionCode and the titles
        /// from the file name. While true, parsing returns at once and leaves hand-entered values
        /// alone.
        /// </summary>
        private bool m_isValuesEditable = false;
        private bool m_useNumberFormat = false;
        private string m_numberFormat = string.Empty;
        private DocumentRevisionParseType m_parseRevision = DocumentRevisionParseType.NoRevisionCode;
        /// <summary>
        /// The defaults give three active delimiter pairs, tried in order: "_" with no suffix, "("
        /// with ")" and "[" with "]". Pair 4 stays inactive because PrefixSuffixes skips a pair
        /// whose prefix is empty.
        /// </summary>
        private string m_prefix1 = "_";
        private string m_suffix1 = string.Empty;
        private string m_prefix2 = "(";
        private string m_suffix2 = ")";
        private string m_prefix3 = "[";
        private string m_suffix3 = "]";
        private string m_prefix4 = string.Empty;
        private string m_suffix4 = string.Empty;
        private bool m_requirePrecedingDigit = false;
        private string m_revisionFormat = string.Empty;
        private DocumentTitleParseType m_parseTitles = DocumentTitleParseType.DontParse;
        private string m_splitTitlesBy = string.Empty;
        private bool m_parseTitle1 = true;
        private bool m_parseTitle2 = true;
        private bool m_parseTitle3 = true;
        private bool m_parseTitle4 = true;

        /// <summary>
        /// These fields hold the values parsed from the file name. TryParseValues rewrites them on
        /// every reparse unless IsValuesEditable is true.
        /// </summary>
        private string m_number = string.Empty;
        private string m_revisionCode = string.Empty;
        private string m_title1 = string.Empty;
        private string m_title2 = string.Empty;
        private string m_title3 = string.Empty;
        private string m_title4 = string.Empty;
        private string m_alternativeCode = string.Empty;
        private string m_description = string.Empty;
        /// <summary>
        /// Both dates are held in UTC and start at midnight today local time converted to UTC.
        /// Their getters convert back to local time.
        /// </summary>
        private DateTime m_date = DateTime.Today.ToUniversalTime();
        private bool m_hasDateReceived = false;
        private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();
        private string m_transmittalNumber = string.Empty;
        private string m_status = string.Empty;
        private string m_comment = string.Empty;
        private string m_tags = string.Empty;
        /// <summary>
        /// Cache for TagsValueItem. It is built lazily from m_tags and rebuilt whenever Tags
        /// changes.
        /// </summary>
        private TagsValueItem m_tagsValueItem = null;
        private string m_notes = string.Empty;

        #region Core Properties and Methods

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        public string FileName
        {
            get
            {
                return GetProperty<string>(FileNameProperty, m_fileName);
            }
            // The setter is private, so after creation only RenameFile changes the path.
            // Child_Create writes m_fileName directly.
            private set
            {
                SetProperty<string>(FileNameProperty, ref m_fileName, value);
            }
        }

        /// <summary>
        /// Renames the file on disk, then brings the object in line: it updates the path, notifies
        /// the properties derived from it and reparses the values, because Name is the parse input.
        /// </summary>
        public void RenameFile(string newFileName) 
        {
            // The file moves first. If File.Move throws, FileName keeps the old path and nothing
            // is reparsed.
            System.IO.File.Move(m_fileName, newFileName);
            FileName = newFileName;
            // Name and CurrentFolder are computed from m_fileName and have no field of their own,
            // so SetProperty on FileName does not notify them; they are raised here by hand.
            OnPropertyChanged(NameProperty);
            OnPropertyChanged(CurrentFolderProperty);
            // Has no effect while IsValuesEditable is true, in which case the old Number and
            // titles remain even though the name changed.
            TryParseValues();
        }

        public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
        public string FileExtension
        {
            get
            {
                // FileExtension and FileExtensionNoDot differ only in the second flag passed to
                // PathHelper.GetExtension. Both read the current path on every call.
                return PathHelper.GetExtension(m_fileName, true, true);
            }
        }

        public static readonly PropertyInfo<string> FileExtensionNoDotProperty = RP<string>(p => p.FileExtensionNoDot, StringsBiz.FileExtension);
        public string FileExtensionNoDot
        {
            get
            {
                return PathHelper.GetExtension(m_fileName, false, true);
            }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name
        {
            get
            {
                // This is the string that all parsing works on: no folder and no extension. For
                // example, "C:\In\A-100 Site Plan.pdf" gives "A-100 Site Plan".
                return System.IO.Path.GetFileNameWithoutExtension(m_fileName);
            }
        }

        public static readonly PropertyInfo<string> CurrentFolderProperty = RP<string>(p => p.CurrentFolder, StringsCtb.CurrentFolder);
        public string CurrentFolder
        {
            get
            {
                return System.IO.Path.GetDirectoryName(m_fileName);
            }
        }

        public static readonly PropertyInfo<bool> IsArchiveProperty = RP<bool>(p => p.IsArchive, StringsBiz.Archive);
        public bool IsArchive
        {
            get
            {
                // Only the last extension counts, lower-cased so the match ignores case.
                // "Backup.ZIP" gives ".zip" and is an archive; "data.tar.gz" gives ".gz", which is
                // not listed, so it is not.
                string fileEx = Path.GetExtension(m_fileName).ToLower();
                // Path.GetExtension returns either a dotted extension or an empty string. An empty
                // one becomes ".", which matches no case, so a file without an extension is never
                // an archive.
                if (!fileEx.StartsWith("."))
                    fileEx = "." + fileEx;

                switch (fileEx)
                {
                    case ".7z":
                    case ".ar":
                    case ".arj":
                    case ".bzip2":
                    case ".cab":
                    case ".chm":
                    case ".cpio":
                    case ".cramfs":
                    case ".dmg":
                    case ".ext":
                    case ".fat":
                    case ".gpt":
                    case ".gzip":
                    case ".hfs":
                    case ".ihex":
                    case ".iso":
                    case ".lzh":
                    case ".lzma":
                    case ".mbr":
                    case ".msi":
                    case ".nsis":
                    case ".ntfs":
                    case ".qcow2":
                    case ".rar":
                    case ".rpm":
                    case ".squashfs":
                    case ".udf":
                    case ".uefi":
                    case ".tar":
                    case ".vdi":
                    case ".vhd":
                    case ".vmdk":
                    case ".wim":
                    case ".xar":
                    case ".xz":
                    case ".z":
                    case ".zip":
                        return true;
                    default:
                        return false;
                }
            }
        }

        public static readonly PropertyInfo<bool> IsTempFileProperty = RP<bool>(p => p.IsTempFile);
        /// <summary>
        /// Set only in Child_Create. TempFileRule reads it to force FileCopyMoveMode to Move.
        /// </summary>
        public bool IsTempFile { get; private set; }

        public static readonly PropertyInfo<bool> IsNotTempFileProperty = RP<bool>(p => p.IsNotTempFile);
        public bool IsNotTempFile
        {
            get
            {
                return !IsTempFile;
            }
        }

        public static readonly PropertyInfo<FileCopyMoveMode> FileCopyMoveModeProperty = RP<FileCopyMoveMode>(p => p.FileCopyMoveMode);
        public FileCopyMoveMode FileCopyMoveMode
        {
            get
            {
                return GetProperty<FileCopyMoveMode>(FileCopyMoveModeProperty, m_fileCopyMoveMode);
            }
            set
            {
                SetProperty<FileCopyMoveMode>(FileCopyMoveModeProperty, ref m_fileCopyMoveMode, value);
                // IsCopyOrMoveToDestinationFolder is computed from the mode, so its change is
                // raised here. The destination folder properties are refreshed through the
                // Dependency rules in AddBusinessRules.
                OnPropertyChanged(IsCopyOrMoveToDestinationFolderProperty);
            }
        }

        public static readonly PropertyInfo<bool> IsLeaveFileInCurrentFolderProperty = RP<bool>(p => p.IsLeaveFileInCurrentFolder);
        public bool IsLeaveFileInCurrentFolder
        {
            get
            {
                // These three flags work as a radio group over FileCopyMoveMode. Setting one to
                // true selects its mode, and setting it to false does nothing, so exactly one of
                // the three reads true at any time. Each change goes through the FileCopyMoveMode
                // setter, so TempFileRule can still override the choice.
                return (m_fileCopyMoveMode == FileCopyMoveMode.None);
            }
            set
            {
                if (value)
                    FileCopyMoveMode = FileCopyMoveMode.None;
            }
        }

        public static readonly PropertyInfo<bool> IsCopyToDestinationFolderProperty = RP<bool>(p => p.IsCopyToDestinationFolder);
        public bool IsCopyToDestinationFolder
        {
            get
            {
                return (m_fileCopyMoveMode == FileCopyMoveMode.Copy);
            }
            set
            {
                if (value)
                    FileCopyMoveMode = FileCopyMoveMode.Copy;
            }
        }

        public static readonly PropertyInfo<bool> IsMoveToDestinationFolderProperty = RP<bool>(p => p.IsMoveToDestinationFolder);
        public bool IsMoveToDestinationFolder
        {
            get
            {
                return (m_fileCopyMoveMode == FileCopyMoveMode.Move);
            }
            set
            {
                if (value)
                    FileCopyMoveMode = FileCopyMoveMode.Move;
            }
        }

        public static readonly PropertyInfo<bool> IsCopyOrMoveToDestinationFolderProperty = RP<bool>(p => p.IsCopyOrMoveToDestinationFolder);
        public bool IsCopyOrMoveToDestinationFolder
        {
            get
            {
                return m_fileCopyMoveMode != FileCopyMoveMode.None;
            }
        }

        public static readonly PropertyInfo<string> DestinationFolderProperty = RP<string>(p => p.DestinationFolder, StringsBiz.DestinationFolder);
        public string DestinationFolder
        {
            get
            {
                return GetProperty<string>(DestinationFolderProperty, m_destinationFolder);
            }
            set
            {
                // DestinationFolderDisplay and DestinationFileName are computed from this field,
                // so they are notified here.
                SetProperty<string>(DestinationFolderProperty, ref m_destinationFolder, value);
                OnPropertyChanged(DestinationFolderDisplayProperty);
                OnPropertyChanged(DestinationFileNameProperty);
            }
        }

        public static readonly PropertyInfo<string> DestinationFolderDisplayProperty = RP<string>(p => p.DestinationFolderDisplay, StringsBiz.DestinationFolder);
        public string DestinationFolderDisplay
        {
            get
            {
                // While the mode is None, any folder kept from earlier is hidden, but it is
                // preserved and shows again when Copy or Move is chosen.
                if (m_fileCopyMoveMode != FileCopyMoveMode.None)
                    return m_destinationFolder;
                else
                    return string.Empty;
            }
        }

        public static readonly PropertyInfo<string> DestinationFileNameProperty = RP<string>(p => p.DestinationFileName);
        public string DestinationFileName
        {
            get
            {
                // With Copy or Move, the target is the destination folder plus the source file's
                // name. For example, "C:\In\A-100.pdf" with the folder "D:\Docs" gives
                // "D:\Docs\A-100.pdf".
                if (m_fileCopyMoveMode == FileCopyMoveMode.None)
                    return m_fileName;
                else
                {
                    string fileName = System.IO.Path.GetFileName(m_fileName);
                    // With an empty destination folder, Path.Combine returns just the file name,
                    // with no folder at all.
                    string destinationFileName = System.IO.Path.Combine(m_destinationFolder, fileName);
                    return destinationFileName;
                }
            }
        }

        #endregion

        #region Title Parsing

        public static readonly PropertyInfo<bool> IsValuesEditableProperty = RP<bool>(p => p.IsValuesEditable);
        public bool IsValuesEditable
        {
            get
            {
                return GetProperty<bool>(IsValuesEditableProperty, m_isValuesEditable);
            }
            set
            {
                SetProperty<bool>(IsValuesEditableProperty, ref m_isValuesEditable, value);
            }
        }

        public static readonly PropertyInfo<bool> IsValuesReadOnlyProperty = RP<bool>(p => p.IsValuesReadOnly);
        public bool IsValuesReadOnly
        {
            get
            {
                // Computed inverse of IsValuesEditable. The Dependency rule on IsValuesEditable
                // re-runs its rules when the flag changes.
                return !m_isValuesEditable;
            }
        }

        public static readonly PropertyInfo<bool> UseNumberFormatProperty = RP<bool>(p => p.UseNumberFormat);
        public bool UseNumberFormat 
        {
            get
            {
                return GetProperty<bool>(UseNumberFormatProperty, m_useNumberFormat);
            }
            set
            {
                SetProperty<bool>(UseNumberFormatProperty, ref m_useNumberFormat, value);
            }
        }

        public static readonly PropertyInfo<string> NumberFormatProperty = RP<string>(p => p.NumberFormat, StringsCtb.NumberFormat);
        public string NumberFormat 
        {
            get
            {
                return GetProperty<string>(NumberFormatProperty, m_numberFormat);
            }
            set
            {
                SetProperty<string>(NumberFormatProperty, ref m_numberFormat, value);
            }
        }

        public static readonly PropertyInfo<DocumentRevisionParseType> ParseRevisionProperty = RP<DocumentRevisionParseType>(p => p.ParseRevision);
        public DocumentRevisionParseType ParseRevision 
        {
            get
            {
                return GetProperty<DocumentRevisionParseType>(ParseRevisionProperty, m_parseRevision);
            }
            set
            {
                // Setting the same mode again returns before SetProperty, so neither the
                // TryParseValuesRule nor the Dependency rules on the prefixes run.
                if (m_parseRevision == value)
                    return;
                SetProperty<DocumentRevisionParseType>(ParseRevisionProperty, ref m_parseRevision, value);
            }
        }

        
        public static readonly PropertyInfo<bool> IsNoRevisionCodeProperty = RP<bool>(p => p.IsNoRevisionCode, StringsCtb.NoRevisionCode);
        public bool IsNoRevisionCode
        {
            get
            {
                // This flag and the next two mirror ParseRevision in the same radio-group way as
                // the copy/move flags: true selects the mode and false is ignored.
                return (m_parseRevision == DocumentRevisionParseType.NoRevisionCode);
            }
            set
            {
                if (value)
                    ParseRevision = DocumentRevisionParseType.NoRevisionCode;
            }
        }

        public static readonly PropertyInfo<bool> UsePrefixSuffixProperty = RP<bool>(p => p.UsePrefixSuffix, StringsCtb.UsePrefixSuffix);
        public bool UsePrefixSuffix
        {
            get
            {
                return (m_parseRevision == DocumentRevisionParseType.UsePrefixSuffix);
            }
            set
            {
                if (value)
                    ParseRevision = DocumentRevisionParseType.UsePrefixSuffix;
            }
        }

        public static readonly PropertyInfo<bool> UseRevisionFormatProperty = RP<bool>(p => p.UseRevisionFormat, StringsCtb.UseRevisionFormat);
        public bool UseRevisionFormat
        {
            get
            {
                return (m_parseRevision == DocumentRevisionParseType.UseRevisionFormat);
            }
            set
            {
                if (value)
                    ParseRevision = DocumentRevisionParseType.UseRevisionFormat;
            }
        }

        public static readonly PropertyInfo<string> Prefix1Property = RP<string>(p => p.Prefix1, StringsBiz.Prefix + " 1");
        public string Prefix1
        {
            get
            {
                return GetProperty<string>(Prefix1Property, m_prefix1);
            }
            set
            {
                SetProperty<string>(Prefix1Property, ref m_prefix1, value);
            }
        }

        public static readonly PropertyInfo<string> Suffix1Property = RP<string>(p => p.Suffix1, StringsBiz.Suffix + " 1");
        public string Suffix1
        {
            get
            {
                return GetProperty<string>(Suffix1Property, m_suffix1);
            }
            set
            {
                SetProperty<string>(Suffix1Property, ref m_suffix1, value);
            }
        }
        public static readonly PropertyInfo<string> Prefix2Property = RP<string>(p => p.Prefix2, StringsBiz.Prefix + " 2");
        public string Prefix2 
        {
            get { return GetProperty<string>(Prefix2Property, m_prefix2); }
            set { SetProperty<string>(Prefix2Property, ref m_prefix2, value); }
        }
        public static readonly PropertyInfo<string> Suffix2Property = RP<string>(p => p.Suffix2, StringsBiz.Suffix + " 2");
        public string Suffix2
        {
            get { return GetProperty<string>(Suffix2Property, m_suffix2); }
            set { SetProperty<string>(Suffix2Property, ref m_suffix2, value); }
        }
        public static readonly PropertyInfo<string> Prefix3Property = RP<string>(p => p.Prefix3, StringsBiz.Prefix + " 3");
        public string Prefix3
        {
            get { return GetProperty<string>(Prefix3Property, m_prefix3); }
            set { SetProperty<string>(Prefix3Property, ref m_prefix3, value); }
        }
        public static readonly PropertyInfo<string> Suffix3Property = RP<string>(p => p.Suffix3, StringsBiz.Suffix + " 3");
        public string Suffix3
        {
            get { return GetProperty<string>(Suffix3Property, m_suffix3); }
            set { SetProperty<string>(Suffix3Property, ref m_suffix3, value); }
        }
        public static readonly PropertyInfo<string> Prefix4Property = RP<string>(p => p.Prefix4, StringsBiz.Prefix + " 4");
        public string Prefix4
        {
            get { return GetProperty<string>(Prefix4Property, m_prefix4); }
            set { SetProperty<string>(Prefix4Property, ref m_prefix4, value); }
        }
        public static readonly PropertyInfo<string> Suffix4Property = RP<string>(p => p.Suffix4, StringsBiz.Suffix + " 4");
        public string Suffix4
        {
            get { return GetProperty<string>(Suffix4Property, m_suffix4); }
            set { SetProperty<string>(Suffix4Property, ref m_suffix4, value); }
        }

        /// <summary>
        /// One candidate pair of delimiters around a revision code. The suffix may be empty, as
        /// with the default "_".
        /// </summary>
        private class PrefixSuffix
        {
            public string Prefix { get; set; }
            public string Suffix { get; set; }
        }

        private class PrefixSuffixList: List<PrefixSuffix>
        {
            /// <summary>
            /// Adds a pair only when the prefix is non-empty and returns it. A null or empty prefix
            /// adds nothing and returns null, which is how an unused pair drops out of parsing.
            /// </summary>
            public PrefixSuffix Add(string prefix, string suffix)
            {
                if (string.IsNullOrEmpty(prefix))
                    return null;
                PrefixSuffix prefixSuffix = new PrefixSuffix { Prefix = prefix, Suffix = suffix };
                // The argument is a PrefixSuffix, so this call resolves to List<T>.Add and not
                // back to this overload.
                Add(prefixSuffix);
                return prefixSuffix;
            }
        }

        private PrefixSuffixList PrefixSuffixes
        {
            get
            {
                // A fresh list is built from the current fields on every read, in pair order 1 to
                // 4, which is the order TryParseValues tries them. With the defaults it holds
                // three entries.
                PrefixSuffixList prefixSuffixes = new PrefixSuffixList();
                prefixSuffixes.Add(m_prefix1, m_suffix1);
                prefixSuffixes.Add(m_prefix2, m_suffix2);
                prefixSuffixes.Add(m_prefix3, m_suffix3);
                prefixSuffixes.Add(m_prefix4, m_suffix4);
                return prefixSuffixes;
            }
        }

        public static readonly PropertyInfo<bool> RequirePrecedingDigitProperty = RP<bool>(p => p.RequirePrecedingDigit, StringsCtb.RequirePrecedingDigit);
        public bool RequirePrecedingDigit 
        { 
            get 
            { 
                // Passed unchanged to DocumentUtilities.TryParseNumberAndRevision; its effect is
                // decided there.
                return GetProperty<bool>(RequirePrecedingDigitProperty, m_requirePrecedingDigit); 
            } 
            set 
            { 
                SetProperty<bool>(RequirePrecedingDigitProperty, ref m_requirePrecedingDigit, value); 
            } 
        }

        public static readonly PropertyInfo<string> RevisionFormatProperty = RP<string>(p => p.RevisionFormat, StringsCtb.RevisionFormat);
        public string RevisionFormat
        {
            get
            {
                return GetProperty<string>(RevisionFormatProperty, m_revisionFormat);
            }
            set
            {
                SetProperty<string>(RevisionFormatProperty, ref m_revisionFormat, value);
            }
        }

        public static readonly PropertyInfo<DocumentTitleParseType> ParseTitlesProperty = RP<DocumentTitleParseType>(p => p.ParseTitles, StringsCtb.ParseTitles);
        public DocumentTitleParseType ParseTitles 
        {
            get
            {
                return GetProperty<DocumentTitleParseType>(ParseTitlesProperty, m_parseTitles);
            }
            set
            {
                SetProperty<DocumentTitleParseType>(ParseTitlesProperty, ref m_parseTitles, value);
            }
        }

        public static readonly PropertyInfo<string> SplitTitlesByProperty = RP<string>(p => p.SplitTitlesBy, StringsCtb.SplitTitlesBy);
        public string SplitTitlesBy
        {
            get
            {
                return GetProperty<string>(SplitTitlesByProperty, m_splitTitlesBy);
            }
            set
            {
                SetProperty<string>(SplitTitlesByProperty, ref m_splitTitlesBy, value);
            }
        }

        public static readonly PropertyInfo<bool> ParseTitle1Property = RP<bool>(p => p.ParseTitle1, StringsCtb.ParseTitle + " 1");
        public bool ParseTitle1
        {
            get
            {
                return GetProperty<bool>(ParseTitle1Property, m_parseTitle1);
            }
            set
            {
                SetProperty<bool>(ParseTitle1Property, ref m_parseTitle1, value);
            }
        }

        public static readonly PropertyInfo<bool> ParseTitle2Property = RP<bool>(p => p.ParseTitle2, StringsCtb.ParseTitle + " 2");
        public bool ParseTitle2
        {
            get
            {
                return GetProperty<bool>(ParseTitle2Property, m_parseTitle2);
            }
            set
            {
                SetProperty<bool>(ParseTitle2Property, ref m_parseTitle2, value);
            }
        }

        public static readonly PropertyInfo<bool> ParseTitle3Property = RP<bool>(p => p.ParseTitle3, StringsCtb.ParseTitle + " 3");
        public bool ParseTitle3
        {
            get
            {
                return GetProperty<bool>(ParseTitle3Property, m_parseTitle3);
            }
            set
            {
                SetProperty<bool>(ParseTitle3Property, ref m_parseTitle3, value);
            }
        }

        public static readonly PropertyInfo<bool> ParseTitle4Property = RP<bool>(p => p.ParseTitle4, StringsCtb.ParseTitle + " 4");
        public bool ParseTitle4
        {
            get
            {
                return GetProperty<bool>(ParseTitle4Property, m_parseTitle4);
            }
            set
            {
                SetProperty<bool>(ParseTitle4Property, ref m_parseTitle4, value);
            }
        }

        #endregion

        #region Key Properties

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        public string Number 
        { 
            get 
            { 
                return GetProperty<string>(NumberProperty, m_number); 
            } 
            set 
            { 
                SetProperty<string>(NumberProperty, ref m_number, value); 
            } 
        }

        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        public string RevisionCode 
        { 
            get 
            {
                return GetProperty<string>(RevisionCodeProperty, m_revisionCode); 
            } 
            set 
            { 
                SetProperty<string>(RevisionCodeProperty, ref m_revisionCode, value); 
            } 
        }

        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        /// <summary>
        /// The four titles, AlternativeCode, Description, TransmittalNumber, Status and Comment
        /// each carry a 255-character limit as a data annotation.
        /// </summary>
        [StringLength(255)]
        public string Title1 
        { 
            get 
            {
                return GetProperty<string>(Title1Property, m_title1); 
            } 
            set 
            { 
                SetProperty<string>(Title1Property, ref m_title1, value); 
            } 
        }

        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        [StringLength(255)]
        public string Title2 
        { 
            get 
            {
                return GetProperty<string>(Title2Property, m_title2); 
            } 
            set 
            { 
                SetProperty<string>(Title2Property, ref m_title2, value); 
            } 
        }

        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        [StringLength(255)]
        public string Title3 
        { 
            get 
            {
                return GetProperty<string>(Title3Property, m_title3); 
            } 
            set 
            { 
                SetProperty<string>(Title3Property, ref m_title3, value); 
            } 
        }

        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        [StringLength(255)]
        public string Title4 
        { 
            get 
            {
                return GetProperty<string>(Title4Property, m_title4); 
            } 
            set 
            { 
                SetProperty<string>(Title4Property, ref m_title4, value); 
            } 
        }

        /// <summary>
        /// When a prefix changes, fills in the matching suffix for the prefixes
        /// TryGetMatchingSuffix knows about. For example, setting Prefix2 to "[" sets Suffix2 to
        /// "]", and setting Prefix1 to "_" clears Suffix1. An unknown prefix leaves the suffix as
        /// typed.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            string suffix;
            // Each suffix is set through its property, so the suffix's own rules run, including
            // its TryParseValuesRule and the Dependency rule that rechecks the prefix.
            if (propertyInfo == Prefix1Property && TryGetMatchingSuffix(m_prefix1, out suffix))
                Suffix1 = suffix;
            if (propertyInfo == Prefix2Property && TryGetMatchingSuffix(m_prefix2, out suffix))
                Suffix2 = suffix;
            if (propertyInfo == Prefix3Property && TryGetMatchingSuffix(m_prefix3, out suffix))
                Suffix3 = suffix;
            if (propertyInfo == Prefix4Property && TryGetMatchingSuffix(m_prefix4, out suffix))
                Suffix4 = suffix;
        }

        /// <summary>
        /// Maps the three delimiter prefixes it knows to their closing suffix. Any other prefix,
        /// including an empty one, returns false with a null suffix, which the caller ignores.
        /// </summary>
        private static bool TryGetMatchingSuffix(string prefix, out string suffix)
        {
            switch (prefix)
            {
                case "(":
                    suffix = ")";
                    return true;
                case "[":
                    suffix = "]";
                    return true;
                case "_":
                    suffix = string.Empty;
                    return true;
                default:
                    suffix = null;
                    return false;
            }
        }

        /// <summary>
        /// Watches the Selected flag inherited from the base class, because DestinationFolderRule
        /// and PrefixRequiredRule only report errors for selected items.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == SelectedProperty.Name)
            {
                // Selecting an item rechecks every rule so its errors appear. Deselecting an
                // invalid item rechecks too, and since the rules now return without errors, its
                // old errors are cleared. Deselecting an item that is already valid needs no
                // recheck.
                if (Selected || !IsValid)
                    BusinessRules.CheckRules();
            }
        }

        public static readonly PropertyInfo<string> AlternativeCodeProperty = RP<string>(p => p.AlternativeCode, StringsCtb.AlternativeRevisionCode);
        [StringLength(255)]
        public string AlternativeCode 
        {
            get 
            { 
                return GetProperty<string>(AlternativeCodeProperty, m_alternativeCode); 
            } 
            set 
            { 
                SetProperty<string>(AlternativeCodeProperty, ref m_alternativeCode, value); 
            } 
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        [StringLength(255)]
        public string Description 
        {
            get 
            { 
                return GetProperty<string>(DescriptionProperty, m_description); 
            } 
            set 
            {
                // Assigning the same text returns early, so no change is raised.
                if (m_description == value)
                    return;
                SetProperty<string>(DescriptionProperty, ref m_description, value); 
            } 
        }

        public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
        [RangeDate]
        public DateTime Date 
        {
            // The getter reads the field directly in local time, without GetProperty. The setter
            // stores the value in UTC, so the local date round-trips.
            get { return m_date.ToLocalTime(); }
            set { SetProperty<DateTime>(DateProperty, ref m_date, value.ToUniversalTime()); } 
        }

        public static readonly PropertyInfo<bool> HasDateReceivedProperty = RP<bool>(p => p.HasDateReceived, StringsCtb.DateReceived);
        public bool HasDateReceived 
        {
            get
            {
                return GetProperty<bool>(HasDateReceivedProperty, m_hasDateReceived);
            }
            set
            {
                // Assigning the same flag returns early. Otherwise both date properties are
                // raised, because DateReceivedOrNull depends on this flag.
                if (m_hasDateReceived == value)
                    return;
                SetProperty<bool>(HasDateReceivedProperty, ref m_hasDateReceived, value);
                OnPropertyChanged(DateReceivedProperty);
                OnPropertyChanged(DateReceivedOrNullProperty);
            }
        }

        public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
        [RangeDate]
        public DateTime DateReceived 
        {
            get { 
                return m_dateReceived.ToLocalTime();}
            set 
            { 
                SetProperty<DateTime>(DateReceivedProperty, ref m_dateReceived, value.ToUniversalTime());
                OnPropertyChanged(DateReceivedOrNullProperty);
            } 
        }

        public static readonly PropertyInfo<DateTime?> DateReceivedOrNullProperty = RP<DateTime?>(p => p.DateReceivedOrNull, StringsCtb.DateReceived);
        public DateTime? DateReceivedOrNull 
        {
            // Passes the HasDateReceived flag together with the local date to ToNullableDateTime.
            get { return DateReceived.ToNullableDateTime(m_hasDateReceived); }
            set
            {
                // A value turns the flag on and stores the date. Null only turns the flag off, so
                // the stored date survives and shows again if HasDateReceived is later set to
                // true.
                if (value.HasValue)
                {
                    HasDateReceived = true;
                    DateReceived = value.Value;
                }
                else
                    HasDateReceived = false;
            }
        }

        public static readonly PropertyInfo<string> TransmittalNumberProperty = RP<string>(p => p.TransmittalNumber, StringsCtb.TransmittalNumber);
        [StringLength(255)]
        public string TransmittalNumber 
        { 
            get 
            {
                return GetProperty<string>(TransmittalNumberProperty, m_transmittalNumber); 
            } 
            set 
            { 
                SetProperty<string>(TransmittalNumberProperty, ref m_transmittalNumber, value); 
            } 
        }

        public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsCtb.RevisionStatus);
        [StringLength(255)]
        public string Status 
        { 
            get 
            {
                return GetProperty<string>(StatusProperty, m_status); 
            } 
            set 
            {
                if (m_status == value)
                    return;
                SetProperty<string>(StatusProperty, ref m_status, value); 
            } 
        }

        public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);
        [StringLength(255)]
        public string Comment 
        { 
            get 
            {
                return GetProperty<string>(CommentProperty, m_comment); 
            } 
            set 
            { 
                SetProperty<string>(CommentProperty, ref m_comment, value); 
            } 
        }

        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
        public string Tags 
        {
            get 
            { 
                return GetProperty<string>(TagsProperty, m_tags); 
            } 
            set 
            {
                if (m_tags == value)
                    return;
                SetProperty<string>(TagsProperty, ref m_tags, value);
                // The assignment from string relies on an implicit conversion to TagsValueItem. It
                // rebuilds the cache so TagsValueItem matches the new text before it is notified.
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            } 
        }

        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
        public TagsValueItem TagsValueItem 
        { 
            get 
            {
                // The first read builds the cache from the current tag text. Later reads return
                // the same instance until Tags changes.
                if (m_tagsValueItem == null)
                    m_tagsValueItem = m_tags;
                return m_tagsValueItem; 
            } 
        }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes 
        { 
            get 
            {
                return GetProperty<string>(NotesProperty, m_notes); 
            } 
            set 
            { 
                SetProperty<string>(NotesProperty, ref m_notes, value); 
            } 
        }

        #endregion

        #region Title Parsing

        /// <summary>
        /// Rebuilds Number, RevisionCode and the titles from the file name using the current parse
        /// settings. Every TryParseValuesRule calls it, and so does RenameFile. Number,
        /// RevisionCode and the titles carry no TryParseValuesRule, so writing them here does not
        /// start another parse.
        /// </summary>
        public void TryParseValues()
        {
            // Values the user is editing by hand are never overwritten.
            if (m_isValuesEditable)
                return;

            // The defaults apply whenever no parser succeeds: Number is the whole file name and
            // RevisionCode is "-". For example, "Plan-A" with no revision parsing and no number
            // format gives Number "Plan-A" and RevisionCode "-".
            string fileNameWithoutExtension = Name;
            string number = fileNameWithoutExtension;
            string revisionCode = "-";
            // All four positions start at -1, meaning "not found". The helpers may fill them in
            // through ref, and ExtractTitles reads them afterwards.
            int indexNumStart = -1;
            int indexNumEnd = -1;
            int indexRevStart = -1;
            int indexRevEnd = -1;

            Number = number;
            RevisionCode = revisionCode;
                        
            // With no revision parsing and no number format, the method stops here, before
            // ExtractTitles, so the titles keep whatever values they had before.
            if (IsNoRevisionCode)
            {
                if (! UseNumberFormat)
                    return;
            }

            if (UsePrefixSuffix)
            {
                // Tries each active pair in order, and the first pair that matches wins. For
                // example, with the defaults, "_" is tried before "(" and "[".
                foreach (var prefixSuffix in PrefixSuffixes)
                {
                    // number, revisionCode and the four positions go in and come back by ref. The
                    // helper decides what a match is.
                    if (DocumentUtilities.TryParseNumberAndRevision(
                        fileNameWithoutExtension,
                        ref number,
                        ref revisionCode,
                        ref indexNumStart,
                        ref indexNumEnd,
                        ref indexRevStart,
                        ref indexRevEnd,
                        prefixSuffix.Prefix,
                        prefixSuffix.Suffix,
                        m_requirePrecedingDigit))
                    {
                        RevisionCode = revisionCode;
                        // When a number format is on, Number is left to the format step below, so
                        // the revision parse only supplies the revision code.
                        if (! UseNumberFormat)
                            Number = number;
                        break;
                    }
                }
            }
            else if (UseRevisionFormat)
            {
                if (DocumentUtilities.TryParseRevisionUsingFormat(
                    fileNameWithoutExtension,
                    ref number,
                    ref revisionCode,
                    ref indexNumStart,
                    ref indexNumEnd,
                    ref indexRevStart,
                    ref indexRevEnd,
                    m_revisionFormat))
                {
                    RevisionCode = revisionCode;
                    if (!UseNumberFormat)
                        Number = number;
                }
            }

            if (UseNumberFormat)
            {
                // The number positions are reset before the format call, so that positions a
                // revision parse set are not carried into this call.
                indexNumStart = -1;
                indexNumEnd = -1;
                if (DocumentUtilities.TryParseNumberUsingFormat(
                    fileNameWithoutExtension,
                    ref number,
                    ref indexNumStart,
                    ref indexNumEnd,
                    m_numberFormat))
                    Number = number;
            }

            // Runs after any successful parse, or when a mode was chosen but nothing matched.
            // Titles then see the positions still at -1 and mostly leave the titles empty.
            ExtractTitles(indexNumStart, indexNumEnd, indexRevStart, indexRevEnd);
        }

        /// <summary>
        /// Treats each End index as inclusive, so the text after a span starts at End + 1. It
        /// returns with no change when titles are not parsed or when the values are editable.
        /// </summary>
        private void ExtractTitles(int indexNumStart, int indexNumEnd, int indexRevStart, int indexRevEnd)
        {
            if (m_parseTitles == DocumentTitleParseType.DontParse)
                return;

            if (m_isValuesEditable)
                return;

            // Titles are cleared first, so titles from an earlier name or setting do not survive
            // when the new name yields none.
            Title1 = string.Empty;
            Title2 = string.Empty;
            Title3 = string.Empty;
            Title4 = string.Empty;

            string fileNameWithoutExtension = Name;

            if (m_parseTitles == DocumentTitleParseType.BeforeNumber)
            {
                // Number at position 0 means nothing precedes it, and -1 means the number was not
                // found, so either leaves the titles empty.
                if (indexNumStart <= 0)
                    return;
                // Guards the positions before taking the text ahead of the number.
                if (! (indexNumEnd < fileNameWithoutExtension.Length))
                    return;
                // For example, in "Site Plan A-100" the number starts at 10, so the text before it
                // is "Site Plan " and becomes "Site Plan" after trimming.
                string titles = fileNameWithoutExtension.Substring(0, indexNumStart).Trim();
                if (titles != string.Empty)
                    SplitTitles(titles);
            }
            else if (m_parseTitles == DocumentTitleParseType.AfterNumber)
            {
                if (indexNumEnd < 0)
                    return;
                if (!(indexNumEnd < fileNameWithoutExtension.Length))
                    return;
                // For example, in "A-100 Site Plan" the number spans 0..4, so the titles start at
                // 5 and " Site Plan" trims to "Site Plan". A number that ends on the last
                // character leaves nothing and returns.
                int titleIndexStart = (indexNumEnd + 1);
                if (!(titleIndexStart < fileNameWithoutExtension.Length))
                    return;
                string titles = fileNameWithoutExtension.Substring(titleIndexStart).Trim();
                if (titles != string.Empty)
                    SplitTitles(titles);
            }
            else if (m_parseTitles == DocumentTitleParseType.BetweenNumberAndRevision)
            {
                if (indexNumEnd < 0)
                    return;
                if (!(indexNumEnd < fileNameWithoutExtension.Length))
                    return;
                // A revision that was not found has indexRevStart -1, which is below any found
                // number end, so the method returns here.
                if (indexNumEnd > indexRevStart)
                    return;
                int titleIndexStart = (indexNumEnd + 1);
                if (!(titleIndexStart < fileNameWithoutExtension.Length))
                    return;
                // The length stops one character short of indexRevStart. For example, with the
                // number ending at 4 and the revision starting at 15, the titles start at 5 with
                // length 15 - 1 - 5 = 9, covering characters 5..13. A length of 0 gives empty
                // titles.
                int titleLength = indexRevStart - 1 - titleIndexStart;
                string titles;
                // A negative length, which happens when the revision starts at or right after the
                // number end, takes all the text after the number instead.
                if (titleLength < 0)
                    titles = fileNameWithoutExtension.Substring(titleIndexStart);
                else
                    titles = fileNameWithoutExtension.Substring(titleIndexStart, titleLength);
                titles = titles.Trim();
                if (titles != string.Empty)
                    SplitTitles(titles);
            }
            else if (m_parseTitles == DocumentTitleParseType.AfterRevision)
            {
                // A revision at position 0 or not found (-1) yields no titles.
                if (! (indexRevStart > 0))
                    return;
                // For example, with the revision ending at 7 in "A-100_B Site Plan", the titles
                // start at 8, and " Site Plan" trims to "Site Plan".
                int titleIndexStart = (indexRevEnd + 1);
                if (!(titleIndexStart < fileNameWithoutExtension.Length))
                    return;
                string titles = fileNameWithoutExtension.Substring(titleIndexStart).Trim();
                if (titles != string.Empty)
                    SplitTitles(titles);
            }
        }

        /// <summary>
        /// Splits the title text into pieces and gives them, in order, to the enabled title slots.
        /// A disabled slot is skipped and its piece goes to the next enabled slot, and pieces left
        /// after the last enabled slot are not used.
        /// </summary>
        private void SplitTitles(string titles)
        {
            // SplitTitlesBy holds one separator per line. Child_Create sets it to "," and " - " by
            // default.
            string[] splitters = Document.SplitLines(m_splitTitlesBy, true);

            string[] title4s = Document.SplitIntoFourTitles(titles, splitters);
            if (title4s.Length == 0)
                return;

            List<string> title4List = new List<string>();
            title4List.AddRange(title4s);

            // For example, pieces "Site", "Plan" and "Level 2" with ParseTitle1 off give Title2
            // "Site", Title3 "Plan" and Title4 "Level 2". Each enabled slot stops the walk once
            // the pieces run out.
            if (m_parseTitle1)
            {
                Title1 = title4List[0];
                title4List.RemoveAt(0);
                if (title4List.Count == 0)
                    return;
            }

            if (m_parseTitle2)
            {
                Title2 = title4List[0];
                title4List.RemoveAt(0);
                if (title4List.Count == 0)
                    return;
            }

            if (m_parseTitle3)
            {
                Title3 = title4List[0];
                title4List.RemoveAt(0);
                if (title4List.Count == 0)
                    return;
            }

            if (m_parseTitle4)
            {
                Title4 = title4List[0];
            }
        }

        #endregion

        #region Business Rules

        protected override string FriendlyNameSingular
        {
            get
            {
                // The singular and plural display names used when the base class talks about these
                // objects.
                return StringsBiz.Document;
            }
        }
        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsBiz.Documents;
            }
        }

        /// <summary>
        /// Wires the rules that hold the object's derived values and checks together. In CSLA a
        /// rule runs when its primary property is set through SetProperty, and a Dependency rule
        /// re-runs the rules of its second property when the first changes.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Keeps the read-only inverse in step with the editable flag.
            BusinessRules.AddRule(new Dependency(
                IsValuesEditableProperty, IsValuesReadOnlyProperty));

            // TempFileRule runs whenever the mode changes. DestinationFolderRule runs on the
            // folder, and the Dependency rule below re-runs it when the mode changes, so switching
            // to Copy or Move with an empty folder shows the error at once.
            BusinessRules.AddRule(new TempFileRule(FileCopyMoveModeProperty));
            BusinessRules.AddRule(new DestinationFolderRule(DestinationFolderProperty));
            BusinessRules.AddRule(new Dependency(FileCopyMoveModeProperty, DestinationFolderProperty));
            BusinessRules.AddRule(new Dependency(FileCopyMoveModeProperty, DestinationFolderDisplayProperty));
            BusinessRules.AddRule(new Dependency(DestinationFolderProperty, DestinationFolderDisplayProperty));

            // Changing the parse mode re-runs each PrefixRequiredRule, so prefix errors appear
            // when prefix/suffix mode is chosen and vanish when it is left.
            BusinessRules.AddRule(new Dependency(ParseRevisionProperty, Prefix1Property));
            BusinessRules.AddRule(new Dependency(ParseRevisionProperty, Prefix2Property));
            BusinessRules.AddRule(new Dependency(ParseRevisionProperty, Prefix3Property));
            BusinessRules.AddRule(new Dependency(ParseRevisionProperty, Prefix4Property));
            // Editing a suffix rechecks its prefix, because a suffix with an empty prefix is an
            // error for pairs 2 to 4.
            BusinessRules.AddRule(new Dependency(Suffix1Property, Prefix1Property));
            BusinessRules.AddRule(new Dependency(Suffix2Property, Prefix2Property));
            BusinessRules.AddRule(new Dependency(Suffix3Property, Prefix3Property));
            BusinessRules.AddRule(new Dependency(Suffix4Property, Prefix4Property));

            BusinessRules.AddRule(new PrefixRequiredRule(Prefix1Property, Suffix1Property));
            BusinessRules.AddRule(new PrefixRequiredRule(Prefix2Property, Suffix2Property));
            BusinessRules.AddRule(new PrefixRequiredRule(Prefix3Property, Suffix3Property));
            BusinessRules.AddRule(new PrefixRequiredRule(Prefix4Property, Suffix4Property));

            // Every setting that affects parsing reparses when it changes, whether that is a mode,
            // a format, a delimiter, the digit flag, the title mode, the separators or the slot
            // flags.
            BusinessRules.AddRule(new TryParseValuesRule(IsValuesEditableProperty));
            BusinessRules.AddRule(new TryParseValuesRule(NumberFormatProperty));
            BusinessRules.AddRule(new TryParseValuesRule(UseNumberFormatProperty));
            BusinessRules.AddRule(new TryParseValuesRule(ParseRevisionProperty));
            BusinessRules.AddRule(new TryParseValuesRule(Prefix1Property));
            BusinessRules.AddRule(new TryParseValuesRule(Suffix1Property));
            BusinessRules.AddRule(new TryParseValuesRule(Prefix2Property));
            BusinessRules.AddRule(new TryParseValuesRule(Suffix2Property));
            BusinessRules.AddRule(new TryParseValuesRule(Prefix3Property));
            BusinessRules.AddRule(new TryParseValuesRule(Suffix3Property));
            BusinessRules.AddRule(new TryParseValuesRule(Prefix4Property));
            BusinessRules.AddRule(new TryParseValuesRule(Suffix4Property));
            BusinessRules.AddRule(new TryParseValuesRule(RequirePrecedingDigitProperty));
            BusinessRules.AddRule(new TryParseValuesRule(RevisionFormatProperty));
            BusinessRules.AddRule(new TryParseValuesRule(ParseTitlesProperty));
            BusinessRules.AddRule(new TryParseValuesRule(SplitTitlesByProperty));
            BusinessRules.AddRule(new TryParseValuesRule(ParseTitle1Property));
            BusinessRules.AddRule(new TryParseValuesRule(ParseTitle2Property));
            BusinessRules.AddRule(new TryParseValuesRule(ParseTitle3Property));
            BusinessRules.AddRule(new TryParseValuesRule(ParseTitle4Property));

        }

        #region TempFileRule

        /// <summary>
        /// Forces a temp file to be moved, not copied or left in place: whenever the mode changes
        /// on a temp file, any choice other than Move is replaced by Move.
        /// </summary>
        public class TempFileRule : Csla.Rules.BusinessRule
        {
            public TempFileRule(IPropertyInfo primaryProperty) :
                base(primaryProperty)
            {
                InputProperties = new List<Csla.Core.IPropertyInfo> { primaryProperty };
            }

            protected override void Execute(IRuleContext context)
            {
                DocumentFileToImport target = (DocumentFileToImport)context.Target;

                if (target.IsTempFile)
                {
                    // Setting the flag goes back through the FileCopyMoveMode setter and runs this
                    // rule again. By then the mode is Move, so the second run changes nothing and
                    // the loop ends.
                    if (!target.IsMoveToDestinationFolder)
                        target.IsMoveToDestinationFolder = true;
                }
            }
        }

        #endregion

        #region DestinationFolderRule

        /// <summary>
        /// Requires a destination folder for a selected item that is copied or moved. Unselected
        /// items and the None mode pass without a check.
        /// </summary>
        public class DestinationFolderRule : Csla.Rules.BusinessRule
        {
            public DestinationFolderRule(IPropertyInfo primaryProperty) :
                base(primaryProperty)
            {
                InputProperties = new List<Csla.Core.IPropertyInfo> { primaryProperty };
            }

            protected override void Execute(IRuleContext context)
            {
                DocumentFileToImport target = (DocumentFileToImport)context.Target;

                if (! target.Selected)
                    return;

                if (target.FileCopyMoveMode != FileCopyMoveMode.None)
                {
                    // Trimming means a folder of only spaces counts as missing.
                    string destinationFolder = target.DestinationFolder.Trim();
                    if (destinationFolder == string.Empty)
                        context.AddErrorResultRequiredRule(DestinationFolderProperty);
                }
            }
        }

        #endregion 

        #region PrefixRequiredRule

        /// <summary>
        /// Validates one prefix/suffix pair in prefix/suffix mode, for selected items only. Prefix
        /// 1 must always be filled. Prefixes 2 to 4 may be empty only when their suffix is empty
        /// too; for example, Prefix3 "" with Suffix3 "]" is an error, while both empty simply drops
        /// the pair.
        /// </summary>
        public class PrefixRequiredRule : Csla.Rules.BusinessRule
        {
            public PrefixRequiredRule(IPropertyInfo prefixProperty, IPropertyInfo suffixProperty) :
                base(prefixProperty)
            {
                InputProperties = new List<Csla.Core.IPropertyInfo> { prefixProperty, suffixProperty };
            }

            protected override void Execute(IRuleContext context)
            {
                DocumentFileToImport target = (DocumentFileToImport)context.Target;

                if (!target.Selected)
                    return;

                // Reads the values from the rule context in the order the constructor listed them:
                // prefix first, then suffix.
                var prefixValue = context.GetInputValue<string>(InputProperties[0]);
                var suffixValue = context.GetInputValue<string>(InputProperties[1]);

                if (!target.UsePrefixSuffix)
                    return;

                if (prefixValue != string.Empty)
                    return;

                // The comparison is by reference against the static property info, which picks out
                // the first pair.
                if (InputProperties[0]  == Prefix1Property)
                    context.AddErrorResultRequiredRule(InputProperties[0]);
                else
                if (suffixValue != string.Empty)
                {
                    // The message names both properties by their friendly names, the prefix first
                    // and then the suffix.
                    string message = string.Format(StringsCtb.Require0If1HasAValueRule,
                        InputProperties[0].FriendlyName, InputProperties[1].FriendlyName);
                    context.AddErrorResult(InputProperties[0], message);
                }
            }
        }

        #endregion 

        #region TryParseValuesRule

        /// <summary>
        /// A rule that only triggers a reparse. It adds no result, so it never makes the object
        /// invalid.
        /// </summary>
        public class TryParseValuesRule : Csla.Rules.BusinessRule
        {
            public TryParseValuesRule(IPropertyInfo primaryProperty) :
                base(primaryProperty)
            {
                InputProperties = new List<Csla.Core.IPropertyInfo> { primaryProperty };
            }

            protected override void Execute(IRuleContext context)
            {
                DocumentFileToImport target = (DocumentFileToImport)context.Target;

                target.TryParseValues();
            }
        }

        #endregion 

        #endregion

        #region Factory Methods

        /// <summary>
        /// DataPortal.CreateChild builds the object as a child and passes the three arguments to
        /// Child_Create.
        /// </summary>
        internal static DocumentFileToImport NewDocumentFileToImport(string fileName, bool isTempFile, string destinationFolder)
        {
            return DataPortal.CreateChild<DocumentFileToImport>(fileName, isTempFile, destinationFolder);
        }

        /// <summary>
        /// Sets up a new item: selected, with its path and temp flag, optionally a destination
        /// folder, and the default title separators. It ends by checking every rule.
        /// </summary>
        private void Child_Create(string fileName, bool isTempFile, string destinationFolder)
        {
            // Selection and path are written to fields, so no change or rule runs before the
            // object is set up.
            m_selected = true;
            m_fileName = fileName;
            IsTempFile = isTempFile;
            // A null folder keeps the empty default. A given folder goes through the property
            // setter, so its change notifications and rules run.
            if (destinationFolder != null)
                DestinationFolder = destinationFolder;

            // Joined with NewLine because SplitTitles reads this setting as one separator per
            // line.
            m_splitTitlesBy = string.Join(Environment.NewLine, new string[] { ",", " - " });
            // Runs every rule once. The TryParseValuesRule instances perform the first parse,
            // TempFileRule switches a temp file to Move, and the validation rules report against
            // the now-selected item.
            BusinessRules.CheckRules();
        }

        #endregion 

        #endregion
    }
}
