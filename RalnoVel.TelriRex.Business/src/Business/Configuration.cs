/*
 * Loads, edits and saves the database-wide settings through the CSLA data portal over Entity
 * Framework Core. Scalar settings live in private backing fields reached through GetProperty and
 * SetProperty, so edits run the business rules and mark the object dirty, while Fetch and Create
 * write the fields directly and run neither. Nested editors for folders, file names, extension
 * lists and name formats are created lazily by their getters when no fetch loaded them. Fetch and
 * SetData map every column one to one. A save replaces the static cached instance, and three
 * nested commands read single facts straight from the table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using ef = RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The settings of the whole TelriRex database, kept in its single Configuration row: the
	/// defaults that new projects copy (drives, folders, revision codes, operator aliases and
	/// statuses), the display names of drawing and document fields, the mail server and the web
	/// portal. Instance caches the row for the process; a database without the row is new.
	/// </summary>
	[Serializable]
	public class Configuration : CtBusinessBase<Configuration>
	{
		/// <summary>The Outlook template that goes with the program, by its bare name.</summary>
		private const string DEFAULT_OUT_ISSUE_ADVICE_OUTLOOK_TEMPLATE = "Issue-advice-Outlook-template.oft";

		#region Cache

		/// <summary>
		/// Shared by every caller in the process: filled on first read by Instance or
		/// GetInstanceAsync, replaced with the returned object by SaveAsync, and set back to null
		/// by InvalidateCache. Every holder of the cached object shares one reference, so edits
		/// made to it before a save are seen by all of them.
		/// </summary>
		private static Configuration s_instance;

		/// <summary>
		/// Fetched on first use and shared by the process until InvalidateCache or a save.
		/// </summary>
		public static Configuration Instance
		{
			get
			{
				// The first read runs a synchronous data-portal fetch. Each later read returns
				// that same object until the cache is cleared or a save replaces it.
				if (s_instance == null)
					s_instance = GetConfiguration();
				return s_instance;
			}
		}

		public static async Task<Configuration> GetInstanceAsync()
		{
			// Uses the same field as Instance, so an object fetched by either path is the one that
			// both return afterwards.
			if (s_instance == null)
				s_instance = await GetConfigurationAsync();
			return s_instance;
		}

		public static void InvalidateCache()
		{
			// Only the reference is dropped. Objects already handed out keep their values, and the
			// next read of Instance or GetInstanceAsync fetches the row again.
			s_instance = null;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Made with Guid.NewGuid in Create for a new database, read from the row in Fetch, and
		/// used as the key both for the update and for CommandGetLastChanged.
		/// </summary>
		private Guid m_id;
		/// <summary>
		/// Read in Fetch, sent back with every update, and replaced by the entity's value after
		/// each SaveChanges. A second save from the same object therefore sends the value the first
		/// save produced. ReloadLastChangedIfNotNew can also replace it with the value read from
		/// the table.
		/// </summary>
		private DateTime m_lastChanged;

		public Guid Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Registered with LazyLoad so the field may stay unloaded until Fetch loads the stored
		/// format, or until the getter makes a new one for a configuration that was never fetched.
		/// </summary>
		public static readonly PropertyInfo<DrawingNameFormat> DrawingNameFormatProperty =
			RegisterProperty<DrawingNameFormat>(p => p.DrawingNameFormat, StringsCtb.DrawingNameFormat, RelationshipTypes.LazyLoad);
		public DrawingNameFormat DrawingNameFormat
		{
			get
			{
				// LoadProperty stores the new format without running rules and without going
				// through a setter, so merely reading the property on a fresh configuration
				// creates the object in place.
				if (!FieldManager.FieldExists(DrawingNameFormatProperty))
					LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.NewDrawingNameFormat());
				return GetProperty(DrawingNameFormatProperty);
			}
		}

		/// <summary>
		/// Loaded the same way as DrawingNameFormat: Fetch builds it from the stored text, and a
		/// configuration that was never fetched gets a new one on first read.
		/// </summary>
		public static readonly PropertyInfo<DrawingPlotNameFormat> DrawingPlotNameFormatProperty =
			RegisterProperty<DrawingPlotNameFormat>(p => p.DrawingPlotNameFormat, StringsCtb.DrawingPlotNameFormat, RelationshipTypes.LazyLoad);
		public DrawingPlotNameFormat DrawingPlotNameFormat
		{
			get
			{
				if (!FieldManager.FieldExists(DrawingPlotNameFormatProperty))
					LoadProperty(DrawingPlotNameFormatProperty, DrawingPlotNameFormat.NewDrawingPlotNameFormat());
				return GetProperty(DrawingPlotNameFormatProperty);
			}
		}

		public static readonly PropertyInfo<string> RevisionCodePrefixProperty = RP<string>(p => p.RevisionCodePrefix, StringsCtb.RevisionCodePrefix);
		/// <summary>
		/// The defaults "[" and "]" form a matched pair, the same pair the prefix setter chooses
		/// when "[" is set.
		/// </summary>
		private string m_revisionCodePrefix = "[";
		[Required]
		[StringLength(5)]
		public string RevisionCodePrefix
		{
			get { return GetProperty(RevisionCodePrefixProperty, m_revisionCodePrefix); }
			set
			{
				// The early return also skips the suffix pairing and the example refresh when
				// nothing changed.
				if (m_revisionCodePrefix == value) return;
				SetProperty(RevisionCodePrefixProperty, ref m_revisionCodePrefix, value);
				// Known openers pick a matching suffix: "[" gives "]", "(" gives ")", "_" gives
				// none; any other prefix leaves the suffix as it was.
				if (value == "[") RevisionCodeSuffix = "]";
				else if (value == "(") RevisionCodeSuffix = ")";
				else if (value == "_") RevisionCodeSuffix = string.Empty;
				// The example text is computed from fields, so its change has to be raised by hand
				// for bound views.
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		public static readonly PropertyInfo<string> RevisionCodeSuffixProperty = RP<string>(p => p.RevisionCodeSuffix, StringsCtb.RevisionCodeSuffix);
		/// <summary>
		/// Not Required, unlike the prefix, since choosing the "_" prefix sets it to empty. It is
		/// still checked by a RevisionCharRule, like the prefix.
		/// </summary>
		private string m_revisionCodeSuffix = "]";
		[StringLength(5)]
		public string RevisionCodeSuffix
		{
			get { return GetProperty(RevisionCodeSuffixProperty, m_revisionCodeSuffix); }
			set
			{
				// Compared before SetProperty, so setting an unchanged value raises neither its
				// own change nor the example change.
				if (m_revisionCodeSuffix == value) return;
				SetProperty(RevisionCodeSuffixProperty, ref m_revisionCodeSuffix, value);
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		/// <summary>
		/// Registered without a friendly name and backed by no field. The setters of the prefix,
		/// the suffix and the single-letter prefix raise its change after storing their new values.
		/// </summary>
		public static readonly PropertyInfo<string> RevisionCodeEgProperty = RP<string>(p => p.RevisionCodeEg);
		public string RevisionCodeEg
		{
			// Example with prefix "[", single-letter prefix "R" and suffix "]": "e.g. [RA]".
			get { return string.Format("e.g. {0}{1}A{2}", m_revisionCodePrefix, m_singleLetterRevisionCodePrefix, m_revisionCodeSuffix); }
		}

		public static readonly PropertyInfo<string> WorkInProgressCharProperty = RP<string>(p => p.WorkInProgressChar, StringsCtb.WorkInProgressChar);
		/// <summary>
		/// Empty until Create gives a new database "w" or Fetch loads the stored character; a null
		/// column is read as empty.
		/// </summary>
		private string m_workInProgressChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string WorkInProgressChar
		{
			get { return GetProperty(WorkInProgressCharProperty, m_workInProgressChar); }
			// The work-in-progress character is kept lower case; if it is a letter it is also kept
			// in the omitted revision letters, so a switch from one letter to another moves that
			// letter in the omit list.
			set
			{
				if (value != null) value = value.ToLower();
				if (m_workInProgressChar != value)
				{
					// Based on the old value, so only an old character that is a letter is removed
					// from the omit list.
					bool isLetter = m_workInProgressChar.Length > 0 && char.IsLetter(m_workInProgressChar[0]);
					if (isLetter)
						RevisionLettersToOmit = m_revisionLettersToOmit.Replace(m_workInProgressChar.ToUpper(), string.Empty);
					// Stored only after the old letter is cleared, since the omit setter formats
					// against the current work-in-progress character.
					SetProperty(WorkInProgressCharProperty, ref m_workInProgressChar, value);
					// A new character that is a letter is added when the omit list lacks it.
					if (!string.IsNullOrEmpty(value) && char.IsLetter(value[0]) && !m_revisionLettersToOmit.Contains(value.ToUpper()))
						RevisionLettersToOmit += value;
				}
			}
		}

		/// <summary>
		/// Checked twice: once by the Required and one-character annotations, and once by a
		/// RevisionCharRule added in AddBusinessRules that rejects any character a file name cannot
		/// hold.
		/// </summary>
		public static readonly PropertyInfo<string> CheckPrintCharProperty = RP<string>(p => p.CheckPrintChar, StringsCtb.CheckPrintChar);
		private string m_checkPrintChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string CheckPrintChar
		{
			get { return GetProperty(CheckPrintCharProperty, m_checkPrintChar); }
			set
			{
				// Lower-cased like the work-in-progress character; null passes through unchanged.
				if (value != null) value = value.ToLower();
				// SetProperty runs the rules on the lower-cased value, so "P" is stored and
				// validated as "p".
				SetProperty(CheckPrintCharProperty, ref m_checkPrintChar, value);
			}
		}

		public static readonly PropertyInfo<string> CheckApprovedCharProperty = RP<string>(p => p.CheckApprovedChar, StringsCtb.CheckApprovedChar);
		/// <summary>
		/// Empty until Create sets "a". Its setter and its rules follow those of CheckPrintChar:
		/// lower-casing, one required character, and the file-name character check.
		/// </summary>
		private string m_checkApprovedChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string CheckApprovedChar
		{
			get { return GetProperty(CheckApprovedCharProperty, m_checkApprovedChar); }
			set
			{
				if (value != null) value = value.ToLower();
				SetProperty(CheckApprovedCharProperty, ref m_checkApprovedChar, value);
			}
		}

		/// <summary>
		/// Stored as a byte by SetData and cast back in Fetch, so the numeric values of the enum
		/// members decide what existing rows mean.
		/// </summary>
		public static readonly PropertyInfo<PreliminaryRevisionCodeType> PreliminaryRevisionCodeTypeProperty =
			RP<PreliminaryRevisionCodeType>(p => p.PreliminaryRevisionCodeType, StringsCtb.PreliminaryRevisionCodeType);
		/// <summary>
		/// A new configuration starts with PNumber; Create does not change it.
		/// </summary>
		private PreliminaryRevisionCodeType m_preliminaryRevisionCodeType = PreliminaryRevisionCodeType.PNumber;
		public PreliminaryRevisionCodeType PreliminaryRevisionCodeType
		{
			get { return GetProperty(PreliminaryRevisionCodeTypeProperty, m_preliminaryRevisionCodeType); }
			set { SetProperty(PreliminaryRevisionCodeTypeProperty, ref m_preliminaryRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<ForTenderRevisionCodeType> ForTenderRevisionCodeTypeProperty =
			RP<ForTenderRevisionCodeType>(p => p.ForTenderRevisionCodeType, StringsCtb.ForTenderRevisionCodeType);
		/// <summary>
		/// A new configuration starts with TNumber. It is stored as a byte, like the preliminary
		/// type.
		/// </summary>
		private ForTenderRevisionCodeType m_forTenderRevisionCodeType = ForTenderRevisionCodeType.TNumber;
		public ForTenderRevisionCodeType ForTenderRevisionCodeType
		{
			get { return GetProperty(ForTenderRevisionCodeTypeProperty, m_forTenderRevisionCodeType); }
			set { SetProperty(ForTenderRevisionCodeTypeProperty, ref m_forTenderRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<ApprovalRevisionCodeType> ApprovalRevisionCodeTypeProperty =
			RP<ApprovalRevisionCodeType>(p => p.ApprovalRevisionCodeType, StringsCtb.ForApprovalRevisionCodeType);
		/// <summary>
		/// Letters by default, paired with numeric construction codes.
		/// SetDrawingRevisionConfiguration chooses the same pairing for its construction-numeric
		/// choices and the reverse pairing for all others.
		/// </summary>
		private ApprovalRevisionCodeType m_approvalRevisionCodeType = ApprovalRevisionCodeType.Letters;
		public ApprovalRevisionCodeType ApprovalRevisionCodeType
		{
			get { return GetProperty(ApprovalRevisionCodeTypeProperty, m_approvalRevisionCodeType); }
			set { SetProperty(ApprovalRevisionCodeTypeProperty, ref m_approvalRevisionCodeType, value); }
		}

		/// <summary>
		/// Computed from the field and has no setter of its own, so a change is announced only
		/// where code raises it by hand, as SetDrawingRevisionConfiguration does.
		/// </summary>
		public static readonly PropertyInfo<bool> IsApprovalRevisionCodeTypeNumbersProperty = RP<bool>(p => p.IsApprovalRevisionCodeTypeNumbers);
		public bool IsApprovalRevisionCodeTypeNumbers
		{
			get { return m_approvalRevisionCodeType == ApprovalRevisionCodeType.Numbers; }
		}

		public static readonly PropertyInfo<string> ApprovalRevPrefixProperty = RP<string>(p => p.ApprovalRevPrefix, StringsCtb.ForApprovalRevPrefix);
		/// <summary>
		/// Up to four characters placed before approval codes. It is shown at the start of
		/// ApprovalRevPrefixEg and stored as given, with empty meaning no prefix.
		/// </summary>
		private string m_approvalRevPrefix = string.Empty;
		[StringLength(4)]
		public string ApprovalRevPrefix
		{
			get { return GetProperty(ApprovalRevPrefixProperty, m_approvalRevPrefix); }
			set { SetProperty(ApprovalRevPrefixProperty, ref m_approvalRevPrefix, value); }
		}

		public static readonly PropertyInfo<string> ApprovalRevPrefixEgProperty = RP<string>(p => p.ApprovalRevPrefixEg);
		public string ApprovalRevPrefixEg
		{
			get
			{
				// Example with prefix "A", numbers, start at one and two minimum digits: "e.g.
				// A01"; letters always show "A".
				string example = "e.g. " + m_approvalRevPrefix;
				// A type that is neither Letters nor Numbers adds nothing, so the example is "e.g.
				// " followed by the prefix alone.
				switch (m_approvalRevisionCodeType)
				{
					case ApprovalRevisionCodeType.Letters:
						example += "A";
						break;
					case ApprovalRevisionCodeType.Numbers:
						// Zero-based counting shows 0 as the first number, one-based shows 1.
						int startValue = m_approvalRevStartAtOne ? 1 : 0;
						example += NumberHelper.PadWithZeroes(startValue, m_approvalRevMinDigits);
						break;
				}
				return example;
			}
		}

		public static readonly PropertyInfo<bool> ApprovalRevStartAtOneProperty = RP<bool>(p => p.ApprovalRevStartAtOne, StringsCtb.ForApprovalRevStartAtOne);
		/// <summary>
		/// False means counting from zero, which with one minimum digit gives a first code of 0;
		/// with the flag on and two digits the first code is 01.
		/// </summary>
		private bool m_approvalRevStartAtOne = false;
		public bool ApprovalRevStartAtOne
		{
			get { return GetProperty(ApprovalRevStartAtOneProperty, m_approvalRevStartAtOne); }
			set { SetProperty(ApprovalRevStartAtOneProperty, ref m_approvalRevStartAtOne, value); }
		}

		public static readonly PropertyInfo<int> ApprovalRevMinDigitsProperty = RP<int>(p => p.ApprovalRevMinDigits, StringsCtb.ForApprovalRevMinDigits);
		/// <summary>
		/// One to four digits, matching both the range annotation and the four choices offered by
		/// GetNumericRevsMinDigitsDisplayValueItems. SetData writes it as a byte.
		/// </summary>
		private int m_approvalRevMinDigits = 1;
		[Range(1, 4)]
		public int ApprovalRevMinDigits
		{
			get { return GetProperty(ApprovalRevMinDigitsProperty, m_approvalRevMinDigits); }
			set { SetProperty(ApprovalRevMinDigitsProperty, ref m_approvalRevMinDigits, value); }
		}

		public static readonly PropertyInfo<ConstructionRevisionCodeType> ConstructionRevisionCodeTypeProperty =
			RP<ConstructionRevisionCodeType>(p => p.ConstructionRevisionCodeType, StringsCtb.ForConstructionRevisionCodeType);
		/// <summary>
		/// Numbers by default, the opposite of the approval type's Letters default, so a new
		/// configuration has letter approval codes and numeric construction codes.
		/// </summary>
		private ConstructionRevisionCodeType m_constructionRevisionCodeType = ConstructionRevisionCodeType.Numbers;
		public ConstructionRevisionCodeType ConstructionRevisionCodeType
		{
			get { return GetProperty(ConstructionRevisionCodeTypeProperty, m_constructionRevisionCodeType); }
			set { SetProperty(ConstructionRevisionCodeTypeProperty, ref m_constructionRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<bool> IsConstructionRevisionCodeTypeNumbersProperty = RP<bool>(p => p.IsConstructionRevisionCodeTypeNumbers);
		public bool IsConstructionRevisionCodeTypeNumbers
		{
			// Like IsApprovalRevisionCodeTypeNumbers, this is computed with no setter and its
			// change is raised by hand from SetDrawingRevisionConfiguration.
			get { return m_constructionRevisionCodeType == ConstructionRevisionCodeType.Numbers; }
		}

		public static readonly PropertyInfo<string> ConstructionRevPrefixProperty = RP<string>(p => p.ConstructionRevPrefix, StringsCtb.ForConstructionRevPrefix);
		private string m_constructionRevPrefix = string.Empty;
		[StringLength(4)]
		public string ConstructionRevPrefix
		{
			get { return GetProperty(ConstructionRevPrefixProperty, m_constructionRevPrefix); }
			set { SetProperty(ConstructionRevPrefixProperty, ref m_constructionRevPrefix, value); }
		}

		public static readonly PropertyInfo<string> ConstructionRevPrefixEgProperty = RP<string>(p => p.ConstructionRevPrefixEg);
		public string ConstructionRevPrefixEg
		{
			get
			{
				// Built like ApprovalRevPrefixEg, but from the construction settings. With an
				// empty prefix, numbers, counting from one and two digits, it gives "e.g. 01";
				// counting from zero with four digits gives "e.g. 0000".
				string example = "e.g. " + m_constructionRevPrefix;
				switch (m_constructionRevisionCodeType)
				{
					case ConstructionRevisionCodeType.Letters:
						example += "A";
						break;
					case ConstructionRevisionCodeType.Numbers:
						int startValue = m_constructionRevStartAtOne ? 1 : 0;
						example += NumberHelper.PadWithZeroes(startValue, m_constructionRevMinDigits);
						break;
				}
				return example;
			}
		}

		public static readonly PropertyInfo<bool> ConstructionRevStartAtOneProperty = RP<bool>(p => p.ConstructionRevStartAtOne, StringsCtb.ForConstructionRevStartAtOne);
		/// <summary>
		/// False by default, so construction numbers count from zero unless this is changed.
		/// </summary>
		private bool m_constructionRevStartAtOne = false;
		public bool ConstructionRevStartAtOne
		{
			get { return GetProperty(ConstructionRevStartAtOneProperty, m_constructionRevStartAtOne); }
			set { SetProperty(ConstructionRevStartAtOneProperty, ref m_constructionRevStartAtOne, value); }
		}

		public static readonly PropertyInfo<int> ConstructionRevMinDigitsProperty = RP<int>(p => p.ConstructionRevMinDigits, StringsCtb.ForConstructionRevMinDigits);
		private int m_constructionRevMinDigits = 1;
		[Range(1, 4)]
		public int ConstructionRevMinDigits
		{
			get { return GetProperty(ConstructionRevMinDigitsProperty, m_constructionRevMinDigits); }
			set { SetProperty(ConstructionRevMinDigitsProperty, ref m_constructionRevMinDigits, value); }
		}

		public static readonly PropertyInfo<string> RevisionLettersToOmitProperty = RP<string>(p => p.RevisionLettersToOmit, StringsCtb.RevisionLettersToOmit);
		/// <summary>
		/// After any assignment it holds only the upper-case letters A to Z, each once and sorted,
		/// because the setter always passes the value through FormatRevisionLettersToOmit. Fetch
		/// loads the stored text as it is, without that formatting.
		/// </summary>
		private string m_revisionLettersToOmit = string.Empty;
		[StringLength(25)]
		public string RevisionLettersToOmit
		{
			get { return GetProperty(RevisionLettersToOmitProperty, m_revisionLettersToOmit); }
			set
			{
				// Every assignment is passed through the configuration formatter with the current
				// work-in-progress character, including the ones made from the work-in-progress
				// setter.
				SetProperty(RevisionLettersToOmitProperty, ref m_revisionLettersToOmit,
					Configuration.FormatRevisionLettersToOmit(value, m_workInProgressChar));
			}
		}

		public static readonly PropertyInfo<string> SingleLetterRevisionCodePrefixProperty =
			RP<string>(p => p.SingleLetterRevisionCodePrefix, StringsCtb.SingleLetterRevisionCodePrefix);
		/// <summary>
		/// Text placed between the revision code prefix and the letter in RevisionCodeEg: prefix
		/// "(", single-letter prefix "R" and suffix ")" show "e.g. (RA)".
		/// </summary>
		private string m_singleLetterRevisionCodePrefix = string.Empty;
		[StringLength(4)]
		public string SingleLetterRevisionCodePrefix
		{
			get { return GetProperty(SingleLetterRevisionCodePrefixProperty, m_singleLetterRevisionCodePrefix); }
			set
			{
				// Changes the example text too, so the example change is raised after storing.
				if (m_singleLetterRevisionCodePrefix == value) return;
				SetProperty(SingleLetterRevisionCodePrefixProperty, ref m_singleLetterRevisionCodePrefix, value);
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		/// <summary>
		/// A Dependency rule in AddBusinessRules re-runs the rules of StaticAsBuiltRevisionCode
		/// whenever this flag changes. Turning the flag on while the code is empty therefore shows
		/// the required error at once, without the code being edited.
		/// </summary>
		public static readonly PropertyInfo<bool> IsStaticAsBuiltRevisionCodeProperty =
			RP<bool>(p => p.IsStaticAsBuiltRevisionCode, StringsCtb.StaticAsBuiltRevisionCode);
		private bool m_isStaticAsBuiltRevisionCode = false;
		public bool IsStaticAsBuiltRevisionCode
		{
			get { return GetProperty(IsStaticAsBuiltRevisionCodeProperty, m_isStaticAsBuiltRevisionCode); }
			set { SetProperty(IsStaticAsBuiltRevisionCodeProperty, ref m_isStaticAsBuiltRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> StaticAsBuiltRevisionCodeProperty =
			RP<string>(p => p.StaticAsBuiltRevisionCode, StringsCtb.StaticAsBuiltRevisionCode);
		/// <summary>
		/// "AB" until Fetch loads the stored code. It is validated only while
		/// IsStaticAsBuiltRevisionCode is true, so any text is accepted while the flag is off.
		/// </summary>
		private string m_staticAsBuiltRevisionCode = "AB";
		[StringLength(4)]
		public string StaticAsBuiltRevisionCode
		{
			get { return GetProperty(StaticAsBuiltRevisionCodeProperty, m_staticAsBuiltRevisionCode); }
			set { SetProperty(StaticAsBuiltRevisionCodeProperty, ref m_staticAsBuiltRevisionCode, value); }
		}

		/// <summary>
		/// Paired with StaticRedundantRevisionCode through its own Dependency rule, the same way
		/// the as-built flag is paired with its code.
		/// </summary>
		public static readonly PropertyInfo<bool> IsStaticRedundantRevisionCodeProperty =
			RP<bool>(p => p.IsStaticRedundantRevisionCode, StringsCtb.StaticRedundantRevisionCode);
		private bool m_isStaticRedundantRevisionCode = false;
		public bool IsStaticRedundantRevisionCode
		{
			get { return GetProperty(IsStaticRedundantRevisionCodeProperty, m_isStaticRedundantRevisionCode); }
			set { SetProperty(IsStaticRedundantRevisionCodeProperty, ref m_isStaticRedundantRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> StaticRedundantRevisionCodeProperty =
			RP<string>(p => p.StaticRedundantRevisionCode, StringsCtb.StaticRedundantRevisionCode);
		/// <summary>
		/// "X" until Fetch loads the stored code. While the flag is on, it must be given and must
		/// hold no character that a file name cannot.
		/// </summary>
		private string m_staticRedundantRevisionCode = "X";
		[StringLength(4)]
		public string StaticRedundantRevisionCode
		{
			get { return GetProperty(StaticRedundantRevisionCodeProperty, m_staticRedundantRevisionCode); }
			set { SetProperty(StaticRedundantRevisionCodeProperty, ref m_staticRedundantRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> AlternativeRevisionCodeSeedProperty =
			RP<string>(p => p.AlternativeRevisionCodeSeed, StringsCtb.AlternativeRevisionCodeSeed);
		/// <summary>
		/// Free text of up to twenty characters with no other rule. It is stored and read back as
		/// given, with a null column read as empty.
		/// </summary>
		private string m_alternativeRevisionCodeSeed = string.Empty;
		[StringLength(20)]
		public string AlternativeRevisionCodeSeed
		{
			get { return GetProperty(AlternativeRevisionCodeSeedProperty, m_alternativeRevisionCodeSeed); }
			set { SetProperty(AlternativeRevisionCodeSeedProperty, ref m_alternativeRevisionCodeSeed, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayPreliminaryProperty =
			RP<bool>(p => p.ConstructionRevsDisplayPreliminary, StringsCtb.ConstructionRevsDisplayPreliminary);
		/// <summary>
		/// This flag and the next two default to on for a new configuration, while
		/// AsBuiltRevsDisplayAsBuiltOnly defaults to off. All four are plain settings saved one to
		/// one.
		/// </summary>
		private bool m_constructionRevsDisplayPreliminary = true;
		public bool ConstructionRevsDisplayPreliminary
		{
			get { return GetProperty(ConstructionRevsDisplayPreliminaryProperty, m_constructionRevsDisplayPreliminary); }
			set { SetProperty(ConstructionRevsDisplayPreliminaryProperty, ref m_constructionRevsDisplayPreliminary, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayForApprovalProperty =
			RP<bool>(p => p.ConstructionRevsDisplayForApproval, StringsCtb.ConstructionRevsDisplayForApproval);
		private bool m_constructionRevsDisplayForApproval = true;
		public bool ConstructionRevsDisplayForApproval
		{
			get { return GetProperty(ConstructionRevsDisplayForApprovalProperty, m_constructionRevsDisplayForApproval); }
			set { SetProperty(ConstructionRevsDisplayForApprovalProperty, ref m_constructionRevsDisplayForApproval, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayForTenderProperty =
			RP<bool>(p => p.ConstructionRevsDisplayForTender, StringsCtb.ConstructionRevsDisplayForTender);
		private bool m_constructionRevsDisplayForTender = true;
		public bool ConstructionRevsDisplayForTender
		{
			get { return GetProperty(ConstructionRevsDisplayForTenderProperty, m_constructionRevsDisplayForTender); }
			set { SetProperty(ConstructionRevsDisplayForTenderProperty, ref m_constructionRevsDisplayForTender, value); }
		}

		public static readonly PropertyInfo<bool> AsBuiltRevsDisplayAsBuiltOnlyProperty =
			RP<bool>(p => p.AsBuiltRevsDisplayAsBuiltOnly, StringsCtb.AsBuiltRevsDisplayAsBuiltOnly);
		private bool m_asBuiltRevsDisplayAsBuiltOnly = false;
		public bool AsBuiltRevsDisplayAsBuiltOnly
		{
			get { return GetProperty(AsBuiltRevsDisplayAsBuiltOnlyProperty, m_asBuiltRevsDisplayAsBuiltOnly); }
			set { SetProperty(AsBuiltRevsDisplayAsBuiltOnlyProperty, ref m_asBuiltRevsDisplayAsBuiltOnly, value); }
		}

		public static readonly PropertyInfo<OutIssueEmailType> OutIssueEmailTypeProperty =
			RP<OutIssueEmailType>(p => p.OutIssueEmailType, StringsCtb.IssueEmailType);
		/// <summary>
		/// DontSend by default. It is stored as a byte and cast back in Fetch.
		/// </summary>
		private OutIssueEmailType m_outIssueEmailType = OutIssueEmailType.DontSend;
		public OutIssueEmailType OutIssueEmailType
		{
			get { return GetProperty(OutIssueEmailTypeProperty, m_outIssueEmailType); }
			set { SetProperty(OutIssueEmailTypeProperty, ref m_outIssueEmailType, value); }
		}

		/// <summary>
		/// Lazily loaded like the folder editors. Fetch loads the stored folder type and name,
		/// while a configuration that was never fetched gets an empty editor with an absolute
		/// folder type.
		/// </summary>
		public static readonly PropertyInfo<FileNameEditor> OutIssueAdviceOutlookTemplateProperty =
			RegisterProperty<FileNameEditor>(p => p.OutIssueAdviceOutlookTemplate, StringsCtb.IssueAdviceOutlookTemplate, RelationshipTypes.LazyLoad);
		public FolderTypeAPF OutIssueAdviceOutlookTemplateFolderType
		{
			// The cast holds because both Fetch and the getter below create this editor with a
			// FolderTypeAPF value.
			get { return (FolderTypeAPF)OutIssueAdviceOutlookTemplate.FolderType; }
		}

		public FileNameEditor OutIssueAdviceOutlookTemplate
		{
			get
			{
				if (!FieldManager.FieldExists(OutIssueAdviceOutlookTemplateProperty))
				{
					LoadProperty(OutIssueAdviceOutlookTemplateProperty,
						FileNameEditor.NewFileNameEditor(OutIssueAdviceOutlookTemplateProperty.FriendlyName, false, FolderTypeAPF.Absolute));
				}
				return GetProperty(OutIssueAdviceOutlookTemplateProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsOutIssueAdviceOutlookTemplateFolderAbsoluteProperty =
			RP<bool>(p => p.IsOutIssueAdviceOutlookTemplateFolderAbsolute);
		/// <summary>
		/// This flag and its negation below are computed from the editor's current folder type on
		/// every read. Neither has a backing field or a setter.
		/// </summary>
		public bool IsOutIssueAdviceOutlookTemplateFolderAbsolute
		{
			get { return OutIssueAdviceOutlookTemplateFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<bool> IsOutIssueAdviceOutlookTemplateFolderNotAbsoluteProperty =
			RP<bool>(p => p.IsOutIssueAdviceOutlookTemplateFolderNotAbsolute);
		public bool IsOutIssueAdviceOutlookTemplateFolderNotAbsolute
		{
			get { return !OutIssueAdviceOutlookTemplateFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<string> OutIssueAdviceOutlookTemplatePathProperty =
			RP<string>(p => p.OutIssueAdviceOutlookTemplatePath, StringsCtb.IssueAdviceOutlookTemplate);
		public string OutIssueAdviceOutlookTemplatePath
		{
			get
			{
				// An absolute template is resolved through the configuration rather than the
				// editor's own path.
				if (IsOutIssueAdviceOutlookTemplateFolderAbsolute)
					return Configuration.GetOutIssueAdviceOutlookTemplatePath(OutIssueAdviceOutlookTemplate.FileName);
				// A template in a non-absolute folder is resolved by the editor itself through
				// GetFilePathAPF.
				return OutIssueAdviceOutlookTemplate.GetFilePathAPF();
			}
		}

		public static readonly PropertyInfo<bool> MapProjectDriveProperty = RP<bool>(p => p.MapProjectDrive, StringsCtb.MapProjectDrive);
		/// <summary>
		/// On by default, like the other three drive-mapping flags; Fetch replaces the value with
		/// the stored one.
		/// </summary>
		private bool m_mapProjectDrive = true;
		public bool MapProjectDrive
		{
			get { return GetProperty(MapProjectDriveProperty, m_mapProjectDrive); }
			set { SetProperty(MapProjectDriveProperty, ref m_mapProjectDrive, value); }
		}

		public static readonly PropertyInfo<string> ProjectDriveLetterProperty = RP<string>(p => p.ProjectDriveLetter, StringsCtb.ProjectDriveLetter);
		/// <summary>
		/// Required and one character long. It is empty until Create gives a new database "P" or
		/// Fetch loads the stored letter.
		/// </summary>
		private string m_projectDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string ProjectDriveLetter
		{
			get { return GetProperty(ProjectDriveLetterProperty, m_projectDriveLetter); }
			set { SetProperty(ProjectDriveLetterProperty, ref m_projectDriveLetter, value); }
		}

		public static readonly PropertyInfo<FolderEditor> ServerFolderProperty =
			RegisterProperty<FolderEditor>(p => p.ServerFolder, StringsCtb.ServerFolder, RelationshipTypes.LazyLoad);
		/// <summary>
		/// Only the server folder uses FolderTypeAF, both here and in Fetch, and ServerFolderPath
		/// reads it with GetFolderPathAF to match.
		/// </summary>
		public FolderEditor ServerFolder
		{
			get
			{
				// Lazily created as an empty absolute-folder editor when not loaded by a fetch, so
				// the getter never returns null.
				if (!FieldManager.FieldExists(ServerFolderProperty))
					LoadProperty(ServerFolderProperty, FolderEditor.NewFolderEditor(ServerFolderProperty, false, FolderTypeAF.Absolute));
				return GetProperty(ServerFolderProperty);
			}
		}

		public static readonly PropertyInfo<bool> MapServerDriveProperty = RP<bool>(p => p.MapServerDrive, StringsCtb.MapServerDrive);
		private bool m_mapServerDrive = true;
		public bool MapServerDrive
		{
			get { return GetProperty(MapServerDriveProperty, m_mapServerDrive); }
			set { SetProperty(MapServerDriveProperty, ref m_mapServerDrive, value); }
		}

		public static readonly PropertyInfo<string> ServerDriveLetterProperty = RP<string>(p => p.ServerDriveLetter, StringsCtb.ServerDriveLetter);
		private string m_serverDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string ServerDriveLetter
		{
			get { return GetProperty(ServerDriveLetterProperty, m_serverDriveLetter); }
			// Upper-cased on the way in; a null value throws here. The other drive letters are
			// stored as given, so the uniqueness rules compare case-sensitively against them.
			set { SetProperty(ServerDriveLetterProperty, ref m_serverDriveLetter, value.ToUpper()); }
		}

		public static readonly PropertyInfo<FolderEditor> StandardsFolderProperty =
			RegisterProperty<FolderEditor>(p => p.StandardsFolder, StringsCtb.StandardsFolder, RelationshipTypes.LazyLoad);
		/// <summary>
		/// Built with FolderTypeAPF like the template folders, and read through GetFolderPathAPF by
		/// StandardsFolderPath.
		/// </summary>
		public FolderEditor StandardsFolder
		{
			get
			{
				if (!FieldManager.FieldExists(StandardsFolderProperty))
					LoadProperty(StandardsFolderProperty, FolderEditor.NewFolderEditor(StandardsFolderProperty, false, FolderTypeAPF.Absolute));
				return GetProperty(StandardsFolderProperty);
			}
		}

		public static readonly PropertyInfo<bool> MapStandardsDriveProperty = RP<bool>(p => p.MapStandardsDrive, StringsCtb.MapStandardsDrive);
		private bool m_mapStandardsDrive = true;
		public bool MapStandardsDrive
		{
			get { return GetProperty(MapStandardsDriveProperty, m_mapStandardsDrive); }
			set { SetProperty(MapStandardsDriveProperty, ref m_mapStandardsDrive, value); }
		}

		public static readonly PropertyInfo<string> StandardsDriveLetterProperty = RP<string>(p => p.StandardsDriveLetter, StringsCtb.StandardsDriveLetter);
		/// <summary>
		/// Defaults to "T" in Create and to "J" for the job drive below. Both are required and one
		/// character long, like the project and server letters.
		/// </summary>
		private string m_standardsDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string StandardsDriveLetter
		{
			get { return GetProperty(StandardsDriveLetterProperty, m_standardsDriveLetter); }
			set { SetProperty(StandardsDriveLetterProperty, ref m_standardsDriveLetter, value); }
		}

		public static readonly PropertyInfo<bool> MapJobDriveProperty = RP<bool>(p => p.MapJobDrive, StringsCtb.MapJobDrive);
		private bool m_mapJobDrive = true;
		public bool MapJobDrive
		{
			get { return GetProperty(MapJobDriveProperty, m_mapJobDrive); }
			set { SetProperty(MapJobDriveProperty, ref m_mapJobDrive, value); }
		}

		public static readonly PropertyInfo<string> JobDriveLetterProperty = RP<string>(p => p.JobDriveLetter, StringsCtb.JobDriveLetter);
		private string m_jobDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string JobDriveLetter
		{
			get { return GetProperty(JobDriveLetterProperty, m_jobDriveLetter); }
			set { SetProperty(JobDriveLetterProperty, ref m_jobDriveLetter, value); }
		}

		public static readonly PropertyInfo<string> ProjectIssueFolderProperty = RP<string>(p => p.ProjectIssueFolder, StringsCtb.IssueFolder);
		/// <summary>
		/// A bare folder text with no folder type of its own, empty by default and also empty after
		/// Create.
		/// </summary>
		private string m_projectIssueFolder = string.Empty;
		[StringLength(255)]
		public string ProjectIssueFolder
		{
			get { return GetProperty(ProjectIssueFolderProperty, m_projectIssueFolder); }
			set { SetProperty(ProjectIssueFolderProperty, ref m_projectIssueFolder, value); }
		}

		public static readonly PropertyInfo<FolderTypeAPS> ProjectReportFolderTypeProperty = RP<FolderTypeAPS>(p => p.ProjectReportFolderType, StringsCtb.ReportFolderType);
		private FolderTypeAPS m_projectReportFolderType = FolderTypeAPS.Project;
		public FolderTypeAPS ProjectReportFolderType
		{
			get { return GetProperty(ProjectReportFolderTypeProperty, m_projectReportFolderType); }
			set
			{
				// The absolute flag is computed from this field, so its change is raised only
				// after SetProperty has stored the new type; raised earlier, the flag would still
				// read the old type.
				SetProperty(ProjectReportFolderTypeProperty, ref m_projectReportFolderType, value);
				OnPropertyChanged(IsProjectReportFolderAbsoluteProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsProjectReportFolderAbsoluteProperty = RP<bool>(p => p.IsProjectReportFolderAbsolute);
		public bool IsProjectReportFolderAbsolute
		{
			// Computed on every read from the stored report folder type, with no field of its own.
			get { return m_projectReportFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<string> ProjectReportFolderProperty = RP<string>(p => p.ProjectReportFolder, StringsCtb.ReportFolder);
		private string m_projectReportFolder = string.Empty;
		[StringLength(255)]
		public string ProjectReportFolder
		{
			get { return GetProperty(ProjectReportFolderProperty, m_projectReportFolder); }
			set { SetProperty(ProjectReportFolderProperty, ref m_projectReportFolder, value); }
		}

		public static readonly PropertyInfo<FolderEditor> ProjectTemplateFolderProperty =
			RegisterProperty<FolderEditor>(p => p.ProjectTemplateFolder, StringsCtb.ProjectTemplateFolder, RelationshipTypes.LazyLoad);
		public FolderEditor ProjectTemplateFolder
		{
			get
			{
				if (!FieldManager.FieldExists(ProjectTemplateFolderProperty))
					LoadProperty(ProjectTemplateFolderProperty, FolderEditor.NewFolderEditor(ProjectTemplateFolderProperty, false, FolderTypeAPF.Absolute));
				return GetProperty(ProjectTemplateFolderProperty);
			}
		}

		public string ProjectTemplateFolderPath
		{
			// These path properties resolve through their editors each time they are read and are
			// never saved. SetData writes only each editor's folder type and text.
			get { return ProjectTemplateFolder.GetFolderPathAPF(); }
		}

		public string ServerFolderPath
		{
			get { return ServerFolder.GetFolderPathAF(); }
		}

		public string StandardsFolderPath
		{
			get { return StandardsFolder.GetFolderPathAPF(); }
		}

		public static readonly PropertyInfo<FolderEditor> StandardsTemplateFolderProperty =
			RegisterProperty<FolderEditor>(p => p.StandardsTemplateFolder, StringsCtb.StandardsTemplateFolder, RelationshipTypes.LazyLoad);
		public FolderEditor StandardsTemplateFolder
		{
			get
			{
				if (!FieldManager.FieldExists(StandardsTemplateFolderProperty))
					LoadProperty(StandardsTemplateFolderProperty, FolderEditor.NewFolderEditor(StandardsTemplateFolderProperty, false, FolderTypeAPF.Absolute));
				return GetProperty(StandardsTemplateFolderProperty);
			}
		}

		public string StandardsTemplateFolderPath
		{
			get { return StandardsTemplateFolder.GetFolderPathAPF(); }
		}

		public static readonly PropertyInfo<FolderEditor> JobTemplateFolderProperty =
			RegisterProperty<FolderEditor>(p => p.JobTemplateFolder, StringsCtb.JobTemplateFolder, RelationshipTypes.LazyLoad);
		public FolderEditor JobTemplateFolder
		{
			get
			{
				if (!FieldManager.FieldExists(JobTemplateFolderProperty))
					LoadProperty(JobTemplateFolderProperty, FolderEditor.NewFolderEditor(JobTemplateFolderProperty, false, FolderTypeAPF.Absolute));
				return GetProperty(JobTemplateFolderProperty);
			}
		}

		public string JobTemplateFolderPath
		{
			get { return JobTemplateFolder.GetFolderPathAPF(); }
		}

		public static readonly PropertyInfo<string> JobsFolderProperty = RP<string>(p => p.JobsFolder, StringsCtb.JobsFolder);
		/// <summary>
		/// Create sets "Jobs". Together with JobDrawingsFolder, JobReportFolder and
		/// SupersededFolder, these are plain folder texts that Create fills with fixed English
		/// names and Fetch replaces with the stored ones.
		/// </summary>
		private string m_jobsFolder = string.Empty;
		[StringLength(255)]
		public string JobsFolder
		{
			get { return GetProperty(JobsFolderProperty, m_jobsFolder); }
			set { SetProperty(JobsFolderProperty, ref m_jobsFolder, value); }
		}

		public static readonly PropertyInfo<string> JobDrawingsFolderProperty = RP<string>(p => p.JobDrawingsFolder, StringsCtb.DrawingsFolder);
		private string m_jobDrawingsFolder = string.Empty;
		[StringLength(255)]
		public string JobDrawingsFolder
		{
			get { return GetProperty(JobDrawingsFolderProperty, m_jobDrawingsFolder); }
			set { SetProperty(JobDrawingsFolderProperty, ref m_jobDrawingsFolder, value); }
		}

		public static readonly PropertyInfo<FolderTypeAPSJ> JobReportFolderTypeProperty = RP<FolderTypeAPSJ>(p => p.JobReportFolderType, StringsCtb.ReportFolderType);
		/// <summary>
		/// Job by default. Unlike ProjectReportFolderType, its setter raises no other property.
		/// </summary>
		private FolderTypeAPSJ m_jobReportFolderType = FolderTypeAPSJ.Job;
		public FolderTypeAPSJ JobReportFolderType
		{
			get { return GetProperty(JobReportFolderTypeProperty, m_jobReportFolderType); }
			set { SetProperty(JobReportFolderTypeProperty, ref m_jobReportFolderType, value); }
		}

		public static readonly PropertyInfo<string> JobReportFolderProperty = RP<string>(p => p.JobReportFolder, StringsCtb.ReportFolder);
		private string m_jobReportFolder = string.Empty;
		[StringLength(255)]
		public string JobReportFolder
		{
			get { return GetProperty(JobReportFolderProperty, m_jobReportFolder); }
			set { SetProperty(JobReportFolderProperty, ref m_jobReportFolder, value); }
		}

		public static readonly PropertyInfo<FolderTypeAPSJ> SupersededFolderTypeProperty = RP<FolderTypeAPSJ>(p => p.SupersededFolderType, StringsCtb.SupersededFolderType);
		/// <summary>
		/// Also Job by default, and stored as a byte like the report folder types.
		/// </summary>
		private FolderTypeAPSJ m_supersededFolderType = FolderTypeAPSJ.Job;
		public FolderTypeAPSJ SupersededFolderType
		{
			get { return GetProperty(SupersededFolderTypeProperty, m_supersededFolderType); }
			set { SetProperty(SupersededFolderTypeProperty, ref m_supersededFolderType, value); }
		}

		public static readonly PropertyInfo<string> SupersededFolderProperty = RP<string>(p => p.SupersededFolder, StringsCtb.SupersededFolder);
		private string m_supersededFolder = string.Empty;
		[StringLength(255)]
		public string SupersededFolder
		{
			get { return GetProperty(SupersededFolderProperty, m_supersededFolder); }
			set { SetProperty(SupersededFolderProperty, ref m_supersededFolder, value); }
		}

		public static readonly PropertyInfo<Guid> IssueDrawnByContactIdProperty = RP<Guid>(p => p.IssueDrawnByContactId, StringsCtb.IssueDrawnBy);
		/// <summary>
		/// Guid.Empty stands for no contact: SetData writes it as null and Fetch turns a null
		/// column back into Guid.Empty. The same holds for the checked, approved and verified
		/// contacts below.
		/// </summary>
		private Guid m_issueDrawnByContactId = Guid.Empty;
		public Guid IssueDrawnByContactId
		{
			get { return GetProperty(IssueDrawnByContactIdProperty, m_issueDrawnByContactId); }
			set { SetProperty(IssueDrawnByContactIdProperty, ref m_issueDrawnByContactId, value); }
		}

		/// <summary>The name the configuration form binds; the same value as IssueDrawnByContactId.</summary>
		public Guid DefaultIssueDrawnByContactId
		{
			// Reads and writes go through IssueDrawnByContactId, so that property's rules and
			// change tracking apply to both names.
			get { return IssueDrawnByContactId; }
			set { IssueDrawnByContactId = value; }
		}

		public static readonly PropertyInfo<Guid> IssueCheckedByContactIdProperty = RP<Guid>(p => p.IssueCheckedByContactId, StringsCtb.IssueCheckedBy);
		private Guid m_issueCheckedByContactId = Guid.Empty;
		public Guid IssueCheckedByContactId
		{
			get { return GetProperty(IssueCheckedByContactIdProperty, m_issueCheckedByContactId); }
			set { SetProperty(IssueCheckedByContactIdProperty, ref m_issueCheckedByContactId, value); }
		}

		/// <summary>The name the configuration form binds; the same value as IssueCheckedByContactId.</summary>
		public Guid DefaultIssueCheckedByContactId
		{
			get { return IssueCheckedByContactId; }
			set { IssueCheckedByContactId = value; }
		}

		public static readonly PropertyInfo<Guid> IssueApprovedByContactIdProperty = RP<Guid>(p => p.IssueApprovedByContactId, StringsCtb.IssueApprovedBy);
		private Guid m_issueApprovedByContactId = Guid.Empty;
		public Guid IssueApprovedByContactId
		{
			get { return GetProperty(IssueApprovedByContactIdProperty, m_issueApprovedByContactId); }
			set { SetProperty(IssueApprovedByContactIdProperty, ref m_issueApprovedByContactId, value); }
		}

		/// <summary>The name the configuration form binds; the same value as IssueApprovedByContactId.</summary>
		public Guid DefaultIssueApprovedByContactId
		{
			get { return IssueApprovedByContactId; }
			set { IssueApprovedByContactId = value; }
		}

		public static readonly PropertyInfo<Guid> IssueVerifiedByContactIdProperty = RP<Guid>(p => p.IssueVerifiedByContactId, StringsCtb.IssueVerifiedBy);
		private Guid m_issueVerifiedByContactId = Guid.Empty;
		public Guid IssueVerifiedByContactId
		{
			get { return GetProperty(IssueVerifiedByContactIdProperty, m_issueVerifiedByContactId); }
			set { SetProperty(IssueVerifiedByContactIdProperty, ref m_issueVerifiedByContactId, value); }
		}

		/// <summary>The name the configuration form binds; the same value as IssueVerifiedByContactId.</summary>
		public Guid DefaultIssueVerifiedByContactId
		{
			get { return IssueVerifiedByContactId; }
			set { IssueVerifiedByContactId = value; }
		}

		public static readonly PropertyInfo<string> DrawnByAliasProperty = RP<string>(p => p.DrawnByAlias, StringsCtb.DrawnByAlias);
		/// <summary>
		/// One of seven alias texts of up to fifty characters with no further rule. All seven start
		/// empty, and Create leaves them empty.
		/// </summary>
		private string m_drawnByAlias = string.Empty;
		[StringLength(50)]
		public string DrawnByAlias
		{
			get { return GetProperty(DrawnByAliasProperty, m_drawnByAlias); }
			set { SetProperty(DrawnByAliasProperty, ref m_drawnByAlias, value); }
		}

		public static readonly PropertyInfo<string> CheckedByAliasProperty = RP<string>(p => p.CheckedByAlias, StringsCtb.CheckedByAlias);
		private string m_checkedByAlias = string.Empty;
		[StringLength(50)]
		public string CheckedByAlias
		{
			get { return GetProperty(CheckedByAliasProperty, m_checkedByAlias); }
			set { SetProperty(CheckedByAliasProperty, ref m_checkedByAlias, value); }
		}

		public static readonly PropertyInfo<string> ApprovedByAliasProperty = RP<string>(p => p.ApprovedByAlias, StringsCtb.ApprovedByAlias);
		private string m_approvedByAlias = string.Empty;
		[StringLength(50)]
		public string ApprovedByAlias
		{
			get { return GetProperty(ApprovedByAliasProperty, m_approvedByAlias); }
			set { SetProperty(ApprovedByAliasProperty, ref m_approvedByAlias, value); }
		}

		public static readonly PropertyInfo<string> DesignedByAliasProperty = RP<string>(p => p.DesignedByAlias, StringsCtb.DesignedByAlias);
		private string m_designedByAlias = string.Empty;
		[StringLength(50)]
		public string DesignedByAlias
		{
			get { return GetProperty(DesignedByAliasProperty, m_designedByAlias); }
			set { SetProperty(DesignedByAliasProperty, ref m_designedByAlias, value); }
		}

		public static readonly PropertyInfo<string> VerifiedByAliasProperty = RP<string>(p => p.VerifiedByAlias, StringsCtb.VerifiedByAlias);
		private string m_verifiedByAlias = string.Empty;
		[StringLength(50)]
		public string VerifiedByAlias
		{
			get { return GetProperty(VerifiedByAliasProperty, m_verifiedByAlias); }
			set { SetProperty(VerifiedByAliasProperty, ref m_verifiedByAlias, value); }
		}

		public static readonly PropertyInfo<string> DirectedByAliasProperty = RP<string>(p => p.DirectedByAlias, StringsCtb.DirectedByAlias);
		private string m_directedByAlias = string.Empty;
		[StringLength(50)]
		public string DirectedByAlias
		{
			get { return GetProperty(DirectedByAliasProperty, m_directedByAlias); }
			set { SetProperty(DirectedByAliasProperty, ref m_directedByAlias, value); }
		}

		public static readonly PropertyInfo<string> AuthorisedByAliasProperty = RP<string>(p => p.AuthorisedByAlias, StringsCtb.AuthorisedByAlias);
		private string m_authorisedByAlias = string.Empty;
		[StringLength(50)]
		public string AuthorisedByAlias
		{
			get { return GetProperty(AuthorisedByAliasProperty, m_authorisedByAlias); }
			set { SetProperty(AuthorisedByAliasProperty, ref m_authorisedByAlias, value); }
		}

		public static readonly PropertyInfo<string> WorkInProgressStatusProperty = RP<string>(p => p.WorkInProgressStatus, StringsCtb.WorkInProgressStatus);
		/// <summary>
		/// Starts empty, but Create fills this and the other nine status texts from the StringsCtb
		/// default names. A fetched row keeps whatever text it stores, with null read as empty.
		/// </summary>
		private string m_workInProgressStatus = string.Empty;
		[StringLength(50)]
		public string WorkInProgressStatus
		{
			get { return GetProperty(WorkInProgressStatusProperty, m_workInProgressStatus); }
			set { SetProperty(WorkInProgressStatusProperty, ref m_workInProgressStatus, value); }
		}

		public static readonly PropertyInfo<string> PreliminaryStatusProperty = RP<string>(p => p.PreliminaryStatus, StringsCtb.PreliminaryStatus);
		private string m_preliminaryStatus = string.Empty;
		[StringLength(50)]
		public string PreliminaryStatus
		{
			get { return GetProperty(PreliminaryStatusProperty, m_preliminaryStatus); }
			set { SetProperty(PreliminaryStatusProperty, ref m_preliminaryStatus, value); }
		}

		public static readonly PropertyInfo<string> ForApprovalStatusProperty = RP<string>(p => p.ForApprovalStatus, StringsCtb.ForApprovalStatus);
		private string m_forApprovalStatus = string.Empty;
		[StringLength(50)]
		public string ForApprovalStatus
		{
			get { return GetProperty(ForApprovalStatusProperty, m_forApprovalStatus); }
			set { SetProperty(ForApprovalStatusProperty, ref m_forApprovalStatus, value); }
		}

		public static readonly PropertyInfo<string> ForTenderStatusProperty = RP<string>(p => p.ForTenderStatus, StringsCtb.ForTenderStatus);
		private string m_forTenderStatus = string.Empty;
		[StringLength(50)]
		public string ForTenderStatus
		{
			get { return GetProperty(ForTenderStatusProperty, m_forTenderStatus); }
			set { SetProperty(ForTenderStatusProperty, ref m_forTenderStatus, value); }
		}

		public static readonly PropertyInfo<string> ForConstructionStatusProperty = RP<string>(p => p.ForConstructionStatus, StringsCtb.ForConstructionStatus);
		private string m_forConstructionStatus = string.Empty;
		[StringLength(50)]
		public string ForConstructionStatus
		{
			get { return GetProperty(ForConstructionStatusProperty, m_forConstructionStatus); }
			set { SetProperty(ForConstructionStatusProperty, ref m_forConstructionStatus, value); }
		}

		public static readonly PropertyInfo<string> NotForConstructionStatusProperty = RP<string>(p => p.NotForConstructionStatus, StringsCtb.NotForConstructionStatus);
		private string m_notForConstructionStatus = string.Empty;
		[StringLength(50)]
		public string NotForConstructionStatus
		{
			get { return GetProperty(NotForConstructionStatusProperty, m_notForConstructionStatus); }
			set { SetProperty(NotForConstructionStatusProperty, ref m_notForConstructionStatus, value); }
		}

		public static readonly PropertyInfo<string> AsBuiltStatusProperty = RP<string>(p => p.AsBuiltStatus, StringsCtb.AsBuiltStatus);
		private string m_asBuiltStatus = string.Empty;
		[StringLength(50)]
		public string AsBuiltStatus
		{
			get { return GetProperty(AsBuiltStatusProperty, m_asBuiltStatus); }
			set { SetProperty(AsBuiltStatusProperty, ref m_asBuiltStatus, value); }
		}

		public static readonly PropertyInfo<string> RedundantStatusProperty = RP<string>(p => p.RedundantStatus, StringsCtb.RedundantStatus);
		private string m_redundantStatus = string.Empty;
		[StringLength(50)]
		public string RedundantStatus
		{
			get { return GetProperty(RedundantStatusProperty, m_redundantStatus); }
			set { SetProperty(RedundantStatusProperty, ref m_redundantStatus, value); }
		}

		public static readonly PropertyInfo<string> CheckPrintSuffixStatusProperty = RP<string>(p => p.CheckPrintSuffixStatus, StringsCtb.CheckPrintSuffixStatus);
		private string m_checkPrintSuffixStatus = string.Empty;
		[StringLength(50)]
		public string CheckPrintSuffixStatus
		{
			get { return GetProperty(CheckPrintSuffixStatusProperty, m_checkPrintSuffixStatus); }
			set { SetProperty(CheckPrintSuffixStatusProperty, ref m_checkPrintSuffixStatus, value); }
		}

		public static readonly PropertyInfo<string> CheckApprovedSuffixStatusProperty = RP<string>(p => p.CheckApprovedSuffixStatus, StringsCtb.CheckApprovedSuffixStatus);
		private string m_checkApprovedSuffixStatus = string.Empty;
		[StringLength(50)]
		public string CheckApprovedSuffixStatus
		{
			get { return GetProperty(CheckApprovedSuffixStatusProperty, m_checkApprovedSuffixStatus); }
			set { SetProperty(CheckApprovedSuffixStatusProperty, ref m_checkApprovedSuffixStatus, value); }
		}

		public static readonly PropertyInfo<string> DocumentRevisionAlternativeCodeDisplayNameProperty = RP<string>(p => p.DocumentRevisionAlternativeCodeDisplayName, StringsCtb.DocumentRevisionAlternativeCodeDisplayName);
		/// <summary>
		/// Empty means the default name is used; the matching Value property below makes that
		/// choice.
		/// </summary>
		private string m_documentRevisionAlternativeCodeDisplayName = string.Empty;
		[StringLength(50)]
		public string DocumentRevisionAlternativeCodeDisplayName
		{
			get { return GetProperty(DocumentRevisionAlternativeCodeDisplayNameProperty, m_documentRevisionAlternativeCodeDisplayName); }
			set { SetProperty(DocumentRevisionAlternativeCodeDisplayNameProperty, ref m_documentRevisionAlternativeCodeDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DocumentRevisionAlternativeCodeDisplayNameValue
		{
			// Whitespace counts as unset: "  " gives the default name, while " Code " is returned
			// untrimmed, spaces included.
			get { return m_documentRevisionAlternativeCodeDisplayName.Trim() != string.Empty ? m_documentRevisionAlternativeCodeDisplayName : StringsCtb.AlternativeRevisionCode; }
		}

		public static readonly PropertyInfo<string> DocumentRevisionTransmittalNumberDisplayNameProperty = RP<string>(p => p.DocumentRevisionTransmittalNumberDisplayName, StringsCtb.DocumentRevisionTransmittalNumberDisplayName);
		private string m_documentRevisionTransmittalNumberDisplayName = string.Empty;
		[StringLength(50)]
		public string DocumentRevisionTransmittalNumberDisplayName
		{
			get { return GetProperty(DocumentRevisionTransmittalNumberDisplayNameProperty, m_documentRevisionTransmittalNumberDisplayName); }
			set { SetProperty(DocumentRevisionTransmittalNumberDisplayNameProperty, ref m_documentRevisionTransmittalNumberDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DocumentRevisionTransmittalNumberDisplayNameValue
		{
			// Uses the same fallback rule, with the transmittal number name as the default.
			get { return m_documentRevisionTransmittalNumberDisplayName.Trim() != string.Empty ? m_documentRevisionTransmittalNumberDisplayName : StringsCtb.TransmittalNumber; }
		}

		public static readonly PropertyInfo<string> DocumentRevisionCommentDisplayNameProperty = RP<string>(p => p.DocumentRevisionCommentDisplayName, StringsCtb.DocumentRevisionCommentDisplayName);
		private string m_documentRevisionCommentDisplayName = string.Empty;
		[StringLength(50)]
		public string DocumentRevisionCommentDisplayName
		{
			get { return GetProperty(DocumentRevisionCommentDisplayNameProperty, m_documentRevisionCommentDisplayName); }
			set { SetProperty(DocumentRevisionCommentDisplayNameProperty, ref m_documentRevisionCommentDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DocumentRevisionCommentDisplayNameValue
		{
			// Falls back to the shared Comment name, the same default the drawing comment display
			// name uses.
			get { return m_documentRevisionCommentDisplayName.Trim() != string.Empty ? m_documentRevisionCommentDisplayName : StringsBiz.Comment; }
		}

		public static readonly PropertyInfo<string> DrawingClassificationDisplayNameProperty = RP<string>(p => p.DrawingClassificationDisplayName, StringsCtb.DrawingClassificationDisplayName);
		private string m_drawingClassificationDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingClassificationDisplayName
		{
			get { return GetProperty(DrawingClassificationDisplayNameProperty, m_drawingClassificationDisplayName); }
			set { SetProperty(DrawingClassificationDisplayNameProperty, ref m_drawingClassificationDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingClassificationDisplayNameValue
		{
			get { return m_drawingClassificationDisplayName.Trim() != string.Empty ? m_drawingClassificationDisplayName : StringsCtb.Classification; }
		}

		public static readonly PropertyInfo<string> DrawingClientDisplayNameProperty = RP<string>(p => p.DrawingClientDisplayName, StringsCtb.DrawingClientDisplayName);
		private string m_drawingClientDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingClientDisplayName
		{
			get { return GetProperty(DrawingClientDisplayNameProperty, m_drawingClientDisplayName); }
			set { SetProperty(DrawingClientDisplayNameProperty, ref m_drawingClientDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingClientDisplayNameValue
		{
			// Falls back to the Client name from the business strings, not from the configuration
			// strings.
			get { return m_drawingClientDisplayName.Trim() != string.Empty ? m_drawingClientDisplayName : StringsBiz.Client; }
		}

		public static readonly PropertyInfo<string> DrawingCommentDisplayNameProperty = RP<string>(p => p.DrawingCommentDisplayName, StringsCtb.DrawingCommentDisplayName);
		private string m_drawingCommentDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingCommentDisplayName
		{
			get { return GetProperty(DrawingCommentDisplayNameProperty, m_drawingCommentDisplayName); }
			set { SetProperty(DrawingCommentDisplayNameProperty, ref m_drawingCommentDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingCommentDisplayNameValue
		{
			get { return m_drawingCommentDisplayName.Trim() != string.Empty ? m_drawingCommentDisplayName : StringsBiz.Comment; }
		}

		public static readonly PropertyInfo<string> DrawingDescriptionDisplayNameProperty = RP<string>(p => p.DrawingDescriptionDisplayName, StringsCtb.DrawingDescriptionDisplayName);
		private string m_drawingDescriptionDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingDescriptionDisplayName
		{
			get { return GetProperty(DrawingDescriptionDisplayNameProperty, m_drawingDescriptionDisplayName); }
			set { SetProperty(DrawingDescriptionDisplayNameProperty, ref m_drawingDescriptionDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingDescriptionDisplayNameValue
		{
			get { return m_drawingDescriptionDisplayName.Trim() != string.Empty ? m_drawingDescriptionDisplayName : StringsBiz.Description; }
		}

		public static readonly PropertyInfo<string> DrawingIdentifierDisplayNameProperty = RP<string>(p => p.DrawingIdentifierDisplayName, StringsCtb.DrawingIdentifierDisplayName);
		private string m_drawingIdentifierDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingIdentifierDisplayName
		{
			get { return GetProperty(DrawingIdentifierDisplayNameProperty, m_drawingIdentifierDisplayName); }
			set { SetProperty(DrawingIdentifierDisplayNameProperty, ref m_drawingIdentifierDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingIdentifierDisplayNameValue
		{
			get { return m_drawingIdentifierDisplayName.Trim() != string.Empty ? m_drawingIdentifierDisplayName : StringsCtb.Identifier; }
		}

		public static readonly PropertyInfo<string> DrawingLabelDisplayNameProperty = RP<string>(p => p.DrawingLabelDisplayName, StringsCtb.DrawingLabelDisplayName);
		private string m_drawingLabelDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingLabelDisplayName
		{
			get { return GetProperty(DrawingLabelDisplayNameProperty, m_drawingLabelDisplayName); }
			set { SetProperty(DrawingLabelDisplayNameProperty, ref m_drawingLabelDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingLabelDisplayNameValue
		{
			get { return m_drawingLabelDisplayName.Trim() != string.Empty ? m_drawingLabelDisplayName : StringsCtb.Label; }
		}

		public static readonly PropertyInfo<string> DrawingMultilineTextDisplayNameProperty = RP<string>(p => p.DrawingMultilineTextDisplayName, StringsCtb.DrawingMultilineTextDisplayName);
		private string m_drawingMultilineTextDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingMultilineTextDisplayName
		{
			get { return GetProperty(DrawingMultilineTextDisplayNameProperty, m_drawingMultilineTextDisplayName); }
			set { SetProperty(DrawingMultilineTextDisplayNameProperty, ref m_drawingMultilineTextDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingMultilineTextDisplayNameValue
		{
			get { return m_drawingMultilineTextDisplayName.Trim() != string.Empty ? m_drawingMultilineTextDisplayName : StringsBiz.MultilineText; }
		}

		public static readonly PropertyInfo<string> DrawingRemarkDisplayNameProperty = RP<string>(p => p.DrawingRemarkDisplayName, StringsCtb.DrawingRemarkDisplayName);
		private string m_drawingRemarkDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingRemarkDisplayName
		{
			get { return GetProperty(DrawingRemarkDisplayNameProperty, m_drawingRemarkDisplayName); }
			set { SetProperty(DrawingRemarkDisplayNameProperty, ref m_drawingRemarkDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingRemarkDisplayNameValue
		{
			get { return m_drawingRemarkDisplayName.Trim() != string.Empty ? m_drawingRemarkDisplayName : StringsCtb.Remark; }
		}

		public static readonly PropertyInfo<string> DrawingSubjectDisplayNameProperty = RP<string>(p => p.DrawingSubjectDisplayName, StringsCtb.DrawingSubjectDisplayName);
		private string m_drawingSubjectDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingSubjectDisplayName
		{
			get { return GetProperty(DrawingSubjectDisplayNameProperty, m_drawingSubjectDisplayName); }
			set { SetProperty(DrawingSubjectDisplayNameProperty, ref m_drawingSubjectDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingSubjectDisplayNameValue
		{
			get { return m_drawingSubjectDisplayName.Trim() != string.Empty ? m_drawingSubjectDisplayName : StringsBiz.Subject; }
		}

		public static readonly PropertyInfo<string> DrawingWorkflowStatusDisplayNameProperty = RP<string>(p => p.DrawingWorkflowStatusDisplayName, StringsCtb.DrawingWorkflowStatusDisplayName);
		private string m_drawingWorkflowStatusDisplayName = string.Empty;
		[StringLength(50)]
		public string DrawingWorkflowStatusDisplayName
		{
			get { return GetProperty(DrawingWorkflowStatusDisplayNameProperty, m_drawingWorkflowStatusDisplayName); }
			set { SetProperty(DrawingWorkflowStatusDisplayNameProperty, ref m_drawingWorkflowStatusDisplayName, value); }
		}

		/// <summary>The display name, or the default name when none is set.</summary>
		public string DrawingWorkflowStatusDisplayNameValue
		{
			get { return m_drawingWorkflowStatusDisplayName.Trim() != string.Empty ? m_drawingWorkflowStatusDisplayName : StringsCtb.WorkflowStatus; }
		}

		public static readonly PropertyInfo<string> EmailAddressProperty = RP<string>(p => p.EmailAddress, StringsBiz.EmailAddress);
		/// <summary>
		/// The sender address. It and the display name, user name, password and SMTP server below
		/// are stored and read back as given, with a null column read as empty.
		/// </summary>
		private string m_emailAddress = string.Empty;
		[StringLength(255)]
		public string EmailAddress
		{
			get { return GetProperty(EmailAddressProperty, m_emailAddress); }
			set { SetProperty(EmailAddressProperty, ref m_emailAddress, value); }
		}

		public static readonly PropertyInfo<string> EmailDisplayNameProperty = RP<string>(p => p.EmailDisplayName, StringsCtb.EmailDisplayName);
		private string m_emailDisplayName = string.Empty;
		[StringLength(255)]
		public string EmailDisplayName
		{
			get { return GetProperty(EmailDisplayNameProperty, m_emailDisplayName); }
			set { SetProperty(EmailDisplayNameProperty, ref m_emailDisplayName, value); }
		}

		public static readonly PropertyInfo<string> EmailUserNameProperty = RP<string>(p => p.EmailUserName, StringsCtb.EmailUserName);
		private string m_emailUserName = string.Empty;
		[StringLength(255)]
		public string EmailUserName
		{
			get { return GetProperty(EmailUserNameProperty, m_emailUserName); }
			set { SetProperty(EmailUserNameProperty, ref m_emailUserName, value); }
		}

		public static readonly PropertyInfo<string> EmailPasswordProperty = RP<string>(p => p.EmailPassword, StringsBiz.Password);
		private string m_emailPassword = string.Empty;
		[StringLength(255)]
		public string EmailPassword
		{
			get { return GetProperty(EmailPasswordProperty, m_emailPassword); }
			set { SetProperty(EmailPasswordProperty, ref m_emailPassword, value); }
		}

		public static readonly PropertyInfo<string> SmtpServerProperty = RP<string>(p => p.SmtpServer, StringsCtb.SmtpServer);
		private string m_smtpServer = string.Empty;
		[StringLength(255)]
		public string SmtpServer
		{
			get { return GetProperty(SmtpServerProperty, m_smtpServer); }
			set { SetProperty(SmtpServerProperty, ref m_smtpServer, value); }
		}

		public static readonly PropertyInfo<string> WebPortalUrlProperty = RP<string>(p => p.WebPortalUrl, StringsCtb.WebPortal);
		/// <summary>
		/// Up to 255 characters with no URL check. The web service URL, account and password below
		/// follow the same plain mapping.
		/// </summary>
		private string m_webPortalUrl = string.Empty;
		[StringLength(255)]
		public string WebPortalUrl
		{
			get { return GetProperty(WebPortalUrlProperty, m_webPortalUrl); }
			set { SetProperty(WebPortalUrlProperty, ref m_webPortalUrl, value); }
		}

		public static readonly PropertyInfo<string> WebServiceUrlProperty = RP<string>(p => p.WebServiceUrl, StringsCtb.WebServiceUrl);
		private string m_webServiceUrl = string.Empty;
		[StringLength(255)]
		public string WebServiceUrl
		{
			get { return GetProperty(WebServiceUrlProperty, m_webServiceUrl); }
			set { SetProperty(WebServiceUrlProperty, ref m_webServiceUrl, value); }
		}

		public static readonly PropertyInfo<string> WebServiceUserNameProperty = RP<string>(p => p.WebServiceUserName, StringsCtb.WebPortalAccount);
		private string m_webServiceUserName = string.Empty;
		[StringLength(255)]
		public string WebServiceUserName
		{
			get { return GetProperty(WebServiceUserNameProperty, m_webServiceUserName); }
			set { SetProperty(WebServiceUserNameProperty, ref m_webServiceUserName, value); }
		}

		public static readonly PropertyInfo<string> WebServicePasswordProperty = RP<string>(p => p.WebServicePassword, StringsBiz.Password);
		private string m_webServicePassword = string.Empty;
		[StringLength(255)]
		public string WebServicePassword
		{
			get { return GetProperty(WebServicePasswordProperty, m_webServicePassword); }
			set { SetProperty(WebServicePasswordProperty, ref m_webServicePassword, value); }
		}

		public static readonly PropertyInfo<FileNameEditor> CompanyLogoFileNameProperty =
			RegisterProperty<FileNameEditor>(p => p.CompanyLogoFileName, StringsCtb.CompanyLogoFileName, RelationshipTypes.LazyLoad);
		public FileNameEditor CompanyLogoFileName
		{
			get
			{
				if (!FieldManager.FieldExists(CompanyLogoFileNameProperty))
					LoadProperty(CompanyLogoFileNameProperty, FileNameEditor.NewFileNameEditor(CompanyLogoFileNameProperty.FriendlyName, false, FolderTypeAPF.Absolute));
				return GetProperty(CompanyLogoFileNameProperty);
			}
		}

		public string CompanyLogoFilePath
		{
			// Resolved by the editor on each read; nothing of it is saved beyond the editor's type
			// and text.
			get { return CompanyLogoFileName.GetFilePathAPF(); }
		}

		public static readonly PropertyInfo<string> BorderLayerNameProperty = RP<string>(p => p.BorderLayerName, StringsCtb.BorderLayerName);
		private string m_borderLayerName = string.Empty;
		[StringLength(255)]
		public string BorderLayerName
		{
			get { return GetProperty(BorderLayerNameProperty, m_borderLayerName); }
			set { SetProperty(BorderLayerNameProperty, ref m_borderLayerName, value); }
		}

		public static readonly PropertyInfo<bool> EnableDwfOptionsProperty = RP<bool>(p => p.EnableDwfOptions, StringsCtb.EnableDwfOptions);
		/// <summary>
		/// Off by default. This flag and EnableSteelDetailerOptions are plain switches saved one to
		/// one.
		/// </summary>
		private bool m_enableDwfOptions = false;
		public bool EnableDwfOptions
		{
			get { return GetProperty(EnableDwfOptionsProperty, m_enableDwfOptions); }
			set { SetProperty(EnableDwfOptionsProperty, ref m_enableDwfOptions, value); }
		}

		public static readonly PropertyInfo<bool> EnableSteelDetailerOptionsProperty = RP<bool>(p => p.EnableSteelDetailerOptions, StringsCtb.EnableSteelDetailerOptions);
		private bool m_enableSteelDetailerOptions = false;
		public bool EnableSteelDetailerOptions
		{
			get { return GetProperty(EnableSteelDetailerOptionsProperty, m_enableSteelDetailerOptions); }
			set { SetProperty(EnableSteelDetailerOptionsProperty, ref m_enableSteelDetailerOptions, value); }
		}

		public static readonly PropertyInfo<string> EmailBoxFolderNameProperty = RP<string>(p => p.EmailBoxFolderName, StringsCtb.EmailBoxFolderName);
		/// <summary>
		/// "Emails" for a new database; a fetched row keeps its stored name.
		/// </summary>
		private string m_emailBoxFolderName = string.Empty;
		[StringLength(255)]
		public string EmailBoxFolderName
		{
			get { return GetProperty(EmailBoxFolderNameProperty, m_emailBoxFolderName); }
			set { SetProperty(EmailBoxFolderNameProperty, ref m_emailBoxFolderName, value); }
		}

		public static readonly PropertyInfo<bool> NewRevsDefaultToCurrentTypeProperty = RP<bool>(p => p.NewRevsDefaultToCurrentType, StringsCtb.NewRevisionType);
		private bool m_newRevsDefaultToCurrentType = false;
		public bool NewRevsDefaultToCurrentType
		{
			get { return GetProperty(NewRevsDefaultToCurrentTypeProperty, m_newRevsDefaultToCurrentType); }
			set { SetProperty(NewRevsDefaultToCurrentTypeProperty, ref m_newRevsDefaultToCurrentType, value); }
		}

		public static readonly PropertyInfo<FileExtensions> PreviewHandlerAssociationsTextProperty =
			RegisterProperty<FileExtensions>(p => p.PreviewHandlerAssociationsText, StringsCtb.PreviewHandlerAssociations, RelationshipTypes.LazyLoad);
		/// <summary>
		/// Held as a FileExtensions list and saved as comma-separated text by SetData.
		/// GetPreviewHandlerAssociationsTextAsync reads the same column without going through this
		/// object.
		/// </summary>
		public FileExtensions PreviewHandlerAssociationsText
		{
			get
			{
				if (!FieldManager.FieldExists(PreviewHandlerAssociationsTextProperty))
					LoadProperty(PreviewHandlerAssociationsTextProperty, FileExtensions.NewFileExtensions());
				return GetProperty(PreviewHandlerAssociationsTextProperty);
			}
		}

		public static readonly PropertyInfo<FileExtensions> ImportDocumentIncludeFileTypesProperty =
			RegisterProperty<FileExtensions>(p => p.ImportDocumentIncludeFileTypes, StringsCtb.ImportDocumentIncludeFileTypes, RelationshipTypes.LazyLoad);
		/// <summary>
		/// Stored as comma-separated text, like the preview list. A configuration that was never
		/// fetched starts with an empty list.
		/// </summary>
		public FileExtensions ImportDocumentIncludeFileTypes
		{
			get
			{
				if (!FieldManager.FieldExists(ImportDocumentIncludeFileTypesProperty))
					LoadProperty(ImportDocumentIncludeFileTypesProperty, FileExtensions.NewFileExtensions());
				return GetProperty(ImportDocumentIncludeFileTypesProperty);
			}
		}

		public static readonly PropertyInfo<FolderNames> ImportDocumentExcludeFoldersProperty =
			RegisterProperty<FolderNames>(p => p.ImportDocumentExcludeFolders, StringsCtb.ImportDocumentExcludeFolders, RelationshipTypes.LazyLoad);
		/// <summary>
		/// A list of folder names saved as comma-separated text and parsed back by GetFolderNames
		/// in Fetch.
		/// </summary>
		public FolderNames ImportDocumentExcludeFolders
		{
			get
			{
				if (!FieldManager.FieldExists(ImportDocumentExcludeFoldersProperty))
					LoadProperty(ImportDocumentExcludeFoldersProperty, FolderNames.NewFolderNames());
				return GetProperty(ImportDocumentExcludeFoldersProperty);
			}
		}

		protected override string FriendlyNameSingular
		{
			// The same text serves as both the singular and the plural name.
			get { return StringsCtb.Configuration; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsCtb.Configuration; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Sets the revision code brackets and the approval and construction code types of one of
		/// the common drawing revision configurations.
		/// </summary>
		public void SetDrawingRevisionConfiguration(DrawingRevisionConfiguration value)
		{
			// None changes nothing and raises no property change.
			if (value == DrawingRevisionConfiguration.None)
				return;
			// The choice is read from the enum member's name, so renaming a member changes what
			// that member sets.
			string name = value.ToString();
			// Only the three known openers set the prefix, and the prefix setter then picks the
			// matching suffix. A name that starts with none of them keeps both the prefix and the
			// suffix as they were.
			if (name.StartsWith("Underscore"))
				RevisionCodePrefix = "_";
			else if (name.StartsWith("SquareBrackets"))
				RevisionCodePrefix = "[";
			else if (name.StartsWith("RoundBrackets"))
				RevisionCodePrefix = "(";

			// Construction codes become numeric only when the name says so; every other choice
			// gives numeric approval codes and letter construction codes.
			bool constructionNumeric = name.Contains("ConstructionNumeric");
			// The text after "Construction", with "Numeric" and "Letter" removed, gives the start
			// and the digit count. For a name ending in "ConstructionNumeric01" the rest is "01":
			// it ends in 1, so counting starts at one, and its length gives two minimum digits.
			string start = name.Substring(name.IndexOf("Construction") + "Construction".Length).Replace("Numeric", string.Empty).Replace("Letter", string.Empty);
			bool startAtOne = start.EndsWith("1");
			// The digit count is the length of that rest, so a rest of one to four characters
			// keeps it inside the range rule on the min-digit properties.
			int minDigits = start.Length;
			if (constructionNumeric)
			{
				// The other kind is switched to letters, so its start and digit settings are left
				// as they were.
				ApprovalRevisionCodeType = ApprovalRevisionCodeType.Letters;
				ConstructionRevisionCodeType = ConstructionRevisionCodeType.Numbers;
				ConstructionRevStartAtOne = startAtOne;
				ConstructionRevMinDigits = minDigits;
			}
			else
			{
				ApprovalRevisionCodeType = ApprovalRevisionCodeType.Numbers;
				ConstructionRevisionCodeType = ConstructionRevisionCodeType.Letters;
				ApprovalRevStartAtOne = startAtOne;
				ApprovalRevMinDigits = minDigits;
			}
			// These four values are computed from fields, so their changes are raised by hand once
			// all the settings above are stored.
			OnPropertyChanged(IsApprovalRevisionCodeTypeNumbersProperty);
			OnPropertyChanged(IsConstructionRevisionCodeTypeNumbersProperty);
			OnPropertyChanged(ApprovalRevPrefixEgProperty);
			OnPropertyChanged(ConstructionRevPrefixEgProperty);
		}

		/// <summary>
		/// Takes the stored LastChanged of an existing row, so a save after edits made elsewhere
		/// (the welcome wizard) overwrites them instead of failing the concurrency check.
		/// </summary>
		public void ReloadLastChangedIfNotNew()
		{
			// A new configuration has no row to read, so its LastChanged stays as it is.
			if (IsNew)
				return;
			// Runs a separate data-portal command that reads the stored value. That command uses
			// Single, so a missing row throws instead of returning a default.
			m_lastChanged = CommandGetLastChanged.Execute(m_id);
		}

		protected override async Task<Configuration> SaveAsync(bool forceUpdate, object userState, bool isSync)
		{
			// CSLA returns the saved object, which may not be this one. If the base save throws,
			// the cache is left as it was.
			var saved = await base.SaveAsync(forceUpdate, userState, isSync);
			// The cache now points at the saved object, so Instance hands out the saved settings
			// without another fetch.
			s_instance = saved;
			return saved;
		}

		#endregion
		#region Static Methods

		/// <summary>
		/// A revision character (prefix, suffix, work in progress...) ends up in file names, so it
		/// may hold no character that a file name cannot.
		/// </summary>
		public static void ValidateRevisionChar(IRuleContext context, IPropertyInfo property, string value)
		{
			// Empty text passes here. Whether a value is needed is left to the Required
			// annotations and to ValidateStaticRevisionCode.
			if (string.IsNullOrEmpty(value))
				return;
			// Each invalid character is reported once: "a//" gives one error that names "/" a
			// single time, since the slash is among the characters Path.GetInvalidFileNameChars
			// returns.
			char[] invalid = value.Where(c => Path.GetInvalidFileNameChars().Contains(c)).Distinct().ToArray();
			if (invalid.Length > 0)
				context.AddErrorResult(property, string.Format(StringsVal.StringContainsInvalidChar, property.FriendlyName, new string(invalid)));
		}

		/// <summary>
		/// A static revision code that is switched on must be given, and is checked like a revision
		/// character.
		/// </summary>
		public static void ValidateStaticRevisionCode(IRuleContext context, IPropertyInfo property, bool isStatic, string value)
		{
			if (!isStatic)
				return;
			// Whitespace counts as missing, so "  " fails with the required message.
			if (string.IsNullOrWhiteSpace(value))
			{
				// Only this message is added before returning, so an empty code never also reports
				// invalid characters.
				context.AddErrorResult(property, property.FriendlyName + " (" + StringsBiz.Required.ToLower() + ")");
				return;
			}
			ValidateRevisionChar(context, property, value);
		}

		/// <summary>
		/// The letters A to Z in the value, upper case, once each and in order, with the work in
		/// progress character added when it is a letter. For example ("cab", "w") gives "ABCW".
		/// </summary>
		public static string FormatRevisionLettersToOmit(string value, string workInProgressChar)
		{
			// Null becomes empty, and after ToUpperInvariant only A to Z are kept, so the digits,
			// spaces and punctuation in "a-1 b" are dropped and "AB" is left.
			var letters = (value ?? string.Empty).ToUpperInvariant().Where(c => c >= 'A' && c <= 'Z');
			if (!string.IsNullOrEmpty(workInProgressChar) && char.IsLetter(workInProgressChar[0]))
				letters = letters.Concat(workInProgressChar.ToUpperInvariant().Take(1));
			// Distinct drops repeats before the ordinal sort: ("zza", "w") gives "AWZ".
			return new string(letters.Distinct().OrderBy(c => c).ToArray());
		}

		/// <summary>
		/// A template given by name only is looked for in the program's folder.
		/// </summary>
		public static string GetOutIssueAdviceOutlookTemplatePath(string fileName)
		{
			// Empty text and rooted paths come back as given, with null turned into empty text.
			// Only a relative name is joined to the program folder.
			if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
				return fileName ?? string.Empty;
			// Falls back to the application domain's base directory when DataBase.InstallPath is
			// null. The bare default template name, for instance, is joined to that folder.
			string folder = DataBase.InstallPath ?? AppDomain.CurrentDomain.BaseDirectory;
			return Path.Combine(folder, fileName);
		}

		public static string DefaultOutIssueAdviceOutlookTemplate
		{
			// Resolved on every read, so it follows InstallPath as it stands at that moment.
			get { return GetOutIssueAdviceOutlookTemplatePath(DEFAULT_OUT_ISSUE_ADVICE_OUTLOOK_TEMPLATE); }
		}

		/// <summary>
		/// The choices of minimum digits for numeric revisions, shown as the first number they
		/// give: 0, 00, 000, 0000.
		/// </summary>
		public static DisplayValueItems GetNumericRevsMinDigitsDisplayValueItems()
		{
			var items = new DisplayValueItems();
			// Each item pairs the display text with its digit count: 1 shows as "0" and 4 shows as
			// "0000".
			for (int digits = 1; digits <= 4; digits++)
				items.Add(NumberHelper.PadWithZeroes(0, digits), digits);
			return items;
		}

		/// <summary>
		/// The file extensions that are previewed as text.
		/// </summary>
		public static async Task<string[]> GetPreviewHandlerAssociationsTextAsync()
		{
			// Reads the column straight from the table, not through Instance, so it sees the
			// stored list even when the cached object holds unsaved edits. Null from an empty
			// table becomes an empty list.
			string text = await CommandGetPreviewHandlerAssociationsText.ExecuteAsync();
			return FileExtensions.GetFileExtensions(text ?? string.Empty).GetSortedExtensions();
		}

		/// <summary>
		/// A database without its Configuration row has not been set up yet.
		/// </summary>
		public static async Task<bool> IsDatabaseNewAsync()
		{
			// Negates CommandExists, which runs Any over the whole table.
			return !await CommandExists.ExecuteAsync();
		}

		#endregion
		#region Business Rules

		protected override void AddBusinessRules()
		{
			// The base rules are kept by calling the base first; the dependencies and custom rules
			// below are added after them.
			base.AddBusinessRules();
			// Dependency re-runs the code's rules whenever its flag changes, since whether the
			// code is valid depends on the flag.
			BusinessRules.AddRule(new Dependency(IsStaticAsBuiltRevisionCodeProperty, StaticAsBuiltRevisionCodeProperty));
			BusinessRules.AddRule(new Dependency(IsStaticRedundantRevisionCodeProperty, StaticRedundantRevisionCodeProperty));
			// Each rule reads the backing field through its lambda instead of the property getter,
			// so the check sees the stored value directly.
			BusinessRules.AddRule(new RevisionCharRule(RevisionCodePrefixProperty, c => c.m_revisionCodePrefix));
			BusinessRules.AddRule(new RevisionCharRule(RevisionCodeSuffixProperty, c => c.m_revisionCodeSuffix));
			BusinessRules.AddRule(new RevisionCharRule(WorkInProgressCharProperty, c => c.m_workInProgressChar));
			BusinessRules.AddRule(new RevisionCharRule(CheckPrintCharProperty, c => c.m_checkPrintChar));
			BusinessRules.AddRule(new RevisionCharRule(CheckApprovedCharProperty, c => c.m_checkApprovedChar));
			// These rules take both the flag and the code, and skip the check entirely while the
			// flag is off.
			BusinessRules.AddRule(new StaticRevisionCodeRule(StaticAsBuiltRevisionCodeProperty, c => c.m_isStaticAsBuiltRevisionCode, c => c.m_staticAsBuiltRevisionCode));
			BusinessRules.AddRule(new StaticRevisionCodeRule(StaticRedundantRevisionCodeProperty, c => c.m_isStaticRedundantRevisionCode, c => c.m_staticRedundantRevisionCode));
		}

		/// <summary>
		/// One instance is made per property. The lambda says which field of the target holds the
		/// text to check, so one class serves all five revision characters.
		/// </summary>
		private class RevisionCharRule : BusinessRule
		{
			private readonly Func<Configuration, string> m_value;

			public RevisionCharRule(IPropertyInfo primaryProperty, Func<Configuration, string> value)
				: base(primaryProperty)
			{
				m_value = value;
			}

			protected override void Execute(IRuleContext context)
			{
				// The target can be cast to Configuration because this private rule is added only
				// by this class.
				ValidateRevisionChar(context, PrimaryProperty, m_value((Configuration)context.Target));
			}
		}

		private class StaticRevisionCodeRule : BusinessRule
		{
			private readonly Func<Configuration, bool> m_isStatic;
			private readonly Func<Configuration, string> m_value;

			public StaticRevisionCodeRule(IPropertyInfo primaryProperty, Func<Configuration, bool> isStatic, Func<Configuration, string> value)
				: base(primaryProperty)
			{
				m_isStatic = isStatic;
				m_value = value;
			}

			protected override void Execute(IRuleContext context)
			{
				var target = (Configuration)context.Target;
				// The flag and the code are read from the same target when the rule runs, so a
				// flag change that fired the Dependency rule is seen here.
				ValidateStaticRevisionCode(context, PrimaryProperty, m_isStatic(target), m_value(target));
			}
		}

		#endregion
		#region Factory Methods

		/// <summary>
		/// The stored configuration, or a new one with the default settings when the database has
		/// none yet.
		/// </summary>
		public static Configuration GetConfiguration()
		{
			// Always runs a new fetch and leaves the cache untouched, unlike Instance.
			return DataPortal.Fetch<Configuration>();
		}

		public static async Task<Configuration> GetConfigurationAsync()
		{
			return await DataPortal.FetchAsync<Configuration>();
		}

		#endregion
		#region Data Access

		private void DataPortal_Fetch()
		{
			ef.Configuration data;
			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// If the table holds several rows, the one with the earliest LastChanged is taken.
				// The context is released before the object is filled.
				data = ctx.DbContext.Configurations.OrderBy(c => c.LastChanged).FirstOrDefault();
			}
			if (data == null)
			{
				// No row yet: a new configuration with the defaults, inserted by the first save.
				MarkNew();
				// Create fills the defaults and checks the rules. The object is new, so the first
				// save goes to DataPortal_Insert.
				Create();
				return;
			}
			Fetch(data);
		}

		/// <summary>
		/// The defaults of a new database.
		/// </summary>
		private void Create()
		{
			// The id is made here, so the insert writes a key chosen by the client.
			m_id = Guid.NewGuid();
			m_projectDriveLetter = "P";
			m_serverDriveLetter = "S";
			m_standardsDriveLetter = "T";
			m_jobDriveLetter = "J";
			m_workInProgressChar = "w";
			m_checkPrintChar = "p";
			m_checkApprovedChar = "a";
			// The omit list starts from "IO" and gains the work-in-progress letter: ("IO", "w")
			// gives "IOW".
			m_revisionLettersToOmit = FormatRevisionLettersToOmit("IO", m_workInProgressChar);
			m_jobsFolder = "Jobs";
			m_jobDrawingsFolder = "Drawings";
			m_jobReportFolder = "Reports";
			m_supersededFolder = "Superseded";
			m_workInProgressStatus = StringsCtb.WorkInProgress;
			m_preliminaryStatus = StringsCtb.Preliminary;
			m_forApprovalStatus = StringsCtb.ForApproval;
			m_forTenderStatus = StringsCtb.ForTender;
			m_forConstructionStatus = StringsCtb.ForConstruction;
			m_notForConstructionStatus = StringsCtb.NotForConstruction;
			m_asBuiltStatus = StringsCtb.AsBuilt;
			m_redundantStatus = StringsCtb.Redundant;
			m_checkPrintSuffixStatus = StringsCtb.CheckPrint;
			m_checkApprovedSuffixStatus = StringsCtb.CheckApproved;
			m_emailBoxFolderName = "Emails";
			// Rules are checked once the defaults are in place, since the defaults were written to
			// fields and no setter ran the rules.
			BusinessRules.CheckRules();
		}

		private void Fetch(ef.Configuration data)
		{
			// Every field is written directly, not through the setters, so no rules run, nothing
			// is marked dirty, and the setters' lower-casing, upper-casing and omit-letter
			// formatting are not applied to the stored text.
			m_id = data.Id;
			m_lastChanged = data.LastChanged;
			LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.GetDrawingNameFormat(data.DrawingNameFormat));
			LoadProperty(DrawingPlotNameFormatProperty, DrawingPlotNameFormat.GetDrawingPlotNameFormat(data.DrawingPlotNameFormat));
			// Every nullable text column is read as empty when null, so the getters and SetData
			// never see null after a fetch.
			m_revisionCodePrefix = data.RevisionCodePrefix ?? string.Empty;
			m_revisionCodeSuffix = data.RevisionCodeSuffix ?? string.Empty;
			m_workInProgressChar = data.WorkInProgressChar ?? string.Empty;
			m_checkPrintChar = data.CheckPrintChar ?? string.Empty;
			m_checkApprovedChar = data.CheckApprovedChar ?? string.Empty;
			m_approvalRevPrefix = data.ApprovalRevPrefix ?? string.Empty;
			m_constructionRevPrefix = data.ConstructionRevPrefix ?? string.Empty;
			m_revisionLettersToOmit = data.RevisionLettersToOmit ?? string.Empty;
			m_singleLetterRevisionCodePrefix = data.SingleLetterRevisionCodePrefix ?? string.Empty;
			m_staticAsBuiltRevisionCode = data.StaticAsBuiltRevisionCode ?? string.Empty;
			m_staticRedundantRevisionCode = data.StaticRedundantRevisionCode ?? string.Empty;
			m_alternativeRevisionCodeSeed = data.AlternativeRevisionCodeSeed ?? string.Empty;
			m_projectDriveLetter = data.ProjectDriveLetter ?? string.Empty;
			m_projectIssueFolder = data.ProjectIssueFolder ?? string.Empty;
			m_projectReportFolder = data.ProjectReportFolder ?? string.Empty;
			m_serverDriveLetter = data.ServerDriveLetter ?? string.Empty;
			m_standardsDriveLetter = data.StandardsDriveLetter ?? string.Empty;
			m_jobDriveLetter = data.JobDriveLetter ?? string.Empty;
			m_jobsFolder = data.JobsFolder ?? string.Empty;
			m_jobDrawingsFolder = data.JobDrawingsFolder ?? string.Empty;
			m_jobReportFolder = data.JobReportFolder ?? string.Empty;
			m_supersededFolder = data.SupersededFolder ?? string.Empty;
			m_drawnByAlias = data.DrawnByAlias ?? string.Empty;
			m_checkedByAlias = data.CheckedByAlias ?? string.Empty;
			m_approvedByAlias = data.ApprovedByAlias ?? string.Empty;
			m_designedByAlias = data.DesignedByAlias ?? string.Empty;
			m_verifiedByAlias = data.VerifiedByAlias ?? string.Empty;
			m_directedByAlias = data.DirectedByAlias ?? string.Empty;
			m_authorisedByAlias = data.AuthorisedByAlias ?? string.Empty;
			m_workInProgressStatus = data.WorkInProgressStatus ?? string.Empty;
			m_preliminaryStatus = data.PreliminaryStatus ?? string.Empty;
			m_forApprovalStatus = data.ForApprovalStatus ?? string.Empty;
			m_forTenderStatus = data.ForTenderStatus ?? string.Empty;
			m_forConstructionStatus = data.ForConstructionStatus ?? string.Empty;
			m_notForConstructionStatus = data.NotForConstructionStatus ?? string.Empty;
			m_asBuiltStatus = data.AsBuiltStatus ?? string.Empty;
			m_redundantStatus = data.RedundantStatus ?? string.Empty;
			m_checkPrintSuffixStatus = data.CheckPrintSuffixStatus ?? string.Empty;
			m_checkApprovedSuffixStatus = data.CheckApprovedSuffixStatus ?? string.Empty;
			m_documentRevisionAlternativeCodeDisplayName = data.DocumentRevisionAlternativeCodeDisplayName ?? string.Empty;
			m_documentRevisionTransmittalNumberDisplayName = data.DocumentRevisionTransmittalNumberDisplayName ?? string.Empty;
			m_documentRevisionCommentDisplayName = data.DocumentRevisionCommentDisplayName ?? string.Empty;
			m_drawingClassificationDisplayName = data.DrawingClassificationDisplayName ?? string.Empty;
			m_drawingClientDisplayName = data.DrawingClientDisplayName ?? string.Empty;
			m_drawingCommentDisplayName = data.DrawingCommentDisplayName ?? string.Empty;
			m_drawingDescriptionDisplayName = data.DrawingDescriptionDisplayName ?? string.Empty;
			m_drawingIdentifierDisplayName = data.DrawingIdentifierDisplayName ?? string.Empty;
			m_drawingLabelDisplayName = data.DrawingLabelDisplayName ?? string.Empty;
			m_drawingMultilineTextDisplayName = data.DrawingMultilineTextDisplayName ?? string.Empty;
			m_drawingRemarkDisplayName = data.DrawingRemarkDisplayName ?? string.Empty;
			m_drawingSubjectDisplayName = data.DrawingSubjectDisplayName ?? string.Empty;
			m_drawingWorkflowStatusDisplayName = data.DrawingWorkflowStatusDisplayName ?? string.Empty;
			m_emailAddress = data.EmailAddress ?? string.Empty;
			m_emailDisplayName = data.EmailDisplayName ?? string.Empty;
			m_emailUserName = data.EmailUserName ?? string.Empty;
			m_emailPassword = data.EmailPassword ?? string.Empty;
			m_smtpServer = data.SmtpServer ?? string.Empty;
			m_webPortalUrl = data.WebPortalUrl ?? string.Empty;
			m_webServiceUrl = data.WebServiceUrl ?? string.Empty;
			m_webServiceUserName = data.WebServiceUserName ?? string.Empty;
			m_webServicePassword = data.WebServicePassword ?? string.Empty;
			m_borderLayerName = data.BorderLayerName ?? string.Empty;
			m_emailBoxFolderName = data.EmailBoxFolderName ?? string.Empty;
			m_approvalRevStartAtOne = data.ApprovalRevStartAtOne;
			m_constructionRevStartAtOne = data.ConstructionRevStartAtOne;
			m_isStaticAsBuiltRevisionCode = data.IsStaticAsBuiltRevisionCode;
			m_isStaticRedundantRevisionCode = data.IsStaticRedundantRevisionCode;
			m_newRevsDefaultToCurrentType = data.NewRevsDefaultToCurrentType;
			m_constructionRevsDisplayPreliminary = data.ConstructionRevsDisplayPreliminary;
			m_constructionRevsDisplayForApproval = data.ConstructionRevsDisplayForApproval;
			m_constructionRevsDisplayForTender = data.ConstructionRevsDisplayForTender;
			m_asBuiltRevsDisplayAsBuiltOnly = data.AsBuiltRevsDisplayAsBuiltOnly;
			m_mapProjectDrive = data.MapProjectDrive;
			m_mapServerDrive = data.MapServerDrive;
			m_mapStandardsDrive = data.MapStandardsDrive;
			m_mapJobDrive = data.MapJobDrive;
			m_enableDwfOptions = data.EnableDwfOptions;
			m_enableSteelDetailerOptions = data.EnableSteelDetailerOptions;
			// Byte columns are cast straight to their enums, so a stored number that no enum
			// member has is kept as that number.
			m_preliminaryRevisionCodeType = (PreliminaryRevisionCodeType)data.PreliminaryRevisionCodeType;
			m_forTenderRevisionCodeType = (ForTenderRevisionCodeType)data.ForTenderRevisionCodeType;
			m_approvalRevisionCodeType = (ApprovalRevisionCodeType)data.ApprovalRevisionCodeType;
			m_constructionRevisionCodeType = (ConstructionRevisionCodeType)data.ConstructionRevisionCodeType;
			m_projectReportFolderType = (FolderTypeAPS)data.ProjectReportFolderType;
			m_jobReportFolderType = (FolderTypeAPSJ)data.JobReportFolderType;
			m_supersededFolderType = (FolderTypeAPSJ)data.SupersededFolderType;
			m_outIssueEmailType = (OutIssueEmailType)data.OutIssueEmailType;
			// The digit counts are read as stored; the range rule is not run on them here.
			m_approvalRevMinDigits = data.ApprovalRevMinDigits;
			m_constructionRevMinDigits = data.ConstructionRevMinDigits;
			// A null contact column becomes Guid.Empty, the value SetData turns back into null.
			m_issueDrawnByContactId = data.DefaultIssueDrawnByContactId ?? Guid.Empty;
			m_issueCheckedByContactId = data.DefaultIssueCheckedByContactId ?? Guid.Empty;
			m_issueApprovedByContactId = data.DefaultIssueApprovedByContactId ?? Guid.Empty;
			m_issueVerifiedByContactId = data.DefaultIssueVerifiedByContactId ?? Guid.Empty;
			// Each editor is rebuilt from its stored folder type byte and its text, so the lazy
			// getters find the field already loaded and keep it.
			LoadProperty(ProjectTemplateFolderProperty, FolderEditor.GetFolderEditor(ProjectTemplateFolderProperty, false, (FolderTypeAPF)data.ProjectTemplateFolderType, data.ProjectTemplateFolder));
			LoadProperty(ServerFolderProperty, FolderEditor.GetFolderEditor(ServerFolderProperty, false, (FolderTypeAF)data.ServerFolderType, data.ServerFolder));
			LoadProperty(StandardsFolderProperty, FolderEditor.GetFolderEditor(StandardsFolderProperty, false, (FolderTypeAPF)data.StandardsFolderType, data.StandardsFolder));
			LoadProperty(StandardsTemplateFolderProperty, FolderEditor.GetFolderEditor(StandardsTemplateFolderProperty, false, (FolderTypeAPF)data.StandardsTemplateFolderType, data.StandardsTemplateFolder));
			LoadProperty(JobTemplateFolderProperty, FolderEditor.GetFolderEditor(JobTemplateFolderProperty, false, (FolderTypeAPF)data.JobTemplateFolderType, data.JobTemplateFolder));
			LoadProperty(OutIssueAdviceOutlookTemplateProperty, FileNameEditor.GetFileNameEditor(OutIssueAdviceOutlookTemplateProperty.FriendlyName, false, (FolderTypeAPF)data.OutIssueAdviceOutlookTemplateType, data.OutIssueAdviceOutlookTemplate));
			LoadProperty(CompanyLogoFileNameProperty, FileNameEditor.GetFileNameEditor(CompanyLogoFileNameProperty.FriendlyName, false, (FolderTypeAPF)data.CompanyLogoFileNameType, data.CompanyLogoFileName));
			// The three lists are parsed from comma-separated text, with a null column read as an
			// empty list.
			LoadProperty(PreviewHandlerAssociationsTextProperty, FileExtensions.GetFileExtensions(data.PreviewHandlerAssociationsText ?? string.Empty));
			LoadProperty(ImportDocumentIncludeFileTypesProperty, FileExtensions.GetFileExtensions(data.ImportDocumentIncludeFileTypes ?? string.Empty));
			LoadProperty(ImportDocumentExcludeFoldersProperty, FolderNames.GetFolderNames(data.ImportDocumentExcludeFolders ?? string.Empty));
		}

		/// <summary>
		/// The transaction scope covers both the row insert and the child updates, so an exception
		/// from either rolls back both.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new ef.Configuration();
				// SetData fills a fresh entity from the fields, including the lazily created
				// editors, before the entity is added.
				SetData(data);
				ctx.DbContext.Configurations.Add(data);
				ctx.DbContext.SaveChanges();
				// The LastChanged on the entity after SaveChanges is kept for the next update.
				m_lastChanged = data.LastChanged;
				// Children are updated after the row is saved, inside the same context and
				// transaction.
				UpdateChildren();
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// A fresh entity is built from the fields instead of being loaded, so every column
				// is written, not just the edited ones.
				var data = new ef.Configuration();
				SetData(data);
				// The LastChanged from the fetch, or from ReloadLastChangedIfNotNew, is sent with
				// the update; the value after the save then replaces it.
				data.LastChanged = m_lastChanged;
				ctx.DbContext.AttachAsModified(data);
				ctx.DbContext.SaveChanges();
				m_lastChanged = data.LastChanged;
				UpdateChildren();
			}
		}

		/// <summary>
		/// The name formats are saved with the row; their own update only clears their dirty state.
		/// </summary>
		private void UpdateChildren()
		{
			DataPortal.UpdateChild(ReadProperty(DrawingNameFormatProperty));
			DataPortal.UpdateChild(ReadProperty(DrawingPlotNameFormatProperty));
		}

		private void SetData(ef.Configuration data)
		{
			// Mirrors Fetch column for column. A setting added to one must also be added to the
			// other, or it will not be saved and read back.
			data.Id = m_id;
			// Reading through the getters creates any editor or format that has not been loaded
			// yet, so a configuration that was never fetched saves empty ones.
			data.DrawingNameFormat = DrawingNameFormat.Value;
			data.DrawingPlotNameFormat = DrawingPlotNameFormat.Value;
			data.RevisionCodePrefix = m_revisionCodePrefix;
			data.RevisionCodeSuffix = m_revisionCodeSuffix;
			data.WorkInProgressChar = m_workInProgressChar;
			data.CheckPrintChar = m_checkPrintChar;
			data.CheckApprovedChar = m_checkApprovedChar;
			data.ApprovalRevPrefix = m_approvalRevPrefix;
			data.ConstructionRevPrefix = m_constructionRevPrefix;
			data.RevisionLettersToOmit = m_revisionLettersToOmit;
			data.SingleLetterRevisionCodePrefix = m_singleLetterRevisionCodePrefix;
			data.StaticAsBuiltRevisionCode = m_staticAsBuiltRevisionCode;
			data.StaticRedundantRevisionCode = m_staticRedundantRevisionCode;
			data.AlternativeRevisionCodeSeed = m_alternativeRevisionCodeSeed;
			data.ProjectDriveLetter = m_projectDriveLetter;
			data.ProjectIssueFolder = m_projectIssueFolder;
			data.ProjectReportFolder = m_projectReportFolder;
			data.ServerDriveLetter = m_serverDriveLetter;
			data.StandardsDriveLetter = m_standardsDriveLetter;
			data.JobDriveLetter = m_jobDriveLetter;
			data.JobsFolder = m_jobsFolder;
			data.JobDrawingsFolder = m_jobDrawingsFolder;
			data.JobReportFolder = m_jobReportFolder;
			data.SupersededFolder = m_supersededFolder;
			data.DrawnByAlias = m_drawnByAlias;
			data.CheckedByAlias = m_checkedByAlias;
			data.ApprovedByAlias = m_approvedByAlias;
			data.DesignedByAlias = m_designedByAlias;
			data.VerifiedByAlias = m_verifiedByAlias;
			data.DirectedByAlias = m_directedByAlias;
			data.AuthorisedByAlias = m_authorisedByAlias;
			data.WorkInProgressStatus = m_workInProgressStatus;
			data.PreliminaryStatus = m_preliminaryStatus;
			data.ForApprovalStatus = m_forApprovalStatus;
			data.ForTenderStatus = m_forTenderStatus;
			data.ForConstructionStatus = m_forConstructionStatus;
			data.NotForConstructionStatus = m_notForConstructionStatus;
			data.AsBuiltStatus = m_asBuiltStatus;
			data.RedundantStatus = m_redundantStatus;
			data.CheckPrintSuffixStatus = m_checkPrintSuffixStatus;
			data.CheckApprovedSuffixStatus = m_checkApprovedSuffixStatus;
			data.DocumentRevisionAlternativeCodeDisplayName = m_documentRevisionAlternativeCodeDisplayName;
			data.DocumentRevisionTransmittalNumberDisplayName = m_documentRevisionTransmittalNumberDisplayName;
			data.DocumentRevisionCommentDisplayName = m_documentRevisionCommentDisplayName;
			data.DrawingClassificationDisplayName = m_drawingClassificationDisplayName;
			data.DrawingClientDisplayName = m_drawingClientDisplayName;
			data.DrawingCommentDisplayName = m_drawingCommentDisplayName;
			data.DrawingDescriptionDisplayName = m_drawingDescriptionDisplayName;
			data.DrawingIdentifierDisplayName = m_drawingIdentifierDisplayName;
			data.DrawingLabelDisplayName = m_drawingLabelDisplayName;
			data.DrawingMultilineTextDisplayName = m_drawingMultilineTextDisplayName;
			data.DrawingRemarkDisplayName = m_drawingRemarkDisplayName;
			data.DrawingSubjectDisplayName = m_drawingSubjectDisplayName;
			data.DrawingWorkflowStatusDisplayName = m_drawingWorkflowStatusDisplayName;
			data.EmailAddress = m_emailAddress;
			data.EmailDisplayName = m_emailDisplayName;
			data.EmailUserName = m_emailUserName;
			data.EmailPassword = m_emailPassword;
			data.SmtpServer = m_smtpServer;
			data.WebPortalUrl = m_webPortalUrl;
			data.WebServiceUrl = m_webServiceUrl;
			data.WebServiceUserName = m_webServiceUserName;
			data.WebServicePassword = m_webServicePassword;
			data.BorderLayerName = m_borderLayerName;
			data.EmailBoxFolderName = m_emailBoxFolderName;
			data.ApprovalRevStartAtOne = m_approvalRevStartAtOne;
			data.ConstructionRevStartAtOne = m_constructionRevStartAtOne;
			data.IsStaticAsBuiltRevisionCode = m_isStaticAsBuiltRevisionCode;
			data.IsStaticRedundantRevisionCode = m_isStaticRedundantRevisionCode;
			data.NewRevsDefaultToCurrentType = m_newRevsDefaultToCurrentType;
			data.ConstructionRevsDisplayPreliminary = m_constructionRevsDisplayPreliminary;
			data.ConstructionRevsDisplayForApproval = m_constructionRevsDisplayForApproval;
			data.ConstructionRevsDisplayForTender = m_constructionRevsDisplayForTender;
			data.AsBuiltRevsDisplayAsBuiltOnly = m_asBuiltRevsDisplayAsBuiltOnly;
			data.MapProjectDrive = m_mapProjectDrive;
			data.MapServerDrive = m_mapServerDrive;
			data.MapStandardsDrive = m_mapStandardsDrive;
			data.MapJobDrive = m_mapJobDrive;
			data.EnableDwfOptions = m_enableDwfOptions;
			data.EnableSteelDetailerOptions = m_enableSteelDetailerOptions;
			// Enums and digit counts are narrowed to bytes; the min-digit range of one to four
			// fits in a byte.
			data.PreliminaryRevisionCodeType = (byte)m_preliminaryRevisionCodeType;
			data.ForTenderRevisionCodeType = (byte)m_forTenderRevisionCodeType;
			data.ApprovalRevisionCodeType = (byte)m_approvalRevisionCodeType;
			data.ConstructionRevisionCodeType = (byte)m_constructionRevisionCodeType;
			data.ProjectReportFolderType = (byte)m_projectReportFolderType;
			data.JobReportFolderType = (byte)m_jobReportFolderType;
			data.SupersededFolderType = (byte)m_supersededFolderType;
			data.OutIssueEmailType = (byte)m_outIssueEmailType;
			data.ApprovalRevMinDigits = (byte)m_approvalRevMinDigits;
			data.ConstructionRevMinDigits = (byte)m_constructionRevMinDigits;
			// Guid.Empty is written as null, so an unset contact leaves the column empty.
			data.DefaultIssueDrawnByContactId = m_issueDrawnByContactId == Guid.Empty ? (Guid?)null : m_issueDrawnByContactId;
			data.DefaultIssueCheckedByContactId = m_issueCheckedByContactId == Guid.Empty ? (Guid?)null : m_issueCheckedByContactId;
			data.DefaultIssueApprovedByContactId = m_issueApprovedByContactId == Guid.Empty ? (Guid?)null : m_issueApprovedByContactId;
			data.DefaultIssueVerifiedByContactId = m_issueVerifiedByContactId == Guid.Empty ? (Guid?)null : m_issueVerifiedByContactId;
			// Each folder editor is saved as its folder type byte and the text it holds, the same
			// pair that Fetch passes back to GetFolderEditor.
			data.ProjectTemplateFolderType = ProjectTemplateFolder.FolderTypeByte;
			data.ProjectTemplateFolder = ProjectTemplateFolder.SiteFolderNameSLASHFolder;
			data.ServerFolderType = ServerFolder.FolderTypeByte;
			data.ServerFolder = ServerFolder.SiteFolderNameSLASHFolder;
			data.StandardsFolderType = StandardsFolder.FolderTypeByte;
			data.StandardsFolder = StandardsFolder.SiteFolderNameSLASHFolder;
			data.StandardsTemplateFolderType = StandardsTemplateFolder.FolderTypeByte;
			data.StandardsTemplateFolder = StandardsTemplateFolder.SiteFolderNameSLASHFolder;
			data.JobTemplateFolderType = JobTemplateFolder.FolderTypeByte;
			data.JobTemplateFolder = JobTemplateFolder.SiteFolderNameSLASHFolder;
			data.OutIssueAdviceOutlookTemplateType = OutIssueAdviceOutlookTemplate.FolderTypeByte;
			// File name editors store their text through SiteFolderNameSLASHFileName instead of
			// the folder form.
			data.OutIssueAdviceOutlookTemplate = OutIssueAdviceOutlookTemplate.SiteFolderNameSLASHFileName;
			data.CompanyLogoFileNameType = CompanyLogoFileName.FolderTypeByte;
			data.CompanyLogoFileName = CompanyLogoFileName.SiteFolderNameSLASHFileName;
			// The lists are written as comma-separated text, the form that Fetch and
			// GetPreviewHandlerAssociationsTextAsync parse.
			data.PreviewHandlerAssociationsText = PreviewHandlerAssociationsText.ToCommaSeparatedValues();
			data.ImportDocumentIncludeFileTypes = ImportDocumentIncludeFileTypes.ToCommaSeparatedValues();
			data.ImportDocumentExcludeFolders = ImportDocumentExcludeFolders.ToCommaSeparatedValues();
		}

		/// <summary>
		/// Opens its own EfDbContext instead of going through the shared manager, as the other two
		/// commands do.
		/// </summary>
		[Serializable]
		private class CommandExists : CslaCommandBase<CommandExists>
		{
			/// <summary>
			/// Set by DataPortal_Execute and read by ExecuteAsync from the command object the data
			/// portal returns.
			/// </summary>
			public bool Result { get; private set; }

			public static async Task<bool> ExecuteAsync()
			{
				var cmd = await DataPortal.ExecuteAsync(new CommandExists());
				return cmd.Result;
			}

			public CommandExists()
			{
			}

			protected override void DataPortal_Execute()
			{
				using (var ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// True when the table has at least one row, whatever that row contains.
					Result = ctx.Configurations.Any();
				}
			}
		}

		[Serializable]
		private class CommandGetLastChanged : CslaCommandBase<CommandGetLastChanged>
		{
			public Guid Id { get; private set; }
			public DateTime Result { get; private set; }

			public static DateTime Execute(Guid id)
			{
				var cmd = DataPortal.Execute(new CommandGetLastChanged(id));
				return cmd.Result;
			}

			/// <summary>
			/// The only place Id is set; the public parameterless constructor below leaves it
			/// empty.
			/// </summary>
			private CommandGetLastChanged(Guid id)
			{
				Id = id;
			}

			public CommandGetLastChanged()
			{
			}

			protected override void DataPortal_Execute()
			{
				using (var ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Single throws when no row, or more than one row, has the id, so a deleted
					// row surfaces as an exception in ReloadLastChangedIfNotNew.
					Result = ctx.Configurations.Where(c => c.Id == Id).Select(c => c.LastChanged).Single();
				}
			}
		}

		[Serializable]
		private class CommandGetPreviewHandlerAssociationsText : CslaCommandBase<CommandGetPreviewHandlerAssociationsText>
		{
			public string Result { get; private set; }

			public static async Task<string> ExecuteAsync()
			{
				var cmd = await DataPortal.ExecuteAsync(new CommandGetPreviewHandlerAssociationsText());
				return cmd.Result;
			}

			public CommandGetPreviewHandlerAssociationsText()
			{
			}

			protected override void DataPortal_Execute()
			{
				using (var ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Takes the column of whichever row the query returns first. With an empty
					// table the result is null, which the caller turns into an empty list.
					Result = ctx.Configurations.Select(c => c.PreviewHandlerAssociationsText).FirstOrDefault();
				}
			}
		}

		#endregion
	}
}
