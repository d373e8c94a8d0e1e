/*
 * Builds a read-only snapshot of a company: its identity, folder, ABN, website, tags, notes,
 * archive flag, and arrays of address, email and phone summaries. It can be built in two ways. The
 * internal constructor takes result sets that the dbo.CompanyGet stored procedure loads into
 * DalEfCompanyData. The public constructor copies from an editable Company object.
 * GetCompanySummaryAsync sends a private CSLA command through the data portal, and that command's
 * DataPortal_Execute runs the procedure and builds the summary. Both constructors fetch each child
 * summary through DataPortal.Fetch and set the category properties last, using Name as the sort
 * key.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Csla;
using Microsoft.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Serializable because the instance travels back through the data portal as the command's
  /// Result.
  /// </summary>
  [Serializable]
  public class CompanySummary:CategoryBase, ICompanyInfo, ICompanyName, IHasId, IHasCategory
  {
    /// <summary>
    /// All setters are private, so the values can only come from the two constructors.
    /// </summary>
    public Guid Id {get;private set;}
    public string Name {get;private set;}
    public FolderTypeAF FolderType {get;private set;}
    public string Folder {get;private set;}
    public string FolderPath {get;private set;}
    public string ABN {get;private set;}
    public string ABNDisplay {get;private set;}
    public string Website {get;private set;}
    public TagsValueItem Tags {get;private set;}
    public string Notes {get;private set;}
    public bool IsArchived {get;private set;}
    /// <summary>
    /// Holds the description and Id of each address, added in the same loop and order as the
    /// Addresses array.
    /// </summary>
    public DisplayValueItems AddressDescriptions {get;private set;}
    public AddressSummary[] Addresses {get;private set;}
    public EmailAddressSummary[] EmailAddresses {get;private set;}
    public PhoneNumberSummary[] PhoneNumbers {get;private set;}
     
    /// <summary>
    /// Reads the entity data that DalEfCompanyData gathered. The company row is required; the note
    /// row may be absent.
    /// </summary>
    internal CompanySummary(DalEfCompanyData dalEfCompanyData)
    {
      DalEf.Company eComp = dalEfCompanyData.Company;

      this.Id = eComp.Id;
      this.Name = eComp.Name;
      // The stored folder type is cast straight to FolderTypeAF, and FolderPath is then computed
      // from that type and the folder name.
      this.FolderType = (FolderTypeAF)eComp.FolderType;
      this.Folder = eComp.Folder;
      this.FolderPath = this.FolderType.GetPath(this.Folder);
      this.ABN = eComp.ABN;
      this.ABNDisplay = ABNHelper.FormatABNWithSpaces(this.ABN);
      this.Website = eComp.Website;
      this.IsArchived = eComp.IsArchived;
      
      // With no note row, Tags and Notes become empty values rather than null, so callers can read
      // them without checking.
      if (dalEfCompanyData.CompanyNote != null)
      {
        this.Tags = (TagsValueItem)dalEfCompanyData.CompanyNote.Tags;
        this.Notes = dalEfCompanyData.CompanyNote.Notes;
      }
      else
      {
        this.Tags = (TagsValueItem)string.Empty;
        this.Notes = string.Empty;
      }

      this.AddressDescriptions = new DisplayValueItems();
      var addresses = new List<AddressSummary>();
      // Addresses are taken from the Values of the DalEf collection, so the array order follows
      // that collection's enumeration.
      foreach (DalEf.Address eAddress in dalEfCompanyData.Addresses.Values)
      {
        this.AddressDescriptions.Add(eAddress.Description, eAddress.Id);
        // Each child summary is built by the data portal, with the entity itself as the fetch
        // criteria.
        var addressSummary = DataPortal.Fetch<AddressSummary>(eAddress);
        addresses.Add(addressSummary);
      }
      this.Addresses = addresses.ToArray();

      var emailAddresses = new List<EmailAddressSummary>();
      foreach (DalEf.EmailAddress eEmailAddress in dalEfCompanyData.EmailAddresses.Values)
      {
        var emailAddressSummary = DataPortal.Fetch<EmailAddressSummary>(eEmailAddress);
        emailAddresses.Add(emailAddressSummary);
      }
      this.EmailAddresses = emailAddresses.ToArray();

      var phoneNumbers = new List<PhoneNumberSummary>();
      foreach (DalEf.PhoneNumber eCompanyPhoneNumber in dalEfCompanyData.PhoneNumbers.Values)
      {
        var companyPhoneNumberSummary = DataPortal.Fetch<PhoneNumberSummary>(eCompanyPhoneNumber);
        phoneNumbers.Add(companyPhoneNumberSummary);
      }
      this.PhoneNumbers = phoneNumbers.ToArray();

      // This runs after Name has been assigned, because Name is the single comparable value passed
      // for category ordering.
      base.SetCategoryProperties(eComp.Category, new IComparable[]{this.Name});
    }

    /// <summary>
    /// Builds the summary from an already loaded Company. FolderPath is copied as is, not
    /// recomputed, and Folder uses the combined site-folder/folder text.
    /// </summary>
    public CompanySummary(Company company)
    {
      this.Id = company.Id;
      this.Name = company.Name;
      this.FolderType = company.FolderType;
      this.Folder = company.Folder.SiteFolderNameSLASHFolder;
      this.FolderPath = company.FolderPath;
      this.ABN = company.ABN;
      this.ABNDisplay = ABNHelper.FormatABNWithSpaces(this.ABN);
      this.Website = company.Website;
      // This path reads tags and notes straight from company.TagsNotes, with no fallback for
      // missing notes.
      this.Tags = (TagsValueItem)company.TagsNotes.Tags;
      this.Notes = company.TagsNotes.Notes;
      this.IsArchived = company.IsArchived;

      this.AddressDescriptions = new DisplayValueItems();
      var addresses = new List<AddressSummary>();
      foreach (CompanyAddress address in company.Addresses)
      {
        this.AddressDescriptions.Add(address.Description, address.Id);
        var addressSummary = DataPortal.Fetch<AddressSummary>(address);
        addresses.Add(addressSummary);
      }
      this.Addresses = addresses.ToArray();

      var emailAddresses = new List<EmailAddressSummary>();
      foreach (CompanyEmailAddress companyEmailAddress in company.EmailAddresses)
      {
        var emailAddressSummary = DataPortal.Fetch<EmailAddressSummary>(companyEmailAddress);
        emailAddresses.Add(emailAddressSummary);
      }
      this.EmailAddresses = emailAddresses.ToArray();

      var phoneNumbers = new List<PhoneNumberSummary>();
      foreach (CompanyPhoneNumber companyPhoneNumber in company.PhoneNumbers)
      {
        var companyPhoneNumberSummary = DataPortal.Fetch<PhoneNumberSummary>(companyPhoneNumber);
        phoneNumbers.Add(companyPhoneNumberSummary);
      }
      this.PhoneNumbers = phoneNumbers.ToArray();

      base.SetCategoryProperties(company.Category, new IComparable[]{this.Name});
    }

    /// <summary>
    /// Asynchronous entry point: runs the command through the data portal and returns the summary
    /// that command built.
    /// </summary>
    public static async Task<CompanySummary> GetCompanySummaryAsync(Guid id)
    {
      return await CommandGetCompanySummary.ExecuteAsync(id);
    }

    /// <summary>
    /// A data portal command: the caller sets Id, and the executing side fills Result.
    /// </summary>
    [Serializable]
    private class CommandGetCompanySummary:CslaCommandBase<CommandGetCompanySummary>
    {
      public Guid Id{ get; private set;}
      public CompanySummary Result{ get; private set;}
    
      /// <summary>
      /// DataPortal.Execute returns the executed command, so cmd is reassigned and Result is read
      /// from the returned instance, not from the one that was sent.
      /// </summary>
      public static CompanySummary Execute(Guid id)
      {
        var cmd = new CommandGetCompanySummary(id);
        cmd = DataPortal.Execute(cmd);
        return cmd.Result;
      }

      public static async Task<CompanySummary> ExecuteAsync(Guid id)
      {
        var cmd = new CommandGetCompanySummary(id);
        cmd = await DataPortal.ExecuteAsync(cmd);
        return cmd.Result;
      }

      /// <summary>
      /// Stores the requested company Id before the command is sent.
      /// </summary>
      void Create(Guid id)
      { 
        this.Id = id;
      }

      private CommandGetCompanySummary(Guid id)
      {
        Create(id);
      }

      /// <summary>
      /// Parameterless constructor for creating the object without an Id, as the data portal does.
      /// </summary>
      public CommandGetCompanySummary(){}
  
      protected override void DataPortal_Execute()
      {
        using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
        {    
          var cmd = context.Database.GetDbConnection().CreateCommand();
          // The default text command type runs the procedure by name and passes @Id positionally.
          cmd.CommandText = "dbo.CompanyGet @Id";
          var idParameter = cmd.CreateParameter();
          idParameter.ParameterName = "@Id";
          idParameter.Value = this.Id;
          cmd.Parameters.Add(idParameter);
          try
          {
             context.Database.GetDbConnection().Open();
             var reader = cmd.ExecuteReader();
             // DalEfCompanyData reads the result sets from the reader. The summary must be built
             // inside the try block, before the finally block closes the connection.
             var eCompanyResultSets = new DalEfCompanyData(reader);
             this.Result = new CompanySummary(eCompanyResultSets);                
          }
          finally
          {
             // Closes the connection even when the query or the building step throws.
             context.Database.GetDbConnection().Close();
          }
        }
      }
    }
  }
}
