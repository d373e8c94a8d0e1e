/*
 * Models one outgoing issue of a project as an editable CSLA root object. It works out the issue's
 * display number, its folder on disk and its advice and CSV file paths, and it splits the chosen
 * drawings, related files, document revisions and other attachments into transmittals that stay
 * under a size limit. It also sends the issue advice by queued mail or through OutlookEmail,
 * drives the web portal account and upload steps, and builds a task list from in-memory completion
 * flags. The drawing, related file and document revision lists are cached in non-undoable fields
 * and must be loaded through their Load methods before ProcessTransmittalItems,
 * GetAllSelectedFileNames or CreateCsvDataFile read them. Loading and saving go through Entity
 * Framework inside a TransactionScope.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Office;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.OpenXml;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Msg = RalnoVel.TelriRex.Business.StringsCtb;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.ComponentModel.DataAnnotations;
using System.Security.Policy;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The root business object.
	/// </summary>
	[Serializable]
	public class OutIssue : CtCategoryBusinessBase<OutIssue>, IHasId
	{
		#region Business Methods

		/// <summary>
		/// The result is the alternative number when it is set, otherwise the project-formatted
		/// sequence number. This string names the issue folder and the advice file and appears in
		/// mail subjects, so any change to it moves every derived path. It reads Project, which
		/// loads the project config the first time.
		/// </summary>
		public override string ToString()
		{
			return OutIssue.GetNumberOrAlternativeNumber(Project.Number, m_number, m_alternativeNumber);
		}

		#region Properties

		/// <summary>
		/// Id is read-only. DataPortal_Create assigns a new Guid and DataPortal_Fetch copies it
		/// from the row. It is the key for DataPortal_Delete and for every web portal upload.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[System.ComponentModel.DataObjectField(true, true)]
		public Guid Id
		{
			get
			{
				return m_id;
			}
		}

		public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, Msg.ProjectId);
		public Guid ProjectId
		{
			get
			{
				return m_projectId;
			}
		}

		/// <summary>
		/// Clears only the cached project config, so the next Project read loads it again. The
		/// cached formatted number and the company ids have their own reset points.
		/// </summary>
		public void InvalidateCache()
		{
			m_project = null;
		}

		public IProjectConfig Project
		{
			get
			{
				// The config is loaded on first access and kept. DataPortal_Create seeds it from
				// the criteria, so a new issue does not load it again.
				if (m_project == null) m_project = ProjectConfig.GetProjectConfig(m_projectId);
				return m_project;
			}
		}

		public Guid[] GetCompanyIds()
		{
			// The ids are cached until InvalidateCompanyIds runs. The Reload recipient methods
			// clear them first so that a changed project company list is picked up.
			if (m_companyIds == null) m_companyIds = RalnoVel.TelriRex.Business.Project.GetCompanyIds(m_projectId);
			return m_companyIds;
		}

		public void InvalidateCompanyIds()
		{
			m_companyIds = null;
		}

		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		/// <summary>
		/// This default of 1 is replaced in DataPortal_Create by the database maximum plus one, and
		/// DataPortal_Insert may replace it again. It is written to the row only when there is no
		/// alternative number.
		/// </summary>
		private int m_number = 1;
        public string Number
        {
            get
            {
                // The formatted number is built once and cached. DataPortal_Insert sets it back to
                // null when it changes m_number, so the next read formats the new value.
                if (m_formattedNumber == null) m_formattedNumber = RalnoVel.TelriRex.Business.Project.FormatOutIssueNumber(Project.Number, m_number);
                return m_formattedNumber;
            }
        }

		internal static string PadNumber(int number)
		{
			// Pads to at least four digits: 7 becomes "0007", while 12345 stays "12345" because
			// PadLeft never truncates.
			return number.ToString().PadLeft(4, '0');
		}

		public static readonly PropertyInfo<string> AlternativeNumberProperty = RP<string>(p => p.AlternativeNumber, Msg.AlternativeNumber);
		private string m_alternativeNumber = string.Empty;
		[StringLength(50)]
		public string AlternativeNumber
		{
			get
			{
				// The CSLA private-backing-field pattern: GetProperty applies read authorization
				// and returns the field. SetProperty below runs the business rules registered in
				// AddBusinessRules and marks the object dirty.
				return GetProperty(AlternativeNumberProperty, m_alternativeNumber);
			}
			set
			{
				SetProperty(AlternativeNumberProperty, ref m_alternativeNumber, value);
			}
		}

        public static readonly PropertyInfo<string> NumberOrAlternativeNumberProperty = RP<string>(p => p.NumberOrAlternativeNumber, Dravidor.Business.StringsBiz.Number);
        public string NumberOrAlternativeNumber
        {
            get
            {
                // Any non-empty alternative number, even one made only of spaces, is returned as
                // it stands. SanitiseValues trims it only when the object is saved.
                if (!string.IsNullOrEmpty(m_alternativeNumber)) return m_alternativeNumber;
                else return Number;
            }
        }

        public static string GetNumberOrAlternativeNumber(string projectNumber, int sequenceNumber, string alternativeNumber)
        {
            // An alternative number that is null, empty or only whitespace falls back to the
            // formatted sequence number. For example, sequence 3 with alternative "  " gives the
            // formatted 3.
            if (!string.IsNullOrWhiteSpace(alternativeNumber)) return alternativeNumber;
            else return RalnoVel.TelriRex.Business.Project.FormatOutIssueNumber(projectNumber, sequenceNumber);
        }

        public static string GetNumbersOrAlternativeNumbers(string projectNumber, OutIssueNumberAlternativeNumberDto[] outIssueNumbers)
        {
            // Null and empty input both give the NoneBrackets text rather than an empty string, so
            // callers always have something to display.
            if (outIssueNumbers == null || outIssueNumbers.Length == 0) return StringsBiz.NoneBrackets;

            List<string> numbers = new List<string>();
            foreach (var outIssueNumber in outIssueNumbers)
            {
                var number = GetNumberOrAlternativeNumber(projectNumber, outIssueNumber.Number, outIssueNumber.AlternativeNumber);
                numbers.Add(number);
            }

            // Entries keep their input order and are joined with a comma and a space. For example,
            // one entry with alternative "A1" and one with sequence 3 and no alternative give "A1,
            // " followed by the formatted 3.
            var numbersText = string.Join(", ", numbers);
            return numbersText;
        }

		/// <summary>
		/// Registered without a display name. It exists so OnPropertyChanged can tell bound views
		/// that FolderPath has changed.
		/// </summary>
		private static PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath);
		public string FolderPath
		{
			get
			{
				// A new issue has no folder on disk yet, so the path is chosen from
				// SaveToCategorySubfolder alone.
				if (IsNew)
				{
					if (m_saveToCategorySubfolder) return FolderPathWithCategory;
					else return FolderPathWithoutCategory;
				}
				else
				{
					// Existing issue: The user may have previously saved with or without a category folder, and then changed it
					// before the issue was saved.
					var path = FolderPathWithCategory;
					// Probes with-category first, then with-category cancelled, then
					// without-category cancelled. The plain without-category path is not probed
					// because it is the fallback, and it is also returned when a file system call
					// throws (the exception is dumped).
					try
					{
						if (System.IO.Directory.Exists(path)) return path;
						path = FolderPathWithCategoryCancelled;
						if (System.IO.Directory.Exists(path)) return path;
						path = FolderPathWithoutCategoryCancelled;
						if (System.IO.Directory.Exists(path)) return path;
					}
					catch (Exception ex)
					{
						ex.Dump();
					}
					return FolderPathWithoutCategory;
				}
			}
		}

		/// <summary>
		/// Static overload for callers that hold only ids. It loads the project config and
		/// delegates to the overload below.
		/// </summary>
		internal static string GetFolderPath(Guid projectId, int sequenceNumber, string alternativeNumber, string category)
		{
			var project = ProjectConfig.GetProjectConfig(projectId);
			return GetFolderPath(project, sequenceNumber, alternativeNumber, category);
		}

		internal static string GetFolderPath(IProjectConfig project, int sequenceNumber, string alternativeNumber, string category)
		{
			// Works without an OutIssue instance, so it repeats the number rule of
			// GetNumberOrAlternativeNumber. The category must not be null, because Path.Combine
			// throws on a null part.
			var number = GetNumberOrAlternativeNumber(project.Number, sequenceNumber, alternativeNumber);
			var pathWithoutCategory = project.IssueFolderPath;
			var pathWithCategory = pathWithoutCategory;
			// The category is compared with string.Empty without trimming, unlike
			// FolderPathWithCategory. A category of spaces therefore becomes a folder level here.
			if (category != string.Empty) pathWithCategory = System.IO.Path.Combine(pathWithoutCategory, category);

			pathWithCategory = System.IO.Path.Combine(pathWithCategory, number);
			// Probe order: with category, without category, cancelled with category, cancelled
			// without category. For example, with alternative "A1" and category "Civil",
			// Issues\Civil\A1 is tried before Issues\A1.
			if (System.IO.Directory.Exists(pathWithCategory)) return pathWithCategory;

			pathWithoutCategory = System.IO.Path.Combine(pathWithoutCategory, number);
			if (System.IO.Directory.Exists(pathWithoutCategory)) return pathWithoutCategory;

			// Check if any of the issue folders are cancelled.
			// Note: If this issue is not new then the user may have previously saved with or without a category folder, and then changed it
			// before the issue was saved. So just return whichever version has been previously saved.

			var cancelledPathWithCategory = pathWithCategory + _CANCELLED;
			if (System.IO.Directory.Exists(cancelledPathWithCategory)) return cancelledPathWithCategory;

			var cancelledPathWithoutCategory = pathWithoutCategory + _CANCELLED;
			if (System.IO.Directory.Exists(cancelledPathWithoutCategory)) return cancelledPathWithoutCategory;

			// When none exists, the plain path without category is returned even though nothing is
			// there yet.
			return pathWithoutCategory;
		}

		public string FolderPathWithCategory
		{
			get
			{
				var path = Project.IssueFolderPath;
				// HasCategory comes from the base class. The category is trimmed here, so "Civil "
				// and "Civil" lead to the same folder.
				if (HasCategory) path = System.IO.Path.Combine(path, m_category.Trim());
				// The leaf folder is the issue's ToString, which is the alternative number or the
				// formatted number.
				path = System.IO.Path.Combine(path, ToString());
				return path;
			}
		}

		public string FolderPathWithCategoryCancelled
		{
			get
			{
				// The suffix is appended to the leaf folder name and is not a subfolder, matching
				// the rename in AppendCancelledToFolderPath.
				return FolderPathWithCategory + _CANCELLED;
			}
		}

		public string FolderPathWithoutCategory
		{
			get
			{
				var path = System.IO.Path.Combine(Project.IssueFolderPath, ToString());
				return path;
			}
		}

		public string FolderPathWithoutCategoryCancelled
		{
			get
			{
				return FolderPathWithoutCategory + _CANCELLED;
			}
		}

		/// <summary>
		/// Renames the existing issue folder by adding the Cancelled suffix. It does nothing unless
		/// the issue is cancelled. The folder FolderPath returns must exist, because Directory.Move
		/// throws when the source is missing.
		/// </summary>
		public void AppendCancelledToFolderPath()
		{
			if (!m_isCancelled) return;
			var path = FolderPath;
			if (path.EndsWith(StringsBiz.Cancelled)) return; // Must check this because the ToString() include the alt number.
			// The new name is the current name plus a space and the Cancelled text, the same as
			// _CANCELLED. The cancelled probes in FolderPath therefore find the folder after the
			// rename.
			var destinationPath = path + " " + StringsBiz.Cancelled;
			System.IO.Directory.Move(path, destinationPath);
			// Both the folder path and the advice file path derive from the folder name, so views
			// bound to either must refresh.
			OnPropertyChanged(FolderPathProperty);
			OnPropertyChanged(AdviceFileNameDocxOrPdfProperty);
		}

		/// <summary>
		/// A leading space plus the Cancelled resource text, built once when the type is
		/// initialised. Every cancelled path variant is built from it.
		/// </summary>
		private static readonly string _CANCELLED = " " + StringsBiz.Cancelled;

		private static PropertyInfo<string> FolderPathWithCategoryProperty = RP<string>(p => p.FolderPathWithCategory);

		private static PropertyInfo<string> IsCancelledAndFolderPathIsNotRenamedProperty = RP<string>(p => p.IsCancelledAndFolderPathIsNotRenamed);
		/// <summary>
		/// True while the issue is cancelled but its folder has not been renamed, which means
		/// AppendCancelledToFolderPath still has work to do. For an existing issue, FolderPath
		/// checks the disk.
		/// </summary>
		public bool IsCancelledAndFolderPathIsNotRenamed
		{
			get
			{
				if (!m_isCancelled) return false;
				return !FolderPath.EndsWith(StringsBiz.Cancelled);
			}
		}

		/// <summary>
		/// A category change moves the with-category path. Notifications go out for that path and
		/// for the rename flag, and each loaded transmittal is told to refresh its own folder path,
		/// which depends on the issue folder.
		/// </summary>
		protected override void OnCategoryChanged()
		{
			base.OnCategoryChanged();
			OnPropertyChanged(FolderPathWithCategoryProperty);
			OnPropertyChanged(IsCancelledAndFolderPathIsNotRenamedProperty);
			foreach (var transmittal in Transmittals) transmittal.OnFolderPathPropertyChanged();
		}

		public static PropertyInfo<bool> SaveToCategorySubfolderProperty = RP<bool>(p => p.SaveToCategorySubfolder, Msg.SaveToCategorySubfolder);
		/// <summary>
		/// Defaults to true. SetData does not write it and DataPortal_Fetch does not read it, so it
		/// travels only through ToDto and FromDto.
		/// </summary>
		private bool m_saveToCategorySubfolder = true;
		public bool SaveToCategorySubfolder
		{
			get
			{
				return GetProperty(SaveToCategorySubfolderProperty, m_saveToCategorySubfolder);
			}
			set
			{
				SetProperty(SaveToCategorySubfolderProperty, ref m_saveToCategorySubfolder, value);
			}
		}

		/// <summary>
		/// Creates the folder that FolderPath reports for a new issue. Directory.CreateDirectory
		/// returns without error when the folder exists and creates any missing parents.
		/// CreateAdvice calls this before writing the advice file.
		/// </summary>
		public string CreateFolder()
		{
			string path;
			if (m_saveToCategorySubfolder) path = FolderPathWithCategory;
			else path = FolderPathWithoutCategory;
			System.IO.Directory.CreateDirectory(path);
			return path;
		}

		public string ReportsFolderPath
		{
			get
			{
				// The Reports subfolder of the issue folder. When it exists, every file in it is
				// attached to the issue advice mail.
				return System.IO.Path.Combine(FolderPath, StringsBiz.Reports);
			}
		}

		public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
		public DateTime Date
		{
			get
			{
				// The stored value is UTC and is saved and uploaded as UTC; only this getter
				// converts it to local time.
				return m_date.ToLocalTime();
			}
		}

        public static readonly PropertyInfo<bool> ZipTransmittalItemsProperty = RP<bool>(p => p.ZipTransmittalItems, Msg.ZipTransmittalItems);
        /// <summary>
        /// Defaults to true and, like the other transmittal settings, is not part of the saved row.
        /// Turning it off also clears OrganiseZipByItemCategories through OnPropertyChanged.
        /// </summary>
        private bool m_zipTransmittalItems = true;
        public bool ZipTransmittalItems
        {
            get
            {
                return GetProperty(ZipTransmittalItemsProperty, m_zipTransmittalItems);
            }
            set
            {
                SetProperty(ZipTransmittalItemsProperty, ref m_zipTransmittalItems, value);
            }
        }

        // [0028553]
        public static readonly PropertyInfo<int> MaximumTransmittalSizeProperty = RP<int>(p => p.MaximumTransmittalSize, Msg.MaximumTransmittalSize);
        /// <summary>
        /// A size in megabytes: AddNewTransmittalIfNeeded multiplies it by 1024 twice. Zero or a
        /// negative value turns splitting off, so all items go into one transmittal.
        /// </summary>
        private int m_maximumTransmittalSize = 10;
        public int MaximumTransmittalSize
        {
            get
            {
                return GetProperty(MaximumTransmittalSizeProperty, m_maximumTransmittalSize);
            }
            set
            {
                SetProperty(MaximumTransmittalSizeProperty, ref m_maximumTransmittalSize, value);
            }
        }

        /// <summary>
        /// Uses a managed backing field with no private field, so it starts at false and is read
        /// and written through the field manager.
        /// </summary>
        public static readonly PropertyInfo<bool> OrganiseZipByItemCategoriesProperty = RegisterProperty<bool>(p => p.OrganiseZipByItemCategories, Msg.OrganiseZipByItemCategories);
        public bool OrganiseZipByItemCategories
        {
            get
            {
                return GetProperty(OrganiseZipByItemCategoriesProperty);
            }
            set
            {
                SetProperty(OrganiseZipByItemCategoriesProperty, value);
            }
        }

        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsBiz.Subject);
        private string m_subject = string.Empty;
        /// <summary>
        /// In CSLA these DataAnnotations attributes act as validation rules: the subject is
        /// required and limited to 255 characters. DataPortal_Create calls CheckRules so that an
        /// empty subject is flagged at once.
        /// </summary>
        [Required, StringLength(255)]
        public string Subject
        {
            get
            {
                return GetProperty(SubjectProperty, m_subject);
            }
            set
            {
                SetProperty(SubjectProperty, ref m_subject, value);
            }
        }

        public static readonly PropertyInfo<string> EmailMessageProperty = RP<string>(p => p.EmailMessage, Msg.EmailMessage);
        private string m_emailMessage = string.Empty;
        public string EmailMessage
        {
            get
            {
                return GetProperty(EmailMessageProperty, m_emailMessage);
            }
            set
            {
                SetProperty(EmailMessageProperty, ref m_emailMessage, value);
            }
        }

        public static readonly PropertyInfo<string> AdviceMemoProperty = RP<string>(p => p.AdviceMemo, Msg.AdviceMemo);
        private string m_adviceMemo = string.Empty;
        public string AdviceMemo
        {
            get
            {
                return GetProperty(AdviceMemoProperty, m_adviceMemo);
            }
            set
            {
                SetProperty(AdviceMemoProperty, ref m_adviceMemo, value);
            }
        }

        /// <summary>
        /// This is the display registration for AdviceFileNameDocx; its name differs from the
        /// getter it points at.
        /// </summary>
        public static readonly PropertyInfo<string> AdviceFileNameProperty = RP<string>(p => p.AdviceFileNameDocx, Msg.AdviceFileName);
        public string AdviceFileNameDocx
        {
            get
            {
                return GetAdviceFileNameDocx(Project, m_number, m_alternativeNumber, m_category);
            }
        }

		internal static string GetAdviceFileNameDocx(Guid projectId, int sequenceNumber, string alternativeNumber, string category)
		{
			var project = ProjectConfig.GetProjectConfig(projectId);
			return GetAdviceFileNameDocx(project, sequenceNumber, alternativeNumber, category);
		}

		internal static string GetAdviceFileNameDocx(IProjectConfig project, int sequenceNumber, string alternativeNumber, string category)
		{
			var path = GetFolderPath(project, sequenceNumber, alternativeNumber, category);
			var number = OutIssue.GetNumberOrAlternativeNumber(project.Number, sequenceNumber, alternativeNumber);
			// The file name is the issue number, a space, the lower-cased IssueAdvice text and
			// ".docx", placed inside the folder that GetFolderPath chose.
			var path2 = System.IO.Path.Combine(path, number + " " + Msg.IssueAdvice.ToLower() + ".docx");
			return path2;
		}

		public string AdviceFileNamePdf
		{
			get
			{
				return GetAdviceFileNamePdf(Project, m_number, m_alternativeNumber, m_category);
			}
		}

		internal static string GetAdviceFileNamePdf(Guid projectId, int sequenceNumber, string alternativeNumber, string category)
		{
			var project = ProjectConfig.GetProjectConfig(projectId);
			return GetAdviceFileNamePdf(project, sequenceNumber, alternativeNumber, category);
		}

		internal static string GetAdviceFileNamePdf(IProjectConfig project, int sequenceNumber, string alternativeNumber, string category)
		{
			var path = GetAdviceFileNameDocx(project, sequenceNumber, alternativeNumber, category);
			// ChangeExtension keeps the folder and the base name, so the PDF sits beside the DOCX.
			// CsvDataFileName uses the same trick with ".csv".
			path = System.IO.Path.ChangeExtension(path, ".pdf");
			return path;
		}

		public static readonly PropertyInfo<string> AdviceFileNameDocxOrPdfProperty = RP<string>(p => p.AdviceFileNameDocxOrPdf);
		public string AdviceFileNameDocxOrPdf
		{
			get
			{
				// The PDF is preferred when it exists, because CreateAdvice tries to produce one.
				// If the check throws or the PDF is missing, the DOCX path is returned, whether or
				// not that file exists.
				try
				{
					var path = AdviceFileNamePdf;
					if (System.IO.File.Exists(path)) return path;
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
				return AdviceFileNameDocx;
			}
		}

		public static readonly PropertyInfo<bool> UseDrawingAlternativeNumbersProperty = RP<bool>(p => p.UseDrawingAlternativeNumbers, Msg.UseDrawingAlternativeNumbers);
		private bool m_useDrawingAlternativeNumbers = false;
		public bool UseDrawingAlternativeNumbers
		{
			get
			{
				return GetProperty(UseDrawingAlternativeNumbersProperty, m_useDrawingAlternativeNumbers);
			}
			set
			{
				SetProperty(UseDrawingAlternativeNumbersProperty, ref m_useDrawingAlternativeNumbers, value);
			}
		}

		public static readonly PropertyInfo<bool> IncludeCsvDataFileProperty = RP<bool>(p => p.IncludeCsvDataFile, Msg.IncludeCsvDataFile);
		private bool m_includeCsvDataFile = true;
		public bool IncludeCsvDataFile
		{
			get
			{
				return GetProperty(IncludeCsvDataFileProperty, m_includeCsvDataFile);
			}
			set
			{
				SetProperty(IncludeCsvDataFileProperty, ref m_includeCsvDataFile, value);
			}
		}

		public static readonly PropertyInfo<string> CsvDataFileNameProperty = RP<string>(p => p.CsvDataFileName, StringsBiz.CsvDataFileName);
		public string CsvDataFileName
		{
			get
			{
				// The CSV file sits beside the advice DOCX with the same base name.
				return System.IO.Path.ChangeExtension(AdviceFileNameDocx, ".csv");
			}
		}

		public void CreateCsvDataFile()
		{
			// Writes one row for each distinct drawing or document across all transmittals. Each
			// row has 14 columns in header order: seven common fields, six revision fields, then
			// the file name, which ends the line.
			using (var writer = new Dravidor.Data.CsvWriter(CsvDataFileName))
			{
				// Create headers.
				var headers = new string[]
				{
					"Number",
					"Rev",
					"Alternative number",
					"Title 1",
					"Title 2",
					"Title 3",
					"Title 4",
					"Notes",
					"Revision description",
					"Revision date",
					"Revision status",
					"Revision notes",
					"Category",
					"File name"
				};
				writer.WriteColumnHeaders(headers);

				// Write transmittal items.
				List<Guid> itemIds = new List<Guid>();
				foreach (var transmittal in Transmittals)
				{
					foreach (var item in transmittal.Items)
					{
						// Ignore non-unique Drawing revision or Document revision.
						if (item.DrawingRevisionId != null)
						{
							// Drawing rows are looked up in m_drawings, so the drawings must be
							// loaded. Duplicates are removed by drawing id, so the DWG and PDF of
							// one drawing give a single row carrying the first item's file name.
							var drawingRevisionInfo = m_drawings.GetDrawingInfoByRevisionId(item.DrawingRevisionId.Value);
							// An item whose info cannot be found is skipped completely, file name
							// included, so no partial row is written.
							if (drawingRevisionInfo == null || itemIds.Contains(drawingRevisionInfo.Id)) continue;
							itemIds.Add(drawingRevisionInfo.Id);
							WriteCommonFields(writer, item);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.Notes);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.RevisionDescription);
							// In .NET custom date formats the slash is replaced by the current
							// culture's date separator. The text is therefore "2024/03/05" only
							// where that separator is a slash.
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.CurrentRevisionDate.ToString("yyyy/MM/dd"));
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.RevisionStatus);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.RevisionNotes);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(drawingRevisionInfo.Category);
						}
						else if (item.DocumentRevisionId != null)
						{
							// The info is searched across every loaded document revision list, and
							// duplicates are removed by document id rather than revision id.
							var documentRevisionInfo = GetDocumentRevisionInfo(item.DocumentRevisionId.Value);
							if (documentRevisionInfo == null || itemIds.Contains(documentRevisionInfo.DocumentId)) continue;
							itemIds.Add(documentRevisionInfo.DocumentId);
							WriteCommonFields(writer, item);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.Notes);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.RevisionDescription);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.RevisionDate.ToString("yyyy/MM/dd"));
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.RevisionStatus);
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.RevisionNotes);
							// For documents, the Category column takes CategorySort.
							writer.WriteDoubleQuoteValueDoubleQuoteComma(documentRevisionInfo.CategorySort);
						}
						// An item that is neither a drawing nor a document revision, such as an
						// other attachment, writes its common fields and empty revision fields
						// before its file name.
						else
						{
							WriteCommonFields(writer, item);
							// Six blanks stand for Notes through Category, keeping the file name
							// in the 14th column.
							for (int i = 0; i < 6; i++) writer.WriteDoubleQuoteValueDoubleQuoteComma(string.Empty);
						}
						// This call writes the last value and ends the row; the calls before it
						// each add a trailing comma.
						writer.WriteLineDoubleQuoteValueDoubleQuote(item.FileName);
					}
				}
			}
		}

		/// <summary>
		/// Writes the first seven columns in header order, each quoted and followed by a comma.
		/// </summary>
		private static void WriteCommonFields(Dravidor.Data.CsvWriter writer, OutTransmittalItem item)
		{
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Number);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.RevisionCode);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.AlternativeNumber);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Title1);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Title2);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Title3);
			writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Title4);
		}

		public void CreateCsvDataFileSimpleData(string fileName)
		{
			// Writes a three-column file (Rev, Drawing number, Title) to a path the caller
			// chooses. Only drawing items are included, one row per drawing.
			using (var writer = new Dravidor.Data.CsvWriter(fileName))
			{
				// Create headers.
				var headers = new string[]
				{
					"Rev",
					"Drawing number",
					"Title",
				};
				writer.WriteColumnHeaders(headers);

				// Write transmittal items.
				List<Guid> itemIds = new List<Guid>();
				foreach (var transmittal in Transmittals)
				{
					foreach (var item in transmittal.Items)
					{
						// Ignore non-CAD items
						if (item.DrawingRevisionId == null) continue;

						// Uniqueness is by drawing id, so several revisions or formats of one
						// drawing give one row, taken from the first item met in transmittal
						// order.
						var id = item.DrawingId.Value;
						// Ignore non-unique Drawing revision or Document revision.
						if (itemIds.Contains(id)) continue;
						itemIds.Add(id);

						var title = item.JobName + Environment.NewLine + item.Title1 + Environment.NewLine + item.Title2;
						// Trim removes leading and trailing line breaks left by empty parts. For
						// example, "", "A", "" becomes "A", while "J", "", "B" keeps its blank
						// middle line.
						title = title.Trim();

						// The write order (revision, number, title) must match the header order.
						writer.WriteDoubleQuoteValueDoubleQuoteComma(item.RevisionCode);
						writer.WriteDoubleQuoteValueDoubleQuoteComma(item.Number);
						writer.WriteLineDoubleQuoteValueDoubleQuote(title);
					}
				}
			}
		}

		public static readonly PropertyInfo<bool> IsCancelledProperty = RP<bool>(p => p.IsCancelled, StringsBiz.Cancelled);
		private bool m_isCancelled = false;
		public bool IsCancelled
		{
			get
			{
				return GetProperty(IsCancelledProperty, m_isCancelled);
			}
			set
			{
				// Returns early when nothing changes, so the rules do not run again and the
				// category is not touched.
				if (m_isCancelled == value) return;
				SetProperty(IsCancelledProperty, ref m_isCancelled, value);
				if (m_isCancelled)
				{
					// Cancelling an issue with a blank category sets the category to the Cancelled
					// text. This goes through the Category setter and so reaches
					// OnCategoryChanged. Clearing IsCancelled does not undo it.
					if (m_category.Trim() == string.Empty) Category = StringsBiz.Cancelled;
				}
			}
		}

		public static readonly PropertyInfo<OtherAttachments> OtherAttachmentsProperty = RegisterProperty<OtherAttachments>(p => p.OtherAttachments, StringsBiz.Attachments, RelationshipTypes.LazyLoad);
		public OtherAttachments OtherAttachments
		{
			get
			{
				// With lazy loading, the first read loads an empty new list into the field
				// manager. After that, FieldExists reports the child as touched, and insert and
				// update use that to decide whether to save it.
				if (!this.FieldManager.FieldExists(OtherAttachmentsProperty))
				{
					LoadProperty(OtherAttachmentsProperty, OtherAttachments.NewOtherAttachments());
				}
				return GetProperty(OtherAttachmentsProperty);
			}
		}

		public static readonly PropertyInfo<OutTransmittals> TransmittalsProperty = RegisterProperty<OutTransmittals>(p => p.Transmittals, Msg.Transmittals, RelationshipTypes.LazyLoad);
		public OutTransmittals Transmittals
		{
			get
			{
				if (!this.FieldManager.FieldExists(TransmittalsProperty))
				{
					// The same lazy pattern as OtherAttachments. DataPortal_Fetch loads the saved
					// transmittals here, and ProcessTransmittalItems replaces its contents.
					LoadProperty(TransmittalsProperty, OutTransmittals.NewOutTransmittals());
				}
				return GetProperty(TransmittalsProperty);
			}
		}

		public static readonly PropertyInfo<RecipientsCompanyAddress> RecipientsCompanyAddressProperty = RegisterProperty<RecipientsCompanyAddress>(p => p.RecipientsCompanyAddress, Msg.RecipientsCompanyAddress, RelationshipTypes.LazyLoad);
		public RecipientsCompanyAddress RecipientsCompanyAddress
		{
			get
			{
				if (!this.FieldManager.FieldExists(RecipientsCompanyAddressProperty))
				{
					// An empty list is created on first read. LoadRecipientsCompanyAddressAsync
					// fills it with defaults, and DataPortal_Fetch loads the saved recipients
					// instead.
					LoadProperty(RecipientsCompanyAddressProperty, RecipientsCompanyAddress.NewRecipientsCompanyAddress());
				}
				return GetProperty(RecipientsCompanyAddressProperty);
			}
		}

		public async Task<RecipientsCompanyAddress> LoadRecipientsCompanyAddressAsync(bool isSync = false)
		{
			// Adds the project companies' addresses to whatever the list already holds, so the
			// Reload method clears it first. With isSync true, the synchronous GetList runs and
			// the returned task is already complete.
			var companyIds = GetCompanyIds();
			var recipientsCompanyAddress = this.RecipientsCompanyAddress;
			var companyAddressList = isSync ? CompanyAddressList.GetList(companyIds) : await CompanyAddressList.GetListAsync(companyIds);
			recipientsCompanyAddress.AddRange(companyAddressList);

			return recipientsCompanyAddress;
		}

		public bool IsRecipientsCompanyAddressLoaded
		{
			get
			{
				// An empty list counts as not loaded, as does a field that was never created.
				// ToDto skips address recipients in both cases.
				return this.FieldManager.FieldExists(RecipientsCompanyAddressProperty) && this.RecipientsCompanyAddress.Count > 0;
			}
		}

		public static readonly PropertyInfo<RecipientsEmail> RecipientsEmailProperty = RegisterProperty<RecipientsEmail>(p => p.RecipientsEmail, Msg.RecipientsEmail, RelationshipTypes.LazyLoad);
		public RecipientsEmail RecipientsEmail
		{
			get
			{
				if (!this.FieldManager.FieldExists(RecipientsEmailProperty))
				{
					LoadProperty(RecipientsEmailProperty, RecipientsEmail.NewRecipientsEmail());
				}
				return GetProperty(RecipientsEmailProperty);
			}
		}

		public async Task<RecipientsEmail> LoadRecipientsEmailAsync(bool isSync = false)
		{
			var companyIds = GetCompanyIds();
			// Loads the email addresses for this project and its companies and appends them.
			// Calling it twice without clearing would append the list again.
			var emailAddressList = isSync ? EmailAddressList.GetList(m_projectId, companyIds) : await EmailAddressList.GetListAsync(m_projectId, companyIds);
			var recipientsEmail = this.RecipientsEmail;
			recipientsEmail.AddRange(emailAddressList);

			return recipientsEmail;
		}

		public bool IsRecipientsEmailLoaded
		{
			get
			{
				return this.FieldManager.FieldExists(RecipientsEmailProperty) && this.RecipientsEmail.Count > 0;
			}
		}

		public static readonly PropertyInfo<string> ReceiptsConfirmedProperty = RP<string>(p => p.ReceiptsConfirmed);
		public string ReceiptsConfirmed
		{
			get
			{
				// Counts every receipt held by any recipient that can have receipts. Each such
				// recipient is expected to return one receipt per transmittal. For example, 3 such
				// recipients, 2 transmittals and 4 receipts give "4/6".
				int actualReceipts = 0;
				int expectedReceipts = 0;

				foreach (var recipient in RecipientsCompanyAddress)
				{
					if (!recipient.CanHaveReceipts) continue;
					expectedReceipts += Transmittals.Count;
					foreach (var receipt in recipient.Receipts) actualReceipts++;
				}

				foreach (var recipient in RecipientsEmail)
				{
					if (!recipient.CanHaveReceipts) continue;
					expectedReceipts += Transmittals.Count;
					foreach (var receipt in recipient.Receipts) actualReceipts++;
				}

				return FormatReceiptsConfirmed(actualReceipts, expectedReceipts);
			}
		}

		internal static string FormatReceiptsConfirmed(int actualReceipts, int expectedReceipts)
		{
			return string.Format("{0}/{1}", actualReceipts, expectedReceipts);
		}

		internal void OnReceiptsConfirmedPropertyChanged()
		{
			// Uses the name overload so that transmittal or receipt code can raise the
			// notification on the issue.
			OnPropertyChanged(OutIssue.ReceiptsConfirmedProperty.Name);
		}

		/// <summary>
		/// Need this to check if need to update child object's properties
		/// when set IssueFolderPath.
		/// </summary>
		public bool IsEditLevelGT0
		{
			get
			{
				// EditLevel is the CSLA n-level undo depth, so this is true while a BeginEdit is
				// still open.
				return EditLevel > 0;
			}
		}

		/// <summary>
		/// Need this property after OutIssue has been saved with new IssueType.
		/// </summary>
		public void OnOutIssueMiniSaved(OutIssueMini outIssueMini)
		{
			// Copies the category and LastChanged straight into the fields, with no SetProperty
			// call, so the object is not marked dirty. The next update then sends the LastChanged
			// value that the other save produced.
			m_category = outIssueMini.Category;
			m_lastChanged = outIssueMini.LastChanged;
			OnPropertyChanged(CategoryProperty);
		}

		public DrawingList Drawings
		{
			get
			{
				// Null until LoadDrawingsAsync runs. Callers should check IsDrawingsLoaded,
				// because several methods here read m_drawings without a null check.
				return m_drawings;
			}
		}

		public bool IsDrawingsLoaded
		{
			get
			{
				return m_drawings != null;
			}
		}

		public async Task<DrawingList> LoadDrawingsAsync()
		{
			// This uses the Project property, which loads the project config when it is not cached.
			m_drawings = await DrawingList.GetListAsync(Project, false, false, true);
			// The list replaces any earlier one without keeping selections; ReloadDrawingsAsync is
			// the path that carries them across.
			return m_drawings;
		}

		public DrawingRevisionRelatedFileList RelatedFiles
		{
			get
			{
				// Loads synchronously on first access. If loading throws and an exception handler
				// is registered, the error is passed to it and null is returned, so the next
				// access tries again. Without a handler, the exception propagates.
				if (m_relatedFiles == null)
				{
					try
					{
						m_relatedFiles = DrawingRevisionRelatedFileList.GetList(Project);
					}
					catch (Exception ex)
					{
						if (!CtExceptionHandler.HasInstance) throw;
						CtExceptionHandler.HandleException(ex);
					}
				}
				return m_relatedFiles;
			}
		}

		public bool IsRelatedFilesLoaded
		{
			get
			{
				return m_relatedFiles != null;
			}
		}

		public async Task<DrawingRevisionRelatedFileList> LoadRelatedFilesAsync()
		{
			m_relatedFiles = await DrawingRevisionRelatedFileList.GetListAsync(Project);
			return m_relatedFiles;
		}

		public DocumentRevisionList GetDocumentRevisionList(Guid documentCollectionId)
		{
			DocumentRevisionList list;
			// The lock is needed because LoadDocumentRevisionListAsync can write the dictionary
			// from another thread. The result is null when the collection has not been loaded.
			lock (m_documentRevisionLists)
			{
				m_documentRevisionLists.TryGetValue(documentCollectionId, out list);
			}
			return list;
		}

		public async Task<DocumentRevisionList> LoadDocumentRevisionListAsync(Guid documentCollectionId)
		{
			DocumentRevisionList list = null;
			lock (m_documentRevisionLists)
			{
				// The cache is checked under the lock, but the load itself runs outside it,
				// because C# does not allow await inside a lock. Two concurrent loads of one
				// collection both fetch, and the later write wins.
				if (m_documentRevisionLists.TryGetValue(documentCollectionId, out list)) return list;
			}

			try
			{
				list = await DocumentRevisionList.GetListAsync(m_projectId, documentCollectionId);
				lock (m_documentRevisionLists)
				{
					m_documentRevisionLists[documentCollectionId] = list;
				}
			}
			catch (Exception ex)
			{
				// On failure with a handler registered, nothing is cached and null is returned, so
				// callers must allow for a null list.
				if (!CtExceptionHandler.HasInstance) throw;
				CtExceptionHandler.HandleException(ex);
			}
			return list;
		}

		public bool IsDocumentRevisionListLoaded(Guid documentCollectionId)
		{
			lock (m_documentRevisionLists)
			{
				return m_documentRevisionLists.ContainsKey(documentCollectionId);
			}
		}

		private DocumentRevisionInfo GetDocumentRevisionInfo(Guid id)
		{
			// Returns the first match across all loaded lists, in dictionary order, or null when
			// no list holds the revision.
			foreach (var pair in m_documentRevisionLists)
			{
				var info = pair.Value.GetDocumentRevisionInfo(id);
				if (info != null) return info;
			}
			return null;
		}

		public List<DocumentRevisionInfo> GetSelectedDocuments()
		{
			var selectedDocuments = new List<DocumentRevisionInfo>();
			foreach (var pair in m_documentRevisionLists)
			{
				foreach (var document in pair.Value)
				{
					// A document is selected here if its native file, its PDF, or both are
					// selected.
					if (document.SelectedOrPdfSelected) selectedDocuments.Add(document);
				}
			}
			return selectedDocuments;
		}

		public bool HasSelectedDocuments
		{
			get
			{
				foreach (var pair in m_documentRevisionLists)
				{
					foreach (var document in pair.Value)
					{
						// Returns on the first selected document or PDF, without building the list
						// GetSelectedDocuments would make.
						if (document.Selected) return true;
						if (document.PdfSelected) return true;
					}
				}
				return false;
			}
		}

		public string[] GetAllSelectedFileNames()
		{
			var list = new List<string>();

			// The order must match ProcessTransmittalItems: drawings by number, then related files
			// by name, then documents by number and sort order, then attachments by name. Drawings
			// must be loaded.
			var drawings = m_drawings.OrderBy(d => d.Number).ToArray();
			var attachments = OtherAttachments.OrderBy(o => o.Name).ToArray();

			foreach (var drawing in drawings)
			{
				if (drawing.Selected) list.Add(drawing.DwgFileName);
				if (drawing.DwfSelected) list.Add(drawing.DwfFileName);
				if (drawing.PdfSelected) list.Add(drawing.PdfFileName);
			}

			if (m_relatedFiles != null)
			{
				var relatedFiles = m_relatedFiles.OrderBy(r => r.Name).ToArray();
				foreach (var relatedFile in relatedFiles)
				{
					if (!relatedFile.Selected) continue;
					list.Add(relatedFile.FilePath);
				}
			}

			if (m_documentRevisionLists.Count > 0)
			{
				var selectedDocuments = GetSelectedDocuments();
				var documents = selectedDocuments.OrderBy(d => d.Number).ThenBy(d => d.SortOrder).ToArray();
				foreach (var document in documents)
				{
					if (document.Selected) list.Add(document.RevisionFilePath);
					// A document's PDF is skipped when UseSelectedInsteadOfSelectedPdf is set, the
					// same rule ProcessTransmittalItems applies.
					if (document.PdfSelected && !document.UseSelectedInsteadOfSelectedPdf) list.Add(document.RevisionPdfFilePath);
				}
			}

			// Attachments have no selection flag, so each one is listed.
			foreach (var attachment in attachments) list.Add(attachment.FileName);

			return list.ToArray();
		}

		/// <summary>
		/// Clears the selection of every drawing format, related file and document whose path
		/// matches one of fileNames, ignoring case, and removes matching attachments. Drawings must
		/// be loaded.
		/// </summary>
		public void UnselectFileNames(string[] fileNames)
		{
			// Create a dictionary for much fast lookups.
			var dictionary = new Dictionary<string, string>();
			foreach (var fileName in fileNames)
			{
				// Keys are lower-cased so that the match ignores case. Names that differ only in
				// case fall onto one key, which is harmless because only the key is looked up.
				var key = fileName.ToLower();
				dictionary[key] = fileName;
			}

			foreach (var drawing in m_drawings)
			{
				if (drawing.Selected && dictionary.ContainsKey(drawing.DwgFileName.ToLower())) drawing.Selected = false;
				if (drawing.DwfSelected && dictionary.ContainsKey(drawing.DwfFileName.ToLower())) drawing.DwfSelected = false;
				if (drawing.PdfSelected && dictionary.ContainsKey(drawing.PdfFileName.ToLower())) drawing.PdfSelected = false;
			}

			if (m_relatedFiles != null)
			{
				foreach (var relatedFile in m_relatedFiles)
				{
					if (!relatedFile.Selected) continue;
					if (dictionary.ContainsKey(relatedFile.FilePath.ToLower())) relatedFile.Selected = false;
				}
			}

			if (m_documentRevisionLists.Count > 0)
			{
				var selectedDocuments = GetSelectedDocuments();
				foreach (var document in selectedDocuments)
				{
					if (document.Selected && dictionary.ContainsKey(document.RevisionFilePath.ToLower())) document.Selected = false;
					if (document.PdfSelected && !document.UseSelectedInsteadOfSelectedPdf && dictionary.ContainsKey(document.RevisionPdfFilePath.ToLower())) document.PdfSelected = false;
				}
			}

			// Walks backwards so that RemoveAt does not shift the items not yet visited.
			for (int i = this.OtherAttachments.Count - 1; i >= 0; i--)
			{
				var attachment = this.OtherAttachments[i];
				if (dictionary.ContainsKey(attachment.FileName.ToLower())) this.OtherAttachments.RemoveAt(i);
			}
		}

		public void ProcessTransmittalItems()
		{
			// Rebuilds the transmittals from scratch, starting with one empty transmittal, in the
			// same item order as GetAllSelectedFileNames.
			Transmittals.Clear();
			var transmittal = Transmittals.AddNew();
			long totalSize = 0;
			long itemSize;
			var drawings = m_drawings.OrderBy(d => d.Number).ToArray();
			var attachments = OtherAttachments.OrderBy(o => o.Name).ToArray();

			foreach (var drawing in drawings)
			{
				if (drawing.Selected)
				{
					// The helper reads the file size from disk and may start a new transmittal
					// before this item is added. The running total is updated only after the add.
					AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, drawing.DwgFileName, out itemSize);
					transmittal.Items.AddNew(drawing, DrawingExtension.Dwg);
					totalSize += itemSize;
				}
				if (drawing.DwfSelected)
				{
					AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, drawing.DwfFileName, out itemSize);
					transmittal.Items.AddNew(drawing, DrawingExtension.Dwf);
					totalSize += itemSize;
				}
				if (drawing.PdfSelected)
				{
					AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, drawing.PdfFileName, out itemSize);
					transmittal.Items.AddNew(drawing, DrawingExtension.Pdf);
					totalSize += itemSize;
				}
			}

			if (m_relatedFiles != null)
			{
				var relatedFiles = m_relatedFiles.OrderBy(d => d.Name).ToArray();
				foreach (var relatedFile in relatedFiles)
				{
					if (!relatedFile.Selected) continue;
					AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, relatedFile.FilePath, out itemSize);
					// Related files have one file each, so a single item is added for them.
					transmittal.Items.AddNew(relatedFile);
					totalSize += itemSize;
				}
			}

			if (m_documentRevisionLists.Count > 0)
			{
				var selectedDocuments = GetSelectedDocuments();
				var documents = selectedDocuments.OrderBy(d => d.Number).ThenBy(d => d.SortOrder).ToArray();
				foreach (var document in documents)
				{
					if (document.Selected)
					{
						AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, document.RevisionFilePath, out itemSize);
						// The flag tells the item whether it carries the document's native file
						// (false) or its PDF (true).
						transmittal.Items.AddNew(document, false);
						totalSize += itemSize;
					}
					if (document.PdfSelected && !document.UseSelectedInsteadOfSelectedPdf)
					{
						AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, document.RevisionPdfFilePath, out itemSize);
						transmittal.Items.AddNew(document, true);
						totalSize += itemSize;
					}
				}
			}

			foreach (var attachment in attachments)
			{
				AddNewTransmittalIfNeeded(ref transmittal, ref totalSize, attachment.FileName, out itemSize);
				// Attachments are added by file name, so AddNew receives a path here.
				transmittal.Items.AddNew(attachment.FileName);
				totalSize += itemSize;
			}
		}

		// [0028553]
		private void AddNewTransmittalIfNeeded(ref OutTransmittal transmittal, ref long totalSize, string filePath, out long itemSize)
		{
			// FileInfo.Length throws when the file is missing, so every selected file must exist
			// when transmittals are built.
			itemSize = new System.IO.FileInfo(filePath).Length;
			// A split happens only if the current transmittal already holds data and a limit is
			// set. The 1024L factors make the byte limit a long, so large megabyte values cannot
			// overflow int. For a limit of 10 MB, items of 6, 3 and 4 MB give {6, 3} and {4}. An
			// oversized first item stays in the current transmittal, and the next item opens a new
			// one.
			if (totalSize > 0 && MaximumTransmittalSize > 0 && (MaximumTransmittalSize * 1024L * 1024L) < totalSize + itemSize)
			{
				transmittal = Transmittals.AddNew();
				totalSize = 0;
			}
		}

		public static readonly PropertyInfo<bool> IsEmailTypeDontSendProperty = RP<bool>(p => p.IsEmailTypeDontSend);
		/// <summary>
		/// Starts as DontSend; DataPortal_Create copies the project's setting. It is not part of
		/// the saved row.
		/// </summary>
		private OutIssueEmailType m_emailType = OutIssueEmailType.DontSend;
		public OutIssueEmailType EmailType
		{
			get
			{
				return m_emailType;
			}
			// A plain field setter, unlike the other settings: it does not run rules or mark the
			// object dirty. It raises the notification for IsEmailTypeDontSend, which is derived
			// from this value.
			set
			{
				if (m_emailType == value) return;
				m_emailType = value;
				OnPropertyChanged(IsEmailTypeDontSendProperty);
			}
		}

		public bool IsEmailTypeDontSend
		{
			get
			{
				return m_emailType == OutIssueEmailType.DontSend;
			}
		}

		/// <summary>
		/// Set after any send mode other than DontSend and not persisted. GetTaskList uses it to
		/// show the advice email step as done.
		/// </summary>
		public bool AdviceEmailSent { get; private set; }

		internal List<IRecipientEmail> GetEmailRecipients(bool includeAdviceOnly, bool isWebPortalRecipient)
		{
			// Take copy of recipients in case another thread updates the 
			// recipients list.
			var emailRecipients = new List<IRecipientEmail>();
			foreach (var emailRecipient in this.RecipientsEmail)
			{
				// A recipient passes only if its web portal flag equals isWebPortalRecipient.
				// Advice-only recipients are excluded unless includeAdviceOnly is true. For
				// example, (false, false) keeps ordinary non-portal recipients that receive
				// transmittals.
				if ((!includeAdviceOnly && emailRecipient.IsAdviceOnly) || emailRecipient.IsWebPortalRecipient != isWebPortalRecipient) continue;
				emailRecipients.Add(emailRecipient);
			}
			return emailRecipients;
		}

		public void SendIssueAdviceEmail()
		{
			// Ordinary recipients share one message. Portal recipients are sent separately because
			// each needs a direct link of its own.
			var emailRecipients = GetEmailRecipients(true, false);
			SendIssueAdviceEmail(emailRecipients, false);

			emailRecipients = GetEmailRecipients(true, true);
			SendIssueAdviceEmail(emailRecipients, true);
		}

		public void SendIssueAdviceEmail(IRecipientEmail emailRecipient)
		{
			var emailRecipients = new List<IRecipientEmail>();
			emailRecipients.Add(emailRecipient);
			// Resends to a single recipient, choosing the portal or ordinary path from that
			// recipient's own flag.
			SendIssueAdviceEmail(emailRecipients, emailRecipient.IsWebPortalRecipient);
		}

		private void SendIssueAdviceEmail(IList<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			// DontSend returns before AdviceEmailSent is set. Any send mode sets the flag even if
			// no message went out because the list was empty.
			switch (this.m_emailType)
			{
				case OutIssueEmailType.DontSend:
					return;
				case OutIssueEmailType.SendNowWithTelriRex:
					SendIssueAdviceEmailsNowWithTelriRex(emailRecipients, isWebPortalEmail);
					break;
				case OutIssueEmailType.SendWithOutlook:
					SendIssueAdviceEmailsWithOutlook(emailRecipients, isWebPortalEmail);
					break;
			}
			AdviceEmailSent = true;
		}

		private void SendIssueAdviceEmailsNowWithTelriRex(IList<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			if (isWebPortalEmail)
			{
				// Each portal recipient gets a message of its own, because the appended
				// instructions use the first recipient's link.
				foreach (var emailRecipient in emailRecipients)
				{
					var list = new List<IRecipientEmail>();
					list.Add(emailRecipient);
					SendIssueAdviceEmailNowWithTelriRex(list, isWebPortalEmail);
				}
			}
			else SendIssueAdviceEmailNowWithTelriRex(emailRecipients, isWebPortalEmail);
		}

		private void SendIssueAdviceEmailNowWithTelriRex(IList<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			// Returns quietly on an empty list. CreateMailMessage may also drop every recipient
			// (None, or non-portal in portal mode), which the HasRecipients check catches.
			if (emailRecipients.Count == 0) return;

			MailMessage message = CreateMailMessage(emailRecipients, isWebPortalEmail);
			if (!message.HasRecipients()) return;

			var attachments = message.Attachments;
			// Attachments in order: the advice file (the PDF when it exists), then every file in
			// Reports, then the CSV when that option is on.
			attachments.Add(new Attachment(AdviceFileNameDocxOrPdf));

			var reportsFolder = new System.IO.DirectoryInfo(this.ReportsFolderPath);
			if (reportsFolder.Exists)
			{
				var reportFiles = reportsFolder.GetFiles();
				foreach (var reportFile in reportFiles) attachments.Add(new Attachment(reportFile.FullName));
			}

			if (this.m_includeCsvDataFile)
			{
				// CsvDataFileSaved is false for a new issue or a missing file, so in those cases
				// the CSV is written before it is attached.
				if (!this.CsvDataFileSaved) CreateCsvDataFile();
				attachments.Add(new Attachment(CsvDataFileName));
			}

			message.Subject = GetMailMessageSubject();
			message.Body = this.m_emailMessage;
			message.IsBodyHtml = false;
			// The web portal text is plain, with no link markup, to match IsBodyHtml set to false.
			if (isWebPortalEmail) message.Body += GetWebPortalInstructions(false, emailRecipients[0]);

			// The message is placed in the outbox and not sent within this call.
			EmailManager.Instance.AddToOutbox(new EmailToSend(message));
		}

		private void SendIssueAdviceEmailsWithOutlook(IList<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			if (isWebPortalEmail)
			{
				foreach (var emailRecipient in emailRecipients)
				{
					var list = new List<IRecipientEmail>();
					list.Add(emailRecipient);
					// As with the queued path, each portal recipient gets a message of its own.
					SendIssueAdviceEmailWithOutlook(list, isWebPortalEmail);
				}
			}
			else SendIssueAdviceEmailWithOutlook(emailRecipients, isWebPortalEmail);
		}

		private void SendIssueAdviceEmailWithOutlook(IList<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			if (emailRecipients.Count == 0) return;

			// useTemplate is true, so the project's advice template is applied when the project
			// has one.
			var message = CreateOutlookEmail(emailRecipients, true, isWebPortalEmail);

			var attachments = message.Attachments;
			attachments.Add(AdviceFileNameDocxOrPdf);

			var reportsFolder = new System.IO.DirectoryInfo(this.ReportsFolderPath);
			if (reportsFolder.Exists)
			{
				var reportFiles = reportsFolder.GetFiles();
				foreach (var reportFile in reportFiles) attachments.Add(reportFile.FullName);
			}

			if (this.m_includeCsvDataFile)
			{
				if (!this.CsvDataFileSaved) CreateCsvDataFile();
				attachments.Add(CsvDataFileName);
			}

			message.Subject = GetMailMessageSubject();
			String clientName = Company.GetCompanyName(Project.CompanyId);
			String messageBody = this.m_emailMessage;

			// With a template, the body comes from the template, which may be HTML, so the portal
			// instructions are given as anchor links.
			bool haveTemplatePath = message.TemplatePath != string.Empty;
			if (isWebPortalEmail) messageBody += GetWebPortalInstructions(haveTemplatePath, emailRecipients[0]);

			// These key values fill the %...% placeholders in the template. The body text, with
			// any portal instructions, goes in through the message key.
			message.TemplateKeyValues.Add(KEY_ISSUE_NUMBER, ToString());
			message.TemplateKeyValues.Add(KEY_PROJECT_NUMBER, Project.Number);
			message.TemplateKeyValues.Add(KEY_PROJECT_NAME, Project.Name);
			message.TemplateKeyValues.Add(KEY_CLIENT, clientName);
			message.TemplateKeyValues.Add(KEY_SUBJECT, this.m_subject);
			message.TemplateKeyValues.Add(KEY_MEMO, this.m_adviceMemo);
			message.TemplateKeyValues.Add(KEY_MESSAGE, messageBody);

			// Without a template, the same text becomes the plain-text body directly.
			if (!haveTemplatePath)
			{
				message.IsBodyHtml = false;
				message.Body = messageBody;
			}

			message.SendMail(true); // Outlook handles save to Sent Items.
		}

		/// <summary>
		/// Placeholder keys matched against the text of the project's advice template. Changing a
		/// key breaks templates that already use it.
		/// </summary>
		public const string KEY_ISSUE_NUMBER = "%issue number%";
		public const string KEY_PROJECT_NUMBER = "%project number%";
		public const string KEY_PROJECT_NAME = "%project name%";
		public const string KEY_CLIENT = "%client%";
		public const string KEY_SUBJECT = "%subject%";
		public const string KEY_MEMO = "%memo%";
		public const string KEY_MESSAGE = "%message%";

		private string GetMailMessageSubject()
		{
			// Built as project, " - ", the IssueAdvice text, a space and the issue number. A
			// non-empty project alternative number is put in front with " - ", as in "X9 - ...".
			var subject = Project.ToString() + " - " + Msg.IssueAdvice + " " + ToString();
			var altNumber = Project.AlternativeNumber;
			if (altNumber != string.Empty) subject = altNumber + " - " + subject;
			return subject;
		}

		private string GetWebPortalInstructions(bool isHtml, IRecipientEmail emailRecipient)
		{
			// Two sections follow, each heading ending in a colon and a blank line: the
			// recipient's direct download link, then the portal log-in address.
			var msg = Msg.DownloadFromWebPortalDirect + ":" + Environment.NewLine + Environment.NewLine;

			var directLink = FormatDirectLink(emailRecipient);
			if (isHtml) msg += string.Format("<a href=\"{0}\">{0}</a>", directLink);
			else msg += directLink;

			msg += Environment.NewLine + Environment.NewLine + Msg.DownloadFromWebPortalLogIn + ":" + Environment.NewLine + Environment.NewLine;

			if (isHtml) msg += string.Format("<a href=\"{0}\">{0}</a>", Configuration.Instance.WebPortalUrl);
			else msg += Configuration.Instance.WebPortalUrl;

			return msg;
		}

		private string FormatDirectLink(IRecipientEmail emailRecipient)
		{
			var uri = Configuration.Instance.WebPortalUrl;
			// Adds a slash only when it is missing, so the base URL and "direct.aspx" join with
			// exactly one slash. The link id comes from UploadWebPortalRecipientDetails, which
			// must run before portal emails are sent.
			if (!uri.EndsWith("/")) uri += "/";
			uri += "direct.aspx?FileID=" + emailRecipient.WebPortalLinkId.ToString();
			return uri;
		}

		internal MailMessage CreateMailMessage(IEnumerable<IRecipientEmail> emailRecipients, bool isWebPortalEmail)
		{
			var message = new MailMessage();
			foreach (var emailRecipient in emailRecipients)
			{
				// Recipients set to None are skipped. In portal mode, non-portal recipients are
				// skipped as well. MailAddress throws FormatException for an address it cannot
				// parse.
				if (emailRecipient.EmailToCcBcc == EmailToCcBcc.None) continue;
				if (isWebPortalEmail && !emailRecipient.IsWebPortalRecipient) continue;

				var mailAddress = new MailAddress(emailRecipient.Email, emailRecipient.DisplayName);

				switch (emailRecipient.EmailToCcBcc)
				{
					case EmailToCcBcc.To:
						message.To.Add(mailAddress);
						break;

					case EmailToCcBcc.Cc:
						message.CC.Add(mailAddress);
						break;

					case EmailToCcBcc.Bcc:
						message.Bcc.Add(mailAddress);
						break;
				}
			}
			return message;
		}

		internal OutlookEmail CreateOutlookEmail(IEnumerable<IRecipientEmail> emailRecipients, bool useTemplate, bool isWebPortalEmail)
		{
			// The template is applied only when useTemplate is true and the project has a template
			// path. The From address is set only when one is configured.
			var message = new OutlookEmail();

			string templatePath = Project.OutIssueAdviceOutlookTemplatePath;
			if (useTemplate && templatePath != string.Empty) message.TemplatePath = templatePath;

			if (Configuration.Instance.EmailAddress != string.Empty) message.From = Configuration.Instance.EmailAddress;

			foreach (var emailRecipient in emailRecipients)
			{
				if (emailRecipient.EmailToCcBcc == EmailToCcBcc.None) continue;
				if (isWebPortalEmail && !emailRecipient.IsWebPortalRecipient) continue;

				var mailAddress = new MailAddress(emailRecipient.Email, emailRecipient.DisplayName);

				switch (emailRecipient.EmailToCcBcc)
				{
					case EmailToCcBcc.To:
						// Recipients are added by bare address string, so display names do not
						// reach the OutlookEmail message.
						message.RecipientsTo.AddRecipient(emailRecipient.Email);
						break;

					case EmailToCcBcc.Cc:
						message.RecipientsCc.AddRecipient(emailRecipient.Email);
						break;

					case EmailToCcBcc.Bcc:
						message.RecipientsBcc.AddRecipient(emailRecipient.Email);
						break;
				}
			}

			return message;
		}

		/// <summary>
		/// These step flags live only in memory for the current session, and GetTaskList reads them
		/// to show progress.
		/// </summary>
		public bool IsWebPortalAccountsCreated { get; private set; }

		public bool IsWebPortalAdviceUploaded { get; private set; }

		public bool IsWebPortalIssueDetailsUploaded { get; private set; }

		public bool IsWebPortalRecipientDetailsUploaded { get; private set; }

		public void CreateWebPortalAccounts()
		{
			// For each portal recipient, an existing account is reused or a new one is created.
			// Failures are collected and thrown together at the end, so recipients that succeeded
			// keep their WebPortalUserId. The completion flag is set only when there were no
			// failures.
			var recipients = GetWebPortalRecipients();
			if (recipients.Count > 0)
			{
				var service = CadPortalSecuredWebService.LogIn();
				string msg = string.Empty;

				foreach (var recipient in recipients)
				{
					var email = recipient.Email.ToLower();

					// Check if there is already an account for this email address.
					var result = service.CheckUserName(email);
					Guid userId;
					// A Guid result means an account already exists for this address, and its id
					// is stored on the recipient.
					if (Guid.TryParse(result, out userId))
					{
						recipient.WebPortalUserId = userId;
					}
					else
					{
						// No account, so create one.
						userId = recipient.EmailAddressId;
						// A new account uses the recipient's email address id as its user id, and
						// the lower-cased email as its user name.
						var password = CreateWebPortalPassword();
						result = service.CreateUser(userId, email, password, email, false);
						if (result == "OK")
						{
							// Send user account credential details by email.
							switch (this.m_emailType)
							{
								// DontSend also sends the credentials, through OutlookEmail, so a
								// new account holder is told the password whatever the issue's
								// email mode.
								case OutIssueEmailType.DontSend:
								case OutIssueEmailType.SendWithOutlook:
									SendWebPortalNewUserEmailWithOutlook((RecipientEmail)recipient, password);
									break;

								case OutIssueEmailType.SendNowWithTelriRex:
									SendWebPortalNewUserEmailNowWithTelriRex((RecipientEmail)recipient, password);
									break;
							}

							recipient.WebPortalUserId = userId;
						}
						else msg += result + Environment.NewLine + userId + Environment.NewLine + email + Environment.NewLine;
					}
				}
				// Each failure adds three lines (service result, user id, email), and all of them
				// go into one exception.
				if (msg != string.Empty) throw new Exception(msg);
			}
			IsWebPortalAccountsCreated = true;
		}

		private static string CreateWebPortalPassword()
		{
			var bytes = new byte[4];
			using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider()) rng.GetBytes(bytes);
			// Four bytes from the cryptographic RNG become eight lower-case hex characters: bytes
			// 0A 1B 2C 3D give "0A-1B-2C-3D", then "0a1b2c3d".
			return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLower();
		}

		private List<IRecipientEmail> GetWebPortalRecipients()
		{
			var recipients = new List<IRecipientEmail>();
			foreach (var recipient in this.RecipientsEmail)
			{
				// Advice-only portal recipients are included too, because account creation and
				// recipient upload do not depend on that flag.
				if (recipient.IsWebPortalRecipient) recipients.Add(recipient);
			}
			return recipients;
		}

		private void SendWebPortalNewUserEmailNowWithTelriRex(RecipientEmail emailRecipient, string password)
		{
			// Portal mode is used so that a non-portal recipient is dropped and nothing is sent.
			// The sender's primary address is added as Bcc so that the sending company keeps a
			// copy.
			var message = CreateMailMessage(new[] { emailRecipient }, true);
			if (!message.HasRecipients()) return;

			var senderEmailAddress = GetPrimaryEmailAddress();
			if (!String.IsNullOrEmpty(senderEmailAddress)) message.Bcc.Add(senderEmailAddress);

			message.Subject = GetWebPortalNewUserMailMessageSubject();

			message.Body = GetWebPortalNewUserMailMessageBody(emailRecipient, password);
			message.IsBodyHtml = false;

			EmailManager.Instance.AddToOutbox(new EmailToSend(message));
		}

		private void SendWebPortalNewUserEmailWithOutlook(RecipientEmail emailRecipient, string password)
		{
			// No template here: the credentials mail is plain text built from the resource string.
			var message = CreateOutlookEmail(new[] { emailRecipient }, false, true);

			var senderEmailAddress = GetPrimaryEmailAddress();
			if (!String.IsNullOrEmpty(senderEmailAddress)) message.RecipientsBcc.Add(senderEmailAddress);

			message.Subject = GetWebPortalNewUserMailMessageSubject();
			message.IsBodyHtml = false;
			message.Body = GetWebPortalNewUserMailMessageBody(emailRecipient, password);

			message.SendMail(true); // Outlook handles save to Sent Items.
		}

		private static string GetWebPortalNewUserMailMessageBody(RecipientEmail emailRecipient, string password)
		{
			// The arguments fill indices 0 to 4 in this order: first name or company name, portal
			// URL, email as user name, password, own company name. The resource text decides where
			// each one appears.
			var msg = String.Format(Msg.WebPortalUserAccountCreatedMessage, emailRecipient.FirstNameOrCompanyName, Configuration.Instance.WebPortalUrl, emailRecipient.Email, password, Company.MyCompany.Name);
			return msg;
		}

		private string GetWebPortalNewUserMailMessageSubject()
		{
			return Company.MyCompany.Name + " - " + Msg.WebPortalUserAccountCreated;
		}

		private static string GetPrimaryEmailAddress()
		{
			var company = Company.MyCompany;
			// The result is empty when the site configuration has no email address id, and callers
			// then skip the Bcc.
			var hasMainOfficeAddressId = SiteConfiguration.Instance.EmailAddressId.IsNotEmpty();
			var sender = string.Empty;
			if (hasMainOfficeAddressId) sender = company.EmailAddresses.GetEmailAddress(SiteConfiguration.Instance.EmailAddressId).Email;

			return sender;
		}

		public void UploadIssueAdvice()
		{
			// Uploads the PDF advice when it exists, otherwise the DOCX.
			UploadWebPortalFile(AdviceFileNameDocxOrPdf);
			IsWebPortalAdviceUploaded = true;
		}

		public void UploadWebPortalFiles(OutTransmittal transmittal)
		{
			// With zipping on, the transmittal's zip file is uploaded; otherwise each item file is
			// uploaded. The flag is set only after all uploads succeed, because a failed upload
			// throws.
			if (ZipTransmittalItems) UploadWebPortalFile(transmittal.ZipFileName);
			else foreach (var drawing in transmittal.Items) UploadWebPortalFile(drawing.FilePath);
			transmittal.IsFilesUploaded = true;
		}

		private void UploadWebPortalFile(string filePath)
		{
			// Logs in for each file and reads the whole file into memory before upload. Any result
			// other than "OK" is thrown as the exception message.
			var service = CadPortalSecuredWebService.LogIn();
			var fileName = System.IO.Path.GetFileName(filePath);
			var bytes = System.IO.File.ReadAllBytes(filePath);
			var result = service.UploadFile(bytes, fileName, Project.ToString(false));
			if (result != "OK") throw new Exception(result);

		}

		public void UploadWebPortalIssueDetails()
		{
			var service = CadPortalSecuredWebService.LogIn();

			var fileName = System.IO.Path.GetFileName(AdviceFileNameDocxOrPdf);
			// Sends the raw category, the display number, the stored UTC date and only the advice
			// file name without its folder.
			var result = service.UploadIssueTest(m_id, Project.ToString(false), m_category, ToString(), m_date, m_subject, fileName);
			if (result != "OK") throw new Exception(result);
			IsWebPortalIssueDetailsUploaded = true;
		}

		public void UploadWebPortalTransmittalDetails(OutTransmittal transmittal)
		{
			var service = CadPortalSecuredWebService.LogIn();

			List<string> fileNames = new List<string>();
			if (ZipTransmittalItems)
			{
				var fileName = System.IO.Path.GetFileName(transmittal.ZipFileName);
				fileNames.Add(fileName);
			}
			else foreach (var drawing in transmittal.Items) fileNames.Add(drawing.FileName);

			foreach (var fileName in fileNames)
			{
				var result = service.UploadIssueFilesTest(m_id, transmittal.Number, fileName);
				if (result != "OK") throw new Exception(result);
			}
			transmittal.IsWebPortalDetailsUploaded = true;
		}

		public void UploadWebPortalRecipientDetails()
		{
			var recipients = GetWebPortalRecipients();
			if (recipients.Count > 0)
			{
				var service = CadPortalSecuredWebService.LogIn();
				var msg = string.Empty;
				foreach (var recipient in recipients)
				{
					// Recipients without a portal user id, because account creation failed or did
					// not run, are skipped. A Guid result becomes the link id that
					// FormatDirectLink puts in the recipient's email.
					if (recipient.WebPortalUserId == null) continue;
					var result = service.UploadIssueRecipients(m_id, recipient.WebPortalUserId.Value);
					Guid linkId;
					if (Guid.TryParse(result, out linkId))
					{
						recipient.WebPortalLinkId = linkId;
					}
					else
					{
						var webPortalUserId = recipient.WebPortalUserId;
						var email = recipient.Email.ToLower();
						msg += result + Environment.NewLine + webPortalUserId + Environment.NewLine + email + Environment.NewLine;
					}
				}
				if (msg != string.Empty) throw new Exception(msg);
			}
			IsWebPortalRecipientDetailsUploaded = true;
		}

		public bool IsAdviceSaved
		{
			get
			{
				// A new issue has no advice yet. For a saved issue, only the DOCX is checked, so a
				// lone PDF does not count.
				if (this.IsNew) return false;

				try
				{
					return System.IO.File.Exists(AdviceFileNameDocx);
				}
				catch (Exception ex)
				{
					ex.Dump();
				}

				return false;
			}
		}

		public void CreateAdvice(OutIssueAdviceTemplate template)
		{
			// The folder is created first because the advice DOCX is written inside it. The PDF is
			// then made from the DOCX so that AdviceFileNameDocxOrPdf can prefer it.
			CreateFolder();
			using (var creator = new IssueAdviceCreator(this, template)) creator.Create();
			DocxConverter.TrySaveAsPdf(AdviceFileNameDocx);
		}

		public IRecipient[] GetSortedRecipients(bool includeBccRecipients)
		{
			// RecipientCompanyAddress is already sorted alphabetically.

			var list = new List<IRecipient>();
			list.AddRange(this.RecipientsCompanyAddress);

			foreach (var email in this.RecipientsEmail)
			{
				// Bcc email recipients are left out unless asked for. Address recipients are all
				// kept, and the combined list is sorted by delivery method, then company, contact
				// and address.
				if (includeBccRecipients || email.Bcc == false) list.Add(email);
			}

			var sortedList =
				list
				.OrderBy(r => r.DeliveryMethodSort)
				.ThenBy(r => r.CompanyName)
				.ThenBy(r => r.ContactName)
				.ThenBy(r => r.Address);

			var sortedArray = sortedList.ToArray();
			return sortedArray;
		}

		public bool CsvDataFileSaved
		{
			get
			{
				// False for a new issue, even if a file of that name exists. Send paths then
				// rewrite the CSV before attaching it.
				if (this.IsNew) return false;

				try
				{
					return System.IO.File.Exists(CsvDataFileName);
				}
				catch (Exception ex)
				{
					ex.Dump();
				}

				return false;
			}
		}

		// [0028676] Return CtTask for non-transmittal items, followed by CtTask for each Transmittal.
		public CtTaskList GetTaskList()
		{
			var list = new CtTaskList();
			var issue = StringsCtb.Issue.ToLower();
			var transmittal = StringsCtb.Transmittal.ToLower();

			// The task order follows the order the steps must run in: save, advice, CSV,
			// transmittal advices, zips or copies, portal steps, then emails. Each task's done
			// flag is read from the current state.
			list.Add(new CtTask(string.Format(Msg.SaveToDatabase, issue), !IsNew));
			list.Add(new CtTask(string.Format(Msg.CreateAdvice, issue, ToString()), IsAdviceSaved, this));
			if (m_includeCsvDataFile) list.Add(new CtTask(string.Format(Msg.CreateCsvDataFile, CsvDataFileName), CsvDataFileSaved));
			foreach (var trans in Transmittals) list.Add(new CtTask(string.Format(Msg.CreateAdvice, transmittal, trans.Number), trans.IsAdviceSaved, trans));
			if (ZipTransmittalItems)
			{
				foreach (var trans in Transmittals) list.Add(new CtTask(string.Format(Msg.CreateTransmittalZip, trans.ZipFileName), trans.IsZipFileSaved));
			}
			else
			{
				foreach (var trans in Transmittals) list.Add(new CtTask(string.Format(Msg.CopyTransmittal0Files, trans.Number), trans.IsItemFilesCopied));
			}

			// Portal steps appear only when some email recipient is a portal recipient. Account
			// creation comes first because recipient details need the user ids, and emails come
			// last because they need the link ids.
			if (this.RecipientsEmail.HasWebPortalRecipients)
			{
				var task = new CtTask(Msg.CreateWebPortalAccounts, IsWebPortalAccountsCreated);
				list.Add(task);

				var msg = Msg.Upload + " " + Msg.IssueAdvice.ToLower();
				task = new CtTask(msg, IsWebPortalAdviceUploaded);
				list.Add(task);

				foreach (var trans in Transmittals)
				{
					if (ZipTransmittalItems) msg = Msg.Upload + " " + StringsBiz.File.ToLower() + " " + trans.ZipFileName;
					else msg = Msg.Upload + " " + StringsBiz.Files.ToLower();
					task = new CtTask(msg, trans.IsFilesUploaded);
					list.Add(task);
				}

				task = new CtTask(Msg.UploadIssueDetails, IsWebPortalIssueDetailsUploaded);
				list.Add(task);

				foreach (var trans in Transmittals)
				{
					msg = Msg.UploadIssueDetails + " " + trans.Number;
					task = new CtTask(msg, trans.IsWebPortalDetailsUploaded);
					list.Add(task);
				}

				task = new CtTask(Msg.UploadIssueRecipientDetails, IsWebPortalRecipientDetailsUploaded);
				list.Add(task);
			}

			// Email tasks are left out when the mode is DontSend. Transmittal emails are listed
			// only if some recipient receives transmittals.
			if (!IsEmailTypeDontSend)
			{
				if (this.RecipientsEmail.HasAdviceRecipients)
				{
					var task = new CtTask(string.Format(Msg.SendEmailToOutbox, Msg.IssueAdvice.ToLower()), AdviceEmailSent);
					list.Add(task);
				}

				if (this.RecipientsEmail.HasTransmittalRecipients)
				{
					foreach (var trans in Transmittals)
					{
						var task = new CtTask(string.Format(Msg.SendEmailToOutbox, transmittal + " " + trans.Number), trans.EmailSent);
						list.Add(task);
					}
				}
			}
			return list;
		}

		protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
		{
			base.OnPropertyChanged(propertyInfo);

			if (propertyInfo == ZipTransmittalItemsProperty)
			{
				// With zipping off, organising the zip by category has no meaning, so it is
				// cleared. Setting it raises its own change, which does not match this branch.
				if (!ZipTransmittalItems) OrganiseZipByItemCategories = false; 
			}
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// The alternative number becomes folder and file names, so it must be a valid file
			// name and unique within the project.
			BusinessRules.AddRule(new ValidateFileNameRule(AlternativeNumberProperty));
			BusinessRules.AddRule(new UniqueAlternativeNumberRule(AlternativeNumberProperty));
		}

		#region Alternative Number Business Rules

		public class UniqueAlternativeNumberRule : BusinessRule
		{
			/// <summary>
			/// The other issues' alternative numbers are cached for the issue last checked, so
			/// numbers saved after its first check are not seen by its later checks.
			/// </summary>
			private string[] m_alternativeNumbers = null; // Cache for faster lookups.
			private Guid m_outIssueId;

			public UniqueAlternativeNumberRule(IPropertyInfo property)
				: base(property)
			{
				// Adding the property as an input makes its value available through GetInputValue
				// in Execute.
				this.InputProperties.Add(property);
			}

			protected override void Execute(IRuleContext context)
			{
				var value = context.GetInputValue<string>(PrimaryProperty);
				// An empty value means the sequence number is used, so there is nothing to check
				// for uniqueness.
				if (string.IsNullOrEmpty(value)) return;

				OutIssue outIssue = (OutIssue)context.Target;

				try
				{
					// The cache is reloaded when the rule runs for a different issue, because the
					// list excludes the issue being checked.
					if (m_alternativeNumbers == null || m_outIssueId != outIssue.m_id)
					{
						m_alternativeNumbers = outIssue.GetAlternativeNumbers();
						m_outIssueId = outIssue.m_id;
					}

					foreach (var number in m_alternativeNumbers)
					{
						// The comparison ignores case, so "A1" clashes with "a1". The list leaves
						// out the issue's own stored number.
						if (number.Equals(value, StringComparison.CurrentCultureIgnoreCase))
						{
							context.AddErrorResultIsNotUnique(PrimaryProperty);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					// A failed lookup is dumped and the rule adds no error, so a database problem
					// does not block the value.
					ex.Dump();
				}
				context.Complete();
			}
		}

		#endregion

		#endregion // Properties

		#endregion // Business Methods

		#region Factory Methods

		public static OutIssue NewOutIssue(IProjectConfig project)
		{
			// Runs DataPortal_Create with the given project config, so the new issue starts with
			// its project already cached.
			return DataPortal.Create<OutIssue>(new CriteriaNew(project));
		}

		/// <summary>
		/// Serializable because the criteria is passed through the CSLA data portal.
		/// </summary>
		[Serializable]
		private class CriteriaNew
		{
			public IProjectConfig Project { get; private set; }

			public CriteriaNew(IProjectConfig project)
			{
				this.Project = project;
			}
		}

		public static OutIssue GetOutIssue(Guid id)
		{
			return DataPortal.Fetch<OutIssue>(id);
		}

		public static async Task<OutIssue> GetOutIssueAsync(Guid id)
		{
			return await DataPortal.FetchAsync<OutIssue>(id);
		}

		public static void DeleteOutIssue(Guid id)
		{
			// Deletes the issue row by id at once, with no object loaded.
			DataPortal.Delete<OutIssue>(id);
		}

		#endregion // Factory Methods

		#region Data Access

		#region Data Portal

		private void DataPortal_Create(CriteriaNew criteria)
		{
			CurrentSiteConfiguration dummy1 = CurrentSiteConfiguration.Instance;
			SiteConfigurationFolderList dummy2 = SiteConfigurationFolderList.Instance;

			// m_project is assigned before m_projectId, which MaxNumber then uses to query the
			// project's highest number.
			m_id = Guid.NewGuid();
			m_project = criteria.Project;
			this.m_projectId = m_project.Id;
			// This number is provisional: with no issues, or a failed query, MaxNumber is 0 and
			// the issue gets 1. DataPortal_Insert reads the maximum again when saving.
			m_number = this.MaxNumber + 1;
			m_emailType = m_project.OutIssueEmailType;

			// Runs every rule at once so that the required Subject is flagged before the user
			// edits anything.
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// The issue with its transmittals (in number order) and its recipients, by address and by
		/// e-mail, each with its receipts. Single throws when no issue has this id.
		/// </summary>
		private void DataPortal_Fetch(Guid id)
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dataEf = ctx.DbContext;
				var data = dataEf.OutIssues.Single(i => i.Id == id);

				m_id = data.Id;
				m_projectId = data.ProjectId;
				// Nullable text columns become empty strings, so Trim in SanitiseValues and the
				// string.Empty comparisons do not meet null.
				m_category = data.Category ?? string.Empty;
				m_number = data.Number;
				m_alternativeNumber = data.AlternativeNumber ?? string.Empty;
				m_date = data.Date;
				m_subject = data.Subject ?? string.Empty;
				m_emailMessage = data.EmailMessage ?? string.Empty;
				m_adviceMemo = data.AdviceMemo ?? string.Empty;
				m_useDrawingAlternativeNumbers = data.UseDrawingAlternativeNumbers;
				m_includeCsvDataFile = data.IncludeCsvDataFile;
				m_isCancelled = data.IsCancelled;
				m_lastChanged = data.LastChanged;

				// Transmittals are loaded in number order, and the config passed in is loaded
				// through Project.
				var transmittals = data.OutTransmittals.OrderBy(t => t.Number).ToArray();
				LoadProperty(TransmittalsProperty, OutTransmittals.GetOutTransmittals(Project, transmittals));

				var recipients = data.OutIssueRecipients.ToArray();
				// A recipient row is treated as an address recipient when it has an address child,
				// and as an email recipient when it has an email child.
				var byAddress = recipients.Where(r => r.OutIssueRecipientCompanyAddress != null).ToArray();
				LoadProperty(RecipientsCompanyAddressProperty, RecipientsCompanyAddress.GetRecipientsCompanyAddress(byAddress));

				var byEmail = recipients.Where(r => r.OutIssueRecipientEmail != null).Select(r =>
				{
					var e = r.OutIssueRecipientEmail;
					// The company email address is preferred and the contact email address is used
					// otherwise. The result is null for a free-typed address.
					var address = e.CompanyEmailAddress?.EmailAddress ?? e.ContactEmailAddress?.EmailAddress;
					// Missing company, contact or address ids become Guid.Empty. The email text
					// comes from the recipient row itself, and IsWebPortalAccount is false when
					// there is no address record.
					return new RecipientEmailDto
					{
						Id = r.Id,
						OutIssueId = r.OutIssueId,
						EmailToCcBcc = (EmailToCcBcc)e.EmailToCcBcc,
						IsAdviceOnly = e.IsAdviceOnly,
						IsWebPortalRecipient = e.IsWebPortalRecipient,
						WebPortalLinkId = e.WebPortalLinkId,
						OutTransmittalReceipts = r.OutTransmittalReceipts.ToArray(),
						CompanyId = e.CompanyId ?? Guid.Empty,
						CompanyName = e.Company?.Name,
						ContactId = e.ContactId ?? Guid.Empty,
						Surname = e.Contact?.Surname,
						FirstName = e.Contact?.FirstName,
						EmailAddressId = address?.Id ?? Guid.Empty,
						Description = address?.Description,
						Email = e.Email,
						IsWebPortalAccount = address != null && address.IsWebPortalAccount,
					};
				}).ToArray();
				LoadProperty(RecipientsEmailProperty, RecipientsEmail.GetRecipientsEmail(byEmail));
			}
		}

		public async Task ReloadRecipientsEmailAsync()
		{
			// Only new issues are reloaded. The user's choices are kept: unselected recipients are
			// dropped, the rest are snapshotted, the defaults reload, and each survivor's
			// To/Cc/Bcc and advice-only settings are copied back.
			if (!IsNew) return;

			// Remove old companyIds so that GetCompanyIds() reloads them.
			InvalidateCompanyIds();

			this.RecipientsEmail.RemoveUnselectedRecipients();
			// ToArray takes a snapshot before Clear empties the live list.
			var oldRecipientsEmail = this.RecipientsEmail.ToArray();

			// The Clear() will remove old recipients but they will be re-added by LoadRecipientsEmailAsync().
			this.RecipientsEmail.Clear();

			await LoadRecipientsEmailAsync();

			foreach (var oldRecipient in oldRecipientsEmail)
			{
				RecipientEmail newRecipient =
					oldRecipient.EmailAddressId.IsEmpty() ? this.RecipientsEmail.AddNew(oldRecipient.Email) :
					this.RecipientsEmail.GetRecipientByEmail(oldRecipient.EmailAddressId);

				// A recipient whose address is not in the reloaded list is dropped. Free-typed
				// addresses (empty id) are added again through AddNew. The portal flag is not
				// copied back.
				if (newRecipient != null)
				{
					// Copy across whatever settings were previously set for these recipients.
					newRecipient.EmailToCcBcc = oldRecipient.EmailToCcBcc;
					newRecipient.IsAdviceOnly = oldRecipient.IsAdviceOnly;
				}
			}
		}

		public async Task ReloadRecipientsCompanyAddressAsync()
		{
			if (!IsNew) return;

			// Remove old companyIds so that GetCompanyIds() reloads them.
			InvalidateCompanyIds();

			// If the list was never touched, there is nothing to keep, so it is simply loaded.
			if (this.FieldManager.FieldExists(RecipientsCompanyAddressProperty))
			{
				this.RecipientsCompanyAddress.RemoveUnselectedRecipients();
				var recipientsCompanyAddress = this.RecipientsCompanyAddress.ToArray();
				this.RecipientsCompanyAddress.Clear();
				await LoadRecipientsCompanyAddressAsync();

				foreach (var oldRecipient in recipientsCompanyAddress)
				{
					// Only the Selected state is carried over, matched by address id.
					RecipientCompanyAddress newRecipient = this.RecipientsCompanyAddress.GetRecipientByAddress(oldRecipient.AddressId);
					if (newRecipient != null) newRecipient.Selected = true;
				}
			}
			else
			{
				// When copying OutIssue because the recipient have just been loaded, so just load these recipients now.
				await LoadRecipientsCompanyAddressAsync();
			}
		}

		public async Task ReloadDrawingsAsync()
		{
			if (!IsNew) return;
			// Nothing to reload when drawings were never loaded. The field is cleared before
			// LoadDrawingsAsync replaces it.
			if (m_drawings == null) return;

			var oldDrawings = m_drawings;
			m_drawings = null;
			var newDrawings = await LoadDrawingsAsync();

			foreach (var oldDrawing in oldDrawings)
			{
				var newDrawing = newDrawings.GetItem(oldDrawing.Id);
				if (newDrawing == null) continue;

				// All three format selections are copied by drawing id, and drawings missing from
				// the new list are dropped.
				newDrawing.Selected = oldDrawing.Selected;
				newDrawing.PdfSelected = oldDrawing.PdfSelected;
				newDrawing.DwfSelected = oldDrawing.DwfSelected;
			}
		}

		public async Task ReloadRelatedFilesAsync()
		{
			if (!IsNew) return;
			if (m_relatedFiles == null) return;

			var oldRelatedFiles = m_relatedFiles;
			m_relatedFiles = null;

			var newRelatedFiles = await LoadRelatedFilesAsync();

			foreach (var oldRelatedFile in oldRelatedFiles)
			{
				var newRelatedFile = newRelatedFiles.GetItem(oldRelatedFile.Id);
				if (newRelatedFile == null) continue;

				// Only the Selected state is carried over, matched by related file id.
				newRelatedFile.Selected = oldRelatedFile.Selected;
			}
		}

		public async Task ReloadDocumentRevisionListAsync(Guid documentCollectionId)
		{
			if (!IsNew) return;

			DocumentRevisionList oldDocuments;
			lock (m_documentRevisionLists)
			{
				// Remove old so that LoadDocumentRevisionListAsync reloads the documents.
				if (m_documentRevisionLists.TryGetValue(documentCollectionId, out oldDocuments)) m_documentRevisionLists.Remove(documentCollectionId);
			}

			var newDocuments = await LoadDocumentRevisionListAsync(documentCollectionId);
			// Nothing is copied when the load failed or the collection was not loaded before.
			if (newDocuments == null || oldDocuments == null) return;

			foreach (var oldDocument in oldDocuments)
			{
				var newDocument = newDocuments.GetDocumentRevisionInfo(oldDocument.Id);
				if (newDocument == null) continue;

				// Only Selected is copied to the new list; PdfSelected is not carried over.
				newDocument.Selected = oldDocument.Selected;
			}

			lock (m_documentRevisionLists)
			{
				m_documentRevisionLists[documentCollectionId] = newDocuments;
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dataEf = ctx.DbContext;
				var data = new DalEf.OutIssue();

				if (string.IsNullOrEmpty(m_alternativeNumber))
				{
					// For issues without an alternative number, the project's highest stored
					// number is read again at save time. If the provisional 5 has been taken, the
					// issue becomes 6. With no rows, the value from DataPortal_Create stays.
					var maxNo = dataEf.OutIssues.Where(i => i.ProjectId == this.m_projectId).Max(i => (int?)i.Number);
					if (maxNo.HasValue)
					{
						m_number = maxNo.Value + 1;
						// Clears the cached formatted number so that Number reflects the new
						// value.
						m_formattedNumber = null;
					}
				}
				SetData(data);

				// Notes
				// 1) Use TransactionScope so that all database saves in DataPortal_Insert or DataPortal_Update are rolled back
				//    if any database save fails. This is particularly important when child DataPortal_Insert or DataPortal_Updates work with
				//    the parent table.
				// 2) When the object has child objects with their own update/insert methods, always call
				//    Csla.DataPortal.UpdateChild instead of child.Save() because the later definitely does not call the child's
				//    DataPortal_Insert, and the former doesn't seem to do it an all cases either.

				using (var scope = new System.Transactions.TransactionScope(
					System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(5)))
				{
					// Increase timeout because these can be multiple table inserts.
					dataEf.Database.SetCommandTimeout(300);

					dataEf.OutIssues.Add(data);
					// The parent row is saved first so that the child rows saved next can refer to
					// it. LastChanged is read back for the next update.
					dataEf.SaveChanges();
					m_lastChanged = data.LastChanged;

					// A child list is saved only if it was touched, because lazy lists that were
					// never read do not exist in the field manager.
					if (this.FieldManager.FieldExists(TransmittalsProperty))
					{
						Csla.DataPortal.UpdateChild(this.ReadProperty(TransmittalsProperty), this);
					}

					if (this.FieldManager.FieldExists(RecipientsCompanyAddressProperty))
					{
						// On insert, unselected recipients are removed before saving, so only the
						// chosen ones become rows.
						this.RecipientsCompanyAddress.RemoveUnselectedRecipients();
						Csla.DataPortal.UpdateChild(this.ReadProperty(RecipientsCompanyAddressProperty), this);
					}

					if (this.FieldManager.FieldExists(RecipientsEmailProperty))
					{
						this.RecipientsEmail.RemoveUnselectedRecipients();
						Csla.DataPortal.UpdateChild(this.ReadProperty(RecipientsEmailProperty), this);
					}

					ctx.DbContext.BatchProcessor.SaveChanges();
					// Complete marks the scope to commit. Leaving the using block without it rolls
					// back the issue row and every child row.
					scope.Complete();
				}
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				using (var scope = new System.Transactions.TransactionScope(
					System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(5)))
				{
					// Increase timeout because these can be multiple table saves.
					ctx.DbContext.Database.SetCommandTimeout(300);

					// The parent row is written only when the issue's own fields changed. Child
					// lists save separately below.
					if (base.IsSelfDirty)
					{
						var data = new DalEf.OutIssue();
						SetData(data);
						// A detached entity carries every mapped field, and the LastChanged value
						// loaded earlier goes with it. AttachAsModified then sends these values as
						// an update of the row.
						data.LastChanged = m_lastChanged;

						ctx.DbContext.AttachAsModified(data);
						ctx.DbContext.SaveChanges();
						m_lastChanged = data.LastChanged;
					}

					if (this.FieldManager.FieldExists(TransmittalsProperty))
					{
						Csla.DataPortal.UpdateChild(this.ReadProperty(TransmittalsProperty), this);
					}

					if (this.FieldManager.FieldExists(RecipientsCompanyAddressProperty))
					{
						Csla.DataPortal.UpdateChild(this.ReadProperty(RecipientsCompanyAddressProperty), this);
					}

					if (this.FieldManager.FieldExists(RecipientsEmailProperty))
					{
						Csla.DataPortal.UpdateChild(this.ReadProperty(RecipientsEmailProperty), this);
					}

					ctx.DbContext.BatchProcessor.SaveChanges();
					scope.Complete();
				}
			}
		}

		private void SetData(DalEf.OutIssue data)
		{
			SanitiseValues();
			// Several settings are not written: SaveToCategorySubfolder, the zip and size
			// settings, and EmailType. They live only on the object and in the DTO.
			data.Id = m_id;
			data.ProjectId = m_projectId;
			data.Category = m_category;
			data.AlternativeNumber = m_alternativeNumber;
			data.Date = m_date;
			data.Subject = m_subject;
			data.EmailMessage = m_emailMessage;
			data.AdviceMemo = m_adviceMemo;
			data.UseDrawingAlternativeNumbers = m_useDrawingAlternativeNumbers;
			data.IncludeCsvDataFile = m_includeCsvDataFile;
			data.IsCancelled = m_isCancelled;

			// Number is set only for issues without an alternative number; otherwise the entity
			// keeps its own value.
			if (string.IsNullOrEmpty(m_alternativeNumber)) data.Number = m_number;
		}

		/// <summary>
		/// Trim() all the values that are not trimmed via simple/regular expression.
		/// </summary>
		private void SanitiseValues()
		{
			// Trims the fields directly, with no change notification, right before they are copied
			// to the row. All four are kept non-null by their initialisers and by the fetch
			// mapping.
			m_alternativeNumber = m_alternativeNumber.Trim();
			m_subject = m_subject.Trim();
			m_emailMessage = m_emailMessage.Trim();
			m_adviceMemo = m_adviceMemo.Trim();
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Deleting an existing object uses the same delete-by-id as the static DeleteOutIssue.
			DataPortal_Delete(m_id);
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Guid id)
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// Deletes by primary key only; child rows are not handled here.
				ctx.DbContext.DeleteByPK<DalEf.OutIssue>(id);
			}
		}

		#endregion // Data Portal

		#region Data Transfer Object

		public OutIssueDto ToDto()
		{
			// Copies the settings and only the current selections, so that a new issue can be
			// prefilled later. Lists that were never loaded add nothing.
			var dto = new OutIssueDto();

			// ProjectId is copied, but FromDto does not apply it.
			dto.ProjectId = ProjectId;
			dto.Category = Category;
			dto.AlternativeNumber = AlternativeNumber;
			dto.SaveToCategorySubfolder = SaveToCategorySubfolder;
            dto.ZipTransmittalItems = ZipTransmittalItems;
            dto.MaximumTransmittalSize = MaximumTransmittalSize; // [0028553]
            dto.OrganiseZipByItemCategories = OrganiseZipByItemCategories;
			dto.Subject = Subject;
			dto.AdviceMemo = AdviceMemo;
			dto.UseDrawingAlternativeNumbers = UseDrawingAlternativeNumbers;
			dto.EmailType = EmailType;
			dto.IncludeCsvDataFile = IncludeCsvDataFile;
			dto.EmailMessage = EmailMessage;

			if (IsDrawingsLoaded)
			{
				foreach (var drawing in Drawings)
				{
					// A drawing is kept if any of its DWG, DWF or PDF is selected.
					if (!drawing.DwgDwfOrPdfSelected) continue;
					var d = new DrawingDto() { Id = drawing.Id, Selected = drawing.Selected, DwfSelected = drawing.DwfSelected, PdfSelected = drawing.PdfSelected };
					dto.Drawings.Add(d);
				}
			}

			if (IsRelatedFilesLoaded)
			{
				foreach (var relatedFile in RelatedFiles)
				{
					if (!relatedFile.Selected) continue;
					dto.DrawingRevisionRelatedFileIds.Add(relatedFile.Id);
				}
			}

			foreach (var pair in m_documentRevisionLists)
			{
				foreach (var document in pair.Value)
				{
					if (!document.SelectedOrPdfSelected) continue;
					var d = new DocumentRevisionDto() { Id = document.Id, Selected = document.Selected, PdfSelected = document.PdfSelected };
					dto.DocumentRevisions.Add(d);
				}
			}

			foreach (var attachment in this.OtherAttachments)
			{
				var o = new OtherAttachmentDto() { FileName = attachment.FileName };
				dto.OtherAttachments.Add(o);
			}

			if (IsRecipientsCompanyAddressLoaded)
			{
				foreach (var recipient in this.RecipientsCompanyAddress)
				{
					if (!recipient.Selected) continue;
					var r = new OutIssueRecipientCompanyAddressDto() { CompanyId = recipient.CompanyId, ContactId = recipient.ContactId, AddressId = recipient.AddressId };
					dto.RecipientsCompanyAddress.Add(r);
				}
			}

			if (IsRecipientsEmailLoaded)
			{
				foreach (var recipient in this.RecipientsEmail)
				{
					if (!recipient.IsEmailToCcOrBcc) continue;
					var r = new OutIssueRecipientDto() { EmailToCcBcc = recipient.EmailToCcBcc, IsAdviceOnly = recipient.IsAdviceOnly, IsWebPortalRecipient = recipient.IsWebPortalRecipient };
					// A free-typed recipient has no address record and is stored by its email
					// text. Others are stored by company or contact id plus address id, chosen by
					// whether a contact is set.
					if (recipient.EmailAddressInfo == null) r.Email = recipient.Email;
					else
					{
						if (recipient.ContactId.IsEmpty())
						{
							r.CompanyId = recipient.CompanyId;
							r.CompanyEmailAddressId = recipient.EmailAddressId;
						}
						else
						{
							r.ContactId = recipient.ContactId;
							r.ContactEmailAddressId = recipient.EmailAddressId;
						}
					}
					dto.RecipientsEmail.Add(r);
				}
			}

			return dto;
		}

		public void FromDto(OutIssueDto dto)
		{
			// Goes through the property setters, so rules run and the object becomes dirty.
			// ZipTransmittalItems is set before OrganiseZipByItemCategories because turning
			// zipping off clears the latter.
			Category = dto.Category;
			AlternativeNumber = dto.AlternativeNumber;
			SaveToCategorySubfolder = dto.SaveToCategorySubfolder;
            ZipTransmittalItems = dto.ZipTransmittalItems;
            MaximumTransmittalSize = dto.MaximumTransmittalSize;
            OrganiseZipByItemCategories = dto.OrganiseZipByItemCategories;
			Subject = dto.Subject;
			AdviceMemo = dto.AdviceMemo;
			UseDrawingAlternativeNumbers = dto.UseDrawingAlternativeNumbers;
			EmailType = dto.EmailType;
			IncludeCsvDataFile = dto.IncludeCsvDataFile;
			EmailMessage = dto.EmailMessage;

			// Drawings, document lists and recipients must already be loaded; items that are not
			// present are simply not matched.
			if (dto.Drawings.Count > 0)
			{
				var drawings = dto.Drawings.ToDictionary();
				foreach (var drawing in this.Drawings)
				{
					DrawingDto d;
					if (drawings.TryGetValue(drawing.Id, out d))
					{
						drawing.Selected = d.Selected;
						drawing.DwfSelected = d.DwfSelected;
						drawing.PdfSelected = d.PdfSelected;
					}
				}
			}

			// RelatedFiles loads synchronously here if it has not been loaded yet.
			if (dto.DrawingRevisionRelatedFileIds.Count > 0)
			{
				var drawingRevisionRelatedFileIds = dto.GetDrawingRevisionRelatedFileIdsDictionary();
				foreach (var relatedFile in RelatedFiles)
				{
					// Matching related files are only set to selected; nothing is cleared.
					if (drawingRevisionRelatedFileIds.ContainsKey(relatedFile.Id)) relatedFile.Selected = true;
				}
			}

			if (dto.DocumentRevisions.Count > 0)
			{
				var documents = dto.DocumentRevisions.ToDictionary();
				foreach (var pair in m_documentRevisionLists)
				{
					foreach (var document in pair.Value)
					{
						DocumentRevisionDto d;
						if (documents.TryGetValue(document.Id, out d))
						{
							document.Selected = d.Selected;
							document.PdfSelected = d.PdfSelected;
						}
					}
				}
			}

			// This loads allows other attachments whether or not they were selected.
			if (dto.OtherAttachments.Count > 0)
			{
				foreach (var otherAttachment in dto.OtherAttachments)
				{
					try
					{
						// An attachment is added only if its file still exists. Errors for one
						// file are dumped, and the rest are still processed.
						if (System.IO.File.Exists(otherAttachment.FileName)) this.OtherAttachments.AddNew(otherAttachment.FileName);
					}
					catch (Exception ex)
					{
						ex.Dump();
					}
				}
			}

			if (dto.RecipientsCompanyAddress.Count > 0)
			{
				foreach (var recipient in this.RecipientsCompanyAddress)
				{
					// An address recipient is matched by company, contact and address ids and only
					// set to selected.
					var dtoRecipient = dto.RecipientsCompanyAddress.Get(recipient.CompanyId, recipient.ContactId, recipient.AddressId);
					if (dtoRecipient != null) recipient.Selected = true;
				}
			}

			if (dto.RecipientsEmail.Count > 0)
			{
				foreach (var recipient in this.RecipientsEmail)
				{
					OutIssueRecipientDto dtoRecipient;
					// A company-level recipient matches on company and address id, and a
					// contact-level one matches on contact and address id.
					if (recipient.ContactId.IsEmpty()) dtoRecipient = dto.RecipientsEmail.Get(recipient.CompanyId, recipient.EmailAddressId, null, null);
					else dtoRecipient = dto.RecipientsEmail.Get(null, null, recipient.ContactId, recipient.EmailAddressId);
					if (dtoRecipient != null)
					{
						recipient.EmailToCcBcc = dtoRecipient.EmailToCcBcc;
						recipient.IsAdviceOnly = dtoRecipient.IsAdviceOnly;
						recipient.IsWebPortalRecipient = dtoRecipient.IsWebPortalRecipient;
					}
				}

				// The email recipients dto gets add to the default recipients.
				foreach (var recipient in dto.RecipientsEmail)
				{
					// DTO entries that carry ids have no email text and were applied above. Only
					// free-typed addresses are appended here as new recipients.
					if (string.IsNullOrEmpty(recipient.Email)) continue;
					var r = this.RecipientsEmail.AddNew(recipient.Email);
					r.EmailToCcBcc = recipient.EmailToCcBcc;
					r.IsAdviceOnly = recipient.IsAdviceOnly;
					r.IsWebPortalRecipient = recipient.IsWebPortalRecipient;
				}
			}
		}

		#endregion // Data Transfer Object

		#region Non-ActiveX Data Access 

		[Serializable]
		private class CommandGetAlternativeNumbers : CslaCommandBase<CommandGetAlternativeNumbers>
		{
			public static string[] Execute(Guid projectId, Guid outIssueId)
			{
				// Runs through the data portal and returns the alternative numbers of every other
				// issue in the project. Excluding this issue's own id keeps its stored number from
				// clashing with itself.
				var command = new CommandGetAlternativeNumbers(projectId, outIssueId);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<string[]> ExecuteAsync(Guid projectId, Guid outIssueId)
			{
				var cmd = new CommandGetAlternativeNumbers(projectId, outIssueId);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			public Guid ProjectId { get; private set; }
			public Guid OutIssueId { get; private set; }
			public string[] Result { get; private set; }

			private void Create(Guid projectId, Guid outIssueId)
			{
				this.ProjectId = projectId;
				this.OutIssueId = outIssueId;
			}

			private CommandGetAlternativeNumbers(Guid projectId, Guid outIssueId)
			{
				Create(projectId, outIssueId);
			}

			public CommandGetAlternativeNumbers()
			{
			}

			protected override void DataPortal_Execute()
			{
				using (var dataEf = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Issues without an alternative number contribute their stored value too, so
					// the result can hold null or empty entries.
					this.Result = dataEf.OutIssues.Where(
						i => i.ProjectId == this.ProjectId && i.Id != this.OutIssueId)
						.Select(i => i.AlternativeNumber)
						.ToArray();
				}
			}
		}

		private string[] GetAlternativeNumbers()
		{
			try
			{
				// Any failure is dumped and gives an empty array, so the uniqueness check finds no
				// clash.
				var list = CommandGetAlternativeNumbers.Execute(this.m_projectId, this.m_id);
				return list;
			}
			catch (Exception ex)
			{
				ex.Dump();
				return new string[] { };
			}
		}

		private async Task<string[]> GetAlternativeNumbersAsync()
		{
			try
			{
				var list = await CommandGetAlternativeNumbers.ExecuteAsync(this.m_projectId, this.m_id);
				return list;
			}
			catch (Exception ex)
			{
				ex.Dump();
				return new string[] { };
			}
		}

		[Serializable]
		private class CommandGetMaxNumber : CslaCommandBase<CommandGetMaxNumber>
		{
			public static int Execute(Guid projectId)
			{
				// Returns the project's highest issue number, or 0 when the project has no issues.
				var command = new CommandGetMaxNumber(projectId);
				command = DataPortal.Execute(command);
				return command.MaxNumber;
			}

			public static async Task<int> ExecuteAsync(Guid projectId)
			{
				var cmd = new CommandGetMaxNumber(projectId);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.MaxNumber;
			}

			public Guid ProjectId { get; private set; }
			public int MaxNumber { get; private set; }

			private void Create(Guid projectId)
			{
				this.ProjectId = projectId;
			}

			public CommandGetMaxNumber(Guid projectId)
			{
				Create(projectId);
			}

			public CommandGetMaxNumber()
			{
			}

			protected override void DataPortal_Execute()
			{
				using (var dataEf = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Note: Return null if there are no items in the database.
					var maxNumber = dataEf.OutIssues.Where(
						i => i.ProjectId == this.ProjectId)
						.Select(i => (int?)i.Number).Max();
					// MaxNumber stays at its default of 0 when there are no rows.
					if (maxNumber.HasValue) this.MaxNumber = maxNumber.Value;
				}
			}
		}

		protected int MaxNumber
		{
			get
			{
				try
				{
					// Any failure is dumped and gives 0, so a new issue then starts at 1.
					var result = OutIssue.CommandGetMaxNumber.Execute(this.m_projectId);
					return result;
				}
				catch (Exception ex)
				{
					ex.Dump();
					return 0;
				}
			}
		}

		#endregion // Non-ActiveX Data Access 

		#endregion // Data Access

		#region Private Members

		private Guid m_id;
		private Guid m_projectId;

		protected override string FriendlyNameSingular { get { return StringsCtb.OutIssue; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.OutIssues; } }

		private DateTime m_lastChanged;

		/// <summary>
		/// Set to the current UTC time when the object is built; DataPortal_Fetch replaces it with
		/// the stored date.
		/// </summary>
		private DateTime m_date = DateTime2.UtcNow0;

		/// <summary>
		/// Caches marked NotUndoable are left out of CSLA's undo snapshots, so CancelEdit does not
		/// roll them back. m_formattedNumber has no such mark and takes part in undo.
		/// </summary>
		[NotUndoable]
		private Guid[] m_companyIds = null;

		private string m_formattedNumber = null;

		[NotUndoable]
		private IProjectConfig m_project;

		[NotUndoable]
		private DrawingList m_drawings = null;

		[NotUndoable]
		private DrawingRevisionRelatedFileList m_relatedFiles = null;

		/// <summary>
		/// Keyed by document collection id. The load, get, check and reload methods use a lock on
		/// this dictionary, while the enumerating methods read it without one.
		/// </summary>
		[NotUndoable]
		private Dictionary<Guid, DocumentRevisionList> m_documentRevisionLists = new Dictionary<Guid, DocumentRevisionList>();

		private const string OK = "OK";

		#endregion // Private Members
	}
}
