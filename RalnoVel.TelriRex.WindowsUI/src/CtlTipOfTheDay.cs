/*
 * A user control that shows one tip at a time out of eighteen single-line panels, all docked over
 * each other and hidden at first. When the control is shown, a background worker picks a panel
 * index at random and waits a second before handing the index back. Sometimes that index is
 * replaced by the Outlook template tip's index. The completion handler stores the index in m_index
 * and makes that panel visible, and ShowNext steps onward from it. Link labels inside the tips
 * open help topics.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlTipOfTheDay : Dravidor.Windows.Base.UserControlBase
    {
	    #region Designer fields
	    private System.Windows.Forms.FlowLayoutPanel pnl00;
	    private System.Windows.Forms.FlowLayoutPanel pnl01;
	    private System.Windows.Forms.FlowLayoutPanel pnl02;
	    private System.Windows.Forms.FlowLayoutPanel pnl03;
	    private System.Windows.Forms.FlowLayoutPanel pnl04;
	    private System.Windows.Forms.FlowLayoutPanel pnl05;
	    private System.Windows.Forms.FlowLayoutPanel pnl06;
	    private System.Windows.Forms.FlowLayoutPanel pnl07;
	    private System.Windows.Forms.FlowLayoutPanel pnl08;
	    private System.Windows.Forms.FlowLayoutPanel pnl09;
	    private System.Windows.Forms.FlowLayoutPanel pnl10;
	    private System.Windows.Forms.FlowLayoutPanel pnl11;
	    private System.Windows.Forms.FlowLayoutPanel pnl12;
	    private System.Windows.Forms.FlowLayoutPanel pnl13;
	    private System.Windows.Forms.FlowLayoutPanel pnl14;
	    private System.Windows.Forms.FlowLayoutPanel pnl15;
	    private System.Windows.Forms.FlowLayoutPanel pnl16;
	    private System.Windows.Forms.FlowLayoutPanel pnl17;
	    #endregion

	    /// <summary>
	    /// Position in Controls of the panel that is currently shown. The completion handler sets
	    /// it and ShowNext advances it, so both depend on panel order in Controls matching pnl00 to
	    /// pnl17.
	    /// </summary>
	    private int m_index = 0;
	    private System.ComponentModel.IContainer components = null;

        public CtlTipOfTheDay()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Must run after InitializeComponent, because Controls is empty before then. Fill
            // overrides the designer's stacked locations at y = 0, 20, 40 and so on.
            DockAllItems();
        }

        public override void OnShown()
        {
            base.OnShown();
            ShowRandomItem();
        }

        /// <summary>
        /// Every panel fills the control, so they stack in one spot and only the visible one shows.
        /// </summary>
        private void DockAllItems()
        {
            foreach (Control control in this.Controls)
                control.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void ShowRandomItem()
        {
            // Each call creates a new worker and keeps no reference to it; the worker lives only
            // until its completion event has been raised.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(ShowRandomItemDoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnShowRandomItemCompleted);
            // Passes pnl15's index, not the panel, because Controls can't be touched off the UI
            // thread; the worker only gets an int. If pnl15 is removed from Controls this is -1,
            // which the completion handler's bounds check rejects.
            int finaliseIdeaIndex = (Controls.IndexOf(pnl15));
            worker.RunWorkerAsync(finaliseIdeaIndex);
        }

        private void ShowRandomItemDoWork(object sender, DoWorkEventArgs e)
        {
            // Next(n) returns 0..n-1, so any of the 18 panels can come up, including pnl15.
            Random random = new Random();
            int index = random.Next(Controls.Count);
            try
            {
                // With no email template configured, half the time the Outlook template tip
                // replaces the random pick. Any exception reading the configuration keeps the
                // random index.
                if (Configuration.Instance.OutIssueAdviceOutlookTemplatePath == string.Empty)
                {
                    int nbr = random.Next(2);
                    if (nbr > 0)
                        index = (int)e.Argument;
                }
            }
            catch { }
            e.Result = index;
            // Holds the tip back for about a second after the control is shown.
            Thread.Sleep(1000);
        }

        private void OnShowRandomItemCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is null when DoWork threw, so the previous m_index (0 on first run) is shown
            // instead.
            if (e.Result != null) m_index = (int)e.Result;
            if (Controls.Count > m_index)
                Controls[m_index].Visible = true;
        }

        /// <summary>
        /// Assumes the current panel is the one shown; wraps from the last panel back to the first.
        /// Throws if Controls is empty.
        /// </summary>
        public void ShowNext()
        {
            Controls[m_index].Visible = false;
            // With 18 panels, m_index 17 wraps to 0 and m_index 5 becomes 6.
            if (m_index == Controls.Count - 1)
                m_index = 0;
            else
                m_index++;
            Controls[m_index].Visible = true;
        }

        private void ShowHelpShortcuts(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Every "More shortcuts..." link is wired to this handler, so they all open the same
            // topic.
            Dravidor.Windows.HelpManager.ShowHelp(this, "shortcuts");
        }

        private void ShowHelpIssueAdviceOutlookTemplate(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only link16 on pnl15, the Outlook template tip, uses this handler.
            Dravidor.Windows.HelpManager.ShowHelp(this, "configuration-email");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code from Designer

	    /// <summary>
	    /// The order of the Controls.Add calls on this control gives the panels their indices 0 to
	    /// 17. m_index, ShowNext and IndexOf(pnl15) all use those indices, so reordering the calls
	    /// changes which tip ShowNext shows next. The labels are locals; each is kept only through
	    /// its panel's Controls.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    this.pnl00 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl000 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl001 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl002 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl003 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl004 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl005 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl006 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link00 = new System.Windows.Forms.LnkLabel();
		    this.pnl01 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl010 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl011 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl012 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl013 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl014 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link01 = new System.Windows.Forms.LnkLabel();
		    this.pnl02 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl020 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl021 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl022 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl023 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl024 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link02 = new System.Windows.Forms.LnkLabel();
		    this.pnl03 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl030 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl031 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl032 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl033 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl034 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl035 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link03 = new System.Windows.Forms.LnkLabel();
		    this.pnl04 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl040 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl041 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl042 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl043 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl044 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl045 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl046 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl047 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link04 = new System.Windows.Forms.LnkLabel();
		    this.pnl05 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl050 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl051 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl052 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl053 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl054 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl055 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl056 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl057 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link05 = new System.Windows.Forms.LnkLabel();
		    this.pnl06 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl060 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl061 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl062 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl063 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl064 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl065 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl066 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl067 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link06 = new System.Windows.Forms.LnkLabel();
		    this.pnl07 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl070 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl071 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl072 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link07 = new System.Windows.Forms.LnkLabel();
		    this.pnl08 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl080 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl081 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl082 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link08 = new System.Windows.Forms.LnkLabel();
		    this.pnl09 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl090 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl091 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl092 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl093 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl094 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl095 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl096 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl097 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl098 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link09 = new System.Windows.Forms.LnkLabel();
		    this.pnl10 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl100 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl101 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl102 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link10 = new System.Windows.Forms.LnkLabel();
		    this.pnl11 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl110 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl111 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link11 = new System.Windows.Forms.LnkLabel();
		    this.pnl12 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl120 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl121 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl122 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl123 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl124 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link12 = new System.Windows.Forms.LnkLabel();
		    this.pnl13 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl130 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl131 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblLabel lbl132 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link13 = new System.Windows.Forms.LnkLabel();
		    this.pnl14 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl150 = new System.Windows.Forms.LblLabel();
		    this.pnl15 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl160 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link16 = new System.Windows.Forms.LnkLabel();
		    this.pnl16 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl170 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl171 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl172 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl173 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl174 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link17 = new System.Windows.Forms.LnkLabel();
		    this.pnl17 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.LblLabel lbl180 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl181 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl182 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl183 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl184 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LblKey lbl185 = new System.Windows.Forms.LblKey();
		    System.Windows.Forms.LblLabel lbl186 = new System.Windows.Forms.LblLabel();
		    System.Windows.Forms.LnkLabel link18 = new System.Windows.Forms.LnkLabel();
		    this.pnl00.SuspendLayout();
		    this.pnl01.SuspendLayout();
		    this.pnl02.SuspendLayout();
		    this.pnl03.SuspendLayout();
		    this.pnl04.SuspendLayout();
		    this.pnl05.SuspendLayout();
		    this.pnl06.SuspendLayout();
		    this.pnl07.SuspendLayout();
		    this.pnl08.SuspendLayout();
		    this.pnl09.SuspendLayout();
		    this.pnl10.SuspendLayout();
		    this.pnl11.SuspendLayout();
		    this.pnl12.SuspendLayout();
		    this.pnl13.SuspendLayout();
		    this.pnl14.SuspendLayout();
		    this.pnl15.SuspendLayout();
		    this.pnl16.SuspendLayout();
		    this.pnl17.SuspendLayout();
		    this.SuspendLayout();
            // 
		    // lbl000
		    // 
		    lbl000.AutoSize = true;
            lbl000.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl000.Location = new System.Drawing.Point(0, 0);
		    lbl000.Margin = new System.Windows.Forms.Padding(0);
		    lbl000.Name = "lbl000";
		    lbl000.Size = new System.Drawing.Size(37, 15);
		    lbl000.TabIndex = 0;
		    lbl000.Text = "Press ";
            // 
		    // lbl001
		    // 
		    lbl001.AutoSize = true;
		    lbl001.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl001.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl001.Location = new System.Drawing.Point(37, 0);
		    lbl001.Margin = new System.Windows.Forms.Padding(0);
		    lbl001.Name = "lbl001";
		    lbl001.Size = new System.Drawing.Size(20, 15);
		    lbl001.TabIndex = 1;
		    lbl001.Text = "F3";
            // 
		    // lbl002
		    // 
		    lbl002.AutoSize = true;
            lbl002.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl002.Location = new System.Drawing.Point(57, 0);
		    lbl002.Margin = new System.Windows.Forms.Padding(0);
		    lbl002.Name = "lbl002";
		    lbl002.Size = new System.Drawing.Size(18, 15);
		    lbl002.TabIndex = 2;
		    lbl002.Text = "or";
            // 
		    // lbl003
		    // 
		    lbl003.AutoSize = true;
		    lbl003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl003.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl003.Location = new System.Drawing.Point(75, 0);
		    lbl003.Margin = new System.Windows.Forms.Padding(0);
		    lbl003.Name = "lbl003";
		    lbl003.Size = new System.Drawing.Size(27, 15);
		    lbl003.TabIndex = 3;
		    lbl003.Text = "Ctrl";
            // 
		    // lbl004
		    // 
		    lbl004.AutoSize = true;
            lbl004.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl004.Location = new System.Drawing.Point(102, 0);
		    lbl004.Margin = new System.Windows.Forms.Padding(0);
		    lbl004.Name = "lbl004";
		    lbl004.Size = new System.Drawing.Size(15, 15);
		    lbl004.TabIndex = 4;
		    lbl004.Text = "+";
            // 
		    // lbl005
		    // 
		    lbl005.AutoSize = true;
		    lbl005.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl005.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl005.Location = new System.Drawing.Point(117, 0);
		    lbl005.Margin = new System.Windows.Forms.Padding(0);
		    lbl005.Name = "lbl005";
		    lbl005.Size = new System.Drawing.Size(13, 15);
		    lbl005.TabIndex = 5;
		    lbl005.Text = "F";
            // 
		    // lbl006
		    // 
		    lbl006.AutoSize = true;
            lbl006.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl006.Location = new System.Drawing.Point(130, 0);
		    lbl006.Margin = new System.Windows.Forms.Padding(0);
		    lbl006.Name = "lbl006";
		    lbl006.Size = new System.Drawing.Size(137, 15);
		    lbl006.TabIndex = 6;
		    lbl006.Text = " to activate a Search box.";
            // 
		    // link00
		    // 
		    link00.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link00.AutoSize = true;
		    link00.LinkColor = System.Drawing.SystemColors.GrayText;
		    link00.Location = new System.Drawing.Point(267, 0);
		    link00.Margin = new System.Windows.Forms.Padding(0);
		    link00.Name = "link00";
		    link00.Size = new System.Drawing.Size(96, 15);
		    link00.TabIndex = 7;
		    link00.TabStop = true;
		    link00.Text = "More shortcuts...";
		    link00.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link00.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl00
		    // 
		    this.pnl00.Controls.Add(lbl000);
		    this.pnl00.Controls.Add(lbl001);
		    this.pnl00.Controls.Add(lbl002);
		    this.pnl00.Controls.Add(lbl003);
		    this.pnl00.Controls.Add(lbl004);
		    this.pnl00.Controls.Add(lbl005);
		    this.pnl00.Controls.Add(lbl006);
		    this.pnl00.Controls.Add(link00);
		    this.pnl00.Location = new System.Drawing.Point(0, 0);
		    this.pnl00.Name = "pnl00";
		    this.pnl00.Size = new System.Drawing.Size(600, 20);
		    this.pnl00.TabIndex = 0;
		    this.pnl00.Visible = false;
            // 
		    // lbl010
		    // 
		    lbl010.AutoSize = true;
            lbl010.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl010.Location = new System.Drawing.Point(0, 0);
		    lbl010.Margin = new System.Windows.Forms.Padding(0);
		    lbl010.Name = "lbl010";
		    lbl010.Size = new System.Drawing.Size(37, 15);
		    lbl010.TabIndex = 0;
		    lbl010.Text = "Press ";
            // 
		    // lbl011
		    // 
		    lbl011.AutoSize = true;
		    lbl011.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl011.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl011.Location = new System.Drawing.Point(37, 0);
		    lbl011.Margin = new System.Windows.Forms.Padding(0);
		    lbl011.Name = "lbl011";
		    lbl011.Size = new System.Drawing.Size(27, 15);
		    lbl011.TabIndex = 1;
		    lbl011.Text = "Ctrl";
            // 
		    // lbl012
		    // 
		    lbl012.AutoSize = true;
            lbl012.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl012.Location = new System.Drawing.Point(64, 0);
		    lbl012.Margin = new System.Windows.Forms.Padding(0);
		    lbl012.Name = "lbl012";
		    lbl012.Size = new System.Drawing.Size(15, 15);
		    lbl012.TabIndex = 2;
		    lbl012.Text = "+";
            // 
		    // lbl013
		    // 
		    lbl013.AutoSize = true;
		    lbl013.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl013.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl013.Location = new System.Drawing.Point(79, 0);
		    lbl013.Margin = new System.Windows.Forms.Padding(0);
		    lbl013.Name = "lbl013";
		    lbl013.Size = new System.Drawing.Size(14, 15);
		    lbl013.TabIndex = 3;
		    lbl013.Text = "S";
            // 
		    // lbl014
		    // 
		    lbl014.AutoSize = true;
            lbl014.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl014.Location = new System.Drawing.Point(93, 0);
		    lbl014.Margin = new System.Windows.Forms.Padding(0);
		    lbl014.Name = "lbl014";
		    lbl014.Size = new System.Drawing.Size(141, 15);
		    lbl014.TabIndex = 4;
		    lbl014.Text = " to save the active record.";
            // 
		    // link01
		    // 
		    link01.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link01.AutoSize = true;
		    link01.LinkColor = System.Drawing.SystemColors.GrayText;
		    link01.Location = new System.Drawing.Point(234, 0);
		    link01.Margin = new System.Windows.Forms.Padding(0);
		    link01.Name = "link01";
		    link01.Size = new System.Drawing.Size(96, 15);
		    link01.TabIndex = 5;
		    link01.TabStop = true;
		    link01.Text = "More shortcuts...";
		    link01.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link01.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl01
		    // 
		    this.pnl01.Controls.Add(lbl010);
		    this.pnl01.Controls.Add(lbl011);
		    this.pnl01.Controls.Add(lbl012);
		    this.pnl01.Controls.Add(lbl013);
		    this.pnl01.Controls.Add(lbl014);
		    this.pnl01.Controls.Add(link01);
		    this.pnl01.Location = new System.Drawing.Point(0, 20);
		    this.pnl01.Name = "pnl01";
		    this.pnl01.Size = new System.Drawing.Size(600, 20);
		    this.pnl01.TabIndex = 1;
		    this.pnl01.Visible = false;
            // 
		    // lbl020
		    // 
		    lbl020.AutoSize = true;
            lbl020.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl020.Location = new System.Drawing.Point(0, 0);
		    lbl020.Margin = new System.Windows.Forms.Padding(0);
		    lbl020.Name = "lbl020";
		    lbl020.Size = new System.Drawing.Size(37, 15);
		    lbl020.TabIndex = 0;
		    lbl020.Text = "Press ";
            // 
		    // lbl021
		    // 
		    lbl021.AutoSize = true;
		    lbl021.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl021.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl021.Location = new System.Drawing.Point(37, 0);
		    lbl021.Margin = new System.Windows.Forms.Padding(0);
		    lbl021.Name = "lbl021";
		    lbl021.Size = new System.Drawing.Size(27, 15);
		    lbl021.TabIndex = 1;
		    lbl021.Text = "Ctrl";
            // 
		    // lbl022
		    // 
		    lbl022.AutoSize = true;
            lbl022.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl022.Location = new System.Drawing.Point(64, 0);
		    lbl022.Margin = new System.Windows.Forms.Padding(0);
		    lbl022.Name = "lbl022";
		    lbl022.Size = new System.Drawing.Size(15, 15);
		    lbl022.TabIndex = 2;
		    lbl022.Text = "+";
            // 
		    // lbl023
		    // 
		    lbl023.AutoSize = true;
		    lbl023.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl023.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl023.Location = new System.Drawing.Point(79, 0);
		    lbl023.Margin = new System.Windows.Forms.Padding(0);
		    lbl023.Name = "lbl023";
		    lbl023.Size = new System.Drawing.Size(20, 15);
		    lbl023.TabIndex = 3;
		    lbl023.Text = "F4";
            // 
		    // lbl024
		    // 
		    lbl024.AutoSize = true;
            lbl024.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl024.Location = new System.Drawing.Point(99, 0);
		    lbl024.Margin = new System.Windows.Forms.Padding(0);
		    lbl024.Name = "lbl024";
		    lbl024.Size = new System.Drawing.Size(153, 15);
		    lbl024.TabIndex = 4;
		    lbl024.Text = " to close the active window.";
            // 
		    // link02
		    // 
		    link02.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link02.AutoSize = true;
		    link02.LinkColor = System.Drawing.SystemColors.GrayText;
		    link02.Location = new System.Drawing.Point(252, 0);
		    link02.Margin = new System.Windows.Forms.Padding(0);
		    link02.Name = "link02";
		    link02.Size = new System.Drawing.Size(96, 15);
		    link02.TabIndex = 5;
		    link02.TabStop = true;
		    link02.Text = "More shortcuts...";
		    link02.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link02.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl02
		    // 
		    this.pnl02.Controls.Add(lbl020);
		    this.pnl02.Controls.Add(lbl021);
		    this.pnl02.Controls.Add(lbl022);
		    this.pnl02.Controls.Add(lbl023);
		    this.pnl02.Controls.Add(lbl024);
		    this.pnl02.Controls.Add(link02);
		    this.pnl02.Location = new System.Drawing.Point(0, 40);
		    this.pnl02.Name = "pnl02";
		    this.pnl02.Size = new System.Drawing.Size(600, 20);
		    this.pnl02.TabIndex = 2;
		    this.pnl02.Visible = false;
            // 
		    // lbl030
		    // 
		    lbl030.AutoSize = true;
            lbl030.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl030.Location = new System.Drawing.Point(0, 0);
		    lbl030.Margin = new System.Windows.Forms.Padding(0);
		    lbl030.Name = "lbl030";
		    lbl030.Size = new System.Drawing.Size(37, 15);
		    lbl030.TabIndex = 0;
		    lbl030.Text = "Press ";
            // 
		    // lbl031
		    // 
		    lbl031.AutoSize = true;
		    lbl031.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl031.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl031.Location = new System.Drawing.Point(37, 0);
		    lbl031.Margin = new System.Windows.Forms.Padding(0);
		    lbl031.Name = "lbl031";
		    lbl031.Size = new System.Drawing.Size(27, 15);
		    lbl031.TabIndex = 1;
		    lbl031.Text = "Ctrl";
            // 
		    // lbl032
		    // 
		    lbl032.AutoSize = true;
            lbl032.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl032.Location = new System.Drawing.Point(64, 0);
		    lbl032.Margin = new System.Windows.Forms.Padding(0);
		    lbl032.Name = "lbl032";
		    lbl032.Size = new System.Drawing.Size(15, 15);
		    lbl032.TabIndex = 2;
		    lbl032.Text = "+";
            // 
		    // lbl033
		    // 
		    lbl033.AutoSize = true;
		    lbl033.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl033.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl033.Location = new System.Drawing.Point(79, 0);
		    lbl033.Margin = new System.Windows.Forms.Padding(0);
		    lbl033.Name = "lbl033";
		    lbl033.Size = new System.Drawing.Size(16, 15);
		    lbl033.TabIndex = 3;
		    lbl033.Text = "U";
            // 
		    // lbl034
		    // 
		    lbl034.AutoSize = true;
            lbl034.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl034.Location = new System.Drawing.Point(95, 0);
		    lbl034.Margin = new System.Windows.Forms.Padding(0);
		    lbl034.Name = "lbl034";
		    lbl034.Size = new System.Drawing.Size(100, 15);
		    lbl034.TabIndex = 4;
		    lbl034.Text = " to convert text to";
            // 
		    // lbl035
		    // 
		    lbl035.AutoSize = true;
		    lbl035.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            lbl035.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl035.Location = new System.Drawing.Point(195, 0);
		    lbl035.Margin = new System.Windows.Forms.Padding(0);
		    lbl035.Name = "lbl035";
		    lbl035.Size = new System.Drawing.Size(64, 15);
		    lbl035.TabIndex = 5;
		    lbl035.Text = "lower case.";
            // 
		    // link03
		    // 
		    link03.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link03.AutoSize = true;
		    link03.LinkColor = System.Drawing.SystemColors.GrayText;
		    link03.Location = new System.Drawing.Point(259, 0);
		    link03.Margin = new System.Windows.Forms.Padding(0);
		    link03.Name = "link03";
		    link03.Size = new System.Drawing.Size(96, 15);
		    link03.TabIndex = 6;
		    link03.TabStop = true;
		    link03.Text = "More shortcuts...";
		    link03.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link03.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl03
		    // 
		    this.pnl03.Controls.Add(lbl030);
		    this.pnl03.Controls.Add(lbl031);
		    this.pnl03.Controls.Add(lbl032);
		    this.pnl03.Controls.Add(lbl033);
		    this.pnl03.Controls.Add(lbl034);
		    this.pnl03.Controls.Add(lbl035);
		    this.pnl03.Controls.Add(link03);
		    this.pnl03.Location = new System.Drawing.Point(0, 60);
		    this.pnl03.Name = "pnl03";
		    this.pnl03.Size = new System.Drawing.Size(600, 20);
		    this.pnl03.TabIndex = 3;
		    this.pnl03.Visible = false;
            // 
		    // lbl040
		    // 
		    lbl040.AutoSize = true;
            lbl040.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl040.Location = new System.Drawing.Point(0, 0);
		    lbl040.Margin = new System.Windows.Forms.Padding(0);
		    lbl040.Name = "lbl040";
		    lbl040.Size = new System.Drawing.Size(37, 15);
		    lbl040.TabIndex = 0;
		    lbl040.Text = "Press ";
            // 
		    // lbl041
		    // 
		    lbl041.AutoSize = true;
		    lbl041.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl041.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl041.Location = new System.Drawing.Point(37, 0);
		    lbl041.Margin = new System.Windows.Forms.Padding(0);
		    lbl041.Name = "lbl041";
		    lbl041.Size = new System.Drawing.Size(27, 15);
		    lbl041.TabIndex = 1;
		    lbl041.Text = "Ctrl";
            // 
		    // lbl042
		    // 
		    lbl042.AutoSize = true;
            lbl042.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl042.Location = new System.Drawing.Point(64, 0);
		    lbl042.Margin = new System.Windows.Forms.Padding(0);
		    lbl042.Name = "lbl042";
		    lbl042.Size = new System.Drawing.Size(15, 15);
		    lbl042.TabIndex = 2;
		    lbl042.Text = "+";
            // 
		    // lbl043
		    // 
		    lbl043.AutoSize = true;
		    lbl043.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl043.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl043.Location = new System.Drawing.Point(79, 0);
		    lbl043.Margin = new System.Windows.Forms.Padding(0);
		    lbl043.Name = "lbl043";
		    lbl043.Size = new System.Drawing.Size(34, 15);
		    lbl043.TabIndex = 3;
		    lbl043.Text = "Shift";
            // 
		    // lbl044
		    // 
		    lbl044.AutoSize = true;
            lbl044.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl044.Location = new System.Drawing.Point(113, 0);
		    lbl044.Margin = new System.Windows.Forms.Padding(0);
		    lbl044.Name = "lbl044";
		    lbl044.Size = new System.Drawing.Size(15, 15);
		    lbl044.TabIndex = 4;
		    lbl044.Text = "+";
            // 
		    // lbl045
		    // 
		    lbl045.AutoSize = true;
		    lbl045.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl045.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl045.Location = new System.Drawing.Point(128, 0);
		    lbl045.Margin = new System.Windows.Forms.Padding(0);
		    lbl045.Name = "lbl045";
		    lbl045.Size = new System.Drawing.Size(16, 15);
		    lbl045.TabIndex = 5;
		    lbl045.Text = "U";
            // 
		    // lbl046
		    // 
		    lbl046.AutoSize = true;
            lbl046.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl046.Location = new System.Drawing.Point(144, 0);
		    lbl046.Margin = new System.Windows.Forms.Padding(0);
		    lbl046.Name = "lbl046";
		    lbl046.Size = new System.Drawing.Size(100, 15);
		    lbl046.TabIndex = 6;
		    lbl046.Text = " to convert text to";
            // 
		    // lbl047
		    // 
		    lbl047.AutoSize = true;
		    lbl047.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            lbl047.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl047.Location = new System.Drawing.Point(244, 0);
		    lbl047.Margin = new System.Windows.Forms.Padding(0);
		    lbl047.Name = "lbl047";
		    lbl047.Size = new System.Drawing.Size(76, 15);
		    lbl047.TabIndex = 7;
		    lbl047.Text = "UPPER CASE.";
            // 
		    // link04
		    // 
		    link04.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link04.AutoSize = true;
		    link04.LinkColor = System.Drawing.SystemColors.GrayText;
		    link04.Location = new System.Drawing.Point(320, 0);
		    link04.Margin = new System.Windows.Forms.Padding(0);
		    link04.Name = "link04";
		    link04.Size = new System.Drawing.Size(96, 15);
		    link04.TabIndex = 8;
		    link04.TabStop = true;
		    link04.Text = "More shortcuts...";
		    link04.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link04.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl04
		    // 
		    this.pnl04.Controls.Add(lbl040);
		    this.pnl04.Controls.Add(lbl041);
		    this.pnl04.Controls.Add(lbl042);
		    this.pnl04.Controls.Add(lbl043);
		    this.pnl04.Controls.Add(lbl044);
		    this.pnl04.Controls.Add(lbl045);
		    this.pnl04.Controls.Add(lbl046);
		    this.pnl04.Controls.Add(lbl047);
		    this.pnl04.Controls.Add(link04);
		    this.pnl04.Location = new System.Drawing.Point(0, 80);
		    this.pnl04.Name = "pnl04";
		    this.pnl04.Size = new System.Drawing.Size(600, 20);
		    this.pnl04.TabIndex = 4;
		    this.pnl04.Visible = false;
            // 
		    // lbl050
		    // 
		    lbl050.AutoSize = true;
            lbl050.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl050.Location = new System.Drawing.Point(0, 0);
		    lbl050.Margin = new System.Windows.Forms.Padding(0);
		    lbl050.Name = "lbl050";
		    lbl050.Size = new System.Drawing.Size(37, 15);
		    lbl050.TabIndex = 0;
		    lbl050.Text = "Press ";
            // 
		    // lbl051
		    // 
		    lbl051.AutoSize = true;
		    lbl051.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl051.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl051.Location = new System.Drawing.Point(37, 0);
		    lbl051.Margin = new System.Windows.Forms.Padding(0);
		    lbl051.Name = "lbl051";
		    lbl051.Size = new System.Drawing.Size(27, 15);
		    lbl051.TabIndex = 1;
		    lbl051.Text = "Ctrl";
            // 
		    // lbl052
		    // 
		    lbl052.AutoSize = true;
            lbl052.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl052.Location = new System.Drawing.Point(64, 0);
		    lbl052.Margin = new System.Windows.Forms.Padding(0);
		    lbl052.Name = "lbl052";
		    lbl052.Size = new System.Drawing.Size(15, 15);
		    lbl052.TabIndex = 2;
		    lbl052.Text = "+";
            // 
		    // lbl053
		    // 
		    lbl053.AutoSize = true;
		    lbl053.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl053.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl053.Location = new System.Drawing.Point(79, 0);
		    lbl053.Margin = new System.Windows.Forms.Padding(0);
		    lbl053.Name = "lbl053";
		    lbl053.Size = new System.Drawing.Size(34, 15);
		    lbl053.TabIndex = 3;
		    lbl053.Text = "Shift";
            // 
		    // lbl054
		    // 
		    lbl054.AutoSize = true;
            lbl054.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl054.Location = new System.Drawing.Point(113, 0);
		    lbl054.Margin = new System.Windows.Forms.Padding(0);
		    lbl054.Name = "lbl054";
		    lbl054.Size = new System.Drawing.Size(15, 15);
		    lbl054.TabIndex = 4;
		    lbl054.Text = "+";
            // 
		    // lbl055
		    // 
		    lbl055.AutoSize = true;
		    lbl055.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl055.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl055.Location = new System.Drawing.Point(128, 0);
		    lbl055.Margin = new System.Windows.Forms.Padding(0);
		    lbl055.Name = "lbl055";
		    lbl055.Size = new System.Drawing.Size(14, 15);
		    lbl055.TabIndex = 5;
		    lbl055.Text = "S";
            // 
		    // lbl056
		    // 
		    lbl056.AutoSize = true;
            lbl056.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl056.Location = new System.Drawing.Point(142, 0);
		    lbl056.Margin = new System.Windows.Forms.Padding(0);
		    lbl056.Name = "lbl056";
		    lbl056.Size = new System.Drawing.Size(100, 15);
		    lbl056.TabIndex = 6;
		    lbl056.Text = " to convert text to";
            // 
		    // lbl057
		    // 
		    lbl057.AutoSize = true;
		    lbl057.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            lbl057.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl057.Location = new System.Drawing.Point(242, 0);
		    lbl057.Margin = new System.Windows.Forms.Padding(0);
		    lbl057.Name = "lbl057";
		    lbl057.Size = new System.Drawing.Size(83, 15);
		    lbl057.TabIndex = 7;
		    lbl057.Text = "Sentence case.";
            // 
		    // link05
		    // 
		    link05.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link05.AutoSize = true;
		    link05.LinkColor = System.Drawing.SystemColors.GrayText;
		    link05.Location = new System.Drawing.Point(325, 0);
		    link05.Margin = new System.Windows.Forms.Padding(0);
		    link05.Name = "link05";
		    link05.Size = new System.Drawing.Size(96, 15);
		    link05.TabIndex = 8;
		    link05.TabStop = true;
		    link05.Text = "More shortcuts...";
		    link05.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link05.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl05
		    // 
		    this.pnl05.Controls.Add(lbl050);
		    this.pnl05.Controls.Add(lbl051);
		    this.pnl05.Controls.Add(lbl052);
		    this.pnl05.Controls.Add(lbl053);
		    this.pnl05.Controls.Add(lbl054);
		    this.pnl05.Controls.Add(lbl055);
		    this.pnl05.Controls.Add(lbl056);
		    this.pnl05.Controls.Add(lbl057);
		    this.pnl05.Controls.Add(link05);
		    this.pnl05.Location = new System.Drawing.Point(0, 100);
		    this.pnl05.Name = "pnl05";
		    this.pnl05.Size = new System.Drawing.Size(600, 20);
		    this.pnl05.TabIndex = 5;
		    this.pnl05.Visible = false;
            // 
		    // lbl060
		    // 
		    lbl060.AutoSize = true;
            lbl060.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl060.Location = new System.Drawing.Point(0, 0);
		    lbl060.Margin = new System.Windows.Forms.Padding(0);
		    lbl060.Name = "lbl060";
		    lbl060.Size = new System.Drawing.Size(37, 15);
		    lbl060.TabIndex = 0;
		    lbl060.Text = "Press ";
            // 
		    // lbl061
		    // 
		    lbl061.AutoSize = true;
		    lbl061.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl061.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl061.Location = new System.Drawing.Point(37, 0);
		    lbl061.Margin = new System.Windows.Forms.Padding(0);
		    lbl061.Name = "lbl061";
		    lbl061.Size = new System.Drawing.Size(27, 15);
		    lbl061.TabIndex = 1;
		    lbl061.Text = "Ctrl";
            // 
		    // lbl062
		    // 
		    lbl062.AutoSize = true;
            lbl062.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl062.Location = new System.Drawing.Point(64, 0);
		    lbl062.Margin = new System.Windows.Forms.Padding(0);
		    lbl062.Name = "lbl062";
		    lbl062.Size = new System.Drawing.Size(15, 15);
		    lbl062.TabIndex = 2;
		    lbl062.Text = "+";
            // 
		    // lbl063
		    // 
		    lbl063.AutoSize = true;
		    lbl063.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl063.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl063.Location = new System.Drawing.Point(79, 0);
		    lbl063.Margin = new System.Windows.Forms.Padding(0);
		    lbl063.Name = "lbl063";
		    lbl063.Size = new System.Drawing.Size(34, 15);
		    lbl063.TabIndex = 3;
		    lbl063.Text = "Shift";
            // 
		    // lbl064
		    // 
		    lbl064.AutoSize = true;
            lbl064.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl064.Location = new System.Drawing.Point(113, 0);
		    lbl064.Margin = new System.Windows.Forms.Padding(0);
		    lbl064.Name = "lbl064";
		    lbl064.Size = new System.Drawing.Size(15, 15);
		    lbl064.TabIndex = 4;
		    lbl064.Text = "+";
            // 
		    // lbl065
		    // 
		    lbl065.AutoSize = true;
		    lbl065.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl065.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl065.Location = new System.Drawing.Point(128, 0);
		    lbl065.Margin = new System.Windows.Forms.Padding(0);
		    lbl065.Name = "lbl065";
		    lbl065.Size = new System.Drawing.Size(14, 15);
		    lbl065.TabIndex = 5;
		    lbl065.Text = "T";
            // 
		    // lbl066
		    // 
		    lbl066.AutoSize = true;
            lbl066.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl066.Location = new System.Drawing.Point(142, 0);
		    lbl066.Margin = new System.Windows.Forms.Padding(0);
		    lbl066.Name = "lbl066";
		    lbl066.Size = new System.Drawing.Size(100, 15);
		    lbl066.TabIndex = 6;
		    lbl066.Text = " to convert text to";
            // 
		    // lbl067
		    // 
		    lbl067.AutoSize = true;
		    lbl067.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            lbl067.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl067.Location = new System.Drawing.Point(242, 0);
		    lbl067.Margin = new System.Windows.Forms.Padding(0);
		    lbl067.Name = "lbl067";
		    lbl067.Size = new System.Drawing.Size(61, 15);
		    lbl067.TabIndex = 7;
		    lbl067.Text = "Title Case.";
            // 
		    // link06
		    // 
		    link06.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link06.AutoSize = true;
		    link06.LinkColor = System.Drawing.SystemColors.GrayText;
		    link06.Location = new System.Drawing.Point(303, 0);
		    link06.Margin = new System.Windows.Forms.Padding(0);
		    link06.Name = "link06";
		    link06.Size = new System.Drawing.Size(96, 15);
		    link06.TabIndex = 8;
		    link06.TabStop = true;
		    link06.Text = "More shortcuts...";
		    link06.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link06.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl06
		    // 
		    this.pnl06.Controls.Add(lbl060);
		    this.pnl06.Controls.Add(lbl061);
		    this.pnl06.Controls.Add(lbl062);
		    this.pnl06.Controls.Add(lbl063);
		    this.pnl06.Controls.Add(lbl064);
		    this.pnl06.Controls.Add(lbl065);
		    this.pnl06.Controls.Add(lbl066);
		    this.pnl06.Controls.Add(lbl067);
		    this.pnl06.Controls.Add(link06);
		    this.pnl06.Location = new System.Drawing.Point(0, 120);
		    this.pnl06.Name = "pnl06";
		    this.pnl06.Size = new System.Drawing.Size(600, 20);
		    this.pnl06.TabIndex = 6;
		    this.pnl06.Visible = false;
            // 
		    // lbl070
		    // 
		    lbl070.AutoSize = true;
            lbl070.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl070.Location = new System.Drawing.Point(0, 0);
		    lbl070.Margin = new System.Windows.Forms.Padding(0);
		    lbl070.Name = "lbl070";
		    lbl070.Size = new System.Drawing.Size(37, 15);
		    lbl070.TabIndex = 0;
		    lbl070.Text = "Press ";
            // 
		    // lbl071
		    // 
		    lbl071.AutoSize = true;
		    lbl071.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl071.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl071.Location = new System.Drawing.Point(37, 0);
		    lbl071.Margin = new System.Windows.Forms.Padding(0);
		    lbl071.Name = "lbl071";
		    lbl071.Size = new System.Drawing.Size(20, 15);
		    lbl071.TabIndex = 1;
		    lbl071.Text = "F8";
            // 
		    // lbl072
		    // 
		    lbl072.AutoSize = true;
            lbl072.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl072.Location = new System.Drawing.Point(57, 0);
		    lbl072.Margin = new System.Windows.Forms.Padding(0);
		    lbl072.Name = "lbl072";
		    lbl072.Size = new System.Drawing.Size(317, 15);
		    lbl072.TabIndex = 2;
		    lbl072.Text = " to insert a common character such as the degrees symbol.";
            // 
		    // link07
		    // 
		    link07.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link07.AutoSize = true;
		    link07.LinkColor = System.Drawing.SystemColors.GrayText;
		    link07.Location = new System.Drawing.Point(374, 0);
		    link07.Margin = new System.Windows.Forms.Padding(0);
		    link07.Name = "link07";
		    link07.Size = new System.Drawing.Size(96, 15);
		    link07.TabIndex = 3;
		    link07.TabStop = true;
		    link07.Text = "More shortcuts...";
		    link07.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link07.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl07
		    // 
		    this.pnl07.Controls.Add(lbl070);
		    this.pnl07.Controls.Add(lbl071);
		    this.pnl07.Controls.Add(lbl072);
		    this.pnl07.Controls.Add(link07);
		    this.pnl07.Location = new System.Drawing.Point(0, 140);
		    this.pnl07.Name = "pnl07";
		    this.pnl07.Size = new System.Drawing.Size(600, 20);
		    this.pnl07.TabIndex = 7;
		    this.pnl07.Visible = false;
            // 
		    // lbl080
		    // 
		    lbl080.AutoSize = true;
            lbl080.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl080.Location = new System.Drawing.Point(0, 0);
		    lbl080.Margin = new System.Windows.Forms.Padding(0);
		    lbl080.Name = "lbl080";
		    lbl080.Size = new System.Drawing.Size(37, 15);
		    lbl080.TabIndex = 0;
		    lbl080.Text = "Press ";
            // 
		    // lbl081
		    // 
		    lbl081.AutoSize = true;
		    lbl081.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl081.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl081.Location = new System.Drawing.Point(37, 0);
		    lbl081.Margin = new System.Windows.Forms.Padding(0);
		    lbl081.Name = "lbl081";
		    lbl081.Size = new System.Drawing.Size(20, 15);
		    lbl081.TabIndex = 1;
		    lbl081.Text = "F9";
            // 
		    // lbl082
		    // 
		    lbl082.AutoSize = true;
            lbl082.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl082.Location = new System.Drawing.Point(57, 0);
		    lbl082.Margin = new System.Windows.Forms.Padding(0);
		    lbl082.Name = "lbl082";
		    lbl082.Size = new System.Drawing.Size(303, 15);
		    lbl082.TabIndex = 2;
		    lbl082.Text = " to change the sign of the number in a numeric text box.";
            // 
		    // link08
		    // 
		    link08.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link08.AutoSize = true;
		    link08.LinkColor = System.Drawing.SystemColors.GrayText;
		    link08.Location = new System.Drawing.Point(360, 0);
		    link08.Margin = new System.Windows.Forms.Padding(0);
		    link08.Name = "link08";
		    link08.Size = new System.Drawing.Size(96, 15);
		    link08.TabIndex = 3;
		    link08.TabStop = true;
		    link08.Text = "More shortcuts...";
		    link08.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link08.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl08
		    // 
		    this.pnl08.Controls.Add(lbl080);
		    this.pnl08.Controls.Add(lbl081);
		    this.pnl08.Controls.Add(lbl082);
		    this.pnl08.Controls.Add(link08);
		    this.pnl08.Location = new System.Drawing.Point(0, 160);
		    this.pnl08.Name = "pnl08";
		    this.pnl08.Size = new System.Drawing.Size(600, 20);
		    this.pnl08.TabIndex = 8;
		    this.pnl08.Visible = false;
            // 
		    // lbl090
		    // 
		    lbl090.AutoSize = true;
            lbl090.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl090.Location = new System.Drawing.Point(0, 0);
		    lbl090.Margin = new System.Windows.Forms.Padding(0);
		    lbl090.Name = "lbl090";
		    lbl090.Size = new System.Drawing.Size(37, 15);
		    lbl090.TabIndex = 0;
		    lbl090.Text = "Press ";
            // 
		    // lbl091
		    // 
		    lbl091.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl091.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl091.Location = new System.Drawing.Point(37, 0);
		    lbl091.Margin = new System.Windows.Forms.Padding(0);
		    lbl091.Name = "lbl091";
		    lbl091.Size = new System.Drawing.Size(15, 15);
		    lbl091.TabIndex = 1;
		    lbl091.Text = "+";
		    lbl091.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl092
		    // 
		    lbl092.AutoSize = true;
            lbl092.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl092.Location = new System.Drawing.Point(52, 0);
		    lbl092.Margin = new System.Windows.Forms.Padding(0);
		    lbl092.Name = "lbl092";
		    lbl092.Size = new System.Drawing.Size(10, 15);
		    lbl092.TabIndex = 2;
		    lbl092.Text = ",";
            // 
		    // lbl093
		    // 
		    lbl093.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl093.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl093.Location = new System.Drawing.Point(62, 0);
		    lbl093.Margin = new System.Windows.Forms.Padding(0);
		    lbl093.Name = "lbl093";
		    lbl093.Size = new System.Drawing.Size(15, 15);
		    lbl093.TabIndex = 3;
		    lbl093.Text = "-";
		    lbl093.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl094
		    // 
		    lbl094.AutoSize = true;
            lbl094.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl094.Location = new System.Drawing.Point(77, 0);
		    lbl094.Margin = new System.Windows.Forms.Padding(0);
		    lbl094.Name = "lbl094";
		    lbl094.Size = new System.Drawing.Size(10, 15);
		    lbl094.TabIndex = 4;
		    lbl094.Text = ",";
            // 
		    // lbl095
		    // 
		    lbl095.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl095.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl095.Location = new System.Drawing.Point(87, 0);
		    lbl095.Margin = new System.Windows.Forms.Padding(0);
		    lbl095.Name = "lbl095";
		    lbl095.Size = new System.Drawing.Size(15, 15);
		    lbl095.TabIndex = 5;
		    lbl095.Text = "*";
		    lbl095.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl096
		    // 
		    lbl096.AutoSize = true;
            lbl096.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl096.Location = new System.Drawing.Point(102, 0);
		    lbl096.Margin = new System.Windows.Forms.Padding(0);
		    lbl096.Name = "lbl096";
		    lbl096.Size = new System.Drawing.Size(10, 15);
		    lbl096.TabIndex = 6;
		    lbl096.Text = ",";
            // 
		    // lbl097
		    // 
		    lbl097.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl097.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl097.Location = new System.Drawing.Point(112, 0);
		    lbl097.Margin = new System.Windows.Forms.Padding(0);
		    lbl097.Name = "lbl097";
		    lbl097.Size = new System.Drawing.Size(15, 15);
		    lbl097.TabIndex = 7;
		    lbl097.Text = "/";
		    lbl097.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl098
		    // 
		    lbl098.AutoSize = true;
            lbl098.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl098.Location = new System.Drawing.Point(127, 0);
		    lbl098.Margin = new System.Windows.Forms.Padding(0);
		    lbl098.Name = "lbl098";
		    lbl098.Size = new System.Drawing.Size(247, 15);
		    lbl098.TabIndex = 8;
		    lbl098.Text = " to open the calculator for a numeric text box.";
            // 
		    // link09
		    // 
		    link09.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link09.AutoSize = true;
		    link09.LinkColor = System.Drawing.SystemColors.GrayText;
		    link09.Location = new System.Drawing.Point(374, 0);
		    link09.Margin = new System.Windows.Forms.Padding(0);
		    link09.Name = "link09";
		    link09.Size = new System.Drawing.Size(96, 15);
		    link09.TabIndex = 9;
		    link09.TabStop = true;
		    link09.Text = "More shortcuts...";
		    link09.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link09.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl09
		    // 
		    this.pnl09.Controls.Add(lbl090);
		    this.pnl09.Controls.Add(lbl091);
		    this.pnl09.Controls.Add(lbl092);
		    this.pnl09.Controls.Add(lbl093);
		    this.pnl09.Controls.Add(lbl094);
		    this.pnl09.Controls.Add(lbl095);
		    this.pnl09.Controls.Add(lbl096);
		    this.pnl09.Controls.Add(lbl097);
		    this.pnl09.Controls.Add(lbl098);
		    this.pnl09.Controls.Add(link09);
		    this.pnl09.Location = new System.Drawing.Point(0, 180);
		    this.pnl09.Name = "pnl09";
		    this.pnl09.Size = new System.Drawing.Size(600, 20);
		    this.pnl09.TabIndex = 9;
		    this.pnl09.Visible = false;
            // 
		    // lbl100
		    // 
		    lbl100.AutoSize = true;
            lbl100.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl100.Location = new System.Drawing.Point(0, 0);
		    lbl100.Margin = new System.Windows.Forms.Padding(0);
		    lbl100.Name = "lbl100";
		    lbl100.Size = new System.Drawing.Size(37, 15);
		    lbl100.TabIndex = 0;
		    lbl100.Text = "Press ";
            // 
		    // lbl101
		    // 
		    lbl101.AutoSize = true;
		    lbl101.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl101.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl101.Location = new System.Drawing.Point(37, 0);
		    lbl101.Margin = new System.Windows.Forms.Padding(0);
		    lbl101.Name = "lbl101";
		    lbl101.Size = new System.Drawing.Size(56, 15);
		    lbl101.TabIndex = 1;
		    lbl101.Text = "spacebar";
		    lbl101.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl102
		    // 
		    lbl102.AutoSize = true;
            lbl102.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl102.Location = new System.Drawing.Point(93, 0);
		    lbl102.Margin = new System.Windows.Forms.Padding(0);
		    lbl102.Name = "lbl102";
		    lbl102.Size = new System.Drawing.Size(305, 15);
		    lbl102.TabIndex = 2;
		    lbl102.Text = " to select or clear the highlighted items in a selection list.";
            // 
		    // link10
		    // 
		    link10.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link10.AutoSize = true;
		    link10.LinkColor = System.Drawing.SystemColors.GrayText;
		    link10.Location = new System.Drawing.Point(398, 0);
		    link10.Margin = new System.Windows.Forms.Padding(0);
		    link10.Name = "link10";
		    link10.Size = new System.Drawing.Size(96, 15);
		    link10.TabIndex = 3;
		    link10.TabStop = true;
		    link10.Text = "More shortcuts...";
		    link10.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl10
		    // 
		    this.pnl10.Controls.Add(lbl100);
		    this.pnl10.Controls.Add(lbl101);
		    this.pnl10.Controls.Add(lbl102);
		    this.pnl10.Controls.Add(link10);
		    this.pnl10.Location = new System.Drawing.Point(0, 200);
		    this.pnl10.Name = "pnl10";
		    this.pnl10.Size = new System.Drawing.Size(600, 20);
		    this.pnl10.TabIndex = 10;
		    this.pnl10.Visible = false;
            // 
		    // lbl110
		    // 
		    lbl110.AutoSize = true;
		    lbl110.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl110.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl110.Location = new System.Drawing.Point(0, 0);
		    lbl110.Margin = new System.Windows.Forms.Padding(0);
		    lbl110.Name = "lbl110";
		    lbl110.Size = new System.Drawing.Size(77, 15);
		    lbl110.TabIndex = 0;
		    lbl110.Text = "Double-click";
            // 
		    // lbl111
		    // 
		    lbl111.AutoSize = true;
            lbl111.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl111.Location = new System.Drawing.Point(77, 0);
		    lbl111.Margin = new System.Windows.Forms.Padding(0);
		    lbl111.Name = "lbl111";
		    lbl111.Size = new System.Drawing.Size(236, 15);
		    lbl111.TabIndex = 1;
		    lbl111.Text = "to select or clear one item in a selection list.";
            // 
		    // link11
		    // 
		    link11.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link11.AutoSize = true;
		    link11.LinkColor = System.Drawing.SystemColors.GrayText;
		    link11.Location = new System.Drawing.Point(313, 0);
		    link11.Margin = new System.Windows.Forms.Padding(0);
		    link11.Name = "link11";
		    link11.Size = new System.Drawing.Size(96, 15);
		    link11.TabIndex = 2;
		    link11.TabStop = true;
		    link11.Text = "More shortcuts...";
		    link11.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl11
		    // 
		    this.pnl11.Controls.Add(lbl110);
		    this.pnl11.Controls.Add(lbl111);
		    this.pnl11.Controls.Add(link11);
		    this.pnl11.Location = new System.Drawing.Point(0, 220);
		    this.pnl11.Name = "pnl11";
		    this.pnl11.Size = new System.Drawing.Size(600, 20);
		    this.pnl11.TabIndex = 11;
		    this.pnl11.Visible = false;
            // 
		    // lbl120
		    // 
		    lbl120.AutoSize = true;
            lbl120.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl120.Location = new System.Drawing.Point(0, 0);
		    lbl120.Margin = new System.Windows.Forms.Padding(0);
		    lbl120.Name = "lbl120";
		    lbl120.Size = new System.Drawing.Size(37, 15);
		    lbl120.TabIndex = 0;
		    lbl120.Text = "Press ";
            // 
		    // lbl121
		    // 
		    lbl121.AutoSize = true;
		    lbl121.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl121.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl121.Location = new System.Drawing.Point(37, 0);
		    lbl121.Margin = new System.Windows.Forms.Padding(0);
		    lbl121.Name = "lbl121";
		    lbl121.Size = new System.Drawing.Size(20, 15);
		    lbl121.TabIndex = 1;
		    lbl121.Text = "F4";
		    lbl121.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
		    // lbl122
		    // 
		    lbl122.AutoSize = true;
            lbl122.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl122.Location = new System.Drawing.Point(57, 0);
		    lbl122.Margin = new System.Windows.Forms.Padding(0);
		    lbl122.Name = "lbl122";
		    lbl122.Size = new System.Drawing.Size(58, 15);
		    lbl122.TabIndex = 2;
		    lbl122.Text = " to toggle";
            // 
		    // lbl123
		    // 
		    lbl123.AutoSize = true;
		    lbl123.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            lbl123.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl123.Location = new System.Drawing.Point(115, 0);
		    lbl123.Margin = new System.Windows.Forms.Padding(0);
		    lbl123.Name = "lbl123";
		    lbl123.Size = new System.Drawing.Size(136, 15);
		    lbl123.TabIndex = 3;
		    lbl123.Text = "Show selected items only";
            // 
		    // lbl124
		    // 
		    lbl124.AutoSize = true;
            lbl124.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl124.Location = new System.Drawing.Point(251, 0);
		    lbl124.Margin = new System.Windows.Forms.Padding(0);
		    lbl124.Name = "lbl124";
		    lbl124.Size = new System.Drawing.Size(101, 15);
		    lbl124.TabIndex = 4;
		    lbl124.Text = "on a selection list.";
            // 
		    // link12
		    // 
		    link12.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link12.AutoSize = true;
		    link12.LinkColor = System.Drawing.SystemColors.GrayText;
		    link12.Location = new System.Drawing.Point(352, 0);
		    link12.Margin = new System.Windows.Forms.Padding(0);
		    link12.Name = "link12";
		    link12.Size = new System.Drawing.Size(96, 15);
		    link12.TabIndex = 5;
		    link12.TabStop = true;
		    link12.Text = "More shortcuts...";
		    link12.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl12
		    // 
		    this.pnl12.Controls.Add(lbl120);
		    this.pnl12.Controls.Add(lbl121);
		    this.pnl12.Controls.Add(lbl122);
		    this.pnl12.Controls.Add(lbl123);
		    this.pnl12.Controls.Add(lbl124);
		    this.pnl12.Controls.Add(link12);
		    this.pnl12.Location = new System.Drawing.Point(0, 240);
		    this.pnl12.Name = "pnl12";
		    this.pnl12.Size = new System.Drawing.Size(600, 20);
		    this.pnl12.TabIndex = 12;
		    this.pnl12.Visible = false;
            // 
		    // lbl130
		    // 
		    lbl130.AutoSize = true;
            lbl130.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl130.Location = new System.Drawing.Point(0, 0);
		    lbl130.Margin = new System.Windows.Forms.Padding(0);
		    lbl130.Name = "lbl130";
		    lbl130.Size = new System.Drawing.Size(149, 15);
		    lbl130.TabIndex = 0;
		    lbl130.Text = "You can close a window by";
            // 
		    // lbl131
		    // 
		    lbl131.AutoSize = true;
		    lbl131.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl131.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl131.Location = new System.Drawing.Point(149, 0);
		    lbl131.Margin = new System.Windows.Forms.Padding(0);
		    lbl131.Name = "lbl131";
		    lbl131.Size = new System.Drawing.Size(92, 15);
		    lbl131.TabIndex = 1;
		    lbl131.Text = "middle-clicking";
            // 
		    // lbl132
		    // 
		    lbl132.AutoSize = true;
            lbl132.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl132.Location = new System.Drawing.Point(241, 0);
		    lbl132.Margin = new System.Windows.Forms.Padding(0);
		    lbl132.Name = "lbl132";
		    lbl132.Size = new System.Drawing.Size(100, 15);
		    lbl132.TabIndex = 2;
		    lbl132.Text = "the window's tab.";
            // 
		    // link13
		    // 
		    link13.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link13.AutoSize = true;
		    link13.LinkColor = System.Drawing.SystemColors.GrayText;
		    link13.Location = new System.Drawing.Point(341, 0);
		    link13.Margin = new System.Windows.Forms.Padding(0);
		    link13.Name = "link13";
		    link13.Size = new System.Drawing.Size(96, 15);
		    link13.TabIndex = 3;
		    link13.TabStop = true;
		    link13.Text = "More shortcuts...";
		    link13.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl13
		    // 
		    this.pnl13.Controls.Add(lbl130);
		    this.pnl13.Controls.Add(lbl131);
		    this.pnl13.Controls.Add(lbl132);
		    this.pnl13.Controls.Add(link13);
		    this.pnl13.Location = new System.Drawing.Point(0, 260);
		    this.pnl13.Name = "pnl13";
		    this.pnl13.Size = new System.Drawing.Size(600, 20);
		    this.pnl13.TabIndex = 13;
		    this.pnl13.Visible = false;
            // 
		    // lbl150
		    // 
		    lbl150.AutoSize = true;
            lbl150.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl150.Location = new System.Drawing.Point(0, 0);
		    lbl150.Margin = new System.Windows.Forms.Padding(0);
		    lbl150.Name = "lbl150";
		    lbl150.Size = new System.Drawing.Size(409, 15);
		    lbl150.TabIndex = 0;
		    lbl150.Text = "You can set up a scheduled backup on your database server with BakTracker.";
            // 
		    // pnl14
		    // 
		    this.pnl14.Controls.Add(lbl150);
		    this.pnl14.Location = new System.Drawing.Point(0, 280);
		    this.pnl14.Name = "pnl14";
		    this.pnl14.Size = new System.Drawing.Size(600, 20);
		    this.pnl14.TabIndex = 14;
		    this.pnl14.Visible = false;
            // 
		    // lbl160
		    // 
		    lbl160.AutoSize = true;
            lbl160.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl160.Location = new System.Drawing.Point(0, 0);
		    lbl160.Margin = new System.Windows.Forms.Padding(0);
		    lbl160.Name = "lbl160";
		    lbl160.Size = new System.Drawing.Size(396, 15);
		    lbl160.TabIndex = 1;
		    lbl160.Text = "You can send issues with Outlook using your own template and signature.";
            // 
		    // link16
		    // 
		    link16.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link16.AutoSize = true;
		    link16.LinkColor = System.Drawing.SystemColors.GrayText;
		    link16.Location = new System.Drawing.Point(396, 0);
		    link16.Margin = new System.Windows.Forms.Padding(0);
		    link16.Name = "link16";
		    link16.Size = new System.Drawing.Size(68, 15);
		    link16.TabIndex = 2;
		    link16.TabStop = true;
		    link16.Text = "More info...";
		    link16.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpIssueAdviceOutlookTemplate);
            // 
		    // pnl15
		    // 
		    this.pnl15.Controls.Add(lbl160);
		    this.pnl15.Controls.Add(link16);
		    this.pnl15.Location = new System.Drawing.Point(0, 300);
		    this.pnl15.Name = "pnl15";
		    this.pnl15.Size = new System.Drawing.Size(600, 20);
		    this.pnl15.TabIndex = 15;
		    this.pnl15.Visible = false;
            // 
		    // lbl170
		    // 
		    lbl170.AutoSize = true;
            lbl170.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl170.Location = new System.Drawing.Point(0, 0);
		    lbl170.Margin = new System.Windows.Forms.Padding(0);
		    lbl170.Name = "lbl170";
		    lbl170.Size = new System.Drawing.Size(37, 15);
		    lbl170.TabIndex = 0;
		    lbl170.Text = "Press ";
            // 
		    // lbl171
		    // 
		    lbl171.AutoSize = true;
		    lbl171.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl171.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl171.Location = new System.Drawing.Point(37, 0);
		    lbl171.Margin = new System.Windows.Forms.Padding(0);
		    lbl171.Name = "lbl171";
		    lbl171.Size = new System.Drawing.Size(27, 15);
		    lbl171.TabIndex = 1;
		    lbl171.Text = "Ctrl";
            // 
		    // lbl172
		    // 
		    lbl172.AutoSize = true;
            lbl172.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl172.Location = new System.Drawing.Point(64, 0);
		    lbl172.Margin = new System.Windows.Forms.Padding(0);
		    lbl172.Name = "lbl172";
		    lbl172.Size = new System.Drawing.Size(15, 15);
		    lbl172.TabIndex = 2;
		    lbl172.Text = "+";
            // 
		    // lbl173
		    // 
		    lbl173.AutoSize = true;
		    lbl173.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl173.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl173.Location = new System.Drawing.Point(79, 0);
		    lbl173.Margin = new System.Windows.Forms.Padding(0);
		    lbl173.Name = "lbl173";
		    lbl173.Size = new System.Drawing.Size(16, 15);
		    lbl173.TabIndex = 3;
		    lbl173.Text = "O";
            // 
		    // lbl174
		    // 
		    lbl174.AutoSize = true;
            lbl174.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl174.Location = new System.Drawing.Point(95, 0);
		    lbl174.Margin = new System.Windows.Forms.Padding(0);
		    lbl174.Name = "lbl174";
		    lbl174.Size = new System.Drawing.Size(248, 15);
		    lbl174.TabIndex = 6;
		    lbl174.Text = " to open the selected documents or drawings.";
            // 
		    // link17
		    // 
		    link17.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link17.AutoSize = true;
		    link17.LinkColor = System.Drawing.SystemColors.GrayText;
		    link17.Location = new System.Drawing.Point(343, 0);
		    link17.Margin = new System.Windows.Forms.Padding(0);
		    link17.Name = "link17";
		    link17.Size = new System.Drawing.Size(96, 15);
		    link17.TabIndex = 7;
		    link17.TabStop = true;
		    link17.Text = "More shortcuts...";
		    link17.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link17.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl16
		    // 
		    this.pnl16.Controls.Add(lbl170);
		    this.pnl16.Controls.Add(lbl171);
		    this.pnl16.Controls.Add(lbl172);
		    this.pnl16.Controls.Add(lbl173);
		    this.pnl16.Controls.Add(lbl174);
		    this.pnl16.Controls.Add(link17);
		    this.pnl16.Location = new System.Drawing.Point(0, 320);
		    this.pnl16.Name = "pnl16";
		    this.pnl16.Size = new System.Drawing.Size(600, 20);
		    this.pnl16.TabIndex = 16;
		    this.pnl16.Visible = false;
            // 
		    // lbl180
		    // 
		    lbl180.AutoSize = true;
            lbl180.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl180.Location = new System.Drawing.Point(0, 0);
		    lbl180.Margin = new System.Windows.Forms.Padding(0);
		    lbl180.Name = "lbl180";
		    lbl180.Size = new System.Drawing.Size(37, 15);
		    lbl180.TabIndex = 0;
		    lbl180.Text = "Press ";
            // 
		    // lbl181
		    // 
		    lbl181.AutoSize = true;
		    lbl181.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl181.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl181.Location = new System.Drawing.Point(37, 0);
		    lbl181.Margin = new System.Windows.Forms.Padding(0);
		    lbl181.Name = "lbl181";
		    lbl181.Size = new System.Drawing.Size(27, 15);
		    lbl181.TabIndex = 1;
		    lbl181.Text = "Ctrl";
            // 
		    // lbl182
		    // 
		    lbl182.AutoSize = true;
            lbl182.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl182.Location = new System.Drawing.Point(64, 0);
		    lbl182.Margin = new System.Windows.Forms.Padding(0);
		    lbl182.Name = "lbl182";
		    lbl182.Size = new System.Drawing.Size(15, 15);
		    lbl182.TabIndex = 2;
		    lbl182.Text = "+";
            // 
		    // lbl183
		    // 
		    lbl183.AutoSize = true;
		    lbl183.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl183.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl183.Location = new System.Drawing.Point(79, 0);
		    lbl183.Margin = new System.Windows.Forms.Padding(0);
		    lbl183.Name = "lbl183";
		    lbl183.Size = new System.Drawing.Size(34, 15);
		    lbl183.TabIndex = 3;
		    lbl183.Text = "Shift";
            // 
		    // lbl184
		    // 
		    lbl184.AutoSize = true;
            lbl184.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl184.Location = new System.Drawing.Point(113, 0);
		    lbl184.Margin = new System.Windows.Forms.Padding(0);
		    lbl184.Name = "lbl184";
		    lbl184.Size = new System.Drawing.Size(15, 15);
		    lbl184.TabIndex = 4;
		    lbl184.Text = "+";
            // 
		    // lbl185
		    // 
		    lbl185.AutoSize = true;
		    lbl185.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lbl185.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl185.Location = new System.Drawing.Point(128, 0);
		    lbl185.Margin = new System.Windows.Forms.Padding(0);
		    lbl185.Name = "lbl185";
		    lbl185.Size = new System.Drawing.Size(16, 15);
		    lbl185.TabIndex = 5;
		    lbl185.Text = "O";
            // 
		    // lbl186
		    // 
		    lbl186.AutoSize = true;
            lbl186.ForeColor = System.Drawing.SystemColors.GrayText;
		    lbl186.Location = new System.Drawing.Point(144, 0);
		    lbl186.Margin = new System.Windows.Forms.Padding(0);
		    lbl186.Name = "lbl186";
		    lbl186.Size = new System.Drawing.Size(240, 15);
		    lbl186.TabIndex = 6;
		    lbl186.Text = " to open a DWG in a new AutoCAD instance.";
            // 
		    // link18
		    // 
		    link18.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
		    link18.AutoSize = true;
		    link18.LinkColor = System.Drawing.SystemColors.GrayText;
		    link18.Location = new System.Drawing.Point(384, 0);
		    link18.Margin = new System.Windows.Forms.Padding(0);
		    link18.Name = "link18";
		    link18.Size = new System.Drawing.Size(96, 15);
		    link18.TabIndex = 8;
		    link18.TabStop = true;
		    link18.Text = "More shortcuts...";
		    link18.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
		    link18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHelpShortcuts);
            // 
		    // pnl17
		    // 
		    this.pnl17.Controls.Add(lbl180);
		    this.pnl17.Controls.Add(lbl181);
		    this.pnl17.Controls.Add(lbl182);
		    this.pnl17.Controls.Add(lbl183);
		    this.pnl17.Controls.Add(lbl184);
		    this.pnl17.Controls.Add(lbl185);
		    this.pnl17.Controls.Add(lbl186);
		    this.pnl17.Controls.Add(link18);
		    this.pnl17.Location = new System.Drawing.Point(0, 340);
		    this.pnl17.Name = "pnl17";
		    this.pnl17.Size = new System.Drawing.Size(600, 20);
		    this.pnl17.TabIndex = 17;
		    this.pnl17.Visible = false;
            // 
		    // CtlTipOfTheDay
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl00);
            this.Controls.Add(this.pnl01);
            this.Controls.Add(this.pnl02);
            this.Controls.Add(this.pnl03);
            this.Controls.Add(this.pnl04);
            this.Controls.Add(this.pnl05);
            this.Controls.Add(this.pnl06);
            this.Controls.Add(this.pnl07);
            this.Controls.Add(this.pnl08);
            this.Controls.Add(this.pnl09);
            this.Controls.Add(this.pnl10);
            this.Controls.Add(this.pnl11);
            this.Controls.Add(this.pnl12);
            this.Controls.Add(this.pnl13);
            this.Controls.Add(this.pnl14);
            this.Controls.Add(this.pnl15);
            this.Controls.Add(this.pnl16);
            this.Controls.Add(this.pnl17);
            this.Name = "CtlTipOfTheDay";
            this.Size = new System.Drawing.Size(600, 800);
            this.pnl00.ResumeLayout(false);
            this.pnl00.PerformLayout();
            this.pnl01.ResumeLayout(false);
            this.pnl01.PerformLayout();
            this.pnl02.ResumeLayout(false);
            this.pnl02.PerformLayout();
            this.pnl03.ResumeLayout(false);
            this.pnl03.PerformLayout();
            this.pnl04.ResumeLayout(false);
            this.pnl04.PerformLayout();
            this.pnl05.ResumeLayout(false);
            this.pnl05.PerformLayout();
            this.pnl06.ResumeLayout(false);
            this.pnl06.PerformLayout();
            this.pnl07.ResumeLayout(false);
            this.pnl07.PerformLayout();
            this.pnl08.ResumeLayout(false);
            this.pnl08.PerformLayout();
            this.pnl09.ResumeLayout(false);
            this.pnl09.PerformLayout();
            this.pnl10.ResumeLayout(false);
            this.pnl10.PerformLayout();
            this.pnl11.ResumeLayout(false);
            this.pnl11.PerformLayout();
            this.pnl12.ResumeLayout(false);
            this.pnl12.PerformLayout();
            this.pnl13.ResumeLayout(false);
            this.pnl13.PerformLayout();
            this.pnl14.ResumeLayout(false);
            this.pnl14.PerformLayout();
            this.pnl15.ResumeLayout(false);
            this.pnl15.PerformLayout();
            this.pnl16.ResumeLayout(false);
            this.pnl16.PerformLayout();
            this.pnl17.ResumeLayout(false);
            this.pnl17.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
