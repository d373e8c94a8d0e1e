/*
 * Resolves the project, job, model and drawing that belong to the active AutoCAD document, and
 * wraps the loading and saving of these business objects. Ids are read from the per-document data
 * first and fall back to freshly re-read settings; the objects are then fetched by id on every
 * property read. Most TryGet members report a failure themselves, as a dialog or console message,
 * and return null or Guid.Empty. The internal Get, Save, Open and SetCurrentLayout methods instead
 * return an Error, null on success, for the caller to pass to ShowError. The class also finds
 * border block references in the current space, zooms the active view, switches between model and
 * paper space, opens DWG files through DocumentSwitcher and saves databases as AC1032 DWG.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Csla;
using Csla.Rules;
using RalnoVel.TelriRex.Business;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;
using Keyoti.RapidSpell;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

#pragma warning disable 1591

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class Manager
	{

		#region Constants

		public const string SPACE = " ";
		public const string CLEARALL = "\u0003\u0003";
		private const string D = "d";
		private const string DD = "dd";
		private const string DDD = "ddd";
		private const string DDDD = "dddd";
		private const string DASH = "-";

		internal const string NONE = "None";
		internal const string BACKGROUND_PLOT = "BackgroundPlot";
		internal const string IMAGE_FRAME = "ImageFrame";

		internal const string DWF_PC3 = "DWF6 ePlot.pc3";
		internal const string PDF_PC3 = "DWG To PDF.pc3";
		internal const string JPG_PC3 = "PublishToWeb JPG.pc3";
		internal const string PNG_PC3 = "PublishToWeb PNG.pc3";

		private const string TSD_DICTIONARY = "TSD_SteelDetailer";
		private const string MATERIALS = "Materials";
		private const string RELATED_FILES = "Related_Files";
		private const string LAYOUT = "Layout";
		private const string NC = "NC";
		private const string DXF = "DXF";

		private const short RELATED_FILE_NAME = 2;

		private const string SteelDetailerArx = "CallaTia.SteelDetailer.arx";

		#endregion

		#region Externals

		/// <summary>
		/// Bound to the native module by exact export name with Cdecl and Unicode marshalling, so
		/// the declaration must match the native export; the native return value is read as a
		/// PromptStatus.
		/// </summary>
		[DllImport("CallaTia.SteelDetailer.arx", EntryPoint = "DoMaterialDelete", ExactSpelling = true,
			CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern PromptStatus DoMaterialDelete();

		[DllImport("CallaTia.SteelDetailer.arx", EntryPoint = "DoMaterialScan", ExactSpelling = true,
			CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern PromptStatus DoMaterialScan();

		/// <summary>
		/// Unlike the two material entry points, this export's result comes back as a plain int.
		/// </summary>
		[DllImport("CallaTia.SteelDetailer.arx", EntryPoint = "ReprocessAllLayouts", ExactSpelling = true,
			CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int ReprocessAllLayouts();

		#endregion

		#region Settings

		/// <summary>
		/// A document with no data, or with an empty project id, takes the project from the
		/// settings, so documents not tied to a project still resolve the configured one.
		/// </summary>
		public static Guid ProjectId
		{
			get
			{
				DocumentData documentData = DocumentData.Current;
				if (documentData == null || documentData.ProjectId.IsEmpty())
					return TryGetCurrentProjectId();
				return documentData.ProjectId;
			}
		}

		public static Guid TryGetCurrentProjectId()
		{
			try
			{
				// The cache is invalidated before the read so a project id changed elsewhere is
				// picked up instead of a cached value.
				CtSettings.InvalidateCache();
				return CtSettings.Default.ProjectId;
			}
			catch (Exception ex)
			{
				// Failures are only logged to the console, and the caller gets Guid.Empty.
				CtlConsole.Instance.AddMessage(ex);
			}

			return Guid.Empty;
		}

		/// <summary>
		/// Nothing is cached here; each read resolves the id again and calls Project.GetProject.
		/// </summary>
		public static Project Project
		{
			get
			{
				Guid projectId = ProjectId;
				return TryGetProject(projectId);
			}
		}

		public static Project TryGetProject(Guid projectId)
		{
			try
			{
				// An empty id returns null without any message; only a loading exception shows an
				// error dialog.
				if (projectId.IsNotEmpty())
					return Project.GetProject(projectId);
			}
			catch (Exception e)
			{
				ShowError(new Error(e, StringsBiz.LoadingFailed, StringsBiz.Project));
			}

			return null;
		}

		/// <summary>
		/// Returns null on success and an Error when reading drawing.Project throws, in which case
		/// project stays null.
		/// </summary>
		internal static Error GetProject(Drawing drawing, out Project project)
		{
			project = null;

			try
			{
				project = drawing.Project;
			}
			catch (Exception e)
			{
				return new Error(e, StringsBiz.LoadingFailed, StringsBiz.Project);
			}

			return null;
		}

		public static Guid JobId
		{
			get
			{
				DocumentData documentData = DocumentData.Current;
				// Same fallback as ProjectId: per-document job id first, then the settings.
				if (documentData == null || documentData.JobId.IsEmpty())
					return TryGetCurrentJobId();
				return documentData.JobId;
			}
		}

		public static Guid TryGetCurrentJobId()
		{
			try
			{
				CtSettings.InvalidateCache();
				return CtSettings.Default.JobId;
			}
			catch (Exception)
			{
				// Do Nothing
			}

			return Guid.Empty;
		}

		public static Job Job
		{
			get
			{
				Guid jobId = JobId;
				return TryGetJob(jobId);
			}
		}

		public static Job TryGetJob(Guid jobId)
		{
			try
			{
				if (jobId.IsNotEmpty())
					return Job.GetJob(jobId);
			}
			catch (Exception e)
			{
				ShowError(new Error(e, StringsBiz.LoadingFailed, StringsScb.Job));
			}

			return null;
		}

		internal static Error GetJob(Drawing drawing, out Job job)
		{
			job = null;

			try
			{
				job = drawing.Job;
			}
			catch (Exception e)
			{
				return new Error(e, StringsBiz.LoadingFailed, StringsScb.Job);
			}

			return null;
		}

		/// <summary>
		/// Reads only the settings ids, not DocumentData, so the result can differ from the
		/// ProjectId and JobId properties. It stops at the first missing piece; project can be set
		/// while false is returned because the job is missing.
		/// </summary>
		public static bool TryGetCurrentProjectAndJob(out Project project, out Job job)
		{
			project = null;
			job = null;

			Guid projectId = TryGetCurrentProjectId();
			if (projectId.IsEmpty())
				return false;

			project = TryGetProject(projectId);
			if (project == null)
				return false;

			Guid jobId = TryGetCurrentJobId();
			if (jobId.IsEmpty())
				return false;

			job = TryGetJob(jobId);
			if (job == null)
				return false;

			return true;
		}

		#endregion

		#region Current Variables

		/// <summary>
		/// Delegates to CoManager; unlike ProjectId and JobId there is no DocumentData lookup.
		/// </summary>
		public static Guid ModelId
		{
			get { return CoManager.ModelId; }
		}

		public static Model Model
		{
			get
			{
				Guid modelId = ModelId;
				return TryGetModel(modelId);
			}
		}

		public static Model TryGetModel(Guid modelId)
		{
			try
			{
				// Models are fetched through ModelCache rather than loaded directly.
				if (modelId.IsNotEmpty())
					return ModelCache.GetModel(modelId);
			}
			catch (Exception e)
			{
				ShowError(new Error(e, StringsBiz.LoadingFailed, StringsCtb.Model));
			}

			return null;
		}

		internal static Error GetModel(Drawing drawing, out Model model)
		{
			model = null;

			try
			{
				// A drawing without a ModelId leaves model null and is not treated as an error.
				if (drawing.ModelId.HasValue)
					model = ModelCache.GetModel(drawing.ModelId.Value);
			}
			catch (Exception e)
			{
				return new Error(drawing.NumberAndPath, e, StringsBiz.LoadingFailed, StringsCtb.Model);
			}

			return null;
		}

		/// <summary>
		/// There is no settings fallback here: a document without data has no drawing id.
		/// </summary>
		public static Guid DrawingId
		{
			get
			{
				DocumentData documentData = DocumentData.Current;

				if (documentData == null)
					return Guid.Empty;
				return documentData.DrawingId;
			}
		}

		internal static bool CurrentLayoutIsDrawing
		{
			get { return DrawingId.IsNotEmpty(); }
		}

		internal static bool ModelSpaceIsDrawing
		{
			// True only when a drawing id exists and paper space is not current, that is, when
			// model space is the drawing.
			get { return !AutoCADUtilities.IsPaperSpaceLayoutCurrent && DrawingId.IsNotEmpty(); }
		}

		public static Drawing Drawing
		{
			get
			{
				Guid drawingId = DrawingId;
				return TryGetDrawing(drawingId);
			}
		}

		public static Drawing TryGetDrawing(Guid drawingId)
		{
			try
			{
				if (drawingId.IsNotEmpty())
					return Drawing.GetDrawing(drawingId);
			}
			catch (Exception e)
			{
				ShowError(new Error(e, StringsBiz.LoadingFailed, StringsScb.Drawing));
			}

			return null;
		}

		/// <summary>
		/// Unlike TryGetDrawing, this does not check for an empty id; the id is put into the Error
		/// text so the failing drawing can be identified.
		/// </summary>
		internal static Error GetDrawing(Guid id, out Drawing drawing)
		{
			drawing = null;

			try
			{
				drawing = Drawing.GetDrawing(id);
			}
			catch (Exception e)
			{
				return new Error("Id: " + id, e, StringsBiz.LoadingFailed, StringsScb.Drawing);
			}

			return null;
		}

		private static Error GetMaterialScheduleList(Guid drawingId, out MaterialScheduleList materialScheduleList)
		{
			materialScheduleList = null;

			try
			{
				materialScheduleList = MaterialScheduleList.GetList(drawingId);
			}
			catch (Exception e)
			{
				return new Error(e, StringsBiz.LoadingFailed, StringsCtb.MaterialList);
			}

			return null;
		}

		#endregion

		#region Public Functions

		public static DrawingList GetDrawingList(Job job)
		{
			try
			{
				// Any failure shows the exception dialog and returns null, so callers must check
				// for null.
				return DrawingList.GetList(job, false, false, false);
			}
			catch (Exception e)
			{
				ShowError(e);
			}

			return null;
		}

		/// <summary>
		/// Takes the drawing by ref because the Csla Save returns a new object, which replaces the
		/// caller's reference. On a validation or save failure the reference is left unchanged.
		/// </summary>
		private static Error SaveDrawing(ref Drawing drawing)
		{
			// Validation happens before any save: Error-severity broken rules of the drawing and
			// of every invalid revision are collected into one message, and nothing is saved.
			if (!drawing.IsValid)
			{
				StringBuilder message = new StringBuilder();
				message.AppendLine(StringsCta.DrawingHasBrokenRules);
				message.AppendLine();

				string s = drawing.BrokenRulesCollection.ToString(RuleSeverity.Error);
				if (s != string.Empty)
					message.AppendLine(s);

				foreach (DrawingRevision revision in drawing.Revisions)
				{
					if (!revision.IsValid)
						message.AppendLine(revision.BrokenRulesCollection.ToString(RuleSeverity.Error));
				}

				return new Error(message.ToString().Trim());
			}

			try
			{
				drawing = drawing.Save();
			}
			catch (Exception e)
			{
				return new Error(drawing.NumberAndPath, e, StringsBiz.SaveFailed, StringsScb.Drawing.ToLower());
			}


			return null;
		}

		public static void ShowError(Error error)
		{
			// A null Error is a no-op, so the result of any Error-returning method can be passed
			// straight in.
			if (error == null)
				return;

			FormMessage f = new FormMessage();
			f.InstructionText = error.Text;
			f.Caption = error.Title;
			f.DetailsText = error.ExceptionString;
			f.IsCloseVisible = true;
			f.SetIconError();
			AutoCADUtilities.ShowDialog(f);
		}

		public static void ShowError(Exception ex)
		{
			FormMessage f = new FormMessage(ex);
			AutoCADUtilities.ShowDialog(f);
		}

		public static void ShowInformation(string caption, string instruction, string message)
		{
			// An empty caption falls back to the product name. Note that CoManager takes the
			// instruction before the caption.
			if (String.IsNullOrEmpty(caption))
				caption = "TelriRex";
			CoManager.ShowInformation(instruction, caption, message);
		}

		public static void ShowWarning(string caption, string instruction, string message)
		{
			if (String.IsNullOrEmpty(caption))
				caption = "TelriRex";
			CoManager.ShowWarning(instruction, caption, message);
		}

		#endregion

		/// <summary>
		/// Runs a full scan of the current space on every read.
		/// </summary>
		private static bool HasBorderBlock
		{
			get
			{
				var borderBlockInfos = TryGetBorderBlockInfos();
				return borderBlockInfos.Count > 0;
			}
		}

		/// <summary>
		/// For each border whose block exists in the block table, walks every entity in the current
		/// space and collects the references to that block. Any failure is logged and whatever was
		/// collected so far is returned.
		/// </summary>
		private static BorderBlockInfos TryGetBorderBlockInfos()
		{
			var borderBlockInfos = new BorderBlockInfos();

			try
			{
				BorderList borderList = BorderList.GetBorderList();
				Database database = HostApplicationServices.WorkingDatabase;

				using (AutoTransaction autoTransaction = new AutoTransaction(database))
				{
					Transaction transaction = autoTransaction.Transaction;

					// The block table is opened with openErased set to true.
					BlockTable blockTable
						= (BlockTable) transaction.GetObject(database.BlockTableId, OpenMode.ForRead, true);
					BlockTableRecord blockTableRecord
						= (BlockTableRecord) transaction.GetObject(database.CurrentSpaceId, OpenMode.ForRead);

					foreach (BorderInfo borderInfo in borderList)
					{
						string borderName = borderInfo.Name;

						if (blockTable.Has(borderName))
						{
							ObjectId dynamicId = blockTable[borderName];
							foreach (ObjectId objectId in blockTableRecord)
							{
								BlockReference blockReference
									= transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
								if (blockReference == null)
									continue;

								// && binds tighter than ||, so a reference matches either as a
								// dynamic block whose DynamicBlockTableRecord is the border, or
								// directly through its BlockTableRecord. The dynamic test is
								// needed because a modified dynamic block reference points at an
								// anonymous block record.
								if (blockReference.IsDynamicBlock
									&& blockReference.DynamicBlockTableRecord == dynamicId
								    || blockReference.BlockTableRecord == dynamicId)
								{
									ObjectId id = objectId;
									borderBlockInfos.Add(dynamicId, id, borderName);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				CtlConsole.Instance.AddMessage(e);
			}

			return borderBlockInfos;
		}

		/// <summary>
		/// Method to zoom extents.
		/// </summary>
		public static void ZoomExtents()
		{
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			if (document == null)
				return;

			try
			{
				// Zoom is called with all three points at the origin, which makes it use the
				// database extents; the 1.01075 factor pads the view slightly beyond them.
				using (new DocumentLocker())
				{
					Point3d pt = new Point3d();
					Zoom(pt, pt, pt, 1.01075);  //Defined a factor a little lager than actual to keep all the entities in the view when the drawing specified to zoom extent
				}
			}
			catch (Exception e)
			{
				CtlConsole.Instance.AddMessage(e);
			}
		}

		/// <summary>
		/// Method to zoom.
		/// </summary>
		/// <param name="minPoint">Bottom left point</param>
		/// <param name="maxPoint">Top Right point</param>
		/// <param name="centrePoint">Centre point</param>
		/// <param name="factor">Facter to be maintained for zoom.Value should be greater than 0</param>
		public static  void Zoom(Point3d minPoint, Point3d maxPoint, Point3d centrePoint, double factor)
		{
			// Min and max both at the origin mean "not given" and are replaced by extents. A
			// centre point away from the origin instead keeps the current view size and only moves
			// the view. A factor of 0 keeps the current view size.
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Database database = document.Database;
			int cvport = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CVPORT"));
			// The extents are recomputed first so Extmin/Extmax and Pextmin/Pextmax reflect the
			// current entities.
			database.UpdateExt(false);
			if (database.TileMode)
			{
				if (minPoint.Equals(new Point3d()) && maxPoint.Equals(new Point3d()))
				{
					minPoint = database.Extmin;
					maxPoint = database.Extmax;
				}
			}
			else
			{
				// With TILEMODE off, CVPORT 1 is the paper space viewport itself, so paper extents
				// are used; inside a model viewport the model extents are used.
				if (cvport == 1)
				{
					if (minPoint.Equals(new Point3d()) && maxPoint.Equals(new Point3d()))
					{
						minPoint = database.Pextmin;
						maxPoint = database.Pextmax;
					}
				}
				else
				{
					if (minPoint.Equals(new Point3d()) && maxPoint.Equals(new Point3d()))
					{
						minPoint = database.Extmin;
						maxPoint = database.Extmax;
					}
				}
			}

			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				using (ViewTableRecord currentView = document.Editor.GetCurrentView())
				{
					// These steps build the display-to-world transform from the view direction,
					// target and twist; it is inverted below so the extents can be mapped into
					// display coordinates.
					Matrix3d matWCS2DCS = Matrix3d.PlaneToWorld(currentView.ViewDirection);
					matWCS2DCS = Matrix3d.Displacement(currentView.Target - Point3d.Origin) * matWCS2DCS;
					matWCS2DCS = Matrix3d.Rotation(-currentView.ViewTwist, currentView.ViewDirection, currentView.Target) * matWCS2DCS;
					if (centrePoint.DistanceTo(Point3d.Origin) != 0)
					{
						// The window built around the centre point matches the current view size;
						// only its centre is used further down.
						minPoint = new Point3d(centrePoint.X - (currentView.Width / 2), centrePoint.Y - (currentView.Height / 2), 0);
						maxPoint = new Point3d((currentView.Width / 2) + centrePoint.X, (currentView.Height / 2) + centrePoint.Y, 0);
					}

					Extents3d extents = new Extents3d(minPoint, maxPoint);
					double viewRatio = (currentView.Width / currentView.Height);
					matWCS2DCS = matWCS2DCS.Inverse();
					extents.TransformBy(matWCS2DCS);
					double width;
					double height;

					Point2d center;
					if (centrePoint.DistanceTo(Point3d.Origin) != 0)
					{
						width = currentView.Width;
						height = currentView.Height;

						// With factor 0 the centre point is moved into display coordinates; with
						// any other factor it is used as given.
						if (factor == 0)
							centrePoint = centrePoint.TransformBy(matWCS2DCS);
						center = new Point2d(centrePoint.X, centrePoint.Y);
					}
					else
					{
						width = extents.MaxPoint.X - extents.MinPoint.X;
						height = extents.MaxPoint.Y - extents.MinPoint.Y;
						double newCenterX = (extents.MaxPoint.X + extents.MinPoint.X) * 0.5;
						double newCenterY = (extents.MaxPoint.Y + extents.MinPoint.Y) * 0.5;
						center = new Point2d(newCenterX, newCenterY);
					}
					// Only a too-wide window is corrected. Example: extents 100 by 50 with a view
					// ratio of 1.5 give 100 > 75, so height becomes 66.67; with factor 1.01075 the
					// view is about 101.08 by 67.38.
					if (width > (height * viewRatio))
					{
						height = (width / viewRatio);
					}
					if (factor != 0)
					{
						currentView.Height = height * factor;
						currentView.Width = width * factor;
					}
					currentView.CenterPoint = center;
					document.Editor.SetCurrentView(currentView);
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Requires a lock on the document.
		/// </summary>
		internal static Error SetCurrentLayout(Document document, Drawing drawing)
		{
			// Paper-space drawings go to the layout-based overload; all others select model space.
			// The caller must already hold the document lock.
			if (drawing.IsPaperSpace)
				return SetCurrentLayout(document, drawing.Id, drawing.CurrentNameOrPaperSpaceName);

			try
			{
				DocumentSwitcher.SelectModelSpace(document);
			}
			catch (Exception e)
			{
				return new Error(e, StringsCta.SetLayoutFailed, "Model");
			}

			return null;
		}

		/// <summary>
		/// Requires a lock on the document.
		/// </summary>
		internal static Error SetCurrentLayout(
			Document document, Guid drawingId, string layoutNameIfKnown)
		{
			string layoutName = null;

			try
			{
				// If the document data holds a paper-space record for this drawing, the layout
				// name is read from its Layout object, so the current name is used even if the
				// layout was renamed; otherwise the passed name is used.
				DocumentData documentData = DocumentData.Current;
				IdentityData identityData = documentData.IdentityData;
				PaperSpaceDrawing psDrawing = identityData.PaperSpaceDrawings.GetPaperSpaceDrawing(drawingId);

				if (psDrawing == null)
				{
					layoutName = layoutNameIfKnown;
				}
				else
				{
					using (AutoTransaction autoTransaction = new AutoTransaction(document.Database))
					{
						Transaction transaction = autoTransaction.Transaction;
						Layout layout = (Layout) transaction.GetObject(psDrawing.LayoutId, OpenMode.ForRead);
						layoutName = layout.LayoutName;
					}
				}

				using (new DocumentLocker())
				{
					LayoutManager.Current.CurrentLayout = layoutName;
					document.Editor.SwitchToPaperSpace();
				}
			}
			catch (Exception e)
			{
				// The Error names the layout, which is still null if the failure happened before
				// it was resolved.
				return new Error(e, StringsCta.SetLayoutFailed, layoutName);
			}

			return null;
		}

		internal static Error SetCurrentLayout(Document document, string layoutName)
		{
			try
			{
				// A null or empty name means model space.
				if (string.IsNullOrEmpty(layoutName))
				{
					DocumentSwitcher.SelectModelSpace(document);
				}
				else
				{
					using (new DocumentLocker())
					{
						LayoutManager.Current.CurrentLayout = layoutName;
						document.Editor.SwitchToPaperSpace();
					}
				}
			}
			catch (Exception e)
			{
				return new Error(e, StringsCta.SetLayoutFailed, layoutName);
			}

			return null;
		}

		internal static Error OpenDwg(DocumentCollection documentManager,
			Drawing drawing, out Document document,
			out bool isDocumentAlreadyOpen, out string oldCurrentLayoutName)
		{
			document = null;
			isDocumentAlreadyOpen = false;
			oldCurrentLayoutName = null;

			Error error = null;
			// Loading the model first means a model loading failure is returned before any file is
			// opened.
			if (drawing.HasModelId)
			{
				Model model;
				error = GetModel(drawing, out model);
				if (error != null)
					return error;
			}

			string dwgFileName = drawing.DwgFileName;

			// A missing file is reported as an Error with no exception.
			if (!File.Exists(dwgFileName))
			{
				return new Error(
					drawing.NumberAndPath, null, StringsCta.DwgOpenFailed, dwgFileName);
			}

			try
			{
				string openedDwgFileName = null;
				DocumentSwitcher.SwitchToFileOrTab(dwgFileName, false,
					DocumentSwitcher.LayoutTab.None, null, out openedDwgFileName, out isDocumentAlreadyOpen);
				document = documentManager.MdiActiveDocument;
			}
			catch (Exception e)
			{
				return new Error(drawing.NumberAndPath, e, StringsCta.DwgOpenFailed, dwgFileName);
			}

			// The previous paper-space layout name is captured after the file is made current but
			// before its layout is switched, so the caller can restore it.
			oldCurrentLayoutName = AutoCADUtilities.CurrentPaperSpaceLayoutName;
			error = SetCurrentLayout(document, drawing);

			return error;
		}

		/// <summary>
		/// Opens or activates a file by name, optionally read-only, and returns the now active
		/// document.
		/// </summary>
		private static Error OpenDwg(DocumentCollection documentManager,
			bool forReadOnly, string dwgFileName, out Document document)
		{
			document = null;

			Error error = null;
			try
			{
				if (!File.Exists(dwgFileName))
				{
					return new Error(StringsCta.DwgOpenFailed, dwgFileName);
				}

				DocumentSwitcher.SwitchToFileOrTab(dwgFileName, forReadOnly,
					DocumentSwitcher.LayoutTab.None, null);
				document = documentManager.MdiActiveDocument;
			}
			catch (Exception e)
			{
				return new Error(e, StringsCta.DwgOpenFailed, dwgFileName);
			}

			return error;
		}

		/// <summary>
		/// Saves through Database.SaveAs with backup-and-rename set, in AC1032 format, keeping the
		/// database's security parameters.
		/// </summary>
		internal static Error SaveAs(Database database,
			Drawing drawing)
		{
			string saveAsFileName = drawing.DwgFileName;
			string dwgTrueFileName = drawing.DwgTrueFileName;
			// When the drawing's file name differs from its true file name and the open database
			// has the same file name but is a different file, the database is saved back to its
			// own local path. Example: the target is a shared A.dwg and the database is a separate
			// local copy of A.dwg, so the local copy is saved.
			if (saveAsFileName != dwgTrueFileName)
			{
				string localDwgFilePath = database.Filename;
				if (Path.GetFileName(localDwgFilePath).Equals(
						Path.GetFileName(saveAsFileName), StringComparison.CurrentCultureIgnoreCase))
				{
					if (!PathHelper.IsSameFile(localDwgFilePath, saveAsFileName))
						saveAsFileName = localDwgFilePath;
				}
			}

			try
			{
				database.SaveAs(saveAsFileName, true,
					DwgVersion.AC1032, database.SecurityParameters);
			}
			catch (Exception e)
			{
				return new Error(drawing.NumberAndPath, e,
					StringsCta.DwgSaveFailed, saveAsFileName);
			}

            return null;
		}

		/// <summary>
		/// Saves to the model's file path, but the Error names the database's current file name.
		/// </summary>
		private static Error SaveAs(Database database, Model model)
		{
			try
			{
				database.SaveAs(model.FilePath, true, DwgVersion.AC1032, database.SecurityParameters);

			}
			catch (Exception e)
			{
				return new Error(e, StringsCta.DwgSaveFailed, database.Filename);
			}
			return null;
		}

 	} // Manager
}
#pragma warning restore 1591
