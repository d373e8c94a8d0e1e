/*
 * Settings for raising a drawing to a new revision. It holds a chosen RevUpType, a status and
 * issue description that can be custom or reset to defaults, operator names and notes, and plot
 * choices. The default, PDF and DWF plot kinds each have the same five members: the setting, a Has
 * flag, a name, a settable Plot flag and a Selected setting. Custom plot settings come as a list
 * with a read-only flag.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public interface IRevUpManager : IDrawingOperators
    {
        RevUpType NewRevisionType { get; set; }
        DisplayValueItems RevUpTypeList { get; }
        bool IsNewRevisionTypePublicIssue { get; }
        bool IsNewRevisionTypeNotNone { get; }
        void SaveOperatorCodes();

        string Status { get; set; }
        /// <summary>
        /// IsCustomStatus pairs with UseDefaultStatus, which is the way to go back from a typed
        /// status to the default.
        /// </summary>
        bool IsCustomStatus { get; }
        void UseDefaultStatus();
        void UseDefaultIssueDescription();

        string IssueDescription { get; set; }
        string IssueDrawnBy { get; set; }
        string IssueCheckedBy { get; set; }
        string IssueApprovedBy { get; set; }
        string IssueVerifiedBy { get; set; }
        string Notes { get; set; }
        Project Project { get; }
        OperatorList OperatorList { get; }

        PlotSetting DefaultPlotSetting { get; }
        bool HasDefaultPlotSetting { get; }
        string DefaultPlotSettingName { get; }
        bool PlotDefault { get; set; }
        PlotSetting SelectedDefaultPlotSetting { get; }

        PlotSetting PdfPlotSetting { get; }
        bool HasPdfPlotSetting { get; }
        string PdfPlotSettingName { get; }
        bool PlotPdf { get; set; }
        PlotSetting SelectedPdfPlotSetting { get; }

        PlotSetting DwfPlotSetting { get; }
        bool HasDwfPlotSetting { get; }
        string DwfPlotSettingName { get; }
        bool PlotDwf { get; set; }
        PlotSetting SelectedDwfPlotSetting { get; }

        PlotSettingList CustomPlotSettingList { get; }
        bool PlotCustom { get; }

        /// <summary>
        /// IsValid and GetWarnings report on the current choices together.
        /// </summary>
        bool IsValid { get; }
        RevUpTypeWarnings GetWarnings();
    }
}
