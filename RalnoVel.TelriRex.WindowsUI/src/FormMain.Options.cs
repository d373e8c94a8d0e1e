/*
 * Handles the main window's options menu: general options, scales, common string lists,
 * taxonomies, virtual drives and the first-run welcome wizard. Each editor opener first looks for
 * a matching docked window and brings it forward, so repeated menu clicks do not stack duplicates.
 * Drive mapping runs asynchronously from a fire-and-forget handler, then refreshes the project
 * labels, any open virtual drives window and the start page if it is loaded. The welcome wizard is
 * offered only after a license check passes and the database reports as new, and at most once per
 * main form instance.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.Windows.Docking;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class FormMain : FormDockPanelBase, IGenericDataUI, ICloseById, IReportTemplateUI
  {
    private void EditOptions(object sender, EventArgs e)
    {
      try
      {
        // The theme is captured before the dialog opens so a change can be detected afterwards.
        // Only a real change re-applies the theme, and cancelling returns without touching it.
        DockPanelTheme themeColour = UISettings.Instance.ThemeColour;
        FormOptionsEdit form = new();
        if (form.ShowDialog(this) != DialogResult.OK)
          return;

        UISettings settings = UISettings.Instance;
        if (themeColour != settings.ThemeColour)
          SetThemeColour();
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    }

    private void EditScales(object sender, EventArgs e)
    {
      // A true result means an existing editor was activated, so no second one is created.
      if (ActivateDockContent<FormScalesEdit>())
        return;

      FormScalesEdit form = new();
      form.Show(dockPanel);
    }

    private void ShowFormCommonStringsEdit(CommonStringType commonStringType)
    {
      // One editor per CommonStringType can be open at once. For example, with the drawing tag
      // editor open, asking for email tags still opens a new window, while asking for drawing tags
      // again only activates the existing one.
      FormCommonStringsEdit[] forms = GetDockContents<FormCommonStringsEdit>();
      foreach (FormCommonStringsEdit form in forms)
      {
        if (form.CommonStringType == commonStringType)
        {
          form.DockHandler.Activate();
          return;
        }
      }
      FormCommonStringsEdit newForm = new(commonStringType);
      newForm.Show(dockPanel);
    }

    /// <summary>
    /// Each handler differs only in the list type it passes to the shared opener.
    /// </summary>
    private void EditBookmarkTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.BookmarkTag);

    private void EditCompanyTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.CompanyTag);

    private void EditContactTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.ContactTag);

    private void EditDocumentRelatedFileCodes(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.DocumentRelatedFileCode);

    private void EditDrawingRevisionDescriptions(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.DrawingRevisionDescription);

    private void EditDrawingRevisionStatuses(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.DrawingRevisionStatus);

    private void EditDrawingRevisionTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.DrawingRevisionTag);

    private void EditDrawingTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.DrawingTag);

    private void EditEmailTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.EmailTag);

    private void EditInIssueSubjects(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.InIssueSubject);

    private void EditOutIssueCategories(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.OutIssueCategory);

    private void EditOutIssueSubjects(object sender, EventArgs e)
     => ShowFormCommonStringsEdit(CommonStringType.OutIssueSubject);

    private void EditModelTags(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.ModelTag);

    private void EditAddressTypes(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.AddressType);

    private void EditEmailAddressTypes(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.EmailAddressType);

    private void EditPhoneNumberTypes(object sender, EventArgs e)
      => ShowFormCommonStringsEdit(CommonStringType.PhoneNumberType);

    private void ShowFormTaxonomyEdit(TaxonomyType type)
    {
      // Same single-window-per-type rule as the common string editors, keyed by TaxonomyType.
      var forms = GetDockContents<FormTaxonomyEdit>();

      foreach (FormTaxonomyEdit form in forms)
      {
        if (form.TaxonomyType == type)
        {
          form.DockHandler.Activate();
          return;
        }
      }

      FormTaxonomyEdit newForm = new(type);
      newForm.Show(dockPanel);
    }

    private void EditBookmarkTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Bookmark);
    }

    private void EditCompanyTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Company);
    }

    private void EditContactTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Contact);
    }

    private void EditDrawingTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Drawing);
    }

    private void EditEmailTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Email);
    }

    private void EditModelTaxonomy(object sender, EventArgs e)
    {
      ShowFormTaxonomyEdit(TaxonomyType.Model);
    }

    private void ShowVirtualDrives(object sender, EventArgs e)
    {
      if (ActivateDockContent<FormVirtualDrives>())
        return;

      FormVirtualDrives form = new();
      form.Show(dockPanel);
    }

    private void MapProjectDrives(object sender, EventArgs e)
    {
      // The returned task is discarded so the menu handler returns at once. Errors from loading
      // the config and mapping are reported inside the async method.
      _ = MapProjectDrives();
    }

    private async Task MapProjectDrives()
    {
      try
      {
        var settings = CtSettings.Default;
        Guid projectId = settings.ProjectId;
        // With no project selected the method returns here, so the label and window refreshes at
        // the end are skipped too.
        if (projectId.IsEmpty())
          return;

        Guid jobId = settings.JobId;
        // A null config maps nothing, but control still falls through to the refresh steps below.
        ProjectJobPathConfig config = await ProjectJobPathConfig.GetProjectJobPathConfigAsync(projectId, jobId);
        if (config is not null)
        {
          VirtualDrives virtualDrives = VirtualDrives.NewVirtualDrives(config);
          // An empty status means every mapping succeeded. Any other text becomes the detail of a
          // warning dialog.
          string status = virtualDrives.ApplyMappings();
          if (status != string.Empty)
          {
            FormMessage form = new()
            {
              Caption = StringsCtb.VirtualDrives.ToTitleCase(),
              InstructionText = StringsCtw.NotAllDrivesCouldBeMapped,
              MessageText = status,
              IsCloseVisible = true,
            };
            form.SetIconWarning();
            form.ShowDialog();
          }
        }
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }

      // These refreshes run after a successful mapping and also after an exception was caught and
      // shown, keeping the labels and drive lists in step with whatever was applied.
      _ = TrySetCurrentProjectAndJobLabelsAsync();

      FormVirtualDrives formVirtualDrives = GetDockContent<FormVirtualDrives>();
      if (formVirtualDrives is not null)
        formVirtualDrives.RefreshVirtualDrives();

      if (FormStartPage.IsInstanceLoaded)
        FormStartPage.Instance.TryLoadVirtualDrives();
    }

    /// <summary>
    /// Other code calls this after drives change. The labels are updated through the shared
    /// Instance, and the task is not awaited.
    /// </summary>
    public void OnVirtualDrivesChanged()
    {
      if (FormStartPage.IsInstanceLoaded)
        FormStartPage.Instance.TryLoadVirtualDrives();

      _ = Instance.TrySetCurrentProjectAndJobLabelsAsync();
    }

    private void WelcomeWizard()
    {
      FormWelcomeWizard wizard = new();

      // The flag is set before the dialog is shown, so even a cancelled wizard is not offered
      // again by CheckIsDatabaseNewAsync on this form.
      m_hasShownWelcomeWizard = true;
      if (wizard.ShowDialog(this) != DialogResult.OK)
        return;

      // After OK, the configuration and operator list windows that are already open are reloaded
      // without awaiting. Windows that are not open are skipped, and the operator name is re-read.
      FormConfigurationEdit configForm = GetDockContent<FormConfigurationEdit>();
      if (configForm is not null)
        _ = configForm.TryLoadAsync();

      FormOperatorList operatorForm = GetDockContent<FormOperatorList>();
      if (operatorForm is not null)
        _ = operatorForm.TryLoadAsync();

      TryLoadOperatorName();

      // The start page opens only when the wizard produced a project id.
      if (wizard.ProjectId.IsNotEmpty())
        ShowProjectStartPage(wizard.ProjectId);
    }

    private async Task CheckIsDatabaseNewAsync()
    {
      // If the license check fails, the database is not queried and no wizard appears.
      if (!await CtUIHelper.CheckLicenseAsync<string>(false))
        return;

      try
      {
        bool isNew = await Configuration.IsDatabaseNewAsync();
        // Both conditions are needed: a new database whose wizard was already shown here does not
        // show it twice.
        if (isNew && !m_hasShownWelcomeWizard)
          WelcomeWizard();
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    }
  }
}
