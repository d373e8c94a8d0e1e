/*
 * Checks the EF context directly against a new database per test. It covers the entity mappings,
 * lazy navigation loading, raw procedure calls with their result sets read in order, LastChanged
 * concurrency, the seed data, the batch processor and every procedure wrapper. Most tests start
 * from SaveCompany, which writes a company with one address, e-mail address and phone number plus
 * the three link rows. Each step opens its own context, so nothing read back comes from an earlier
 * context's tracked entities.
 */
using System;
using System.Linq;
using Dravidor.Data.Ef;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace RalnoVel.TelriRex.DalEf.Tests
{
	/// <summary>
	/// EfDbContext on a new database made by the shipped scripts, through the SQL Server stand-in.
	/// </summary>
	public sealed class EfDbContextTests : IDisposable
	{
		/// <summary>
		/// The administrator's id in the seed, as the seed test asserts.
		/// </summary>
		static readonly Guid AdministratorId = new Guid("00000000-0000-0000-0000-000000000001");

		/// <summary>
		/// xUnit makes a new instance of the class for each test, so every test gets its own
		/// database, and it calls Dispose after each test.
		/// </summary>
		readonly TestDatabase m_database = new TestDatabase();

		public void Dispose()
		{
			m_database.Dispose();
		}

		/// <summary>
		/// A company with one address, e-mail address and phone number, saved as the business
		/// objects save them: every row added to the context, one SaveChanges.
		/// </summary>
		Guid SaveCompany(string name)
		{
			using (var context = m_database.NewContext())
			{
				// Every id is set here, so the link rows below can use them before anything is
				// saved.
				var company = new Company { Id = Guid.NewGuid(), Category = "", Name = name, Folder = "", ABN = "", Website = "" };
				// CountryCode AU must match a country row already in the database; the read test
				// reaches it as Address.Country.
				var address = new Address { Id = Guid.NewGuid(), Description = "Office", Line1 = name + " Street", Line2 = "", Line3 = "", Locality = "", State = "", PostCode = "", CountryCode = "AU" };
				var emailAddress = new EmailAddress { Id = Guid.NewGuid(), Description = "Office", Email = "office@" + name + ".example" };
				var phoneNumber = new PhoneNumber { Id = Guid.NewGuid(), Description = "Office", CountryCode = "", AreaCode = "", Number = "5550100", Extension = "" };
				context.Companies.Add(company);
				context.Addresses.Add(address);
				context.EmailAddresses.Add(emailAddress);
				context.PhoneNumbers.Add(phoneNumber);
				// The link rows refer to their parents by id only, not through navigation
				// properties.
				context.CompanyAddresses.Add(new CompanyAddress { CompanyId = company.Id, AddressId = address.Id });
				context.CompanyEmailAddresses.Add(new CompanyEmailAddress { CompanyId = company.Id, EmailAddressId = emailAddress.Id });
				context.CompanyPhoneNumbers.Add(new CompanyPhoneNumber { CompanyId = company.Id, PhoneNumberId = phoneNumber.Id });
				context.SaveChanges();
				return company.Id;
			}
		}

		[Fact]
		public void Company_IsReadBackWithItsAddressEmailAndPhoneLoadedLazily()
		{
			var id = SaveCompany("Acme");

			using (var context = m_database.NewContext())
			{
				var company = context.Companies.Single(c => c.Id == id);
				// SaveCompany never set LastChanged, so a non-default value shows the database
				// stamped it on insert.
				Assert.NotEqual(default(DateTime), company.LastChanged);
				// No Include is used: the navigation properties are loaded when first read within
				// this open context.
				Assert.Equal("Acme Street", company.CompanyAddresses.Single().Address.Line1);
				Assert.Equal("Australia", company.CompanyAddresses.Single().Address.Country.Name);
				Assert.Equal("office@Acme.example", company.CompanyEmailAddresses.Single().EmailAddress.Email);
				Assert.Equal("5550100", company.CompanyPhoneNumbers.Single().PhoneNumber.Number);
				// No note row was written, so the note is null.
				Assert.Null(company.CompanyNote);
			}
		}

		[Fact]
		public void CompanyDelete_RemovesTheCompanyWithItsLinksAndOwnedRowsOnly()
		{
			var id = SaveCompany("Acme");
			var otherId = SaveCompany("Other");

			using (var context = m_database.NewContext())
				context.CompanyDelete(id);

			using (var context = m_database.NewContext())
			{
				// Only companies with a null MyCompany are compared, so any row with MyCompany set
				// is left out; the Other company must survive.
				Assert.Equal(new[] { otherId }, context.Companies.Where(c => c.MyCompany == null).Select(c => c.Id).ToArray());
				Assert.Equal(new[] { otherId }, context.CompanyAddresses.Select(c => c.CompanyId).ToArray());
				Assert.Equal(new[] { otherId }, context.CompanyEmailAddresses.Select(c => c.CompanyId).ToArray());
				Assert.Equal(new[] { otherId }, context.CompanyPhoneNumbers.Select(c => c.CompanyId).ToArray());
				// Owned rows go with the company: of the two addresses, e-mail addresses and phone
				// numbers, only Other's remain.
				Assert.Equal(new[] { "Other Street" }, context.Addresses.Select(a => a.Line1).ToArray());
				Assert.Single(context.EmailAddresses);
				Assert.Single(context.PhoneNumbers);
			}
		}

		/// <summary>
		/// As CompanySummary reads it: the procedure run on the context's raw connection, its
		/// result sets read one after the other.
		/// </summary>
		[Fact]
		public void CompanyGet_ReturnsItsResultSetsInOrder()
		{
			var id = SaveCompany("Acme");
			using (var context = m_database.NewContext())
			{
				// The note takes the company's Id as its own key.
				context.CompanyNotes.Add(new CompanyNote { Id = id, Tags = "", Notes = "Good customer" });
				context.SaveChanges();
			}

			using (var context = m_database.NewContext())
			{
				var command = context.Database.GetDbConnection().CreateCommand();
				// Plain command text, not a stored-procedure command type: the procedure name is
				// followed by its parameter.
				command.CommandText = "dbo.CompanyGet @Id";
				var idParameter = command.CreateParameter();
				idParameter.ParameterName = "@Id";
				idParameter.Value = id;
				command.Parameters.Add(idParameter);
				// GetDbConnection does not open the connection, so it is opened here and closed in
				// finally.
				context.Database.GetDbConnection().Open();
				try
				{
					using (var reader = command.ExecuteReader())
					{
						// Each read takes one result set and moves on to the next. The order must
						// therefore be company, note, addresses, e-mail addresses, phone numbers,
						// and the NextResult check shows there is no sixth set.
						Assert.Equal("Acme", reader.Translate<Company>().Single().Name);
						Assert.Equal("Good customer", reader.Translate<CompanyNote>().Single().Notes);
						Assert.Equal("Acme Street", new DalEfValues<Address>(reader).Values.Single().Line1);
						Assert.Equal("office@Acme.example", new DalEfValues<EmailAddress>(reader).Values.Single().Email);
						Assert.Equal("5550100", new DalEfValues<PhoneNumber>(reader).Values.Single().Number);
						Assert.False(reader.NextResult());
					}
				}
				finally
				{
					context.Database.GetDbConnection().Close();
				}
			}
		}

		/// <summary>
		/// LastChanged is the row's concurrency token: an update sent with the value read at fetch
		/// succeeds and stamps a new one; one sent with an older value fails.
		/// </summary>
		[Fact]
		public void AttachAsModified_UpdatesOnlyWhileLastChangedIsUnchanged()
		{
			var id = SaveCompany("Acme");
			DateTime fetched;
			using (var context = m_database.NewContext())
				fetched = context.Companies.Single(c => c.Id == id).LastChanged;

			DateTime saved;
			using (var context = m_database.NewContext())
			{
				// LastChanged is set to the value fetched, so the update's concurrency check
				// matches the stored row.
				var data = new Company { Id = id, Category = "", Name = "Acme 2", Folder = "", ABN = "", Website = "", LastChanged = fetched };
				context.AttachAsModified(data);
				context.SaveChanges();
				// After SaveChanges, data holds the new LastChanged that the database stamped.
				saved = data.LastChanged;
			}
			Assert.NotEqual(fetched, saved);

			using (var context = m_database.NewContext())
			{
				// The row now holds saved, so this older value leaves SaveChanges with no matching
				// row, and it throws.
				var stale = new Company { Id = id, Category = "", Name = "Acme 3", Folder = "", ABN = "", Website = "", LastChanged = fetched };
				context.AttachAsModified(stale);
				Assert.Throws<DbUpdateConcurrencyException>(() => context.SaveChanges());
			}

			using (var context = m_database.NewContext())
			{
				var company = context.Companies.Single(c => c.Id == id);
				// The failed update changed nothing: the name and stamp are still those of the
				// first update.
				Assert.Equal("Acme 2", company.Name);
				Assert.Equal(saved, company.LastChanged);
			}
		}

		/// <summary>
		/// The seed lets the administrator log in; user names compare without regard to case, as
		/// on SQL Server.
		/// </summary>
		[Fact]
		public void Seed_HoldsTheProductVersionAndTheAdministrator()
		{
			using (var context = m_database.NewContext())
			{
				// The seed has a product version named TelriRex with major version 1.
				Assert.Equal(1, context.ProductVersions.Single(v => v.Name == "TelriRex").Major);
				var administrator = context.Operators.Single(o => o.UserName == "administrator");
				Assert.Equal(AdministratorId, administrator.Id);
				Assert.Equal("Administrator", administrator.Contact.Surname);
				Assert.Equal(string.Empty, administrator.PasswordHash);
			}
		}

		/// <summary>
		/// The schema script holds every table and column of the model.
		/// </summary>
		[Fact]
		public void Schema_HoldsEveryEntityTypeOfTheModel()
		{
			using (var context = m_database.NewContext())
			{
				// DbContext.Set is found by name and made generic for each entity type, because
				// the types are known only from the model at run time.
				var set = typeof(DbContext).GetMethod(nameof(DbContext.Set));
				// Only entity types with a primary key are queried.
				foreach (var entityType in context.Model.GetEntityTypes().Where(e => e.FindPrimaryKey() != null))
				{
					var query = (IQueryable<object>)set.MakeGenericMethod(entityType.ClrType).Invoke(context, null);
					// FirstOrDefault runs a query over every mapped column, so a missing table or
					// column throws even when the table is empty.
					query.FirstOrDefault();
				}
				// The procedures are also checked through StoredProcedureViews, which must list
				// CompanyDelete.
				Assert.Contains("CompanyDelete", context.StoredProcedureViews.Select(s => s.Name).ToList());
			}
		}

		[Fact]
		public void BatchProcessor_WritesTheQueuedCommandsInOrder()
		{
			var id = SaveCompany("Acme");
			using (var context = m_database.NewContext())
			{
				// Commands are queued and written at SaveChanges in the order appended. First the
				// note is inserted, then CompanyDelete removes the company with its note, address
				// and links, and finally the company is inserted again under the same id.
				var batch = context.BatchProcessor;
				batch.AppendInsertCommand(new CompanyNote { Id = id, Tags = "", Notes = "note" });
				batch.AppendStoredProcedureCommand("dbo.CompanyDelete", id);
				batch.AppendInsertCommand(new Company { Id = id, Category = "", Name = "Acme again", Folder = "", ABN = "", Website = "" });
				batch.SaveChanges();
			}

			using (var context = m_database.NewContext())
			{
				// A company named Acme again with no note and no address fits only that order; a
				// delete run last would leave no company.
				Assert.Equal("Acme again", context.Companies.Single(c => c.MyCompany == null).Name);
				Assert.Empty(context.CompanyNotes);
				Assert.Empty(context.Addresses);
			}
		}

		[Fact]
		public void DeleteByPK_DeletesThatRowOnly()
		{
			var id = SaveCompany("Acme");
			var otherId = SaveCompany("Other");
			using (var context = m_database.NewContext())
			{
				// The company is loaded into this context before it is deleted by key.
				context.Companies.Single(c => c.Id == id);
				// DeleteByPK returns 1 for the one row with that key, and SaveChanges follows in
				// the same context.
				Assert.Equal(1, context.DeleteByPK<Company>(id));
				context.SaveChanges();
			}

			using (var context = m_database.NewContext())
				Assert.Equal(new[] { otherId }, context.Companies.Where(c => c.MyCompany == null).Select(c => c.Id).ToArray());
		}

		/// <summary>
		/// Every stored procedure the contexts and the business objects call exists and runs.
		/// </summary>
		[Fact]
		public void EveryStoredProcedureTheCodeCalls_Runs()
		{
			using (var context = m_database.NewContext())
			{
				// Public methods declared on EfDbContext that return int and take only Guid,
				// Guid?, byte or int parameters are treated as the procedure wrappers. A method
				// with no parameters also passes this filter.
				var wrappers = typeof(EfDbContext).GetMethods()
					.Where(m => m.ReturnType == typeof(int) && m.DeclaringType.Name == nameof(EfDbContext)
						&& m.GetParameters().All(p => p.ParameterType == typeof(Guid) || p.ParameterType == typeof(Guid?) || p.ParameterType == typeof(byte) || p.ParameterType == typeof(int)))
					.ToList();
				// The count is fixed, so adding or removing such a method changes it and fails
				// here.
				Assert.Equal(25, wrappers.Count);
				foreach (var wrapper in wrappers)
					wrapper.Invoke(context, wrapper.GetParameters().Select(p => p.ParameterType == typeof(Guid) ? Guid.NewGuid() : Activator.CreateInstance(p.ParameterType)).ToArray());

				// OutTransmittalReceiptDelete takes two ids and is run through the batch processor
				// with two new ones.
				context.BatchProcessor.AppendStoredProcedureCommand("dbo.OutTransmittalReceiptDelete", Guid.NewGuid(), Guid.NewGuid());
				context.BatchProcessor.SaveChanges();
				var command = context.Database.GetDbConnection().CreateCommand();
				// ContactGet returns the contact and then its notes; the seeded administrator has
				// a contact and no notes.
				command.CommandText = "dbo.ContactGet @Id";
				command.Parameters.Add(new SqlParameter("@Id", AdministratorId));
				context.Database.GetDbConnection().Open();
				using (var reader = command.ExecuteReader())
				{
					Assert.Equal("Administrator", reader.Translate<Contact>().Single().Surname);
					Assert.Empty(reader.Translate<ContactNote>());
				}
			}
		}
	}
}
