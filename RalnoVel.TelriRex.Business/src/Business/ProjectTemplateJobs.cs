/*
 * Loads and saves the jobs of a project template as child objects through an Entity Framework
 * context. The list turns each stored row into one job through the data portal, and each job
 * copies the row into its backing fields. On insert and update the parent template is passed in.
 * NewData then builds a fresh row that carries the template's Id as its foreign key, along with
 * trimmed text. The last-changed value that SaveChanges leaves on the row is copied back, so the
 * object follows the stored row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The jobs of a project template.
    /// </summary>
    [Serializable]
    public class ProjectTemplateJobs : CoreBusinessListBase<ProjectTemplateJobs, ProjectTemplateJob>
    {
        /// <summary>
        /// Gets one child per row through DataPortal.FetchChild, so the list holds the jobs in the
        /// array's order; an empty array leaves the list empty.
        /// </summary>
        private void Child_Fetch(DalEf.ProjectTemplateJob[] data)
        {
            // Per-item list-changed events stay off while the list is filled and are switched back
            // on after the last row.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(DataPortal.FetchChild<ProjectTemplateJob>(item));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A job that a project made from the template starts with (Job.LoadFromProjectTemplateJob).
    /// </summary>
    [Serializable]
    public class ProjectTemplateJob : IdLastChangedBusinessBase<ProjectTemplateJob>
    {
        /// <summary>
        /// The backing fields start as empty strings, so a new job reads as empty text rather than
        /// null.
        /// </summary>
        private string m_number = string.Empty;
        private string m_name = string.Empty;
        private string m_internalName = string.Empty;
        private string m_folder = string.Empty;

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsCtb.Number);
        [Required]
        [StringLength(20)]
        public string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set { SetProperty(NumberProperty, ref m_number, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> InternalNameProperty = RP<string>(p => p.InternalName, StringsScb.InternalName);
        [StringLength(255)]
        public string InternalName
        {
            get { return GetProperty(InternalNameProperty, m_internalName); }
            set { SetProperty(InternalNameProperty, ref m_internalName, value); }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        [StringLength(255)]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        public override string ToString()
        {
            return m_number;
        }

        protected override string FriendlyNameSingular => StringsScb.Job;
        protected override string FriendlyNamePlural => StringsScb.Jobs;

        #region Data Access

        /// <summary>
        /// Writes the backing fields directly rather than through SetProperty, so loading a row
        /// raises no property-changed notifications.
        /// </summary>
        private void Child_Fetch(DalEf.ProjectTemplateJob data)
        {
            m_id = data.Id;
            m_number = data.Number;
            m_name = data.Name;
            m_internalName = data.InternalName;
            m_folder = data.Folder;
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = NewData(projectTemplate);
                manager.DbContext.ProjectTemplateJobs.Add(data);
                manager.DbContext.SaveChanges();
                // Copies back the last-changed value as the row holds it after SaveChanges, so a
                // later update sends that value.
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_Update(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = NewData(projectTemplate);
                // The row is built detached, so before AttachAsModified it is given the
                // last-changed value this job last loaded or saved; after SaveChanges the row's
                // value is copied back for the next save.
                data.LastChanged = m_lastChanged;
                manager.DbContext.AttachAsModified(data);
                manager.DbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Removes the row by this job's m_id; the template argument is not read here.
        /// </summary>
        private void Child_DeleteSelf(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                manager.DbContext.DeleteByPK<DalEf.ProjectTemplateJob>(m_id);
        }

        /// <summary>
        /// Each string field is trimmed, and the result is written both to the row and back to its
        /// backing field, so after a save the object shows the stored text: a number " J-01 "
        /// becomes "J-01" in both places. These assignments bypass SetProperty.
        /// </summary>
        private DalEf.ProjectTemplateJob NewData(ProjectTemplate projectTemplate)
        {
            return new DalEf.ProjectTemplateJob
            {
                Id = m_id,
                ProjectTemplateId = projectTemplate.Id,
                Number = m_number = m_number.Trim(),
                Name = m_name = m_name.Trim(),
                InternalName = m_internalName = m_internalName.Trim(),
                Folder = m_folder = m_folder.Trim(),
            };
        }

        #endregion
    }
}
