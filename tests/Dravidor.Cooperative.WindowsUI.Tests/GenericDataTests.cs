/*
 * Runs generic data end to end on a database whose schema the updater built. The test saves a unit
 * and property types through their async lists, saves a generic class through its editor form,
 * then saves an object of that class for a project and finds it through the list control. Each
 * step uses ids returned by the previous save, so the order of the steps matters.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Xunit;

namespace Dravidor.Cooperative.WindowsUI.Tests
{
	public class GenericDataTests
	{
		/// <summary>
		/// Pumps messages every 10 ms until done returns true or 20 seconds pass, then asserts, so
		/// a stuck form fails the test rather than hanging it.
		/// </summary>
		static void PumpUntil(Func<bool> done)
		{
			var end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Inserts a project row directly through the data context, bypassing the business objects,
		/// with empty strings rather than nulls for the text columns. It returns the new row's id.
		/// </summary>
		static Guid NewProject()
		{
			using (var context = new Dravidor.Cooperative.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				var project = new Dravidor.Cooperative.DalEf.ProjectBase
				{
					Id = Guid.NewGuid(), Number = "P100", Name = "Bridge", InternalName = string.Empty,
					Folder = string.Empty, JobsFolder = string.Empty,
				};
				context.ProjectBases.Add(project);
				context.SaveChanges();
				return project.Id;
			}
		}

		/// <summary>
		/// Generic data on a database the updater made: a unit and two property types saved from
		/// their lists; a generic class with a property of each, named and saved in its editor
		/// (OK), listed and read back with its properties in order; an object of the class saved
		/// for a project, listed on the project's generic objects tab and read back with its value.
		/// </summary>
		[Fact]
		public async Task GenericClassAndProjectObjectAreSavedListedAndReadBack()
		{
			using (new TestDatabase())
			{
				// The schema here comes from the updater, not from CreateSchema.
				DatabaseUpdater.NewDatabaseUpdater("TelriRex").Update();

				var units = await UnitTypes.GetUnitTypesAsync();
				var metre = units.AddNew();
				metre.Name = "Length";
				metre.Symbol = "m";
				// SaveAsync returns the saved list, which is reassigned so that ids are read from
				// the saved units.
				units = await units.SaveAsync();
				var propertyTypes = await PropertyTypes.GetPropertyTypesAsync();
				foreach (var name in new[] { "Width", "Grade" })
				{
					var propertyType = propertyTypes.AddNew();
					propertyType.Name = name;
					propertyType.DataType = name == "Width" ? DataTypeEnum.Decimal : DataTypeEnum.Text;
					// Single holds because exactly one unit exists at this point.
					propertyType.UnitTypeId = units.Single().Id;
				}
				propertyTypes = await propertyTypes.SaveAsync();

				var beam = GenericClass.NewGenericClass();
				foreach (var name in new[] { "Width", "Grade" })
					beam.Properties.AddNew().PropertyTypeId = propertyTypes.Single(p => p.Name == name).Id;
				using (var form = new FormGenericClassEdit(beam))
				{
					form.Show();
					var txtName = (TextBox)form.Controls.Find("txtName", true).Single();
					// Waits until the grid shows both properties before typing the name and
					// clicking OK.
					PumpUntil(() => ((DataGridView)form.Controls.Find("gridProperties", true).Single()).RowCount == 2);
					txtName.Text = "Beam";
					((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
					PumpUntil(() => !form.Visible);
				}

				// Single holds because this is the only generic class in the fresh database.
				var info = GenericClassList.GetList().Single();
				Assert.Equal("Beam", info.Name);
				var saved = await GenericClass.GetGenericClassAsync(info.Id);
				Assert.Equal(new[] { "Width", "Grade" }, saved.Properties.Select(p => p.PropertyTypeName).ToArray());

				Guid projectId = NewProject();
				// The object is created for the project row inserted above, using the saved class.
				var genericObject = GenericObjectBase.NewGenericObject((int)GenericObjectType.Project, projectId, saved, Guid.Empty);
				genericObject.GenericObject.Name = "B1";
				genericObject.GenericObject.Properties.GetProperty("Width").DecimalValue = 0.3;
				// Keeps the saved object that SaveGenericObjectAsync returns.
				genericObject = await genericObject.SaveGenericObjectAsync();

				using (var ctl = new CtlGenericObjectList())
				{
					// Loads the project's generic objects into the control; the test then reads
					// them from GenericObjectList.
					await ctl.BindUIAsync(projectId);
					var listed = ctl.GenericObjectList.Single();
					Assert.Equal("B1", listed.Name);
					Assert.Equal("Beam", listed.GenericClassName);
					var fetched = await GenericObjectBase.GetGenericObjectAsync(listed.Id, listed.Type);
					// The decimal value set before saving is read back unchanged.
					Assert.Equal(0.3, fetched.GenericObject.Properties.GetProperty("Width").DecimalValue);
				}
			}
		}
	}
}
