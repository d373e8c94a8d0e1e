/*
 * Keeps a document's tags, notes and sort key, splits a combined title string into exactly four
 * title lines, and holds the people who created, drew, checked, approved, designed, verified,
 * directed and authorised it. Setting any of the eight "By" names with a non-empty value goes
 * through OnOperatorChanged. That call turns on the role's date flag, looks the person up in the
 * cached operator list, and copies their certification and signature into the role's matching
 * properties. Each role's date is stored in UTC and read back in local time. Its Has flag decides
 * whether the Format and OrNull members report it. SetSortValue must run before SortValue returns
 * anything other than the category sort fallback.
 */
using Csla;
using Csla.Rules;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public partial class Document : RalnoVel.TelriRex.Business.CtCategoryOwnedFolderItemBase<Document>, IHasDocumentRevisionCodeScheme, IHasFileExtension, ITagsNotes, IAuthorisationCanEdit
    {
        /// <summary>
        /// The early return on an equal value skips both SetProperty and the extra TagsValueItem
        /// notification, so bindings are not refreshed when nothing changed.
        /// </summary>
        public string Tags
        {
            get { return GetProperty(TagsProperty, m_tags); }
            set
            {
                if (m_tags == value)
                    return;
                SetProperty(TagsProperty, ref m_tags, value);
                // The cached TagsValueItem is rebuilt from the stored string here, then the change
                // is announced for it, because TagsValueItem has no setter of its own to raise
                // that notification.
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        /// <summary>
        /// Read-only view over Tags, built lazily from m_tags on first read. After that, only the
        /// Tags setter replaces it.
        /// </summary>
        public TagsValueItem TagsValueItem
        {
            get { if (m_tagsValueItem == null) m_tagsValueItem = m_tags; return m_tagsValueItem; }
        }

        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }
        void ITagsNotes.OnObjectSaved(ITagsNotes tagsNotes)
        {
        }

        /// <summary>
        /// Derives Category from where the first revision's file sits relative to a parent folder.
        /// With no revisions nothing happens, and only Revisions[0] is looked at.
        /// </summary>
        public void CopyRelativeFolderToCategory(string parentFolder = null)
        {
            if (Revisions.Count == 0)
                return;
            var revision = Revisions[0];
            var filePath = revision.FilePath;
            var fileName = revision.FileName;

            // Without an explicit parent folder, the path is taken relative to
            // DocumentCollectionFolderPath.
            if (parentFolder == null)
                parentFolder = DocumentCollectionFolderPath;

            var folderPath = System.IO.Path.GetDirectoryName(filePath);
            var relativeFolderPath = PathHelper.GetRelativePath(parentFolder, folderPath);

            // Category only changes when a non-empty relative path comes back; a null or empty
            // result leaves the existing Category untouched.
            if (!string.IsNullOrEmpty(relativeFolderPath))
                Category = relativeFolderPath;
        }

        #region CanEdit

        /// <summary>
        /// The private setter means only code inside Document assigns this flag.
        /// </summary>
        public bool CanEdit { get; private set; }

        #endregion

        #region SortValue

        /// <summary>
        /// Until SetSortValue has been called, m_sortValue is null and the category sort value is
        /// used instead. Once set, even to an empty string, it replaces that fallback.
        /// </summary>
        public string SortValue
        {
            get
            {
                if (m_sortValue == null)
                    return CategorySort.ToString();
                return m_sortValue;
            }
        }

        /// <summary>
        /// Builds m_sortValue from the category and the number's sort value, ordered by the given
        /// indexes and joined with single spaces. For example, includeCategory with index 1 and
        /// category "Civil", plus includeNumber with index 0 and number sort value "0012", gives
        /// "0012 Civil". If both indexes are equal, the number overwrites the category because it
        /// is assigned second. With neither included, the result is an empty string.
        /// </summary>
        public void SetSortValue(bool includeCategory, int indexCategory, bool includeNumber, int indexNumber)
        {
            // A SortedDictionary keyed by index puts the parts in ascending index order, whatever
            // order they are added in.
            var values = new SortedDictionary<int, string>();

            if (includeCategory)
                values[indexCategory] = m_category;

            if (includeNumber)
                values[indexNumber] = NumberSort.SortValue;

            m_sortValue = string.Join(" ", values.Values);
        }

        #endregion

        #region Titles

        /// <summary>
        /// A new array is returned on each read, so a caller that changes it cannot affect later
        /// callers. " - " carries spaces so hyphenated words such as "Ground-Floor" are not split.
        /// </summary>
        public static string[] SplitTitlesBy { get { return new string[] { ",", " - ", "|" }; } }

        /// <summary>
        /// Splits using the default separators: comma, spaced dash and pipe.
        /// </summary>
        public static string[] SplitIntoFourTitles(string titles)
        {
            return SplitIntoFourTitles(titles, SplitTitlesBy);
        }

        /// <summary>
        /// Turns one title string into exactly four title lines. It drops carriage returns, turns
        /// every separator into a newline, splits on newlines while dropping empty pieces, tidies
        /// whitespace on each piece, then pads or merges to four. For example, "Project A, Site B -
        /// Level 1 | Plan" becomes the pieces "Project A", " Site B", "Level 1 " and " Plan" before
        /// whitespace tidying. A null titles string throws in RemoveCarriageReturns.
        /// </summary>
        public static string[] SplitIntoFourTitles(string titles, string[] splitTitlesBy)
        {
            titles = RemoveCarriageReturns(titles);

            // A null or empty separator list skips replacement, so only existing line breaks
            // divide the titles.
            if (splitTitlesBy != null && splitTitlesBy.Length > 0)
            {
                foreach (var item in splitTitlesBy)
                    titles = titles.Replace(item, "\n");
            }

            // Empty pieces are removed before whitespace tidying. A piece made only of spaces,
            // such as the middle of "A, ,B", survives the split and still counts as a line.
            var lines = SplitLines(titles);

            for (var i = 0; i < lines.Length; i++)
                lines[i] = lines[i].RemoveAnyExtraWhiteSpace();

            lines = ConvertToFourTitles(lines);

            return lines;
        }

        /// <summary>
        /// Normalises any number of lines to four entries. Exactly four lines return the same array
        /// instance unchanged. Fewer are padded with empty strings. The fourth line onward is
        /// merged into the last title.
        /// </summary>
        public static string[] ConvertToFourTitles(string[] lines)
        {
            if (lines.Length == 4)
                return lines;

            var titles = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };

            var count = lines.Length;

            if (count > 0)
                titles[0] = lines[0];

            if (count > 1)
                titles[1] = lines[1];

            if (count > 2)
                titles[2] = lines[2];

            // Extra lines are appended to the fourth with " - " between them, skipping any that
            // trim to empty. For example, "A", "B", "C", "D", "E", "", "F" gives a last title of
            // "D - E - F". If the fourth line is itself empty, the first extra line is added
            // without a leading separator.
            if (count > 3)
            {
                var value = lines[3];

                for (var i = 4; i < lines.Length; i++)
                {
                    // Only the extra lines are trimmed here; the fourth line is kept as it came
                    // in.
                    var other = lines[i].Trim();

                    if (other != string.Empty)
                    {
                        if (value != string.Empty)
                            value += " - ";

                        value += other;
                    }
                }

                titles[3] = value;
            }

            return titles;
        }

        /// <summary>
        /// Throws NullReferenceException on a null value, since Replace is called on it directly.
        /// </summary>
        public static string RemoveCarriageReturns(string value)
        {
            return value.Replace("\r", string.Empty);
        }

        /// <summary>
        /// Splits on "\n" only after carriage returns are removed, so Windows line endings split
        /// the same way. For example, "a\r\n\r\nb" gives "a" and "b" by default, or "a", "" and "b"
        /// when removeEmptyEntries is false.
        /// </summary>
        public static string[] SplitLines(string value, bool removeEmptyEntries = true)
        {
            value = RemoveCarriageReturns(value);

            var options = removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None;

            return value.Split(new char[] { '\n' }, options);
        }

        #endregion

        #region Operators

        /// <summary>
        /// Runs after a role's "By" name changes. It always sets that role's date flag first, even
        /// when no operator details are found. Then it pulls the role's certification and signature
        /// from the cached operator list.
        /// </summary>
        private void OnOperatorChanged(DocumentOperatorEnum type, string code)
        {
            SetHasDate(type);

            var list = ListCache.Operator.Get();

            // With no cached list, or no entry for the code, the method stops after setting the
            // date flag. The role's existing certification and signature stay as they were.
            if (list == null)
                return;

            var info = list.GetOperatorInfo(code);

            if (info == null)
                return;

            // Each value is copied only when the operator entry carries it. A value the entry does
            // not supply keeps whatever was held before, possibly from the previous person in that
            // role.
            if (info.HasCertification)
                SetCertification(type, info.Certification);

            if (info.HasSignature)
                SetSignature(type, info.Signature);
        }

        /// <summary>
        /// Goes through the Has*Date property setters rather than the fields, so the dependent Date
        /// and DateOrNull notifications fire. Enum values not listed here are ignored.
        /// </summary>
        private void SetHasDate(DocumentOperatorEnum type)
        {
            switch (type)
            {
                case DocumentOperatorEnum.Created: HasCreatedDate = true; break;
                case DocumentOperatorEnum.Drawn: HasDrawnDate = true; break;
                case DocumentOperatorEnum.Checked: HasCheckedDate = true; break;
                case DocumentOperatorEnum.Approved: HasApprovedDate = true; break;
                case DocumentOperatorEnum.Designed: HasDesignedDate = true; break;
                case DocumentOperatorEnum.Verified: HasVerifiedDate = true; break;
                case DocumentOperatorEnum.Directed: HasDirectedDate = true; break;
                case DocumentOperatorEnum.Authorised: HasAuthorisedDate = true; break;
            }
        }

        /// <summary>
        /// Maps the role to its certification property. Roles outside the eight listed are ignored.
        /// </summary>
        private void SetCertification(DocumentOperatorEnum type, string value)
        {
            switch (type)
            {
                case DocumentOperatorEnum.Created: CreatedCertification = value; break;
                case DocumentOperatorEnum.Drawn: DrawnCertification = value; break;
                case DocumentOperatorEnum.Checked: CheckedCertification = value; break;
                case DocumentOperatorEnum.Approved: ApprovedCertification = value; break;
                case DocumentOperatorEnum.Designed: DesignedCertification = value; break;
                case DocumentOperatorEnum.Verified: VerifiedCertification = value; break;
                case DocumentOperatorEnum.Directed: DirectedCertification = value; break;
                case DocumentOperatorEnum.Authorised: AuthorisedCertification = value; break;
            }
        }
        /// <summary>
        /// Maps the role to its signature property. Roles outside the eight listed are ignored.
        /// </summary>
        private void SetSignature(DocumentOperatorEnum type, string value)
        {
            switch (type)
            {
                case DocumentOperatorEnum.Created: CreatedSignature = value; break;
                case DocumentOperatorEnum.Drawn: DrawnSignature = value; break;
                case DocumentOperatorEnum.Checked: CheckedSignature = value; break;
                case DocumentOperatorEnum.Approved: ApprovedSignature = value; break;
                case DocumentOperatorEnum.Designed: DesignedSignature = value; break;
                case DocumentOperatorEnum.Verified: VerifiedSignature = value; break;
                case DocumentOperatorEnum.Directed: DirectedSignature = value; break;
                case DocumentOperatorEnum.Authorised: AuthorisedSignature = value; break;
            }
        }

        /// <summary>
        /// The data annotation limits the name to 255 characters. The same pattern is repeated for
        /// every role below, with its own fields and enum value.
        /// </summary>
        [StringLength(255)]
        public string CreatedBy
        {
            get { return GetProperty(CreatedByProperty, m_createdBy); }
            set
            {
                // Returning early on an unchanged name avoids a repeated operator lookup, which
                // could overwrite certification or signature values edited by hand.
                if (m_createdBy == value)
                    return;
                SetProperty(CreatedByProperty, ref m_createdBy, value);

                // Clearing to an empty string skips the lookup, so the date flag, certification
                // and signature are left as they were. A null value is not equal to string.Empty,
                // so it still goes through OnOperatorChanged.
                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Created, value);
            }
        }

        /// <summary>
        /// Decides whether CreatedDate counts as set. The Format and OrNull members read it, while
        /// CreatedDate itself always holds some value.
        /// </summary>
        public bool HasCreatedDate
        {
            get { return GetProperty(HasCreatedDateProperty, m_hasCreatedDate); }
            set
            {
                if (m_hasCreatedDate == value)
                    return;
                SetProperty(HasCreatedDateProperty, ref m_hasCreatedDate, value);
                // Both date views depend on this flag, so they are announced as changed too.
                OnPropertyChanged(CreatedDateProperty);
                OnPropertyChanged(CreatedDateOrNullProperty);
            }
        }

        /// <summary>
        /// The value is kept in UTC and shown in local time. For example, in a UTC+10 zone, setting
        /// 09:00 local stores 23:00 UTC of the previous day, and reading returns 09:00 again. A
        /// value of unspecified kind is treated as local by ToUniversalTime.
        /// </summary>
        [RangeDateAttribute]
        public DateTime CreatedDate
        {
            get { return m_createdDate.ToLocalTime(); }
            set
            {
                // Setting the date does not turn on HasCreatedDate; that flag is set separately,
                // for example by OnOperatorChanged.
                SetProperty(CreatedDateProperty, ref m_createdDate, value.ToUniversalTime());
                OnPropertyChanged(CreatedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Returns an empty string while the flag is off; otherwise it formats the local-time date
        /// with the given .NET format string.
        /// </summary>
        public string FormatCreatedDate(string format)
        {
            if (!m_hasCreatedDate)
                return string.Empty;
            return CreatedDate.ToString(format);
        }

        /// <summary>
        /// Combines the local date with the flag through ToNullableDateTime, for bindings that
        /// treat an absent date as null.
        /// </summary>
        public DateTime? CreatedDateOrNull
        {
            get { return CreatedDate.ToNullableDateTime(m_hasCreatedDate); }
        }

        /// <summary>
        /// Filled from the operator list when CreatedBy changes and the entry has a certification;
        /// it can also be set directly.
        /// </summary>
        [StringLength(255)]
        public string CreatedCertification
        {
            get { return GetProperty(CreatedCertificationProperty, m_createdCertification); }
            set { SetProperty(CreatedCertificationProperty, ref m_createdCertification, value); }
        }

        /// <summary>
        /// Filled from the operator list when CreatedBy changes and the entry has a signature; it
        /// can also be set directly.
        /// </summary>
        [StringLength(255)]
        public string CreatedSignature
        {
            get { return GetProperty(CreatedSignatureProperty, m_createdSignature); }
            set { SetProperty(CreatedSignatureProperty, ref m_createdSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Drawn, so a non-empty new name sets
        /// HasDrawnDate and the drawn certification and signature.
        /// </summary>
        [StringLength(255)]
        public string DrawnBy
        {
            get { return GetProperty(DrawnByProperty, m_drawnBy); }
            set
            {
                if (m_drawnBy == value)
                    return;
                SetProperty(DrawnByProperty, ref m_drawnBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Drawn, value);
            }
        }

        /// <summary>
        /// Raises notifications for DrawnDate and DrawnDateOrNull, which both depend on this flag.
        /// </summary>
        public bool HasDrawnDate
        {
            get { return GetProperty(HasDrawnDateProperty, m_hasDrawnDate); }
            set
            {
                if (m_hasDrawnDate == value)
                    return;
                SetProperty(HasDrawnDateProperty, ref m_hasDrawnDate, value);
                OnPropertyChanged(DrawnDateProperty);
                OnPropertyChanged(DrawnDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_drawnDate and returned in local time, as with CreatedDate.
        /// </summary>
        [RangeDateAttribute]
        public DateTime DrawnDate
        {
            get { return m_drawnDate.ToLocalTime(); }
            set
            {
                SetProperty(DrawnDateProperty, ref m_drawnDate, value.ToUniversalTime());
                OnPropertyChanged(DrawnDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasDrawnDate is on.
        /// </summary>
        public string FormatDrawnDate(string format)
        {
            if (!m_hasDrawnDate)
                return string.Empty;
            return DrawnDate.ToString(format);
        }

        public DateTime? DrawnDateOrNull
        {
            get { return DrawnDate.ToNullableDateTime(m_hasDrawnDate); }
        }

        [StringLength(255)]
        public string DrawnCertification
        {
            get { return GetProperty(DrawnCertificationProperty, m_drawnCertification); }
            set { SetProperty(DrawnCertificationProperty, ref m_drawnCertification, value); }
        }

        [StringLength(255)]
        public string DrawnSignature
        {
            get { return GetProperty(DrawnSignatureProperty, m_drawnSignature); }
            set { SetProperty(DrawnSignatureProperty, ref m_drawnSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Checked, so it drives HasCheckedDate
        /// and the checked certification and signature.
        /// </summary>
        [StringLength(255)]
        public string CheckedBy
        {
            get { return GetProperty(CheckedByProperty, m_checkedBy); }
            set
            {
                if (m_checkedBy == value)
                    return;
                SetProperty(CheckedByProperty, ref m_checkedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Checked, value);
            }
        }

        /// <summary>
        /// Raises notifications for CheckedDate and CheckedDateOrNull, which both depend on this
        /// flag.
        /// </summary>
        public bool HasCheckedDate
        {
            get { return GetProperty(HasCheckedDateProperty, m_hasCheckedDate); }
            set
            {
                if (m_hasCheckedDate == value)
                    return;
                SetProperty(HasCheckedDateProperty, ref m_hasCheckedDate, value);
                OnPropertyChanged(CheckedDateProperty);
                OnPropertyChanged(CheckedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_checkedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime CheckedDate
        {
            get { return m_checkedDate.ToLocalTime(); }
            set
            {
                SetProperty(CheckedDateProperty, ref m_checkedDate, value.ToUniversalTime());
                OnPropertyChanged(CheckedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasCheckedDate is on.
        /// </summary>
        public string FormatCheckedDate(string format)
        {
            if (!m_hasCheckedDate)
                return string.Empty;
            return CheckedDate.ToString(format);
        }

        public DateTime? CheckedDateOrNull
        {
            get { return CheckedDate.ToNullableDateTime(m_hasCheckedDate); }
        }

        [StringLength(255)]
        public string CheckedCertification
        {
            get { return GetProperty(CheckedCertificationProperty, m_checkedCertification); }
            set { SetProperty(CheckedCertificationProperty, ref m_checkedCertification, value); }
        }

        [StringLength(255)]
        public string CheckedSignature
        {
            get { return GetProperty(CheckedSignatureProperty, m_checkedSignature); }
            set { SetProperty(CheckedSignatureProperty, ref m_checkedSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Approved, so it drives
        /// HasApprovedDate and the approved certification and signature.
        /// </summary>
        [StringLength(255)]
        public string ApprovedBy
        {
            get { return GetProperty(ApprovedByProperty, m_approvedBy); }
            set
            {
                if (m_approvedBy == value)
                    return;
                SetProperty(ApprovedByProperty, ref m_approvedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Approved, value);
            }
        }

        /// <summary>
        /// Raises notifications for ApprovedDate and ApprovedDateOrNull, which both depend on this
        /// flag.
        /// </summary>
        public bool HasApprovedDate
        {
            get { return GetProperty(HasApprovedDateProperty, m_hasApprovedDate); }
            set
            {
                if (m_hasApprovedDate == value)
                    return;
                SetProperty(HasApprovedDateProperty, ref m_hasApprovedDate, value);
                OnPropertyChanged(ApprovedDateProperty);
                OnPropertyChanged(ApprovedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_approvedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime ApprovedDate
        {
            get { return m_approvedDate.ToLocalTime(); }
            set
            {
                SetProperty(ApprovedDateProperty, ref m_approvedDate, value.ToUniversalTime());
                OnPropertyChanged(ApprovedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasApprovedDate is on.
        /// </summary>
        public string FormatApprovedDate(string format)
        {
            if (!m_hasApprovedDate)
                return string.Empty;
            return ApprovedDate.ToString(format);
        }

        public DateTime? ApprovedDateOrNull
        {
            get { return ApprovedDate.ToNullableDateTime(m_hasApprovedDate); }
        }

        [StringLength(255)]
        public string ApprovedCertification
        {
            get { return GetProperty(ApprovedCertificationProperty, m_approvedCertification); }
            set { SetProperty(ApprovedCertificationProperty, ref m_approvedCertification, value); }
        }

        [StringLength(255)]
        public string ApprovedSignature
        {
            get { return GetProperty(ApprovedSignatureProperty, m_approvedSignature); }
            set { SetProperty(ApprovedSignatureProperty, ref m_approvedSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Designed, so it drives
        /// HasDesignedDate and the designed certification and signature.
        /// </summary>
        [StringLength(255)]
        public string DesignedBy
        {
            get { return GetProperty(DesignedByProperty, m_designedBy); }
            set
            {
                if (m_designedBy == value)
                    return;
                SetProperty(DesignedByProperty, ref m_designedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Designed, value);
            }
        }

        /// <summary>
        /// Raises notifications for DesignedDate and DesignedDateOrNull, which both depend on this
        /// flag.
        /// </summary>
        public bool HasDesignedDate
        {
            get { return GetProperty(HasDesignedDateProperty, m_hasDesignedDate); }
            set
            {
                if (m_hasDesignedDate == value)
                    return;
                SetProperty(HasDesignedDateProperty, ref m_hasDesignedDate, value);
                OnPropertyChanged(DesignedDateProperty);
                OnPropertyChanged(DesignedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_designedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime DesignedDate
        {
            get { return m_designedDate.ToLocalTime(); }
            set
            {
                SetProperty(DesignedDateProperty, ref m_designedDate, value.ToUniversalTime());
                OnPropertyChanged(DesignedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasDesignedDate is on.
        /// </summary>
        public string FormatDesignedDate(string format)
        {
            if (!m_hasDesignedDate)
                return string.Empty;
            return DesignedDate.ToString(format);
        }

        public DateTime? DesignedDateOrNull
        {
            get { return DesignedDate.ToNullableDateTime(m_hasDesignedDate); }
        }

        [StringLength(255)]
        public string DesignedCertification
        {
            get { return GetProperty(DesignedCertificationProperty, m_designedCertification); }
            set { SetProperty(DesignedCertificationProperty, ref m_designedCertification, value); }
        }

        [StringLength(255)]
        public string DesignedSignature
        {
            get { return GetProperty(DesignedSignatureProperty, m_designedSignature); }
            set { SetProperty(DesignedSignatureProperty, ref m_designedSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Verified, so it drives
        /// HasVerifiedDate and the verified certification and signature.
        /// </summary>
        [StringLength(255)]
        public string VerifiedBy
        {
            get { return GetProperty(VerifiedByProperty, m_verifiedBy); }
            set
            {
                if (m_verifiedBy == value)
                    return;
                SetProperty(VerifiedByProperty, ref m_verifiedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Verified, value);
            }
        }

        /// <summary>
        /// Raises notifications for VerifiedDate and VerifiedDateOrNull, which both depend on this
        /// flag.
        /// </summary>
        public bool HasVerifiedDate
        {
            get { return GetProperty(HasVerifiedDateProperty, m_hasVerifiedDate); }
            set
            {
                if (m_hasVerifiedDate == value)
                    return;
                SetProperty(HasVerifiedDateProperty, ref m_hasVerifiedDate, value);
                OnPropertyChanged(VerifiedDateProperty);
                OnPropertyChanged(VerifiedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_verifiedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime VerifiedDate
        {
            get { return m_verifiedDate.ToLocalTime(); }
            set
            {
                SetProperty(VerifiedDateProperty, ref m_verifiedDate, value.ToUniversalTime());
                OnPropertyChanged(VerifiedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasVerifiedDate is on.
        /// </summary>
        public string FormatVerifiedDate(string format)
        {
            if (!m_hasVerifiedDate)
                return string.Empty;
            return VerifiedDate.ToString(format);
        }

        public DateTime? VerifiedDateOrNull
        {
            get { return VerifiedDate.ToNullableDateTime(m_hasVerifiedDate); }
        }

        [StringLength(255)]
        public string VerifiedCertification
        {
            get { return GetProperty(VerifiedCertificationProperty, m_verifiedCertification); }
            set { SetProperty(VerifiedCertificationProperty, ref m_verifiedCertification, value); }
        }

        [StringLength(255)]
        public string VerifiedSignature
        {
            get { return GetProperty(VerifiedSignatureProperty, m_verifiedSignature); }
            set { SetProperty(VerifiedSignatureProperty, ref m_verifiedSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Directed, so it drives
        /// HasDirectedDate and the directed certification and signature.
        /// </summary>
        [StringLength(255)]
        public string DirectedBy
        {
            get { return GetProperty(DirectedByProperty, m_directedBy); }
            set
            {
                if (m_directedBy == value)
                    return;
                SetProperty(DirectedByProperty, ref m_directedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Directed, value);
            }
        }

        /// <summary>
        /// Raises notifications for DirectedDate and DirectedDateOrNull, which both depend on this
        /// flag.
        /// </summary>
        public bool HasDirectedDate
        {
            get { return GetProperty(HasDirectedDateProperty, m_hasDirectedDate); }
            set
            {
                if (m_hasDirectedDate == value)
                    return;
                SetProperty(HasDirectedDateProperty, ref m_hasDirectedDate, value);
                OnPropertyChanged(DirectedDateProperty);
                OnPropertyChanged(DirectedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_directedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime DirectedDate
        {
            get { return m_directedDate.ToLocalTime(); }
            set
            {
                SetProperty(DirectedDateProperty, ref m_directedDate, value.ToUniversalTime());
                OnPropertyChanged(DirectedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasDirectedDate is on.
        /// </summary>
        public string FormatDirectedDate(string format)
        {
            if (!m_hasDirectedDate)
                return string.Empty;
            return DirectedDate.ToString(format);
        }

        public DateTime? DirectedDateOrNull
        {
            get { return DirectedDate.ToNullableDateTime(m_hasDirectedDate); }
        }

        [StringLength(255)]
        public string DirectedCertification
        {
            get { return GetProperty(DirectedCertificationProperty, m_directedCertification); }
            set { SetProperty(DirectedCertificationProperty, ref m_directedCertification, value); }
        }

        [StringLength(255)]
        public string DirectedSignature
        {
            get { return GetProperty(DirectedSignatureProperty, m_directedSignature); }
            set { SetProperty(DirectedSignatureProperty, ref m_directedSignature, value); }
        }

        /// <summary>
        /// Same flow as CreatedBy, using DocumentOperatorEnum.Authorised, so it drives
        /// HasAuthorisedDate and the authorised certification and signature.
        /// </summary>
        [StringLength(255)]
        public string AuthorisedBy
        {
            get { return GetProperty(AuthorisedByProperty, m_authorisedBy); }
            set
            {
                if (m_authorisedBy == value)
                    return;
                SetProperty(AuthorisedByProperty, ref m_authorisedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DocumentOperatorEnum.Authorised, value);
            }
        }

        /// <summary>
        /// Raises notifications for AuthorisedDate and AuthorisedDateOrNull, which both depend on
        /// this flag.
        /// </summary>
        public bool HasAuthorisedDate
        {
            get { return GetProperty(HasAuthorisedDateProperty, m_hasAuthorisedDate); }
            set
            {
                if (m_hasAuthorisedDate == value)
                    return;
                SetProperty(HasAuthorisedDateProperty, ref m_hasAuthorisedDate, value);
                OnPropertyChanged(AuthorisedDateProperty);
                OnPropertyChanged(AuthorisedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Stored in UTC in m_authorisedDate and returned in local time.
        /// </summary>
        [RangeDateAttribute]
        public DateTime AuthorisedDate
        {
            get { return m_authorisedDate.ToLocalTime(); }
            set
            {
                SetProperty(AuthorisedDateProperty, ref m_authorisedDate, value.ToUniversalTime());
                OnPropertyChanged(AuthorisedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Empty string unless HasAuthorisedDate is on.
        /// </summary>
        public string FormatAuthorisedDate(string format)
        {
            if (!m_hasAuthorisedDate)
                return string.Empty;
            return AuthorisedDate.ToString(format);
        }

        /// <summary>
        /// The authorised date as a nullable value, gated by HasAuthorisedDate in the same way as
        /// the other roles.
        /// </summary>
        public DateTime? AuthorisedDateOrNull
        {
            get { return AuthorisedDate.ToNullableDateTime(m_hasAuthorisedDate); }
        }

        [StringLength(255)]
        public string AuthorisedCertification
        {
            get { return GetProperty(AuthorisedCertificationProperty, m_authorisedCertification); }
            set { SetProperty(AuthorisedCertificationProperty, ref m_authorisedCertification, value); }
        }

        /// <summary>
        /// Filled from the operator list when AuthorisedBy changes and the entry has a signature;
        /// it can also be set directly.
        /// </summary>
        [StringLength(255)]
        public string AuthorisedSignature
        {
            get { return GetProperty(AuthorisedSignatureProperty, m_authorisedSignature); }
            set { SetProperty(AuthorisedSignatureProperty, ref m_authorisedSignature, value); }
        }


        #endregion
    }
}
