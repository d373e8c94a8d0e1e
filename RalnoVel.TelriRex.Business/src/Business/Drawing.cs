using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using RalnoVel.TelriRex.DalEf;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Csla.Rules.CommonRules;
using Dravidor.SqlClient.Csla;
using Microsoft.EntityFrameworkCore;
using DalEfDrawingBase = Dravidor.Cooperative.DalEf.DrawingBase;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{

	/// <summary>
	/// Drawing.
	/// </summary>
	[Serializable]
    public partial class Drawing : CtSelectableCategoryBusinessBase<Drawing>, IDrawing, ITagsNotes, ICanRevUp
	{
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public static readonly PropertyInfo<Guid> JobIdProperty = RP<Guid>(p => p.JobId, StringsScb.Job);
        public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP<MultiValueSortItem>(p => p.JobNumber, StringsScb.JobNumber);

		public const int CERTIFICATION_MAX_LENGTH = 50;
		public const int OPERATOR_CODE_MAX_LENGTH = 20;

        private Guid? m_modelId = null;
        private bool m_isPaperSpace = false;
        private string m_number = string.Empty;
        private string m_alternativeNumber = string.Empty;
        private bool m_isCustomTitle1 = false;
        private string m_title1 = string.Empty;
        private bool m_isCustomTitle2 = false;
        private string m_title2 = string.Empty;
        private string m_title3 = string.Empty;
        private string m_title4 = string.Empty;
        private int m_sheetNumber = 0;
        private int m_sheetTotal = 0;
        private double m_scaleFactor = 0;
        private bool m_overrideScaleDisplay = false;
        private string m_scaleDisplay = string.Empty;
        private string m_drawnBy = string.Empty;
        private DateTime m_drawnDate = DateTime2.UtcNow0;
        private string m_drawnCertification = string.Empty;
        private string m_drawnSignature = string.Empty;
        private string m_checkedBy = string.Empty;
        private bool m_hasCheckedDate = false;
        private DateTime m_checkedDate = DateTime.Today.ToUniversalTime();
        private string m_checkedCertification = string.Empty;
        private string m_checkedSignature = string.Empty;
        private string m_approvedBy = string.Empty;
        private bool m_hasApprovedDate = false;
        private DateTime m_approvedDate = DateTime.Today.ToUniversalTime();
        private string m_approvedCertification = string.Empty;
        private string m_approvedSignature = string.Empty;
        private string m_designedBy = string.Empty;
        private bool m_hasDesignedDate = false;
        private DateTime m_designedDate = DateTime.Today.ToUniversalTime();
        private string m_designedCertification = string.Empty;
        private string m_designedSignature = string.Empty;
        private string m_verifiedBy = string.Empty;
        private bool m_hasVerifiedDate = false;
        private DateTime m_verifiedDate = DateTime.Today.ToUniversalTime();
        private string m_verifiedCertification = string.Empty;
        private string m_verifiedSignature = string.Empty;
        private string m_directedBy = string.Empty;
        private bool m_hasDirectedDate = false;
        private DateTime m_directedDate = DateTime.Today.ToUniversalTime();
        private string m_directedCertification = string.Empty;
        private string m_directedSignature = string.Empty;
        private string m_authorisedBy = string.Empty;
        private bool m_hasAuthorisedDate = false;
        private DateTime m_authorisedDate = DateTime.Today.ToUniversalTime();
        private string m_authorisedCertification = string.Empty;
        private string m_authorisedSignature = string.Empty;
        private FolderTypeAPJ m_folderType = FolderTypeAPJ.Absolute;
        private string m_borderPath = string.Empty;
        private string m_classification = string.Empty;
        private string m_client = string.Empty;
        private string m_comment = string.Empty;
        private string m_description = string.Empty;
        private string m_identifier = string.Empty;
        private string m_label = string.Empty;
        private string m_multilineText = string.Empty;
        private string m_remark = string.Empty;
        private string m_subject = string.Empty;
        private string m_workflowStatus = string.Empty;
        private string m_tags = string.Empty;
        private string m_notes = string.Empty;
        private string m_jobNumber = string.Empty;
        private bool m_isScanningForRelativePath = false;
        private string m_modelFileName = string.Empty;
        private string m_modelFilePath = string.Empty;
        private bool m_ignoreBorderPathDoesNotExist = false;
        private string m_savedDwgFileName = string.Empty;
        private bool m_isInsertRequired = false;

        /// <summary>
        /// Returns the number.
        /// </summary>
        public override string ToString()
        {
            return m_number;
        }

		/// <summary>
		/// Drawing Id.
		/// </summary>
		private Guid m_id;

		/// <summary>
		/// Gets the Id.
		/// </summary>
		[DataObjectField(true, true)]
		public Guid Id
		{
			get { return GetProperty<Guid>(IdProperty, m_id); }
		}

		/// <summary>
		/// Job Id.
		/// </summary>
		private Guid m_jobId;

		/// <summary>
		/// Gets the Job Id.
		/// </summary>
		public Guid JobId
		{
			get { return GetProperty<Guid>(JobIdProperty, m_jobId); }
		}

		/// <summary>
		/// Gets the job number.
		/// </summary>
		public MultiValueSortItem JobNumber
		{
			get
			{
				var s = new SortValueItem(m_jobNumber);
				return new MultiValueSortItem(s, NumberSort);
			}
		}

		/// <summary>
		/// Gets the CategorySort.
		/// </summary>
		public override CategorySort CategorySort
		{
			get { return CategoryHelper.NewCategorySort(m_category, NumberSort); }
		}

		/// <summary>
		/// Drawing type id.
		/// </summary>
		private Guid m_drawingTypeId;

		/// <summary>
		/// Last changed date.
		/// </summary>
		private DateTime m_thisLastChanged;

		/// <summary>
		/// Last changed date.
		/// </summary>
		private DateTime m_baseLastChanged;

        /// <summary>
        /// Number.
        /// </summary>
        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);

        /// <summary>
        /// Gets and sets the Number value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [Required, StringLength(50)]
		public string Number
		{
			get { return GetProperty<string>(NumberProperty, m_number); }
			set
			{
				SetProperty<string>(NumberProperty, ref m_number, value);
				OnPropertyChanged(NumberSortProperty);
				OnPropertyChanged(CategorySortProperty);
			}
		}

        /// <summary>
        /// NumberSort.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> NumberSortProperty = RP<SortValueItem>(p => p.NumberSort, StringsBiz.Number);

        /// <summary>
        /// Gets the NumberSort value.  NumberSort is a computed/derived field.
        /// </summary>
        public SortValueItem NumberSort
        {
            get { return new SortValueItem(m_number); }
        }

        /// <summary>
        /// Gets and sets the AlternativeNumber value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> AlternativeNumberProperty = RP<string>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);

        /// <summary>
        /// Gets and sets the AlternativeNumber value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(50)]
        public string AlternativeNumber
        {
            get
            {
                return GetProperty<string>(AlternativeNumberProperty, m_alternativeNumber);
            }
            set
            {
                if (m_alternativeNumber == value)
                    return;

                SetProperty<string>(AlternativeNumberProperty, ref m_alternativeNumber, value);

                OnAlternativeNumberChanged();
            }
        }

        /// <summary>
        /// Gets the AlternativeNumberSort.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberSortProperty = RP<SortValueItem>(p => p.AlternativeNumberSort, StringsCtb.AlternativeNumber);

        /// <summary>
        /// Gets the AlternativeNumberSort.  AlternativeNumberSort is a computed/derived field.
        /// </summary>
        public SortValueItem AlternativeNumberSort { get; private set; }

        /// <summary>
        /// AlternativeNumber changed.
        /// </summary>
        private void OnAlternativeNumberChanged()
        {
            AlternativeNumberSort = new SortValueItem(m_alternativeNumber);
            OnPropertyChanged(AlternativeNumberSortProperty);
            OnPropertyChanged(RevisionAlternativeCodeProperty);
        }

        /// <summary>
        /// Gets and sets the IsCustomTitle1 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> IsCustomTitle1Property = RP<bool>(p => p.IsCustomTitle1, StringsCtb.CustomTitle + " 1");

        /// <summary>Gets/Sets IsCustomTitle1.</summary>
        public bool IsCustomTitle1
        {
            get { return GetProperty<bool>(IsCustomTitle1Property, m_isCustomTitle1); }
            set
            {
                SetProperty<bool>(IsCustomTitle1Property, ref m_isCustomTitle1, value);
                // Turning the custom flag off clears the stored text through Title1. This clear is
                // allowed because the setter always accepts an empty value.
                if (!value)
                    Title1 = string.Empty;
                else
                    OnPropertyChanged(Title1Property);
            }
        }

        /// <summary>
        /// Gets the DefaultTitle1 value.
        /// </summary>
        public static readonly PropertyInfo<string> DefaultTitle1Property = RP<string>(p => p.DefaultTitle1, StringsCtb.DefaultTitle + " 1");

        /// <summary>
        /// Gets the DefaultTitle1 value.
        /// </summary>
        public string DefaultTitle1
        {
            get
            {
                var project= this.Project;
                if (project != null)
                    return project.Name;

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets and sets the Title1 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);

        /// <summary>
        /// Gets and sets the Title1 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Title1
        {
            get
            {
                if (m_isCustomTitle1)
                    return m_title1;
                return DefaultTitle1;
            }
            set
            {
                // While not custom, only an empty value is accepted. Other values are dropped,
                // because the getter shows the project name anyway.
                if (!m_isCustomTitle1 && value != string.Empty)
                    return;

                SetProperty<string>(Title1Property, ref m_title1, value);
            }
        }

        /// <summary>
        /// Gets the title1 that appears in the drawing properties without combining with other titles
        /// </summary>
        /// <param name="defaultTitle"></param>
        /// <param name="isCustomTitle"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static string GetTitle(string defaultTitle, bool isCustomTitle, string title)
        {
            return isCustomTitle ? title : defaultTitle;
        }

        /// <summary>
        /// Gets and sets the IsCustomTitle2 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> IsCustomTitle2Property = RP<bool>(p => p.IsCustomTitle2, StringsCtb.CustomTitle + " 2");

        /// <summary>Gets/Sets IsCustomTitle2.</summary>
        public bool IsCustomTitle2
        {
            get { return GetProperty<bool>(IsCustomTitle2Property, m_isCustomTitle2); }
            set
            {
                SetProperty<bool>(IsCustomTitle2Property, ref m_isCustomTitle2, value);
                if (!value)
                    Title2 = string.Empty;
                else
                    OnPropertyChanged(Title2Property);
            }
        }

        /// <summary>
        /// Gets the DefaultTitle2 value.
        /// </summary>
        public static readonly PropertyInfo<string> DefaultTitle2Property = RP<string>(p => p.DefaultTitle2, StringsCtb.DefaultTitle + " 2");

        /// <summary>
        /// Gets the DefaultTitle2 value.
        /// </summary>
        public string DefaultTitle2
        {
            get
            {
                var job = this.Job;
                if (job != null)
                    return job.Name;

                return string.Empty;
            }
        }
        /// <summary>
        /// Gets and sets the Title2 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);

        /// <summary>
        /// Gets and sets the Title2 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Title2
        {
            get
            {
                if (m_isCustomTitle2)
                    return m_title2;
                // A non-custom title 2 is always the job name.
                return DefaultTitle2;
            }
            set
            {
                if (!m_isCustomTitle2 && value != string.Empty)
                    return;

                SetProperty<string>(Title2Property, ref m_title2, value);
            }
        }

        /// <summary>
        /// Gets and sets the Title3 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);

        /// <summary>
        /// Gets and sets the Title3 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Title3
        {
            get { return GetProperty<string>(Title3Property, m_title3); }
            set { SetProperty<string>(Title3Property, ref m_title3, value); }
        }

        /// <summary>
        /// Gets IsCustomTitle3.
        /// </summary>
        public static readonly PropertyInfo<string> IsCustomTitle3Property = RP<string>(p => p.IsCustomTitle3);

        /// <summary>Gets IsCustomTitle3.</summary>
        public bool IsCustomTitle3 
        {
            get
            {
                string trimmed = m_title3.Trim();
                // A title counts as custom only when it is non-empty and not yet one of the
                // project's title choices.
                return trimmed != string.Empty && this.Project.DrawingTitles3.GetDrawingTitle(trimmed) == null;
            }
        }

        /// <summary>
        /// Adds the title as a choice in the project.
        /// </summary>
        /// <returns></returns>
        public void AddTitle3ToProject()
        {
            if (!IsCustomTitle3)
                return;
            // Adding the title saves the project at once.
            AddTitleToProject(m_title3, this.Project.DrawingTitles3);
            OnPropertyChanged(IsCustomTitle3Property.Name);
        }

        /// <summary>
        /// Gets and sets the Title4 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);

        /// <summary>
        /// Gets and sets the Title4 value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Title4
        {
            get { return GetProperty<string>(Title4Property, m_title4); }
            set { SetProperty<string>(Title4Property, ref m_title4, value); }
        }

        /// <summary>
        /// Gets IsCustomTitle4.
        /// </summary>
        public static readonly PropertyInfo<string> IsCustomTitle4Property = RP<string>(p => p.IsCustomTitle4);

        /// <summary>Gets IsCustomTitle4.</summary>
        public bool IsCustomTitle4 
        {
            get
            {
                var trimmed = m_title4.Trim();
                return trimmed != string.Empty && this.Project.DrawingTitles4.GetDrawingTitle(trimmed) == null;
            }
        }

        /// <summary>
        /// Adds the title as a choice in the project.
        /// </summary>
        /// <returns></returns>
        public void AddTitle4ToProject()
        {
            if (!IsCustomTitle4)
                return;
            AddTitleToProject(m_title4, this.Project.DrawingTitles4);
            OnPropertyChanged(IsCustomTitle4Property.Name);
        }

        /// <summary>
        /// Adds a title to project.
        /// </summary>
        /// <param name="title">Title.</param>
        /// <param name="drawingTitles">Drawing titles.</param>
        private void AddTitleToProject(string title, DrawingTitles drawingTitles)
        {
            var newTitle= drawingTitles.AddNew();
            newTitle.Title = title;
            var project = this.Project;
            project = project.Save();
        }

        /// <summary>
        /// Gets and sets the SheetNumber value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<int> SheetNumberProperty = RP<int>(p => p.SheetNumber, StringsCtb.SheetNumber);

        /// <summary>
        /// Gets and sets the SheetNumber value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public int SheetNumber
        {
            get { return GetProperty<int>(SheetNumberProperty, m_sheetNumber); }
            set { SetProperty<int>(SheetNumberProperty, ref m_sheetNumber, value); }
        }

        /// <summary>
        /// Gets and sets the SheetTotal value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<int> SheetTotalProperty = RP<int>(p => p.SheetTotal, StringsCtb.SheetTotal);

        /// <summary>
        /// Gets and sets the SheetTotal value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public int SheetTotal
        {
            get { return GetProperty<int>(SheetTotalProperty, m_sheetTotal); }
            set { SetProperty<int>(SheetTotalProperty, ref m_sheetTotal, value); }
        }

        /// <summary>
        /// Gets the SheetNsheetM value.
        /// </summary>
        public string SheetNSlashM
        {
            get
            {
                // Sheet 0 means no sheet text. A total of 0 shows only the sheet number. For
                // example, 3 and 10 give "3 / 10".
                if (m_sheetNumber == 0)
                    return string.Empty;
                if (m_sheetTotal == 0)
                    return m_sheetNumber.ToString();
                return string.Format("{0} / {1}", m_sheetNumber, m_sheetTotal);
            }
        }

        /// <summary>
        /// Gets and sets the ScaleFactor value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<double> ScaleFactorProperty = RP<double>(p => p.ScaleFactor, StringsCtb.ScaleFactor);

        /// <summary>
        /// Gets and sets the ScaleFactor value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public double ScaleFactor
        {
            get { return GetProperty<double>(ScaleFactorProperty, m_scaleFactor); }
            set 
            { 
                SetProperty<double>(ScaleFactorProperty, ref m_scaleFactor, value);
            }
        }

        /// <summary>
        /// Gets the ScaleFactorDisplay value.
        /// </summary>
        public static readonly PropertyInfo<string> ScaleFactorDisplayProperty = RP<string>(p => p.ScaleFactorDisplay, StringsCtb.ScaleFactor);

        /// <summary>
        /// Gets the ScaleFactorDisplay value.
        /// </summary>
        [StringLength(20)]
        public string ScaleFactorDisplay
        {
            get
            {
                if (m_overrideScaleDisplay)
                    return ScaleDisplay;
                return ScaleFactorDisplayDefault; 
            }
        }
        /// <summary>
        /// Gets the default scale display for the scale factor.
        /// </summary>
        /// <returns></returns>
        private string ScaleFactorDisplayDefault { get { return DefaultScale.GetDisplay(m_scaleFactor); } }

        /// <summary>
        /// Gets and sets the OverrideScaleDisplay flag.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> OverrideScaleDisplayProperty = RP<bool>(p => p.OverrideScaleDisplay, StringsCtb.OverrideScaleDisplay);

        /// <summary>
        /// Gets and sets the OverrideScaleDisplay flag.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool OverrideScaleDisplay
        {
            get { return GetProperty<bool>(OverrideScaleDisplayProperty, m_overrideScaleDisplay); }
            set
            {
                if (m_overrideScaleDisplay == value)
                    return;

                SetProperty<bool>(OverrideScaleDisplayProperty, ref m_overrideScaleDisplay, value);
                // Turning the override on seeds the text with the current default display, so the
                // user starts from the computed scale.
                if (value)
                    ScaleDisplay = DefaultScale.GetDisplay(m_scaleFactor);
                else
                    ScaleDisplay = string.Empty;
            }
        }

        /// <summary>
        /// Gets and sets the ScaleDisplay value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ScaleDisplayProperty = RP<string>(p => p.ScaleDisplay, StringsCtb.ScaleDisplay);

        /// <summary>
        /// Gets and sets the ScaleDisplay value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(20)]
        public string ScaleDisplay
        {
            get 
            {
                if (m_overrideScaleDisplay)
                    return GetProperty<string>(ScaleDisplayProperty, m_scaleDisplay);
                return ScaleFactorDisplayDefault;
            }
            set
            {
                if (m_scaleDisplay == value)
                    return;

                // While the override is off, only clearing is accepted, because the getter shows
                // the default.
                if (!m_overrideScaleDisplay && value != string.Empty)
                    return;
                
                SetProperty<string>(ScaleDisplayProperty, ref m_scaleDisplay, value);
            }
        }

        /// <summary>
        /// Path data.
        /// </summary>
        private PathData m_pathData;

        /// <summary>
        /// Gets the PathData.
        /// </summary>
        internal PathData PathData
        {
            get
            {
                if (m_pathData == null)
                    m_pathData = new PathData(this.Project, this.Job);
                return m_pathData;
            }
        }

        /// <summary>
        /// Gets and sets the FolderType value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<FolderTypeAPJ> FolderTypeProperty = RP<FolderTypeAPJ>(p => p.FolderType, StringsCtb.FolderType);

        /// <summary>
        /// Gets the FolderType value.
        /// </summary>
        public FolderTypeAPJ FolderType
        {
            get { return GetProperty<FolderTypeAPJ>(FolderTypeProperty, m_folderType); }
            private set { SetProperty<FolderTypeAPJ>(FolderTypeProperty, ref m_folderType, value); }
        }

        /// <summary>Gets/Sets IsFolderAbsolute.</summary>
        public static readonly PropertyInfo<bool> IsFolderAbsoluteProperty = RP<bool>(p => p.IsFolderAbsolute);

        /// <summary>Gets IsFolderAbsolute.</summary>
        public bool IsFolderAbsolute
        {
            get { return m_folderType.IsAbsolute(); }
        }

        /// <summary>
        /// Folder.
        /// </summary>
        private string m_folder = string.Empty;

        /// <summary>
        /// Gets and sets the Folder value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);

        /// <summary>
        /// Gets and sets the Folder value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Folder
        {
            get { return GetProperty<string>(FolderProperty, m_folder); }
            set
            {
                // A model-based drawing keeps an empty folder. Any non-empty value is ignored,
                // because the model file decides the path.
                if (HasModelId && value != string.Empty)
                    return;

                // A manual folder change resets the folder type to Absolute. The reset is skipped
                // while TryScanForRelativePath is writing its own result back.
                if (!m_isScanningForRelativePath && m_folder != value)
                    FolderType = FolderTypeAPJ.Absolute;

                SetProperty<string>(FolderProperty, ref m_folder, value);

                // After an absolute path is stored, the drawing tries to turn it into a path
                // relative to the project or job.
                if (m_folderType.IsAbsolute())
                    TryScanForRelativePath();

                OnPropertyChanged(FolderPathProperty.Name);
                OnPropertyChanged(DwgFileNameProperty.Name);
            }
        }
        
        /// <summary>
        /// Try to scan for relative path.
        /// </summary>
        public void TryScanForRelativePath()
        {
            if (!IsFolderAbsolute)
                return;

            try
            {
                // The flag stops the Folder setter from resetting the folder type it is about to
                // assign. The finally block always clears it.
                m_isScanningForRelativePath = true;

                var folderType = m_folderType;
                string result = m_folder;
                PathData data = this.PathData;
                var status = FolderTypeAPJExtensions.ScanForRelativePath(m_folder, data.ProjectDrive, data.ProjectFolderPath,
                    data.JobDrive, data.JobFolderPath, out folderType, out result);
                if (status)
                {
                    // The folder type must be set before the folder. The Folder setter checks
                    // IsAbsolute, and a relative type prevents a second scan.
                    FolderType = folderType;
                    Folder = result;
                }
            }
            catch
            {
            }
            finally
            {
                m_isScanningForRelativePath = false;
            }            
        }

        /// <summary>
        /// Gets and sets the FolderPath value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath);

        /// <summary>
        /// Gets and sets the FolderPath value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public string FolderPath
        {
            get
            {
                // An absolute folder is returned as stored. A relative one is resolved against the
                // current project or job folder.
                if (m_folderType.IsAbsolute())
                    return m_folder;

                PathData data = this.PathData;
                string projectFolderPath = data.GetProjectFolderPath(true);
                string jobFolderPath = data.GetJobFolderPath(true, true);
                return m_folderType.GetPath(m_folder, projectFolderPath, jobFolderPath);
            }
            set
            {
                Folder = value;
            }
        }

        /// <summary>
        /// Sets the default folder.
        /// </summary>
        private void SetDefaultFolder()
        {
            if (HasModelId)
                Folder = string.Empty;
            else
            {
                PathData data = this.PathData;
                string path = data.GetJobFolderPath(true, true);
                // The job's drawings sub-folder is appended only when the job names one.
                if (this.Job.DrawingsFolder != string.Empty)
                    path = Path.Combine(path, this.Job.DrawingsFolderPath);

                bool created= false;
                try
                {
                    // The folder is created up front. If that fails for any reason, the project
                    // folder is used instead.
                    Directory.CreateDirectory(path);
                    created = true;
                }
                catch
                {
                }

                if (created)
                    Folder = path;
                else
                    Folder = data.GetProjectFolderPath(true);
            }
        }

        /// <summary>Gets CanEditName.</summary>
        public bool CanEditName
        {
            get { return base.IsNew; }
        }

        /// <summary>
        /// Gets the DrawingNameFormat value.
        /// </summary>
        public static readonly PropertyInfo<DrawingNameFormat> NameFormatProperty =
            RegisterProperty<DrawingNameFormat>(p => p.NameFormat, StringsCtb.DrawingNameFormat, RelationshipTypes.LazyLoad);

        /// <summary>
        /// Gets the DrawingNameFormat value.
        /// </summary>
        public DrawingNameFormat NameFormat
        {
            get
            {
                if (!FieldManager.FieldExists(NameFormatProperty))
                    LoadProperty<DrawingNameFormat>(NameFormatProperty, DrawingNameFormat.NewDrawingNameFormat());
                return GetProperty<DrawingNameFormat>(NameFormatProperty);
            }
        }

        /// <summary>
        /// Updates .dwg extension.
        /// </summary>
        private void CheckFileNameExtension()
        {
            var name = NameFormat.Value;
            // Model drawings keep no .dwg extension in the name format. All other drawings always
            // have one.
            if (HasModelId)
                NameFormat.Value = PathHelper.RemoveDwgExtension(name);
            else
            {
                if (!PathHelper.EndsWithDwgExtension(name))
                    NameFormat.Value = PathHelper.AppendDwgExtension(name);
            }
        }

        /// <summary>
        /// Convert name place holders.
        /// </summary>
        /// <returns>.</returns>
        private string ConvertNamePlaceHolders()
        {
            return ConvertNamePlaceHolders(NameFormat.Value, m_number);
        }

        /// <summary>
        /// Converts the name place holders.
        /// </summary>
        /// <param name="name">Name format.</param>
        /// <param name="number">Plate number.</param>
        /// <returns>.</returns>
        public static string ConvertNamePlaceHolders(string name, string number)
        {
            // Only "<DrawingNo>" is replaced here. "<RevCode>" is left for GetName.
            var s = name.Replace("<DrawingNo>", number);
            return s;
        }

        /// <summary>
        /// Validates the getname data.
        /// </summary>
        /// <param name="projectId">Project Id.</param>
        /// <param name="nameFormat">Name format, example, Test_<DrawingNo>.dwg.</param>
        /// <param name="number">Number.</param>
        /// <param name="revisionCode">Revision code.</param>
        /// <returns>Name.</returns>
        public static string GetName(Guid projectId, string nameFormat, string number, string revisionCode)
        {
            var project = ObjectCache.Project.Get(projectId);
            return GetName(project, nameFormat, number, revisionCode);
        }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <param name="project">Project.</param>
        /// <param name="nameFormat">Name format.</param>
        /// <param name="number">Number.</param>
        /// <param name="revisionCode">Revision code.</param>
        /// <returns>Name.</returns>
        public static string GetName(IProjectConfig project, string nameFormat, string number, string revisionCode)
        {
            //Test.<DrawingNo> -> Test.100
            //Test.<RevCode>r -> Test.A -> Test.z1
            string revCode = FormatRevisionCodeForName(project, revisionCode);
            // The drawing number is filled before the revision code. For example,
            // "Test_<DrawingNo>_<RevCode>" with number "100" and code "B" gives "Test_100_B" when
            // the project adds no affixes.
            string name = ConvertNamePlaceHolders(nameFormat, number);
            name = name.Replace("<RevCode>", revCode);
            return name;
        }

        public static string FormatRevisionCodeForName(IProjectConfig project, string revisionCode)
        {
            // A one-letter revision code gets the single-letter prefix first. For example, with
            // prefix "z" and empty outer affixes, "A" becomes "zA", while "2B" stays "2B".
            if (revisionCode.Length == 1 && char.IsLetter(revisionCode[0]))
                revisionCode = project.SingleLetterRevisionCodePrefix + revisionCode;
            // The outer prefix and suffix always wrap the code. For example, prefix "r" turns "zA"
            // into "rzA".
            return project.RevisionCodePrefix + revisionCode + project.RevisionCodeSuffix;
        }

        /// <summary>
        /// Gets the current name.
        /// </summary>
        public string CurrentName
        {
            get
            {
                return GetName(m_projectId, NameFormat.Value, m_number, CurrentRevision.Code);
            }
        }

        /// <summary>
        /// Gets the current name.
        /// </summary>
        public static readonly PropertyInfo<string> CurrentNameProperty = RP<string>(p => p.CurrentName, StringsCtb.CurrentName);

        /// <summary>
        /// Gets CurrentNameOrPaperSpaceName.  Returns the 'Drawing' name, not the actual name of the html or dwg
        /// file if it is paper space, otherwise returns CurrentName.
        /// </summary>
        public string CurrentNameOrPaperSpaceName
        {
            get
            {
                var name = CurrentName;
                if (m_isPaperSpace)
                    name = PathHelper.RemoveDwgExtension(name);
                return name;
            }
        }

        /// <summary>
        /// Gets the name of the current.
        /// </summary>
        /// <param name="revision">Drawing revision.</param>
        /// <returns>.</returns>
        internal string GetName(DrawingRevision revision)
        {
            return GetName(m_projectId, NameFormat.Value, m_number, revision.Code);
        }

        public static readonly PropertyInfo<string> CurrentOrDwgFileNameProperty = RP<string>(p => p.CurrentOrDwgFileName);

        /// <summary>
        /// Gets CurrentOrDwgFileName.
        /// </summary>
        public string CurrentOrDwgFileName
        {
            // A model drawing's file is the model file, so its own name is shown instead.
            get { return HasModelId ? CurrentName : DwgFileName; }
        }

        /// <summary>
        /// Gets the NumberAndPath.
        /// </summary>
        public string NumberAndPath
        {
            get
            {
                string name = DwgFileName;
                if (HasModelId)
                    name += " " + CurrentName;
                return FormatNumberAndPath(m_number, name);
            }
        }

        /// <summary>
        /// Formats the number and path.
        /// </summary>
        /// <param name="number">Number.</param>
        /// <param name="path">Path.</param>
        /// <returns>Formatted number and path.</returns>
        public static string FormatNumberAndPath(string number, string path)
        {
            return number + " (" + path + ")";
        }

        public static readonly PropertyInfo<Guid?> ModelIdProperty = RP<Guid?>(p => p.ModelId, StringsCtb.ModelId);

        /// <summary>
        /// Gets ModelId.
        /// </summary>
        public Guid? ModelId
        {
            get { return GetProperty<Guid?>(ModelIdProperty, m_modelId); }
        }

        public static readonly PropertyInfo<bool> HasModelIdProperty = RP<bool>(p => p.HasModelId);

        /// <summary>
        /// Gets HasModelId.
        /// </summary>
        public bool HasModelId
        {
            get { return m_modelId.HasValue; }
        }

        public static readonly PropertyInfo<bool> DoesNotHaveModelIdProperty = RP<bool>(p => p.DoesNotHaveModelId);

        /// <summary>
        /// Gets DoesNotHaveModelId.
        /// </summary>
        public bool DoesNotHaveModelId
        {
            get { return !m_modelId.HasValue; }
        }

        /// <summary>
        /// Gets the ModelFilePath value.
        /// </summary>
        public static readonly PropertyInfo<string> ModelFilePathProperty = RP<string>(p => p.ModelFilePath, StringsCtb.ModelFilePath);

        /// <summary>
        /// Gets ModelFilePath.
        /// </summary>
        public string ModelFilePath
        {
            get { return GetProperty<string>(ModelFilePathProperty, m_modelFilePath); }
        }

        public static readonly PropertyInfo<string> IsModelSpaceProperty = RP<string>(p => p.IsModelSpace);

        /// <summary>
        /// Is model space.
        /// </summary>
        public bool IsModelSpace
        {
            get { return !m_isPaperSpace; }
        }

        public static readonly PropertyInfo<string> IsPaperSpaceProperty = RP<string>(p => p.IsPaperSpace);

        /// <summary>
        /// Is paper space.
        /// </summary>
        public bool IsPaperSpace
        {
            get { return m_isPaperSpace; }
        }

        /// <summary>
        /// Gets and sets the BorderPath value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> BorderPathProperty = RP<string>(p => p.BorderPath, StringsCtb.BorderPath);

        /// <summary>
        /// Gets and sets the BorderPath value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string BorderPath
        {
            get { return GetProperty<string>(BorderPathProperty, m_borderPath); }
            set { SetProperty<string>(BorderPathProperty, ref m_borderPath, value); }
        }

        /// <summary>
        /// Ignores BorderPathDoesNotExist.
        /// </summary>
        public void IgnoreBorderPathDoesNotExist()
        {
            m_ignoreBorderPathDoesNotExist = true;
            BusinessRules.CheckRules(BorderPathProperty);
        }

        /// <summary>
        /// Gets and sets Tags.
        /// </summary>
        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);

        /// <summary>
        /// Gets and sets Tags.
        /// </summary>
        public string Tags
        {
            get { return GetProperty(TagsProperty, m_tags); }
            set 
            { 
                if (m_tags == value)
                    return;

                SetProperty(TagsProperty, ref m_tags, value);
                // The parsed tags are rebuilt whenever the text changes, so TagsValueItem never
                // lags behind Tags.
                m_tagsValueItem = (TagsValueItem)this.m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        /// <summary>
        /// Tags value item.
        /// </summary>
        private TagsValueItem m_tagsValueItem;

        /// <summary>
        /// Gets TagsValueItem.
        /// </summary>
        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);

        /// <summary>
        /// Gets TagsValueItem.
        /// </summary>
        public TagsValueItem TagsValueItem
        {
            get
            {
                if (m_tagsValueItem == null)
                    m_tagsValueItem = (TagsValueItem)this.m_tags;
                return m_tagsValueItem;
            }
        }

        /// <summary>
        /// Gets and sets the Notes.
        /// </summary>
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

        /// <summary>
        /// Gets and sets the Notes.
        /// </summary>
        public string Notes
        {
            get { return GetProperty<string>(NotesProperty, m_notes); }
            set 
            { 
                SetProperty<string>(NotesProperty, ref m_notes, value); 
            }
        }

        /// <summary>
        /// Called as feedback after inserting or updating revisions.
        /// </summary>
        /// <param name="tagsNotes">Tags notes.</param>
        void ITagsNotes.OnObjectSaved(ITagsNotes tagsNotes)
        {
        }

        /// <summary>
        /// Gets the DrawingRevisions.
        /// </summary>
        public static readonly PropertyInfo<DrawingRevisions> RevisionsProperty = RegisterProperty<DrawingRevisions>(p => p.Revisions, StringsCtb.Revisions, RelationshipTypes.LazyLoad);

        /// <summary>
        /// Gets the DrawingRevisions.
        /// </summary>
        public DrawingRevisions Revisions
        {
            get
            {
                if (!FieldManager.FieldExists(RevisionsProperty))
                    LoadProperty<DrawingRevisions>(RevisionsProperty, DrawingRevisions.NewDrawingRevisions());
                return GetProperty<DrawingRevisions>(RevisionsProperty);
            }
        }

        /// <summary>
        /// Retrieves the drawing revisions that are flagged with both IsPublicIssue and the 
        /// given conditions.
        /// </summary>
        /// <param name="constructionRevsDisplayPreliminary"></param>
        /// <param name="constructionRevsDisplayForApproval"></param>
        /// <param name="constructionRevsDisplayForTender"></param>
        /// <returns>.</returns>
        public List<DrawingRevision> GetRevisionsForPublicIssue(bool constructionRevsDisplayPreliminary, bool constructionRevsDisplayForApproval,
            bool constructionRevsDisplayForTender)
        {
            var list = new List<DrawingRevision>();
            // A construction value of -1 means no construction issue yet. The display filters only
            // apply once construction has started.
            var isConstruction = CurrentRevision.Construction != -1;

            foreach (var revision in this.Revisions)
            {
                if (!revision.IsPublicIssue)
                    continue;

                if (isConstruction)
                {
                    if (!constructionRevsDisplayPreliminary && revision.IsPreliminaryIssue)
                        continue;
                    // An approval issue that is also a tender issue is governed by the tender
                    // flag, not the approval flag.
                    if (!constructionRevsDisplayForApproval && revision.IsApprovalIssue && !revision.IsTenderIssue)
                        continue;
                    if (!constructionRevsDisplayForTender && revision.IsTenderIssue)
                        continue;
                }
                list.Add(revision);
            }
            return list;
        }

        /// <summary>
        /// Gets the CurrentRevision.
        /// </summary>
        public DrawingRevision CurrentRevision
        {
            get
            {
                var revisions = Revisions;
                // The last revision in the list is the current one. The list must never be empty,
                // and RevDown keeps at least one revision.
                return revisions[revisions.Count - 1];
            }
        }

        public static readonly PropertyInfo<string> CurrentRevisionCodeProperty = RP<string>(p => p.CurrentRevisionCode, StringsCtb.CurrentRevision);

        /// <summary>
        /// Gets CurrentRevisionCode.
        /// </summary>
        public string CurrentRevisionCode
        {
            get { return CurrentRevision.Code; }
        }

        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);

        /// <summary>
        /// Gets RevisionAlternativeCode.
        /// </summary>
        public string RevisionAlternativeCode
        {
            get { return CurrentRevision.AlternativeCode; }
        }

        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.AlternativeRevisionCode);

        /// <summary>
        /// Gets the RevisionStatus.
        /// </summary>
        public string RevisionStatus
        {
            get { return CurrentRevision.Status; }
        }

        public static readonly PropertyInfo<bool> IsRedundantProperty = RP<bool>(p => p.IsRedundant, StringsCtb.Redundant);

        /// <summary>
        /// Gets IsRedundant.
        /// </summary>
        public bool IsRedundant
        {
            get { return CurrentRevision.IsRedundant; }
        }

        /// <summary>
        /// Extracts the name format from the last part of the path.
        /// </summary>
        /// <param name="project">.</param>
        /// <param name="path">Path.</param>
        /// <returns>Name format from path.</returns>
        public static string ExtractNameFormat(IProjectConfig project, string path)
        {
            // The revision part is located by the last occurrence of the project's revision prefix
            // in the file name and replaced with "<RevCode>". With no prefix found, the file name
            // is returned unchanged.
            var fileName = Path.GetFileName(path);
            string ext = string.Empty;
            var index = fileName.LastIndexOf(project.RevisionCodePrefix);
            if (index != -1)
            {
                ext = fileName.Substring(index);
                if (project.RevisionCodeSuffix != string.Empty)
                {
                    int iSuffixIndex = fileName.LastIndexOf(project.RevisionCodeSuffix);
                    ext = ext.Substring(0, iSuffixIndex - index + 1);
                }
            }
            if (ext == string.Empty)
                return fileName;

            return fileName.Replace(ext, "<RevCode>");
        }

        /// <summary>
        /// Imports the public revision for a drawing.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <param name="asBuilt">As Built.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date.</param>
        /// <returns>Error.</returns>
        public Error ImportPublicRevision(string code, bool asBuilt, string description, string drawnBy, 
            string checkedBy, string approvedBy, string verifiedBy, DateTime? date)
        {
            // An empty code is not treated as an error. Nothing is changed and no edit level is
            // opened.
            if (string.IsNullOrEmpty(code))
                return null;

            string approvalCode = null;
            string constructionCode = null;

            // BeginEdit opens an undo level, so a failed validation can drop all rev-ups added
            // during this import in one step.
            this.BeginEdit();
            // A code of two or more characters is split into a construction part (first character)
            // and an approval part (last character). For example, "2B" gives construction "2" and
            // approval "B".
            if (code.Length > 1)
            {
                approvalCode = code[code.Length - 1].ToString();
                constructionCode = code[0].ToString();

                // Under Numbers the construction part must be a digit and the approval part a
                // letter. Under Letters the two are reversed. Any other mix rejects the whole code
                // before revisions are touched.
                if ((this.Project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Numbers && 
                    (char.IsDigit(approvalCode[0]) || char.IsLetter(constructionCode[0]))) || 
                    (this.Project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Letters &&
                    (char.IsLetter(approvalCode[0]) || char.IsDigit(constructionCode[0]))))
                {
                    // Every failure path calls CancelEdit before returning. This rolls back
                    // revisions already added by earlier rev-up passes in this call.
                    this.CancelEdit();
                    return new Error(StringsCtb.DrawingImportFailed, m_number, DwgFileName, code, asBuilt, description, drawnBy,
                        checkedBy, approvedBy, verifiedBy, date, StringsCtb.RevisionCodeIsNotValid);
                }
            }
            else
            {
                // A single-character code is routed by project type. Under Numbers a letter is an
                // approval code and a digit is a construction code. Under Letters it is the other
                // way round.
                if (this.Project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Numbers)
                {
                    if (char.IsLetter(code[0]))
                        approvalCode = code;
                    else if (char.IsDigit(code[0]))
                        constructionCode = code;
                }
                else
                {
                    if (char.IsLetter(code[0]))
                        constructionCode = code;
                    else if (char.IsDigit(code[0]))
                        approvalCode = code;
                }
            }

            if (constructionCode != null)
            {
                if (this.Project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Letters && 
                    !this.Project.RevisionLettersAllowed.Contains(constructionCode))
                {
                    this.CancelEdit();
                    return new Error(StringsCtb.DrawingImportFailed, m_number, DwgFileName, code, asBuilt, description, drawnBy,
                        checkedBy, approvedBy, verifiedBy, date, StringsCtb.ConstructionCodeIsNotValid);
                }

                // Each pass adds one construction revision until the current code equals the first
                // character of the imported code. If a pass overshoots that character, the import
                // is cancelled rather than looping forever.
                while (this.CurrentRevision.Code != code[0].ToString())
                {
                    RevUpForConstruction(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, date, string.Empty);
                    // The comparison is ordinal by string, so "B".CompareTo("C") is below zero.
                    // This means the current revision has passed the requested construction code,
                    // and the requested code is older than the latest one.
                    if (code[0].ToString().CompareTo(this.CurrentRevision.Code) < 0)
                    {
                        this.CancelEdit();
                        return new Error(StringsCtb.DrawingImportFailed, m_number, DwgFileName, code, asBuilt, description, drawnBy,
                            checkedBy, approvedBy, verifiedBy, date, StringsCtb.ConstructionCodeLessThanLatest);
                    }
                }
                this.CurrentRevision.AsBuilt = asBuilt;
            }

            if (approvalCode != null)
            {
                if (this.Project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Numbers && 
                    !this.Project.RevisionLettersAllowed.Contains(approvalCode))
                {
                    this.CancelEdit();
                    return new Error(this.NumberAndPath, (Exception)null, StringsCtb.DrawingImportFailed, code, asBuilt, description, drawnBy,
                        checkedBy, approvedBy, date, StringsCtb.ApprovalCodeIsNotValid);
                }

                if (constructionCode != null)
                {
                    // A construction code is present, so the approval letter is expected at index
                    // 1 of the current code. The loop also stops on a code that contains "#", so
                    // it ends even when the target is never reached exactly.
                    while (this.CurrentRevision.Code != code && !this.CurrentRevision.Code.Contains("#"))
                    {
                        RevUpForApproval(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, date, string.Empty);
                        if (approvalCode.CompareTo(this.CurrentRevision.Code[1].ToString()) < 0)
                        {
                            this.CancelEdit();
                            return new Error(StringsCtb.DrawingImportFailed, m_number, DwgFileName, code, asBuilt, description, drawnBy,
                            checkedBy, approvedBy, verifiedBy, date, StringsCtb.ApprovalCodeLessThanLatest);
                        }
                    }
                }
                else
                {
                    // With no construction code, one approval revision is always added first.
                    // After that the loop continues until the current code equals the imported
                    // code, contains the approval character, or contains "#".
                    RevUpForApproval(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, date, string.Empty);
                    while (this.CurrentRevision.Code != code && !this.CurrentRevision.Code.Contains(approvalCode) && 
                        !this.CurrentRevision.Code.Contains("#"))
                    {
                        RevUpForApproval(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, date, string.Empty);
                        // The last character of the current code is compared with the approval
                        // character. If the current one is already greater, the import is rejected
                        // as older than the latest approval.
                        if (approvalCode.CompareTo(this.CurrentRevision.Code[this.CurrentRevision.Code.Length - 1].ToString()) < 0)
                        {
                            this.CancelEdit();
                            return new Error(StringsCtb.DrawingImportFailed, m_number, DwgFileName, code, asBuilt, description, drawnBy,
                            checkedBy, approvedBy, verifiedBy, date, StringsCtb.ApprovalCodeLessThanLatest);
                        }
                    }
                }
            }

            // The first revision that is work-in-progress 0, with no approval, no construction and
            // no check print, is treated as the start revision for the date adjustment below.
            DrawingRevision revisionToRemove = null;
            foreach (var revision in this.Revisions)
            {
                if (revision.WorkInProgress == 0 && revision.Approval == -1 && revision.Construction == -1 &&
                    revision.CheckPrintStatus == CheckPrint.None)
                {
                    revisionToRemove = revision;
                    break;
                }
            }

            if (revisionToRemove != null)
            {
                // The start revision is only ever moved earlier, never later. An import dated
                // before it then still leaves the start revision as the oldest entry.
                if (date != null)
                {
                    DateTime dwgDate = (DateTime)date;

                    if (dwgDate < revisionToRemove.Date)
                    {
                        // Subtract a minute from StartRevisionDate just to be sure
                        // that this revision will be removed when the start revision
                        // is reached comparing the dates.
                        revisionToRemove.Date = dwgDate.AddMinutes(-1);
                    }
                }
            }

            // ApplyEdit commits every revision added since BeginEdit. A null return means the
            // import succeeded. A null or empty code also returns null, without BeginEdit being
            // called.
            this.ApplyEdit();

            return null;
        }

        /// <summary>
        /// Children's changed.
        /// </summary>
        /// <param name="e">Child changed event args.</param>
        protected override void OnChildChanged(ChildChangedEventArgs e)
        {
            base.OnChildChanged(e);

            var child = e.ChildObject;
            // A change to the name format alters the file name, so the file name rules are run
            // again.
            if (child == NameFormat)
            {
                BusinessRules.CheckRules(DwgFileNameProperty);
                OnPropertyChanged(DwgFileNameProperty);
            }
        }

        /// <summary>
        /// IsSelfDirty.
        /// </summary>
        public override bool IsSelfDirty
        {
            get
            {
                // The name format child counts as part of this object's own changes, so editing
                // only the format still updates the drawing row.
                return base.IsSelfDirty || NameFormat.IsDirty;
            }
        }

        /// <summary>
        /// Before save.
        /// </summary>
        private void BeforeSave()
        {
            // Scale factors below 0.00001, including tiny negatives left by rounding, are saved as
            // exactly 0.
            if (m_scaleFactor < 0.00001)
                m_scaleFactor = 0;

            // The extension is fixed before the placeholder conversion. A model drawing keeps no
            // .dwg extension, and any other drawing always ends in .dwg.
            CheckFileNameExtension();
            
            // Placeholders are resolved into the stored format before saving. For example,
            // "Plan_<DrawingNo>.dwg" with number "100" is stored as "Plan_100.dwg", while
            // "<RevCode>" is left for GetName to fill.
            NameFormat.Value = ConvertNamePlaceHolders().Trim();
            // The saved file name is recorded after the name format is final. ValidateDwgFileName
            // can then tell an unchanged name from a new one.
            m_savedDwgFileName = DwgFileName;

            // A drawing tied to a model is always stored as paper space, whatever flag it was
            // created with.
            if (HasModelId)
                m_isPaperSpace = true;
            else
            {
                // The folder is formatted and any trailing separator is removed, so the same
                // directory always saves as the same string.
                m_folder = PathHelper.FormatDirectoryPath(m_folder);
                m_folder = PathHelper.RemoveDirectorySeparator(m_folder);
            }

            m_title1 = m_title1.Trim();
            // A title equal to its default, the project name, is saved as empty. This keeps it in
            // step with the default if the project is renamed.
            if (m_title1 != string.Empty && m_title1 == this.Project.Name)
                m_title1 = string.Empty;
            m_title2 = m_title2.Trim();
            // Title 2 is handled the same way against the job name.
            if (m_title2 != string.Empty && m_title2 == this.Job.Name)
                m_title2 = string.Empty;
            m_number = m_number.Trim();
            m_alternativeNumber = m_alternativeNumber.Trim();

            m_title3 = m_title3.Trim();
            m_title4 = m_title4.Trim();

            m_scaleDisplay = m_scaleDisplay.Trim();
            m_drawnBy = m_drawnBy.Trim();
            m_drawnCertification = m_drawnCertification.Trim();
            m_drawnSignature = m_drawnSignature.Trim();
            m_checkedBy = m_checkedBy.Trim();
            m_checkedCertification = m_checkedCertification.Trim();
            m_checkedSignature = m_checkedSignature.Trim();
            m_approvedBy = m_approvedBy.Trim();
            m_approvedCertification = m_approvedCertification.Trim();
            m_approvedSignature = m_approvedSignature.Trim();
            m_designedBy = m_designedBy.Trim();
            m_designedCertification = m_designedCertification.Trim();
            m_designedSignature = m_designedSignature.Trim();
            m_verifiedBy = m_verifiedBy.Trim();
            m_verifiedCertification = m_verifiedCertification.Trim();
            m_verifiedSignature = m_verifiedSignature.Trim();
            m_directedBy = m_directedBy.Trim();
            m_directedCertification = m_directedCertification.Trim();
            m_directedSignature = m_directedSignature.Trim();
            m_authorisedBy = m_authorisedBy.Trim();
            m_authorisedCertification = m_authorisedCertification.Trim();
            m_authorisedSignature = m_authorisedSignature.Trim();

            m_classification = m_classification.Trim();
            m_client = m_client.Trim();
            m_comment = m_comment.Trim();
            m_description = m_description.Trim();
            m_identifier = m_identifier.Trim();
            m_label = m_label.Trim();
            m_multilineText = m_multilineText.Trim();
            m_remark = m_remark.Trim();
            m_subject = m_subject.Trim();
            m_workflowStatus = m_workflowStatus.Trim();

            m_tags = m_tags.Trim();
            m_notes = m_notes.Trim();

            // The cached last drawing is dropped when its drawing type no longer matches, so
            // GetLastDrawing with a type filter does not return this drawing under the old type.
            LastDrawing.TryRemoveLastDrawingIfDrawingTypeIdIsDifferent(m_id, m_drawingTypeId);
        }

        /// <summary>
        /// Operator changed.
        /// </summary>
        /// <param name="type">Operator type.</param>
        /// <param name="code">Operator code.</param>
        private void OnOperatorChanged(DrawingOperator type, string code)
        {
            // Naming any operator except Drawn switches its date on. The certification and
            // signature are then copied from the operator list when the list has them.
            SetHasDate(type);

            var list = ListCache.Operator.Get();
            if (list == null)
                return;

            var op = list.GetOperatorInfo(code);
            if (op == null)
                return;

            if (op.HasCertification)
                SetCertification(type, op.Certification);

            if (op.HasSignature)
                SetSignature(type, op.Signature);
        }

        /// <summary>
        /// Sets HasDate.
        /// </summary>
        /// <param name="type">Operator type.</param>
        private void SetHasDate(DrawingOperator type)
        {
            switch (type)
            {
                case DrawingOperator.Checked:
                    this.HasCheckedDate = true;
                    break;
                case DrawingOperator.Approved:
                    this.HasApprovedDate = true;
                    break;
                case DrawingOperator.Designed:
                    this.HasDesignedDate = true;
                    break;
                case DrawingOperator.Verified:
                    this.HasVerifiedDate = true;
                    break;
                case DrawingOperator.Directed:
                    this.HasDirectedDate = true;
                    break;
                case DrawingOperator.Authorised:
                    this.HasAuthorisedDate = true;
                    break;
            }
        }

        /// <summary>
        /// Sets Certification.
        /// </summary>
        /// <param name="type">Operator type.</param>
        /// <param name="value">Value.</param>
        private void SetCertification(DrawingOperator type, string value)
        {
            switch (type)
            {
                case DrawingOperator.Drawn:
                    this.DrawnCertification = value;
                    break;
                case DrawingOperator.Checked:
                    this.CheckedCertification = value;
                    break;
                case DrawingOperator.Approved:
                    this.ApprovedCertification = value;
                    break;
                case DrawingOperator.Designed:
                    this.DesignedCertification = value;
                    break;
                case DrawingOperator.Verified:
                    this.VerifiedCertification = value;
                    break;
                case DrawingOperator.Directed:
                    this.DirectedCertification = value;
                    break;
                case DrawingOperator.Authorised:
                    this.AuthorisedCertification = value;
                    break;
            }
        }

        /// <summary>
        /// Sets Signature.
        /// </summary>
        /// <param name="type">Operator type.</param>
        /// <param name="value">Value.</param>
        private void SetSignature(DrawingOperator type, string value)
        {
            switch (type)
            {
                case DrawingOperator.Drawn:
                    this.DrawnSignature = value;
                    break;
                case DrawingOperator.Checked:
                    this.CheckedSignature = value;
                    break;
                case DrawingOperator.Approved:
                    this.ApprovedSignature = value;
                    break;
                case DrawingOperator.Designed:
                    this.DesignedSignature = value;
                    break;
                case DrawingOperator.Verified:
                    this.VerifiedSignature = value;
                    break;
                case DrawingOperator.Directed:
                    this.DirectedSignature = value;
                    break;
                case DrawingOperator.Authorised:
                    this.AuthorisedSignature = value;
                    break;
            }
        }

        /// <summary>
        /// Gets and sets the DrawnBy value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DrawnByProperty = RP<string>(p => p.DrawnBy, StringsCtb.DrawnBy);

        /// <summary>
        /// Gets and sets the DrawnBy value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [Required, StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string DrawnBy
        {
            get { return GetProperty<string>(DrawnByProperty, m_drawnBy); }
            set
            {
                if (m_drawnBy == value)
                    return;
                SetProperty<string>(DrawnByProperty, ref m_drawnBy, value);

                // Clearing an operator leaves their date, certification and signature as they
                // were.
                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Drawn, value);
            }
        }

        /// <summary>
        /// Gets and sets the DrawnDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<DateTime> DrawnDateProperty = RP<DateTime>(p => p.DrawnDate, StringsCtb.DrawnDate);

        /// <summary>
        /// Gets and sets the DrawnDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime DrawnDate
        {
            get { return m_drawnDate.ToLocalTime(); }
            // Dates are stored in UTC and shown in local time. The getter and setter convert each
            // way.
            set { SetProperty<DateTime>(DrawnDateProperty, ref m_drawnDate, value.ToUniversalTime()); }
        }

        /// <summary>
        /// Formats the drawn date.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <returns>Drawn date.</returns>
        public string FormatDrawnDate(string format)
        {
            return DrawnDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the DrawnCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DrawnCertificationProperty = RP<string>(p => p.DrawnCertification, StringsCtb.DrawnCertification);

        /// <summary>
        /// Gets and sets the DrawnCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string DrawnCertification
        {
            get { return GetProperty<string>(DrawnCertificationProperty, m_drawnCertification); }
            set { SetProperty<string>(DrawnCertificationProperty, ref m_drawnCertification, value); }
        }

        /// <summary>
        /// Gets and sets the DrawnSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DrawnSignatureProperty = RP<string>(p => p.DrawnSignature, StringsCtb.DrawnSignature);

        /// <summary>
        /// Gets and sets the DrawnSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string DrawnSignature
        {
            get { return GetProperty<string>(DrawnSignatureProperty, m_drawnSignature); }
            set { SetProperty<string>(DrawnSignatureProperty, ref m_drawnSignature, value); }
        }

        /// <summary>
        /// Gets and sets the Checked.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);

        /// <summary>
        /// Gets and sets the Checked.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string CheckedBy
        {
            get { return GetProperty<string>(CheckedByProperty, m_checkedBy); }
            set
            {
                if (m_checkedBy == value)
                    return;
                SetProperty<string>(CheckedByProperty, ref m_checkedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Checked, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasCheckedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasCheckedDateProperty = RP<bool>(p => p.HasCheckedDate, StringsCtb.CheckedDate);

        /// <summary>
        /// Gets and sets the HasCheckedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasCheckedDate
        {
            get { return GetProperty<bool>(HasCheckedDateProperty, m_hasCheckedDate); }
            set
            {
                if (m_hasCheckedDate == value)
                    return;

                SetProperty<bool>(HasCheckedDateProperty, ref m_hasCheckedDate, value);
                OnPropertyChanged(CheckedDateProperty);
                OnPropertyChanged(CheckedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the CheckedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> CheckedDateProperty = RP<DateTime>(p => p.CheckedDate, StringsCtb.CheckedDate);

        /// <summary>
        /// Gets and sets the CheckedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime CheckedDate
        {
            get { return m_checkedDate.ToLocalTime(); }
            set 
            { 
                SetProperty<DateTime>(CheckedDateProperty, ref m_checkedDate, value.ToUniversalTime());
                OnPropertyChanged(CheckedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the checked date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatCheckedDate(string format)
        {
            if (!m_hasCheckedDate)
                return string.Empty;
            return CheckedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasCheckedDate and CheckedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> CheckedDateOrNullProperty = RP<DateTime?>(p => p.CheckedDateOrNull, StringsCtb.CheckedDate);

        /// <summary>
        /// Gets the CheckedDateOrNull value.
        /// </summary>
        public DateTime? CheckedDateOrNull
        {
            get
            {
                // With the flag off this gives null, though the stored date is kept.
                return this.CheckedDate.ToNullableDateTime(m_hasCheckedDate);
            }
        }

        /// <summary>
        /// Gets and sets the CheckedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> CheckedCertificationProperty = RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);

        /// <summary>
        /// Gets and sets the CheckedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string CheckedCertification
        {
            get { return GetProperty<string>(CheckedCertificationProperty, m_checkedCertification); }
            set { SetProperty<string>(CheckedCertificationProperty, ref m_checkedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the CheckedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> CheckedSignatureProperty = RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);

        /// <summary>
        /// Gets and sets the CheckedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string CheckedSignature
        {
            get { return GetProperty<string>(CheckedSignatureProperty, m_checkedSignature); }
            set { SetProperty<string>(CheckedSignatureProperty, ref m_checkedSignature, value); }
        }

        /// <summary>
        /// Gets and sets the ApprovedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);

        /// <summary>
        /// Gets and sets the ApprovedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string ApprovedBy
        {
            get { return GetProperty<string>(ApprovedByProperty, m_approvedBy); }
            set
            {
                if (m_approvedBy == value)
                    return;
                SetProperty<string>(ApprovedByProperty, ref m_approvedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Approved, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasApprovedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasApprovedDateProperty = RP<bool>(p => p.HasApprovedDate, StringsCtb.ApprovedDate);

        /// <summary>
        /// Gets and sets the HasApprovedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasApprovedDate
        {
            get { return GetProperty<bool>(HasApprovedDateProperty, m_hasApprovedDate); }
            set
            {
                if (m_hasApprovedDate == value)
                    return;

                SetProperty<bool>(HasApprovedDateProperty, ref m_hasApprovedDate, value);
                OnPropertyChanged(ApprovedDateProperty);
                OnPropertyChanged(ApprovedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the ApprovedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> ApprovedDateProperty = RP<DateTime>(p => p.ApprovedDate, StringsCtb.ApprovedDate);

        /// <summary>
        /// Gets and sets the ApprovedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime ApprovedDate
        {
            get { return m_approvedDate.ToLocalTime(); }
            set 
            { 
                SetProperty<DateTime>(ApprovedDateProperty, ref m_approvedDate, value.ToUniversalTime());
                OnPropertyChanged(ApprovedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the approved date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatApprovedDate(string format)
        {
            if (!m_hasApprovedDate)
                return string.Empty;
            return ApprovedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasApprovedDate and ApprovedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> ApprovedDateOrNullProperty = RP<DateTime?>(p => p.ApprovedDateOrNull, StringsCtb.ApprovedDate);

        /// <summary>
        /// Gets the ApprovedDateOrNull value.
        /// </summary>
        public DateTime? ApprovedDateOrNull
        {
            get
            {
                return this.ApprovedDate.ToNullableDateTime(m_hasApprovedDate);
            }
        }

        /// <summary>
        /// Gets and sets the ApprovedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedCertificationProperty = RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);

        /// <summary>
        /// Gets and sets the ApprovedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string ApprovedCertification
        {
            get { return GetProperty<string>(ApprovedCertificationProperty, m_approvedCertification); }
            set { SetProperty<string>(ApprovedCertificationProperty, ref m_approvedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the ApprovedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedSignatureProperty = RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);

        /// <summary>
        /// Gets and sets the ApprovedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string ApprovedSignature
        {
            get { return GetProperty<string>(ApprovedSignatureProperty, m_approvedSignature); }
            set { SetProperty<string>(ApprovedSignatureProperty, ref m_approvedSignature, value); }
        }

        /// <summary>
        /// Gets and sets the DesignedBy value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DesignedByProperty = RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);

        /// <summary>
        /// Gets and sets the DesignedBy value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string DesignedBy
        {
            get { return GetProperty<string>(DesignedByProperty, m_designedBy); }
            set
            {
                if (m_designedBy == value)
                    return;
                SetProperty<string>(DesignedByProperty, ref m_designedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Designed, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasDesignedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasDesignedDateProperty = RP<bool>(p => p.HasDesignedDate, StringsCtb.DesignedDate);

        /// <summary>
        /// Gets and sets the HasDesignedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasDesignedDate
        {
            get { return GetProperty<bool>(HasDesignedDateProperty, m_hasDesignedDate); }
            set
            {
                if (m_hasDesignedDate == value)
                    return;

                SetProperty<bool>(HasDesignedDateProperty, ref m_hasDesignedDate, value);
                OnPropertyChanged(DesignedDateProperty);
                OnPropertyChanged(DesignedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the DesignedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> DesignedDateProperty = RP<DateTime>(p => p.DesignedDate, StringsCtb.DesignedDate);

        /// <summary>
        /// Gets and sets the DesignedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime DesignedDate
        {
            get { return m_designedDate.ToLocalTime(); }
            set 
            { 
                SetProperty<DateTime>(DesignedDateProperty, ref m_designedDate, value.ToUniversalTime());
                OnPropertyChanged(DesignedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the designed date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatDesignedDate(string format)
        {
            if (!m_hasDesignedDate)
                return string.Empty;
            return DesignedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasDesignedDate and DesignedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DesignedDateOrNullProperty = RP<DateTime?>(p => p.DesignedDateOrNull, StringsCtb.DesignedDate);

        /// <summary>
        /// Gets the DesignedDateOrNull value.
        /// </summary>
        public DateTime? DesignedDateOrNull
        {
            get
            {
                return this.DesignedDate.ToNullableDateTime(m_hasDesignedDate);
            }
        }

        /// <summary>
        /// Gets and sets the DesignedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DesignedCertificationProperty = RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);

        /// <summary>
        /// Gets and sets the DesignedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string DesignedCertification
        {
            get { return GetProperty<string>(DesignedCertificationProperty, m_designedCertification); }
            set { SetProperty<string>(DesignedCertificationProperty, ref m_designedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the DesignedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DesignedSignatureProperty = RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);

        /// <summary>
        /// Gets and sets the DesignedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string DesignedSignature
        {
            get { return GetProperty<string>(DesignedSignatureProperty, m_designedSignature); }
            set { SetProperty<string>(DesignedSignatureProperty, ref m_designedSignature, value); }
        }

        /// <summary>
        /// Gets and sets the VerifiedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);

        /// <summary>
        /// Gets and sets the VerifiedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string VerifiedBy
        {
            get { return GetProperty<string>(VerifiedByProperty, m_verifiedBy); }
            set
            {
                if (m_verifiedBy == value)
                    return;
                SetProperty<string>(VerifiedByProperty, ref m_verifiedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Verified, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasVerifiedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasVerifiedDateProperty = RP<bool>(p => p.HasVerifiedDate, StringsCtb.VerifiedDate);

        /// <summary>
        /// Gets and sets the HasVerifiedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasVerifiedDate
        {
            get { return GetProperty<bool>(HasVerifiedDateProperty, m_hasVerifiedDate); }
            set
            {
                if (m_hasVerifiedDate == value)
                    return;

                SetProperty<bool>(HasVerifiedDateProperty, ref m_hasVerifiedDate, value);
                OnPropertyChanged(VerifiedDateProperty);
                OnPropertyChanged(VerifiedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the VerifiedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> VerifiedDateProperty = RP<DateTime>(p => p.VerifiedDate, StringsCtb.VerifiedDate);

        /// <summary>
        /// Gets and sets the VerifiedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime VerifiedDate
        {
            get { return m_verifiedDate.ToLocalTime(); }
            set 
            { 
                SetProperty<DateTime>(VerifiedDateProperty, ref m_verifiedDate, value.ToUniversalTime());
                OnPropertyChanged(VerifiedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the verified date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatVerifiedDate(string format)
        {
            if (!m_hasVerifiedDate)
                return string.Empty;
            return VerifiedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasVerifiedDate and VerifiedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> VerifiedDateOrNullProperty = RP<DateTime?>(p => p.VerifiedDateOrNull, StringsCtb.VerifiedDate);

        /// <summary>
        /// Gets the VerifiedDateOrNull value.
        /// </summary>
        public DateTime? VerifiedDateOrNull
        {
            get
            {
                return this.VerifiedDate.ToNullableDateTime(m_hasVerifiedDate);
            }
        }

        /// <summary>
        /// Gets and sets the VerifiedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedCertificationProperty = RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);

        /// <summary>
        /// Gets and sets the VerifiedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string VerifiedCertification
        {
            get { return GetProperty<string>(VerifiedCertificationProperty, m_verifiedCertification); }
            set { SetProperty<string>(VerifiedCertificationProperty, ref m_verifiedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the VerifiedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedSignatureProperty = RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);

        /// <summary>
        /// Gets and sets the VerifiedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string VerifiedSignature
        {
            get { return GetProperty<string>(VerifiedSignatureProperty, m_verifiedSignature); }
            set { SetProperty<string>(VerifiedSignatureProperty, ref m_verifiedSignature, value); }
        }

        /// <summary>
        /// Gets and sets the DirectedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DirectedByProperty = RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);

        /// <summary>
        /// Gets and sets the DirectedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string DirectedBy
        {
            get { return GetProperty<string>(DirectedByProperty, m_directedBy); }
            set
            {
                if (m_directedBy == value)
                    return;
                SetProperty<string>(DirectedByProperty, ref m_directedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Directed, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasDirectedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasDirectedDateProperty = RP<bool>(p => p.HasDirectedDate, StringsCtb.DirectedDate);

        /// <summary>
        /// Gets and sets the HasDirectedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasDirectedDate
        {
            get { return GetProperty<bool>(HasDirectedDateProperty, m_hasDirectedDate); }
            set
            {
                if (m_hasDirectedDate == value)
                    return;

                SetProperty<bool>(HasDirectedDateProperty, ref m_hasDirectedDate, value);
                OnPropertyChanged(DirectedDateProperty);
                OnPropertyChanged(DirectedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the DirectedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> DirectedDateProperty = RP<DateTime>(p => p.DirectedDate, StringsCtb.DirectedDate);

        /// <summary>
        /// Gets and sets the DirectedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime DirectedDate
        {
            get { return m_directedDate.ToLocalTime(); }
            set 
            {
                SetProperty<DateTime>(DirectedDateProperty, ref m_directedDate, value.ToUniversalTime());
                OnPropertyChanged(DirectedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the directed date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatDirectedDate(string format)
        {
            if (!m_hasDirectedDate)
                return string.Empty;
            return DirectedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasDirectedDate and DirectedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DirectedDateOrNullProperty = RP<DateTime?>(p => p.DirectedDateOrNull, StringsCtb.DirectedDate);

        /// <summary>
        /// Gets the DirectedDateOrNull value.
        /// </summary>
        public DateTime? DirectedDateOrNull
        {
            get
            {
                return this.DirectedDate.ToNullableDateTime(m_hasDirectedDate);
            }
        }

        /// <summary>
        /// Gets and sets the DirectedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DirectedCertificationProperty = RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);

        /// <summary>
        /// Gets and sets the DirectedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string DirectedCertification
        {
            get { return GetProperty<string>(DirectedCertificationProperty, m_directedCertification); }
            set { SetProperty<string>(DirectedCertificationProperty, ref m_directedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the DirectedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DirectedSignatureProperty = RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);

        /// <summary>
        /// Gets and sets the DirectedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string DirectedSignature
        {
            get { return GetProperty<string>(DirectedSignatureProperty, m_directedSignature); }
            set { SetProperty<string>(DirectedSignatureProperty, ref m_directedSignature, value); }
        }

        /// <summary>
        /// Gets and sets the AuthorisedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedByProperty = RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);

        /// <summary>
        /// Gets and sets the AuthorisedBy.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string AuthorisedBy
        {
            get { return GetProperty<string>(AuthorisedByProperty, m_authorisedBy); }
            set
            {
                if (m_authorisedBy == value)
                    return;
                SetProperty<string>(AuthorisedByProperty, ref m_authorisedBy, value);

                if (value != string.Empty)
                    OnOperatorChanged(DrawingOperator.Authorised, value);
            }
        }

        /// <summary>
        /// Gets and sets the HasAuthorisedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<bool> HasAuthorisedDateProperty = RP<bool>(p => p.HasAuthorisedDate, StringsCtb.AuthorisedDate);

        /// <summary>
        /// Gets and sets the HasAuthorisedDate value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public bool HasAuthorisedDate
        {
            get { return GetProperty<bool>(HasAuthorisedDateProperty, m_hasAuthorisedDate); }
            set
            {
                if (m_hasAuthorisedDate == value)
                    return;

                SetProperty<bool>(HasAuthorisedDateProperty, ref m_hasAuthorisedDate, value);
                OnPropertyChanged(AuthorisedDateProperty);
                OnPropertyChanged(AuthorisedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Gets and sets the AuthorisedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        public static readonly PropertyInfo<DateTime> AuthorisedDateProperty = RP<DateTime>(p => p.AuthorisedDate, StringsCtb.AuthorisedDate);

        /// <summary>
        /// Gets and sets the AuthorisedDate value.  The changed event will be raised if the new value differs from the current value.
        /// The stored value is UTC.  Getting the value converts the value to the local time, and
        /// setting the value converts the value to UTC.
        /// </summary>
        [RangeDate]
        public DateTime AuthorisedDate
        {
            get { return m_authorisedDate.ToLocalTime(); }
            set 
            { 
                SetProperty<DateTime>(AuthorisedDateProperty, ref m_authorisedDate, value.ToUniversalTime());
                OnPropertyChanged(AuthorisedDateOrNullProperty);
            }
        }

        /// <summary>
        /// Formats the authorised date.
        /// </summary>
        /// <param name="format">format.</param>
        /// <returns>.</returns>
        public string FormatAuthorisedDate(string format)
        {
            if (!m_hasAuthorisedDate)
                return string.Empty;
            return AuthorisedDate.ToString(format);
        }

        /// <summary>
        /// Gets and sets the HasAuthorisedDate and AuthorisedDate values.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> AuthorisedDateOrNullProperty = RP<DateTime?>(p => p.AuthorisedDateOrNull, StringsCtb.AuthorisedDate);

        /// <summary>
        /// Gets the AuthorisedDateOrNull value.
        /// </summary>
        public DateTime? AuthorisedDateOrNull
        {
            get
            {
                return this.AuthorisedDate.ToNullableDateTime(m_hasAuthorisedDate);
            }
        }

        /// <summary>
        /// Gets and sets the AuthorisedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedCertificationProperty = RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);

        /// <summary>
        /// Gets and sets the AuthorisedCertification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(CERTIFICATION_MAX_LENGTH)]
        public string AuthorisedCertification
        {
            get { return GetProperty<string>(AuthorisedCertificationProperty, m_authorisedCertification); }
            set { SetProperty<string>(AuthorisedCertificationProperty, ref m_authorisedCertification, value); }
        }

        /// <summary>
        /// Gets and sets the AuthorisedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedSignatureProperty = RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);

        /// <summary>
        /// Gets and sets the AuthorisedSignature value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string AuthorisedSignature
        {
            get { return GetProperty<string>(AuthorisedSignatureProperty, m_authorisedSignature); }
            set { SetProperty<string>(AuthorisedSignatureProperty, ref m_authorisedSignature, value); }
        }

        private static Dictionary<string, string> s_operatorProperties = new Dictionary<string, string>();

        /// <summary>
        /// Gets HasOperatorsBrokenRule.
        /// </summary>
        public bool HasOperatorsBrokenRule
        {
            get
            {
                // A valid object cannot have an operator rule broken, so the lookup is skipped.
                if (IsValid)
                    return false;

                // The static set of operator property names is filled on first use and shared by
                // all drawings.
                if (s_operatorProperties.Count == 0)
                {
                    s_operatorProperties.Add(DrawnByProperty.Name, null);
                    s_operatorProperties.Add(DrawnDateProperty.Name, null);
                    s_operatorProperties.Add(DrawnCertificationProperty.Name, null);
                    s_operatorProperties.Add(DrawnSignatureProperty.Name, null);
                    s_operatorProperties.Add(CheckedByProperty.Name, null);
                    s_operatorProperties.Add(CheckedDateProperty.Name, null);
                    s_operatorProperties.Add(CheckedCertificationProperty.Name, null);
                    s_operatorProperties.Add(CheckedSignatureProperty.Name, null);
                    s_operatorProperties.Add(ApprovedByProperty.Name, null);
                    s_operatorProperties.Add(ApprovedDateProperty.Name, null);
                    s_operatorProperties.Add(ApprovedCertificationProperty.Name, null);
                    s_operatorProperties.Add(ApprovedSignatureProperty.Name, null);
                    s_operatorProperties.Add(DesignedByProperty.Name, null);
                    s_operatorProperties.Add(DesignedDateProperty.Name, null);
                    s_operatorProperties.Add(DesignedCertificationProperty.Name, null);
                    s_operatorProperties.Add(DesignedSignatureProperty.Name, null);
                    s_operatorProperties.Add(VerifiedByProperty.Name, null);
                    s_operatorProperties.Add(VerifiedDateProperty.Name, null);
                    s_operatorProperties.Add(VerifiedCertificationProperty.Name, null);
                    s_operatorProperties.Add(VerifiedSignatureProperty.Name, null);
                    s_operatorProperties.Add(DirectedByProperty.Name, null);
                    s_operatorProperties.Add(DirectedDateProperty.Name, null);
                    s_operatorProperties.Add(DirectedCertificationProperty.Name, null);
                    s_operatorProperties.Add(DirectedSignatureProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedByProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedDateProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedCertificationProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedSignatureProperty.Name, null);
                }

                foreach (var rule in this.BrokenRulesCollection)
                {
                    if (s_operatorProperties.ContainsKey(rule.Property))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets and sets the Classification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ClassificationProperty = RP<string>(p => p.Classification, StringsCtb.Classification);

        /// <summary>
        /// Gets and sets the Classification value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Classification
        {
            get { return GetProperty<string>(ClassificationProperty, m_classification); }
            set { SetProperty<string>(ClassificationProperty, ref m_classification, value); }
        }

        /// <summary>
        /// Gets and sets the Client value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> ClientProperty = RP<string>(p => p.Client, StringsBiz.Client);

        /// <summary>
        /// Gets and sets the Client value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Client
        {
            get { return GetProperty<string>(ClientProperty, m_client); }
            set { SetProperty<string>(ClientProperty, ref m_client, value); }
        }

        /// <summary>
        /// Gets and sets the Comment value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);

        /// <summary>
        /// Gets and sets the Comment value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Comment
        {
            get { return GetProperty<string>(CommentProperty, m_comment); }
            set { SetProperty<string>(CommentProperty, ref m_comment, value); }
        }

        /// <summary>
        /// Gets and sets the Description value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);

        /// <summary>
        /// Gets and sets the Description value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Description
        {
            get { return GetProperty<string>(DescriptionProperty, m_description); }
            set { SetProperty<string>(DescriptionProperty, ref m_description, value); }
        }

        /// <summary>
        /// Gets and sets the Identifier.
        /// </summary>
        public static readonly PropertyInfo<string> IdentifierProperty = RP<string>(p => p.Identifier, StringsCtb.Identifier);

        /// <summary>
        /// Gets and sets the Identifier.
        /// </summary>
        [StringLength(255)]
        public string Identifier
        {
            get { return GetProperty<string>(IdentifierProperty, m_identifier); }
            set { SetProperty<string>(IdentifierProperty, ref m_identifier, value); }
        }

        /// <summary>
        /// Gets and sets the Label value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> LabelProperty = RP<string>(p => p.Label, StringsCtb.Label);

        /// <summary>
        /// Gets and sets the Label value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Label
        {
            get { return GetProperty<string>(LabelProperty, m_label); }
            set { SetProperty<string>(LabelProperty, ref m_label, value); }
        }

        /// <summary>
        /// Gets and sets the MultilineText value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> MultilineTextProperty = RP<string>(p => p.MultilineText, StringsBiz.MultilineText);

        /// <summary>
        /// Gets and sets the MultilineText value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string MultilineText
        {
            get { return GetProperty<string>(MultilineTextProperty, m_multilineText); }
            set { SetProperty<string>(MultilineTextProperty, ref m_multilineText, value); }
        }

        /// <summary>
        /// Gets MultilineTextWithAutoCADNewLines.
        /// </summary>
        public string MultilineTextWithAutoCADNewLines
        {
            get { return CtUtility.ReplaceNewLinesWithAutoCADNewLines(m_multilineText); }
        }

        /// <summary>
        /// Gets and sets the Remark value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> RemarkProperty = RP<string>(p => p.Remark, StringsCtb.Remark);

        /// <summary>
        /// Gets and sets the Remark value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Remark
        {
            get { return GetProperty<string>(RemarkProperty, m_remark); }
            set { SetProperty<string>(RemarkProperty, ref m_remark, value); }
        }

        /// <summary>
        /// Gets and sets the Subject value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsCtb.Subject);

        /// <summary>
        /// Gets and sets the Subject value.  The changed event will be raised if the new value differs from the current value.
        /// </summary>
        [StringLength(255)]
        public string Subject
        {
            get { return GetProperty<string>(SubjectProperty, m_subject); }
            set { SetProperty<string>(SubjectProperty, ref m_subject, value); }
        }

        /// <summary>
        /// Gets and sets the WorkflowStatus.
        /// </summary>
        public static readonly PropertyInfo<string> WorkflowStatusProperty = RP<string>(p => p.WorkflowStatus, StringsCtb.WorkflowStatus);

        /// <summary>
        /// Gets and sets the WorkflowStatus.
        /// </summary>
        [StringLength(255)]
        public string WorkflowStatus
        {
            get { return GetProperty<string>(WorkflowStatusProperty, m_workflowStatus); }
            set { SetProperty<string>(WorkflowStatusProperty, ref m_workflowStatus, value); }
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="revUpType">Revision up type.</param>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="issueDrawnBy">Issue drawn by.</param>
        /// <param name="issueCheckedBy">Issue checked by.</param>
        /// <param name="issueApprovedBy">Issue approved by.</param>
        /// <param name="issueVerifiedBy">Issue verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpTo(RevUpType revUpType, string alternativeCode, string status, string description, 
            string issueDrawnBy, string issueCheckedBy, string issueApprovedBy, string issueVerifiedBy, string notes)
        {
            switch (revUpType)
            {
                case RevUpType.WorkInProgress:
                    return RevUpWorkInProgress(status, notes);
                case RevUpType.CheckPrint:
                    return RevUpCheckPrint(status, notes);
                case RevUpType.CheckApproved:
                    return RevUpCheckApproved(status, notes);
                case RevUpType.Preliminary:
                    return RevUpPreliminary(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, 
                        issueApprovedBy, issueVerifiedBy, notes);
                case RevUpType.ForApproval:
                    return RevUpForApproval(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, issueApprovedBy, issueVerifiedBy, notes);
                case RevUpType.ForTender:
                    return RevUpForTender(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, issueApprovedBy, issueVerifiedBy, notes);
                case RevUpType.ForConstruction:
                    return RevUpForConstruction(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, issueApprovedBy, issueVerifiedBy, notes);
                case RevUpType.AsBuilt:
                    return RevUpAsBuilt(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, issueApprovedBy, issueVerifiedBy, notes);
                case RevUpType.Redundant:
                    return RevUpRedundant(alternativeCode, status, description, issueDrawnBy, issueCheckedBy, issueApprovedBy,issueVerifiedBy,  notes);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool RevUpWorkInProgress()
        {
            return RevUpWorkInProgress(string.Empty, string.Empty);
        }
        
        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="status">Revision status.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpWorkInProgress(string status, string notes)
        {
            var revision = CurrentRevision;
            var newRevision = Revisions.AddNew();
            newRevision.Construction = revision.Construction;
            newRevision.Tender = revision.Tender;
            newRevision.Approval = revision.Approval;
            newRevision.Preliminary = revision.Preliminary;
            // A work-in-progress step copies every stage counter and raises only the
            // work-in-progress count.
            newRevision.WorkInProgress = (short)(revision.WorkInProgress + 1);
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);

            return true;
        }

        public static readonly PropertyInfo<bool> CanRevUpCheckPrintProperty = RP<bool>(p => p.CanRevUpCheckPrint);

        /// <summary>
        /// Gets CanRevUpCheckPrint.
        /// </summary>
        public bool CanRevUpCheckPrint
        {
            get
            {
                var revision = CurrentRevision;
                return CheckCanRevUpCheckPrint(revision.CheckPrintStatus);
            }
        }

        /// <summary>
        /// Checks whether a revup check print operation can execute.
        /// </summary>
        /// <param name="checkPrintStatus"></param>
        /// <returns></returns>
        public static bool CheckCanRevUpCheckPrint(CheckPrint checkPrintStatus)
        {
            return checkPrintStatus == CheckPrint.None;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool RevUpCheckPrint()
        {
            return RevUpCheckPrint(string.Empty, string.Empty);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="status">Revision status.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpCheckPrint(string status, string notes)
        {
            // A check print can only be requested when the current revision has none. Otherwise
            // false is returned and nothing is added.
            if (!CanRevUpCheckPrint)
                return false;

            var revision = CurrentRevision;
            var newRevision = Revisions.AddNew();
            newRevision.Construction = revision.Construction;
            newRevision.Tender = revision.Tender;
            newRevision.Approval = revision.Approval;
            newRevision.Preliminary = revision.Preliminary;
            newRevision.WorkInProgress = revision.WorkInProgress;
            // The check print request keeps every counter, so the revision code stays the same and
            // only the check print state changes.
            newRevision.CheckPrintStatus = CheckPrint.Request;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            return true;
        }

        public static readonly PropertyInfo<bool> CanRevUpCheckApprovedProperty = RP<bool>(p => p.CanRevUpCheckApproved);

        /// <summary>
        /// Gets CanRevUpCheckApproved.
        /// </summary>
        public bool CanRevUpCheckApproved
        {
            get
            {
                var revision = CurrentRevision;
                return CheckCanRevUpCheckApproved(revision.CheckPrintStatus);
            }
        }

        /// <summary>
        /// Checks whether a revup check approved operation can execute.
        /// </summary>
        /// <param name="checkPrintStatus"></param>
        /// <returns></returns>
        public static bool CheckCanRevUpCheckApproved(CheckPrint checkPrintStatus)
        {
            return checkPrintStatus == CheckPrint.Request;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool RevUpCheckApproved()
        {
            return RevUpCheckApproved(string.Empty, string.Empty);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="status">Revision status.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpCheckApproved(string status, string notes)
        {
            // Check approval requires a pending request.
            if (!CanRevUpCheckApproved)
                return false;

            var revision = CurrentRevision;
            var newRevision = Revisions.AddNew();
            newRevision.Construction = revision.Construction;
            newRevision.Tender = revision.Tender;
            newRevision.Approval = revision.Approval;
            newRevision.Preliminary = revision.Preliminary;
            newRevision.WorkInProgress = revision.WorkInProgress;
            newRevision.CheckPrintStatus = CheckPrint.Approved;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            return true;
        }

        public static readonly PropertyInfo<bool> CanRevUpPreliminaryProperty = RP<bool>(p => p.CanRevUpPreliminary);

        /// <summary>
        /// Gets CanRevUpPreliminary.
        /// </summary>
        public bool CanRevUpPreliminary
        {
            get
            {
                var revision = CurrentRevision;
                return CheckCanRevUpPreliminary(this.Project, revision.Construction, revision.Approval, revision.Preliminary);
            }
        }

        /// <summary>
        /// Checks whether a revup preliminary operation can execute.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="construction"></param>
        /// <param name="approval"></param>
        /// <param name="preliminary"></param>
        /// <returns></returns>
        public static bool CheckCanRevUpPreliminary(Project project, short construction, short approval, short preliminary)
        {
            // When preliminary issues count as approvals, a preliminary is allowed only while both
            // counters are in step. Otherwise it is allowed only before any approval or
            // construction issue.
            if (project.PreliminaryRevisionCodeType == PreliminaryRevisionCodeType.ForApproval)
                return approval == preliminary;
            return construction == -1 && approval == -1;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpPreliminary(string drawnBy, string checkedBy, string approvedBy, string verifiedBy)
        {
            return RevUpPreliminary(string.Empty, drawnBy, checkedBy, approvedBy, verifiedBy, string.Empty);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpPreliminary(string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy,string notes)
        {
            return RevUpPreliminary(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpPreliminary(string alternativeCode, string status, string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy, string notes)
        {
            return RevUpPreliminary(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }
        
        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpPreliminary(string alternativeCode, string status, string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy, DateTime? date, string notes)
        {
            var project = this.Project;
            var revisions = this.Revisions;
            var revision = this.CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.Preliminary, alternativeCode);

            // Maximums are read before the new revision takes its numbers. This works because
            // AddNew starts it unset.
            short maxApproval = revisions.GetMaxApproval();
            short maxPreliminary = revisions.GetMaxPreliminary();

            // Counters are based on the maximum over all revisions, not on the current one, so
            // numbers are never reused after a rev down and a new rev up.
            newRevision.Preliminary = (short)(maxPreliminary + 1);
            newRevision.Description = description;
            newRevision.Notes = notes;
            // In this mode a preliminary also uses up the next approval number, keeping the two in
            // step.
            if (project.PreliminaryRevisionCodeType == PreliminaryRevisionCodeType.ForApproval)
                newRevision.Approval = (short)(maxApproval + 1);
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForApproval(string drawnBy, string checkedBy, string approvedBy, string verifiedBy)
        {
            return RevUpForApproval(string.Empty, drawnBy, checkedBy, approvedBy, verifiedBy, string.Empty);
        }
        
        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForApproval(string description, string drawnBy, string checkedBy, string approvedBy, string verifiedBy, string notes)
        {
            return RevUpForApproval(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForApproval(string alternativeCode, string status, string description, string drawnBy, 
            string checkedBy, string approvedBy, string verifiedBy,string notes)
        {
            return RevUpForApproval(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForApproval(string alternativeCode, string status, string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy,DateTime? date, string notes)
        {
            var revisions = this.Revisions;
            var revision = this.CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.ForApproval, alternativeCode);

            short maxApproval = revisions.GetMaxApproval();
            newRevision.Construction = revision.Construction;
            // An approval keeps the current construction number and takes the next approval number
            // across the history.
            newRevision.Approval = (short)(maxApproval + 1);
            newRevision.Description = description;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        public static readonly PropertyInfo<bool> CanRevUpForTenderProperty = RP<bool>(p => p.CanRevUpForTender);

        /// <summary>
        /// Gets CanRevUpForTender.
        /// </summary>
        public bool CanRevUpForTender
        {
            get
            {
                var revision = CurrentRevision;
                return CheckCanRevUpForTender(revision.Construction);
            }
        }

        /// <summary>
        /// Checks whether a revup for tender operation can execute.
        /// </summary>
        /// <param name="construction"></param>
        /// <returns></returns>
        public static bool CheckCanRevUpForTender(short construction)
        {
            return construction == -1;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForTender(string drawnBy, string checkedBy, string approvedBy, string verifiedBy)
        {
            return RevUpForTender(string.Empty, drawnBy, checkedBy, approvedBy, verifiedBy, string.Empty);
        }
        
        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForTender(string description, string drawnBy, string checkedBy, string approvedBy, string verifiedBy, string notes)
        {
            return RevUpForTender(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForTender(string alternativeCode, string status, string description, string drawnBy, string checkedBy, string approvedBy,
            string verifiedBy, string notes)
        {
            return RevUpForTender(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForTender(string alternativeCode, string status, string description, string drawnBy, string checkedBy, string approvedBy,
            string verifiedBy,DateTime? date, string notes)
        {
            var project = this.Project;
            var revisions = this.Revisions;
            var revision = CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.ForTender, alternativeCode);

            short maxApproval = revisions.GetMaxApproval();
            short maxTender = revisions.GetMaxTender();
            
            newRevision.Construction = revision.Construction;
            newRevision.Tender = (short)(maxTender + 1);
            newRevision.Description = description;
            newRevision.Notes = notes;

            // A tender either also uses the next approval number or reuses the highest one,
            // depending on project setting.
            if (project.ForTenderRevisionCodeType == ForTenderRevisionCodeType.ForApproval)
                newRevision.Approval = (short)(maxApproval + 1);
            else
                newRevision.Approval = maxApproval;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        public static readonly PropertyInfo<string> RevUpForConstructionWarningProperty = RP<string>(p => p.RevUpForConstructionWarning);

        /// <summary>
        /// Gets RevUpForConstructionWarning.
        /// </summary>
        public string RevUpForConstructionWarning
        {
            get
            {
                var revision = CurrentRevision;
                return GetRevUpForConstructionWarning(revision.Construction, revision.Approval, revision.AsBuilt);
            }
        }

        /// <summary>
        /// Gets the revup for construction warning.
        /// </summary>
        /// <param name="construction"></param>
        /// <param name="approval"></param>
        /// <param name="asBuilt"></param>
        /// <returns></returns>
        public static string GetRevUpForConstructionWarning(short construction, short approval, bool asBuilt)
        {
            // An as-built drawing always warns. Otherwise the warning appears only before
            // construction and before any approval.
            if (asBuilt)
                return StringsCtb.RevUpForConstructionWarningAsBuilt;

            if (construction != -1)
                return null;

            if (approval == -1)
                return StringsCtb.RevUpForConstructionWarningForApproval;

            return null;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForConstruction(string drawnBy, string checkedBy, string approvedBy, string verifiedBy)
        {
            return RevUpForConstruction(string.Empty, drawnBy, checkedBy, approvedBy, verifiedBy, string.Empty);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForConstruction(string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy, string notes)
        {
            return RevUpForConstruction(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForConstruction(string alternativeCode, string status, string description, string drawnBy, string checkedBy, 
            string approvedBy, string verifiedBy, string notes)
        {
            return RevUpForConstruction(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpForConstruction(string alternativeCode, string status, string description, string drawnBy, string checkedBy, 
            string approvedBy, string verifiedBy, DateTime? date, string notes)
        {
            var revision = CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.ForConstruction, alternativeCode);

            // Construction counts from -1, so the first construction issue is 0.
            newRevision.Construction = (short)(revision.Construction + 1);
            newRevision.Description = description;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        public static readonly PropertyInfo<string> RevUpAsBuiltWarningProperty = RP<string>(p => p.RevUpAsBuiltWarning);

        /// <summary>
        /// Gets RevUpAsBuiltWarning.
        /// </summary>
        public string RevUpAsBuiltWarning
        {
            get
            {
                var revision = CurrentRevision;
                return GetRevUpAsBuiltWarning(revision.Construction, revision.Approval);
            }
        }

        /// <summary>
        /// Gets the RevUpAsBuiltWarning.
        /// </summary>
        /// <param name="construction"></param>
        /// <param name="approval"></param>
        /// <returns></returns>
        public static string GetRevUpAsBuiltWarning(short construction, short approval)
        {
            // As-built warns unless the drawing is already at construction with no approval stage
            // in the current revision.
            if (construction == -1 || approval != -1)
                return StringsCtb.RevUpAsBuiltWarningForConstruction;

            return null;
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpAsBuilt(string description, string drawnBy, string checkedBy, string approvedBy, 
            string verifiedBy, string notes)
        {
            return RevUpAsBuilt(null, string.Empty, description, drawnBy, checkedBy, approvedBy, verifiedBy, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpAsBuilt(string alternativeCode, string status, string description, string drawnBy, string checkedBy, 
            string approvedBy, string verifiedBy, string notes)
        {
            return RevUpAsBuilt(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }

        /// <summary>
        /// Revision up.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpAsBuilt(string alternativeCode, string status, string description, string drawnBy, 
            string checkedBy, string approvedBy, string verifiedBy, DateTime? date, string notes)
        {
            var revision = CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.AsBuilt, alternativeCode);
            newRevision.Construction = (short)(revision.Construction + 1);
            // As-built is a construction step with the AsBuilt flag set.
            newRevision.AsBuilt = true;
            newRevision.Description = description;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        /// <summary>
        /// Revision up to redundant.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpRedundant(string alternativeCode, string status, string description, string drawnBy, string checkedBy, 
            string approvedBy, string verifiedBy, string notes)
        {
            return RevUpRedundant(alternativeCode, status, description, drawnBy, checkedBy, approvedBy, verifiedBy, null, notes);
        }

        /// <summary>
        /// Revision up to redundant.
        /// </summary>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <param name="status">Revision status.</param>
        /// <param name="description">Description.</param>
        /// <param name="drawnBy">Drawn by.</param>
        /// <param name="checkedBy">Checked by.</param>
        /// <param name="approvedBy">Approved by.</param>
        /// <param name="verifiedBy">Verified by.</param>
        /// <param name="date">Date to use.</param>
        /// <param name="notes">Notes.</param>
        /// <returns>True if successful.</returns>
        public bool RevUpRedundant(string alternativeCode, string status, string description, string drawnBy, string checkedBy, 
            string approvedBy, string verifiedBy, DateTime? date, string notes)
        {
            var revision = CurrentRevision;
            var newRevision = AddNewRevisionAndSetAlternativeCode(RevUpType.Redundant, alternativeCode);

            bool isApproval = revision.Approval != -1;
            bool isConstruction = revision.Construction != -1;
            // A revision still at approval stage, or not yet at construction, is marked redundant
            // with the next approval number. A revision already under construction is marked with
            // the next construction number.
            if (isApproval || !isConstruction)
            {
                short maxApproval = Revisions.GetMaxApproval();
                newRevision.Construction = revision.Construction;
                newRevision.Approval = (short)(maxApproval + 1);
            }
            else
                newRevision.Construction = (short)(revision.Construction + 1);
            
            newRevision.IsRedundant = true;
            newRevision.Description = description;
            newRevision.Notes = notes;
            newRevision.SetIsPublicIssueToDefault();
            newRevision.SetStatusIfNotDefault(status);
            if (date != null)
                newRevision.Date = (DateTime)date;
            newRevision.IssueDrawnBy = drawnBy;
            newRevision.IssueCheckedBy = checkedBy;
            newRevision.IssueApprovedBy = approvedBy;
            newRevision.IssueVerifiedBy = verifiedBy;

            return true;
        }

        /// <summary>
        /// Get next revision code.
        /// </summary>
        /// <param name="revUpType">Rev up type.</param>
        /// <returns>Next revision code.</returns>
        public string GetNextPublicIssueAlternativeCode(RevUpType revUpType)
        {
            // Only approval, construction, as-built and redundant steps get an alternative code.
            // Every other step gets an empty one.
            switch (revUpType)
            {
                case RevUpType.ForApproval:
                case RevUpType.ForConstruction:
                case RevUpType.AsBuilt:
                case RevUpType.Redundant:
                    break;
                default:
                    return string.Empty;
            }

            var revisions = this.Revisions;
            var revCode = revisions.GetLastPublicIssueAlternativeCode();
            var max = revisions.GetMaxApproval();
            // Before any approval issue the project seed is used. After that, the last public
            // alternative code is incremented.
            if (max < 0)
                return this.Project.AlternativeRevisionCodeSeed;
            return DrawingRevision.TryIncrementAlternativeCode(revCode);
        }

        /// <summary>
        /// Adds new revision and sets the alternative code..
        /// </summary>
        /// <param name="revUpType">Rev up type.</param>
        /// <param name="alternativeCode">Alternative revision code.</param>
        /// <returns>.</returns>
        private DrawingRevision AddNewRevisionAndSetAlternativeCode(RevUpType revUpType, string alternativeCode)
        {
            var code = alternativeCode;
            // A null code means "generate the next code". An empty string is stored as given,
            // meaning no alternative code.
            if (code == null)
                code = GetNextPublicIssueAlternativeCode(revUpType);
            
            var revision = Revisions.AddNew();
            revision.AlternativeCode = code;
            return revision;
        }

        /// <summary>
        /// Rev down.
        /// </summary>
        public void RevDown()
        {
            var revisions = this.Revisions;
            // The only revision is never removed, so CurrentRevision always has an entry.
            if (revisions.Count > 1)
                revisions.Remove(CurrentRevision);
        }

        /// <summary>
        /// Project Id.
        /// </summary>
        private Guid m_projectId;

        /// <summary>
        /// Gets the Project Id.
        /// </summary>
        public Guid ProjectId
        {
            get { return m_projectId; }
        }

        /// <summary>
        /// Gets the Project.
        /// </summary>
        public Project Project
        {
            get { return ObjectCache.Project.Get(m_projectId); }
        }

        /// <summary>
        /// Gets the Job.
        /// </summary>
        public Job Job
        {
            get { return ObjectCache.Job.Get(m_jobId); }
        }

        /// <summary>
        /// Drawing type Id.
        /// </summary>
        public static readonly PropertyInfo<Guid> DrawingTypeIdProperty = RP<Guid>(p => p.DrawingTypeId, StringsCtb.DrawingType);

        /// <summary>
        /// Gets the DrawingTypeId.
        /// </summary>
        public Guid DrawingTypeId
        {
            get { return GetProperty<Guid>(DrawingTypeIdProperty, m_drawingTypeId); }
            set
            {
                SetProperty<Guid>(DrawingTypeIdProperty, ref m_drawingTypeId, value);
                // Choosing a drawing type replaces the border path with the type's border. An
                // unknown type clears it.
                if (m_drawingTypeId.IsNotEmpty())
                {
                    var project = this.Project;
                    if (project != null)
                    {
                        DrawingType drawingType = project.DrawingTypes.GetDrawingType(m_drawingTypeId);
                        if (drawingType == null)
                            drawingType = project.DrawingTypes.GetDrawingType(m_drawingTypeId);
                        if (drawingType == null)
                            BorderPath = string.Empty;
                        else
                            BorderPath = drawingType.BorderFilePath;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the DrawingTypeName.
        /// </summary>
        public static readonly PropertyInfo<string> DrawingTypeNameProperty = RP<string>(p => p.DrawingTypeName, StringsCtb.DrawingType);

        /// <summary>
        /// Gets the DrawingTypeName.
        /// </summary>
        public string DrawingTypeName
        {
            get
            {
                var project = this.Project;
                if (project == null)
                    return string.Empty;
                var drawingType = project.DrawingTypes.GetDrawingType(m_drawingTypeId);
                return drawingType != null ? drawingType.Name : string.Empty;
            }
        }

        /// <summary>
        /// Gets the DrawingType.
        /// </summary>
        public DrawingType DrawingType
        {
            get
            {
                if (m_drawingTypeId.IsEmpty())
                    return null;
                var project = this.Project;
                if (project == null)
                    return null;
                return project.DrawingTypes.GetDrawingType(m_drawingTypeId);
            }
        }

        /// <summary>
        /// Gets the DrawingTypeName.
        /// </summary>
        string IDrawing.DrawingTypeName
        {
            get { return DrawingTypeName; }
        }

        /// <summary>
        /// Invalidate file checks.
        /// </summary>
        public void InvalidateFileChecks()
        {
            // The existence checks are cached. This forces the next read of DwfExists or PdfExists
            // to look at the disk again.
            m_dwfChecked = m_pdfChecked = false;
        }

        /// <summary>
        /// Gets the plot file name.
        /// </summary>
        public string PlotFileName
        {
            get
            {
                return GetPlotFileName(this.Project.DrawingPlotNameFormat.Value, HasModelId, DwgFileName,
                    CurrentName, this.Project, Title1, Title2, Title3, Title4);
            }
        }

        /// <summary>
        /// Gets the plot file name.
        /// </summary>
        /// <param name="drawingPlotNameFormat">Drawing plot name format.</param>
        /// <param name="dwgFileName">.</param>
        /// <param name="project">.</param>
        /// <returns>.</returns>
        public static string GetPlotFileName(string drawingPlotNameFormat, bool hasModelId, string dwgFileName,
            string currentName, IProjectConfig project, string title1, string title2, string title3, string title4)
        {
            return GetPlotFileName(drawingPlotNameFormat, hasModelId, dwgFileName, currentName, project.Number,
                project.AlternativeNumber, project.Name, title1, title2, title3, title4);
        }

        /// <summary>
        /// Gets the plot file name.
        /// </summary>
        /// <param name="drawingPlotNameFormat">Drawing plot name format.</param>
        /// <param name="dwgFileName">.</param>
        /// <returns>.</returns>
        public static string GetPlotFileName(string drawingPlotNameFormat, bool hasModelId, string dwgFileName,
            string currentName, string projectNumber, string projectAlternativeNumber, string projectName, string title1,
            string title2, string title3, string title4)
        {
            // The plot file is placed beside the .dwg file.
            string dwgDirectory = Path.GetDirectoryName(dwgFileName);
            // The .dwg extension is removed before "<DrawingName>" is filled, so the plot name
            // carries no extension.
            string pureFileName = PathHelper.RemoveDwgExtension(currentName);
            string plotName = drawingPlotNameFormat.Replace("<DrawingName>", pureFileName);

            string modelName = string.Empty;

            // "<ModelName>" is filled only for model drawings. It is replaced by empty text
            // otherwise.
            if (hasModelId)
                modelName = ModelInfo.GetName(dwgFileName);

            plotName = plotName.Replace("<ModelName>", modelName);
            plotName = plotName.Replace("<ProjectNo>", projectNumber);
            plotName = plotName.Replace("<ProjectAltNo>", projectAlternativeNumber);
            plotName = plotName.Replace("<ProjectName>", projectName);
            plotName = plotName.Replace("<Title1>", title1);
            plotName = plotName.Replace("<Title2>", title2);
            plotName = plotName.Replace("<Title3>", title3);
            plotName = plotName.Replace("<Title4>", title4);

            // Surrounding spaces and trailing dashes left by empty placeholders are trimmed, and a
            // dot is added as a stub extension. For example, "Plan - " becomes "Plan.", and
            // ChangeExtension then gives "Plan.pdf".
            plotName = plotName.Trim().TrimEnd(new char[] { '-' }).Trim() + ".";
            string fileName = Path.Combine(dwgDirectory, plotName);
            return fileName;
        }

        /// <summary>
        /// Gets the dwg file name.
        /// </summary>
        /// <param name="modelId">Model Id.</param>
        /// <param name="folder">Folder.</param>
        /// <param name="currentName">Current name.</param>
        /// <returns>.</returns>
        public static string GetDwgFileName(Guid? modelId, string modelFileName, string folder, string currentName)
        {
            // A model with an empty Guid is handled like no model, and the path is built from
            // folder and name.
            if (modelId.HasValue && modelId.Value.IsNotEmpty())
                return modelFileName;

            try
            {
                string dwgFileName = Path.Combine(folder, currentName);
                // The extension check is case sensitive, so "A.DWG" becomes "A.DWG.dwg".
                if (!dwgFileName.EndsWith(".dwg"))
                    dwgFileName += ".dwg";
                return dwgFileName;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets DwgFileName before import.
        /// </summary>
        /// <param name="fileName">File name.</param>
        public void SetCurrentDwgFileNameBeforeImport(string fileName)
        {
            m_savedDwgFileName = fileName;
            BusinessRules.CheckRules(DwgFileNameProperty);
        }

        /// <summary>
        /// Gets the .dwg file name.
        /// </summary>
        public static readonly PropertyInfo<string> DwgFileNameProperty = RP<string>(p => p.DwgFileName, StringsCtb.DwgFileName);

        /// <summary>
        /// Gets the .dwg file name.
        /// </summary>
        public string DwgFileName
        {
            get { return GetDwgFileName(m_modelId, m_modelFilePath, FolderPath, CurrentName); }
        }

        /// <summary>
        /// Gets the .dwg file name that is not dependent on xrefs.
        /// </summary>
        public string DwgTrueFileName
        {
            get
            {
                string folder = m_folder;
                // Same resolution as FolderPath, but it passes false to the path helpers, giving
                // paths that do not depend on xrefs.
                if (!m_folderType.IsAbsolute())
                {
                    PathData pathData = this.PathData;
                    string projectFolderPath = pathData.GetProjectFolderPath(false);
                    string jobFolderPath = pathData.GetJobFolderPath(false, false);
                    folder = m_folderType.GetPath(m_folder, projectFolderPath, jobFolderPath);
                }
                return GetDwgFileName(m_modelId, m_modelFilePath, folder, CurrentName);
            }
        }

        /// <summary>
        /// Gets the .dwg file name only.
        /// </summary>
        public string DwgFileNameOnly
        {
            get
            {
                string fileName = DwgFileName;
                return Path.GetFileName(fileName);
            }
        }

        /// <summary>
        /// Gets the .dwg file relative path.
        /// </summary>
        public string DwgFileRelativePath
        {
            get
            {
                if (HasModelId)
                    return m_modelFileName;

                string currentName = CurrentName;
                // The path is built from the stored folder, which is relative when the folder type
                // is relative.
                string dwgFileName = Path.Combine(m_folder, currentName);
                if (!dwgFileName.EndsWith(".dwg"))
                    dwgFileName += ".dwg";
                return dwgFileName;
            }
        }

        private static string GetSupersededDwgFileName(string supersededFolder, string name, bool isRevDown)
        {            
            // The extension is kept after the optional " RevDown" tag. For example, "A-100.dwg"
            // becomes "A-100 RevDown.dwg" in the superseded folder.
            return Path.Combine(supersededFolder, Path.GetFileNameWithoutExtension(name) + 
                (isRevDown ? REV_DOWN : string.Empty) + Path.GetExtension(name));
        }

        /// <summary>
        /// Gets the superseded .dwg file name.
        /// </summary>
        /// <param name="isRevDown">.</param>
        /// <returns>.</returns>
        public string GetSupersededDwgFileName(bool isRevDown)
        {
            if (!HasModelId)
                return GetSupersededDwgFileName(this.Job.SupersededFolderPath, CurrentName, isRevDown);

            string dwgName = DwgFileName;
            // For a model drawing the superseded name joins the model file name and the drawing
            // name. For example, "Model.dwg" and "Sheet1" give "Model Sheet1.dwg", keeping one
            // model's sheets apart.
            string supersededName = Path.GetFileNameWithoutExtension(dwgName) + " " + CurrentName + Path.GetExtension(dwgName);
            return GetSupersededDwgFileName(this.Job.SupersededFolderPath, supersededName, isRevDown);
        }

        /// <summary>
        /// Gets the superseded .dwg file name for rollbacks.
        /// </summary>
        /// <param name="revision">Drawing revision.</param>
        /// <returns>.</returns>
        internal string GetSupersededDwgFileName(DrawingRevision revision)
        {
            string currentName = this.GetName(revision);
            if (!HasModelId)
                return GetSupersededDwgFileName(this.Job.SupersededFolderPath, currentName, false);
            
            string dwgName = DwgFileName;
            string supersededName = Path.GetFileNameWithoutExtension(dwgName) + " " + currentName + Path.GetExtension(dwgName);
            return GetSupersededDwgFileName(this.Job.SupersededFolderPath, supersededName, false);
        }

        /// <summary>
        /// Gets the superseded .pdf file name for rollbacks.
        /// </summary>
        /// <param name="revision">Drawing revision.</param>
        /// <returns>.</returns>
        internal string GetSupersededPdfFileName(DrawingRevision revision)
        {
            string currentName = this.GetName(revision);
            string path = null;
            if (!HasModelId)
            {
                string dwgPath = GetSupersededDwgFileName(this.Job.SupersededFolderPath, currentName, false);
                path = Path.ChangeExtension(dwgPath, ".pdf");
            }
            else
            {
                path = revision.PdfFilePath;
                currentName = Path.GetFileName(path);
                path = Path.Combine(this.Job.SupersededFolderPath, currentName);
            }

            return path;
        }

        /// <summary>
        /// Supersede .dwg file.
        /// </summary>
        /// <param name="isRevDown">.</param>
        public void SupersedeFileDwg(bool isRevDown)
        {
            this.Job.CreateSupersededFolder();
            string sourceFileName = this.DwgFileName;
            string destFileName = this.GetSupersededDwgFileName(isRevDown);
            string tempName = destFileName;
            string ext = Path.GetExtension(destFileName);
            // Numbered names from 2 to 999 are tried until an unused one is found. For example,
            // "A.dwg", then "A - 2.dwg", then "A - 3.dwg". If all are taken, the last name tried
            // is used.
            for (int i = 2; i < 1000; i++)
            {
                if (!File.Exists(tempName))
                    break;
                tempName = PathHelper.RemoveExtension(destFileName);
                tempName = tempName + " - " + i.ToString() + ext;
            }

            // A plain drawing's file is moved away. A model file is only copied on a normal
            // supersede, because the model stays in use, and is moved on a rev down.
            if (!HasModelId | isRevDown)
                File.Move(sourceFileName, tempName);
            else
                File.Copy(sourceFileName, tempName);
        }

        /// <summary>
        /// Rollback .dwg file.
        /// </summary>
        public void RollbackDwg()
        {
            string supersededFolder = this.Job.SupersededFolderPath;
            // Rollback needs the superseded folder. A missing folder is reported instead of
            // silently skipping.
            if (!Directory.Exists(supersededFolder))
                throw new DirectoryNotFoundException(string.Format(StringsCtb.SupersededFolderNotFound, supersededFolder));

            // A plain drawing is restored by moving its superseded file back over the current
            // name.
            if (!HasModelId)
                File.Move(this.GetSupersededDwgFileName(false), DwgFileName);
            else
            {
                string supersededFileName = this.GetSupersededDwgFileName(false);
                string foundFileName = null;
                // The directory listing is matched exactly against the expected superseded path.
                var fileNames = PathHelper.GetFilesExcludingHiddenDirectories(supersededFolder, "*.dwg", SearchOption.TopDirectoryOnly);
                foreach (var fileName in fileNames)
                {
                    if (fileName == supersededFileName)
                    {
                        foundFileName = fileName;
                        break;
                    }
                }

                if (foundFileName == null)
                    throw new FileNotFoundException(string.Format(StringsCtb.SupersededDwgNotFound, Path.Combine(supersededFolder, supersededFileName)));

                string dwgFileName = DwgFileName;
                FileInfo foundFileInfo = new FileInfo(foundFileName);
                string supersededModelPrefix = Path.Combine(supersededFolder, Path.GetFileNameWithoutExtension(dwgFileName) + " ");
                // A model file is not rolled back if another superseded copy of the same model is
                // newer. That copy would belong to a later revision of another sheet.
                foreach (var fileName in fileNames)
                {
                    if (fileName.StartsWith(supersededModelPrefix) && fileName != foundFileName)
                    {
                        FileInfo fileInfo = new FileInfo(fileName);
                        if (fileInfo.LastWriteTime > foundFileInfo.LastWriteTime)
                            throw new InvalidOperationException(string.Format(StringsCtb.RollbackFailedModelHasLaterRev, foundFileName, fileName));
                    }
                }

                // The model file is moved back only after all checks pass.
                File.Move(foundFileName, dwgFileName);
            }
        }

        /// <summary>
        /// Gets the .dwf file name.
        /// </summary>
        public string DwfFileName
        {
            get { return GetDwfFileName(PlotFileName); }
        }

        /// <summary>
        /// Gets the .dwf file name.
        /// </summary>
        public static string GetDwfFileName(string plotFileName)
        {
            return Path.ChangeExtension(plotFileName, ".dwf");
        }

        /// <summary>
        /// Dwf checked.
        /// </summary>
        private bool m_dwfChecked = false;

        /// <summary>
        /// Dwf exists.
        /// </summary>
        private bool m_dwfExists = false;

        /// <summary>
        /// Gets whether the .dwf file exists or not.
        /// </summary>
        public bool DwfExists
        {
            get
            {
                if (!m_dwfChecked)
                {
                    m_dwfExists = File.Exists(this.DwfFileName);
                    m_dwfChecked = true;
                }
                return m_dwfExists;
            }
        }

        /// <summary>
        /// Supersede .dwf file.
        /// </summary>
        /// <param name="isRevDown">.</param>
        public void SupersedeDwf(bool isRevDown)
        {
            SupersedePlotFile(this.DwfFileName, isRevDown);
        }

        /// <summary>
        /// Rollback .dwf file.
        /// </summary>
        public void RollbackDwf()
        {
            RollbackPlotFile(this.DwfFileName);
        }

        /// <summary>
        /// Gets the .pdf file name.
        /// </summary>
        public string PdfFileName
        {
            get
            {
                string plotFileName = this.PlotFileName;
                return GetPdfFileName(plotFileName);
            }
        }

        /// <summary>
        /// Gets the .pdf file name.
        /// </summary>
        public static string GetPdfFileName(string plotFileName)
        {
            return Path.ChangeExtension(plotFileName, ".pdf");
        }

        /// <summary>
        /// Pdf checked.
        /// </summary>
        private bool m_pdfChecked = false;

        /// <summary>
        /// Pdf exists.
        /// </summary>
        private bool m_pdfExists = false;

        /// <summary>
        /// Gets whether the .pdf file exists or not.
        /// </summary>
        public bool PdfExists
        {
            get
            {
                if (!m_pdfChecked)
                {
                    m_pdfExists = File.Exists(this.PdfFileName);
                    m_pdfChecked = true;
                }
                return m_pdfExists;
            }
        }

        /// <summary>
        /// Supersede .pdf file.
        /// </summary>
        /// <param name="isRevDown">.</param>
        public void SupersedePdf(bool isRevDown)
        {
            SupersedePlotFile(this.PdfFileName, isRevDown);
        }

        /// <summary>
        /// Rollback .pdf file.
        /// </summary>
        public void RollbackPdf()
        {
            RollbackPlotFile(this.PdfFileName);
        }

        public const string REV_DOWN = " RevDown";

        private void SupersedePlotFile(string sourceFileName, bool isRevDown)
        {
            // A missing plot file is not an error. There is nothing to supersede.
            if (!File.Exists(sourceFileName))
                return;
            
            // CreateSupersededFolder returns the folder path, so the destination is built in a
            // folder that exists.
            string supersededFolder = this.Job.CreateSupersededFolder();

            string destFileName;
            if (isRevDown)
            {
                FileInfo info = new FileInfo(sourceFileName);
                // On a rev down the " RevDown" tag goes before the extension, matching the DWG
                // naming.
                destFileName = Path.Combine(supersededFolder, Path.GetFileNameWithoutExtension(sourceFileName) + REV_DOWN + info.Extension);
            }
            else
                destFileName = Path.Combine(supersededFolder, Path.GetFileName(sourceFileName));

            File.Move(sourceFileName, destFileName);
        }

        public void RollbackPlotFile(string destFileName)
        {
            string supersededFolder = this.Job.SupersededFolderPath;
            // A missing superseded folder or file is skipped quietly, unlike RollbackDwg, which
            // throws.
            if (!Directory.Exists(supersededFolder))
                return;

            string sourceFileName = Path.Combine(supersededFolder, Path.GetFileName(destFileName));
            if (File.Exists(sourceFileName))
                File.Move(sourceFileName, destFileName);
        }

        /// <summary>
        /// Supersede file.
        /// </summary>
        /// <param name="type">File type.</param>
        /// <param name="isRevDown">.</param>
        public void SupersedeFile(DrawingExtension type, bool isRevDown)
        {
            switch (type)
            {
                case DrawingExtension.Dwg:
                    SupersedeFileDwg(isRevDown);
                    break;
                case DrawingExtension.Dwf:
                    SupersedeDwf(isRevDown);
                    break;
                case DrawingExtension.Pdf:
                    SupersedePdf(isRevDown);
                    break;
            }
        }

        /// <summary>
        /// Get file name.
        /// </summary>
        /// <param name="type">File type.</param>
        /// <returns>.</returns>
        public string GetFileName(DrawingExtension type)
        {
            switch (type)
            {
                case DrawingExtension.Dwg:
                    return DwgFileName;
                case DrawingExtension.Dwf:
                    return DwfFileName;
                case DrawingExtension.Pdf:
                    return PdfFileName;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// PDF selected.
        /// </summary>
        private bool m_selectedPdf = false;

        public static readonly PropertyInfo<bool> PdfSelectedProperty = RP<bool>(p => p.PdfSelected, "PDF " + StringsBiz.Selected);

        /// <summary>
        /// Gets Pdf Selected.
        /// </summary>
        public bool PdfSelected
        {
            get { return GetProperty<bool>(PdfSelectedProperty, m_selectedPdf); }
            set
            {
                // Selection can only change while the file exists. This checks the cached result.
                if (m_selectedPdf != value && this.PdfExists)
                    SetProperty<bool>(PdfSelectedProperty, ref m_selectedPdf, value);
            }
        }

        /// <summary>
        /// DWF selected.
        /// </summary>
        private bool m_selectedDwf = false;

        public static readonly PropertyInfo<bool> DwfSelectedProperty = RP<bool>(p => p.DwfSelected, "DWF " + StringsBiz.Selected);

        /// <summary>
        /// Gets Dwf Selected.
        /// </summary>
        public bool DwfSelected
        {
            get { return GetProperty<bool>(DwfSelectedProperty, m_selectedDwf); }
            set
            {
                if (m_selectedDwf != value && this.DwfExists)
                    SetProperty<bool>(DwfSelectedProperty, ref m_selectedDwf, value);
            }
        }

        /// <summary>
        /// Copies the drawing values.
        /// </summary>
        /// <param name="drawing">Drawing.</param>
        public void CopyDrawingValues(Drawing drawing)
        {
            string nameFormat = drawing.NameFormat.Value;
            // The source's format is adapted for a model drawing, and its number is turned back
            // into "<DrawingNo>". For example, "Plan_100.dwg" from drawing 100 becomes
            // "Plan_<DrawingNo>.dwg".
            if (HasModelId)
                nameFormat = PathHelper.RemoveDwgExtension(nameFormat);
            nameFormat = nameFormat.ReplaceLast(drawing.Number, "<DrawingNo>");

            Category = drawing.m_category;
            // The custom flags are reset first, so non-custom source titles leave this drawing on
            // its defaults.
            IsCustomTitle1 = false;
            IsCustomTitle2 = false;
            if (drawing.IsCustomTitle1)
            {
                IsCustomTitle1 = true;
                Title1 = drawing.m_title1;
            }
            if (drawing.IsCustomTitle2)
            {
                IsCustomTitle2 = true;
                Title2 = drawing.m_title2;
            }

            Title3 = drawing.m_title3;
            Title4 = drawing.m_title4;

            DrawingTypeId = drawing.m_drawingTypeId;
            
            string[] numbers = GetNumbersByJob(m_jobId);
            // The next free number after the source's number is chosen among the job's existing
            // numbers.
            Number = NumberGenerator.GetNextNumber(drawing.m_number, numbers);
           
            NameFormat.Value = nameFormat;
            // The folder is copied only when neither drawing is model based, because a model
            // drawing keeps an empty folder.
            if (!HasModelId && !drawing.HasModelId)
                Folder = drawing.FolderPath;

            Classification = drawing.Classification;
            Client = drawing.Client;
            Comment = drawing.Comment;
            Description = drawing.Description;
            Identifier = drawing.Identifier;
            Label = drawing.Label;
            MultilineText = drawing.MultilineText;
            Remark = drawing.Remark;
            Subject = drawing.Subject;
            WorkflowStatus = drawing.WorkflowStatus;
        }

        /// <summary>
        /// Out issue history.
        /// </summary>
        private OutIssueHistoryList m_outIssueHistory = null;
        /// <summary>
        /// Gets OutIssueHistory.
        /// </summary>
        public static readonly PropertyInfo<OutIssueHistoryList> OutIssueHistoryProperty = RP<OutIssueHistoryList>(p => p.OutIssueHistory, StringsCtb.OutIssues);

        /// <summary>
        /// Gets OutIssueHistory.
        /// </summary>
        public OutIssueHistoryList OutIssueHistory
        {
            get
            {
                if (m_outIssueHistory == null)
                {
                    try
                    {
                        // A failed history load is passed to the exception handler when one
                        // exists. The history then stays null and is retried on the next read.
                        m_outIssueHistory = OutIssueHistoryList.GetDrawingHistory(this.Project, m_id);
                    }
                    catch (Exception e)
                    {
                        if (!CtExceptionHandler.HasInstance)
                            throw;
                        CtExceptionHandler.HandleException(e);
                    }
                }
                return m_outIssueHistory;
            }
        }

        /// <summary>
        /// Add business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            BusinessRules.AddRule(new MinValue<int>(SheetNumberProperty, 0));
            BusinessRules.AddRule(new MinValue<int>(SheetTotalProperty, 0));
            BusinessRules.AddRule(new MinValue<double>(ScaleFactorProperty, 0));

            // A change to the number or folder reruns the file-name rule, because both feed
            // DwgFileName.
            BusinessRules.AddRule(new Dependency(NumberProperty, DwgFileNameProperty));
            BusinessRules.AddRule(new Dependency(FolderProperty, DwgFileNameProperty));
            BusinessRules.AddRule(new GuidRequiredRule(DrawingTypeIdProperty));
            BusinessRules.AddRule(new ValidateNumberRule { PrimaryProperty = NumberProperty });
            BusinessRules.AddRule(new ValidateFolderRule { PrimaryProperty = FolderProperty });
            BusinessRules.AddRule(new ValidateDwgFileNameRule { PrimaryProperty = DwgFileNameProperty });
            BusinessRules.AddRule(new ValidateBorderPathRule { PrimaryProperty = BorderPathProperty });
        }

        /// <summary>
        /// Check rules.
        /// </summary>
        public override void CheckRules()
        {
            base.CheckRules();
            foreach (DrawingRevision revision in this.Revisions)
                revision.CheckRules();
        }

        /// <summary>
        /// Validates the number.
        /// </summary>
        /// <param name="projectId">Project Id.</param>
        /// <param name="drawingId">Drawing Id.</param>
        /// <param name="number">Number.</param>
        /// <returns>Error.</returns>
        internal static string ValidateNumber(Guid projectId, Guid drawingId, string number)
        {
            Guid id = Drawing.CommandGetIdByNumber.Execute(projectId, number);

            // A number is unique per project. Only another drawing holding it counts as a clash.
            if (id.IsNotEmpty())
            {
                if (drawingId != id)
                    return string.Format(StringsCtb.IsNotUniqueInProject, NumberProperty.FriendlyName);
            }
            return null;
        }

        private class ValidateNumberRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (Drawing)context.Target;
                string mesg = ValidateNumber(target.m_projectId, target.m_id, target.m_number);

                if (mesg != null)
                    context.AddErrorResult(mesg);
            }
        }

        private class ValidateFolderRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (Drawing)context.Target;
                // An empty folder is allowed for model drawings and for relative folder types.
                // Only an absolute folder needs a value.
                if (target.Folder == string.Empty)
                {
                    if (target.HasModelId)
                        return;

                    if (!target.IsFolderAbsolute)
                        return;

                    context.AddErrorResultRequiredRule(Drawing.FolderProperty);
                }
                else if (!System.IO.Directory.Exists(target.FolderPath))
                    context.AddErrorResult(string.Format(StringsVal.PathDoesNotExist, Drawing.FolderProperty.FriendlyName));
            }
        }

        private class ValidateDwgFileNameRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (Drawing)context.Target;
                // Model files and drawings with no revisions are not checked, because the file
                // name needs a current revision.
                if (target.HasModelId || target.Revisions.Count == 0)
                    return;

                string dwgFileName = target.DwgFileName;
                string mesg = ValidateDwgFileName(dwgFileName, target.IsNew, target.m_savedDwgFileName);

                if (mesg != null)
                    context.AddErrorResult(mesg);
            }
        }

        private class ValidateBorderPathRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (Drawing)context.Target;
                string borderPath = target.m_borderPath;
                // Border checks apply only to new drawings.
                if (!target.IsNew)
                    return;

                if (borderPath == string.Empty)
                    context.AddErrorResultRequiredRule(Drawing.BorderPathProperty);
                else if (!target.m_ignoreBorderPathDoesNotExist && !File.Exists(borderPath))
                    context.AddErrorResult(string.Format(StringsVal.PathDoesNotExist, Drawing.BorderPathProperty.FriendlyName));
                else if (BorderList.Default.GetBorderInfo(Border.ExtractName(borderPath)) == null)
                    context.AddErrorResult(StringsCtb.BorderHasNotBeenSetUp);
            }
        }

        /// <summary>
        /// Validates the .dwg file name.
        /// </summary>
        /// <param name="modifiedDwgFileName">Modified .dwg file name.</param>
        /// <param name="isNew">.</param>
        /// <param name="originalDwgFileName">Original .dwg file name.</param>
        /// <returns>Error.</returns>
        internal static string ValidateDwgFileName(string modifiedDwgFileName, bool isNew, string originalDwgFileName)
        {
            // Only a new drawing whose name changed and whose target already exists as a different
            // file gets an error.
            if (!isNew)
                return null;

            if (originalDwgFileName.Equals(modifiedDwgFileName, StringComparison.CurrentCultureIgnoreCase))
                return null;

            try
            {
                // If the existence probe throws, the check continues to the same-file test.
                if (!File.Exists(modifiedDwgFileName))
                    return null;
            }
            catch
            {
                //if the file probe throws an exception, just ignore it
            }

            if (PathHelper.IsSameFile(originalDwgFileName, modifiedDwgFileName))
                return null;

            return string.Format(StringsCtb.PathExists, modifiedDwgFileName);
        }

        /// <summary>
        /// Gets a new drawing.
        /// </summary>
        /// <param name="job">Job.</param>
        /// <param name="isPaperSpace">.</param>
        /// <returns>Drawing.</returns>
        public static Drawing NewDrawing(Job job, bool isPaperSpace)
        {
            return DataPortal.Create<Drawing>(new CriteriaNew(job, isPaperSpace));
        }

        /// <summary>
        /// Gets a new drawing.
        /// </summary>
        /// <param name="job">Job.</param>
        /// <param name="model">Model.</param>
        /// <returns>Drawing.</returns>
        public static Drawing NewDrawing(Job job, Model model)
        {
            return DataPortal.Create<Drawing>(new CriteriaNew(job, model));
        }

        /// <summary>
        /// Gets a new drawing.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="job">Job.</param>
        /// <param name="model">Model.</param>
        /// <param name="isPaperSpace">.</param>
        /// <returns>Drawing.</returns>
        public static Drawing NewDrawing(Guid id, Job job, Model model, bool isPaperSpace)
        {
            return DataPortal.Create<Drawing>(new CriteriaNew(id, job, model, isPaperSpace));
        }

        /// <summary>
        /// Gets a new drawing.
        /// </summary>
        /// <param name="id">.</param>
        /// <param name="drawingRevisionId">Id of the first drawing revision.</param>
        /// <param name="job">Job.</param>
        /// <param name="isPaperSpace">.</param>
        /// <returns>Drawing.</returns>
        public static Drawing NewDrawing(Guid id, Guid drawingRevisionId, Job job, bool isPaperSpace)
        {
            return DataPortal.Create<Drawing>(new CriteriaNew(id, drawingRevisionId, job, isPaperSpace));
        }

        /// <summary>
        /// Used by Create.
        /// </summary>
        [Serializable]
        private class CriteriaNew
        {
            public Guid Id { get; private set; }

            public Guid? DrawingRevisionId { get; private set; }

            public Job Job { get; private set; }

            public Model Model { get; private set; }

            public bool IsPaperSpace { get; private set; }
        
            public CriteriaNew(Job job, bool isPaperSpace)
            {
                Job = job;
                IsPaperSpace = isPaperSpace;
            }

            /// <summary>
            /// A model forces paper space. A null model keeps the flag as given.
            /// </summary>
            public CriteriaNew(Job job, Model model) : this(job, true)
            {
                Model = model;
                IsPaperSpace = (model != null);
            }

            public CriteriaNew(Guid id, Job job, Model model, bool isPaperSpace) : this(job, model)
            {
                Id = id;
                // Without a model, the caller's paper-space flag wins over the default from the
                // chained constructor.
                if (model == null)
                    IsPaperSpace = isPaperSpace;
            }

            public CriteriaNew(Guid id, Guid drawingRevisionId, Job job, bool isPaperSpace) : this(job, isPaperSpace)
            {
                Id = id;
                DrawingRevisionId = drawingRevisionId;
            }
        }

        #region Data Access

        /// <summary>
        /// Load Drawing.
        /// </summary>
        /// <param name="id">Drawing id.</param>
        public static Drawing GetDrawing(Guid id)
        {
            return DataPortal.Fetch<Drawing>(id);
        }

        /// <summary>
        /// Load Drawing.
        /// </summary>
        /// <param name="id">Drawing id.</param>
        public static async System.Threading.Tasks.Task<Drawing> GetDrawingAsync(Guid id)
        {
            return await DataPortal.FetchAsync<Drawing>(id);
        }

        /// <summary>
        /// Load Drawing.
        /// </summary>
        /// <param name="data">Drawing data.</param>
        internal static Drawing GetDrawing(DalEfDrawing data)
        {
            return DataPortal.FetchChild<Drawing>(data);
        }

        /// <summary>
        /// Gets the last created drawing from the cache file.
        /// </summary>
        /// <param name="jobId">Job id.</param>
        /// <returns>.</returns>
        public static Drawing GetLastDrawing(Guid jobId)
        {
            return GetLastDrawing(jobId, null);
        }

        /// <summary>
        /// Gets the last created drawing from the cache file.
        /// </summary>
        /// <param name="jobId">Job id.</param>
        /// <returns>.</returns>
        public static async System.Threading.Tasks.Task<Drawing> GetLastDrawingAsync(Guid jobId)
        {
            return await GetLastDrawingAsync(jobId, null);
        }

		/// <summary>
		/// Gets the last created drawing from the cache file.
		/// </summary>
		/// <param name="jobId">Job id.</param>
		/// <returns>.</returns>
		public static Drawing GetLastDrawing(Guid jobId, Guid? drawingTypeId)
		{
			var id = LastDrawing.TryGetLastDrawing(jobId, drawingTypeId);
			if (id != null)
			{
				// The cached id can refer to a deleted drawing, so existence is checked before
				// fetching.
				if (Exists((Guid)id))
					return GetDrawing((Guid)id);
			}
			return null;
		}

        /// <summary>
        /// Gets the last created drawing from the cache file.
        /// </summary>
        /// <param name="jobId">Job id.</param>
        /// <returns>.</returns>
        public static async System.Threading.Tasks.Task<Drawing> GetLastDrawingAsync(Guid jobId, Guid? drawingTypeId)
        {
            var id = LastDrawing.TryGetLastDrawing(jobId, drawingTypeId);
            if (id != null)
            {
                if (await ExistsAsync((Guid)id))
                    return await GetDrawingAsync((Guid)id);
            }
            return null;
        }

		/// <summary>
		/// Deletes the drawing with this id.
		/// </summary>
		/// <param name="id">Id.</param>
		public static void DeleteDrawing(Guid id)
		{
			DataPortal.Delete<Drawing>(id);
			// The cache entry is removed after the delete, so GetLastDrawing does not offer it.
			LastDrawing.TryRemoveLastDrawing(id);
		}

		/// <summary>
		/// Deletes the drawing with this id.
		/// </summary>
		/// <param name="id">Id.</param>
        public static async System.Threading.Tasks.Task DeleteDrawingAsync(Guid id)
        {
            await DataPortal.DeleteAsync<Drawing>(id);
            LastDrawing.TryRemoveLastDrawing(id);
        }

        /// <summary>
        /// On DataPortal Create or NewDrawing.
        /// </summary>
		private void DataPortal_Create(CriteriaNew criteria)
		{
			var id = criteria.Id;

			// An empty id in the criteria means a new id is generated. A given id is kept, so
			// callers can create a drawing with a known id.
			m_id = id.IsEmpty() ? Guid.NewGuid() : id;
			m_jobId = criteria.Job.Id;
			m_projectId = criteria.Job.ProjectId;
			m_isPaperSpace = criteria.IsPaperSpace;
            // A single context manager covers the project lookup and the default-folder work, so
            // nested data access reuses one connection.
            using (DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {

                var project = this.Project;
                // The first drawing type becomes the default only when the project has any.
                // Otherwise GuidRequiredRule flags the empty type.
                if (project.DrawingTypes.Count > 0)
                    DrawingTypeId = project.DrawingTypes.GetFirstDrawingType().Id;

                if (criteria.Model != null)
                {
                    var model = criteria.Model;
                    m_modelId = model.Id;
                    m_modelFileName = model.FileName;
                    m_modelFilePath = model.FilePath;
                    // A model-based drawing is always paper space, whatever flag the criteria
                    // carried.
                    m_isPaperSpace = true;
                }

                Create(criteria.DrawingRevisionId);
            }
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <param name="drawingRevisionId">Id of the first drawing revision, or null.</param>
        private void Create(Guid? drawingRevisionId)
		{
			// The default folder is set before the first revision and the name format. These all
			// feed DwgFileName, and the rules are checked last.
			SetDefaultFolder();

			//create first revision
			var revision = Revisions.AddNew(drawingRevisionId);
			// The first revision always starts at work-in-progress 0.
			revision.WorkInProgress = (short)0;

			NameFormat.Value = this.Project.DrawingNameFormat.Value;

			// Rules are checked once everything is in place, so a new drawing shows its broken
			// rules straight away.
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// On DataPortal Fetch: a drawing without its own row gets its project's first drawing
		/// type.
		/// </summary>
		/// <param name="id">Id.</param>
		private void DataPortal_Fetch(Guid id)
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var db = ctx.DbContext;
				var data = DalEfDrawing.Load(db, db.DrawingBases.Where(d => d.Id == id)).FirstOrDefault();
				if (data == null)
					throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, FriendlyNameSingular, id));
				Guid defaultDrawingTypeId = db.DrawingTypes.Where(t => t.ProjectId == data.ProjectId)
					.OrderBy(t => t.SortOrder).Select(t => t.Id).FirstOrDefault();
				Fetch(data, defaultDrawingTypeId);
			}
		}

		/// <summary>
		/// On DataPortal FetchChild.
		/// </summary>
		/// <param name="data">Drawing data.</param>
		private void Child_Fetch(DalEfDrawing data)
		{
			Fetch(data, Guid.Empty);
		}

		/// <summary>
		/// Fetchs the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="defaultDrawingTypeId">Default drawing type id.</param>
		private void Fetch(DalEfDrawing data, Guid defaultDrawingTypeId)
		{
            var drawingBase = data.DrawingBase;
            m_id = drawingBase.Id;
            m_projectId = data.ProjectId;
            m_jobId = drawingBase.JobId;
			m_jobNumber = data.JobNumber;
            m_modelId = drawingBase.ModelId;
            m_number = drawingBase.Number;
            m_baseLastChanged = drawingBase.LastChanged;

			var dataEx = data.Drawing;

			// A drawing base without its drawing row is filled as a new drawing. It is flagged for
			// insert on the next update, and DrawnBy is set to "-" so the required rule has a
			// value.
			if (dataEx == null)
			{
				Create(null);

				m_isInsertRequired = true;

                DrawnBy = "-";
                DrawingTypeId = defaultDrawingTypeId;
			}
			else
				Fetch(dataEx);

			// The model file path is rebuilt from the model's folder type and the current project
			// and job paths, so it follows any moves of those folders.
			if (m_modelId != null)
			{
				FolderTypeAPJ folderType = (FolderTypeAPJ)data.ModelFolderType;
				var pathData = this.PathData;
				m_modelFileName = data.ModelFileName;
				m_modelFilePath = Model.GetFilePath(folderType, data.ModelFileName, pathData);
			}

			// Revisions are loaded only when rows exist. Otherwise the lazy getter creates an
			// empty list on first use.
			if (data.Revisions.Count > 0)
				LoadProperty(RevisionsProperty, DrawingRevisions.GetDrawingRevisions(data.Revisions));

			// The saved file name is captured after paths and revisions are loaded, because
			// DwgFileName depends on both.
			m_savedDwgFileName = DwgFileName;
		}

		/// <summary>
		/// Fetchs the specified drawing.
		/// </summary>
		/// <param name="drawing">Drawing.</param>
		private void Fetch(RalnoVel.TelriRex.DalEf.Drawing drawing)
		{
			m_modelFileName = string.Empty;
			m_modelFilePath = string.Empty;

			m_isPaperSpace = drawing.IsPaperSpace;
            m_category = drawing.Category;
            m_alternativeNumber = drawing.AlternativeNumber.ToStringEmpty();
            this.AlternativeNumberSort = (SortValueItem)m_alternativeNumber;
            // A null title column marks a non-custom title. An empty string is a custom title with
            // no text.
            m_isCustomTitle1 = drawing.Title1 != null;
            m_title1 = drawing.Title1.ToStringEmpty();
            m_isCustomTitle2 = drawing.Title2 != null;
            m_title2 = drawing.Title2.ToStringEmpty();
            m_title3 = drawing.Title3;
            m_title4 = drawing.Title4;
            m_sheetNumber = drawing.SheetNumber;
            m_sheetTotal = drawing.SheetTotal;
			m_drawingTypeId = drawing.DrawingTypeId;
			m_scaleFactor = (double)drawing.ScaleFactor;
			// The scale display override is on exactly when a display string was stored.
			m_overrideScaleDisplay = drawing.ScaleDisplay != string.Empty;
            m_scaleDisplay = drawing.ScaleDisplay;
            m_drawnBy = drawing.DrawnBy;
            m_drawnDate = drawing.DrawnDate;
            m_drawnCertification = drawing.DrawnCertification.ToStringEmpty();
            m_drawnSignature = drawing.DrawnSignature.ToStringEmpty();
            m_checkedBy = drawing.CheckedBy.ToStringEmpty();
            m_hasCheckedDate = drawing.CheckedDate.HasValue;
            m_checkedDate = drawing.CheckedDate.ToDateTimeOrTodayUtc();
            m_checkedCertification = drawing.CheckedCertification.ToStringEmpty();
            m_checkedSignature = drawing.CheckedSignature.ToStringEmpty();
            m_approvedBy = drawing.ApprovedBy.ToStringEmpty();
            m_hasApprovedDate = drawing.ApprovedDate.HasValue;
            m_approvedDate = drawing.ApprovedDate.ToDateTimeOrTodayUtc();
            m_approvedCertification = drawing.ApprovedCertification.ToStringEmpty();
            m_approvedSignature = drawing.ApprovedSignature.ToStringEmpty();
            m_designedBy = drawing.DesignedBy.ToStringEmpty();
            m_hasDesignedDate = drawing.DesignedDate.HasValue;
            m_designedDate = drawing.DesignedDate.ToDateTimeOrTodayUtc();
            m_designedCertification = drawing.DesignedCertification.ToStringEmpty();
            m_designedSignature = drawing.DesignedSignature.ToStringEmpty();
            m_verifiedBy = drawing.VerifiedBy.ToStringEmpty();
            m_hasVerifiedDate = drawing.VerifiedDate.HasValue;
            m_verifiedDate = drawing.VerifiedDate.ToDateTimeOrTodayUtc();
            m_verifiedCertification = drawing.VerifiedCertification.ToStringEmpty();
            m_verifiedSignature = drawing.VerifiedSignature.ToStringEmpty();
            m_directedBy = drawing.DirectedBy.ToStringEmpty();
            m_hasDirectedDate = drawing.DirectedDate.HasValue;
            m_directedDate = drawing.DirectedDate.ToDateTimeOrTodayUtc();
            m_directedCertification = drawing.DirectedCertification.ToStringEmpty();
            m_directedSignature = drawing.DirectedSignature.ToStringEmpty();
            m_authorisedBy = drawing.AuthorisedBy.ToStringEmpty();
            m_hasAuthorisedDate = drawing.AuthorisedDate.HasValue;
            m_authorisedDate = drawing.AuthorisedDate.ToDateTimeOrTodayUtc();
            m_authorisedCertification = drawing.AuthorisedCertification.ToStringEmpty();
            m_authorisedSignature = drawing.AuthorisedSignature.ToStringEmpty();
			m_folderType = (FolderTypeAPJ)drawing.FolderType;
            m_folder = drawing.Folder;
            m_borderPath = drawing.BorderPath;
            m_classification = drawing.Classification.ToStringEmpty();
            m_client = drawing.Client.ToStringEmpty();
            m_comment = drawing.Comment.ToStringEmpty();
            m_description = drawing.Description.ToStringEmpty();
            m_identifier = drawing.Identifier.ToStringEmpty();
            m_label = drawing.Label.ToStringEmpty();
            m_multilineText = drawing.MultilineText.ToStringEmpty();
            m_remark = drawing.Remark.ToStringEmpty();
			m_subject = drawing.Subject.ToStringEmpty();
			m_workflowStatus = drawing.WorkflowStatus.ToStringEmpty();
            m_tags = drawing.Tags.ToStringEmpty();
            m_notes = drawing.Notes.ToStringEmpty();
            m_thisLastChanged = drawing.LastChanged;
            // The name format is loaded directly and not set, so fetching does not mark the
            // drawing dirty.
            LoadProperty(NameFormatProperty, DrawingNameFormat.GetDrawingNameFormat(drawing.NameFormat));
		}

		/// <summary>
		/// On DataPortal Insert.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
                var context = ctx.DbContext;
                var drawingBase = new DalEfDrawingBase();
                var drawing = new RalnoVel.TelriRex.DalEf.Drawing();
				SetData(drawingBase);
				SetData(drawing);
                context.DrawingBases.Add(drawingBase);
				context.Drawings.Add(drawing);
                context.SaveChanges();
                m_thisLastChanged = drawing.LastChanged;
                m_baseLastChanged = drawingBase.LastChanged;

				UpdateChildren(false, null);
			}
		}

		/// <summary>
		/// On DataPortal Update.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (this.IsSelfDirty)
                {
                    var context = ctx.DbContext;
                    var drawingBase = new DalEfDrawingBase();
                    var drawing = new RalnoVel.TelriRex.DalEf.Drawing();
                    SetData(drawingBase);
                    SetData(drawing);

                    // The last-changed values read at fetch are sent back with the update. They
                    // are then refreshed from the saved entities so the next save uses the new
                    // values.
                    drawingBase.LastChanged = m_baseLastChanged;
                    // A drawing base fetched without a drawing row is updated as a new drawing
                    // row. The base row is still attached as modified, because it already exists.
                    if (m_isInsertRequired)
                    {
                        context.Drawings.Add(drawing);
                    }
                    else
                    {
                        drawing.LastChanged = m_thisLastChanged;
                        context.AttachAsModified<RalnoVel.TelriRex.DalEf.Drawing>(drawing);
                    }

                    context.AttachAsModified<DalEfDrawingBase>(drawingBase);
                    context.SaveChanges();

                    m_thisLastChanged = drawing.LastChanged;
                    m_baseLastChanged = drawingBase.LastChanged;


                    // The insert flag is cleared only after SaveChanges succeeds. A failed save
                    // therefore still inserts the row on retry.
                    m_isInsertRequired = false;
                }

                // Children are saved even when this object is not self dirty. This lets a change
                // to revisions alone still reach the database.
                UpdateChildren(false, null);
            }
		}

        /// <summary>
        /// On ChildPortal Update.
        /// </summary>
        private void Child_Update(List<Guid> drawingIds, List<Guid> revisionIds)
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // In the batch path only the drawing row is queued. The drawing base row is not
                // written here.
                if (this.IsSelfDirty)
                {
                    var context = ctx.DbContext;

                    var drawing = new RalnoVel.TelriRex.DalEf.Drawing();
                    SetData(drawing);
                    
                    if (m_isInsertRequired)
                        context.BatchProcessor.AppendInsertCommand(drawing);
                    else
                    {
                        drawing.LastChanged = m_thisLastChanged;
                        context.BatchProcessor.AppendUpdateCommand(drawing);
                    }

                    // The id is collected so the caller can tell which drawings the batch touched.
                    drawingIds.Add(m_id);

                    // The flag is cleared as soon as the insert is queued, before the batch runs.
                    m_isInsertRequired = false;
                }

                UpdateChildren(true, revisionIds);
            }
        }

        internal void LoadLastChanged(DateTime thisLastChanged)
        {
            m_thisLastChanged = thisLastChanged;
        }

		/// <summary>
		/// Sets the base data.
		/// </summary>
        private void SetData(DalEfDrawingBase data)
        {
            data.Id = m_id;
            data.JobId = m_jobId;
            data.ModelId = m_modelId;
            data.Number = m_number;
        }

		/// <summary>
		/// Sets the data.
		/// </summary>
		/// <param name="data">Drawing data.</param>
        private void SetData(RalnoVel.TelriRex.DalEf.Drawing data)
		{
			// BeforeSave trims fields, normalises the folder and rewrites NameFormat before any
			// value is copied. The data row therefore receives the cleaned values.
			BeforeSave();

            data.Id = m_id;
            data.IsPaperSpace = m_isPaperSpace;
            data.Category = m_category;
            data.AlternativeNumber = m_alternativeNumber.ToNullable();
            // Titles 1 and 2 are written only when custom. Otherwise the column stays null, and on
            // fetch a null title means "use the default title".
            if (m_isCustomTitle1)
                data.Title1 = m_title1.ToNullable();
            if (m_isCustomTitle2)
                data.Title2 = m_title2.ToNullable();
            data.Title3 = m_title3;
            data.Title4 = m_title4;
            data.SheetNumber = m_sheetNumber;
            data.SheetTotal = m_sheetTotal;
			data.DrawingTypeId = m_drawingTypeId;
            data.ScaleFactor = (decimal)m_scaleFactor;
            // A scale display equal to the default text for the current scale factor is stored
            // empty. On fetch, an empty display turns OverrideScaleDisplay off, so a later scale
            // change keeps showing the default.
            if (m_scaleDisplay == ScaleFactorDisplayDefault)
                m_scaleDisplay = string.Empty;
            data.ScaleDisplay = m_scaleDisplay;
            data.DrawnBy = m_drawnBy;
            data.DrawnDate = m_drawnDate;
            data.DrawnCertification = m_drawnCertification.ToNullable();
            data.DrawnSignature = m_drawnSignature.ToNullable();
            data.CheckedBy = m_checkedBy.ToNullable();
            // The date column is null when the matching Has flag is false. The stored time is only
            // meaningful when the flag is set.
            data.CheckedDate = m_checkedDate.ToNullableDateTime(m_hasCheckedDate);
            data.CheckedCertification = m_checkedCertification.ToNullable();
            data.CheckedSignature = m_checkedSignature.ToNullable();
            data.ApprovedBy = m_approvedBy.ToNullable();
            data.ApprovedDate = m_approvedDate.ToNullableDateTime(m_hasApprovedDate);
            data.ApprovedCertification = m_approvedCertification.ToNullable();
            data.ApprovedSignature = m_approvedSignature.ToNullable();
            data.DesignedBy = m_designedBy.ToNullable();
            data.DesignedDate = m_designedDate.ToNullableDateTime(m_hasDesignedDate);
            data.DesignedCertification = m_designedCertification.ToNullable();
            data.DesignedSignature = m_designedSignature.ToNullable();
            data.VerifiedBy = m_verifiedBy.ToNullable();
            data.VerifiedDate = m_verifiedDate.ToNullableDateTime(m_hasVerifiedDate);
            data.VerifiedCertification = m_verifiedCertification.ToNullable();
            data.VerifiedSignature = m_verifiedSignature.ToNullable();
            data.DirectedBy = m_directedBy.ToNullable();
            data.DirectedDate = m_directedDate.ToNullableDateTime(m_hasDirectedDate);
            data.DirectedCertification = m_directedCertification.ToNullable();
            data.DirectedSignature = m_directedSignature.ToNullable();
            data.AuthorisedBy = m_authorisedBy.ToNullable();
            data.AuthorisedDate = m_authorisedDate.ToNullableDateTime(m_hasAuthorisedDate);
            data.AuthorisedCertification = m_authorisedCertification.ToNullable();
            data.AuthorisedSignature = m_authorisedSignature.ToNullable();
            data.FolderType = (byte)m_folderType;
            data.Folder = m_folder;
            data.NameFormat = NameFormat.Value;
            data.BorderPath = m_borderPath;
            data.Classification = m_classification.ToNullable();
            data.Client = m_client.ToNullable();
            data.Comment = m_comment.ToNullable();
            data.Description = m_description.ToNullable();
            data.Identifier = m_identifier.ToNullable();
            data.Label = m_label.ToNullable();
            data.MultilineText = m_multilineText.ToNullable();
            data.Remark = m_remark.ToNullable();
			data.Subject = m_subject.ToNullable();
			data.WorkflowStatus = m_workflowStatus.ToNullable();
			data.Tags = m_tags.ToNullable();
			data.Notes = m_notes.ToNullable();
		}

		/// <summary>
		/// Updates the children.
		/// </summary>
		/// <param name="useBatchProcessor">Whether to use the batch processor.</param>
		/// <param name="revisionIds">Revision ids.</param>
		private void UpdateChildren(bool useBatchProcessor, List<Guid> revisionIds)
		{
			// Revisions are only saved once they have been loaded. A never-touched lazy list has
			// nothing to write.
			if (FieldManager.FieldExists(RevisionsProperty))
                DataPortal.UpdateChild(ReadProperty<DrawingRevisions>(RevisionsProperty), this, useBatchProcessor, revisionIds);

            // The name format child is always passed on. NameFormat's getter creates it if needed,
            // so it exists after any save of a new drawing.
            var nameFormatCriteria = ReadProperty<DrawingNameFormat>(NameFormatProperty);
            DataPortal.UpdateChild(nameFormatCriteria);
		}

		/// <summary>
		/// On DataPortal DeleteSelf.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(m_id);
		}

		/// <summary>
		/// On DataPortal Delete.
		/// </summary>
		/// <param name="id">Drawing id.</param>
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Guid id)
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;
                // Only the base row is deleted by primary key.
                context.DeleteByPK<DalEfDrawingBase>(id);
			}
		}

		/// <summary>
		/// Adds a tag to all these drawings.
		/// </summary>
		/// <param name="tag">Tag text.</param>
		/// <param name="drawingIds">Drawing ids.</param>
		public static void AddNewTag(string tag, Guid[] drawingIds)
		{
			Drawing.CommandAddNewTag.Execute(tag, drawingIds);
		}

		/// <summary>
		/// Adds a tag to all these drawings.
		/// </summary>
		/// <param name="tag">Tag text.</param>
		/// <param name="drawingIds">Drawing ids.</param>
        public static async System.Threading.Tasks.Task AddNewTagAsync(string tag, Guid[] drawingIds)
        {
            await Drawing.CommandAddNewTag.ExecuteAsync(tag, drawingIds);
        }

        /// <summary>
        /// Check whether a drawing Id already exists in the list of drawings.
        /// </summary>
        /// <param name="id">Drawing Id.</param>
        /// <returns>True if a drawing with that id exists.</returns>
        public static bool Exists(Guid id)
        {
            return Drawing.CommandExists.Execute(id);
        }

        /// <summary>
        /// Checks whether a drawing Id already exists in the list of drawings.
        /// </summary>
        /// <param name="id">Drawing Id.</param>
        /// <returns>True if a drawing with that id exists.</returns>
        public static async System.Threading.Tasks.Task<bool> ExistsAsync(Guid id)
        {
            return await Drawing.CommandExists.ExecuteAsync(id);
        }

		/// <summary>
		/// Gets the first drawing with this job id and name format.
		/// </summary>
		/// <param name="jobId">JobId.</param>
		/// <param name="nameFormat">DrawingNameFormat containing the drawing revision placeholder.</param>
		/// <returns>.</returns>
		public static Guid GetIdByName(Guid jobId, string nameFormat)
		{
			return Drawing.CommandGetIdByName.Execute(jobId, nameFormat);
		}

        /// <summary>
        /// Get drawing id by number.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="number">Number.</param>
        /// <returns>Drawing id.</returns>
		public static Guid GetIdByNumber(Guid projectId, string number)
        {
            return Drawing.CommandGetIdByNumber.Execute(projectId, number);
        }

        /// <summary>
        /// Gets the number of the drawing.
        /// </summary>
        /// <param name="id">Drawing id.</param>
        /// <returns>Number.</returns>
        public static string GetNumber(Guid id)
        {
            return Drawing.CommandGetNumber.Execute(id);
        }

        /// <summary>
        /// Gets the number of the drawing.
        /// </summary>
        /// <param name="id">Drawing id.</param>
        /// <returns>Number.</returns>
        public static async System.Threading.Tasks.Task<string> GetNumberAsync(Guid id)
        {
            return await Drawing.CommandGetNumber.ExecuteAsync(id);
        }

		/// <summary>
		/// Get a list of drawing numbers for a certain job.
		/// </summary>
		/// <param name="jobId">Job id.</param>
		/// <returns>.</returns>
		public static string[] GetNumbersByJob(Guid jobId)
		{
			return Drawing.CommandGetNumbersByJob.Execute(jobId);
		}

        /// <summary>
        /// Get a list of drawing numbers for a certain job.
        /// </summary>
        /// <param name="jobId">Job id.</param>
        /// <returns>.</returns>
        public static async System.Threading.Tasks.Task<string[]> GetNumbersByJobAsync(Guid jobId)
        {
            return await Drawing.CommandGetNumbersByJob.ExecuteAsync(jobId);
        }

		/// <summary>
		/// Gets the Drawing Ids and Model Ids.
		/// </summary>
		/// <param name="projectId">Project Id.</param>
		/// <returns>.</returns>
		public static DrawingModelId[] GetDrawingModelIds(Guid projectId)
		{
			return Drawing.CommandGetDrawingModelIds.Execute(projectId);
		}

		/// <summary>
		/// Get a list of drawing tags for a certain project.
		/// </summary>
		/// <returns>.</returns>
		public static string[] GetTags(Guid projectId)
		{
			return Drawing.CommandGetValues.Execute(projectId);
		}

        /// <summary>
        /// Get a list of drawing tags for a certain project.
        /// </summary>
        /// <returns>.</returns>
        public static async System.Threading.Tasks.Task<string[]> GetTagsAsync(Guid projectId)
        {
            return await Drawing.CommandGetValues.ExecuteAsync(projectId);
        }

        /// <summary>
        /// Updates the job of these drawings..
        /// </summary>
        /// <param name="newJobId">New Job Id.</param>
        /// <param name="drawingIds">Drawing Ids.</param>
        public static void UpdateJobId(Guid newJobId, Guid[] drawingIds)
        {
            Drawing.CommandUpdateJobId.Execute(newJobId, drawingIds);
        }

        /// <summary>
        /// Gets the singular friendly name.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Drawing; }
        }

        /// <summary>
        /// Gets the plural friendly name.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Drawings; }
        }

        #endregion //Data Access

        #region CommandAddNewTag

        /// <summary>
        /// Used by AddNewTag.
        /// </summary>
        [Serializable]
        private class CommandAddNewTag : CslaCommandBase<CommandAddNewTag>
        {
            public static void Execute(string tag, Guid[] drawingIds)
            {
                var cmd = new CommandAddNewTag(tag, drawingIds);
                DataPortal.Execute<CommandAddNewTag>(cmd);
            }

            public static async System.Threading.Tasks.Task ExecuteAsync(string tag, Guid[] drawingIds)
            {
                var cmd = new CommandAddNewTag(tag, drawingIds);
                await DataPortal.ExecuteAsync(cmd);
            }

            public string Tag { get; private set; }

            public Guid[] DrawingIds { get; private set; }

            private void Create(string tag, Guid[] drawingIds)
            {
                this.Tag = tag;
                this.DrawingIds = drawingIds;
            }

            private CommandAddNewTag(string tag, Guid[] drawingIds)
            {
                Create(tag, drawingIds);
            }

            public CommandAddNewTag()
            {
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
            	using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            	{
                    // Ids are split into chunks, keeping each Contains query within limits on the
                    // number of parameters.
                    var splitGuids = GuidArraySplitter.SplitIfGT2000(DrawingIds);
                    foreach (var ids in splitGuids)
                    {
                        var drawings = (from d in ctx.Drawings where ids.Contains(d.Id) select d).ToList();  
                        for (int i = drawings.Count - 1; i >= 0; i--)
                        {
                            var drawing = drawings[i];

                            var tagsEx = drawing.Tags.ToStringEmpty();
                            // The tag is written only when AddTag reports a change, so drawings
                            // that already have it are left alone.
                            if (IHasTagsExtensions.AddTag(ref tagsEx, Tag))
                                drawing.Tags = tagsEx;
                        }
                    }
                    
                    ctx.SaveChanges();
            	}
            }
        }

        #endregion

        #region CommandExists

        /// <summary>
        /// Used by Exists.
        /// </summary>
        [Serializable]
        private class CommandExists : CslaCommandBase<CommandExists>
        {
            public static bool Execute(Guid id)
            {
                var cmd = new CommandExists(id);
                cmd = DataPortal.Execute<CommandExists>(cmd);
                return cmd.Result;
            }

            public static async System.Threading.Tasks.Task<bool> ExecuteAsync(Guid id)
            {
                var cmd = new CommandExists(id);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid Id { get; private set; }

            public bool Result { get; private set; }

            private void Create(Guid id)
            {
                this.Id = id;
            }

            private CommandExists(Guid id)
            {
                Create(id);
            }

            public CommandExists()
            {
            }

            protected override void DataPortal_Execute()
            {
            	using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            	{
					Result = (from d in ctx.DrawingBases where d.Id == Id select d).Any();
            	}
            }
        }

        #endregion

        #region CommandGetIdByName

        /// <summary>
        /// Used by GetIdByName.
        /// </summary>
        [Serializable]
        private class CommandGetIdByName : CslaCommandBase<CommandGetIdByName>
        {
            public static Guid Execute(Guid jobId, string nameFormat)
			{
				var cmd = new CommandGetIdByName(jobId, nameFormat);
				cmd = DataPortal.Execute<CommandGetIdByName>(cmd);
				return cmd.Result;
			}

			/// <summary>
			/// Gets the job id.
			/// </summary>
			public Guid JobId { get; private set; }

			/// <summary>
			/// Gets the name format, example Test_<DrawingNo>.dwg.
			/// </summary>
			public string NameFormat { get; private set; }

            public Guid Result { get; private set; }

			private void Create(Guid jobId, string nameFormat)
			{
				this.JobId = jobId;
				this.NameFormat = nameFormat;
			}

            private CommandGetIdByName(Guid jobId, string nameFormat)
            {
				Create(jobId, nameFormat);
            }

            public CommandGetIdByName()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
					Result =
						(from d in ctx.Drawings
						 where d.DrawingBase.JobId == JobId && d.NameFormat.Contains(NameFormat)
						 select d.Id).FirstOrDefault();
                }
            }
        }
        #endregion

        #region CommandGetIdByNumber

        /// <summary>
        /// Used by GetIdByNumber.
        /// </summary>
        [Serializable]
        private class CommandGetIdByNumber : CslaCommandBase<CommandGetIdByNumber>
        {
            public static Guid Execute(Guid projectId, string number)
			{
				var cmd = new CommandGetIdByNumber(projectId, number);
				cmd = DataPortal.Execute<CommandGetIdByNumber>(cmd);
				return cmd.Result;
			}

            /// <summary>
            /// Gets the project id.
            /// </summary>
            public Guid ProjectId { get; private set; }

            public string Number { get; private set; }

            public Guid Result { get; private set; }

            private void Create(Guid projectId, string number)
            {
                this.ProjectId = projectId;
                this.Number = number;
            }

            private CommandGetIdByNumber(Guid projectId, string number)
            {
                Create(projectId, number);
            }

            public CommandGetIdByNumber()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
					var n = from d in ctx.DrawingBases
							where d.Number == Number && d.JobBase.ProjectId == ProjectId
							select d.Id;
					// An empty Guid means no drawing in the project uses that number.
					Result = n.FirstOrDefault();
                }
            }
        }
        #endregion

        #region CommandGetNumber

        /// <summary>
        /// Used by GetNumber.
        /// </summary>
        [Serializable]
        private class CommandGetNumber : CslaCommandBase<CommandGetNumber>
        {
            public static string Execute(Guid id)
			{
				var cmd = new CommandGetNumber(id);
				cmd = DataPortal.Execute<CommandGetNumber>(cmd);
				return cmd.Result;
			}

            public static async System.Threading.Tasks.Task<string> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetNumber(id);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid Id { get; private set; }

            public string Result { get; private set; }

            private void Create(Guid id)
            {
                this.Id = id;
            }

            private CommandGetNumber(Guid id)
            {
                Create(id);
            }

            public CommandGetNumber()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
					Result =
						(from d in ctx.DrawingBases
						 where d.Id == Id
						 select d.Number).FirstOrDefault();
                }
            }
        }
        #endregion

        #region CommandGetNumbersByJob

        /// <summary>
        /// Used by GetNumbersByJob.
        /// </summary>
        [Serializable]
        private class CommandGetNumbersByJob : CslaCommandBase<CommandGetNumber>
        {
            public static string[] Execute(Guid jobId)
			{
				var cmd = new CommandGetNumbersByJob(jobId);
				cmd = DataPortal.Execute<CommandGetNumbersByJob>(cmd);
				return cmd.Result;
			}

            public static async System.Threading.Tasks.Task<string[]> ExecuteAsync(Guid jobId)
            {
                var cmd = new CommandGetNumbersByJob(jobId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid JobId { get; private set; }

            public string[] Result { get; private set; }

            private void Create(Guid jobId)
            {
                this.JobId = jobId;
            }

            private CommandGetNumbersByJob(Guid jobId)  
            {
                Create(jobId);
            }

            public CommandGetNumbersByJob()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
					Result =
						(from d in ctx.DrawingBases
						 where d.JobId == JobId
						 select d.Number).ToArray();
                }
            }
        }
        #endregion

        #region CommandGetDrawingModelIds

        /// <summary>
        /// Used by GetDrawingModelIds.
        /// </summary>
        [Serializable]
        private class CommandGetDrawingModelIds : CslaCommandBase<CommandGetDrawingModelIds>
        {
            public static DrawingModelId[] Execute(Guid projectId)
            {
                var cmd = new CommandGetDrawingModelIds(projectId);
                cmd = DataPortal.Execute<CommandGetDrawingModelIds>(cmd);
                return cmd.Result;
            }

            public Guid ProjectId { get; private set; }

            public DrawingModelId[] Result { get; private set; }

            private void Create(Guid projectId)
            {
				this.ProjectId = projectId;
            }

            private CommandGetDrawingModelIds(Guid projectId)
			{
				Create(projectId);
			}

            public CommandGetDrawingModelIds()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
					Result = (from d in ctx.DrawingBases
						 where d.JobBase.ProjectId == ProjectId && d.ModelId != null
						 select new DrawingModelId() { DrawingId = d.Id, ModelId = (Guid)d.ModelId }).ToArray();
                }
            }
        }
		#endregion

		#region CommandGetValues

		/// <summary>
		/// Used by GetValues.
		/// </summary>
		[Serializable]
		private class CommandGetValues : CslaCommandBase<CommandGetValues>
		{
			/// <summary>
			/// Common string type of the project drawing tags.
			/// </summary>
			private const int DrawingTagsStringType = 200;

			public static string[] Execute(Guid projectId)
			{
				var cmd = new CommandGetValues(projectId);
				cmd = DataPortal.Execute<CommandGetValues>(cmd);
				return cmd.Result;
			}

            public static async System.Threading.Tasks.Task<string[]> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetValues(projectId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid ProjectId { get; private set; }

			public string[] Result { get; private set; }

			private void Create(Guid projectId)
			{
				this.ProjectId = projectId;
			}

			private CommandGetValues(Guid projectId)
			{
				Create(projectId);
			}

			public CommandGetValues()
			{
			}

			protected override void DataPortal_Execute()
			{
            	using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            	{
					var projectTags =
						(from s in ctx.CommonStrings
						 where s.Type == DrawingTagsStringType
						 select s.Value).Distinct();
					var drawingTags =
						(from d in ctx.Drawings
						 where d.DrawingBase.JobBase.ProjectId == ProjectId && d.Tags != null && d.Tags != string.Empty
						 select d.Tags).Distinct();
					// Project-wide tag strings and the tags used on drawings are merged into one
					// sorted list.
					Result = TagsHelper.GetSortedTags(true, projectTags, drawingTags);
            	}
			}
		}
		#endregion

        #region CommandUpdateJobId

        /// <summary>
        /// Used by UpdateJobId.
        /// </summary>
        [Serializable]
        private class CommandUpdateJobId : CslaCommandBase<CommandUpdateJobId>
        {
            public static void Execute(Guid newJobId, Guid[] drawingIds)
            {
                var cmd = new CommandUpdateJobId(newJobId, drawingIds);
                DataPortal.Execute<CommandUpdateJobId>(cmd);
            }

            public Guid NewJobId { get; private set; }

            public Guid[] DrawingIds { get; private set; }

            private void Create(Guid newJobId, Guid[] drawingIds)
            {
                this.NewJobId = newJobId;
                this.DrawingIds = drawingIds;
            }

            private CommandUpdateJobId(Guid newJobId, Guid[] drawingIds)
            {
                Create(newJobId, drawingIds);
            }

            public CommandUpdateJobId()
            {
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
            	using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            	{
                     var barMap = ctx.GetTableDefinition(typeof(DalEfDrawingBase));
                     var tableName = barMap.TableName;
                     foreach (var id in DrawingIds)
                     {
                         // The values are passed as parameters {0} and {1}. Drawings tied to a
                         // model are never moved to another job.
                         ctx.Database.ExecuteSqlRaw("UPDATE " + tableName +
                             " SET JobId = {0} WHERE Id = {1} AND ModelId IS NULL", NewJobId, id);
                     }
            	}
            }
        }

        #endregion
    }
}
