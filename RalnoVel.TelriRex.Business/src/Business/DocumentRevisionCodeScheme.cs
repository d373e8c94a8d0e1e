/*
 * Holds a document naming and revision-code scheme: two name templates with placeholders, a prefix
 * and suffix put around the revision code, and option properties for title spaces, code kind,
 * minimum digits, start values, letter case, dot separator and skipped letters. The options are
 * packed into and unpacked from one DocumentRevisionCodeFlags value. The RevisionCodeFlags setter
 * applies that value through public setters, while Child_Fetch calls LoadRevisionCodeFlags to
 * write fields directly. InitialValue, TryParse and the two bump methods build a new
 * RevisionCodeParser from the current flags on every call. MakeFilePath fills a template to build
 * a path. Business rules check the templates and force the dot separator for some schemes.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.SqlClient.Csla;

namespace RalnoVel.TelriRex.Business {
	[Serializable]
	public class DocumentRevisionCodeScheme : CtBusinessBase<DocumentRevisionCodeScheme>, IDocumentRevisionCodeScheme {

		#region Properties

		/// <summary>
		/// Template for the native file name. It may contain the &lt;DocumentNo&gt;, &lt;Title1&gt;
		/// and &lt;RevCode&gt; placeholders that MakeFilePath replaces, and ValidateFormatRule
		/// checks its remaining text.
		/// </summary>
		public static readonly PropertyInfo<string> FileNameFormatProperty = RP<string>(p => p.FileNameFormat, StringsCtb.FileNameFormat);
		[StringLength(255)]
		public string FileNameFormat {
			get {
				return GetProperty(FileNameFormatProperty, m_fileNameFormat);
			}
			set {
				SetProperty(FileNameFormatProperty, ref m_fileNameFormat, value);
			}
		}
		/// <summary>
		/// Starts empty. ValidateFormatRule accepts an empty template, and MakeFilePath replaces an
		/// empty template with DOCUMENT_NUMBER + REVISION_CODE.
		/// </summary>
		string m_fileNameFormat = string.Empty;

		/// <summary>
		/// Template for the PDF name, used by MakePdfFilePath. It follows the same placeholder and
		/// validation rules as FileNameFormat.
		/// </summary>
		public static readonly PropertyInfo<string> PdfNameFormatProperty = RP<string>(p => p.PdfNameFormat, StringsCtb.PdfNameFormat);
		[StringLength(255)]
		public string PdfNameFormat {
			get {
				return GetProperty(PdfNameFormatProperty, m_pdfNameFormat);
			}
			set {
				SetProperty(PdfNameFormatProperty, ref m_pdfNameFormat, value);
			}
		}
		string m_pdfNameFormat = string.Empty;

		public static readonly PropertyInfo<string> RevisionCodePrefixProperty = RP<string>(p => p.RevisionCodePrefix, StringsCtb.RevisionCodePrefix);
		/// <summary>
		/// 変更箇所記号(x)
		/// </summary>
		[Required, StringLength(5)]
		public string RevisionCodePrefix {
			get {
				return GetProperty(RevisionCodePrefixProperty, m_revisionCodePrefix);
			}
			set {
				// Returns early when the value is unchanged, so reassigning the same prefix does
				// not re-pair the suffix or raise the example change again.
				if (m_revisionCodePrefix == value) return;
				SetProperty(RevisionCodePrefixProperty, ref m_revisionCodePrefix, value);
				// Pairs a bracketing suffix with the new prefix: "[" gives "]", "(" gives ")", and
				// "_" clears the suffix. Any other prefix leaves the suffix as it was. The suffix
				// is set through its property, so its own setter also raises the example change
				// and notifies the parent.
				if (value == "[") RevisionCodeSuffix = "]";
				else if (value == "(") RevisionCodeSuffix = ")";
				else if (value == "_") RevisionCodeSuffix = string.Empty;
				// RevisionCodeEg has no backing field, so its change is raised by hand here to
				// make bound views redraw the example after a prefix edit.
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}
		string m_revisionCodePrefix = string.Empty;

		public static readonly PropertyInfo<string> RevisionCodeSuffixProperty = RP<string>(p => p.RevisionCodeSuffix, StringsCtb.RevisionCodeSuffix);
		/// <summary>
		/// 変更箇所記号(x)
		/// </summary>
		[StringLength(5)]
		public string RevisionCodeSuffix {
			get {
				return GetProperty(RevisionCodeSuffixProperty, m_revisionCodeSuffix);
			}
			set {
				if (m_revisionCodeSuffix == value) return;
				SetProperty(RevisionCodeSuffixProperty, ref m_revisionCodeSuffix, value);
				// The example text depends on the suffix too, so it is refreshed on every real
				// suffix change.
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}
		string m_revisionCodeSuffix = string.Empty;


		public static readonly PropertyInfo<string> RevisionCodeEgProperty = RP<string>(p => p.RevisionCodeEg);
		/// <summary>
		/// Read-only preview that joins the prefix fields, the scheme's InitialValue and the
		/// suffix. For example, prefix "(" and suffix ")" with an initial value of "1" give "e.g.
		/// (1)".
		/// </summary>
		public string RevisionCodeEg {
			get {
				// InitialValue builds a parser from the current flags each time, so the preview
				// follows the latest option changes without caching.
				var initialValue = InitialValue;
				return string.Format("e.g. {0}{1}{2}", m_revisionCodePrefix , initialValue ,  m_revisionCodeSuffix );
			}
		}

		/// <summary>
		/// The four strings are written straight to their fields, so those assignments raise no
		/// change events and run no rules. The options go through the RevisionCodeFlags setter
		/// instead, which raises notifications and reaches the parent through OnPropertyChanged.
		/// </summary>
		public void CopyFrom(IDocumentRevisionCodeScheme copyFrom) {
			m_fileNameFormat = copyFrom.FileNameFormat;
			m_pdfNameFormat = copyFrom.PdfNameFormat;
			m_revisionCodePrefix = copyFrom.RevisionCodePrefix;
			m_revisionCodeSuffix = copyFrom.RevisionCodeSuffix;
			RevisionCodeFlags = copyFrom.RevisionCodeFlags;
		}

		/// <summary>
		/// After the base handling, the parent is told about scheme changes. Edits to the two name
		/// templates and to the example text are filtered out. Any other property change calls
		/// OnSchemeChanged, but only when Parent implements IHasDocumentRevisionCodeScheme. With a
		/// null or other parent nothing more happens.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName) {
			base.OnPropertyChanged(propertyName);
			if (propertyName == FileNameFormatProperty.Name) return;
			if (propertyName == PdfNameFormatProperty.Name) return;
			if (propertyName == RevisionCodeEgProperty.Name) return;
			var parent = Parent as IHasDocumentRevisionCodeScheme;
			if (parent != null) parent.OnSchemeChanged();
		}

		/// <summary>
		/// How spaces in the title are treated when MakeFilePath inserts it. The mode is stored as
		/// two separate flag bits, and DontReplace is stored as neither bit.
		/// </summary>
		public enum TitleSpaceEnum {
			DontReplace,
			ReplaceWithHyphen,
			ReplaceWithUnderscore,
		}
		/// <summary>
		/// DontReplace is the initial mode. It is also the mode LoadRevisionCodeFlags leaves in
		/// place when neither replace bit is present.
		/// </summary>
		TitleSpaceEnum m_titleSpaceMode = TitleSpaceEnum.DontReplace;
		/// <summary>
		/// タイトルのスペースの扱い方
		/// </summary>
		public TitleSpaceEnum TitleSpaceMode {
			get {
				return GetProperty(TitleSpaceModeProperty, m_titleSpaceMode);
			}
			set {
				SetProperty(TitleSpaceModeProperty, ref m_titleSpaceMode, value);
			}
		}
		public static readonly PropertyInfo<TitleSpaceEnum> TitleSpaceModeProperty = RP<TitleSpaceEnum>(p => p.TitleSpaceMode);

		/// <summary>
		/// This property and the next two are boolean views of TitleSpaceMode that act as a radio
		/// group. Getters compare the field. Setting true selects the mode. Setting false does
		/// nothing, so clearing one button never leaves the mode without a value.
		/// </summary>
		public static readonly PropertyInfo<bool> IsTitleSpaceDontReplaceProperty = RP<bool>(p => p.IsTitleSpaceDontReplace, StringsCtb.TitleSpaceDontReplace);
		public bool IsTitleSpaceDontReplace {
			get {
				return m_titleSpaceMode == TitleSpaceEnum.DontReplace;
			}
			set {
				if (value) TitleSpaceMode = TitleSpaceEnum.DontReplace;
			}
		}

		public static readonly PropertyInfo<bool> IsTitleSpaceReplaceWithHyphenProperty = RP<bool>(p => p.IsTitleSpaceReplaceWithHyphen, StringsCtb.TitleSpaceReplaceWithHyphen);
		public bool IsTitleSpaceReplaceWithHyphen {
			get {
				return (m_titleSpaceMode == TitleSpaceEnum.ReplaceWithHyphen);
			}
			set {
				if (value) TitleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
			}
		}

		public static readonly PropertyInfo<bool> IsTitleSpaceReplaceWithUnderscoreProperty = RP<bool>(p => p.IsTitleSpaceReplaceWithUnderscore, StringsCtb.TitleSpaceReplaceWithUnderscore);
		public bool IsTitleSpaceReplaceWithUnderscore {
			get {
				return (m_titleSpaceMode == TitleSpaceEnum.ReplaceWithUnderscore);
			}
			set {
				if (value) TitleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;
			}
		}

		/// <summary>
		/// The kind of revision code. Each member is a distinct bit, but m_scheme holds only one of
		/// them at a time. Until Scheme is set or loaded, the field is 0, and every Is… scheme
		/// getter returns false for it.
		/// </summary>
		public enum SchemeEnum {
			MajorDotMinorNumber = 1 << 0,
			Integer = 1 << 1,
			Letter = 1 << 2,
			NumberLetter = 1 << 3,
			LetterNumber = 1 << 4,
		}
		SchemeEnum m_scheme;
		/// <summary>
		/// 変更符号の種類
		/// </summary>
		public SchemeEnum Scheme {
			get {
				return GetProperty(SchemeProperty, m_scheme);
			}
			set {
				// Reselecting the current scheme stops here, so it does not reset the other
				// options to the scheme's defaults.
				if (m_scheme == value) return;
				SetProperty(SchemeProperty, ref m_scheme, value);
				// A real scheme change replaces every option with that scheme's default flag set
				// through the RevisionCodeFlags setter. This resets title spaces, digits, start
				// values, case, dot separator and skipped letters. m_scheme is already assigned
				// above, so if the defaults carry the same scheme bit, the nested Scheme
				// assignment stops at the equality check.
				switch (value) {
			    case SchemeEnum.MajorDotMinorNumber: RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultMajorDotMinorNumber; break;
			    case SchemeEnum.Integer: RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultInteger; break;
			    case SchemeEnum.Letter: RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultLetter; break;
			    case SchemeEnum.NumberLetter: RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultNumberLetter; break;
			    case SchemeEnum.LetterNumber: RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultLetterNumber; break;
				}
			}
		}
		public static readonly PropertyInfo<SchemeEnum> SchemeProperty = RP<SchemeEnum>(p => p.Scheme);

		/// <summary>
		/// The five Is… scheme properties below form a radio group over Scheme in the same way as
		/// the title-space ones. Their labels come from resource strings.
		/// </summary>
		public static readonly PropertyInfo<bool> IsMajorDotMinorNumberProperty = RP<bool>(p => p.IsMajorDotMinorNumber, StringsCtb.MajorDotMinorNumber);
		public bool IsMajorDotMinorNumber {
			get {
				return m_scheme == SchemeEnum.MajorDotMinorNumber;
			}
			set {
				if (value) Scheme = SchemeEnum.MajorDotMinorNumber;
			}
		}

		public static readonly PropertyInfo<bool> IsIntegerProperty = RP<bool>(p => p.IsInteger, StringsBiz.Integer);
		public bool IsInteger {
			get {
				return m_scheme == SchemeEnum.Integer;
			}
			set {
				if (value) Scheme = SchemeEnum.Integer;
			}
		}

		public static readonly PropertyInfo<bool> IsLetterProperty = RP<bool>(p => p.IsLetter, StringsCtb.Letter);
		public bool IsLetter {
			get {
				return m_scheme == SchemeEnum.Letter;
			}
			set {
				if (value) Scheme = SchemeEnum.Letter;
			}
		}

		public static readonly PropertyInfo<bool> IsNumberLetterProperty = RP<bool>(p => p.IsNumberLetter, StringsCtb.NumberSlashLetter);
		public bool IsNumberLetter {
			get {
				return m_scheme == SchemeEnum.NumberLetter;
			}
			set {
				if (value) Scheme = SchemeEnum.NumberLetter;
			}
		}

		public static readonly PropertyInfo<bool> IsLetterNumberProperty = RP<bool>(p => p.IsLetterNumber, StringsCtb.LetterSlashNumber);
		public bool IsLetterNumber {
			get {
				return m_scheme == SchemeEnum.LetterNumber;
			}
			set {
				if (value) Scheme = SchemeEnum.LetterNumber;
			}
		}

		public static readonly PropertyInfo<bool> HasMajorNumberProperty = RP<bool>(p => p.HasMajorNumber);
		/// <summary>
		/// Derived from the scheme: true for MajorDotMinorNumber, Integer and NumberLetter, false
		/// for Letter, LetterNumber and an unset scheme.
		/// </summary>
		public bool HasMajorNumber {
			get {
				return IsMajorDotMinorNumber || IsInteger || IsNumberLetter;
			}
		}

		public static readonly PropertyInfo<bool> HasMinorNumberProperty = RP<bool>(p => p.HasMinorNumber);
		/// <summary>
		/// True only for MajorDotMinorNumber and LetterNumber.
		/// </summary>
		public bool HasMinorNumber {
			get {
				return IsMajorDotMinorNumber || IsLetterNumber;
			}
		}

		public static readonly PropertyInfo<bool> HasLetterProperty = RP<bool>(p => p.HasLetter);
		/// <summary>
		/// True for Letter, NumberLetter and LetterNumber.
		/// </summary>
		public bool HasLetter {
			get {
				return IsLetter || IsNumberLetter || IsLetterNumber;
			}
		}

		/// <summary>
		/// Minimum digit counts. Each member's value equals its count, 1 to 4. The major and minor
		/// fields are 0 until flags set or load them.
		/// </summary>
		public enum MinDigitsEnum {
			MinDigits1 = 1,
			MinDigits2 = 2,
			MinDigits3 = 3,
			MinDigits4 = 4,
		}
		MinDigitsEnum m_majorMinDigits;
		/// <summary>
		/// The registration stays private, so views reach the digit count through the four
		/// IsMajorMinDigits radio properties.
		/// </summary>
		private static readonly PropertyInfo<MinDigitsEnum> MajorMinDigitsProperty = RP<MinDigitsEnum>(p => p.MajorMinDigits);
		public MinDigitsEnum MajorMinDigits {
			get {
				return GetProperty(MajorMinDigitsProperty, m_majorMinDigits);
			}
			set {
				SetProperty(MajorMinDigitsProperty, ref m_majorMinDigits, value);
			}
		}
		/// <summary>
		/// The label is the resource text plus the digit, for example the MajorMinDigits text
		/// followed by " 1". Setting true selects that count, and setting false changes nothing.
		/// </summary>
		public static readonly PropertyInfo<bool> IsMajorMinDigits1Property = RP<bool>(p => p.IsMajorMinDigits1, StringsCtb.MajorMinDigits + " 1");
		public bool IsMajorMinDigits1 {
			get {
				return m_majorMinDigits == MinDigitsEnum.MinDigits1;
			}
			set {
				if (value) MajorMinDigits = MinDigitsEnum.MinDigits1;
			}
		}
		public static readonly PropertyInfo<bool> IsMajorMinDigits2Property = RP<bool>(p => p.IsMajorMinDigits2, StringsCtb.MajorMinDigits + " 2");
		public bool IsMajorMinDigits2 {
			get {
				return m_majorMinDigits == MinDigitsEnum.MinDigits2;
			}
			set {
				if (value) MajorMinDigits = MinDigitsEnum.MinDigits2;
			}
		}
		public static readonly PropertyInfo<bool> IsMajorMinDigits3Property = RP<bool>(p => p.IsMajorMinDigits3, StringsCtb.MajorMinDigits + " 3");
		public bool IsMajorMinDigits3 {
			get {
				return m_majorMinDigits == MinDigitsEnum.MinDigits3;
			}
			set {
				if (value) MajorMinDigits = MinDigitsEnum.MinDigits3;
			}
		}
		public static readonly PropertyInfo<bool> IsMajorMinDigits4Property = RP<bool>(p => p.IsMajorMinDigits4, StringsCtb.MajorMinDigits + " 4");
		public bool IsMajorMinDigits4 {
			get {
				return m_majorMinDigits == MinDigitsEnum.MinDigits4;
			}
			set {
				if (value) MajorMinDigits = MinDigitsEnum.MinDigits4;
			}
		}

		MinDigitsEnum m_minorMinDigits;
		/// <summary>
		/// Minor-part counterpart of MajorMinDigits, stored as its own set of flag bits.
		/// </summary>
		private static readonly PropertyInfo<MinDigitsEnum> MinorMinDigitsProperty = RP<MinDigitsEnum>(p => p.MinorMinDigits);
		public MinDigitsEnum MinorMinDigits {
			get {
				return GetProperty(MinorMinDigitsProperty, m_minorMinDigits);
			}
			set {
				SetProperty(MinorMinDigitsProperty, ref m_minorMinDigits, value);
			}
		}
		/// <summary>
		/// Radio view over MinorMinDigits, built like the major ones.
		/// </summary>
		public static readonly PropertyInfo<bool> IsMinorMinDigits1Property = RP<bool>(p => p.IsMinorMinDigits1, StringsCtb.MinorMinDigits + " 1");
		public bool IsMinorMinDigits1 {
			get {
				return m_minorMinDigits == MinDigitsEnum.MinDigits1;
			}
			set {
				if (value) MinorMinDigits = MinDigitsEnum.MinDigits1;
			}
		}
		public static readonly PropertyInfo<bool> IsMinorMinDigits2Property = RP<bool>(p => p.IsMinorMinDigits2, StringsCtb.MinorMinDigits + " 2");
		public bool IsMinorMinDigits2 {
			get {
				return m_minorMinDigits == MinDigitsEnum.MinDigits2;
			}
			set {
				if (value) MinorMinDigits = MinDigitsEnum.MinDigits2;
			}
		}
		public static readonly PropertyInfo<bool> IsMinorMinDigits3Property = RP<bool>(p => p.IsMinorMinDigits3, StringsCtb.MinorMinDigits + " 3");
		public bool IsMinorMinDigits3 {
			get {
				return m_minorMinDigits == MinDigitsEnum.MinDigits3;
			}
			set {
				if (value) MinorMinDigits = MinDigitsEnum.MinDigits3;
			}
		}
		public static readonly PropertyInfo<bool> IsMinorMinDigits4Property = RP<bool>(p => p.IsMinorMinDigits4, StringsCtb.MinorMinDigits + " 4");
		public bool IsMinorMinDigits4 {
			get {
				return m_minorMinDigits == MinDigitsEnum.MinDigits4;
			}
			set {
				if (value) MinorMinDigits = MinDigitsEnum.MinDigits4;
			}
		}

		/// <summary>
		/// One field backs both start properties. IsMajorStartAt0 is simply its negation, and only
		/// IsMajorStartAt1 goes through GetProperty and SetProperty.
		/// </summary>
		bool m_isMajorStartAt1;
		public static readonly PropertyInfo<bool> IsMajorStartAt0Property = RP<bool>(p => p.IsMajorStartAt0);
		public bool IsMajorStartAt0 {
			get {
				return m_isMajorStartAt1 == false;
			}
			set {
				// Setting true clears IsMajorStartAt1. Setting false does nothing, because "start
				// at 1" must be chosen through the other button.
				if (value) IsMajorStartAt1 = false;
			}
		}
		public static readonly PropertyInfo<bool> IsMajorStartAt1Property = RP<bool>(p => p.IsMajorStartAt1, StringsCtb.MajorStartAt1);
		public bool IsMajorStartAt1 {
			get {
				return GetProperty(IsMajorStartAt1Property, m_isMajorStartAt1);
			}
			set {
				SetProperty(IsMajorStartAt1Property, ref m_isMajorStartAt1, value);
			}
		}

		/// <summary>
		/// Same single-field pairing as the major start value, for the minor part.
		/// </summary>
		bool m_isMinorStartAt1;
		public static readonly PropertyInfo<bool> IsMinorStartAt0Property = RP<bool>(p => p.IsMinorStartAt0);
		public bool IsMinorStartAt0 {
			get {
				return m_isMinorStartAt1 == false;
			}
			set {
				if (value) IsMinorStartAt1 = false;
			}
		}
		public static readonly PropertyInfo<bool> IsMinorStartAt1Property = RP<bool>(p => p.IsMinorStartAt1, StringsCtb.MinorStartAt1);
		public bool IsMinorStartAt1 {
			get {
				return GetProperty(IsMinorStartAt1Property, m_isMinorStartAt1);
			}
			set {
				SetProperty(IsMinorStartAt1Property, ref m_isMinorStartAt1, value);
			}
		}

		/// <summary>
		/// One field backs both letter-case properties. Lower case is reported whenever the
		/// upper-case flag is false, which is also the initial state.
		/// </summary>
		bool m_useUpperCaseLetters;
		public static readonly PropertyInfo<bool> UseLowerCaseLettersProperty = RP<bool>(p => p.UseLowerCaseLetters);
		public bool UseLowerCaseLetters {
			get {
				return m_useUpperCaseLetters == false;
			}
			set {
				if (value) UseUpperCaseLetters = false;
			}
		}

		public static readonly PropertyInfo<bool> UseUpperCaseLettersProperty = RP<bool>(p => p.UseUpperCaseLetters, StringsCtb.UseUpperCaseLetters);
		/// <summary>
		/// Letterを使うとき、大文字をを使うか「真」
		/// </summary>
		public bool UseUpperCaseLetters {
			get {
				return GetProperty(UseUpperCaseLettersProperty, m_useUpperCaseLetters);
			}
			set {
				SetProperty(UseUpperCaseLettersProperty, ref m_useUpperCaseLetters, value);
			}
		}

		/// <summary>
		/// ドットをつかう場合、「真」
		/// </summary>
		public static readonly PropertyInfo<bool> UseDotSeparatorProperty = RegisterProperty<bool>(c => c.UseDotSeparator, StringsCtb.UseDotSeparator);
		/// <summary>
		/// Unlike the other options, this value has no private field and is kept by the base
		/// class's managed storage. ValidateUseDotSeparator may overwrite it depending on Scheme.
		/// </summary>
		public bool UseDotSeparator {
			get {
				return GetProperty(UseDotSeparatorProperty);
			}
			set {
				SetProperty(UseDotSeparatorProperty, value);
			}
		}

		public static readonly PropertyInfo<bool> CanEditDotSeparatorProperty = RP<bool>(p => p.CanEditDotSeparator);
		/// <summary>
		/// True only for NumberLetter and LetterNumber. These are the two schemes that
		/// ValidateUseDotSeparator leaves alone. The rule forces the value for the other schemes,
		/// so editing it there would be undone.
		/// </summary>
		public bool CanEditDotSeparator {
			get {
				switch (m_scheme) {
			    case SchemeEnum.NumberLetter:
			    case SchemeEnum.LetterNumber:
			      return true;
				}
				return false;
			}
		}
		/// <summary>
		/// This property and the twenty-five after it map one-to-one to a SkipLetter bit of
		/// RevisionCodeFlags. Each reads and writes its own boolean field.
		/// </summary>
		bool m_skipLetterA;
		public static readonly PropertyInfo<bool> SkipLetterAProperty = RP<bool>(p => p.SkipLetterA, StringsCtb.SkipLetter + " A");
		public bool SkipLetterA {
			get {
				return GetProperty(SkipLetterAProperty, m_skipLetterA);
			}
			set {
				SetProperty(SkipLetterAProperty, ref m_skipLetterA, value);
			}
		}

		bool m_skipLetterB;
		public static readonly PropertyInfo<bool> SkipLetterBProperty = RP<bool>(p => p.SkipLetterB, StringsCtb.SkipLetter + " B");
		public bool SkipLetterB {
			get {
				return GetProperty(SkipLetterBProperty, m_skipLetterB);
			}
			set {
				SetProperty(SkipLetterBProperty, ref m_skipLetterB, value);
			}
		}

		bool m_skipLetterC;
		public static readonly PropertyInfo<bool> SkipLetterCProperty = RP<bool>(p => p.SkipLetterC, StringsCtb.SkipLetter + " C");
		public bool SkipLetterC {
			get {
				return GetProperty(SkipLetterCProperty, m_skipLetterC);
			}
			set {
				SetProperty(SkipLetterCProperty, ref m_skipLetterC, value);
			}
		}

		bool m_skipLetterD;
		public static readonly PropertyInfo<bool> SkipLetterDProperty = RP<bool>(p => p.SkipLetterD, StringsCtb.SkipLetter + " D");
		public bool SkipLetterD {
			get {
				return GetProperty(SkipLetterDProperty, m_skipLetterD);
			}
			set {
				SetProperty(SkipLetterDProperty, ref m_skipLetterD, value);
			}
		}

		bool m_skipLetterE;
		public static readonly PropertyInfo<bool> SkipLetterEProperty = RP<bool>(p => p.SkipLetterE, StringsCtb.SkipLetter + " E");
		public bool SkipLetterE {
			get {
				return GetProperty(SkipLetterEProperty, m_skipLetterE);
			}
			set {
				SetProperty(SkipLetterEProperty, ref m_skipLetterE, value);
			}
		}

		bool m_skipLetterF;
		public static readonly PropertyInfo<bool> SkipLetterFProperty = RP<bool>(p => p.SkipLetterF, StringsCtb.SkipLetter + " F");
		public bool SkipLetterF {
			get {
				return GetProperty(SkipLetterFProperty, m_skipLetterF);
			}
			set {
				SetProperty(SkipLetterFProperty, ref m_skipLetterF, value);
			}
		}

		bool m_skipLetterG;
		public static readonly PropertyInfo<bool> SkipLetterGProperty = RP<bool>(p => p.SkipLetterG, StringsCtb.SkipLetter + " G");
		public bool SkipLetterG {
			get {
				return GetProperty(SkipLetterGProperty, m_skipLetterG);
			}
			set {
				SetProperty(SkipLetterGProperty, ref m_skipLetterG, value);
			}
		}

		bool m_skipLetterH;
		public static readonly PropertyInfo<bool> SkipLetterHProperty = RP<bool>(p => p.SkipLetterH, StringsCtb.SkipLetter + " H");
		public bool SkipLetterH {
			get {
				return GetProperty(SkipLetterHProperty, m_skipLetterH);
			}
			set {
				SetProperty(SkipLetterHProperty, ref m_skipLetterH, value);
			}
		}

		bool m_skipLetterI;
		public static readonly PropertyInfo<bool> SkipLetterIProperty = RP<bool>(p => p.SkipLetterI, StringsCtb.SkipLetter + " I");
		public bool SkipLetterI {
			get {
				return GetProperty(SkipLetterIProperty, m_skipLetterI);
			}
			set {
				SetProperty(SkipLetterIProperty, ref m_skipLetterI, value);
			}
		}

		bool m_skipLetterJ;
		public static readonly PropertyInfo<bool> SkipLetterJProperty = RP<bool>(p => p.SkipLetterJ, StringsCtb.SkipLetter + " J");
		public bool SkipLetterJ {
			get {
				return GetProperty(SkipLetterJProperty, m_skipLetterJ);
			}
			set {
				SetProperty(SkipLetterJProperty, ref m_skipLetterJ, value);
			}
		}

		bool m_skipLetterK;
		public static readonly PropertyInfo<bool> SkipLetterKProperty = RP<bool>(p => p.SkipLetterK, StringsCtb.SkipLetter + " K");
		public bool SkipLetterK {
			get {
				return GetProperty(SkipLetterKProperty, m_skipLetterK);
			}
			set {
				SetProperty(SkipLetterKProperty, ref m_skipLetterK, value);
			}
		}

		bool m_skipLetterL;
		public static readonly PropertyInfo<bool> SkipLetterLProperty = RP<bool>(p => p.SkipLetterL, StringsCtb.SkipLetter + " L");
		public bool SkipLetterL {
			get {
				return GetProperty(SkipLetterLProperty, m_skipLetterL);
			}
			set {
				SetProperty(SkipLetterLProperty, ref m_skipLetterL, value);
			}
		}

		bool m_skipLetterM;
		public static readonly PropertyInfo<bool> SkipLetterMProperty = RP<bool>(p => p.SkipLetterM, StringsCtb.SkipLetter + " M");
		public bool SkipLetterM {
			get {
				return GetProperty(SkipLetterMProperty, m_skipLetterM);
			}
			set {
				SetProperty(SkipLetterMProperty, ref m_skipLetterM, value);
			}
		}

		bool m_skipLetterN;
		public static readonly PropertyInfo<bool> SkipLetterNProperty = RP<bool>(p => p.SkipLetterN, StringsCtb.SkipLetter + " N");
		public bool SkipLetterN {
			get {
				return GetProperty(SkipLetterNProperty, m_skipLetterN);
			}
			set {
				SetProperty(SkipLetterNProperty, ref m_skipLetterN, value);
			}
		}

		bool m_skipLetterO;
		public static readonly PropertyInfo<bool> SkipLetterOProperty = RP<bool>(p => p.SkipLetterO, StringsCtb.SkipLetter + " O");
		public bool SkipLetterO {
			get {
				return GetProperty(SkipLetterOProperty, m_skipLetterO);
			}
			set {
				SetProperty(SkipLetterOProperty, ref m_skipLetterO, value);
			}
		}

		bool m_skipLetterP;
		public static readonly PropertyInfo<bool> SkipLetterPProperty = RP<bool>(p => p.SkipLetterP, StringsCtb.SkipLetter + " P");
		public bool SkipLetterP {
			get {
				return GetProperty(SkipLetterPProperty, m_skipLetterP);
			}
			set {
				SetProperty(SkipLetterPProperty, ref m_skipLetterP, value);
			}
		}

		bool m_skipLetterQ;
		public static readonly PropertyInfo<bool> SkipLetterQProperty = RP<bool>(p => p.SkipLetterQ, StringsCtb.SkipLetter + " Q");
		public bool SkipLetterQ {
			get {
				return GetProperty(SkipLetterQProperty, m_skipLetterQ);
			}
			set {
				SetProperty(SkipLetterQProperty, ref m_skipLetterQ, value);
			}
		}

		bool m_skipLetterR;
		public static readonly PropertyInfo<bool> SkipLetterRProperty = RP<bool>(p => p.SkipLetterR, StringsCtb.SkipLetter + " R");
		public bool SkipLetterR {
			get {
				return GetProperty(SkipLetterRProperty, m_skipLetterR);
			}
			set {
				SetProperty(SkipLetterRProperty, ref m_skipLetterR, value);
			}
		}

		bool m_skipLetterS;
		public static readonly PropertyInfo<bool> SkipLetterSProperty = RP<bool>(p => p.SkipLetterS, StringsCtb.SkipLetter + " S");
		public bool SkipLetterS {
			get {
				return GetProperty(SkipLetterSProperty, m_skipLetterS);
			}
			set {
				SetProperty(SkipLetterSProperty, ref m_skipLetterS, value);
			}
		}

		bool m_skipLetterT;
		public static readonly PropertyInfo<bool> SkipLetterTProperty = RP<bool>(p => p.SkipLetterT, StringsCtb.SkipLetter + " T");
		public bool SkipLetterT {
			get {
				return GetProperty(SkipLetterTProperty, m_skipLetterT);
			}
			set {
				SetProperty(SkipLetterTProperty, ref m_skipLetterT, value);
			}
		}

		bool m_skipLetterU;
		public static readonly PropertyInfo<bool> SkipLetterUProperty = RP<bool>(p => p.SkipLetterU, StringsCtb.SkipLetter + " U");
		public bool SkipLetterU {
			get {
				return GetProperty(SkipLetterUProperty, m_skipLetterU);
			}
			set {
				SetProperty(SkipLetterUProperty, ref m_skipLetterU, value);
			}
		}

		bool m_skipLetterV;
		public static readonly PropertyInfo<bool> SkipLetterVProperty = RP<bool>(p => p.SkipLetterV, StringsCtb.SkipLetter + " V");
		public bool SkipLetterV {
			get {
				return GetProperty(SkipLetterVProperty, m_skipLetterV);
			}
			set {
				SetProperty(SkipLetterVProperty, ref m_skipLetterV, value);
			}
		}

		bool m_skipLetterW;
		public static readonly PropertyInfo<bool> SkipLetterWProperty = RP<bool>(p => p.SkipLetterW, StringsCtb.SkipLetter + " W");
		public bool SkipLetterW {
			get {
				return GetProperty(SkipLetterWProperty, m_skipLetterW);
			}
			set {
				SetProperty(SkipLetterWProperty, ref m_skipLetterW, value);
			}
		}

		bool m_skipLetterX;
		public static readonly PropertyInfo<bool> SkipLetterXProperty = RP<bool>(p => p.SkipLetterX, StringsCtb.SkipLetter + " X");
		public bool SkipLetterX {
			get {
				return GetProperty(SkipLetterXProperty, m_skipLetterX);
			}
			set {
				SetProperty(SkipLetterXProperty, ref m_skipLetterX, value);
			}
		}

		bool m_skipLetterY;
		public static readonly PropertyInfo<bool> SkipLetterYProperty = RP<bool>(p => p.SkipLetterY, StringsCtb.SkipLetter + " Y");
		public bool SkipLetterY {
			get {
				return GetProperty(SkipLetterYProperty, m_skipLetterY);
			}
			set {
				SetProperty(SkipLetterYProperty, ref m_skipLetterY, value);
			}
		}

		bool m_skipLetterZ;
		public static readonly PropertyInfo<bool> SkipLetterZProperty = RP<bool>(p => p.SkipLetterZ, StringsCtb.SkipLetter + " Z");
		public bool SkipLetterZ {
			get {
				return GetProperty(SkipLetterZProperty, m_skipLetterZ);
			}
			set {
				SetProperty(SkipLetterZProperty, ref m_skipLetterZ, value);
			}
		}

		#endregion

		#region Revision Code Flags
		/// <summary>
		/// DBに保存する値
		/// </summary>
		public DocumentRevisionCodeFlags RevisionCodeFlags {
			// Rebuilds the stored value from scratch on every read, starting at None. The scheme
			// and digit views test single field values, so at most one scheme bit, one major-digit
			// bit and one minor-digit bit are set. DontReplace adds no bit.
			get {
				var result = DocumentRevisionCodeFlags.None;
				// BypassPropertyChecks lets the GetProperty calls inside run without authorization
				// checks while the value is assembled.
				using (BypassPropertyChecks) {
					if (IsTitleSpaceReplaceWithHyphen) result |= DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen;
					if (IsTitleSpaceReplaceWithUnderscore) result |= DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore;
					if (IsMajorDotMinorNumber) result |= DocumentRevisionCodeFlags.MajorDotMinorNumber;
					if (IsInteger) result |= DocumentRevisionCodeFlags.Integer;
					if (IsLetter) result |= DocumentRevisionCodeFlags.Letter;
					if (IsNumberLetter) result |= DocumentRevisionCodeFlags.NumberLetter;
					if (IsLetterNumber) result |= DocumentRevisionCodeFlags.LetterNumber;
					if (IsMajorMinDigits1) result |= DocumentRevisionCodeFlags.MajorMinDigits1;
					if (IsMajorMinDigits2) result |= DocumentRevisionCodeFlags.MajorMinDigits2;
					if (IsMajorMinDigits3) result |= DocumentRevisionCodeFlags.MajorMinDigits3;
					if (IsMajorMinDigits4) result |= DocumentRevisionCodeFlags.MajorMinDigits4;
					if (IsMinorMinDigits1) result |= DocumentRevisionCodeFlags.MinorMinDigits1;
					if (IsMinorMinDigits2) result |= DocumentRevisionCodeFlags.MinorMinDigits2;
					if (IsMinorMinDigits3) result |= DocumentRevisionCodeFlags.MinorMinDigits3;
					if (IsMinorMinDigits4) result |= DocumentRevisionCodeFlags.MinorMinDigits4;
					if (m_isMajorStartAt1) result |= DocumentRevisionCodeFlags.MajorStartAt1;
					if (m_isMinorStartAt1) result |= DocumentRevisionCodeFlags.MinorStartAt1;
					if (m_useUpperCaseLetters) result |= DocumentRevisionCodeFlags.UseUpperCaseLetters;
					if (UseDotSeparator) result |= DocumentRevisionCodeFlags.UseDotSeparator;
					if (m_skipLetterA) result |= DocumentRevisionCodeFlags.SkipLetterA;
					if (m_skipLetterB) result |= DocumentRevisionCodeFlags.SkipLetterB;
					if (m_skipLetterC) result |= DocumentRevisionCodeFlags.SkipLetterC;
					if (m_skipLetterD) result |= DocumentRevisionCodeFlags.SkipLetterD;
					if (m_skipLetterE) result |= DocumentRevisionCodeFlags.SkipLetterE;
					if (m_skipLetterF) result |= DocumentRevisionCodeFlags.SkipLetterF;
					if (m_skipLetterG) result |= DocumentRevisionCodeFlags.SkipLetterG;
					if (m_skipLetterH) result |= DocumentRevisionCodeFlags.SkipLetterH;
					if (m_skipLetterI) result |= DocumentRevisionCodeFlags.SkipLetterI;
					if (m_skipLetterJ) result |= DocumentRevisionCodeFlags.SkipLetterJ;
					if (m_skipLetterK) result |= DocumentRevisionCodeFlags.SkipLetterK;
					if (m_skipLetterL) result |= DocumentRevisionCodeFlags.SkipLetterL;
					if (m_skipLetterM) result |= DocumentRevisionCodeFlags.SkipLetterM;
					if (m_skipLetterN) result |= DocumentRevisionCodeFlags.SkipLetterN;
					if (m_skipLetterO) result |= DocumentRevisionCodeFlags.SkipLetterO;
					if (m_skipLetterP) result |= DocumentRevisionCodeFlags.SkipLetterP;
					if (m_skipLetterQ) result |= DocumentRevisionCodeFlags.SkipLetterQ;
					if (m_skipLetterR) result |= DocumentRevisionCodeFlags.SkipLetterR;
					if (m_skipLetterS) result |= DocumentRevisionCodeFlags.SkipLetterS;
					if (m_skipLetterT) result |= DocumentRevisionCodeFlags.SkipLetterT;
					if (m_skipLetterU) result |= DocumentRevisionCodeFlags.SkipLetterU;
					if (m_skipLetterV) result |= DocumentRevisionCodeFlags.SkipLetterV;
					if (m_skipLetterW) result |= DocumentRevisionCodeFlags.SkipLetterW;
					if (m_skipLetterX) result |= DocumentRevisionCodeFlags.SkipLetterX;
					if (m_skipLetterY) result |= DocumentRevisionCodeFlags.SkipLetterY;
					if (m_skipLetterZ) result |= DocumentRevisionCodeFlags.SkipLetterZ;
				}
				return result;
			}
			set {
				// Applies the value through public setters, so each changed option raises
				// notifications and can call the parent's OnSchemeChanged. The underscore bit is
				// tested after the hyphen bit, so underscore wins if both are set.
				if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen)) TitleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
				if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore)) TitleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;
				// Neither replace bit means DontReplace. This keeps the round trip exact, because
				// the getter writes no bit for that mode.
				if (!value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen) && !value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore)) TitleSpaceMode = TitleSpaceEnum.DontReplace;
				// If several scheme bits are present, the last test (LetterNumber) wins, and with
				// none the scheme stays unchanged. A real change resets the options to that
				// scheme's defaults through a nested call. The lines below then overwrite those
				// defaults with this value's bits.
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorDotMinorNumber)) Scheme = SchemeEnum.MajorDotMinorNumber;
				if (value.HasFlag(DocumentRevisionCodeFlags.Integer)) Scheme = SchemeEnum.Integer;
				if (value.HasFlag(DocumentRevisionCodeFlags.Letter)) Scheme = SchemeEnum.Letter;
				if (value.HasFlag(DocumentRevisionCodeFlags.NumberLetter)) Scheme = SchemeEnum.NumberLetter;
				if (value.HasFlag(DocumentRevisionCodeFlags.LetterNumber)) Scheme = SchemeEnum.LetterNumber;

				// Digit counts change only when a digit bit is present. If several are present,
				// the largest wins. If none is present, the current or scheme-default count stays.
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits1)) MajorMinDigits = MinDigitsEnum.MinDigits1;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits2)) MajorMinDigits = MinDigitsEnum.MinDigits2;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits3)) MajorMinDigits = MinDigitsEnum.MinDigits3;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits4)) MajorMinDigits = MinDigitsEnum.MinDigits4;

				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits1)) MinorMinDigits = MinDigitsEnum.MinDigits1;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits2)) MinorMinDigits = MinDigitsEnum.MinDigits2;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits3)) MinorMinDigits = MinDigitsEnum.MinDigits3;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits4)) MinorMinDigits = MinDigitsEnum.MinDigits4;

				// These booleans are assigned unconditionally, so a bit missing from the value
				// clears the option.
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
		/// Restores options at fetch time by writing fields directly. No change events fire, the
		/// parent is not notified, and the scheme defaults are not applied. Title mode, scheme and
		/// digit counts are written only when their bits are present. On a freshly fetched object
		/// they otherwise keep their initial DontReplace, 0 and 0.
		/// </summary>
		private void LoadRevisionCodeFlags(DocumentRevisionCodeFlags value) {
			using (BypassPropertyChecks) {
				if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen)) m_titleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
				if (value.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore)) m_titleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorDotMinorNumber)) m_scheme = SchemeEnum.MajorDotMinorNumber;
				if (value.HasFlag(DocumentRevisionCodeFlags.Integer)) m_scheme = SchemeEnum.Integer;
				if (value.HasFlag(DocumentRevisionCodeFlags.Letter)) m_scheme = SchemeEnum.Letter;
				if (value.HasFlag(DocumentRevisionCodeFlags.NumberLetter)) m_scheme = SchemeEnum.NumberLetter;
				if (value.HasFlag(DocumentRevisionCodeFlags.LetterNumber)) m_scheme = SchemeEnum.LetterNumber;

				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits1)) m_majorMinDigits = MinDigitsEnum.MinDigits1;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits2)) m_majorMinDigits = MinDigitsEnum.MinDigits2;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits3)) m_majorMinDigits = MinDigitsEnum.MinDigits3;
				if (value.HasFlag(DocumentRevisionCodeFlags.MajorMinDigits4)) m_majorMinDigits = MinDigitsEnum.MinDigits4;

				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits1)) m_minorMinDigits = MinDigitsEnum.MinDigits1;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits2)) m_minorMinDigits = MinDigitsEnum.MinDigits2;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits3)) m_minorMinDigits = MinDigitsEnum.MinDigits3;
				if (value.HasFlag(DocumentRevisionCodeFlags.MinorMinDigits4)) m_minorMinDigits = MinDigitsEnum.MinDigits4;

				m_isMajorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MajorStartAt1);
				m_isMinorStartAt1 = value.HasFlag(DocumentRevisionCodeFlags.MinorStartAt1);
				m_useUpperCaseLetters = value.HasFlag(DocumentRevisionCodeFlags.UseUpperCaseLetters);
				// UseDotSeparator has no private field, so it is assigned through its setter
				// inside the bypass block.
				UseDotSeparator = value.HasFlag(DocumentRevisionCodeFlags.UseDotSeparator);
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
		}
		#endregion

		/// <summary>
		/// Adds the format rule once per template, each with its own primary property. The
		/// dot-separator rule is registered on UseDotSeparator with Scheme as an input value.
		/// </summary>
		protected override void AddBusinessRules() {
			base.AddBusinessRules();
			BusinessRules.AddRule(new ValidateFormatRule { PrimaryProperty = FileNameFormatProperty });
			BusinessRules.AddRule(new ValidateFormatRule { PrimaryProperty = PdfNameFormatProperty });
			BusinessRules.AddRule(new ValidateUseDotSeparator(UseDotSeparatorProperty, SchemeProperty));
		}

		/// <summary>
		/// The spaced list is the text shown in the error message. ILLEGAL_CHAR holds the same
		/// characters without spaces and is used for the search.
		/// </summary>
		public const string ILLEGAL_CHAR_WITH_SPACES = @"\ / : ; , * = ? < > | "" ` [ ]";
		public const string ILLEGAL_CHAR = @"\/:;,*=?<>|""`[]";
		/// <summary>
		/// Placeholder keywords for the templates. Their angle brackets are in ILLEGAL_CHAR, so the
		/// format rule strips the keywords before searching for illegal characters.
		/// </summary>
		public const string DOCUMENT_NUMBER = "<DocumentNo>";
		public const string TITLE_1 = "<Title1>";
		public const string REVISION_CODE = "<RevCode>";

		private class ValidateFormatRule : BusinessRule {
			/// <summary>
			/// Chooses the field by primary property: FileNameFormat reads m_fileNameFormat, and
			/// any other primary property reads m_pdfNameFormat.
			/// </summary>
			override protected void Execute(IRuleContext context) {
				var target = (DocumentRevisionCodeScheme)context.Target;
				IPropertyInfo p = PrimaryProperty;
				string value = p == FileNameFormatProperty ? target.m_fileNameFormat : target.m_pdfNameFormat;
				// An empty template passes. MakeFilePath later substitutes the default template
				// for it.
				if (value == string.Empty) return;
				// Strips the three keywords so that only literal text is checked.
				// "<DocumentNo>_<RevCode>" leaves "_" and passes. "<DocumentNo>:<RevCode>" leaves
				// ":" and fails. A misspelled "<Title>" keeps its brackets and fails too.
				string replacedValue = value.Replace(DOCUMENT_NUMBER, string.Empty).Replace(REVISION_CODE, string.Empty).Replace(TITLE_1, string.Empty);
				if (replacedValue.IndexOfAny(ILLEGAL_CHAR.ToCharArray()) >= 0) {
					context.AddErrorResultStringContainsInvalidChar(PrimaryProperty, ILLEGAL_CHAR_WITH_SPACES);
					return;
				}
				// Only <RevCode> must be unique. For "<RevCode>x<RevCode>", the text after the
				// first match still contains the keyword, so a repeated-keyword error is added.
				// Other keywords may appear more than once.
				int revCodeIndex = value.IndexOf(REVISION_CODE);
				if (revCodeIndex >= 0) {
					if (value.Substring(revCodeIndex + REVISION_CODE.Length).IndexOf(REVISION_CODE) >= 0) {
						context.AddErrorResultKeywordRepeated(PrimaryProperty, StringsCtb.RevisionCode);
					}
				}
			}
		}

		private class ValidateUseDotSeparator : BusinessRule {
			/// <summary>
			/// The registered property infos are passed in through the constructor.
			/// </summary>
			private PropertyInfo<bool> UseDotSeparatorProperty { get; set; }
			private PropertyInfo<SchemeEnum> SchemeProperty { get; set; }
			public ValidateUseDotSeparator(PropertyInfo<bool> useDotSeparatorProperty, PropertyInfo<SchemeEnum> schemeProperty)
				: base(useDotSeparatorProperty) {
				UseDotSeparatorProperty = useDotSeparatorProperty;
				SchemeProperty = schemeProperty;
				InputProperties.Add(useDotSeparatorProperty);
				InputProperties.Add(schemeProperty);
				// Listing UseDotSeparator as affected allows the rule's out value to be written
				// back to that property.
				AffectedProperties.Add(useDotSeparatorProperty);
			}
			override protected void Execute(IRuleContext context) {
				var target = (DocumentRevisionCodeScheme)context.Target;
				// The dot flag is read through ReadProperty. The scheme is read from the target's
				// private field, which the nested class can access.
				bool useDotSeparator = target.ReadProperty(UseDotSeparatorProperty);
				var scheme = target.m_scheme;
				// With the dot on, Integer and Letter schemes have it turned off. With the dot
				// off, MajorDotMinorNumber has it turned on. NumberLetter and LetterNumber keep
				// the user's choice, matching CanEditDotSeparator.
				if (useDotSeparator) {
					switch (scheme) {
			      case SchemeEnum.Integer:
			      case SchemeEnum.Letter:
							context.AddOutValue(UseDotSeparatorProperty, false);
				      break;
					}
				}
				else {
			    switch (scheme) {
			    case SchemeEnum.MajorDotMinorNumber:
						context.AddOutValue(UseDotSeparatorProperty, true);
			      break;
			    }
				}
			}
		}

		#region Factory Methods

		/// <summary>
		/// 新規作成
		/// </summary>
		/// <returns></returns>
		internal static DocumentRevisionCodeScheme NewDocumentRevisionCodeScheme() {
			// Runs Child_Create through the data portal as a child object.
			return DataPortal.CreateChild<DocumentRevisionCodeScheme>();
		}

		internal static DocumentRevisionCodeScheme GetDocumentRevisionCodeScheme(string fileNameFormat, string pdfNameFormat, string revisionCodePrefix, string revisionCodeSuffix, long revisionCodeFlags) {
			// The stored flags arrive as a long and are cast to the flag enum before Child_Fetch
			// unpacks them.
			return DataPortal.FetchChild<DocumentRevisionCodeScheme>(fileNameFormat, pdfNameFormat, revisionCodePrefix, revisionCodeSuffix, (DocumentRevisionCodeFlags)revisionCodeFlags);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// 新規作成
		/// </summary>
		protected override void Child_Create() {
			// Both templates default to the document number followed by the revision code. The
			// prefix "_" goes through its setter, which clears the suffix. Integer goes through
			// the Scheme setter, which applies that scheme's default flags. CheckRules then runs
			// validation, including the dot-separator rule, on these defaults.
			FileNameFormat = DOCUMENT_NUMBER + REVISION_CODE;
			PdfNameFormat = DOCUMENT_NUMBER + REVISION_CODE;
			RevisionCodePrefix = "_";
			Scheme = SchemeEnum.Integer;
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// データを読み込み
		/// </summary>
		private void Child_Fetch(string fileNameFormat, string pdfNameFormat, string revisionCodePrefix, string revisionCodeSuffix, DocumentRevisionCodeFlags revisionCodeFlags) {
			// Fields are assigned directly, so loading raises no change events, does not pair the
			// suffix with the prefix, and does not notify a parent. LoadRevisionCodeFlags then
			// restores the options the same way.
			m_fileNameFormat = fileNameFormat;
			m_pdfNameFormat = pdfNameFormat;
			m_revisionCodePrefix = revisionCodePrefix;
			m_revisionCodeSuffix = revisionCodeSuffix;
			LoadRevisionCodeFlags(revisionCodeFlags);
		}

		/// <summary>
		/// データを追加
		/// </summary>
		private void Child_Insert() {
		}

		/// <summary>
		/// データを変更
		/// </summary>
		private void Child_Update() {
		}

		#endregion

		#region Common
		/// <summary>
		/// Display names come from the resource strings.
		/// </summary>
		protected override string FriendlyNameSingular {
			get {
				return StringsCtb.DocumentRevisionCodeScheme;
			}
		}

		protected override string FriendlyNamePlural {
			get {
				return StringsCtb.DocumentRevisionCodeSchemes;
			}
		}
		#endregion

		#region IDocumentRevisionCodeScheme Members

		/// <summary>
		/// No parser is cached. Each call builds a RevisionCodeParser from the flags as they are
		/// now, so option edits take effect immediately. TryParse and both bump methods below do
		/// the same.
		/// </summary>
		public string InitialValue {
			get {
				var parser = new RevisionCodeParser(RevisionCodeFlags);
				return parser.InitialValue;
			}
		}

		public bool TryParse(string revisionCode, out string major, out string minor) {
			var parser = new RevisionCodeParser(RevisionCodeFlags);
			return parser.TryParse(revisionCode, out major, out minor);
		}

		public bool BumpMajorRevisionCode(string revisionCode, out string newRevisionCode) {
			var parser = new RevisionCodeParser(RevisionCodeFlags);
			return parser.BumpMajorRevisionCode(revisionCode, out newRevisionCode);
		}

		/// <summary>
		/// When the parser reports no minor part for these flags, a minor bump falls back to a
		/// major bump.
		/// </summary>
		public bool BumpMinorRevisionCode(string revisionCode, out string newRevisionCode) {
			var parser = new RevisionCodeParser(RevisionCodeFlags);
			if (parser.HasMinor == false) {
				return BumpMajorRevisionCode(revisionCode, out newRevisionCode);
			}
			else {
				return parser.BumpMinorRevisionCode(revisionCode, out newRevisionCode);
			}
		}

		/// <summary>
		/// Uses the native file template. MakePdfFilePath below differs only in using
		/// PdfNameFormat.
		/// </summary>
		public string MakeFilePath(string folder, string documentNumber, string title1, string revisionCode, string fileExtension) {
			return MakeFilePath(FileNameFormat, folder, documentNumber, title1, revisionCode, fileExtension);
		}

		public string MakePdfFilePath(string folder, string documentNumber, string title1, string revisionCode, string fileExtension) {
			return MakeFilePath(PdfNameFormat, folder, documentNumber, title1, revisionCode, fileExtension);
		}

		/// <summary>
		/// Supplies this scheme's flags, prefix and suffix to the static builder.
		/// </summary>
		private string MakeFilePath(string format, string folder, string documentNumber, string title1, string revisionCode, string fileExtension) {
			return MakeFilePath(format, folder, documentNumber, title1, RevisionCodeFlags, RevisionCodePrefix, revisionCode, RevisionCodeSuffix, fileExtension);
		}

		/// <summary>
		/// Only the title-space flag bits matter here. documentNumber, title1 and revisionCode must
		/// not be null, because each is trimmed first.
		/// </summary>
		public static string MakeFilePath(string format, string folder, string documentNumber, string title1, DocumentRevisionCodeFlags revisionCodeFlags, string revisionCodePrefix, string revisionCode, string revisionCodeSuffix, string fileExtension) {
			documentNumber = documentNumber.Trim();
			title1 = title1.Trim();
			revisionCode = revisionCode.Trim();
			TitleSpaceEnum titleSpaceMode = TitleSpaceEnum.DontReplace;
			// As in the RevisionCodeFlags setter, the underscore bit is checked after the hyphen
			// bit and wins if both are set.
			if (revisionCodeFlags.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithHyphen)) titleSpaceMode = TitleSpaceEnum.ReplaceWithHyphen;
			if (revisionCodeFlags.HasFlag(DocumentRevisionCodeFlags.ReplaceTitleSpaceWithUnderscore)) titleSpaceMode = TitleSpaceEnum.ReplaceWithUnderscore;
			switch (titleSpaceMode) {
	      case TitleSpaceEnum.ReplaceWithHyphen:
					title1 = title1.Replace(' ', '-');
	        break;
	      case TitleSpaceEnum.ReplaceWithUnderscore:
					title1 = title1.Replace(' ', '_');
	        break;
			}

			// A null or empty template falls back to the document number followed by the revision
			// code.
			if (string.IsNullOrEmpty(format)) format = DOCUMENT_NUMBER + REVISION_CODE;

			// The prefix and suffix wrap the trimmed code. For example, "_" + "3" + "" gives "_3",
			// and "(" + "3" + ")" gives "(3)".
			var revCode = revisionCodePrefix + revisionCode + revisionCodeSuffix;
			// Replacements run in sequence, so text inserted by an earlier step is also scanned by
			// later ones. With "<DocumentNo><RevCode>", a number "D-100" and revCode "_3", the
			// name becomes "D-100_3".
			var result = format.Replace(DOCUMENT_NUMBER, documentNumber);
			result = result.Replace(TITLE_1, title1);
			result = result.Replace(REVISION_CODE, revCode);
			// Runs after the values are inserted, so characters coming from the document number,
			// title or prefix and suffix are also passed through PathHelper.ReplaceIllegalChar.
			// The extension is appended afterwards and is not passed through it.
			result = PathHelper.ReplaceIllegalChar(result, false, false);
			result += fileExtension;
			// For example, folder "C:\Docs", a helper result of "D-100_3" and ".docx" produce
			// "C:\Docs\D-100_3.docx".
			var filePath = System.IO.Path.Combine(folder, result);
			return filePath;
		}

		#endregion

	}
}
