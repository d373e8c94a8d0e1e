/*
 * Describes three spreadsheet report templates to the shared report template framework: drawing
 * register, document register and issue register by recipient. Each template is built the same
 * way. Its field enum is walked to build field types with a friendly name, visibility and header.
 * Its option enum is walked to build option types with choices and a default. Both are then
 * wrapped in a template type keyed by a ReportTemplateTypeKey value, which also gives the name,
 * extension and file filter. The static builders use no instance state, so they can be called
 * directly as well as through the exported provider.
 */
using Csla;
using System;
using System.ComponentModel.Composition;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// This class is exported so that MEF can find it.
	/// </summary>
	[Export(typeof(Dravidor.Cooperative.Business.IReportTemplateTypeProvider))]
	public class ReportTemplateTypeProvider : Dravidor.Cooperative.Business.IReportTemplateTypeProvider
	{
		/// <summary>
		/// Returns the templates in a fixed order: drawing register first, then document register,
		/// then issue register by recipient.
		/// </summary>
		public Dravidor.Cooperative.Business.ReportTemplateTypes GetReportTemplateTypes()
		{
			Dravidor.Cooperative.Business.ReportTemplateTypes reportTemplateTypes = new Dravidor.Cooperative.Business.ReportTemplateTypes();
			reportTemplateTypes.Add(GetReportTemplateTypeDrawingRegisterXlsx());
			reportTemplateTypes.Add(GetReportTemplateTypeDocumentRegisterXlsx());
			reportTemplateTypes.Add(GetReportTemplateTypeIssueOutRegisterByRecipientXlsx());
			return reportTemplateTypes;
		}

		public static Dravidor.Cooperative.Business.ReportTemplateType GetReportTemplateTypeDrawingRegisterXlsx()
		{
			//
			// Report Template Fields
			//
			Dravidor.Cooperative.Business.ReportTemplateFieldTypes reportTemplateFieldTypes = new Dravidor.Cooperative.Business.ReportTemplateFieldTypes();
			// The helper yields the field values as integers; each is cast back to the field enum
			// so that the enum's own extensions supply its details.
			foreach (int i in ReportTemplateDrawingRegisterXlsxFieldExtensions.GetValues(ReportTemplateDrawingRegisterXlsxField.JobNumber))
			{
				var reportField = (ReportTemplateDrawingRegisterXlsxField)i;
				// The stored field id is the enum's integer value, so it stays tied to that enum
				// member.
				reportTemplateFieldTypes.Add((int)reportField, reportField.GetFriendlyName(), reportField.IsVisible(), reportField.GetHeader());
			}

			//
			// Report Template Options
			//
			Dravidor.Cooperative.Business.ReportTemplateOptionTypes reportTemplateOptionTypes = new Dravidor.Cooperative.Business.ReportTemplateOptionTypes();
			// Every declared option becomes an option type, in the order Enum.GetValues sorts
			// them, which is by underlying value.
			Array values = Enum.GetValues(typeof(ReportTemplateDrawingRegisterXlsxOption));
			foreach (ReportTemplateDrawingRegisterXlsxOption option in values)
				reportTemplateOptionTypes.Add((int)option, option.GetFriendlyName(), option.GetDisplayValueItems(), option.GetDefaultValue());

			//
			// Report Template Type
			//
			ReportTemplateTypeKey reportTemplateTypeKey = ReportTemplateTypeKey.DrawingRegisterXlsx;
			// The key's integer value becomes the template id, and the key also supplies the name,
			// file extension and file filter.
			Dravidor.Cooperative.Business.ReportTemplateType reportTemplateType =
				new Dravidor.Cooperative.Business.ReportTemplateType((int)reportTemplateTypeKey, reportTemplateTypeKey.GetFriendlyName(), reportTemplateTypeKey.GetExtension(),
				reportTemplateTypeKey.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
			return reportTemplateType;
		}

		public static Dravidor.Cooperative.Business.ReportTemplateType GetReportTemplateTypeDocumentRegisterXlsx()
		{
			//
			// Report Template Fields
			//
			Dravidor.Cooperative.Business.ReportTemplateFieldTypes reportTemplateFieldTypes = new Dravidor.Cooperative.Business.ReportTemplateFieldTypes();
			// Same field walk as the drawing register, here over the document register fields.
			foreach (int i in ReportTemplateDocumentRegisterXlsxFieldExtensions.GetValues(ReportTemplateDocumentRegisterXlsxField.Category))
			{
				var reportField = (ReportTemplateDocumentRegisterXlsxField)i;
				reportTemplateFieldTypes.Add((int)reportField, reportField.GetFriendlyName(), reportField.IsVisible(), reportField.GetHeader());
			}

			//
			// Report Template Options
			//
			Dravidor.Cooperative.Business.ReportTemplateOptionTypes reportTemplateOptionTypes = new Dravidor.Cooperative.Business.ReportTemplateOptionTypes();
			Array values = Enum.GetValues(typeof(ReportTemplateDocumentRegisterXlsxOption));
			foreach (ReportTemplateDocumentRegisterXlsxOption option in values)
				reportTemplateOptionTypes.Add((int)option, option.GetFriendlyName(), option.GetDisplayValueItems(), option.GetDefaultValue());

			//
			// Report Template Type
			//
			ReportTemplateTypeKey reportTemplateTypeKey = ReportTemplateTypeKey.DocumentRegisterXlsx;
			Dravidor.Cooperative.Business.ReportTemplateType reportTemplateType =
				new Dravidor.Cooperative.Business.ReportTemplateType((int)reportTemplateTypeKey, reportTemplateTypeKey.GetFriendlyName(),
				reportTemplateTypeKey.GetExtension(), reportTemplateTypeKey.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
			return reportTemplateType;
		}

		/// <summary>
		/// Unlike the two register templates, this one defines no options and passes an empty
		/// option collection rather than null.
		/// </summary>
		public static Dravidor.Cooperative.Business.ReportTemplateType GetReportTemplateTypeIssueOutRegisterByRecipientXlsx()
		{
			//
			// Report Template Fields
			//
			Dravidor.Cooperative.Business.ReportTemplateFieldTypes reportTemplateFieldTypes = new Dravidor.Cooperative.Business.ReportTemplateFieldTypes();
			// Here the helper is given the enum's default value instead of a named member; the
			// integers it yields are converted as in the other builders.
			foreach (int i in ReportTemplateIssueRegisterByRecipientXlsxFieldExtensions.GetValues(default(ReportTemplateIssueRegisterByRecipientXlsxField)))
			{
				var reportField = (ReportTemplateIssueRegisterByRecipientXlsxField)i;
				reportTemplateFieldTypes.Add((int)reportField, reportField.GetFriendlyName(), reportField.IsVisible(), reportField.GetHeader());
			}

			//
			// Report Template Options
			//
			Dravidor.Cooperative.Business.ReportTemplateOptionTypes reportTemplateOptionTypes = new Dravidor.Cooperative.Business.ReportTemplateOptionTypes();

			//
			// Report Template Type
			//
			ReportTemplateTypeKey reportTemplateTypeKey = ReportTemplateTypeKey.IssueRegisterByRecipientXlsx;
			Dravidor.Cooperative.Business.ReportTemplateType reportTemplateType =
				new Dravidor.Cooperative.Business.ReportTemplateType((int)reportTemplateTypeKey, reportTemplateTypeKey.GetFriendlyName(), reportTemplateTypeKey.GetExtension(),
				reportTemplateTypeKey.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
			return reportTemplateType;
		}
	}
}
