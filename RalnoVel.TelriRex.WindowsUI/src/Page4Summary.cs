/*
 * Shows the summary step of creating an outgoing issue: the recipients who will receive it, the
 * transmittals, and each transmittal's items, with counts of drawings, documents and other items.
 * BeforePageShown first processes the transmittal items and shows a failure message if that
 * throws. BindUI then fills the recipient grid and the counts from a clone of the issue, but binds
 * the transmittal grid to the live issue's transmittals. The items grid follows the current
 * transmittal through bindItems. Set quantity writes to the selected items, so changes reach the
 * issue itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class Page4Summary : PageBaseOutIssueCreate
	{
        public Page4Summary()
		{
            InitializeComponent();
            gridRecipients.AddBlankFillColumn();
            gridItems.AddBlankFillColumn();
            Prompt = StringsCtw.Summary;
		}

        public override string HelpKeyword
        {
            get { return "create-issue-summary"; }
        }

        public override bool BeforePageShown()
        {
            try
            {
                OutIssue.ProcessTransmittalItems();
            }
            catch (Exception ex)
            {
                UIHelper.ShowProcessFailedMessage(StringsCtb.Issue.ToLower(), ex);
                return false;
            }
            return true;
        }

        public override void OnShown()
        {
            base.OnShown();
            gridRecipients.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
            gridItems.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
        }

        public override void BindUI()
        {
            OutIssue issue = OutIssue.Clone();
            List<IRecipient> recipients = new List<IRecipient>();
            foreach (RecipientEmail recipient in issue.RecipientsEmail)
            {
                // Email recipients are kept only when a delivery method is set; company-address
                // recipients only when Selected.
                if (recipient.DeliveryMethod != string.Empty)
                    recipients.Add(recipient);
            }
            foreach (RecipientCompanyAddress recipient in issue.RecipientsCompanyAddress)
            {
                if (recipient.Selected)
                    recipients.Add(recipient);
            }

            int numberDrawings = 0;
            int numberDocuments = 0;
            int numberOthers = 0;

            foreach (OutTransmittal transmittal in issue.Transmittals)
            {
                foreach (OutTransmittalItem item in transmittal.Items)
                {
                    // Anything that is neither a drawing nor a document counts as other. For
                    // example, item types Drawing, Drawing, Document and one of another type give
                    // counts 2, 1 and 1.
                    if (item.Type == StringsScb.Drawing)
                        numberDrawings++;
                    else if (item.Type == StringsBiz.Document)
                        numberDocuments++;
                    else
                        numberOthers++;
                }
            }
            this.lblDrawingsCount.Text = numberDrawings.ToString();
            this.lblDocumentsCount.Text = numberDocuments.ToString();
            this.lblOtherItemsCount.Text = numberOthers.ToString();

            bindRecipient.DataSource = recipients;
            // Mono's BindingSource dropped the items' DataMember when the designer chained it to the
            // transmittals source, whose items had no Items yet, and then listed the transmittals:
            // it is set again once they have; the items wait (BeginInit) while the transmittals are
            // bound, as Mono reads their Current while the new list's position is still -1.
            ((System.ComponentModel.ISupportInitialize)bindItems).BeginInit();
            // The live transmittals are bound, not the clone's, so quantities set in the grid
            // change the issue.
            bindTransmittals.DataSource = OutIssue.Transmittals;
            bindItems.DataMember = "Items";
            ((System.ComponentModel.ISupportInitialize)bindItems).EndInit();
        }

        public override void UnbindUI()
        {
            bindRecipient.Unbind(false);
            // Items are unbound before transmittals because bindItems draws its list from the
            // transmittals' current row.
            bindItems.Unbind(true);
            bindTransmittals.Unbind(true);
        }

        public override bool IsCommitPage
        {
            get { return true; }
        }

        private void OnBindTransmittalsCurrentChanged(object sender, System.EventArgs e)
        {
            // Commits any pending quantity edit before the items list switches to another
            // transmittal.
            bindItems.EndEdit();
            // Restarting the timer means a burst of row changes less than 100 ms apart resizes the
            // columns only once. Removing the handler before adding it keeps a single
            // subscription.
            m_timer.Stop();
            m_timer.Interval = 100;
            m_timer.Tick -= OnTimerTick;
            m_timer.Tick += OnTimerTick;
            m_timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopped first so each restart fires just one tick.
            m_timer.Stop();
            gridItems.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
        }

        private void SetQuantity(object sender, EventArgs e)
        {
            OutTransmittalItem[] items = gridItems.GetSelectedDataBoundItems<OutTransmittalItem>(true);
            // The spinner allows 1 to 1,000,000, so the cast always fits in an int.
            int number = (int)ctlNumber.Value;
            foreach (OutTransmittalItem item in items)
                item.Quantity = number;
        }
	}
}
