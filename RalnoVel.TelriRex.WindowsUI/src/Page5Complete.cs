/*
 * Runs the last stage of issue creation against the wizard's OutIssue: a chain of save, document
 * generation, file copy or zip, web portal upload and email steps, refreshing a grid of task
 * completion flags as it goes. Process is the entry point. It awaits ProcessAsync, then restores
 * the wizard and shows Next only while some task is still incomplete, so the page can be run
 * again. Most step helpers run their business call on a background thread through Task.Run. On
 * failure they show their own error dialog and return false, which ends the chain at that step.
 * BindUI re-reads the task list and sets the open, print and folder buttons from the saved state.
 * The remaining handlers open or print the generated advices, open the issue folder or show the
 * email manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using Dravidor.Windows;
using Dravidor.Office;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Last wizard page. It runs the issue tasks in order and shows each task's completion in the
  /// grid.
  /// </summary>
  public class Page5Complete : PageBaseOutIssueCreate
  {
    #region Fields

    private Grid grid;
    private BindingSource bindTaskList;
    private DataGridViewImageColumn colCompleted;
    private DataGridViewTextBoxColumn colDescription;
    private BtnLightweight btnEmailManager;
    private Panel pnlTop;
    private Panel pnlGrid;
    private BtnLightweight btnPrint;
    private ToolTip toolTip;
    private FlowLayoutPanel pnlFlow;
    private BtnLightweight btnOpenFileLocation;
    private BtnLightweight btnOpen;
    private ContextMenuStrip menuOpen;
    private ToolStripMenuItem menuOpenIssueAdvice;
    private ToolStripMenuItem menuOpenTransmittalAdvices;
    private ContextMenuStrip menuPrint;
    private ToolStripMenuItem menuPrintIssueAdvice;
    private ToolStripMenuItem menuPrintTransmittalAdvices;

    /// <summary>
    /// One 16x16 bitmap shared by every instance of the page. OnGridCellFormatting returns it for
    /// incomplete rows.
    /// </summary>
    private static Bitmap s_blank = new Bitmap(16, 16);
    /// <summary>
    /// Holds the task list bound by the latest BindUI call. Process reads AllCompleted from it
    /// after the run, so its state reflects whatever BindUI saw last.
    /// </summary>
    private CtTaskList m_taskList = null;
    /// <summary>
    /// Kept between clicks so ShowEmailManager can show the same window again instead of opening a
    /// second one.
    /// </summary>
    private FormEmailManager m_formEmailManager = null;

    #endregion
    #region Constructor

    /// <summary>
    /// The prompt starts as the in-progress text. Process replaces it through Wizard.Prompt with
    /// success or failure text once the run ends.
    /// </summary>
    public Page5Complete()
    {
      InitializeComponent();
      this.Prompt = StringsCtw.IssuePageCompleteInProgress;
    }

    #endregion
    #region Public

    public override string HelpKeyword => "create-issuse-creating-issue";

    /// <summary>
    /// Marks the page as a retry commit page. The saved-flag guards in ProcessAsync are what let a
    /// rerun continue from the first unfinished step instead of repeating finished ones.
    /// </summary>
    public override bool IsRetryCommitPage => true;

    public override void BindUI()
    {
      // The task list is fetched again on every call because OutIssue may have been replaced by a
      // save. The buttons follow the current saved state.
      bindTaskList.DataSource = m_taskList = OutIssue.GetTaskList();
      // Open file location is enabled only once the issue folder exists.
      btnOpenFileLocation.Enabled = Directory.Exists(OutIssue.FolderPath);

      // Open and print depend on the issue advice having been saved, while the folder button
      // depends only on the folder existing. The folder can therefore be available before any
      // advice exists.
      bool isIssueCreated = OutIssue.IsAdviceSaved;
      btnOpen.Enabled = isIssueCreated;
      btnPrint.Enabled = isIssueCreated;
    }

    /// <summary>
    /// Nothing to release here. The binding source keeps the last task list until BindUI assigns a
    /// new one.
    /// </summary>
    public override void UnbindUI()
    {
    }

    /// <summary>
    /// Runs the whole process, then shows Next only when some task is still incomplete, so the user
    /// can retry.
    /// </summary>
    internal async void Process()
    {
      // Process is async void, so callers cannot await it. The busy state set at the start of
      // ProcessAsync is cleared here after any of ProcessAsync's early returns as well as after a
      // full run.
      await ProcessAsync();
      this.Wizard.SetAsNormal();
      // Example: if the CSV step fails, its task stays incomplete, AllCompleted is false, Next is
      // shown with the failure prompt, and a rerun starts again at the CSV step.
      bool allCompleted = m_taskList.AllCompleted;
      this.Wizard.NextVisible = !allCompleted;
      this.Wizard.Prompt = allCompleted ? StringsCtw.IssuePageCompleteSuccess : StringsCtw.IssuePageCompleteFailed;

      // Runs whether or not every task completed.
      if (OutIssue.EmailType == OutIssueEmailType.SendWithOutlook)
        Dravidor.Office.OutlookExtensions.GarbageCollect();
    }

    #endregion
    #region Private - UI steps

    /// <summary>
    /// Each step is guarded by its own saved flag, so a rerun of this retry page skips finished
    /// steps and resumes at the first unfinished one. Any failure returns at once, leaving later
    /// steps undone and the task list incomplete.
    /// </summary>
    private async Task ProcessAsync()
    {
      // Paired with SetAsNormal in Process, which runs after ProcessAsync returns by any path.
      this.Wizard.SetAsBusy();

      // save issue first
      if (OutIssue.IsDirty)
      {
        // Saving comes first because SaveIssueAsync replaces OutIssue. Every later step must run
        // on the saved instance.
        bool acc = await this.SaveIssueAsync();
        if (!acc)
          return;
      }

      // BindUI after each stage refreshes the grid's completion marks and the button states while
      // the run is still going.
      BindUI();

      // create issue advice
      if (!OutIssue.IsAdviceSaved)
      {
        bool acc = await this.CreateIssueAdviceAsync();
        if (!acc)
          return;
      }

      BindUI();

      // create csv data file
      if (!OutIssue.CsvDataFileSaved)
      {
        bool acc = await this.CreateCsvDataFileAsync();
        if (!acc)
          return;
      }

      BindUI();

      // create transmittal advices
      foreach (OutTransmittal transmittal in OutIssue.Transmittals)
      {
        if (!transmittal.IsAdviceSaved)
        {
          bool acc = await this.CreateTransmittalAdviceAsync(transmittal);
          if (!acc)
            return;
        }
      }

      BindUI();

      // copy item files
      if (!OutIssue.ZipTransmittalItems)
      {
        foreach (OutTransmittal transmittal in OutIssue.Transmittals)
        {
          if (!transmittal.IsItemFilesCopied)
          {
            bool acc = await this.CopyItemFilesAsync(transmittal);
            if (!acc)
              return;
          }
        }
      }

      BindUI();

      // create zip files
      if (OutIssue.ZipTransmittalItems)
      {
        foreach (OutTransmittal transmittal in OutIssue.Transmittals)
        {
          if (!transmittal.IsZipFileSaved)
          {
            bool acc = await this.CreateTransmittalZipAsync(transmittal);
            if (!acc)
              return;
          }
        }
      }

      BindUI();

      // Web portal
      if (OutIssue.RecipientsEmail.HasWebPortalRecipients)
      {
        // create accounts
        if (!OutIssue.IsWebPortalAccountsCreated)
        {
          bool acc = await this.CreateWebPortalAccountsAsync();
          if (!acc)
            return;

          BindUI();
        }

        // upload issue advice
        if (!OutIssue.IsWebPortalAdviceUploaded)
        {
          bool acc = await this.UploadWebPortalIssueAdviceAsync();
          if (!acc)
            return;

          BindUI();
        }

        // upload files
        foreach (OutTransmittal transmittal in OutIssue.Transmittals)
        {
          if (!transmittal.IsFilesUploaded)
          {
            bool acc = await this.UploadWebPortalFilesAsync(transmittal);
            if (!acc)
              return;

            BindUI();
          }
        }

        // upload issue details
        if (!OutIssue.IsWebPortalIssueDetailsUploaded)
        {
          bool acc = await this.UploadWebPortalIssueDetailsAsync();
          if (!acc)
            return;

          BindUI();
        }

        // upload transmittal details
        foreach (OutTransmittal transmittal in OutIssue.Transmittals)
        {
          if (!transmittal.IsWebPortalDetailsUploaded)
          {
            bool acc = await this.UploadWebPortalTransmittalDetailsAsync(transmittal);
            if (!acc)
              return;

            BindUI();
          }
        }
        // upload recipient data
        if (!OutIssue.IsWebPortalRecipientDetailsUploaded)
        {
          bool acc = await this.UploadWebPortalRecipientDetailsAsync();
          if (!acc)
            return;

          BindUI();
        }
      }

      // email issue and transmittal advices
      if (OutIssue.IsEmailTypeDontSend)
        return;
      // With no email sending, ProcessAsync returns before the final BindUI, so the grid keeps the
      // state from the last BindUI inside the run.
      if (OutIssue.EmailType == OutIssueEmailType.SendNowWithTelriRex)
      {
        if (!OutIssue.AdviceEmailSent)
        {
          try
          {
            // Unlike the Outlook branch, the issue advice email is tried once here with no retry
            // loop. A failure shows the error and ends the run before any transmittal email is
            // sent.
            await Task.Run(() => OutIssue.SendIssueAdviceEmail());
          }
          catch (Exception ex)
          {
            FormMessage.ShowError(StringsCtw.IssueAdviceEmailError, ex);
            return;
          }
          BindUI();
        }

        foreach (OutTransmittal transmittal in OutIssue.Transmittals)
        {
          // The returned bool is not checked, so one transmittal's email failure does not stop the
          // emails for the transmittals after it.
          await this.SendTransmittalEmailAsync(transmittal);
          BindUI();
        }
      }
      else if (OutIssue.EmailType == OutIssueEmailType.SendWithOutlook)
      {
        // ReverseIterator with index
        OutTransmittals transmittals = OutIssue.Transmittals;
        // The Outlook branch sends transmittal emails from the last transmittal to the first, then
        // sends the issue advice. Each transmittal is tried whether or not the previous one
        // succeeded.
        for (int i = transmittals.Count - 1; i >= 0; i--)
        {
          OutTransmittal transmittal = transmittals[i];
          await this.SendTransmittalEmailAsync(transmittal);
          BindUI();
        }
        if (!OutIssue.AdviceEmailSent)
        {
          // Only this branch uses SendIssueAdviceEmailAsync, with its ten attempts and rising
          // pauses.
          await this.SendIssueAdviceEmailAsync();
          BindUI();
        }
      }

      // Reached only when an email type was handled. It refreshes the grid after the last email
      // step.
      BindUI();
    }

    /// <summary>
    /// Returns false after showing the save-failed message, which stops ProcessAsync or, through
    /// UploadWebPortalRecipientDetailsAsync, marks the recipient step as failed.
    /// </summary>
    private async Task<bool> SaveIssueAsync()
    {
      // CSLA refuses to save an object whose edit level is above zero, so pending edits are
      // applied first.
      if (OutIssue.IsEditLevelGT0)
        OutIssue.ApplyEdit();
      try
      {
        // CSLA save returns a new instance, so the result must replace OutIssue or later steps
        // would work on the stale object.
        OutIssue = await OutIssue.SaveAsync();
      }
      catch (Exception ex)
      {
        // The message names the object with the lower-cased issue text.
        UIHelper.ShowSaveFailedMessage(StringsCtb.Issue.ToLower(), ex);
        return false;
      }
      // The save has already succeeded, so a failure in the saved-object notification must not
      // report the save as failed.
      try
      {
        ObjectEventHelper.Instance.OnObjectSaved(this, OutIssue);
      }
      catch
      {
        // ignore
      }
      return true;
    }

    private async Task<bool> CreateIssueAdviceAsync()
    {
      try
      {
        OutIssueAdviceTemplate template = FormOutIssueCreate.TryGetOutIssueAdviceTemplate();
        // A null template ends the run without an error message here.
        if (template is null)
          return false;
        // Running on the thread pool keeps the wizard responsive. An exception thrown inside the
        // lambda surfaces at the await and is handled by the catch below.
        await Task.Run(() =>
        {
          OutIssue.CreateAdvice(template);
        });
      }
      catch (Exception ex)
      {
        // The error text combines the object kind with the DOCX file name that the advice would
        // have been saved under.
        string msg = string.Format(StringsCtw.DocumentSaveFailed, StringsCtb.IssueAdvice.ToLower(), OutIssue.AdviceFileNameDocx);
        FormMessage.ShowError(msg, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> CreateCsvDataFileAsync()
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.CreateCsvDataFile();
        });
      }
      catch (Exception ex)
      {
        // The CSV message uses a shared business string for the object kind and the issue's CSV
        // file name.
        string msg = string.Format(StringsCtw.DocumentSaveFailed, Dravidor.Business.StringsBiz.CsvDataFile, OutIssue.CsvDataFileName);
        FormMessage.ShowError(msg, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> CreateTransmittalAdviceAsync(OutTransmittal transmittal)
    {
      IProjectConfig project = this.FormOutIssueCreate.Project;
      OutIssue issue = this.OutIssue;
      try
      {
        OutIssueAdviceTemplate template = FormOutIssueCreate.TryGetOutIssueAdviceTemplate();
        // The template is fetched again for each transmittal. A null template ends the run without
        // an error message here.
        if (template is null)
          return false;
        await Task.Run(() =>
        {
          // Each transmittal builds its own advice from the same template type used for the issue
          // advice.
          transmittal.CreateAdvice(template);
        });
      }
      catch (Exception ex)
      {
        string msg = string.Format(StringsCtw.DocumentSaveFailed, StringsCtb.TransmittalAdvice.ToLower(), transmittal.AdviceFileNameDocx);
        FormMessage.ShowError(msg, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> CreateTransmittalZipAsync(OutTransmittal transmittal)
    {
      try
      {
        // An IOException offers Retry or Cancel and repeats until the zip succeeds or the user
        // cancels. Any other exception ends the step with the generic zip error.
        while (true)
        {
          try
          {
            await Task.Run(() =>
            {
              transmittal.CreateZip();
            });
            break;
          }
          catch (IOException ioex)
          {
            // Retry logic if file is locked
            FormMessage form = new FormMessage();
            form.SetError(ioex, false);
            form.Caption = StringsCtw.ZipErrorCaption;
            form.IsRetryVisible = true;
            form.IsCancelVisible = true;
            // Any dialog result other than Retry, including closing the dialog, counts as cancel.
            // It returns false without the generic zip error below.
            if (form.ShowDialog() == DialogResult.Retry)
            {
              continue;
            }
            return false;
          }
        }
      }
      catch (Exception ex)
      {
        // Only non-IO exceptions reach here, since IOException is handled inside the retry loop.
        string msg = string.Format(StringsCtw.ZipCreationFailed, StringsCtb.Transmittal.ToLower(), transmittal.ZipFileName);
        FormMessage.ShowError(msg, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> CopyItemFilesAsync(OutTransmittal transmittal)
    {
      try
      {
        // Same Retry or Cancel loop as for zips, applied to copying the item files.
        while (true)
        {
          try
          {
            await Task.Run(() =>
            {
              transmittal.CopyItemFiles();
            });
            break;
          }
          catch (IOException ioex)
          {
            // Retry logic if file is locked
            FormMessage form = new FormMessage();
            form.SetError(ioex, false);
            form.Caption = StringsCtw.CopyTransmittalFilesCaption;
            form.IsRetryVisible = true;
            form.IsCancelVisible = true;
            if (form.ShowDialog() == DialogResult.Retry)
            {
              continue;
            }
            // Cancel after a locked-file error returns false without also showing the generic copy
            // failure.
            return false;
          }
        }
      }
      catch (Exception ex)
      {
        // The copy failure message identifies the transmittal by its Number.
        string msg = string.Format(StringsCtw.Transmittal0CopyFilesFailed, transmittal.Number);
        FormMessage.ShowError(msg, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> CreateWebPortalAccountsAsync()
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.CreateWebPortalAccounts();
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.CreateWebPortalAccountsError, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> UploadWebPortalIssueAdviceAsync()
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.UploadIssueAdvice();
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.UploadIssueAdviceError, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> UploadWebPortalFilesAsync(OutTransmittal transmittal)
    {
      try
      {
        await Task.Run(() =>
        {
          // File uploads go through OutIssue with the transmittal passed in, one transmittal per
          // call, so a rerun re-uploads only transmittals whose IsFilesUploaded is still false.
          OutIssue.UploadWebPortalFiles(transmittal);
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.UploadFileError, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> UploadWebPortalIssueDetailsAsync()
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.UploadWebPortalIssueDetails();
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.UploadIssueDetailsError, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> UploadWebPortalTransmittalDetailsAsync(OutTransmittal transmittal)
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.UploadWebPortalTransmittalDetails(transmittal);
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.UploadIssueDetailsError, ex);
        return false;
      }
      return true;
    }

    private async Task<bool> UploadWebPortalRecipientDetailsAsync()
    {
      try
      {
        await Task.Run(() =>
        {
          OutIssue.UploadWebPortalRecipientDetails();
        });
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.UploadIssueRecipientDetailsError, ex);
        return false;
      }
      // Saves any changes the portal uploads left on the issue. A failed save reports the whole
      // step as failed.
      if (OutIssue.IsDirty)
        return await SaveIssueAsync();
      return true;
    }

    private async Task<bool> SendTransmittalEmailAsync(OutTransmittal transmittal)
    {
      try
      {
        // Up to ten attempts, with a pause of count times 250 ms after each failure: 250, 500 and
        // so on up to 2250 ms, or 11250 ms in all before the tenth failure is rethrown.
        for (int count = 1, max = 10; count <= max; count++)
        {
          // The flag is checked before each attempt. Once EmailSent is true, the remaining counts
          // do nothing. Example: if the third attempt succeeds after pauses of 250 and 500 ms,
          // counts 4 to 10 make no call. A transmittal already sent returns true without any call.
          if (!transmittal.EmailSent)
          {
            try
            {
              await Task.Run(() =>
                transmittal.SendEmail()
              );
            }
            catch (Exception)
            {
              // Only the tenth failure escapes to the outer catch, which shows the error with the
              // transmittal number. Earlier failures are swallowed and retried.
              if (count == max)
                throw;
              await Task.Delay(count * 250);
            }
          }
        }
      }
      catch (Exception ex)
      {
        string instruction = string.Format(StringsCtw.Transmittal0EmailError, transmittal.Number);
        FormMessage.ShowError(instruction, ex);
        return false;
      }
      // Returns false if ten attempts end without setting EmailSent and without the last one
      // throwing.
      return transmittal.EmailSent;
    }

    private async Task<bool> SendIssueAdviceEmailAsync()
    {
      try
      {
        // Same ten attempts with rising pauses as for transmittal emails.
        for (int count = 1, max = 10; count <= max; count++)
        {
          // As with transmittals, a true AdviceEmailSent ends the attempts early, and the method
          // then returns true.
          if (!OutIssue.AdviceEmailSent)
          {
            try
            {
              await Task.Run(() =>
                OutIssue.SendIssueAdviceEmail()
              );
            }
            catch (Exception)
            {
              if (count == max)
                throw;
              await Task.Delay(count * 250);
            }
          }
        }
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(StringsCtw.IssueAdviceEmailError, ex);
        return false;
      }
      return OutIssue.AdviceEmailSent;
    }

    #endregion
    #region Private - misc

    private void ViewDocument(object sender, EventArgs e)
    {
      // The task comes from the row the binding source reports as current, not from the grid's
      // selection, which may cover several rows because MultiSelect is on.
      CtTask task = bindTaskList.Current as CtTask;
      if (task is null)
        return;
      object obj = task.BusinessObject;
      if (obj is null)
        return;
      string filePath = string.Empty;
      // Only issue and transmittal tasks have an advice to open. Any other business object leaves
      // the path empty.
      if (task.BusinessObject is OutIssue issue)
        filePath = issue.AdviceFileNameDocxOrPdf;
      else if (obj is OutTransmittal transmittal)
        filePath = transmittal.AdviceFileNameDocxOrPdf;
      ProcessHelper.TryOpen(filePath);
    }

    private void ShowMenuOpen(object sender, EventArgs e)
    {
      // The menu opens just below the button.
      menuOpen.Show(btnOpen, 0, btnOpen.Height);
    }

    private void OpenIssueAdvice(object sender, EventArgs e)
    {
      ProcessHelper.TryOpen(OutIssue.AdviceFileNameDocxOrPdf);
    }

    private void OpenTransmittalAdvices(object sender, EventArgs e)
    {
      // One TryOpen per transmittal, in collection order. With no transmittals nothing is opened.
      foreach (var transmittal in OutIssue.Transmittals)
        ProcessHelper.TryOpen(transmittal.AdviceFileNameDocxOrPdf);
    }

    private void ShowMenuPrint(object sender, EventArgs e)
    {
      menuPrint.Show(btnPrint, 0, btnPrint.Height);
    }

    private void PrintIssueAdvice(object sender, EventArgs e)
    {
      ProcessHelper.TryPrint(OutIssue.AdviceFileNameDocxOrPdf);
    }

    private void PrintTransmittalAdvices(object sender, EventArgs e)
    {
      // Prints each transmittal's advice in turn, using the DOCX or PDF path the transmittal
      // reports.
      foreach (var transmittal in OutIssue.Transmittals)
        ProcessHelper.TryPrint(transmittal.AdviceFileNameDocxOrPdf);
    }

    private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Only the Completed column is formatted. Description cells keep their bound text.
      if (e.ColumnIndex != colCompleted.Index)
        return;
      // The bound bool is replaced by an image. Incomplete rows get the shared blank 16x16 bitmap
      // so the cell stays empty.
      bool completed = grid[colCompleted.Index, e.RowIndex].Value.Equals(true);
      e.Value = completed ? Properties.Resources.Success16 : s_blank;
    }

    private void OpenFileLocation(object sender, EventArgs e)
    {
      // Uses the same folder path whose existence BindUI checks before enabling this button.
      ProcessHelper.TryOpenFileLocation(OutIssue.FolderPath);
    }

    private void ShowEmailManager(object sender, EventArgs e)
    {
      // A single email manager window is reused until it has been closed and disposed.
      if (m_formEmailManager is null || m_formEmailManager.IsDisposed)
        m_formEmailManager = new FormEmailManager();
      m_formEmailManager.Show();
    }

    #endregion
    #region Dispose, initialize

    /// <summary>
    /// components owns the binding source, tooltip and both context menus created with it, so
    /// disposing it releases them together.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a top flow panel with open, print, folder and email manager buttons, docked above a
    /// grid bound to bindTaskList. The three icon buttons start disabled until BindUI enables them.
    /// The Completed column binds to the task's Completed property and is drawn through
    /// OnGridCellFormatting, while Description fills the remaining width.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.bindTaskList = new System.Windows.Forms.BindingSource(this.components);
      this.grid = new Dravidor.Windows.Grid();
      this.colCompleted = new System.Windows.Forms.DataGridViewImageColumn();
      this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnEmailManager = new System.Windows.Forms.BtnLightweight();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.pnlFlow = new System.Windows.Forms.FlowLayoutPanel();
      this.btnOpen = new System.Windows.Forms.BtnLightweight();
      this.btnPrint = new System.Windows.Forms.BtnLightweight();
      this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuOpenIssueAdvice = new System.Windows.Forms.ToolStripMenuItem();
      this.menuOpenTransmittalAdvices = new System.Windows.Forms.ToolStripMenuItem();
      this.menuPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuPrintIssueAdvice = new System.Windows.Forms.ToolStripMenuItem();
      this.menuPrintTransmittalAdvices = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.bindIssue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindTaskList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.pnlTop.SuspendLayout();
      this.pnlFlow.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.menuOpen.SuspendLayout();
      this.menuPrint.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindTaskList
      // 
      this.bindTaskList.DataSource = typeof(RalnoVel.TelriRex.Business.CtTask);
      // 
      // grid
      // 
      this.grid.AutoGenerateColumns = false;
      this.grid.ColumnHeadersVisible = false;
      this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompleted,
            this.colDescription});
      this.grid.DataSource = this.bindTaskList;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(12, 0);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.ReadOnly = false;
      this.grid.ShowCellErrors = false;
      this.grid.ShowCellToolTips = false;
      this.grid.ShowEditingIcon = false;
      this.grid.ShowRowErrors = false;
      this.grid.Size = new System.Drawing.Size(554, 162);
      this.grid.TabIndex = 2;
      this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
      // 
      // colCompleted
      // 
      this.colCompleted.DataPropertyName = "Completed";
      this.colCompleted.Description = "Completed";
      this.colCompleted.HeaderText = "";
      this.colCompleted.MinimumWidth = 20;
      this.colCompleted.Name = "colCompleted";
      this.colCompleted.ReadOnly = true;
      this.colCompleted.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colCompleted.ToolTipText = "Completed";
      this.colCompleted.Width = 20;
      // 
      // colDescription
      // 
      this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colDescription.DataPropertyName = "Description";
      this.colDescription.HeaderText = "Task";
      this.colDescription.Name = "colDescription";
      this.colDescription.ReadOnly = true;
      // 
      // btnEmailManager
      // 
      this.btnEmailManager.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnEmailManager.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.btnEmailManager.IsLightweight = true;
      this.btnEmailManager.Location = new System.Drawing.Point(78, 0);
      this.btnEmailManager.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.btnEmailManager.Name = "btnEmailManager";
      this.btnEmailManager.Size = new System.Drawing.Size(120, 23);
      this.btnEmailManager.TabIndex = 3;
      this.btnEmailManager.Text = "&Email manager";
      this.btnEmailManager.UseVisualStyleBackColor = true;
      this.btnEmailManager.Click += new System.EventHandler(this.ShowEmailManager);
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.pnlFlow);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Padding = new System.Windows.Forms.Padding(12, 6, 12, 0);
      this.pnlTop.Size = new System.Drawing.Size(578, 32);
      this.pnlTop.TabIndex = 0;
      // 
      // pnlFlow
      // 
      this.pnlFlow.Controls.Add(this.btnOpen);
      this.pnlFlow.Controls.Add(this.btnPrint);
      this.pnlFlow.Controls.Add(this.btnOpenFileLocation);
      this.pnlFlow.Controls.Add(this.btnEmailManager);
      this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFlow.Location = new System.Drawing.Point(12, 6);
      this.pnlFlow.Name = "pnlFlow";
      this.pnlFlow.Size = new System.Drawing.Size(554, 26);
      this.pnlFlow.TabIndex = 0;
      this.pnlFlow.WrapContents = false;
      // 
      // btnOpen
      // 
      this.btnOpen.Enabled = false;
      this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
      this.btnOpen.IsLightweight = true;
      this.btnOpen.Location = new System.Drawing.Point(0, 0);
      this.btnOpen.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Size = new System.Drawing.Size(23, 23);
      this.btnOpen.TabIndex = 0;
      this.toolTip.SetToolTip(this.btnOpen, "Open...");
      this.btnOpen.UseVisualStyleBackColor = true;
      this.btnOpen.Click += new System.EventHandler(this.ShowMenuOpen);
      // 
      // btnPrint
      // 
      this.btnPrint.Enabled = false;
      this.btnPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
      this.btnPrint.IsLightweight = true;
      this.btnPrint.Location = new System.Drawing.Point(23, 0);
      this.btnPrint.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(23, 23);
      this.btnPrint.TabIndex = 1;
      this.toolTip.SetToolTip(this.btnPrint, "Quick print...");
      this.btnPrint.UseVisualStyleBackColor = true;
      this.btnPrint.Click += new System.EventHandler(this.ShowMenuPrint);
      // 
      // btnOpenFileLocation
      // 
      this.btnOpenFileLocation.Enabled = false;
      this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
      this.btnOpenFileLocation.IsLightweight = true;
      this.btnOpenFileLocation.Location = new System.Drawing.Point(49, 0);
      this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
      this.btnOpenFileLocation.Name = "btnOpenFileLocation";
      this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
      this.btnOpenFileLocation.TabIndex = 2;
      this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open issue folder");
      this.btnOpenFileLocation.UseVisualStyleBackColor = true;
      this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.grid);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(0, 32);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
      this.pnlGrid.Size = new System.Drawing.Size(578, 168);
      this.pnlGrid.TabIndex = 1;
      // 
      // menuOpen
      // 
      this.menuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenIssueAdvice,
            this.menuOpenTransmittalAdvices});
      this.menuOpen.Name = "menuOpen";
      this.menuOpen.Size = new System.Drawing.Size(185, 48);
      // 
      // menuOpenIssueAdvice
      // 
      this.menuOpenIssueAdvice.Name = "menuOpenIssueAdvice";
      this.menuOpenIssueAdvice.Size = new System.Drawing.Size(184, 22);
      this.menuOpenIssueAdvice.Text = "Issue advice";
      this.menuOpenIssueAdvice.Click += new System.EventHandler(this.OpenIssueAdvice);
      // 
      // menuOpenTransmittalAdvices
      // 
      this.menuOpenTransmittalAdvices.Name = "menuOpenTransmittalAdvices";
      this.menuOpenTransmittalAdvices.Size = new System.Drawing.Size(184, 22);
      this.menuOpenTransmittalAdvices.Text = "Transmittal advice(s)";
      this.menuOpenTransmittalAdvices.Click += new System.EventHandler(this.OpenTransmittalAdvices);
      // 
      // menuPrint
      // 
      this.menuPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrintIssueAdvice,
            this.menuPrintTransmittalAdvices});
      this.menuPrint.Name = "menuOpen";
      this.menuPrint.Size = new System.Drawing.Size(185, 48);
      // 
      // menuPrintIssueAdvice
      // 
      this.menuPrintIssueAdvice.Name = "menuPrintIssueAdvice";
      this.menuPrintIssueAdvice.Size = new System.Drawing.Size(184, 22);
      this.menuPrintIssueAdvice.Text = "Issue advice";
      this.menuPrintIssueAdvice.Click += new System.EventHandler(this.PrintIssueAdvice);
      // 
      // menuPrintTransmittalAdvices
      // 
      this.menuPrintTransmittalAdvices.Name = "menuPrintTransmittalAdvices";
      this.menuPrintTransmittalAdvices.Size = new System.Drawing.Size(184, 22);
      this.menuPrintTransmittalAdvices.Text = "Transmittal advice(s)";
      this.menuPrintTransmittalAdvices.Click += new System.EventHandler(this.PrintTransmittalAdvices);
      // 
      // Page5Complete
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.Controls.Add(this.pnlGrid);
      this.Controls.Add(this.pnlTop);
      this.Name = "PageComplete";
      this.Size = new System.Drawing.Size(578, 200);
      ((System.ComponentModel.ISupportInitialize)(this.bindIssue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindTaskList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.pnlFlow.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.menuOpen.ResumeLayout(false);
      this.menuPrint.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    #region Private Fields
    /// <summary>
    /// Created first in InitializeComponent and disposed in Dispose when disposing is true.
    /// </summary>
    private IContainer components;
    #endregion
  }
}
