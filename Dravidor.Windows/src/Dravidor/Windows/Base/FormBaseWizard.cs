 /*
  * Base form for step-by-step wizards. Subclasses register pages with AddPage, and the Back, Next
  * and Cancel buttons move through the WizardPages collection. When the form loads with no current
  * page, NextAsync opens the first page. Next asks the current page whether it may be left,
  * unbinds it, moves past pages that ask to be skipped and shows the new page; if the page cannot
  * be shown, it steps back and rebinds. On the last page or a commit page, Next shows the commit
  * text; pressing it there calls Commit, which hides Back and Next and turns Cancel into Close.
  * Status text goes to a label that can be animated out, or to an optional CtlStatus spinner
  * docked in the button panel.
  */
 using Dravidor.Windows.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows.Base;

public class FormBaseWizard : FormBase, IHasCtlStatus {
    private const string AMPERSAND = "&";
    private const string RIGHT_ARROW = " >";
    private const string LEFT_ARROW = "< ";

    private WizardPages m_pages = new WizardPages();
    /// <summary>
    /// Defaults to the localised Finish text with an access-key ampersand. A new CommitText value
    /// shows only the next time SetNextButtonCommit runs.
    /// </summary>
    private string m_commitText = $"{AMPERSAND}{StringsWin.Finish}";
    /// <summary>
    /// Captured in OnLoad so the Status setter can put the label back after a timeout animation has
    /// moved it or changed its colour.
    /// </summary>
    private Point m_statusLocation;
    private Color m_statusForeColour;
    /// <summary>
    /// Holds the animator currently running on lblStatus; each SetStatusAndTimeOut call replaces
    /// it.
    /// </summary>
    private ControlAnimator m_statusAnimator;
    private Panel pnlPrompt;
    protected Panel pnlButtons;
    private BtnButton btnBack;
    private BtnButton btnNext;
    private BtnButton btnCancel;
    protected LblHeadingLrg lblPrompt;
    protected LblLabel lblStatus;
    private LblLine lblLineTop;
    private LblLine lblLineBottom;
    private LblLabel lblSpacerAboveButtons;
    private Panel pnlBackNextCancel;

    private System.ComponentModel.IContainer components = null;

    public FormBaseWizard() {
        InitializeComponent();
        // UseCtlStatus is virtual and is read here, in the base constructor, so an override runs
        // before the derived constructor body has run.
        if (UseCtlStatus) AddCtlStatus();
        CancelIsClose = false;
        SetNextButtonNext();
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        m_statusLocation = lblStatus.Location;
        m_statusForeColour = lblStatus.ForeColor;

        // Opens the first page without awaiting it.
        if (CurrentPage == null) _ = NextAsync();
    }

    protected override void OnShown(EventArgs e) {
        // The separator lines are coloured at Shown time, once the parent background colour is
        // final.
        if (lblLineTop.Parent != null) lblLineTop.ForeColor = lblLineTop.Parent.BackColor.Darken(15);
        if (lblLineBottom.Parent != null) lblLineBottom.ForeColor = lblLineBottom.Parent.BackColor.Darken(15);
        base.OnShown(e);
        // In the designer, no page is shown and the top-most logic does not run.
        if (DesignMode) return;
        if (CurrentPage != null) CurrentPage.OnShown();
        _ = this.EnsureTopMostAsync(100);
    }

    public string Prompt {
        get => lblPrompt.Text;

        set {
            // The prompt is hidden before the text changes so that LeftWithFadeIn animates the new
            // text in.
            lblPrompt.Visible = false;
            lblPrompt.Text = value;
            ControlAnimator.LeftWithFadeIn(lblPrompt, 0, 7, true);
        }
    }

    public string Status {
        get => lblStatus.Text;

        set {
            lblStatus.Text = value;
            lblStatus.Visible = true;
            // Restores the position and colour captured in OnLoad, undoing any move made by a
            // previous timeout animation.
            lblStatus.Location = m_statusLocation;
            lblStatus.ForeColor = m_statusForeColour;
        }
    }

    public void SetStatusAndTimeOut(string status) {
        // Stops and disposes the previous animator so that two animations never drive the label at
        // the same time.
        if (m_statusAnimator != null) {
            m_statusAnimator.Stop();
            m_statusAnimator.Dispose();
        }

        Status = status;
        m_statusAnimator = new ControlAnimator(lblStatus, 1750, 40, true, true, true, ControlAnimator.Animation.Down);
        m_statusAnimator.Start();
    }

    public CtlStatus CtlStatus { get; private set; }

    protected virtual bool UseCtlStatus => true;

    protected bool HasCtlStatus => CtlStatus != null;

