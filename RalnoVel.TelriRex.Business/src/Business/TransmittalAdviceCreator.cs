/*
 * Builds the Word body of a transmittal advice. Create appends the title, project, recipients and
 * transmittal tables, then a receipt-confirmation paragraph. If a fax number id is configured,
 * that paragraph offers email or fax and is followed by a signature line; otherwise it offers
 * email only. It calls the base Create last.
 */
using RalnoVel.TelriRex.DalEf;
using DocumentFormat.OpenXml.Office2013.Word;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Cooperative.DalEf;
using System.IO;

using DocumentFormat.OpenXml;
using System;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Rules.CommonRules;
using Csla.Security;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.CslaExtensions;
using Dravidor.Geometry;
using Dravidor.Poco;

namespace RalnoVel.TelriRex.Business
{
    internal class TransmittalAdviceCreator : AdviceCreatorBase
    {
        public OutTransmittal Transmittal { get; private set; }

        /// <summary>
        /// The advice is saved under the transmittal's own .docx file name. Transmittal is set only
        /// after the base constructor has returned.
        /// </summary>
        public TransmittalAdviceCreator(OutIssue issue, OutTransmittal transmittal, OutIssueAdviceTemplate template)
            : base(issue, transmittal.AdviceFileNameDocx, template)
        {
            Transmittal = transmittal;
        }

        public override void Create()
        {
            Body.AppendTitle(Title);
            AddProjectTable();
            AddRecipientsTable();
            AddTransmittalTable(Transmittal);
            {
                var para = new Paragraph();
                Body.Append(para);
                // The paragraph is appended to the body before its text is added. The line break
                // and signature table are added only in the fax case.
                if (SiteConfiguration.Instance.FaxPhoneNumberId.IsNotEmpty())
                {
                    para.AddNewRunText(StringsCtb.TransmittalAdviceConfirmReceiptEmailOrFax);
                    Body.AppendLine();
                    AddSignedTable();
                }
                else para.AddNewRunText(StringsCtb.TransmittalAdviceConfirmReceiptEmail);
            }
            // Called only after all content above has been appended to the body.
            base.Create();
        }

        protected override string Title
        {
            get
            {
                // The advice label is upper-cased and joined to the transmittal number with one
                // space.
                return StringsCtb.TransmittalAdvice.ToUpper() + " " + Transmittal.Number;
            }
        }

        private void AddSignedTable()
        {
            Paragraph para = new Paragraph();
            var paragraphProperties1 = new ParagraphProperties();

            // Open XML tab positions are in twentieths of a point, so 4400 is 220 pt from the left
            // margin.
            var tabs1 = new Tabs(new TabStop() { Val = TabStopValues.Left, Position = 4400 });
            var paragraphMarkRunProperties2 = new ParagraphMarkRunProperties(new Underline() { Val = UnderlineValues.None });

            paragraphProperties1.Append(tabs1);
            paragraphProperties1.Append(paragraphMarkRunProperties2);
            para.Append(paragraphProperties1);

            para.Append(new Run(new Text(StringsBiz.Signed + " ") { Space = SpaceProcessingModeValues.Preserve }));
            var run6 = new Run();

            var runProperties6 = new RunProperties(new Underline() { Val = UnderlineValues.None });

            run6.Append(runProperties6);
            // This run holds only a tab, so "Signed" is followed by blank space up to the 4400 tab
            // stop.
            run6.Append(new TabChar());
            para.Append(run6);

            Body.Append(para);
        }
    }
}
