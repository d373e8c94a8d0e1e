/*
 * A read-only snapshot of one drawing for reports: its ids, number, alternative number, two title
 * lines and the current revision code as text. It can be built either from separate column values,
 * where the revision code is formatted here, or from a loaded Drawing object.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    internal class DrawingData
    {
        #region Constructors

        public DrawingData(Guid id, Guid jobId, String number, String alternativeNumber, String title1, String title2,
            Int16 construction, Int16 tender, Int16 approval, Int16 preliminary, Int16 workInProgress, CheckPrint checkPrint, Boolean asBuilt, Boolean isRedundant, IProjectConfig project)
        {
            this.Id = id;
            this.JobId = jobId;
            this.Number = number;
            this.AlternativeNumber = alternativeNumber;
            this.Title1 = title1;
            this.Title2 = title2;
            // The revision code string is built by DrawingRevision.FormatCode from the project
            // settings and the revision counters and flags, so callers never pass a ready-made
            // code.
            this.CurrentRevisionCode = DrawingRevision.FormatCode(project, construction, tender, approval, preliminary, workInProgress,
                checkPrint, asBuilt, isRedundant);
        }

        public DrawingData(Drawing drawing)
        {
            this.Id = drawing.Id;
            this.JobId = drawing.JobId;
            this.Number = drawing.Number;
            this.AlternativeNumber = drawing.AlternativeNumber;
            // From a Drawing, Title1 comes from Title3 with the AutoCAD new lines replaced, and
            // Title2 comes from Title4 unchanged.
            this.Title1 = CtUtility.ReplaceAutoCADNewLinesWithSpaceBarSpace(drawing.Title3);
            this.Title2 = drawing.Title4;
            this.CurrentRevisionCode = drawing.CurrentRevision.Code;
        }

        #endregion Constructors

        #region Properties

        public Guid Id { get; private set; }

        public Guid JobId { get; private set; }

        public String Number { get; private set; }

        public String AlternativeNumber { get; private set; }

        public String CurrentRevisionCode { get; private set; }

        public String Title1 { get; private set; }

        public String Title2 { get; private set; }

        /// <summary>
        /// With an empty Title2 this still ends in ", ". A null title adds nothing, because C#
        /// concatenation treats null as an empty string.
        /// </summary>
        public String Title1Comma2
        {
            get { return Title1 + ", " + Title2; }
        }

        public String Title1NewLine2
        {
            get { return Title1 + Environment.NewLine + Title2; }
        }

        #endregion Properties
    }
}
