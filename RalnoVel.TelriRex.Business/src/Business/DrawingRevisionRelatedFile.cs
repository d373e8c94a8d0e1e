/*
 * A CSLA child object for one file linked to a drawing revision. It stores a code, a folder type
 * and a file name, and the file name is either absolute or relative to the drawing's project or
 * job folder. It reaches its revision through its parent DrawingRevisionRelatedFiles list and uses
 * that revision's drawing path data for two things: turning a newly set absolute name into a
 * relative one, and rebuilding the full path in FilePath. The data portal creates it with a fresh
 * id or fetches it from a DalEfDrawingRevisionRelatedFile wrapper, then inserts, updates or
 * deletes its row either at once or through the context's batch processor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;

using RalnoVel.TelriRex.DalEf;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingRevisionRelatedFile : CtBusinessBase<DrawingRevisionRelatedFile>
	{
		#region Business Properties

		/// <summary>
		/// Set only by Child_Fetch from the wrapper, so a newly created item reports false.
		/// </summary>
		public bool HasBeenIssued { get; private set; }

		[DataObjectField(true, true)]  
		public Guid Id 
		{
			get { return GetProperty(IdProperty, m_id); }
		}

		public Guid DrawingRevisionId 
		{
            get { return GetProperty(DrawingRevisionIdProperty, m_drawingRevisionId); }
		}

		public DrawingRevisionRelatedFiles DrawingRevisionRelatedFiles
		{
			// Null when the item is not held by a DrawingRevisionRelatedFiles list.
			get { return Parent as DrawingRevisionRelatedFiles; }
		}

        public DrawingRevision DrawingRevision
        {
			get
			{
				var related = DrawingRevisionRelatedFiles;
				return related?.DrawingRevision;
			}
        }
        
		[StringLength(255)]
		public string Code
		{
            get { return GetProperty(CodeProperty, m_code); }
            set
            {
                SetProperty(CodeProperty, ref m_code, value);
            }
		}

        /// <summary>
        /// The private setter is used only by TryScanForRelativePath; fetch writes the field
        /// directly.
        /// </summary>
        public FolderTypeAPJ FolderType
        {
            get { return GetProperty(FolderTypeProperty, m_folderType); }
            private set { SetProperty(FolderTypeProperty, ref m_folderType, value); }
        }

        public bool IsFolderAbsolute
        {
            get { return m_folderType.IsAbsolute(); }
        }

        [Required] 
		[StringLength(255)]
		public string FileName
		{
			get { return GetProperty(FileNameProperty, m_fileName); }
			// Setting a name starts a scan, and the scan can set FileName again to the shortened
			// name. m_isScanningForRelativePath stops that inner assignment from scanning a second
			// time.
			set
			{
				SetProperty(FileNameProperty, ref m_fileName, value);
				// Do not attempt to scan for the relative path if it is auto scanning.
				if (!m_isScanningForRelativePath) 
					TryScanForRelativePath();
			}
		}

        /// <summary>
        /// Matches m_fileName against the project and job drives and folders in the drawing's
        /// PathData. On a match it stores the folder type and the shortened name. Any exception is
        /// swallowed and the name stays as set, including the null reference thrown when the item
        /// has no revision yet.
        /// </summary>
        public void TryScanForRelativePath()
        {
            try
            {
                m_isScanningForRelativePath = true;

                var folderType = FolderTypeAPJ.Absolute;
                var fileName = m_fileName; 
                var pathData = DrawingRevision.Drawing.PathData; 
                var result = FolderTypeAPJExtensions.ScanForRelativePath(
                    m_fileName, pathData.ProjectDrive, pathData.ProjectFolderPath,
                    pathData.JobDrive, pathData.JobFolderPath, out folderType, out fileName);
                if (result == true)
                {
                    // The FileName assignment below runs while the flag is still true, so it does
                    // not scan again.
                    FolderType = folderType;
                    FileName = fileName; 
                }
            }
            catch
            {
                // Do nothing
            }
            finally
            {
                // Cleared even after a failure, so later assignments scan again.
                m_isScanningForRelativePath = false; 
            }
        }

        /// <summary>
        /// The absolute file path combining the (root + project + job + folder type) part and the file name part
        /// Will return the file name if there is no revision or the folder type is absolute
        /// </summary>
        public string FilePath
        {
            get
            {
                var revision = DrawingRevision;
                if (revision == null)
                    return m_fileName;
                if (m_folderType.IsAbsolute())
                    return m_fileName;
                // A relative name needs both roots, and the folder type decides how GetPath
                // combines them with the name.
                return GetFilePath(revision.Drawing.PathData, m_folderType, m_fileName);
            }
        }

        internal static string GetFilePath(PathData pathData, FolderTypeAPJ folderType, string fileName)
        {
            // project
            var projectRoot = pathData.GetProjectFolderPath(true);
            var jobRoot = pathData.GetJobFolderPath(true, true);
            var filePath= folderType.GetPath(fileName, projectRoot, jobRoot);

            return filePath; 
        }
        public override string ToString()
		{
			// Returns the stored name, which is the relative part once a scan has matched, not
			// FilePath.
			return m_fileName;
		}

        public DrawingRevisionRelatedFileOutIssueHistoryList OutIssueHistory
        {
            get
            {
                // A new item has no saved row, so there is no history to look up.
                if (IsNew)
                    return null;

                // The list is cached after the first load. If the project is null or loading
                // fails, it stays null and the next read tries again.
                if (m_outIssueHistory == null)
                {
                    var project = DrawingRevision.Drawing.Project;
                    if (project != null)
                    {
                        try
                        {
                            // This is done without a fetch or property to avoid serializations issues
                            m_outIssueHistory = DrawingRevisionRelatedFileOutIssueHistoryList.GetHistory(project, m_id);
                        } 
                        catch(Exception ex)
                        {
							// Without a CtExceptionHandler instance the error propagates;
							// otherwise it is handled and the property returns null.
							if (!CtExceptionHandler.HasInstance) throw;
							CtExceptionHandler.HandleException(ex);
					    }                        
                    }
                }
                return m_outIssueHistory; 

            }
        }

		#endregion

        #region Business Methods

		#endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

		#endregion

		#region Factory Methods
		
		internal static DrawingRevisionRelatedFile NewDrawingRevisionRelatedFile()
		{
			// Runs Child_Create through the data portal.
			return DataPortal.CreateChild<DrawingRevisionRelatedFile>();
		}

        internal static DrawingRevisionRelatedFile GetDrawingRevisionRelatedFile(DalEfDrawingRevisionRelatedFile data)
        {
	        return DataPortal.FetchChild<DrawingRevisionRelatedFile>(data);
        }

        #endregion

        #region Child Data Access

        [RunLocal]
		protected override void Child_Create()
		{
			// Rules are checked immediately, so a new item reports its broken rules before any
			// edit.
			m_id = Guid.NewGuid();
            BusinessRules.CheckRules();
		}

        private void Child_Fetch(DalEfDrawingRevisionRelatedFile data)
        {
	        // Fields are copied directly rather than through SetProperty, so fetching neither
	        // triggers a scan nor marks the item dirty.
	        var d = data.RelatedFile; 
			m_id = d.Id;
			m_drawingRevisionId = d.DrawingRevisionId;
			m_code = d.Code;
			m_folderType = (FolderTypeAPJ) d.FolderType;
			m_fileName = d.FileName;
			HasBeenIssued = data.HasBeenIssued; 
        }

		private void Child_Insert(DrawingRevision drawingRevision, bool useBatchProcessor)
        {
			// The parent revision's id is taken at insert time, so the row always points at the
			// revision saving it.
			m_drawingRevisionId = drawingRevision.Id;
			using(var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;
				var data = new DalEf.DrawingRevisionRelatedFile();
				SetData(data); 
                // With the batch processor the insert is only queued, and SaveChanges is not
                // called here.
                if (useBatchProcessor)
                    context.BatchProcessor.AppendInsertCommand(data);
                else
                {
                    context.DrawingRevisionRelatedFiles.Add(data);
                    context.SaveChanges();
                }
			}
		}

		private void Child_Update(DrawingRevision drawingRevision, bool useBatchProcessor)
		{
			// Only the item's own changes lead to a write; an unchanged item runs no query.
			if (IsSelfDirty)
			{
				using(var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				{
					var context = ctx.DbContext;
					var data = new DalEf.DrawingRevisionRelatedFile();
					SetData(data);
                    if (useBatchProcessor)
                        context.BatchProcessor.AppendUpdateCommand(data);
                    else
                    {
                        // A new entity is built from the fields and attached as modified, so the
                        // row is written without being read first.
                        context.AttachAsModified(data);
                        context.SaveChanges();
                    }
				}
			}
		}

		private void SetData(DalEf.DrawingRevisionRelatedFile data)
		{
			data.Id = m_id;
			data.DrawingRevisionId = m_drawingRevisionId;
			// The trimmed code is also written back to the field, so the object matches the stored
			// row; for example, " A1 " becomes "A1".
			data.Code = m_code = m_code.Trim();
			// Stored as a byte; Child_Fetch casts it back to FolderTypeAPJ.
			data.FolderType = (byte)m_folderType;
			data.FileName = m_fileName;
		}
		
		private void Child_DeleteSelf()
        {
			using(var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;
				// Deletes by primary key without loading the row.
				context.DeleteByPK<DalEf.DrawingRevisionRelatedFile>(m_id);
			}
		}
		#endregion

		#region Exception Management
        #endregion

		#region Diagnostics

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.RelatedFile; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.RelatedFiles; }
        }

		#endregion

        #region Fields

        private Guid m_id;
        private Guid m_drawingRevisionId;
        private string m_code = string.Empty;
        /// <summary>
        /// A new item starts as absolute, so its name is used as is until a scan matches.
        /// </summary>
        private FolderTypeAPJ m_folderType = FolderTypeAPJ.Absolute;
        private string m_fileName = string.Empty;

        private bool m_isScanningForRelativePath = false;

        /// <summary>
        /// Lazy cache for OutIssueHistory.
        /// </summary>
        private DrawingRevisionRelatedFileOutIssueHistoryList m_outIssueHistory = null;

        #endregion

        #region Business Properties Registration

        // Using same as underlying DalEf names
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public static readonly PropertyInfo<Guid> DrawingRevisionIdProperty = RP<Guid>(p => p.DrawingRevisionId, StringsCtb.DrawingRevision);

        public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);
        public static readonly PropertyInfo<FolderTypeAPJ> FolderTypeProperty = RP<FolderTypeAPJ>(p=>p.FolderType, StringsCtb.FolderType);
        /// <summary>
        /// These three are registered for metadata only: their getters compute values and never
        /// read these property infos.
        /// </summary>
        public static readonly PropertyInfo<bool> IsFolderAbsoluteProperty = RP<bool>(p => p.IsFolderAbsolute);
        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath);
        public static readonly PropertyInfo<DrawingRevisionRelatedFileOutIssueHistoryList> OutIssueHistoryProperty = RP<DrawingRevisionRelatedFileOutIssueHistoryList>(p => p.OutIssueHistory, StringsCtb.OutIssues);

        #endregion
    }
}
