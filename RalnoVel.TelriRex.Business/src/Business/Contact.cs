/*
 * Contact is a CSLA business object whose static factory methods go through the DataPortal, which
 * calls the matching DataPortal_ methods here. Those methods open an Entity Framework context and
 * hand the work to DAL_ helpers inherited from ContactBase, then save child objects. Nested
 * command classes run small read-only queries: a company's contact ids, a contact's display name
 * or folder, and the set of known tags. DowngradeOperatorToContact sets a flag that the next
 * update acts on by deleting the Operator row that has the contact's id. DalEfContactData wraps a
 * data reader and reads a contact, its optional note and, on demand, its email addresses and phone
 * numbers.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Csla;
using Csla.Data.EntityFrameworkCore;

using RalnoVel.TelriRex.DalEf;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
	public class Contact : ContactBase<Contact>
	{
    #region Business methods

    /// <summary>
    /// Set only by DowngradeOperatorToContact and read only in DataPortal_Update, which clears it
    /// once the Operator row has been deleted so that later saves don't repeat the delete.
    /// </summary>
    private bool m_downgradeOperatorToContact = false;

    /// <summary>
    /// MarkDirty makes IsSelfDirty true, so the next save goes down the update path where the flag
    /// is acted on; nothing reaches the database until the object is saved.
    /// </summary>
    public void DowngradeOperatorToContact()
    {
      m_downgradeOperatorToContact = true;
      MarkDirty();
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Create a new Contact.
    /// </summary>
    /// <returns>A reference to the created Contact.</returns>
    public static Contact NewContact()
    {
			// DataPortal_Create is marked RunLocal, so creation runs where this is called, without
			// a trip to a remote portal.
			return DataPortal.Create<Contact>();
    }

    /// <summary>
    /// Retrieves a Contact.
    /// </summary>
    /// <param name="id">Id of the object to retrieve.</param>
    /// <returns>A reference to the retrieved Contact.</returns>
    public static Contact GetContact(Guid id)
    {
      // The Guid argument selects the private DataPortal_Fetch(Guid) overload.
      return DataPortal.Fetch<Contact>(id);
    }

    public static async Task<Contact> GetContactAsync(Guid id)
		{
      return await DataPortal.FetchAsync<Contact>(id);
    }

    /// <summary>
    /// Deletes the specified Contact.
    /// </summary>
    /// <param name="id">Object to delete.</param>
    public static void DeleteContact(Guid id)
    {
			DataPortal.Delete<Contact>(id);
    }

    public static async Task DeleteContactAsync(Guid id)
		{
			await DataPortal.DeleteAsync<Contact>(id);
    }

    #endregion

    #region Data Access Portal Methods

    /// <summary>
    /// Create a new Contact.
    /// </summary>
    [RunLocal]
    protected override void DataPortal_Create()
    {
      DAL_Create();
    }

    /// <summary>
    /// Loads an existing Contact.
    /// </summary>
    /// <param name="id">ID of the object to load.</param>
    private void DataPortal_Fetch(Guid id)
    {
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // The let pulls the note in the same query as the contact, so one round trip loads both.
        var query = from c in ctx.DbContext.Contacts
                    let n = c.ContactNote
                    where c.Id == id
                    select new { c, n };

        // Single throws if no contact has this id; f.n is null when the contact has no note.
        var f = query.Single();

        DAL_Fetch(f.c, f.n);
      }
    }

    /// <summary>
    /// Insert a new Contact.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Insert()
    {
      // The TransactionScope covers both the insert and the child updates, so a failing child save
      // rolls back the new contact row too.
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        DAL_Insert(ctx.DbContext);
        UpdateChildren();
      }
    }

    /// <summary>
    /// Update an existing Contact.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // When only children changed, the contact's own row and the downgrade step are skipped,
        // but children are still saved below.
        if (IsSelfDirty)
        {
          DAL_Update(ctx.DbContext);
          if (m_downgradeOperatorToContact)
          {
            // Deletes the Operator row whose primary key equals this contact's id, inside the same
            // transaction as the contact update.
            ctx.DbContext.DeleteByPK<DalEf.Operator>(m_id);
            m_downgradeOperatorToContact = false;
          }
        }

        UpdateChildren();
      }
    }

    /// <summary>
    /// Self deletes the Contact object.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf()
    {
      // Runs inside a TransactionScope, like the other write paths.
      DAL_DeleteSelf();
    }

    /// <summary>
    /// Deletes the Contact object with the
    /// specified id value.
    /// </summary>
    /// <param name="id">The Id of the object to delete.</param>
    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Delete(Guid id)
    {
      DAL_Delete(id);
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// Returns the ids linked to the company through CompanyContacts, or an empty array if there
    /// are none.
    /// </summary>
    public static Guid[] GetContactIds(Guid companyId)
		{
      return CommandGetContactIds.Execute(companyId);
    }

    public static async Task<Guid[]> GetContactIdsAsync(Guid companyId)
		{
      return await CommandGetContactIds.ExecuteAsync(companyId);
    }

    /// <summary>
    /// Each command follows the same pattern: a static method builds an instance holding the
    /// parameter, DataPortal.Execute runs DataPortal_Execute, and Result is read from the instance
    /// that comes back, since that may be a different object from the one sent.
    /// </summary>
    [Serializable]
    private class CommandGetContactIds : CslaCommandBase<CommandGetContactIds>
		{
      public static Guid[] Execute(Guid companyId)
			{
        var cmd = new CommandGetContactIds(companyId);
        // The reassignment matters: reading cmd.Result from the original instance would miss the
        // value set by the portal.
        cmd = DataPortal.Execute(cmd);

        return cmd.Result;
      }

      public static async Task<Guid[]> ExecuteAsync(Guid companyId)
			{
        var cmd = new CommandGetContactIds(companyId);
        cmd = await DataPortal.ExecuteAsync(cmd);

        return cmd.Result;
      }

      public Guid CompanyId { get; private set; }

      public Guid[] Result { get; private set; }

      #region Constructors

      /// <summary>
      /// The public parameterless constructor lets the data portal create the object; callers use
      /// the private constructor, which sets the parameter.
      /// </summary>
      public CommandGetContactIds()
      {
      }

      private void Create(Guid companyId)
      {
        CompanyId = companyId;
      }

      private CommandGetContactIds(Guid companyId)
      {
        Create(companyId);
      }

      #endregion

      #region Server-side code

      protected override void DataPortal_Execute()
      {
        // This opens its own context directly instead of going through DbContextManager, so it
        // does not share a context with other portal calls.
        using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          var x =
            from c in ctx.CompanyContacts
            where c.CompanyId == CompanyId
            select c.ContactId;

          Result = x.ToArray();
        }

      }

      #endregion
    }

    public static string GetContactName(Guid id)
		{
      return CommandGetContactName.Execute(id);
    }

    public static async Task<string> GetContactNameAsync(Guid id)
		{
      return await CommandGetContactName.ExecuteAsync(id);
    }

    [Serializable]
    private class CommandGetContactName : CslaCommandBase<CommandGetContactName>
		{
      public static string Execute(Guid id)
			{
        var cmd = new CommandGetContactName(id);
        cmd = DataPortal.Execute(cmd);

        return cmd.Result;
      }

      public static async Task<string> ExecuteAsync(Guid id)
			{
        var cmd = new CommandGetContactName(id);
        cmd = await DataPortal.ExecuteAsync(cmd);

        return cmd.Result;
      }

      public Guid Id { get; private set; }

      #region Constructors

      public CommandGetContactName()
      {
      }

      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandGetContactName(Guid id)
      {
        Create(id);
      }

      #endregion

      #region Server-side code

      protected override void DataPortal_Execute()
      {
        using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          var query =
             from c in ctx.Contacts
             where c.Id == Id
             select new { c.FirstName, c.Surname };

          // FirstOrDefault returns null for an unknown id, in which case Result keeps its default
          // of String.Empty rather than becoming null.
          var r = query.FirstOrDefault();

          if (r != null)
            Result = Contact.FormatFirstNameSurname(r.FirstName, r.Surname);
        }
      }

      public string Result { get; private set; } = String.Empty;

      #endregion
    }

    public static string GetContactFolder(Guid id)
		{
      return CommandGetContactFolder.Execute(id);
    }

    public static async Task<string> GetContactFolderAsync(Guid id)
		{
      return await CommandGetContactFolder.ExecuteAsync(id);
    }

    [Serializable]
    private class CommandGetContactFolder : CslaCommandBase<CommandGetContactFolder>
		{
      public static string Execute(Guid id)
			{
        var cmd = new CommandGetContactFolder(id);
        cmd = DataPortal.Execute(cmd);

        return cmd.Result;
      }

      public static async Task<string> ExecuteAsync(Guid id)
			{
        var cmd = new CommandGetContactFolder(id);
        cmd = await DataPortal.ExecuteAsync(cmd);

        return cmd.Result;
      }

      public Guid Id { get; private set; }

      #region Constructors

      public CommandGetContactFolder()
      {
      }

      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandGetContactFolder(Guid id)
      {
        Create(id);
      }

      #endregion

      #region Server-side code

      protected override void DataPortal_Execute()
      {
        using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          var query =
             from c in ctx.Contacts
             where c.Id == Id
             select c.Folder;

          // Null when no contact matches, and also when the contact's Folder column is null.
          Result = query.FirstOrDefault();
        }
      }

      public string Result { get; private set; }
      #endregion
    }

    /// <summary>
    /// Gathers the known tags from two tables in one command.
    /// </summary>
    public static string[] GetTags()
    {
      return CommandGetTags.Execute();
    }

    public static async Task<string[]> GetTagsAsync()
    {
      return await CommandGetTags.ExecuteAsync();
    }

    [Serializable]
    private class CommandGetTags : CslaCommandBase<CommandGetTags>
    {
      public static string[] Execute()
      {
        var cmd = new CommandGetTags();
        cmd = DataPortal.Execute(cmd);

        return cmd.Result;
      }
      
      public static async Task<string[]> ExecuteAsync()
      {
        var cmd = new CommandGetTags();
        cmd = await DataPortal.ExecuteAsync(cmd);

        return cmd.Result;
      }

      #region Server-side code

      protected override void DataPortal_Execute()
      {
        using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          // Tags held in CommonStrings are those whose Type equals 900.
          var tags1 =
             from s in ctx.CommonStrings
             where s.Type == 900
             select s.Value;

          // Filter out null and empty strings
          var tags2 =
             from n in ctx.ContactNotes
             where n.Tags != null && n.Tags != string.Empty
             select n.Tags;

          // Each source is made distinct in the database before TagsHelper merges and sorts the
          // two lists.
          Result = TagsHelper.GetSortedTags( true, tags1.Distinct(), tags2.Distinct() );
        }
      }

      public string[] Result { get; private set; }
      #endregion
    }

    #endregion

    /// <summary>
    /// The singular and plural display names come from the StringsBiz resources.
    /// </summary>
    protected override string FriendlyNameSingular
		{
			get { return StringsBiz.Contact; }
		}

    protected override string FriendlyNamePlural
    {
			get { return StringsBiz.Contacts; }
    }
  }

  /// <summary>
  /// Holds the objects read from one data reader: the contact and its optional note are read in the
  /// constructor, and the email and phone lists are read later.
  /// </summary>
  internal class DalEfContactData
  {
    public System.Data.Common.DbDataReader Reader { get; private set; }
    public RalnoVel.TelriRex.DalEf.Contact Contact { get; private set; }
    public DalEf.ContactNote ContactNote { get; private set; }

    private DalEfValues<DalEf.EmailAddress> m_emailAddresses = null;
    /// <summary>
    /// Built from the reader the first time the property is read; later reads return the same
    /// instance.
    /// </summary>
    public DalEfValues<DalEf.EmailAddress> EmailAddresses
    {
      get
      {
        if (m_emailAddresses == null)
          m_emailAddresses = new DalEfValues<DalEf.EmailAddress>(Reader);

        return m_emailAddresses;
      }
    }

    private DalEfValues<DalEf.PhoneNumber> m_phoneNumbers = null;
    /// <summary>
    /// Built lazily from the same reader, in the same way as EmailAddresses.
    /// </summary>
    public DalEfValues<DalEf.PhoneNumber> PhoneNumbers
    {
      get
      {
        if (m_phoneNumbers == null)
          m_phoneNumbers = new DalEfValues<DalEf.PhoneNumber>(Reader);

        return m_phoneNumbers;
      }
    }

    public DalEfContactData(System.Data.Common.DbDataReader reader)
    {
      Reader = reader;

      // First throws if the reader yields no contact, while FirstOrDefault leaves ContactNote null
      // when there is no note.
      Contact = reader.Translate<DalEf.Contact>().First();
      ContactNote = reader.Translate<DalEf.ContactNote>().FirstOrDefault();
    }
	}
}
