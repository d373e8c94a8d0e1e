/*
 * Operator is a serializable CSLA business object that adds login and display fields (user name,
 * password hash, display name, initials, certification, signature, roles) to a contact record.
 * Fetch reads the contact row and its note, then the matching Operators row; if that row is
 * missing it sets m_isInsertRequired, so the next Update adds the row instead of modifying it.
 * Insert and Update first write the contact part through the base DAL_ methods, then the operator
 * row, then the Roles child collection. Nested command classes run lookups and a password reset
 * through the data portal; the display-name and initials commands keep per-process static caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Data.Ef;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Microsoft.Data.SqlClient;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
	public class Operator : ContactBase<Operator>, IHasId
	{
    #region Constants

    public static readonly string ADMINISTRATOR_USER_NAME = "Administrator";

    #endregion // Constants

    #region Properties

    /// <summary>
    /// Length limits shared by the StringLength attributes below; DisplayName, Initials,
    /// Certification and Signature each use one of them.
    /// </summary>
    public const int DISPLAY_NAME_MAX_LENGTH = 50;
    public const int INITIALS_MAX_LENGTH = 20;
    public const int CERTIFICATION_MAX_LENGTH = 20;
    public const int SIGNATURE_MAX_LENGTH = 255;

		/// <summary>
		/// Required, at most 255 characters; SetData trims it before each write, so surrounding
		/// spaces never reach the store.
		/// </summary>
		[DisplayBiz(DisplayBizAttribute.ResourceName.UserName)]
		[Required]
		[StringLength(255)]
    public string UserName
    {
      get { return GetProperty(UserNameProperty, m_userName); }
      set { SetProperty(UserNameProperty, ref m_userName, value); }
    }
    /// <summary>
    /// Carries no validation attributes; CommandResetPassword writes an empty string here, and
    /// CommandGetOperatorUserNames compares callers' hashes against this column.
    /// </summary>
    public string PasswordHash
    {
      get { return GetProperty(PasswordHashProperty, m_passwordHash); }
      set { SetProperty(PasswordHashProperty, ref m_passwordHash, value); }
    }

    /// <summary>
    /// Receives the name as it was before the change. DisplayName and Initials follow the new name
    /// only if they were empty or still equal the default derived from the old name, so values an
    /// administrator has edited are kept. Example: first name "ab", surname "cd" gives default "A.
    /// CD"; if the surname becomes "ef", a display name of "A. CD" turns into "A. EF", while a
    /// custom "Boss" stays unchanged.
    /// </summary>
    protected override void OnNameChanged(string oldSurname, string oldFirstName)
    {
      if (GetDefaultDisplayName(oldSurname, oldFirstName) == m_displayName || m_displayName == string.Empty)
        DisplayName = DefaultDisplayName;
      if (GetDefaultInitials(oldSurname, oldFirstName) == m_initials || m_initials == string.Empty)
        Initials = DefaultInitials;
    }

    private string DefaultDisplayName
    {
      get { return GetDefaultDisplayName(m_surname, m_firstName); }
    }
    /// <summary>
    /// Builds the first letter of the trimmed first name, a period, a space and the trimmed
    /// surname, all upper-cased. "ab"/"cdef" gives "A. CDEF", surname only gives "CDEF", first name
    /// only gives "A.", and both blank gives an empty string. Both arguments are trimmed, so
    /// neither may be null.
    /// </summary>
    private static string GetDefaultDisplayName(string surname, string firstName)
    {
      string s = String.Empty;
      firstName = firstName.Trim();
      surname = surname.Trim();
      if (firstName != String.Empty)
        s = firstName[0].ToString();
      string display = s;
      if (display != String.Empty)
        display += ".";
      if (surname != String.Empty)
      {
        if (display != String.Empty)
          display += " ";
        display += surname;
      }
      return display.ToUpper();
    }
    /// <summary>
    /// Exact, case-sensitive comparison with the untrimmed field, so a stored value that differs
    /// only in spacing or case counts as non-default.
    /// </summary>
    private bool IsDefaultDisplayName
    {
      get { return m_displayName == DefaultDisplayName; }
    }

    /// <summary>
    /// A short string to display when a combox of operators is shown. Normally this is completely
    /// determined by the first name and the surname, but the system administrator can change this
    /// value if necessary.
    /// </summary>
		[Required]
		[StringLength(DISPLAY_NAME_MAX_LENGTH)]
    public string DisplayName
    {
      get { return GetProperty(DisplayNameProperty, m_displayName); }
      set { SetProperty(DisplayNameProperty, ref m_displayName, value); }
    }

		[Required]
		[StringLength(INITIALS_MAX_LENGTH)]
    public string Initials
    {
      get { return GetProperty(InitialsProperty, m_initials); }
      set { SetProperty(InitialsProperty, ref m_initials, value); }
    }
    /// <summary>
    /// Recomputed from the current name fields on every read; it is not stored.
    /// </summary>
    private string DefaultInitials
    {
      get { return GetDefaultInitials(m_surname, m_firstName); }
    }
    /// <summary>
    /// Joins the first letter of the trimmed first name with the first letter of the trimmed
    /// surname, with no separator, and upper-cases the result. Note that the parameter order is
    /// surname first but the output puts the first-name letter first: surname "cdef", first name
    /// "ab" gives "AC". If one part is blank, only the other letter is returned.
    /// </summary>
    private static string GetDefaultInitials(string surname, string firstName)
    {
      string s = String.Empty;
      firstName = firstName.Trim();
      surname = surname.Trim();
      if (firstName != String.Empty)
        s = firstName[0].ToString();
      string initials = s;
      if (surname != String.Empty)
        initials += surname[0].ToString();
      return initials.ToUpper();
    }
    private bool IsDefaultInitials
    {
      get { return m_initials == GetDefaultInitials(m_surname, m_firstName); }
    }

		/// <summary>
		/// Optional, because it has no Required attribute, but capped at CERTIFICATION_MAX_LENGTH.
		/// </summary>
		[StringLength(Operator.CERTIFICATION_MAX_LENGTH)]
    public string Certification
    {
      get { return GetProperty(CertificationProperty, m_certification); }
      set { SetProperty(CertificationProperty, ref m_certification, value); }
    }

		[StringLength(Operator.SIGNATURE_MAX_LENGTH)]
    public string Signature
    {
      get { return GetProperty(SignatureProperty, m_signature); }
      set { SetProperty(SignatureProperty, ref m_signature, value); }
    }

    /// <summary>
    /// Fills the NewObject resource pattern with the lower-cased Operator resource text.
    /// </summary>
    public static string NewOperatorDisplayName
    {
      get { return String.Format(Dravidor.Business.StringsBiz.NewObject, Dravidor.Business.StringsBiz.Operator.ToLower()); }
    }

    /// <summary>
    /// Falls back in order: the formatted surname and first name; then the new-object text if the
    /// object is not yet saved; then the generic contact text.
    /// </summary>
    public override string ToString()
    {
      string result = FormatSurnameFirstName(m_surname, m_firstName);
      if (result != String.Empty)
        return result;
      if (IsNew)
        return NewOperatorDisplayName;
      return Dravidor.Business.StringsBiz.Contact;
    }

    /// <summary>
    /// On first access, creates an empty collection through OperatorRoles.NewOperatorRoles unless
    /// Fetch has already loaded one. UpdateChildren relies on this, since it saves roles only once
    /// the field exists.
    /// </summary>
    public OperatorRoles Roles
    {
      get { return LazyGetProperty(RolesProperty, OperatorRoles.NewOperatorRoles); }
    }

    #endregion // Properties

    #region Business Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
    }
    #endregion // Business Rules

    #region Factory Methods

    /// <summary>
    /// Goes through DataPortal_Create, which runs locally because of RunLocal.
    /// </summary>
    public static Operator NewOperator()
    {
      return DataPortal.Create<Operator>();
    }
    
    /// <summary>
    /// Runs DataPortal_Fetch(Guid); it throws if no contact has this id.
    /// </summary>
    public static Operator GetOperator(Guid id)
    {
      return DataPortal.Fetch<Operator>(id);
    }

    public static async Task<Operator> GetOperatorAsync(Guid id)
    {
      return await DataPortal.FetchAsync<Operator>(id);
    }
    
    #endregion // Factory Methods

    #region Data Access

    [RunLocal]
    protected override void DataPortal_Create()
    {
      DAL_Create();
    }

    private void DataPortal_Fetch(Guid id)
    {
      // DbContextManager shares one context per connection string, so the base DAL_Fetch work and
      // the queries below use the same context.
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var dbContext = ctx.DbContext;

        // Loads the contact and its note in one query. Single throws if no contact has the id, so
        // a fetch never yields an operator without a contact row.
        var contactAndNote = ctx.DbContext.Contacts
          .Select(c => new { c, n = c.ContactNote })
          .Where(t => t.c.Id == id)
          .Select(t => new { Contact = t.c, Note = t.n })
          .Single();
        DAL_Fetch(contactAndNote.Contact, contactAndNote.Note);

        // A contact can exist without an operator row; FirstOrDefault returns null in that case,
        // and the else branch handles it.
        var result = dbContext.Operators.Where(o => o.Id == id).FirstOrDefault();
        if (result != null)
        {
          m_userName = result.UserName;
          m_passwordHash = result.PasswordHash;
          m_displayName = result.DisplayName;
          m_initials = result.Initials;
          m_certification = result.Certification;
          m_signature = result.Signature;
          m_lastChanged = result.LastChanged;
          // Roles are sorted by role name before they are wrapped, so the child list keeps that
          // order.
          var ds = result.OperatorRoles
            .Select(x => new { x, x.Role })
            .OrderBy(a => a.Role.Name)
            .Select(a => new OperatorRoleData
            {
              OperatorId = a.x.OperatorId,
              RoleId = a.Role.Id,
              Name = a.Role.Name
            })
            .ToArray();
          // LoadProperty stores the collection without marking the object dirty or running rules.
          LoadProperty(RolesProperty, OperatorRoles.GetOperatorRoles(ds));
        }
        else
        {
          // The flag makes the next DataPortal_Update add the row rather than modify it. The
          // defaults are set through the property setters rather than the fields, so the object
          // becomes dirty and a save will actually write the new row. CheckRules then shows any
          // validation failures, such as a blank default name, at once.
          m_isInsertRequired = true;
          DisplayName = DefaultDisplayName;
          Initials = DefaultInitials;
          BusinessRules.CheckRules();
        }
      }
    }


    /// <summary>
    /// The contact part (DAL_Insert), the operator row and the child roles are written in one
    /// transaction scope, so a failure in any of them rolls back all.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Insert()
    {
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var dbContext = ctx.DbContext;
        DAL_Insert(dbContext);
        var data = new DalEf.Operator();
        SetData(data);
        dbContext.Operators.Add(data);
        dbContext.SaveChanges();
        // Keeps LastChanged from the saved entity; Update sends this value back with the next
        // modification.
        m_lastChanged = data.LastChanged;
        // Runs after SaveChanges, so the operator row exists before the role rows that refer to it
        // are written.
        UpdateChildren();
      }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // IsSelfDirty covers only this object's own fields. When only the roles changed, the row
        // writes are skipped but UpdateChildren still runs.
        if (IsSelfDirty)
        {
          var dbContext = ctx.DbContext;
          DAL_Update(dbContext);
          var data = new DalEf.Operator();
          SetData(data);
          // Set by a fetch that found a contact but no operator row.
          if (m_isInsertRequired)
            dbContext.Operators.Add(data);
          else
          {
            // Sends the LastChanged value read at fetch or at the last save along with the
            // modified entity.
            data.LastChanged = m_lastChanged;
            dbContext.AttachAsModified(data);
          }
          dbContext.SaveChanges();
          m_lastChanged = data.LastChanged;
          // Cleared only after SaveChanges succeeds, so a failed insert is retried as an insert on
          // the next save.
          m_isInsertRequired = false;
        }
        UpdateChildren();
      }
    }

    /// <summary>
    /// Roles are saved only if the field exists, that is, if it was loaded or read. This object is
    /// passed as the parent so the child update can reach the operator.
    /// </summary>
    protected override void UpdateChildren()
    {
      base.UpdateChildren();
      if (FieldManager.FieldExists(RolesProperty))
        DataPortal.UpdateChild(ReadProperty(RolesProperty), this);
    }

    /// <summary>
    /// Trims each string and writes the trimmed value both to the entity and back to the field, so
    /// the object and the stored row match after a save. The fields start as empty strings.
    /// </summary>
    private void SetData(DalEf.Operator data)
    {
      data.Id = m_id;
      data.UserName = m_userName = m_userName.Trim();
      data.PasswordHash = m_passwordHash;
      data.DisplayName = m_displayName = m_displayName.Trim();
      data.Initials = m_initials = m_initials.Trim();
      data.Certification = m_certification = m_certification.Trim();
      data.Signature = m_signature = m_signature.Trim();
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf()
    {
      DAL_DeleteSelf();
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Delete(Guid id)
    {
      DAL_Delete(id);
    }

    #endregion // Data Access

    #region Commands

    protected override string FriendlyNameSingular { get { return Dravidor.Business.StringsBiz.Operator; } }

    protected override string FriendlyNamePlural { get { return Dravidor.Business.StringsBiz.Operators; } }

    /// <summary>
    /// Returns true when at least one operator row has an id other than ADMINISTRATOR_ID. An empty
    /// table, or one holding only that row, gives false.
    /// </summary>
    [Serializable]
    class CommandAnyApartFromAdministrator : CslaCommandBase<CommandAnyApartFromAdministrator>
    {
      public static bool Execute()
      {
        var cmd = new CommandAnyApartFromAdministrator();
        // The data portal returns the executed command, which can be a different instance, so
        // Result is read from the returned object and not from the one sent.
        cmd = DataPortal.Execute<CommandAnyApartFromAdministrator>(cmd);
        return cmd.Result;
      }
      public static async Task<bool> ExecuteAsync()
      {
        var cmd = new CommandAnyApartFromAdministrator();
        cmd = await DataPortal.ExecuteAsync<CommandAnyApartFromAdministrator>(cmd);
        return cmd.Result;
      }
      public bool Result { get; private set; }
      protected override void DataPortal_Execute()
      {
        // Opens its own context rather than the shared manager used by the fetch and save methods.
        using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
          Result = ctx.Operators.Where(o => o.Id != ADMINISTRATOR_ID).Any();
      }
    }

    public static bool AnyApartFromAdministrator()
    {
      return CommandAnyApartFromAdministrator.Execute();
    }
    public static async Task<bool> AnyApartFromAdministratorAsync()
    {
      return await CommandAnyApartFromAdministrator.ExecuteAsync();
    }

    [Serializable]
    class CommandExists : CslaCommandBase<CommandExists>
    {
      public static bool Execute(Guid id)
      {
        var cmd = new CommandExists(id);
        cmd = DataPortal.Execute<CommandExists>(cmd);
        return cmd.Result;
      }
      public static async Task<bool> ExecuteAsync(Guid id)
      {
        var cmd = new CommandExists(id);
        cmd = await DataPortal.ExecuteAsync<CommandExists>(cmd);
        return cmd.Result;
      }
      public Guid Id { get; private set; }
      public bool Result { get; private set; }
      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandExists(Guid id)
      {
        Create(id);
      }
      public CommandExists() { }
      protected override void DataPortal_Execute()
      {
        using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
          Result = ctx.Operators.Where(o => o.Id == Id).Any();
      }
    }

    public static bool Exists(Guid id)
    {
      return CommandExists.Execute(id);
    }
    public static async Task<bool> ExistsAsync(Guid id)
    {
      return await CommandExists.ExecuteAsync(id);
    }

    [Serializable]
    class CommandGetOperatorDisplayName : CslaCommandBase<CommandGetOperatorDisplayName>
    {
      public static string Execute(Guid id)
      {
        var cmd = new CommandGetOperatorDisplayName(id);
        cmd = DataPortal.Execute<CommandGetOperatorDisplayName>(cmd);
        return cmd.Result;
      }
      public static async Task<string> ExecuteAsync(Guid id)
      {
        var cmd = new CommandGetOperatorDisplayName(id);
        cmd = await DataPortal.ExecuteAsync<CommandGetOperatorDisplayName>(cmd);
        return cmd.Result;
      }

      /// <summary>
      /// Process-wide cache shared by all instances. Entries are added here and never removed, so
      /// once an id's display name is cached, later edits to that row are not seen until the
      /// process restarts. Ids with no row are not cached and are queried again each time.
      /// </summary>
      static Dictionary<Guid, string> s_dictionary = new Dictionary<Guid, string>();

      public Guid Id { get; private set; }
      public string Result { get; private set; }
      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandGetOperatorDisplayName(Guid id)
      {
        Create(id);
      }
      public CommandGetOperatorDisplayName() { }
      protected override void DataPortal_Execute()
      {
        string result;
        bool found;
        // The lock covers only dictionary access, not the query. Two concurrent misses for the
        // same id both query the store, and the second write overwrites the first with the same
        // value.
        lock (s_dictionary)
          found = s_dictionary.TryGetValue(Id, out result);
        if (!found)
        {
          using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
          {
            string maybeResult = ctx.Operators.Where(o => o.Id == Id).Select(o => o.DisplayName).FirstOrDefault();
            // A missing operator row yields an empty string rather than null.
            if (maybeResult != null)
            {
              result = maybeResult;
              lock (s_dictionary)
                s_dictionary[Id] = result;
            }
            else
              result = string.Empty;
          }
        }
        Result = result;
      }
    }

    public static string GetOperatorDisplayName(Guid id)
    {
      return CommandGetOperatorDisplayName.Execute(id);
    }
    public static async Task<string> GetOperatorDisplayNameAsync(Guid id)
    {
      return await CommandGetOperatorDisplayName.ExecuteAsync(id);
    }

    [Serializable]
    class CommandGetOperatorInitials : CslaCommandBase<CommandGetOperatorInitials>
    {
      public static string Execute(Guid id)
      {
        var cmd = new CommandGetOperatorInitials(id);
        cmd = DataPortal.Execute<CommandGetOperatorInitials>(cmd);
        return cmd.Result;
      }
      public static async Task<string> ExecuteAsync(Guid id)
      {
        var cmd = new CommandGetOperatorInitials(id);
        cmd = await DataPortal.ExecuteAsync<CommandGetOperatorInitials>(cmd);
        return cmd.Result;
      }

      /// <summary>
      /// Separate cache from the display-name command, with the same rules: nothing is removed, and
      /// misses are not stored.
      /// </summary>
      static Dictionary<Guid, string> s_dictionary = new Dictionary<Guid, string>();

      public Guid Id { get; private set; }
      public string Result { get; private set; }
      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandGetOperatorInitials(Guid id)
      {
        Create(id);
      }
      public CommandGetOperatorInitials() { }
      protected override void DataPortal_Execute()
      {
        string result;
        bool found;
        lock (s_dictionary)
          found = s_dictionary.TryGetValue(Id, out result);
        if (!found)
        {
          using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
          {
            string maybeResult = ctx.Operators.Where(o => o.Id == Id).Select(o => o.Initials).FirstOrDefault();
            if (maybeResult != null)
            {
              result = maybeResult;
              lock (s_dictionary)
                s_dictionary[Id] = result;
            }
            else
              result = string.Empty;
          }
        }
        Result = result;
      }
    }

    public static string GetOperatorInitials(Guid id)
    {
      return CommandGetOperatorInitials.Execute(id);
    }
    public static async Task<string> GetOperatorInitialsAsync(Guid id)
    {
      return await CommandGetOperatorInitials.ExecuteAsync(id);
    }

    /// <summary>
    /// Updates the given OperatorPasswords collection in place and returns it. Ids with no operator
    /// row are removed, each remaining entry gets its stored user name, and an entry's password
    /// hash is kept only if it equals the stored hash; otherwise it is set to empty.
    /// </summary>
    [Serializable]
    class CommandGetOperatorUserNames : CslaCommandBase<CommandGetOperatorUserNames>
    {
      public static OperatorPasswords Execute(OperatorPasswords operatorPasswords)
      {
        var cmd = new CommandGetOperatorUserNames(operatorPasswords);
        cmd = DataPortal.Execute<CommandGetOperatorUserNames>(cmd);
        return cmd.OperatorPasswords;
      }
      public static async Task<OperatorPasswords> ExecuteAsync(OperatorPasswords operatorPasswords)
      {
        var cmd = new CommandGetOperatorUserNames(operatorPasswords);
        cmd = await DataPortal.ExecuteAsync<CommandGetOperatorUserNames>(cmd);
        return cmd.OperatorPasswords;
      }

      public OperatorPasswords OperatorPasswords { get; set; }
      private void Create(OperatorPasswords operatorPasswords)
      {
        OperatorPasswords = operatorPasswords;
      }
      private CommandGetOperatorUserNames(OperatorPasswords operatorPasswords)
      {
        Create(operatorPasswords);
      }
      public CommandGetOperatorUserNames() { }
      protected override void DataPortal_Execute()
      {
        var ids = OperatorPasswords.Ids;
        using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          // Queries the ids in the chunks GuidArraySplitter.SplitIfGT2000 produces, so each
          // Contains query gets its own id list.
          foreach (var idsChunk in GuidArraySplitter.SplitIfGT2000(ids))
          {
            var idsQuery = ctx.Operators.Where(o => idsChunk.Contains(o.Id));
            // Fetches only the id, user name and hash, keyed by id so the loop can look them up.
            var maybeResults = idsQuery.Select(o => new { o.Id, o.UserName, o.PasswordHash }).ToDictionary(o => o.Id);
            foreach (var id in idsChunk)
            {
              if (!maybeResults.ContainsKey(id))
                OperatorPasswords.Remove(id);
              else
              {
                var maybeResult = maybeResults[id];
                var entry = OperatorPasswords.GetOperatorPassword(id);
                entry.UserName = maybeResult.UserName;
                // An ordinal, case-sensitive comparison: any difference clears the caller's hash,
                // so a non-empty hash coming back means it matched the store.
                if (maybeResult.PasswordHash != entry.PasswordHash)
                  entry.PasswordHash = string.Empty;
              }
            }
          }
        }
      }
    }

    public static OperatorPasswords GetOperatorUserNames(OperatorPasswords operatorPasswords)
    {
      return CommandGetOperatorUserNames.Execute(operatorPasswords);
    }
    public static async Task<OperatorPasswords> GetOperatorUserNamesAsync(OperatorPasswords operatorPasswords)
    {
      return await CommandGetOperatorUserNames.ExecuteAsync(operatorPasswords);
    }

    /// <summary>
    /// Sets PasswordHash to an empty string with one parameterised UPDATE. An id with no row
    /// changes nothing and raises no error, because the affected-row count is ignored.
    /// </summary>
    [Serializable]
    class CommandResetPassword : CslaCommandBase<CommandResetPassword>
    {
      public static void Execute(Guid id)
      {
        var cmd = new CommandResetPassword(id);
        // Nothing is read back, so the returned command is not kept.
        DataPortal.Execute(cmd);
      }
      public static async Task ExecuteAsync(Guid id)
      {
        var cmd = new CommandResetPassword(id);
        await DataPortal.ExecuteAsync(cmd);
      }

      public Guid Id { get; set; }
      private void Create(Guid id)
      {
        Id = id;
      }
      private CommandResetPassword(Guid id)
      {
        Create(id);
      }
      public CommandResetPassword() { }
      protected override void DataPortal_Execute()
      {
        using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
          ctx.Database.ExecuteSqlRaw(@"UPDATE dbo.Operator SET PasswordHash = @PasswordHash WHERE Id = @Id"
            , new SqlParameter("@Id", Id)
            , new SqlParameter("@PasswordHash", string.Empty)
            );
      }
    }

    public static void ResetPassword(Guid id)
    {
      CommandResetPassword.Execute(id);
    }
    public static async Task ResetPasswordAsync(Guid id)
    {
      await CommandResetPassword.ExecuteAsync(id);
    }

    #endregion // Commands

    #region Data

    /// <summary>
    /// Registers the properties with their friendly names from the resource strings; the getters
    /// and setters above refer to these fields.
    /// </summary>
    public static readonly PropertyInfo<string> UserNameProperty = RP<string>(
      p => p.UserName,
      Dravidor.Business.StringsBiz.UserName
      );

    public static readonly PropertyInfo<string> PasswordHashProperty = RP<string>(p => p.PasswordHash);
    public static readonly PropertyInfo<string> DisplayNameProperty = RP<string>(
      p => p.DisplayName,
      StringsCtb.DisplayName
      );
    public static readonly PropertyInfo<string> InitialsProperty = RP<string>(
      p => p.Initials,
      Dravidor.Business.StringsBiz.Initials
      );
    public static readonly PropertyInfo<string> CertificationProperty = RP<string>(
      p => p.Certification,
      StringsCtb.Certification
      );
    public static readonly PropertyInfo<string> SignatureProperty = RP<string>(
      p => p.Signature,
      Dravidor.Business.StringsBiz.Signature
      );
    /// <summary>
    /// Registered as LazyLoad, which LazyGetProperty in Roles needs in order to create the
    /// collection on demand.
    /// </summary>
    public static readonly PropertyInfo<OperatorRoles> RolesProperty = RegisterProperty<OperatorRoles>(
      p => p.Roles, 
      StringsCtb.Roles,
      RelationshipTypes.LazyLoad
      );

    /// <summary>
    /// Value taken from the last fetch or save, and sent back by DataPortal_Update.
    /// </summary>
    private DateTime m_lastChanged;
    private string m_userName = string.Empty;
    private string m_passwordHash = string.Empty;
    private string m_displayName = string.Empty;
    private string m_initials = string.Empty;
    private string m_certification = string.Empty;
    private string m_signature = string.Empty;
    /// <summary>
    /// True only between a fetch that found no operator row and the first successful Update.
    /// </summary>
    private bool m_isInsertRequired = false;

    #endregion // Data
  }
}
