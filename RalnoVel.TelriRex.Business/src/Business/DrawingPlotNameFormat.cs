/*
 * Holds one editable plot-name format string as a CSLA child object, starting as "<DrawingName>".
 * ValidateValueRule, added in AddBusinessRules, strips nine known placeholders and rejects any
 * forbidden character left over. It also requires "<DrawingName>" exactly once. Instances come
 * from the internal factories through the child data portal. Fetching copies the string into the
 * field, and the insert and update handlers write nothing.
 */
using System;

using Csla;
using Csla.Core;
using Csla.Rules;

using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingPlotNameFormat : CtBusinessBase<DrawingPlotNameFormat>
	{
		#region Business Properties

		public readonly static PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsCtb.DrawingPlotNameFormat);
		[System.ComponentModel.DataAnnotations.Required()]
		[System.ComponentModel.DataAnnotations.StringLength(255)]
		public string Value
		{
			get { return GetProperty<string>(ValueProperty, m_value); }
			set { SetProperty<string>(ValueProperty, ref m_value, value); }
		}

		private string m_value = "<DrawingName>";

		#endregion Business Properties

		#region Business Validation Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			BusinessRules.AddRule(new ValidateValueRule {PrimaryProperty = ValueProperty});
		}

		private class ValidateValueRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				DrawingPlotNameFormat target = (DrawingPlotNameFormat)context.Target;
				string value = target.m_value;

				// An empty value is left to the Required attribute. Any other value has the
				// placeholders removed before the character check, since their angle brackets are
				// in the illegal set.
				if (value == string.Empty)
					return;

				// ReSharper disable StringLiteralTypo
				string stripped = value.Replace("<DrawingName>", string.Empty).Replace("<ModelName>", string.Empty).Replace("<ProjectAltNo>", string.Empty).Replace("<ProjectName>", string.Empty).Replace("<ProjectNo>", string.Empty).Replace("<Title1>", string.Empty).Replace("<Title2>", string.Empty).Replace("<Title3>", string.Empty).Replace("<Title4>", string.Empty);
				// ReSharper restore StringLiteralTypo
				if (stripped.IndexOfAny("\\/:;,*=?<>|\"`[]".ToCharArray()) >= 0)
				{
					// Spaced-out display list of the searched characters; it must match the set
					// passed to IndexOfAny above.
					context.AddErrorResultStringContainsInvalidChar(ValueProperty, "\\ / : ; , * = ? < > | \" ` [ ]");
				}
				else
				{
					// This is checked only when the characters pass. "<ProjectNo>_<DrawingName>"
					// contains the keyword once and is valid. "<ProjectName>" alone gives i = -1
					// and the required error. A second "<DrawingName>" after the first gives the
					// repeated error.
					const string keyword = "<DrawingName>";
					int i = value.IndexOf(keyword);
					if (i < 0)
					{
						context.AddErrorResultKeywordRequired(ValueProperty, StringsCtb.DrawingName);
						return;
					}
					if (value.Substring(i + keyword.Length).IndexOf(keyword) >= 0)
						context.AddErrorResultKeywordRepeated(ValueProperty, StringsCtb.DrawingName);
				}
			}
		}

		#endregion Business Validation Rules

		#region Factory Methods

		internal static DrawingPlotNameFormat NewDrawingPlotNameFormat()
		{
			return DataPortal.CreateChild<DrawingPlotNameFormat>();
		}

		internal static DrawingPlotNameFormat GetDrawingPlotNameFormat(string nameFormat)
		{
			return DataPortal.FetchChild<DrawingPlotNameFormat>(nameFormat);
		}

		#endregion Factory Methods

		#region Class Methods

		private void Child_Fetch(string nameFormat)
		{
			// Assigns the field directly rather than through SetProperty.
			m_value = nameFormat;
		}

		private void Child_Insert()
		{
		}

		private void Child_Update()
		{
		}

		#endregion Class Methods

		#region Internationalised Verbiage

		protected override string FriendlyNameSingular => StringsCtb.DrawingPlotNameFormat;
		protected override string FriendlyNamePlural => StringsCtb.DrawingPlotNameFormats;

		#endregion Internationalised Verbiage
	}
}