    protected void AddCtlStatus() {
        if (DesignMode) return;
        // CtlStatus is created once; the Contains check stops it from being added to the panel
        // twice.
        if (CtlStatus == null) CtlStatus = new CtlStatus();
        if (!pnlButtons.Controls.Contains(CtlStatus)) {
            CtlStatus.Dock = DockStyle.Left;
            CtlStatus.Padding = new Padding(12, 0, 0, 0);
            pnlButtons.Controls.Add(CtlStatus);
            // Controls at the back of the z-order dock first. This keeps the top-docked line
            // across the full width, above CtlStatus, which is docked to the left.
            lblLineBottom.SendToBack();
        }
    }

    public void SetStatusAndShowProgressSpinner(string status, bool appendEllipsis = true) {
        if (!HasCtlStatus) return;
        CtlStatus.SetStatusAndShowProgressSpinner(status, appendEllipsis);
        // DoEvents lets the status repaint before the caller carries on with synchronous work.
        Application.DoEvents();
    }

    public void ClearStatusAndHideProgressSpinner() {
        if (!HasCtlStatus) return;
        CtlStatus.ClearStatusAndHideProgressSpinner();
    }

    public void SetLoadingStatusAndShowProgressSpinner() {
        if (!HasCtlStatus) return;
        CtlStatus.BeforeLoading();
        Application.DoEvents();
    }

