/*
 * Prepares a rev-up of one drawing. The factory builds a Criteria from the drawing, taking the
 * project from it. DataPortal_Create copies the drawing's sign-off fields, loads plot settings
 * from the drawing type and picks a default revision type from the current revision.
 * NewRevisionCode and IsRevisedIssue both work from GetRevisionValues, so the code shown and the
 * revised-issue test always come from the same counters. Each change of revision type also
 * recomputes AlternativeCode from the drawing.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Business.Properties;
using Dravidor.Business;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RevUpManagerSingle : RevUpManagerBase<RevUpManagerSingle>
    {
        public override DisplayValueItems RevUpTypeList
        {
            get
            {
                // The drawing's own CanRevUp flags go into the positions GetList expects for those
                // types; the literal true values are passed whatever the drawing's state.
                return RevUpTypeExtensions.GetList(
                NewRevisionType, false,
                m_drawing.CanRevUpCheckPrint,
                m_drawing.CanRevUpCheckApproved,
                m_drawing.CanRevUpPreliminary,
                true,
                m_drawing.CanRevUpForTender,
                true,
                true,
                true);
            }
        }

        protected override void OnNewRevisionTypeChanged()
        {
            base.OnNewRevisionTypeChanged();
            // This runs after every change of type and overwrites any AlternativeCode entered
            // before.
            AlternativeCode = m_drawing.GetNextPublicIssueAlternativeCode(NewRevisionType);
        }

        #region Current and New Revision Codes

        public string CurrentRevisionCode
        {
            get { return m_drawing.CurrentRevisionCode; }
        }

        /// <summary>
        /// Worked out again on every read from the current revision and the chosen type; nothing on
        /// the drawing changes.
        /// </summary>
        public string NewRevisionCode
        {
            get
            {
                short construction;
                short tender;
                short approval;
                short preliminary;
                short workInProgress;
                CheckPrint checkPrint;
                bool asBuilt;
                bool isRedundant;

                GetRevisionValues(out construction, out tender, out approval, out preliminary, out workInProgress, out checkPrint, out asBuilt, out isRedundant);

                return DrawingRevision.FormatCode(Project, construction, tender, approval, preliminary, workInProgress, checkPrint, asBuilt, isRedundant);
            }
        }

        public static readonly Csla.PropertyInfo<string> AlternativeCodeProperty = RP<string>(p => p.AlternativeCode, StringsCtb.AlternativeRevisionCode);
        private string m_alternativeCode = string.Empty;
        public string AlternativeCode
        {
            get { return GetProperty(AlternativeCodeProperty, m_alternativeCode); }
            set { SetProperty(AlternativeCodeProperty, ref m_alternativeCode, value); }
        }

        /// <summary>
        /// Starts from the counters of the drawing's current revision and adjusts them for
        /// NewRevisionType. -1 is the value a counter gets when it is cleared, and the Redundant
        /// case and the default-type choice both test for it.
        /// </summary>
        private void GetRevisionValues(out short construction, out short tender, out short approval, out short preliminary, out short workInProgress,
                                        out CheckPrint checkPrint, out bool asBuilt, out bool isRedundant)
        {
            DrawingRevision rev = m_drawing.CurrentRevision;
            construction = rev.Construction;
            tender = rev.Tender;
            approval = rev.Approval;
            preliminary = rev.Preliminary;
            workInProgress = rev.WorkInProgress;
            checkPrint = CheckPrint.None;
            asBuilt = NewRevisionType == RevUpType.AsBuilt;
            isRedundant = NewRevisionType == RevUpType.Redundant;

            switch (NewRevisionType)
            {
                // Check-print steps leave all counters as they are and set only the check-print
                // state.
                case RevUpType.CheckPrint:
                    checkPrint = CheckPrint.Request;
                    break;
                case RevUpType.CheckApproved:
                    checkPrint = CheckPrint.Approved;
                    break;
                case RevUpType.ForConstruction:
                // AsBuilt shares the construction increment and is told apart only by the asBuilt
                // flag; e.g. construction 1 becomes 2, and all other counters become -1.
                case RevUpType.AsBuilt:
                    construction++;
                    workInProgress = -1;
                    preliminary = -1;
                    approval = -1;
                    tender = -1;
                    break;
                case RevUpType.ForTender:
                    // The tender and approval values come from the maxima over all of the
                    // drawing's revisions, not from the current one; e.g. max tender 2 gives
                    // tender 3.
                    approval = m_drawing.Revisions.GetMaxApproval();
                    tender = (short)(m_drawing.Revisions.GetMaxTender() + 1);
                    workInProgress = -1;
                    preliminary = -1;
                    // A project whose tender codes follow approval also moves approval one past
                    // its maximum.
                    if (Project.ForTenderRevisionCodeType == ForTenderRevisionCodeType.ForApproval) approval++;
                    break;
                case RevUpType.ForApproval:
                    approval = (short)(m_drawing.Revisions.GetMaxApproval() + 1);
                    workInProgress = -1;
                    preliminary = -1;
                    tender = -1;
                    break;
                case RevUpType.Preliminary:
                    // Preliminary counts on from the current value, so -1 becomes 0 and 2 becomes
                    // 3, while approval takes the maximum over all revisions.
                    preliminary++;
                    approval = m_drawing.Revisions.GetMaxApproval();
                    workInProgress = -1;
                    tender = -1;
                    if (Project.PreliminaryRevisionCodeType == PreliminaryRevisionCodeType.ForApproval) approval++;
                    break;
                case RevUpType.Redundant:
                    // When the current revision has an approval counter, or has no construction
                    // counter, approval moves one past its maximum. Otherwise construction goes up
                    // by one and approval is cleared; e.g. approval -1 and construction 2 give
                    // construction 3.
                    bool canRevUpApproval = approval != -1;
                    bool canRevUpConstruction = construction != -1;

                    if (canRevUpApproval || !canRevUpConstruction)
                        approval = (short)(m_drawing.Revisions.GetMaxApproval() + 1);
                    else
                    {
                        construction++;
                        approval = -1;
                    }

                    workInProgress = -1;
                    preliminary = -1;
                    tender = -1;
                    break;
                // Work in progress and any other type only add one to workInProgress, e.g. -1
                // becomes 0, and keep the other counters.
                default:
                    workInProgress++;
                    break;
            }
        }

        protected override bool IsRevisedIssue
        {
            get
            {
                short construction;
                short tender;
                short approval;
                short preliminary;
                short workInProgress;
                CheckPrint checkPrint;
                bool asBuilt;
                bool isRedundant;

                GetRevisionValues(out construction, out tender, out approval, out preliminary, out workInProgress, out checkPrint, out asBuilt, out isRedundant);

                // Worked examples: approval 1 gives true; approval 0 with construction -1 gives
                // false; approval 0 with construction 0 gives true.
                return (approval > 0 || construction > 0) || (approval >= 0 && construction >= 0);
            }
        }
        #endregion

        /// <summary>
        /// Mirrors the multiple-drawing version for one drawing, keyed by NumberSort; null means
        /// there is no warning.
        /// </summary>
        public override RevUpTypeWarnings GetWarnings()
        {
            string warning = null;

            switch (NewRevisionType)
            {
                case RevUpType.ForConstruction:
                    warning = m_drawing.RevUpForConstructionWarning;
                    break;
                case RevUpType.AsBuilt:
                    warning = m_drawing.RevUpAsBuiltWarning;
                    break;
            }

            if (string.IsNullOrEmpty(warning)) return null;

            RevUpTypeWarnings warnings = new RevUpTypeWarnings();
            warnings.Add(m_drawing.NumberSort, warning);

            return warnings;
        }

        #region Drawing

        [NotUndoable]
        private Drawing m_drawing = null;
        public Drawing Drawing
        {
            get { return m_drawing; }
        }

        #endregion

        #region Plot Settings

        [NotUndoable]
        private PlotSetting m_defaultPlotSetting = null;
        /// <summary>
        /// Null when the drawing has no drawing type, because DataPortal_Create loads it only from
        /// the type.
        /// </summary>
        public override PlotSetting DefaultPlotSetting
        {
            get { return m_defaultPlotSetting; }
        }
        public override bool PlotDefault
        {
            get { return base.PlotDefault; }
            // Values are dropped unless a default plot setting exists, so the flag cannot change
            // with nothing to plot.
            set { if (HasDefaultPlotSetting) base.PlotDefault = value; }
        }

        [NotUndoable]
        private PlotSetting m_pdfPlotSetting = null;
        public override PlotSetting PdfPlotSetting
        {
            get { return m_pdfPlotSetting; }
        }
        public override bool PlotPdf
        {
            get { return base.PlotPdf; }
            // Guarded in the same way by the PDF plot setting.
            set { if (HasPdfPlotSetting) base.PlotPdf = value; }
        }

        [NotUndoable]
        private PlotSetting m_dwfPlotSetting = null;
        public override PlotSetting DwfPlotSetting
        {
            get { return m_dwfPlotSetting; }
        }
        public override bool PlotDwf
        {
            get { return base.PlotDwf; }
            // Guarded in the same way by the DWF plot setting.
            set { if (HasDwfPlotSetting) base.PlotDwf = value; }
        }

        #endregion

        #region Factory Methods

        public static RevUpManagerSingle NewRevUpManager(Drawing drawing)
        {
            Criteria criteria = new Criteria(drawing);
            return DataPortal.Create<RevUpManagerSingle>(criteria);
        }


        /// <summary>
        /// The sign-off fields are copied so the rev-up opens with the drawing's current checked,
        /// approved, designed, verified and directed details.
        /// </summary>
        private void DataPortal_Create(Criteria criteria)
        {
            base.DataPortal_Create(criteria.Project);

            m_drawing = criteria.Drawing;

            CheckedBy = m_drawing.CheckedBy;
            HasCheckedDate = m_drawing.HasCheckedDate;
            CheckedDate = m_drawing.CheckedDate;
            CheckedCertification = m_drawing.CheckedCertification;
            CheckedSignature = m_drawing.CheckedSignature;

            ApprovedBy = m_drawing.ApprovedBy;
            HasApprovedDate = m_drawing.HasApprovedDate;
            ApprovedDate = m_drawing.ApprovedDate;
            ApprovedCertification = m_drawing.ApprovedCertification;
            ApprovedSignature = m_drawing.ApprovedSignature;

            DesignedBy = m_drawing.DesignedBy;
            HasDesignedDate = m_drawing.HasDesignedDate;
            DesignedDate = m_drawing.DesignedDate;
            DesignedCertification = m_drawing.DesignedCertification;
            DesignedSignature = m_drawing.DesignedSignature;

            VerifiedBy = m_drawing.VerifiedBy;
            HasVerifiedDate = m_drawing.HasVerifiedDate;
            VerifiedDate = m_drawing.VerifiedDate;
            VerifiedCertification = m_drawing.VerifiedCertification;
            VerifiedSignature = m_drawing.VerifiedSignature;

            DirectedBy = m_drawing.DirectedBy;
            HasDirectedDate = m_drawing.HasDirectedDate;
            DirectedDate = m_drawing.DirectedDate;
            DirectedCertification = m_drawing.DirectedCertification;
            DirectedSignature = m_drawing.DirectedSignature;

            // The drawing type lookup runs inside a CSLA Entity Framework context manager opened
            // with the shared connection string. The three plot settings stay null when the
            // drawing has no drawing type id.
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                if (m_drawing.DrawingTypeId.IsNotEmpty())
                {
                    DrawingType dt = Project.DrawingTypes.GetDrawingType(m_drawing.DrawingTypeId);
                    m_defaultPlotSetting = dt.TryGetDefaultOrSitePlotSetting();
                    m_dwfPlotSetting = dt.DwfPlotSetting;
                    m_pdfPlotSetting = dt.PdfPlotSetting;
                }
            }

            // Set default revision type
            DrawingRevision draw = m_drawing.CurrentRevision;

            // An outstanding check-print request always makes CheckApproved the default and skips
            // the configuration rule below.
            if (draw.CheckPrintStatus == CheckPrint.Request)
            {
                NewRevisionType = RevUpType.CheckApproved;
                return;
            }

            // With this option, the first counter that is not -1, in the order work in progress,
            // preliminary, tender, approval and construction, picks the type. For example, work in
            // progress -1 with preliminary 2 gives Preliminary.
            if (Configuration.Instance.NewRevsDefaultToCurrentType)
            {
                if (draw.WorkInProgress != -1) NewRevisionType = RevUpType.WorkInProgress;
                else if (draw.Preliminary != -1) NewRevisionType = RevUpType.Preliminary;
                else if (draw.Tender != -1) NewRevisionType = RevUpType.ForTender;
                else if (draw.Approval != -1) NewRevisionType = RevUpType.ForApproval;
                else if (draw.Construction != -1) NewRevisionType = RevUpType.ForConstruction;
                else NewRevisionType = RevUpType.WorkInProgress;
            }
            else NewRevisionType = RevUpType.WorkInProgress;
        }

        #endregion

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Project Project { get; private set; }
            public Drawing Drawing { get; private set; }

            public Criteria(Drawing drawing)
            {
                // The project is taken from the drawing, so it is always the drawing's own
                // project.
                Project = drawing.Project;
                Drawing = drawing;
            }
        }
    }
}
