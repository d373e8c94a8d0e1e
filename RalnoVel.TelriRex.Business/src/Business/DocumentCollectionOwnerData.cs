using System.Linq;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>Exposes function GetData to return the data for the specified Document Owner.</summary>
  public class DocumentCollectionOwnerData
  {
    /// <summary>The name of the Document Owner. Could be a Company, Contact, or Project.</summary>
    public string OwnerName { get; private set; }
    /// <summary>The Project Number for the Document Owner. Only relevant when the Document Owner is a Project.</summary>
    public string ProjectNumber { get; private set; }
    /// <summary>The Project Alternative Number for the Document Owner. Only relevant when the Document Owner is a Project.</summary>
    public string ProjectAlternativeNumber { get; private set; }
    /// <summary>The Project Internal Name for the Document Owner. Only relevant when the Document Owner is a Project.</summary>
    public string ProjectInternalName { get; private set; }
    /// <summary>The Project Client Name for the Document Owner. Only relevant when the Document Owner is a Project.</summary>
    public string ProjectClient { get; private set; }

    /// <summary>Returns the data for the specified Document Owner.</summary>
    /// <param name="ownerType">Document Owner Type</param>
    /// <param name="ownerId">Owner Id</param>
    /// <returns>Document Owner Data</returns>
    public static DocumentCollectionOwnerData GetData(OwnerType ownerType, System.Guid ownerId)
    {
      // The lookup runs through the CSLA data portal, so it may execute on an application server;
      // only the output strings come back.
      CommandGetValues result = CommandGetValues.Execute(ownerType, ownerId);

      // Populate from the valid fields returned.
      DocumentCollectionOwnerData data = new DocumentCollectionOwnerData()
      {
        OwnerName = result.OwnerName,
        ProjectNumber = result.ProjectNumber,
        ProjectAlternativeNumber = result.ProjectAlternativeNumber,
        ProjectInternalName = result.ProjectInternalName,
        ProjectClient = result.ProjectClient
      };
      // Fields for an owner type that does not apply, or an owner that was not found, stay as
      // empty strings rather than null.
      return data;
    }

    /// <summary>Returns the data for the specified Document Owner.</summary>
    /// <param name="ownerType">Document Owner Type</param>
    /// <param name="ownerId">Owner Id</param>
    /// <returns>Document Owner Data</returns>
    public static async System.Threading.Tasks.Task<DocumentCollectionOwnerData> GetDataAsync(OwnerType ownerType, System.Guid ownerId)
    {
      CommandGetValues cmd = await CommandGetValues.ExecuteAsync(ownerType, ownerId);

      // Populate from the valid fields returned.
      DocumentCollectionOwnerData data = new DocumentCollectionOwnerData()
      {
        OwnerName = cmd.OwnerName,
        ProjectNumber = cmd.ProjectNumber,
        ProjectAlternativeNumber = cmd.ProjectAlternativeNumber,
        ProjectInternalName = cmd.ProjectInternalName,
        ProjectClient = cmd.ProjectClient
      };
      return data;
    }

    /// <summary>Prevent the default constructor from being called.</summary>
    private DocumentCollectionOwnerData() { }

    /// <summary>
    /// Serializable is required so the command can be sent through the data portal and returned
    /// with its results.
    /// </summary>
    [System.Serializable]
    private class CommandGetValues : Dravidor.Business.Csla.CslaCommandBase<CommandGetValues>
    {
      public static CommandGetValues Execute(OwnerType ownerType, System.Guid ownerId)
      {
        CommandGetValues cmd = new CommandGetValues(ownerType, ownerId);
        // The data portal returns a new instance carrying the results, so the local reference must
        // be replaced; the original object is not updated.
        cmd = Csla.DataPortal.Execute<CommandGetValues>(cmd);
        return cmd;
      }

      public static async System.Threading.Tasks.Task<CommandGetValues> ExecuteAsync(OwnerType ownerType, System.Guid ownerId)
      {
        CommandGetValues cmd = new CommandGetValues(ownerType, ownerId);
        // As with Execute, the returned instance replaces the one passed in.
        cmd = await Csla.DataPortal.ExecuteAsync<CommandGetValues>(cmd);
        return cmd;
      }

      // Input parameters.
      public OwnerType OwnerType { get; private set; }
      public System.Guid OwnerId { get; private set; }

      private void Create(OwnerType ownerType, System.Guid ownerId)
      {
        this.OwnerType = ownerType;
        this.OwnerId = ownerId;
      }

      // Output parameters.
      public string OwnerName { get; private set; } = string.Empty;
      public string ProjectNumber { get; private set; } = string.Empty;
      public string ProjectAlternativeNumber { get; private set; } = string.Empty;
      public string ProjectInternalName { get; private set; } = string.Empty;
      public string ProjectClient { get; private set; } = string.Empty;

      /// <summary>Prevent the default constructor from being called.</summary>
      private CommandGetValues(OwnerType ownerType, System.Guid ownerId)
      {
        Create(ownerType, ownerId);
      }

      /// <summary>Must only be used for Csla calls.</summary>
      public CommandGetValues() { }

      protected override void DataPortal_Execute()
      {
        using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
        {
          // Any owner type other than Company, Contact or Project leaves every output empty.
          if (this.OwnerType == OwnerType.Company)
          {
            string ownerName = ctx.Companies.Where(c => c.Id == this.OwnerId).Select(c => c.Name).FirstOrDefault();
            // FirstOrDefault returns null for a missing company, in which case OwnerName keeps its
            // empty default.
            if (ownerName != null)
              this.OwnerName = ownerName;
          }
          else if (this.OwnerType == OwnerType.Contact)
          {
            var contactSurnameAndFirstName = ctx.Contacts.Where(c => c.Id == this.OwnerId).Select(c => new { c.Surname, c.FirstName }).FirstOrDefault();
            if (contactSurnameAndFirstName != null)
              this.OwnerName = ContactBase<Contact>.FormatSurnameFirstName(contactSurnameAndFirstName.Surname, contactSurnameAndFirstName.FirstName);
          }
          else if (this.OwnerType == OwnerType.Project)
          {
            // The project's name, number and internal name come from the related ProjectBase,
            // while the alternative number and client come from the project itself.
            var projects = ctx.Projects.Select(p => new { p, p.ProjectBase }).Where(h => h.p.Id == this.OwnerId).Select(h => new
            {
              h.ProjectBase.Name,
              h.ProjectBase.Number,
              h.p.AlternativeNumber,
              h.ProjectBase.InternalName,
              Client = h.p.CompanyId != null ? h.p.Company.Name : string.Empty
            }).FirstOrDefault();
            if (projects != null)
            {
              this.OwnerName = projects.Name;
              this.ProjectNumber = projects.Number;
              this.ProjectAlternativeNumber = projects.AlternativeNumber;
              this.ProjectInternalName = projects.InternalName;
              this.ProjectClient = projects.Client;
            }
          }
        }
      }
    }
  }
}
