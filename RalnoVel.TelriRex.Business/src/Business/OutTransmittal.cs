/*
 * Represents one outgoing transmittal inside an issue as a CSLA child object, and drives the file
 * and email work done for it. Child_Fetch builds the item list from the stored row in four groups:
 * drawing revisions, related files, document revisions and plain files. It then re-sorts them all
 * by SortValue. Child_Insert queues the row and then saves any loaded items. Folder, zip and
 * advice paths all come from the parent OutIssue's folder and the formatted Number, so Parent must
 * be an OutTransmittals with its OutIssue set. The action methods (CreateAdvice, CreateZip,
 * CopyItemFiles, SendEmail) work on those paths and set flags that are kept only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.Office;
using Dravidor.Poco;
using Dravidor.SqlClient;
using RalnoVel.TelriRex.DalEf;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Mail;
using Dravidor.CslaExtensions;
using System.Text;
using Dravidor.Cooperative.DalEf;
using System.IO;
using DbApp = RalnoVel.TelriRex.DalEf.EfDbContext;
using ConnectionStringHelper = Dravidor.Cooperative.Business.ConnectionStringHelper;
namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class OutTransmittal : SelectableBusinessBase<OutTransmittal>, ISelectable
	{
		#region Csla Stuff
		// Factory Methods

		internal static OutTransmittal NewOutTransmittal(int number)
		{
			// CreateChild runs Child_Create with this number, so the new transmittal gets a fresh
			// Guid and the given number.
			return DataPortal.CreateChild<OutTransmittal>(number);
		}

		internal static OutTransmittal GetOutTransmittal(IProjectConfig project, RalnoVel.TelriRex.DalEf.OutTransmittal data)
		{
			return DataPortal.FetchChild<OutTransmittal>(project, data);
		}

		public OutTransmittal()
		{
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsCtb.OutTransmittal; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsCtb.OutTransmittals; }
		}

		/// <summary>
		/// RunLocal keeps creation on the calling side, since it only sets fields and needs no
		/// database.
		/// </summary>
		[RunLocal]
		private void Child_Create(int number)
		{
			m_id = Guid.NewGuid();
			m_number = number;
			// Runs the rules once so the broken-rule state matches the newly created values.
			BusinessRules.CheckRules();
		}

		private void Child_Fetch(IProjectConfig project, RalnoVel.TelriRex.DalEf.OutTransmittal data)
		{
			m_id = data.Id;
			m_outIssueId = data.OutIssueId;
			m_number = data.Number;

			using (var dbContextManager = DbContextManager<DbApp>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = dbContextManager.DbContext;

				var transmittalItemData = new List<OutTransmittalItemData>();

				// Walks each item from revision to drawing, drawing base and job base, and orders
				// the items by drawing base number.
				var itemsWithDrawings =
					from item in data.OutTransmittalItems 
					where item.DrawingRevisionId.HasValue 
					let r = item.DrawingRevision
					let d = r.Drawing
					let b = d.DrawingBase
					let j = b.JobBase
					orderby b.Number 
					select new
					{ 
						OutTransmittalItem = item, 
						JobNumber = j.Number, 
						JobName = j.Name, 
						JobInternalName = j.InternalName, 
						r.DrawingId, 
						DrawingNumber = b.Number, 
						r.Construction, 
						r.Tender, 
						r.Approval, 
						r.Preliminary, 
						r.WorkInProgress, 
						r.CheckPrint, 
						r.AsBuilt, 
						r.IsRedundant, 
						d.AlternativeNumber, 
						r.AlternativeCode, 
						d.Title1, 
						d.Title2, 
						d.Title3,
						d.Title4
					};

				foreach (var item in itemsWithDrawings)
				{
					// The revision code is built by DrawingRevision.FormatCode from the status
					// flags. An empty Title1 falls back to the project name and an empty Title2
					// falls back to the job name.
					var itemData = new OutTransmittalItemData(item.OutTransmittalItem, item.JobNumber, item.JobName, item.JobInternalName, (Guid?)item.DrawingId, item.DrawingNumber, DrawingRevision.FormatCode(project, item.Construction, item.Tender, item.Approval, item.Preliminary, item.WorkInProgress, (CheckPrint)item.CheckPrint, item.AsBuilt, item.IsRedundant.ToValue()), item.AlternativeNumber, item.AlternativeCode, item.Title1 == string.Empty ? project.Name : item.Title1, item.Title2 == string.Empty ? item.JobName : item.Title2, item.Title3, item.Title4);
					transmittalItemData.Add(itemData);
				}

				// Related-file items keep only the related file's code and are ordered by file
				// name.
				var itemsWithRelatedFiles =
						  from item in data.OutTransmittalItems
						  where item.DrawingRevisionRelatedFileId.HasValue
						  orderby item.FileName
						  select new
						  {
							  OutTransmittalItem = item,
							  item.DrawingRevisionRelatedFile.Code
						  };

				foreach (var item in itemsWithRelatedFiles)
				{
					var itemData = new OutTransmittalItemData(item.OutTransmittalItem, item.Code);
					transmittalItemData.Add(itemData);
				}

				// Document items are ordered by document number, then by file name.
				var itemsWithDocuments =
						  from item in data.OutTransmittalItems
						  where item.DocumentRevisionId.HasValue
						  let r = item.DocumentRevision
						  let d = r.Document
						  orderby d.Number, item.FileName
						  select new { OutTransmittalItem = item, r.DocumentId, DocumentNumber = r.Document.Number, DocumentCode = r.Code, d.AlternativeNumber, d.Title1, d.Title2, d.Title3, d.Title4 };

				foreach (var item in itemsWithDocuments)
				{
					var itemData = new OutTransmittalItemData(item.OutTransmittalItem, (Guid?)item.DocumentId, item.DocumentNumber, item.DocumentCode, item.AlternativeNumber, item.Title1, item.Title2, item.Title3, item.Title4);
					transmittalItemData.Add(itemData);
				}

				// Items with none of the three links are plain files with no drawing or document
				// data.
				var items4 =
						  from item in data.OutTransmittalItems
						  where !item.DrawingRevisionId.HasValue && !item.DrawingRevisionRelatedFileId.HasValue && !item.DocumentRevisionId.HasValue
						  orderby item.FileName
						  select item;

				foreach (var item in items4)
				{
					var itemData = new OutTransmittalItemData(item);
					transmittalItemData.Add(itemData);
				}

				// The final order comes from SortValue. Because OrderBy is stable, the per-group
				// order only matters between items with equal SortValue.
				var transmittalItemDataArray = transmittalItemData.OrderBy(i => i.SortValue).ToArray();

				// LoadProperty sets the child list without running rules or marking the object
				// changed.
				LoadProperty(ItemsProperty, TransmittalItems.GetTransmittalItems(transmittalItemDataArray));
			}
		}

		private void Child_Insert(OutIssue issue)
		{
			// The parent issue's Id becomes the foreign key of the row written below.
			m_outIssueId = issue.Id;

			using (var dbContextManager = DbContextManager<DbApp>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = dbContextManager.DbContext;

				var data = new RalnoVel.TelriRex.DalEf.OutTransmittal();
				data.Id = m_id;
				data.OutIssueId = m_outIssueId;
				data.Number = m_number;
				// The row is appended to the context's batch processor rather than written with
				// its own save call here.
				dbContext.BatchProcessor.AppendInsertCommand(data);

				// The list is saved only if it was ever loaded. Reading Items here instead would
				// create and save an empty list.
				if (FieldManager.FieldExists(ItemsProperty))
					DataPortal.UpdateChild(ReadProperty(ItemsProperty), this);
			}
		}

		#endregion

		#region Properties

		private Guid m_id;
		private Guid m_outIssueId;
		/// <summary>
		/// Stays 1 until Child_Create or Child_Fetch assigns the real number.
		/// </summary>
		private int m_number = 1;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[System.ComponentModel.DataObjectField(true, true)]
		public Guid Id
		{
			get
			{
				return GetProperty(IdProperty, m_id);
			}
		}

		public static readonly PropertyInfo<Guid> OutIssueIdProperty = RP<Guid>(p => p.OutIssueId, StringsCtb.OutIssue);
		public Guid OutIssueId
		{
			get
			{
				return GetProperty(OutIssueIdProperty, m_outIssueId);
			}
		}

		public OutTransmittals OutTransmittals
		{
			get
			{
				// Throws InvalidCastException if the parent is another type, and returns null when
				// there is no parent.
				return (OutTransmittals)Parent;
			}
		}

		public OutIssue OutIssue
		{
			get
			{
				return OutTransmittals.OutIssue;
			}
		}

		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		public string Number
		{
			// For example, issue "A12" with m_number 3 gives "A12-03". Padding only sets a minimum
			// width, so 123 gives "A12-123".
			get {return FormatNumber(this.OutIssue.ToString(), m_number);}
		}

		public static string FormatNumber(string issueNumber, int transmittalNumber)
		{
			return (issueNumber + "-" + PadNumber(transmittalNumber));
		}

		static private string PadNumber(int number)
		{
			return number.ToString().PadLeft(2, '0');
		}

		public string ZipFileName
		{
			// For example, folder C:\X and number A12-03 give C:\X\A12-03.zip, placed beside the
			// transmittal's folder.
			get {return GetZipFileName(this.OutIssue.FolderPath, Number);}
		}

		public static string GetZipFileName(string issueFolder, string number)
		{
			return Path.Combine(issueFolder, number + ".zip");
		}

		public string FolderPath
		{
			get { return Path.Combine(this.OutIssue.FolderPath, Number); }
		}

		public string AdviceFileNameDocx
		{
			// The advice file sits in the issue folder, named as the number, a space, the
			// lower-cased TransmittalAdvice text and ".docx".
			get { return Path.Combine(this.OutIssue.FolderPath, Number + " " + StringsCtb.TransmittalAdvice.ToLower() + ".docx"); }
		}

		public string AdviceFileNamePdf
		{
			get { return Path.ChangeExtension(AdviceFileNameDocx, ".pdf"); }
		}

		public string AdviceFileNameDocxOrPdf
		{
			// Prefers the PDF when it exists. If the check throws, the exception is dumped and the
			// docx path is returned, whether or not that file exists.
			get {
				try
				{
					var pdfPath = AdviceFileNamePdf;
					if (File.Exists(pdfPath))
						return pdfPath;
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
				return AdviceFileNameDocx;
			}
		}

		public static readonly PropertyInfo<string> AdviceFileNameDocxOrPdfProperty = RP<string>(p => p.AdviceFileNameDocxOrPdf);

		/// <summary>
		/// The advice path depends on the issue folder, so a folder change must raise a change
		/// notice for it too.
		/// </summary>
		internal void OnFolderPathPropertyChanged()
		{
			OnPropertyChanged(AdviceFileNameDocxOrPdfProperty);
		}

		public bool IsAdviceSaved
		{
			get 
			{
				// A new transmittal reports no saved advice without touching the file system.
				if (IsNew)
					return false;

				try
				{
					return File.Exists(AdviceFileNameDocx);
				}
				catch (Exception ex)
				{
					ex.Dump();
				}

				return false;
			}
		}

		/// <summary>
		/// The folder is created first because the creator writes the docx there. A successful PDF
		/// conversion afterwards makes AdviceFileNameDocxOrPdf switch to the PDF.
		/// </summary>
		public void CreateAdvice(OutIssueAdviceTemplate template)
		{
			Directory.CreateDirectory(this.OutIssue.FolderPath);

			using (var creator = new TransmittalAdviceCreator(this.OutIssue, this, template))
			{
				creator.Create();
			}

			DocxConverter.TrySaveAsPdf(AdviceFileNameDocx);
		}

		public string NofM
		{
			get {return OutTransmittals.GetNofM(this);}
		}

		public static readonly PropertyInfo<TransmittalItems> ItemsProperty = RegisterProperty<TransmittalItems>(p => p.Items, StringsBiz.Items, RelationshipTypes.Child);
		/// <summary>
		/// Creates an empty list on first read, so Items is never null.
		/// </summary>
		public TransmittalItems Items
		{
			get
			{
				if (!FieldManager.FieldExists(ItemsProperty))
					LoadProperty(ItemsProperty, TransmittalItems.NewTransmittalItems());
				return GetProperty(ItemsProperty);
			}
		}

		public override string ToString()
		{
			return Number;
		}

		public bool IsZipFileSaved {get; private set;}

		public bool IsFilesUploaded
		{
			get;
			internal set;
		}

		public bool IsWebPortalDetailsUploaded
		{
			get;
			internal set;
		}

		/// <summary>
		/// Overwrites any existing zip at ZipFileName. The zip gets one entry per distinct item
		/// file plus the advice file.
		/// </summary>
		public void CreateZip()
		{
			bool organiseZipByItemCategories = this.OutIssue.OrganiseZipByItemCategories;

			using (var os = new ZipOutputStream(File.Create(ZipFileName)))
			{
				// Level 9 is the strongest compression.
				os.SetLevel(9);

				byte[] buffer = new byte[4096];

				ZipEntryItems zipEntryItems = new ZipEntryItems();

				foreach (var item in Items)
				{
					// Duplicates are found by source path, ignoring case under the current
					// culture. Two items with the same path but different names give one entry,
					// under the first name.
					if (!zipEntryItems.Contains(item.FilePath))
						zipEntryItems.Add(item.FileName, item.FilePath, item.Category);
				}

				var adviceFileInfo = new FileInfo(AdviceFileNameDocxOrPdf);
				// The advice file has a null category, so it stays at the zip root even when
				// entries are organised by category. It is added without the duplicate check.
				zipEntryItems.Add(adviceFileInfo.Name, adviceFileInfo.FullName, null);

				foreach (var zipEntryItem in zipEntryItems)
				{
					using (var fileStream = File.OpenRead(zipEntryItem.FilePath))
					{
						var fileInfo = new FileInfo(zipEntryItem.FilePath);
						var entry = new ZipEntry(zipEntryItem.GetNameOrCategorySlashName(organiseZipByItemCategories))
						{
							Size = fileInfo.Length,
							DateTime = fileInfo.LastWriteTimeUtc,
						};

						os.PutNextEntry(entry);

						int numRead;
						// The loop stops after a read returns 0. That final Write writes zero
						// bytes.
						do
						{
							numRead = fileStream.Read(buffer, 0, buffer.Length);
							os.Write(buffer, 0, numRead);
						}
						while (numRead > 0);
					}
				}

			}

			// Set only when every entry was written without an exception.
			IsZipFileSaved = true;
		}

		internal class ZipEntryItems : List<ZipEntryItem>
		{
			public bool Contains(string filePath)
			{
				foreach (var zipEntryItem in this)
				{
					if (zipEntryItem.FilePath.Equals(filePath, s_stringComparison))
						return true;
				}
				return false;
			}

			public void Add(string name, string filePath, string category)
			{
				var zipEntryItem = new ZipEntryItem(name, filePath, category);

				Add(zipEntryItem);
			}
		}

		internal class ZipEntryItem
		{
			public string Name {get; private set;}
			public string FilePath {get; private set;}
			public string Category {get; private set;}
			public string CategorySlashName
			{
				get
				{
					// For example, category "Drawings" and name "a.pdf" give "Drawings\a.pdf",
					// with a backslash as separator.
					if (string.IsNullOrEmpty(Category))
						return Name;
					else
						return Category + "\\" + Name;
				}
			}
			public string GetNameOrCategorySlashName(bool includeCategory)
			{
				if (includeCategory)
					return CategorySlashName;
				else
					return Name;
			}

			public ZipEntryItem(string name, string filePath, string category)
			{
				Name = name;
				FilePath = filePath;
				Category = category;

				// Characters that PathHelper treats as illegal are replaced, since the category
				// becomes a folder name in the zip.
				if (!string.IsNullOrEmpty(Category))
					Category = PathHelper.ReplaceIllegalChar(Category, true, false);
			}
		}

		/// <summary>
		/// Used by ZipEntryItems.Contains for case-insensitive path matching.
		/// </summary>
		static private readonly StringComparison s_stringComparison = StringComparison.CurrentCultureIgnoreCase;

		public bool IsItemFilesCopied {get; private set;}

		/// <summary>
		/// Copies each item into the transmittal folder under its FileName, overwriting. If two
		/// items share a FileName, the later one replaces the earlier.
		/// </summary>
		public void CopyItemFiles()
		{
			var transmittalFolder = FolderPath;
			Directory.CreateDirectory(transmittalFolder);

			foreach (var item in Items)
			{
				var sourcePath = item.FilePath;
				var destinationPath = Path.Combine(transmittalFolder, item.FileName);
				File.Copy(sourcePath, destinationPath, overwrite: true);
			}

			IsItemFilesCopied = true;
		}

		public bool EmailSent {get; private set;}

		public void SendEmail()
		{
			var emailRecipients = this.OutIssue.GetEmailRecipients(false, false);
			SendEmail(emailRecipients);
		}

		public void SendEmail(IRecipientEmail emailRecipient)
		{
			var emailRecipients = new List<IRecipientEmail>();
			emailRecipients.Add(emailRecipient);
			SendEmail(emailRecipients);
		}

		private void SendEmail(IList<IRecipientEmail> emailRecipients)
		{
			// DontSend, and any value not listed, sends nothing and leaves EmailSent false.
			switch (this.OutIssue.EmailType)
			{
				case OutIssueEmailType.DontSend:
					break;
				case OutIssueEmailType.SendNowWithTelriRex:
					SendEmailNowWithTelriRex(emailRecipients);
					break;
				case OutIssueEmailType.SendWithOutlook:
					SendEmailWithOutlook(emailRecipients);
					break;
			}
		}

		private void SendEmailNowWithTelriRex(IList<IRecipientEmail> emailRecipients)
		{
			// An empty list, or a message that ends up with no recipients, returns without setting
			// EmailSent.
			if (emailRecipients.Count == 0)
				return;

			MailMessage mailMessage = this.OutIssue.CreateMailMessage(emailRecipients, isWebPortalEmail: false);
			if (!mailMessage.HasRecipients())
				return;

			AttachmentCollection attachments = mailMessage.Attachments;

			// The zip is attached if it exists. Otherwise each item is attached from the
			// transmittal folder, so those copies are expected to have been made by CopyItemFiles.
			if (File.Exists(ZipFileName))
			{
				var attachment = new Attachment(ZipFileName);
				attachments.Add(attachment);
			}
			else
			{
				string transmittalFolder = FolderPath;

				foreach (var item in Items)
				{
					var attachmentPath = Path.Combine(transmittalFolder, item.FileName);
					var attachment = new Attachment(attachmentPath);
					attachments.Add(attachment);
				}
			}

			mailMessage.Subject = GetMailMessageSubject();
			mailMessage.Body = GetMailMessageBody();
			mailMessage.IsBodyHtml = false;

			// The message is added to the outbox, so EmailSent means queued, not delivered.
			EmailManager.Instance.AddToOutbox(new EmailToSend(mailMessage));
			EmailSent = true;
		}

		private void SendEmailWithOutlook(IList<IRecipientEmail> emailRecipients)
		{
			if (emailRecipients.Count == 0)
				return;

			// Chooses attachments the same way as the direct send: the zip if present, otherwise
			// the copied item files.
			var outlookEmail = this.OutIssue.CreateOutlookEmail(emailRecipients, useTemplate: false, isWebPortalEmail: false);
			var attachments = outlookEmail.Attachments;

			if (File.Exists(ZipFileName))
				attachments.Add(ZipFileName);
			else
			{
				string transmittalFolder = FolderPath;

				foreach (var item in Items)
				{
					var attachmentPath = Path.Combine(transmittalFolder, item.FileName);
					attachments.Add(attachmentPath);
				}
			}

			outlookEmail.Subject = GetMailMessageSubject();
			outlookEmail.Body = GetMailMessageBody();
			outlookEmail.IsBodyHtml = false;

			outlookEmail.SendMail(true); // as OutIssue: Outlook handles save to Sent Items.
			EmailSent = true;
		}

		private string GetMailMessageSubject()
		{
			// For example, project "P1" and number "A12-03" give "P1 - Transmittal A12-03". A
			// project alternative number "J9" adds a prefix, giving "J9 - P1 - Transmittal
			// A12-03".
			var subject = this.OutIssue.Project + " - " + StringsCtb.Transmittal + " " + Number;

			var jobNumber = this.OutIssue.Project.AlternativeNumber;
			if (jobNumber != string.Empty)
				subject = jobNumber + " - " + subject;

			return subject;
		}

		private string GetMailMessageBody()
		{
			StringBuilder builder = new StringBuilder();

			IProjectConfig project = this.OutIssue.Project;

			string jobNumberPrefix = project.ToString();
			string alternativeNumber = project.AlternativeNumber;

			if (alternativeNumber != string.Empty)
				jobNumberPrefix = alternativeNumber + " - " + jobNumberPrefix;

			builder.AppendLine(jobNumberPrefix);

			builder.AppendLine(StringsCtb.Issue + " " + this.OutIssue.ToString());
			// Formats the raw transmittal number and the issue's transmittal count through the
			// NofM resource, for example 2 and 3.
			builder.AppendLine(StringsCtb.Transmittal + " " + string.Format(StringsBiz.NofM, m_number, this.OutIssue.Transmittals.Count));

			builder.AppendLine(this.OutIssue.Subject);

			return builder.ToString();
		}

		#endregion

		#region Business & Validation Rules

		/// <summary>
		/// Only the base rules apply; no extra rules are added here.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		#endregion

	}
}
