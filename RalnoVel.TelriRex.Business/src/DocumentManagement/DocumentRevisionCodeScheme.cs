/*
 * Holds a document revision naming scheme as a child business object: two file-name format
 * strings, a revision code prefix and suffix, and numbering options kept in private enums and bool
 * fields. Each option is exposed through option-button style bool properties whose setters act
 * only on true. All options pack into, and unpack from, one DocumentRevisionCodeFlags value. The
 * flags setter goes through notifying property setters, while LoadRevisionCodeFlags writes fields
 * silently at fetch. Changes other than to the formats and the example text are passed to a parent
 * implementing IHasDocumentRevisionCodeScheme, and one rule validates both formats.
 */
using Csla;
using Csla.Rules;
using Csla.Serialization.Mobile;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    #region DocumentRevisionCodeScheme

    [Serializable]
    public partial class DocumentRevisionCodeScheme : CtBusinessBase<DocumentRevisionCodeScheme> , IDocumentRevisionCodeScheme
    {
        #region Placeholders

        /// <summary>
        /// MakeFilePath substitutes these markers. The validation rule strips them before searching
        /// for illegal characters, so angle brackets are accepted only as part of these exact
        /// markers.
        /// </summary>
        public const string DOCUMENT_NUMBER = "<DocumentNo>";
        public const string TITLE_1 = "<Title1>";
        public const string REVISION_CODE = "<RevCode>";

        #endregion

        #region Illegal Characters

        /// <summary>
        /// The spaced copy appears only in the error message. ILLEGAL_CHAR holds the same
        /// characters and is what the rule actually searches.
        /// </summary>
        public const string ILLEGAL_CHAR_WITH_SPACES = "\\ / : ; , * = ? < > | \" ` [ ]";
        public const string ILLEGAL_CHAR = "\\/:;,*=?<>|\"`[]";

        #endregion

        #region Properties/Fields

        /// <summary>
        /// Format for the native file name. An empty value passes the rule and makes MakeFilePath
        /// use document number plus revision code.
        /// </summary>
        public static readonly PropertyInfo<string> FileNameFormatProperty = RP<string>(p => p.FileNameFormat, StringsCtb.FileNameFormat);
        private string m_fileNameFormat = string.Empty;
        [StringLength(255)]
        public string FileNameFormat
        {
            get { return GetProperty(FileNameFormatProperty, m_fileNameFormat); }
            set { SetProperty(FileNameFormatProperty, ref m_fileNameFormat, value); }

        }
        /// <summary>
        /// Format for the PDF file name, checked by the same rule as FileNameFormat.
        /// </summary>
        public static readonly PropertyInfo<string> PdfNameFormatProperty = RP<string>(p => p.PdfNameFormat, StringsCtb.PdfNameFormat);
        private string m_pdfNameFormat = string.Empty;
        [StringLength(255)]
        public string PdfNameFormat
        {
            get { return GetProperty(PdfNameFormatProperty, m_pdfNameFormat); }
            set { SetProperty(PdfNameFormatProperty, ref m_pdfNameFormat, value); }
        }
        public static readonly PropertyInfo<string> RevisionCodePrefixProperty = RP<string>(p => p.RevisionCodePrefix, StringsCtb.RevisionCodePrefix);
        private string m_revisionCodePrefix = string.Empty;
        [Required, StringLength(5)]
        public string RevisionCodePrefix
        {
            get { return GetProperty(RevisionCodePrefixProperty, m_revisionCodePrefix); }
            set
            {
                // The equality check keeps an unchanged assignment from raising events or
                // re-running the suffix coupling below.
                if (m_revisionCodePrefix == value) return;
                SetProperty(RevisionCodePrefixProperty, ref m_revisionCodePrefix, value);

                // [ and ( bring in their closing partner, and _ clears the suffix. Any other
                // prefix leaves the current suffix as it was. E.g. prefix ( with code 1.0 reads
                // (1.0).
                if (value == "[")
                    RevisionCodeSuffix = "]";
                else if (value == "(")
                    RevisionCodeSuffix = ")";
                else if (value == "_")
                    RevisionCodeSuffix = string.Empty;

                // The example text depends on the prefix but has no setter, so its change is
                // raised here by hand.
                OnPropertyChanged(RevisionCodeEgProperty);
            }
        }

        /// <summary>
        /// An optional end marker of up to five characters. Besides direct edits, it changes
        /// automatically when the prefix becomes [, ( or _.
        /// </summary>
        public static readonly PropertyInfo<string> RevisionCodeSuffixProperty = RP<string>(p => p.RevisionCodeSuffix, StringsCtb.RevisionCodeSuffix);
        private string m_revisionCodeSuffix = string.Empty;
        [StringLength(5)]
        public string RevisionCodeSuffix
        {
            get { return GetProperty(RevisionCodeSuffixProperty, m_revisionCodeSuffix); }
            set
            {
                // The equality check avoids a redundant event when the prefix setter assigns the
                // suffix it already holds.
                if (m_revisionCodeSuffix == value) return;
                SetProperty(RevisionCodeSuffixProperty, ref m_revisionCodeSuffix, value);
                OnPropertyChanged(RevisionCodeEgProperty);
            }
        }
        public static readonly PropertyInfo<string> RevisionCodeEgProperty = RP<string>(p => p.RevisionCodeEg);
        /// <summary>
        /// Read-only text for display. E.g. prefix [, suffix ] and a parser initial value X give
        /// "e.g. [X]".
        /// </summary>
        public string RevisionCodeEg
        {
            get
            {
                // Builds a parser from the current flags, so switching scheme or digit options
                // changes the example immediately.
                string path = InitialValue;
                return string.Format("e.g. {0}{1}{2}", m_revisionCodePrefix, path, m_revisionCodeSuffix);
            }
        }
        #endregion

        #region IDocumentRevisionCodeScheme

        /// <summary>
        /// The four strings go straight into fields, so they raise no events, run no rules and skip
        /// the prefix-to-suffix coupling. The flags then pass through the notifying
        /// RevisionCodeFlags setter.
        /// </summary>
        public void CopyFrom(IDocumentRevisionCodeScheme copyFrom)
        {
            m_fileNameFormat = copyFrom.FileNameFormat;
            m_pdfNameFormat = copyFrom.PdfNameFormat;
            m_revisionCodePrefix = copyFrom.RevisionCodePrefix;
            m_revisionCodeSuffix = copyFrom.RevisionCodeSuffix;
            RevisionCodeFlags = copyFrom.RevisionCodeFlags;
            // The flags setter changes the title-space mode only when a replace flag is present.
            // Without this step, a source with neither replace flag could leave this object's
            // previous mode in place.
            if ((copyFrom.RevisionCodeFlags & (DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen | DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore)) == DocumentRevisionCodeFlags.None)
                TitleSpaceMode = TitleSpaceEnum.DontReplace;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// After the base notification, changes to either format or to the example text stop here.
        /// Any other change, including prefix, suffix and every numbering option, calls
        /// OnSchemeChanged on the parent. A parent not implementing IHasDocumentRevisionCodeScheme,
        /// or no parent, is not told.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == FileNameFormatProperty.Name)
                return;

            if (propertyName == PdfNameFormatProperty.Name)
                return;

            if (propertyName == RevisionCodeEgProperty.Name)
                return;
                 

            var parent = this.Parent as IHasDocumentRevisionCodeScheme;
            if (parent != null) parent.OnSchemeChanged();


        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Only one mode is held at a time. DontReplace contributes no bit to RevisionCodeFlags.
        /// </summary>
        private enum TitleSpaceEnum
        {
            DontReplace,
            ReplaceWithHyphen,
            ReplaceWithUnderscore,
        }
        private TitleSpaceEnum m_titleSpaceMode = TitleSpaceEnum.DontReplace;
        private static readonly PropertyInfo<TitleSpaceEnum> TitleSpaceModeProperty = RP<TitleSpaceEnum>(p => p.TitleSpaceMode);
        /// <summary>
        /// Private, so the mode moves through the three bool views below, the flags setter,
        /// CopyFrom or LoadRevisionCodeFlags. Its notifying setter means a mode change reaches the
        /// parent.
        /// </summary>
        private TitleSpaceEnum TitleSpaceMode { get { return GetProperty(TitleSpaceModeProperty, m_titleSpaceMode); } set { SetProperty(TitleSpaceModeProperty, ref m_titleSpaceMode, value); } }

        public static readonly PropertyInfo<bool> IsTitleSpaceDontReplaceProperty = RP<bool>(p => p.IsTitleSpaceDontReplace, StringsCtb.TitleSpaceDontReplace);
        /// <summary>
        /// Each bool view reads the field. Setting true selects that mode and setting false is
        /// ignored, so a bound group of option buttons can move the selection but never clear it.
        /// </summary>
        public bool IsTitleSpaceDontReplace { get { return m_titleSpaceMode == TitleSpaceEnum.DontReplace; } set { if (value) TitleSpaceMode = TitleSpaceEnum.DontReplace; } }
        public static readonly PropertyInfo<bool> IsTitleSpaceReplaceWithHyphenProperty = RP<bool>(p => p.IsTitleSpaceReplaceWithHyphen, StringsCtb.TitleSpaceReplaceWithHyphen);
        public bool IsTitleSpaceReplaceWithHyphen { get { return m_titleSpaceMode == TitleSpaceEnum.ReplaceWithHyphen; } set { if (value) TitleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen; } }
        public static readonly PropertyInfo<bool> IsTitleSpaceReplaceWithUnderscoreProperty = RP<bool>(p => p.IsTitleSpaceReplaceWithUnderscore, StringsCtb.TitleSpaceReplaceWithUnderscore);
        public bool IsTitleSpaceReplaceWithUnderscore { get { return m_titleSpaceMode == TitleSpaceEnum.ReplaceWithUnderscore; } set { if (value) TitleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore; } }

        #endregion
    }

    #endregion

    public partial class DocumentRevisionCodeScheme
    {
        #region Nested Types

        /// <summary>
        /// Only one scheme is held at a time, even though the values are distinct bits. The field
        /// starts at 0, which matches none of them, so no IsX view is true until a scheme is
        /// assigned.
        /// </summary>
        private enum SchemeEnum
        {
            MajorDotMinorNumber = 1,
            Integer = 2,
            Letter = 4,
            NumberLetter = 8,
            LetterNumber = 16,
        }
        private SchemeEnum m_scheme;
        private static readonly PropertyInfo<SchemeEnum> SchemeProperty = RP<SchemeEnum>(p => p.Scheme);
        private SchemeEnum Scheme 
        { 
            get { return GetProperty(SchemeProperty, m_scheme); }
            set
            {
                // A different scheme overwrites the other options with that scheme's default
                // preset through RevisionCodeFlags. If the preset selects the same scheme again,
                // this equality check ends the nested assignment.
                if (m_scheme == value) return;
                SetProperty(SchemeProperty, ref m_scheme, value);
                switch (value)
                {
                    case SchemeEnum.MajorDotMinorNumber:
                        RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultMajorDotMinorNumber;
                        break;
                    case SchemeEnum.Integer:
                        RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultInteger;
                        break;
                    case SchemeEnum.Letter:
                        RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultLetter;
                        break;
                    case SchemeEnum.NumberLetter:
                        RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultNumberLetter;
                        break;
                    case SchemeEnum.LetterNumber:
                        RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultLetterNumber;
                        break;

                }
            }
        }

        /// <summary>
        /// The five scheme views work like the title-space views: true selects the scheme and
        /// applies its preset, false does nothing.
        /// </summary>
        public static readonly PropertyInfo<bool> IsMajorDotMinorNumberProperty = RP<bool>(p => p.IsMajorDotMinorNumber, StringsCtb.MajorDotMinorNumber);
        public bool IsMajorDotMinorNumber { get { return m_scheme == SchemeEnum.MajorDotMinorNumber; } set { if (value) Scheme = SchemeEnum.MajorDotMinorNumber; } }

        public static readonly PropertyInfo<bool> IsIntegerProperty = RP<bool>(p => p.IsInteger, StringsBiz.Integer);
        public bool IsInteger { get { return m_scheme == SchemeEnum.Integer; } set { if (value) Scheme = SchemeEnum.Integer; } }

        public static readonly PropertyInfo<bool> IsLetterProperty = RP<bool>(p => p.IsLetter, StringsCtb.Letter);
        public bool IsLetter { get { return m_scheme == SchemeEnum.Letter; } set { if (value) Scheme = SchemeEnum.Letter; } }

        public static readonly PropertyInfo<bool> IsNumberLetterProperty = RP<bool>(p => p.IsNumberLetter, StringsCtb.NumberSlashLetter);
        public bool IsNumberLetter { get { return m_scheme == SchemeEnum.NumberLetter; } set { if (value) Scheme = SchemeEnum.NumberLetter; } }

        public static readonly PropertyInfo<bool> IsLetterNumberProperty = RP<bool>(p => p.IsLetterNumber, StringsCtb.LetterSlashNumber);
        public bool IsLetterNumber { get { return m_scheme == SchemeEnum.LetterNumber ; } set { if (value) Scheme = SchemeEnum.LetterNumber; } }

        /// <summary>
        /// The parts each scheme carries: major.minor has major and minor numbers, integer only a
        /// major number, letter only a letter, number/letter a major number and a letter, and
        /// letter/number a letter with a minor number.
        /// </summary>
        public static readonly PropertyInfo<bool> HasMajorNumberProperty = RP<bool>(p=>p.HasMajorNumber);
        public bool HasMajorNumber { get { return IsMajorDotMinorNumber || IsInteger || IsNumberLetter; } }

        public static readonly PropertyInfo<bool> HasMinorNumberProperty = RP<bool>(p => p.HasMinorNumber);
        public bool HasMinorNumber { get { return IsMajorDotMinorNumber || IsLetterNumber; } }

        public static readonly PropertyInfo<bool> HasLetterProperty = RP<bool>(p => p.HasLetter);
        public bool HasLetter { get { return IsLetter || IsNumberLetter || IsLetterNumber; } }

        /// <summary>
        /// Each value equals the digit count it stands for. Both digit fields start at 0, so no
        /// IsMajorMinDigitsN or IsMinorMinDigitsN is true, and no digit bit is emitted, until a
        /// count is chosen.
        /// </summary>
        private enum MinDigitsEnum
        {
            MinDigits1 = 1,
            MinDigits2 = 2,
            MinDigits3 = 3,
            MinDigits4 = 4,
        }
        private MinDigitsEnum m_majorMinDigits;
        private static readonly PropertyInfo<MinDigitsEnum> MajorMinDigitsProperty = RP<MinDigitsEnum>(p => p.MajorMinDigits);
        /// <summary>
        /// Changed through the four IsMajorMinDigitsN views or the flags setter. Its notifying
        /// setter carries a digit change on to the parent.
        /// </summary>
        private MinDigitsEnum MajorMinDigits { get { return GetProperty(MajorMinDigitsProperty, m_majorMinDigits); } set { SetProperty(MajorMinDigitsProperty, ref m_majorMinDigits, value); } }

        public static readonly PropertyInfo<bool> IsMajorMinDigits1Property = RP<bool>(p => p.IsMajorMinDigits1, StringsCtb.MajorMinDigits + " 1");
        public bool IsMajorMinDigits1 { get { return m_majorMinDigits == MinDigitsEnum.MinDigits1; } set { if (value) MajorMinDigits = MinDigitsEnum.MinDigits1; } }
        public static readonly PropertyInfo<bool> IsMajorMinDigits2Property = RP<bool>(p => p.IsMajorMinDigits2, StringsCtb.MajorMinDigits + " 2");
        public bool IsMajorMinDigits2 { get { return m_majorMinDigits == MinDigitsEnum.MinDigits2; } set { if (value) MajorMinDigits = MinDigitsEnum.MinDigits2; } }
        public static readonly PropertyInfo<bool> IsMajorMinDigits3Property = RP<bool>(p => p.IsMajorMinDigits3, StringsCtb.MajorMinDigits + " 3");
        public bool IsMajorMinDigits3 { get { return m_majorMinDigits == MinDigitsEnum.MinDigits3; } set { if (value) MajorMinDigits = MinDigitsEnum.MinDigits3; } }
        public static readonly PropertyInfo<bool> IsMajorMinDigits4Property = RP<bool>(p => p.IsMajorMinDigits4, StringsCtb.MajorMinDigits + " 4");
        public bool IsMajorMinDigits4 { get { return m_majorMinDigits == MinDigitsEnum.MinDigits4; } set { if (value) MajorMinDigits = MinDigitsEnum.MinDigits4; } }

        private MinDigitsEnum m_minorMinDigits;
        private static readonly PropertyInfo<MinDigitsEnum> MinorMinDigitsProperty = RP<MinDigitsEnum>(p => p.MinorMinDigits);
        private MinDigitsEnum MinorMinDigits { get { return GetProperty(MinorMinDigitsProperty, m_minorMinDigits); } set { SetProperty(MinorMinDigitsProperty, ref m_minorMinDigits, value); } }
        public static readonly PropertyInfo<bool> IsMinorMinDigits1Property = RP<bool>(p => p.IsMinorMinDigits1, StringsCtb.MinorMinDigits + " 1");
        public bool IsMinorMinDigits1 { get { return m_minorMinDigits == MinDigitsEnum.MinDigits1; } set { if (value) MinorMinDigits = MinDigitsEnum.MinDigits1; } }
        public static readonly PropertyInfo<bool> IsMinorMinDigits2Property = RP<bool>(p => p.IsMinorMinDigits2, StringsCtb.MinorMinDigits + " 2");
        public bool IsMinorMinDigits2 { get { return m_minorMinDigits == MinDigitsEnum.MinDigits2; } set { if (value) MinorMinDigits = MinDigitsEnum.MinDigits2; } }
        public static readonly PropertyInfo<bool> IsMinorMinDigits3Property = RP<bool>(p => p.IsMinorMinDigits3, StringsCtb.MinorMinDigits + " 3");
        public bool IsMinorMinDigits3 { get { return m_minorMinDigits == MinDigitsEnum.MinDigits3; } set { if (value) MinorMinDigits = MinDigitsEnum.MinDigits3; } }
        public static readonly PropertyInfo<bool> IsMinorMinDigits4Property = RP<bool>(p => p.IsMinorMinDigits4, StringsCtb.MinorMinDigits + " 4");
        public bool IsMinorMinDigits4 { get { return m_minorMinDigits == MinDigitsEnum.MinDigits4; } set { if (value) MinorMinDigits = MinDigitsEnum.MinDigits4; } }

        /// <summary>
        /// One field backs both views. StartAt0 is its negation: setting StartAt0 true clears the
        /// field, and setting it false does nothing.
        /// </summary>
        public static readonly PropertyInfo<bool> IsMajorStartAt0Property = RP<bool>(p => p.IsMajorStartAt0);
        public bool IsMajorStartAt0 { get { return m_isMajorStartAt1 == false; } set { if (value) IsMajorStartAt1 = false; } }
        private bool m_isMajorStartAt1;
        public static readonly PropertyInfo<bool> IsMajorStartAt1Property = RP<bool>(p => p.IsMajorStartAt1, StringsCtb.MajorStartAt1);
        public bool IsMajorStartAt1 { get { return GetProperty(IsMajorStartAt1Property, m_isMajorStartAt1); } set { SetProperty(IsMajorStartAt1Property, ref m_isMajorStartAt1, value); } }

        /// <summary>
        /// The minor start option pairs its two views in the same way as the major one.
        /// </summary>
        public static readonly PropertyInfo<bool> IsMinorStartAt0Property = RP<bool>(p => p.IsMinorStartAt0);
        public bool IsMinorStartAt0 { get { return m_isMinorStartAt1 == false; } set { if (value) IsMinorStartAt1 = false; } }
        private bool m_isMinorStartAt1;
        public static readonly PropertyInfo<bool> IsMinorStartAt1Property = RP<bool>(p => p.IsMinorStartAt1, StringsCtb.MinorStartAt1);
        public bool IsMinorStartAt1 { get { return GetProperty(IsMinorStartAt1Property, m_isMinorStartAt1); } set { SetProperty(IsMinorStartAt1Property, ref m_isMinorStartAt1, value); } }

        /// <summary>
        /// Lower case is likewise just the negation of the upper-case field and has no storage of
        /// its own.
        /// </summary>
        public static readonly PropertyInfo<bool> UseLowerCaseLettersProperty = RP<bool>(p => p.UseLowerCaseLetters);
        public bool UseLowerCaseLetters { get { return m_useUpperCaseLetters == false; } set { if (value) UseUpperCaseLetters = false; } }
        private bool m_useUpperCaseLetters;
        public static readonly PropertyInfo<bool> UseUpperCaseLettersProperty = RP<bool>(p => p.UseUpperCaseLetters, StringsCtb.UseUpperCaseLetters);
        public bool UseUpperCaseLetters { get { return GetProperty(UseUpperCaseLettersProperty, m_useUpperCaseLetters); } set { SetProperty(UseUpperCaseLettersProperty, ref m_useUpperCaseLetters, value); } }

        public static readonly PropertyInfo<bool> UseDotSeparatorProperty = RP<bool>(p => p.UseDotSeparator, StringsCtb.UseDotSeparator);
        private bool m_useDotSeparator;
        public bool UseDotSeparator { get { return GetProperty(UseDotSeparatorProperty, m_useDotSeparator); } set { SetProperty(UseDotSeparatorProperty, ref m_useDotSeparator, value); } }

        /// <summary>
        /// Only the number/letter and letter/number schemes allow the dot separator to be edited.
        /// The setting itself is still stored and emitted in the flags for any scheme.
        /// </summary>
        public static readonly PropertyInfo<bool> CanEditDotSeparatorProperty = RP<bool>(p => p.CanEditDotSeparator);
        public bool CanEditDotSeparator
        {
            get
            {
                switch (m_scheme)
                {
                    case SchemeEnum.NumberLetter:
                    case SchemeEnum.LetterNumber:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each SkipLetter property from A to Z maps one to one onto its flag. The flags getter,
        /// the flags setter and LoadRevisionCodeFlags each handle all 26 letters.
        /// </summary>
        public static readonly PropertyInfo<bool> SkipLetterAProperty = RP<bool>(p => p.SkipLetterA, StringsCtb.SkipLetter + " A");
        private bool m_skipLetterA;
        public bool SkipLetterA { get { return GetProperty(SkipLetterAProperty, m_skipLetterA); } set { SetProperty(SkipLetterAProperty, ref m_skipLetterA, value); } }

        public static readonly PropertyInfo<bool> SkipLetterBProperty = RP<bool>(p => p.SkipLetterB, StringsCtb.SkipLetter + " B");
        private bool m_skipLetterB;
        public bool SkipLetterB { get { return GetProperty(SkipLetterBProperty, m_skipLetterB); } set { SetProperty(SkipLetterBProperty, ref m_skipLetterB, value); } }

        public static readonly PropertyInfo<bool> SkipLetterCProperty = RP<bool>(p => p.SkipLetterC, StringsCtb.SkipLetter + " C");
        private bool m_skipLetterC;
        public bool SkipLetterC { get { return GetProperty(SkipLetterCProperty, m_skipLetterC); } set { SetProperty(SkipLetterCProperty, ref m_skipLetterC, value); } }

        public static readonly PropertyInfo<bool> SkipLetterDProperty = RP<bool>(p => p.SkipLetterD, StringsCtb.SkipLetter + " D");
        private bool m_skipLetterD;
        public bool SkipLetterD { get { return GetProperty(SkipLetterDProperty, m_skipLetterD); } set { SetProperty(SkipLetterDProperty, ref m_skipLetterD, value); } }

        public static readonly PropertyInfo<bool> SkipLetterEProperty = RP<bool>(p => p.SkipLetterE, StringsCtb.SkipLetter + " E");
        private bool m_skipLetterE;
        public bool SkipLetterE { get { return GetProperty(SkipLetterEProperty, m_skipLetterE); } set { SetProperty(SkipLetterEProperty, ref m_skipLetterE, value); } }

        public static readonly PropertyInfo<bool> SkipLetterFProperty = RP<bool>(p => p.SkipLetterF, StringsCtb.SkipLetter + " F");
        private bool m_skipLetterF;
        public bool SkipLetterF { get { return GetProperty(SkipLetterFProperty, m_skipLetterF); } set { SetProperty(SkipLetterFProperty, ref m_skipLetterF, value); } }

        public static readonly PropertyInfo<bool> SkipLetterGProperty = RP<bool>(p => p.SkipLetterG, StringsCtb.SkipLetter + " G");
        private bool m_skipLetterG;
        public bool SkipLetterG { get { return GetProperty(SkipLetterGProperty, m_skipLetterG); } set { SetProperty(SkipLetterGProperty, ref m_skipLetterG, value); } }

        public static readonly PropertyInfo<bool> SkipLetterHProperty = RP<bool>(p => p.SkipLetterH, StringsCtb.SkipLetter + " H");
        private bool m_skipLetterH;
        public bool SkipLetterH { get { return GetProperty(SkipLetterHProperty, m_skipLetterH); } set { SetProperty(SkipLetterHProperty, ref m_skipLetterH, value); } }

        public static readonly PropertyInfo<bool> SkipLetterIProperty = RP<bool>(p => p.SkipLetterI, StringsCtb.SkipLetter + " I");
        private bool m_skipLetterI;
        public bool SkipLetterI { get { return GetProperty(SkipLetterIProperty, m_skipLetterI); } set { SetProperty(SkipLetterIProperty, ref m_skipLetterI, value); } }

        public static readonly PropertyInfo<bool> SkipLetterJProperty = RP<bool>(p => p.SkipLetterJ, StringsCtb.SkipLetter + " J");
        private bool m_skipLetterJ;
        public bool SkipLetterJ { get { return GetProperty(SkipLetterJProperty, m_skipLetterJ); } set { SetProperty(SkipLetterJProperty, ref m_skipLetterJ, value); } }

        public static readonly PropertyInfo<bool> SkipLetterKProperty = RP<bool>(p => p.SkipLetterK, StringsCtb.SkipLetter + " K");
        private bool m_skipLetterK;
        public bool SkipLetterK { get { return GetProperty(SkipLetterKProperty, m_skipLetterK); } set { SetProperty(SkipLetterKProperty, ref m_skipLetterK, value); } }

        public static readonly PropertyInfo<bool> SkipLetterLProperty = RP<bool>(p => p.SkipLetterL, StringsCtb.SkipLetter + " L");
        private bool m_skipLetterL;
        public bool SkipLetterL { get { return GetProperty(SkipLetterLProperty, m_skipLetterL); } set { SetProperty(SkipLetterLProperty, ref m_skipLetterL, value); } }

        public static readonly PropertyInfo<bool> SkipLetterMProperty = RP<bool>(p => p.SkipLetterM, StringsCtb.SkipLetter + " M");
        private bool m_skipLetterM;
        public bool SkipLetterM { get { return GetProperty(SkipLetterMProperty, m_skipLetterM); } set { SetProperty(SkipLetterMProperty, ref m_skipLetterM, value); } }

        public static readonly PropertyInfo<bool> SkipLetterNProperty = RP<bool>(p => p.SkipLetterN, StringsCtb.SkipLetter + " N");
        private bool m_skipLetterN;
        public bool SkipLetterN { get { return GetProperty(SkipLetterNProperty, m_skipLetterN); } set { SetProperty(SkipLetterNProperty, ref m_skipLetterN, value); } }

        public static readonly PropertyInfo<bool> SkipLetterOProperty = RP<bool>(p => p.SkipLetterO, StringsCtb.SkipLetter + " O");
        private bool m_skipLetterO;
        public bool SkipLetterO { get { return GetProperty(SkipLetterOProperty, m_skipLetterO); } set { SetProperty(SkipLetterOProperty, ref m_skipLetterO, value); } }

        public static readonly PropertyInfo<bool> SkipLetterPProperty = RP<bool>(p => p.SkipLetterP, StringsCtb.SkipLetter + " P");
        private bool m_skipLetterP;
        public bool SkipLetterP { get { return GetProperty(SkipLetterPProperty, m_skipLetterP); } set { SetProperty(SkipLetterPProperty, ref m_skipLetterP, value); } }

        public static readonly PropertyInfo<bool> SkipLetterQProperty = RP<bool>(p => p.SkipLetterQ, StringsCtb.SkipLetter + " Q");
        private bool m_skipLetterQ;
        public bool SkipLetterQ { get { return GetProperty(SkipLetterQProperty, m_skipLetterQ); } set { SetProperty(SkipLetterQProperty, ref m_skipLetterQ, value); } }

        public static readonly PropertyInfo<bool> SkipLetterRProperty = RP<bool>(p => p.SkipLetterR, StringsCtb.SkipLetter + " R");
        private bool m_skipLetterR;
        public bool SkipLetterR { get { return GetProperty(SkipLetterRProperty, m_skipLetterR); } set { SetProperty(SkipLetterRProperty, ref m_skipLetterR, value); } }

        public static readonly PropertyInfo<bool> SkipLetterSProperty = RP<bool>(p => p.SkipLetterS, StringsCtb.SkipLetter + " S");
        private bool m_skipLetterS;
        public bool SkipLetterS { get { return GetProperty(SkipLetterSProperty, m_skipLetterS); } set { SetProperty(SkipLetterSProperty, ref m_skipLetterS, value); } }

        public static readonly PropertyInfo<bool> SkipLetterTProperty = RP<bool>(p => p.SkipLetterT, StringsCtb.SkipLetter + " T");
        private bool m_skipLetterT;
        public bool SkipLetterT { get { return GetProperty(SkipLetterTProperty, m_skipLetterT); } set { SetProperty(SkipLetterTProperty, ref m_skipLetterT, value); } }

        public static readonly PropertyInfo<bool> SkipLetterUProperty = RP<bool>(p => p.SkipLetterU, StringsCtb.SkipLetter + " U");
        private bool m_skipLetterU;
        public bool SkipLetterU { get { return GetProperty(SkipLetterUProperty, m_skipLetterU); } set { SetProperty(SkipLetterUProperty, ref m_skipLetterU, value); } }

        public static readonly PropertyInfo<bool> SkipLetterVProperty = RP<bool>(p => p.SkipLetterV, StringsCtb.SkipLetter + " V");
        private bool m_skipLetterV;
        public bool SkipLetterV { get { return GetProperty(SkipLetterVProperty, m_skipLetterV); } set { SetProperty(SkipLetterVProperty, ref m_skipLetterV, value); } }

        public static readonly PropertyInfo<bool> SkipLetterWProperty = RP<bool>(p => p.SkipLetterW, StringsCtb.SkipLetter + " W");
        private bool m_skipLetterW;
        public bool SkipLetterW { get { return GetProperty(SkipLetterWProperty, m_skipLetterW); } set { SetProperty(SkipLetterWProperty, ref m_skipLetterW, value); } }

        public static readonly PropertyInfo<bool> SkipLetterXProperty = RP<bool>(p => p.SkipLetterX, StringsCtb.SkipLetter + " X");
        private bool m_skipLetterX;
        public bool SkipLetterX { get { return GetProperty(SkipLetterXProperty, m_skipLetterX); } set { SetProperty(SkipLetterXProperty, ref m_skipLetterX, value); } }

        public static readonly PropertyInfo<bool> SkipLetterYProperty = RP<bool>(p => p.SkipLetterY, StringsCtb.SkipLetter + " Y");
        private bool m_skipLetterY;
        public bool SkipLetterY { get { return GetProperty(SkipLetterYProperty, m_skipLetterY); } set { SetProperty(SkipLetterYProperty, ref m_skipLetterY, value); } }

        public static readonly PropertyInfo<bool> SkipLetterZProperty = RP<bool>(p => p.SkipLetterZ, StringsCtb.SkipLetter + " Z");
        private bool m_skipLetterZ;
        public bool SkipLetterZ { get { return GetProperty(SkipLetterZProperty, m_skipLetterZ); } set { SetProperty(SkipLetterZProperty, ref m_skipLetterZ, value); } }

        #endregion

        #region Revision Flags

        public DocumentRevisionCodeFlags RevisionCodeFlags 
        { 
            get
            {
                DocumentRevisionCodeFlags flags = DocumentRevisionCodeFlags.None;
                if (IsTitleSpaceReplaceWithHyphen)
                    flags |= DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen;
                if (IsTitleSpaceReplaceWithUnderscore)
                    flags |= DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore;

                // At most one of these tests is true, because all five read the single scheme
                // field.
                if (IsMajorDotMinorNumber)
                    flags |= DocumentRevisionCodeFlags.MajorDotMinorNumber;
                if (IsInteger)
                    flags |= DocumentRevisionCodeFlags.Integer;
                if (IsLetter)
                    flags |= DocumentRevisionCodeFlags.Letter;
                if (IsNumberLetter)
                    flags |= DocumentRevisionCodeFlags.NumberLetter;
                if (IsLetterNumber)
                    flags |= DocumentRevisionCodeFlags.LetterNumber;

                if (IsMajorMinDigits1)
                    flags |= DocumentRevisionCodeFlags.MajorMinDigits1;
                if (IsMajorMinDigits2)
                    flags |= DocumentRevisionCodeFlags.MajorMinDigits2;
                if (IsMajorMinDigits3)
                    flags |= DocumentRevisionCodeFlags.MajorMinDigits3;
                if (IsMajorMinDigits4)
                    flags |= DocumentRevisionCodeFlags.MajorMinDigits4;
                if (IsMinorMinDigits1)
                    flags |= DocumentRevisionCodeFlags.MinorMinDigits1;
                if (IsMinorMinDigits2)
                    flags |= DocumentRevisionCodeFlags.MinorMinDigits2;
                if (IsMinorMinDigits3)
                    flags |= DocumentRevisionCodeFlags.MinorMinDigits3;
                if (IsMinorMinDigits4)
                    flags |= DocumentRevisionCodeFlags.MinorMinDigits4;

                // The start, case, separator and skip options are plain bools, so each adds its
                // bit exactly when it is on.
                if (m_isMajorStartAt1)
                    flags |= DocumentRevisionCodeFlags.MajorStartAt1;
                if (m_isMinorStartAt1)
                    flags |= DocumentRevisionCodeFlags.MinorStartAt1;

                if (m_useUpperCaseLetters)
                    flags |= DocumentRevisionCodeFlags.UseUpperCaseLetters;
                if (m_useDotSeparator)
                    flags |= DocumentRevisionCodeFlags.UseDotSeparator;

                if (m_skipLetterA)
                    flags |= DocumentRevisionCodeFlags.SkipLetterA;
                if (m_skipLetterB)
                    flags |= DocumentRevisionCodeFlags.SkipLetterB;
                if (m_skipLetterC)
                    flags |= DocumentRevisionCodeFlags.SkipLetterC;
                if (m_skipLetterD)
                    flags |= DocumentRevisionCodeFlags.SkipLetterD;
                if (m_skipLetterE)
                    flags |= DocumentRevisionCodeFlags.SkipLetterE;
                if (m_skipLetterF)
                    flags |= DocumentRevisionCodeFlags.SkipLetterF;
                if (m_skipLetterG)
                    flags |= DocumentRevisionCodeFlags.SkipLetterG;
                if (m_skipLetterH)
                    flags |= DocumentRevisionCodeFlags.SkipLetterH;
                if (m_skipLetterI)
                    flags |= DocumentRevisionCodeFlags.SkipLetterI;
                if (m_skipLetterJ)
                    flags |= DocumentRevisionCodeFlags.SkipLetterJ;
                if (m_skipLetterK)
                    flags |= DocumentRevisionCodeFlags.SkipLetterK;
                if (m_skipLetterL)
                    flags |= DocumentRevisionCodeFlags.SkipLetterL;
                if (m_skipLetterM)
                    flags |= DocumentRevisionCodeFlags.SkipLetterM;
                if (m_skipLetterN)
                    flags |= DocumentRevisionCodeFlags.SkipLetterN;
                if (m_skipLetterO)
                    flags |= DocumentRevisionCodeFlags.SkipLetterO;
                if (m_skipLetterP)
                    flags |= DocumentRevisionCodeFlags.SkipLetterP;
                if (m_skipLetterQ)
                    flags |= DocumentRevisionCodeFlags.SkipLetterQ;
                if (m_skipLetterR)
                    flags |= DocumentRevisionCodeFlags.SkipLetterR;
                if (m_skipLetterS)
                    flags |= DocumentRevisionCodeFlags.SkipLetterS;
                if (m_skipLetterT)
                    flags |= DocumentRevisionCodeFlags.SkipLetterT;
                if (m_skipLetterU)
                    flags |= DocumentRevisionCodeFlags.SkipLetterU;
                if (m_skipLetterV)
                    flags |= DocumentRevisionCodeFlags.SkipLetterV;
                if (m_skipLetterW)
                    flags |= DocumentRevisionCodeFlags.SkipLetterW;
                if (m_skipLetterX)
                    flags |= DocumentRevisionCodeFlags.SkipLetterX;
                if (m_skipLetterY)
                    flags |= DocumentRevisionCodeFlags.SkipLetterY;
                if (m_skipLetterZ)
                    flags |= DocumentRevisionCodeFlags.SkipLetterZ;

                return flags; 
            }
            set
            {
                // Title-space, scheme and digit choices change only when their flag is present, so
                // an absent flag keeps the current choice. When several are present the last check
                // wins, e.g. Integer together with Letter ends as Letter.
                if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen))
                    TitleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
                if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore))
                    TitleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;

                // A scheme change here applies that scheme's preset inside this call. The
                // assignments that follow overwrite the preset with this value's start, case,
                // separator and skip-letter bits. Digit counts set by the preset remain unless
                // value carries its own digit flags.
                if (value.HasFlag(DocumentRevisionCodeFlags.MajorDotMinorNumber))
                    Scheme = SchemeEnum.MajorDotMinorNumber;
                if (value.HasFlag(DocumentRevisionCodeFlags.Integer))
                    Scheme = SchemeEnum.Integer;
                if (value.HasFlag(DocumentRevisionCodeFlags.Letter))
                    Scheme = SchemeEnum.Letter;
                if (value.HasFlag(DocumentRevisionCodeFlags.NumberLetter))
                    Scheme = SchemeEnum.NumberLetter;
                if (value.HasFlag(DocumentRevisionCodeFlags.LetterNumber))
                    Scheme = SchemeEnum.LetterNumber;
                if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits1))
                    MajorMinDigits = MinDigitsEnum.MinDigits1;
                if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits2))
                    MajorMinDigits = MinDigitsEnum.MinDigits2;
                if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits3))
                    MajorMinDigits = MinDigitsEnum.MinDigits3;
                if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits4))
                    MajorMinDigits = MinDigitsEnum.MinDigits4;
                if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits1))
                    MinorMinDigits = MinDigitsEnum.MinDigits1;
                if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits2))
                    MinorMinDigits = MinDigitsEnum.MinDigits2;
                if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits3))
                    MinorMinDigits = MinDigitsEnum.MinDigits3;
                if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits4))
                    MinorMinDigits = MinDigitsEnum.MinDigits4;

                // These options are always assigned, so a missing flag turns the option off rather
                // than keeping it.
                IsMajorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MajorStartAt1);
                IsMinorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MinorStartAt1);

                UseUpperCaseLetters = value.HasFlag(DocumentRevisionCodeFlags.UseUpperCaseLetters);
                UseDotSeparator = value.HasFlag(DocumentRevisionCodeFlags.UseDotSeparator);

                SkipLetterA = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterA);
                SkipLetterB = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterB);
                SkipLetterC = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterC);
                SkipLetterD = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterD);
                SkipLetterE = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterE);
                SkipLetterF = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterF);
                SkipLetterG = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterG);
                SkipLetterH = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterH);
                SkipLetterI = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterI);
                SkipLetterJ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterJ);
                SkipLetterK = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterK);
                SkipLetterL = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterL);
                SkipLetterM = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterM);
                SkipLetterN = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterN);
                SkipLetterO = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterO);
                SkipLetterP = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterP);
                SkipLetterQ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterQ);
                SkipLetterR = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterR);
                SkipLetterS = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterS);
                SkipLetterT = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterT);
                SkipLetterU = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterU);
                SkipLetterV = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterV);
                SkipLetterW = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterW);
                SkipLetterX = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterX);
                SkipLetterY = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterY);
                SkipLetterZ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterZ);

            }
        }

        /// <summary>
        /// The fetch-time counterpart of the flags setter, writing fields only. Loading raises no
        /// events, runs no rules, applies no scheme preset and does not call the parent. The same
        /// last-flag-wins order applies, and absent title-space, scheme or digit flags leave the
        /// field's existing value.
        /// </summary>
        private void LoadRevisionCodeFlags(DocumentRevisionCodeFlags value)
        {
            if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen))
                m_titleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore))
                m_titleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MajorDotMinorNumber))
                m_scheme = SchemeEnum.MajorDotMinorNumber;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.Integer))
                m_scheme = SchemeEnum.Integer;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.Letter))
                m_scheme = SchemeEnum.Letter;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.NumberLetter))
                m_scheme = SchemeEnum.NumberLetter;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.LetterNumber))
                m_scheme = SchemeEnum.LetterNumber;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits1))
                m_majorMinDigits = MinDigitsEnum.MinDigits1;

            if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits2))
                m_majorMinDigits = MinDigitsEnum.MinDigits2;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits3))
                m_majorMinDigits = MinDigitsEnum.MinDigits3;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits4))
                m_majorMinDigits = MinDigitsEnum.MinDigits4;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits1))
                m_minorMinDigits = MinDigitsEnum.MinDigits1;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits2))
                m_minorMinDigits = MinDigitsEnum.MinDigits2;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits3))
                m_minorMinDigits = MinDigitsEnum.MinDigits3;
            
            if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits4))
                m_minorMinDigits = MinDigitsEnum.MinDigits4;
            
            // As in the setter, these bools are assigned unconditionally, so they exactly mirror
            // the loaded bits.
            m_isMajorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MajorStartAt1);
            m_isMinorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MinorStartAt1);
            m_useUpperCaseLetters = value.HasFlag(DocumentRevisionCodeFlags.UseUpperCaseLetters);
            m_useDotSeparator = value.HasFlag(DocumentRevisionCodeFlags.UseDotSeparator);
            m_skipLetterA = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterA);

            m_skipLetterB = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterB);
            m_skipLetterC = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterC);
            m_skipLetterD = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterD);
            m_skipLetterE = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterE);
            m_skipLetterF = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterF);
            m_skipLetterG = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterG);
            m_skipLetterH = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterH);
            m_skipLetterI = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterI);
            m_skipLetterJ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterJ);
            m_skipLetterK = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterK);
            m_skipLetterL = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterL);
            m_skipLetterM = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterM);
            m_skipLetterN = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterN);
            m_skipLetterO = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterO);
            m_skipLetterP = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterP);
            m_skipLetterQ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterQ);
            m_skipLetterR = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterR);
            m_skipLetterS = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterS);
            m_skipLetterT = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterT);
            m_skipLetterU = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterU);
            m_skipLetterV = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterV);
            m_skipLetterW = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterW);
            m_skipLetterX = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterX);
            m_skipLetterY = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterY);
            m_skipLetterZ = value.HasFlag(DocumentRevisionCodeFlags.SkipLetterZ); 

        }

        #region ADD The Rules

        /// <summary>
        /// The same rule class is attached once per format property. The rule reads its
        /// PrimaryProperty to pick which field to check.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            BusinessRules.AddRule(new ValidateFormatRule() { PrimaryProperty = FileNameFormatProperty });
            BusinessRules.AddRule(new ValidateFormatRule() { PrimaryProperty = PdfNameFormatProperty });
        }


        #endregion

        /// <summary>
        /// Runs Child_Create through the data portal, giving a scheme with default formats, prefix
        /// _ and the major.minor preset.
        /// </summary>
        internal static DocumentRevisionCodeScheme NewDocumentRevisionCodeScheme()
        {
            return Csla.DataPortal.CreateChild<DocumentRevisionCodeScheme>();
        }

        /// <summary>
        /// The stored flags arrive as a long and are cast straight to the flags enum before
        /// Child_Fetch loads them into fields.
        /// </summary>
        internal static DocumentRevisionCodeScheme GetDocumentRevisionCodeScheme(string fileNameFormat, string pdfNameFormat, string revisionCodePrefix, string revisionCodeSuffix, long revisionCodeFlags)
        {
            return DataPortal.FetchChild<DocumentRevisionCodeScheme>(fileNameFormat, pdfNameFormat, revisionCodePrefix, revisionCodeSuffix, (DocumentRevisionCodeFlags)revisionCodeFlags);
        }

        #endregion

        #region ValidateFormatRule

        /// <summary>
        /// Reports illegal characters and a repeated revision code marker in whichever format
        /// property it is attached to.
        /// </summary>
        private class ValidateFormatRule : BusinessRule
        {
            protected override void Execute(RuleContext context)
            {
                var target = (DocumentRevisionCodeScheme)context.Target;
                var prop = this.PrimaryProperty;
                // Reads the backing fields rather than the properties, so it checks the stored
                // text as it stands.
                var format = (PrimaryProperty == FileNameFormatProperty) ? target.m_fileNameFormat : target.m_pdfNameFormat;

                // An empty format is valid, because MakeFilePath substitutes its default for it.
                if (format == string.Empty) return;

                // Markers are removed first, so their angle brackets don't count:
                // <DocumentNo>_<RevCode> leaves _ and passes, while <DocumentNo>:<RevCode> leaves
                // : and fails.
                if (format.Replace(DOCUMENT_NUMBER, string.Empty).Replace(REVISION_CODE, string.Empty).Replace(TITLE_1, string.Empty).IndexOfAny(ILLEGAL_CHAR.ToCharArray()) >= 0)
                    context.AddErrorResultStringContainsInvalidChar(this.PrimaryProperty, ILLEGAL_CHAR_WITH_SPACES);
                else
                {
                    // Reached only when no illegal character was found. It looks for a second
                    // revision marker after the first, so <RevCode>-<RevCode> is reported as
                    // repeated. Document number and title markers may appear any number of times.
                    var idx = format.IndexOf(REVISION_CODE);
                    if (idx >= 0 && format.Substring(idx + REVISION_CODE.Length).IndexOf(REVISION_CODE) >= 0)
                        context.AddErrorResultKeywordRepeated(PrimaryProperty, StringsCtb.RevisionCode);
                }
            }
        }

        #endregion
    }
}
