/*
 * Models the email boxes set up on a project template as a child list and its items. Items are
 * loaded straight from stored rows and saved row by row through Entity Framework. The parent's
 * save calls Child_Insert, Child_Update or Child_DeleteSelf on each item, passing the template
 * whose Id becomes the row's foreign key. LastChanged is read at fetch, sent back on update and
 * refreshed after each save.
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
    /// The email boxes of a project template.
    /// </summary>
    [Serializable]
    public class ProjectTemplateEmailBoxes : CoreBusinessListBase<ProjectTemplateEmailBoxes, ProjectTemplateEmailBox>
    {
        private void Child_Fetch(DalEf.ProjectTemplateEmailBox[] data)
        {
            // ListChanged is off during the loop so no notice goes out for each item added, and it
            // is turned back on once all rows are in.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(DataPortal.FetchChild<ProjectTemplateEmailBox>(item));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// An email box that a project made from the template starts with
    /// (EmailBox.LoadFromProjectTemplateEmailBox).
    /// </summary>
    [Serializable]
    public class ProjectTemplateEmailBox : IdLastChangedBusinessBase<ProjectTemplateEmailBox>
    {
        /// <summary>
        /// These three fields back the managed properties below, read and written through
        /// GetProperty and SetProperty with the field.
        /// </summary>
        private string m_name = string.Empty;
        private string m_folder = string.Empty;
        private bool m_importExistingFiles;

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        [StringLength(255)]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        public static readonly PropertyInfo<bool> ImportExistingFilesProperty = RP<bool>(p => p.ImportExistingFiles, StringsCtb.ImportExistingFiles);
        public bool ImportExistingFiles
        {
            get { return GetProperty(ImportExistingFilesProperty, m_importExistingFiles); }
            set { SetProperty(ImportExistingFilesProperty, ref m_importExistingFiles, value); }
        }

        public override string ToString()
        {
            return m_name;
        }

        protected override string FriendlyNameSingular => StringsCtb.EmailBox;
        protected override string FriendlyNamePlural => StringsCtb.EmailBoxes;

        #region Data Access

        /// <summary>
        /// Name and folder are taken as stored, without trimming. The trim happens in NewData on
        /// save.
        /// </summary>
        private void Child_Fetch(DalEf.ProjectTemplateEmailBox data)
        {
            m_id = data.Id;
            m_name = data.Name;
            m_folder = data.Folder;
            m_importExistingFiles = data.ImportExistingFiles;
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // SaveChanges runs inside this block, so the row is written before Child_Insert
                // returns. LastChanged is then read back from the entity.
                var data = NewData(projectTemplate);
                manager.DbContext.ProjectTemplateEmailBoxes.Add(data);
                manager.DbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_Update(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = NewData(projectTemplate);
                // Sends back the LastChanged from the last fetch or save. The rebuilt row is
                // attached as modified and saved.
                data.LastChanged = m_lastChanged;
                manager.DbContext.AttachAsModified(data);
                manager.DbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_DeleteSelf(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                manager.DbContext.DeleteByPK<DalEf.ProjectTemplateEmailBox>(m_id);
        }

        private DalEf.ProjectTemplateEmailBox NewData(ProjectTemplate projectTemplate)
        {
            // Trims Name and Folder and writes the trimmed text back into the fields, so the
            // object matches the row it saves. ProjectTemplateId comes from the template passed in
            // by the parent.
            return new DalEf.ProjectTemplateEmailBox
            {
                Id = m_id,
                ProjectTemplateId = projectTemplate.Id,
                Name = m_name = m_name.Trim(),
                Folder = m_folder = m_folder.Trim(),
                ImportExistingFiles = m_importExistingFiles,
            };
        }

        #endregion
    }
}
