/*
 * Holds the export settings: a unit enum and a required output folder. The two boolean properties
 * present the enum as a pair of radio buttons, each reading true when Unit matches. Setting one to
 * true switches Unit, and setting false is ignored. NewSiteDatumExportOption goes through the data
 * portal, and DataPortal_Create then defaults the folder to a subfolder of the project folder.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq.Expressions;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Defines a option to export location.
  /// </summary>
  [Serializable()]
  public class SiteDatumExportOption : BusinessBaseMgd<SiteDatumExportOption>
  {
    #region  Business Methods

    public static readonly PropertyInfo<SiteDatumExportUnitEnum> UnitProperty =
      RegisterProperty<SiteDatumExportUnitEnum>(p => p.Unit, StringsCtb.Unit);
    public SiteDatumExportUnitEnum Unit
    {
      get { return GetProperty(UnitProperty); }
      set { SetProperty(UnitProperty, value); }
    }

    public static readonly PropertyInfo<bool> IsUnitMillimetresProperty =
      RegisterProperty<bool>(p => p.IsUnitMillimetres, StringsBiz.Millimetres);
    public bool IsUnitMillimetres
    {
      get 
      {
        using (BypassPropertyChecks)
          return Unit == SiteDatumExportUnitEnum.Millimetres;
      }
      set 
      {
        // Ignoring false matters: choosing Metres makes the millimetres binding write false, which
        // must not undo the Metres choice, whichever write comes first.
        if (value) Unit = SiteDatumExportUnitEnum.Millimetres;
      }
    }

    public static readonly PropertyInfo<bool> IsUnitMetresProperty =
      RegisterProperty<bool>(p => p.IsUnitMetres, StringsBiz.Metres);
    public bool IsUnitMetres
    {
      get 
      { 
        using (BypassPropertyChecks)
          return Unit == SiteDatumExportUnitEnum.Metres; 
      }
      set 
      { 
        if (value) Unit = SiteDatumExportUnitEnum.Metres; 
      }
    }

    public static readonly PropertyInfo<string> FolderProperty = RegisterProperty<string>(p => p.Folder, StringsBiz.Folder);
    /// <summary>
    /// A null or empty Folder leaves the object invalid.
    /// </summary>
    [Required]
    public string Folder
    {
      get { return GetProperty(FolderProperty); }
      set { SetProperty(FolderProperty, value); }
    }

    public static SiteDatumExportOption NewSiteDatumExportOption(string? projectFolder)
    {
      // The project folder is the criteria that the data portal routes to
      // DataPortal_Create(string?).
      return DataPortal.Create<SiteDatumExportOption>(projectFolder);
    }

    private void DataPortal_Create(string? projectFolder)
    {
      using (BypassPropertyChecks)
      {
        // With a project folder of C:\Proj, the result is the SiteDatums name as a child of
        // C:\Proj, and a null project folder leaves just that name as a relative path.
        Folder = Path.Combine(projectFolder ?? string.Empty, StringsCtb.SiteDatums);
      }

      base.DataPortal_Create();
    }
    #endregion

    #region  Validation Rules
    #endregion

    #region  Authorization Rules
    #endregion

    protected override string FriendlyNameSingular => StringsCtb.SiteDatumExportOptions;

    protected override string FriendlyNamePlural => StringsCtb.SiteDatumExportOptions;

    #region  Constructors

    /// <summary>
    /// The data portal needs a public parameterless constructor to create the instance.
    /// </summary>
    public SiteDatumExportOption()
    {

    }
    #endregion
  }
}
