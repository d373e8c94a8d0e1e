/*
 * Represents one file listed on an outgoing transmittal as a CSLA child object, built from a plain
 * file path, a drawing, a drawing-related file or a document revision, or reloaded from an
 * OutTransmittalItemData bundle. Each static factory hands its arguments to DataPortal, which runs
 * the Child_Create or Child_Fetch overload whose parameters match. Apart from Quantity, every
 * property is set only while creating or fetching. Quantity is the one editable value, and a
 * business rule holds it at 1 or more. Child_Insert stores only the ids, file name and quantity,
 * so on a later fetch the job, number and title values come from the joined data instead.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Text;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Serialization.Mobile;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
		[Serializable]
		public class OutTransmittalItem : CtBusinessBase<OutTransmittalItem>
		{
				public Guid Id { get; private set; }
				public Guid OutTransmittalId { get; private set; }
				public string FileName { get; private set; }
				public string FilePath { get; private set; }
				public string JobNumber { get; private set; }
				public string JobName { get; private set; }
				public string JobInternalName { get; private set; }
				public string JobNameOrInternalName { get; private set; }
				public Guid? DrawingId { get; private set; }
				public Guid? DrawingRevisionId { get; private set; }
				public Guid? DrawingRevisionRelatedFileId { get; private set; }
				public string DrawingRevisionRelatedFileCode { get; private set; }
				public Guid? DocumentId { get; private set; }
				public Guid? DocumentRevisionId { get; private set; }
				public string Number { get; private set; }
				public string RevisionCode { get; private set; }
				public string AlternativeNumber { get; private set; }
				public string RevisionAlternativeCode { get; private set; }
				public string Category { get; private set; }
				public string Title1 { get; private set; }
				public string Title2 { get; private set; }
				public string Title3 { get; private set; }
				public string Title4 { get; private set; }

				/// <summary>
				/// Falls back to FileName when Number is null or empty. For example, an item
				/// created from a bare file path has Number set to String.Empty, so its file name
				/// is shown instead.
				/// </summary>
				public string NumberOrFileName
				{
						get
						{
								if (!String.IsNullOrEmpty(Number))
										return Number;

								return FileName;
						}
				}

				public string TitlesMultiLine
				{
						get
						{
								// Gives the same text as GetTitlesMultiline with all four flags
								// true: Title1 goes in through AppendIfNotEmpty, and the later
								// titles go in through the line-break helper, in order.
								var sb = new StringBuilder();

								sb.AppendIfNotEmpty(Title1);
								sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title2);
								sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title3);
								sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title4);
								return sb.ToString();
						}
				}

				/// <summary>
				/// Each flag gates one title on its own, and the shown titles keep the order Title1
				/// to Title4. Title1 is the only title added without the line-break helper.
				/// </summary>
				public string GetTitlesMultiline(bool showTitle1, bool showTitle2, bool showTitle3, bool showTitle4)
				{
						var sb = new StringBuilder();

						if (showTitle1)
							sb.AppendIfNotEmpty(Title1);

						if (showTitle2)
							sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title2);

						if (showTitle3)
							sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title3);

						if (showTitle4)
							sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(Title4);

						return sb.ToString();
				}

				public string Type
				{
						get
						{
								// The ids are checked in priority order: drawing, then
								// drawing-related file, then document. An item built from a plain
								// file path has none of these ids, so it reports Attachment.
								if (DrawingId.HasValue)
										return StringsScb.Drawing;

								if (DrawingRevisionRelatedFileId.HasValue)
										return DrawingRevisionRelatedFileCode;

								if (DocumentId.HasValue)
										return StringsBiz.Document;

								return StringsBiz.Attachment;
						}
				}

				public int Quantity
				{
						// Goes through CSLA GetProperty and SetProperty on the private backing
						// field, so a change is tracked and the MinValue rule on QuantityProperty
						// is checked again.
						get { return GetProperty(QuantityProperty, m_quantity); }
						set { SetProperty(QuantityProperty, ref m_quantity, value); }
				}

				private void TryParseNumberAndRevision()
				{
						// Parses the file name without its extension. On success, Number and
						// RevisionCode are overwritten; on failure, they keep whatever value they
						// already had.
						var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(FileName);

						string number;
						string revisionCode;

						if (DocumentUtilities.TryParseNumberAndRevisionWithSimplePrefixAndSuffix(fileNameWithoutExtension, out number, out revisionCode))
						{
								Number = number;
								RevisionCode = revisionCode;
						}
				}

				protected override void AddBusinessRules()
				{
						base.AddBusinessRules();
						// A quantity of 0 or less makes the item invalid. The backing field starts
						// at 1, so new items pass this rule.
						BusinessRules.AddRule(new MinValue<Int32>(QuantityProperty, 1));
				}

				#region Factory Methods

				internal static OutTransmittalItem NewOutTransmittalItem(string filePath)
				{
						// CreateChild picks the Child_Create overload whose parameters match these
						// arguments. The other factory overloads work the same way, and the fetch
						// factory below goes to Child_Fetch.
						return DataPortal.CreateChild<OutTransmittalItem>(filePath);
				}

				internal static OutTransmittalItem NewOutTransmittalItem(DrawingInfo drawingInfo, DrawingExtension fileType, Boolean useAlternativeNumber)
				{
						return DataPortal.CreateChild<OutTransmittalItem>(drawingInfo, fileType, useAlternativeNumber);
				}

				internal static OutTransmittalItem NewOutTransmittalItem(DrawingRevisionRelatedFileInfo drawingRevisionRelatedFileInfo)
				{
						return DataPortal.CreateChild<OutTransmittalItem>(drawingRevisionRelatedFileInfo);
				}

				internal static OutTransmittalItem NewOutTransmittalItem(DocumentRevisionInfo documentRevisionInfo, Boolean pdf, Boolean useAlternativeNumber)
				{
						return DataPortal.CreateChild<OutTransmittalItem>(documentRevisionInfo, pdf, useAlternativeNumber);
				}

				internal static OutTransmittalItem GetOutTransmittalItem(OutTransmittalItemData data)
				{
						return DataPortal.FetchChild<OutTransmittalItem>(data);
				}

				[RunLocal]
				private void Child_Create(string filePath)
				{
						// Sets every descriptive string to String.Empty so the getters return
						// empty text rather than null. The drawing-related file id and code are
						// left unset.
						Id = Guid.NewGuid();
						FilePath = filePath;
						FileName = Path.GetFileName(FilePath);
						JobNumber = String.Empty;
						JobName = String.Empty;
						JobInternalName = String.Empty;
						JobNameOrInternalName = String.Empty;
						DrawingId = null;
						DrawingRevisionId = null;
						DocumentId = null;
						DocumentRevisionId = null;
						Number = String.Empty;
						RevisionCode = String.Empty;
						AlternativeNumber = String.Empty;
						RevisionAlternativeCode = String.Empty;
						Category = String.Empty;
						Title1 = String.Empty;
						Title2 = String.Empty;
						Title3 = String.Empty;
						Title4 = String.Empty;
				}

				[RunLocal]
				private void Child_Create(DrawingInfo drawing, DrawingExtension fileType, Boolean useAlternativeNumber)
				{
						Id = Guid.NewGuid();
						DrawingId = drawing.Id;
						DrawingRevisionId = drawing.CurrentRevisionId;
						JobNumber = drawing.JobNumber.ToString();
						JobName = drawing.JobName;
						JobInternalName = drawing.JobInternalName;
						JobNameOrInternalName = drawing.JobNameOrInternalName;
						Number = drawing.Number.Value;
						RevisionCode = drawing.CurrentRevisionCode.ToString();
						AlternativeNumber = drawing.AlternativeNumber.ToString().Trim();
						RevisionAlternativeCode = drawing.RevisionAlternativeCode.ToString().Trim();
						Category = drawing.Category;
						Title1 = drawing.Title1;
						Title2 = drawing.Title2;
						Title3 = drawing.Title3;
						Title4 = drawing.Title4;

						// Only the Dwg, Dwf and Pdf cases set FilePath, and FileName is then taken
						// from whichever path was chosen.
						switch (fileType)
						{
								case DrawingExtension.Dwg:
										FilePath = drawing.DwgFileName;
										break;

								case DrawingExtension.Dwf:
										FilePath = drawing.DwfFileName;
										break;

								case DrawingExtension.Pdf:
										FilePath = drawing.PdfFileName;
										break;
						}

						FileName = Path.GetFileName(FilePath);

						// Rewrites the file name with the alternative identifiers, using
						// string.Replace, which swaps every occurrence. For example, with Number
						// "A-100", AlternativeNumber "X-7" and FileName "A-100 r.dwg", the name
						// becomes "X-7 r.dwg".
						if (useAlternativeNumber)
						{
								if (AlternativeNumber != String.Empty)
										FileName = FileName.Replace(Number, AlternativeNumber);

								if (RevisionAlternativeCode != String.Empty)
								{
										// The drawing's project from ObjectCache goes into
										// FormatRevisionCodeForName for both codes, so the current
										// and alternative revision codes are formatted the same
										// way before one replaces the other in the name.
										var project = ObjectCache.Project.Get(drawing.ProjectId);
										var revisionCodeFormatted = Drawing.FormatRevisionCodeForName(project, RevisionCode);
										var revisionAlternativeCodeFormatted = Drawing.FormatRevisionCodeForName(project, RevisionAlternativeCode);
										FileName = FileName.Replace(revisionCodeFormatted, revisionAlternativeCodeFormatted);
								}
						}
				}

				[RunLocal]
				private void Child_Create(DrawingRevisionRelatedFileInfo drawingRevisionRelatedFileInfo)
				{
						// Number and RevisionCode start empty, and TryParseNumberAndRevision may
						// then fill them from the file name. Drawing and document ids stay null,
						// so Type reports the related file's code.
						Id = Guid.NewGuid();
						DrawingRevisionRelatedFileId = drawingRevisionRelatedFileInfo.Id;
						DrawingRevisionRelatedFileCode = drawingRevisionRelatedFileInfo.Code.ToString();
						JobNumber = String.Empty;
						JobName = String.Empty;
						JobInternalName = String.Empty;
						JobNameOrInternalName = String.Empty;
						Number = String.Empty;
						RevisionCode = String.Empty;
						AlternativeNumber = String.Empty;
						RevisionAlternativeCode = String.Empty;
						Category = drawingRevisionRelatedFileInfo.Category.ToString();
						Title1 = String.Empty;
						Title2 = String.Empty;
						Title3 = String.Empty;
						Title4 = String.Empty;
						FilePath = drawingRevisionRelatedFileInfo.FilePath;
						FileName = Path.GetFileName(FilePath);
						TryParseNumberAndRevision();
				}

				[RunLocal]
				private void Child_Create(DocumentRevisionInfo documentRevisionInfo, Boolean pdf, Boolean useAlternativeNumber)
				{
						Id = Guid.NewGuid();
						// The pdf flag chooses between the revision's PDF path and its native file
						// path.
						if (pdf)
								FilePath = documentRevisionInfo.RevisionPdfFilePath;
						else
								FilePath = documentRevisionInfo.RevisionFilePath;
						FileName = Path.GetFileName(FilePath); 
						DocumentId = documentRevisionInfo.DocumentId;
						JobNumber = String.Empty;
						JobName = String.Empty;
						JobInternalName = String.Empty;
						JobNameOrInternalName = String.Empty;
						Number = documentRevisionInfo.Number.Value;
						DocumentRevisionId = documentRevisionInfo.Id;
						RevisionCode = documentRevisionInfo.RevisionCode;
						AlternativeNumber = documentRevisionInfo.AlternativeNumber.Value.Trim();
						// Documents carry no alternative revision code, so only the number can be
						// swapped into the file name below.
						RevisionAlternativeCode = String.Empty;
						Category = documentRevisionInfo.Category;
						Title1 = documentRevisionInfo.Title1;
						Title2 = documentRevisionInfo.Title2;
						Title3 = documentRevisionInfo.Title3;
						Title4 = documentRevisionInfo.Title4;

						var currentFileName = Path.GetFileName(FilePath);

						// For example, with Number "D-5" and AlternativeNumber "ALT5", the name
						// "D-5.docx" becomes "ALT5.docx". When the alternative number is empty,
						// the original name is kept.
						if (useAlternativeNumber && AlternativeNumber != String.Empty)
								FileName = currentFileName.Replace(Number, AlternativeNumber);
						else
								FileName = currentFileName;
				}

				private void Child_Fetch(OutTransmittalItemData data)
				{
						// Ids, FileName and quantity come from the stored row
						// (data.OutTransmittalItem). Job, drawing and document details, number and
						// titles come from the joined values in data. Category is not set by this
						// method.
						var dataProvider = data.OutTransmittalItem;

						Id = dataProvider.Id;
						OutTransmittalId = dataProvider.OutTransmittalId;
						FileName = dataProvider.FileName;
						JobNumber = data.JobNumber;
						JobName = data.JobName;
						JobInternalName = data.JobInternalName;
						JobNameOrInternalName = data.JobNameOrInternalName;
						DrawingId = data.DrawingId;
						DrawingRevisionId = dataProvider.DrawingRevisionId;
						DrawingRevisionRelatedFileId = dataProvider.DrawingRevisionRelatedFileId;
						DrawingRevisionRelatedFileCode = data.DrawingRevisionRelatedFileCode;
						DocumentId = data.DocumentId;
						DocumentRevisionId = dataProvider.DocumentRevisionId;
						Number = data.Number;
						RevisionCode = data.RevisionCode;
						AlternativeNumber = data.AlternativeNumber;
						RevisionAlternativeCode = data.RevisionAlternativeCode;
						Title1 = data.Title1;
						Title2 = data.Title2;
						Title3 = data.Title3;
						Title4 = data.Title4;
						// Assigned straight to the backing field, so loading bypasses SetProperty
						// and its change tracking.
						m_quantity = dataProvider.Quantity;

						// Related-file data carries an empty Number and RevisionCode, so on every
						// fetch these are parsed again from the stored file name.
						if (DrawingRevisionRelatedFileId.HasValue)
								TryParseNumberAndRevision();
				}

				private void Child_Insert(OutTransmittal transmittal)
				{
						// The parent transmittal's Id becomes this row's foreign key.
						OutTransmittalId = transmittal.Id;

						// DbContextManager supplies a context for the connection string, and
						// disposing ctx at the end of the using block releases it.
						using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
						{
								var dbContext = ctx.DbContext;

								var item = new RalnoVel.TelriRex.DalEf.OutTransmittalItem
								{
										Id = Id,
										OutTransmittalId = OutTransmittalId,
										FileName = FileName,
										DrawingRevisionId = DrawingRevisionId,
										DrawingRevisionRelatedFileId = DrawingRevisionRelatedFileId,
										DocumentRevisionId = DocumentRevisionId,
										Quantity = m_quantity
								};

								// Within this method the insert is only queued on the context's
								// batch processor, not executed.
								dbContext.BatchProcessor.AppendInsertCommand(item);
						}
				}

				protected override string FriendlyNameSingular
				{
						get { return StringsBiz.Item; }
				}

				protected override string FriendlyNamePlural
				{
						get { return StringsBiz.Items; }
				}

				#endregion

				/// <summary>
				/// Defaults to 1 so that a newly created item meets the MinValue rule without any
				/// edit.
				/// </summary>
				private int m_quantity = 1;

				public static readonly PropertyInfo<int> NumberProperty = RP<int>(p => p.Number, StringsBiz.Number);
				/// <summary>
				/// This registration is what GetProperty, SetProperty and the MinValue rule use to
				/// identify Quantity.
				/// </summary>
				public static readonly PropertyInfo<int> QuantityProperty = RP<int>(p => p.Quantity, StringsBiz.Quantity);
		}
}