    protected void AddPage(WizardPage page) {
        page.Wizard = this;
        m_pages.Add(page);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected WizardPage CurrentPage {
        get => m_pages.Current;

        set => m_pages.Current = value;
    }

    public bool IsCurrentPage(WizardPage page) => page == CurrentPage;

    protected virtual void Back() {
        // Does nothing on the first page.
        if (m_pages.IsFirst) return;
        m_pages.Current.UnbindUI();
        // Leaving the last page or a commit page puts the Next label back.
        if (m_pages.IsLast || m_pages.Current.IsCommitPage) SetNextButtonNext();
        m_pages.MoveBack();
        while (m_pages.Current.SkipPage) m_pages.MoveBack();
        m_pages.Current.ShowPage();
        // Next is enabled again in case the page that was left had disabled it.
        NextEnabled = true;
        if (m_pages.IsFirst) BackVisible = false;
    }

    protected virtual async Task NextAsync() {
        var currentPage = CurrentPage;
        if (m_pages.HasNext) {
            if (currentPage != null) {
                // NO await here
                if (!currentPage.BeforePageLeave()) return;
                currentPage.UnbindUI();
            }

            m_pages.MoveNext();
            // Records whether the page first entered asked to be skipped. A failed ShowPage uses
            // this to decide whether to walk back over skipped pages.
            var pageSkipped = await m_pages.Current.CheckSkipPageAsync();
            while (await m_pages.Current.CheckSkipPageAsync()) m_pages.MoveNext();
            // Rollback example: from A, page B is skipped and C is entered; if C.ShowPage returns
            // false, MoveBack lands on B; since pageSkipped is true, B (with SkipPage set) is
            // passed over back to A, which is rebound.
            if (!m_pages.Current.ShowPage()) {
                m_pages.MoveBack();
                if (pageSkipped) {
                    while (m_pages.Current.SkipPage) m_pages.MoveBack();
                }

                m_pages.Current.BindUI();
                return;
            }

            // When the first page is shown (no previous page), Back is hidden and disabled.
            BackVisible = BackEnabled = currentPage != null;
            if (currentPage != null) currentPage.Visible = false;
            if (m_pages.IsLast || m_pages.Current.IsCommitPage) SetNextButtonCommit();
        }

        // Tests the page being left. On a last commit page, HasNext is false, so navigation is
        // skipped and Commit runs directly.
        if (currentPage != null && (currentPage.IsCommitPage || currentPage.IsRetryCommitPage)) Commit();
    }

    protected virtual void Cancel() {
        // On a modal form, the Cancel button's DialogResult closes the form; only a non-modal form
        // sets the result and closes it here.
        CurrentPage.UnbindUI();
        if (!Modal) {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    protected virtual void Commit() {
        // Checks the page that is now current, so a retry-commit page relabels Next as Retry.
        if (m_pages.Current.IsRetryCommitPage) SetNextButtonRetry();
        BackVisible = false;
        NextVisible = false;
        CancelIsClose = true;
    }

    /// <summary>
    /// Undoes Commit, for example after a failed commit, so the user can go back or try again.
    /// </summary>
    protected void Uncommit(bool setNextButtonRetry) {
        if (setNextButtonRetry) SetNextButtonRetry();
        BackVisible = true;
        NextVisible = true;
        CancelIsClose = false;
    }

    protected BtnButton BtnBack => btnBack;

    protected BtnButton BtnNext => btnNext;

    protected BtnButton BtnCancel => btnCancel;

    public bool BackEnabled {
        get => btnBack.Enabled;
        set => btnBack.Enabled = value;
    }

    public bool NextEnabled {
        get => btnNext.Enabled;
        set => btnNext.Enabled = value;
    }

    public bool BackVisible {
        get => btnBack.Visible;
        set => btnBack.Visible = value;
    }

    public bool NextVisible {
        get => btnNext.Visible;
        set => btnNext.Visible = value;
    }

    public void SetAsBusy() {
        btnCancel.Enabled = false;
        Cursor = Cursors.WaitCursor;
    }

    public void SetAsNormal() {
        btnCancel.Enabled = true;
        Cursor = Cursors.Default;
    }

    [EditorBrowsable]
    public bool CancelIsClose {
        // There is no separate field; the state is read back by comparing the button's text.
        get => btnCancel.Text == $"{AMPERSAND}{Business.StringsBiz.Close}";

        set => btnCancel.Text = value ? $"{AMPERSAND}{Business.StringsBiz.Close}" : $"{AMPERSAND}{StringsWin.Cancel}";
    }

    [EditorBrowsable]
    public string CommitText {
        get => m_commitText;

        set => m_commitText = value;
    }

    private void SetNextButtonNext() => btnNext.Text = $"{AMPERSAND}{StringsWin.Next}{RIGHT_ARROW}";

    private void SetNextButtonCommit() => btnNext.Text = m_commitText;

    private void SetNextButtonRetry() => btnNext.Text = $"{AMPERSAND}{StringsWin.Retry}";

    private void Back(object sender, EventArgs e) => Back();

    /// <summary>
    /// The click handler starts navigation without awaiting the task.
    /// </summary>
    private void Next(object sender, EventArgs e) => _ = NextAsync();

    private void Cancel(object sender, EventArgs e) => Cancel();

    protected void RemoveHorizontalLines() {
        pnlPrompt.Controls.Remove(lblLineTop);
        pnlButtons.Controls.Remove(lblLineBottom);
        // Reduces the panel height by the line's height so the removed line leaves no gap.
        pnlButtons.Height -= lblLineBottom.Height;
    }

    protected void RemoveSpacerAboveButtons() {
        pnlButtons.Controls.Remove(lblSpacerAboveButtons);
        pnlButtons.Height -= lblSpacerAboveButtons.Height;
    }

    /// <summary>
    /// F1 help is passed to the current page.
    /// </summary>
    protected override void OnHelpRequested(object sender, HelpEventArgs hlpevent) => CurrentPage.ShowHelp();

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        pnlPrompt = new Panel();
        lblPrompt = new LblHeadingLrg();
        lblLineTop = new LblLine();
        pnlButtons = new Panel();
        pnlBackNextCancel = new Panel();
        btnBack = new BtnButton();
        btnNext = new BtnButton();
        btnCancel = new BtnButton();
        lblStatus = new LblLabel();
        lblSpacerAboveButtons = new LblLabel();
        lblLineBottom = new LblLine();
        var lblSpacerBack = new LblLabel();
        var lblSpacerNext = new LblLabel();
        pnlPrompt.SuspendLayout();
        pnlButtons.SuspendLayout();
        pnlBackNextCancel.SuspendLayout();
        SuspendLayout();
        // 
        // lblSpacerBack
        // 
        lblSpacerBack.Dock = DockStyle.Right;
        lblSpacerBack.Location = new System.Drawing.Point(75, 0);
        lblSpacerBack.Name = "lblSpacerBack";
        lblSpacerBack.Size = new System.Drawing.Size(6, 23);
        lblSpacerBack.TabIndex = 1;
        // 
        // lblSpacerNext
        // 
        lblSpacerNext.Dock = DockStyle.Right;
        lblSpacerNext.Location = new System.Drawing.Point(156, 0);
        lblSpacerNext.Name = "lblSpacerNext";
        lblSpacerNext.Size = new System.Drawing.Size(6, 23);
        lblSpacerNext.TabIndex = 3;
        // 
        // pnlPrompt
        // 
        pnlPrompt.Controls.Add(lblPrompt);
        pnlPrompt.Controls.Add(lblLineTop);
        pnlPrompt.Dock = DockStyle.Top;
        pnlPrompt.Location = new System.Drawing.Point(0, 0);
        pnlPrompt.Name = "pnlPrompt";
        pnlPrompt.Size = new System.Drawing.Size(624, 60);
        pnlPrompt.TabIndex = 0;
        // 
        // lblPrompt
        // 
        lblPrompt.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(7, 12);
        lblPrompt.Margin = new Padding(7, 12, 7, 3);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(89, 32);
        lblPrompt.TabIndex = 0;
        lblPrompt.Text = "Prompt";
        // 
        // lblLineTop
        // 
        lblLineTop.Dock = DockStyle.Bottom;
        lblLineTop.Location = new System.Drawing.Point(0, 59);
        lblLineTop.Name = "lblLineTop";
        lblLineTop.Size = new System.Drawing.Size(624, 1);
        lblLineTop.TabIndex = 100;
        // 
        // pnlButtons
        // 
        pnlButtons.BackColor = SystemColors.Control;
        pnlButtons.Controls.Add(pnlBackNextCancel);
        pnlButtons.Controls.Add(lblStatus);
        pnlButtons.Controls.Add(lblSpacerAboveButtons);
        pnlButtons.Controls.Add(lblLineBottom);
        pnlButtons.Dock = DockStyle.Bottom;
        pnlButtons.Location = new System.Drawing.Point(0, 319);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new System.Drawing.Size(624, 42);
        pnlButtons.TabIndex = 1;
        // 
        // pnlBackNextCancel
        // 
        pnlBackNextCancel.AutoSize = true;
        pnlBackNextCancel.Controls.Add(btnBack);
        pnlBackNextCancel.Controls.Add(lblSpacerBack);
        pnlBackNextCancel.Controls.Add(btnNext);
        pnlBackNextCancel.Controls.Add(lblSpacerNext);
        pnlBackNextCancel.Controls.Add(btnCancel);
        pnlBackNextCancel.Dock = DockStyle.Right;
        pnlBackNextCancel.Location = new System.Drawing.Point(375, 7);
        pnlBackNextCancel.Name = "pnlBackNextCancel";
        pnlBackNextCancel.Padding = new Padding(0, 0, 12, 12);
        pnlBackNextCancel.Size = new System.Drawing.Size(249, 35);
        pnlBackNextCancel.TabIndex = 100;
        // 
        // btnBack
        // 
        btnBack.Dock = DockStyle.Right;
        btnBack.Location = new System.Drawing.Point(0, 0);
        btnBack.MinimumSize = new System.Drawing.Size(75, 23);
        btnBack.Name = "btnBack";
        btnBack.Size = new System.Drawing.Size(75, 23);
        btnBack.TabIndex = 0;
        btnBack.Text = "< &Back";
        btnBack.UseVisualStyleBackColor = false;
        btnBack.Click += Back;
        // 
        // btnNext
        // 
        btnNext.Dock = DockStyle.Right;
        btnNext.Location = new System.Drawing.Point(81, 0);
        btnNext.MinimumSize = new System.Drawing.Size(75, 23);
        btnNext.Name = "btnNext";
        btnNext.Size = new System.Drawing.Size(75, 23);
        btnNext.TabIndex = 2;
        btnNext.Text = "&Next >";
        btnNext.UseVisualStyleBackColor = false;
        btnNext.Click += Next;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Dock = DockStyle.Right;
        btnCancel.Location = new System.Drawing.Point(162, 0);
        btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "&Cancel";
        btnCancel.UseVisualStyleBackColor = false;
        btnCancel.Click += Cancel;
        // 
        // lblStatus
        // 
        lblStatus.AutoSize = true;
        lblStatus.ForeColor = SystemColors.GrayText;
        lblStatus.Location = new System.Drawing.Point(9, 11);
        lblStatus.Name = "lblStatus";
        lblStatus.Size = new System.Drawing.Size(0, 15);
        lblStatus.TabIndex = 0;
        // 
        // lblSpacerAboveButtons
        // 
        lblSpacerAboveButtons.Dock = DockStyle.Top;
        lblSpacerAboveButtons.Location = new System.Drawing.Point(0, 1);
        lblSpacerAboveButtons.Name = "lblSpacerAboveButtons";
        lblSpacerAboveButtons.Size = new System.Drawing.Size(624, 6);
        lblSpacerAboveButtons.TabIndex = 102;
        // 
        // lblLineBottom
        // 
        lblLineBottom.Dock = DockStyle.Top;
        lblLineBottom.Location = new System.Drawing.Point(0, 0);
        lblLineBottom.Name = "lblLineBottom";
        lblLineBottom.Size = new System.Drawing.Size(624, 1);
        lblLineBottom.TabIndex = 101;
        // 
        // FormBaseWizard
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        ClientSize = new System.Drawing.Size(624, 361);
        Controls.Add(pnlButtons);
        Controls.Add(pnlPrompt);
        MinimumSize = new System.Drawing.Size(640, 400);
        Name = "FormBaseWizard";
        ShowIcon = false;
        ShowInTaskbar = false;
        Text = "FormBaseWizard";
        pnlPrompt.ResumeLayout(false);
        pnlPrompt.PerformLayout();
        pnlButtons.ResumeLayout(false);
        pnlButtons.PerformLayout();
        pnlBackNextCancel.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
