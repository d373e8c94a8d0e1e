/*
 * Keeps per-drawing TelriRex state for an AutoCAD document: the project, job and model ids stored
 * in the drawing, a lazily loaded model, and queued editor output. SetDocument stores the document
 * and hooks its database's BeginSave, SaveComplete and AbortSave events. On BeginSave the state is
 * pushed, autosave snapshots and drawings without a loaded model are skipped, and a changed file
 * path lets the user rename or clone the model; SaveModel then commits the edit level and writes
 * the model. SaveComplete and AbortSave pop the pushed state. Static members share one lazily
 * created dictionary of instances and forward lookups to it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Csla.Core;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// This class contains document specific data in TelriRex
    /// This includes current project id, current model id
    /// </summary>
    public class TelriRexDocumentData : IDocumentData, IDisposable
    {
        #region Constructors

	    public TelriRexDocumentData()
	    {
            // Created here so EditorWriteLine can queue text for a document that is not active,
            // even before any other setup.
            EditorOutputQueue = new List<string>();
	    }

        #endregion

        #region Members

        /// <summary>
        /// Set only by Dispose(bool) so that repeated calls return early.
        /// </summary>
        private bool m_isDisposed = false;
        private const string DASHES = "------------------------------";
        /// <summary>
        /// Started in OnBeginSave, then stopped, logged and reset to null in OnCompleteSave.
        /// </summary>
        private Stopwatch m_timer;

        #endregion

        #region Properties

        /// <summary>
        /// Null until SetDocument runs, and every id lookup and save handler reads it.
        /// </summary>
        public Document Document { get; private set; }

        #endregion

        #region IDocumentData

        /// <summary>
        /// The Document associated with this DocumentData is set
        /// </summary>
        void IDocumentData.SetDocument(Document document)
        {
            // Must be assigned before SubscribeToEvents, which reads Document.Database.
            Document = document;
            SubscribeToEvents();
        }

        /// <summary>
        /// Each handler is removed before it is added, so repeated calls still leave one
        /// subscription per event and each save runs the handlers once.
        /// </summary>
        public void SubscribeToEvents()
        {
            Database db = Document.Database;
            db.BeginSave -= OnBeginSave;
            db.SaveComplete -= OnCompleteSave;
            db.AbortSave -= OnAbortSave;

            db.BeginSave += OnBeginSave;
            db.SaveComplete += OnCompleteSave;
            db.AbortSave += OnAbortSave;
        }

        #endregion

        #region Static

        /// <summary>
        /// Shared by all documents; Dictionary creates it on first access and Terminate clears it.
        /// </summary>
        private static TelriRexDocumentDataDictionary s_dictionary;

        /// <summary>
        /// Gets the dictionary
        /// </summary>
        public static TelriRexDocumentDataDictionary Dictionary
        {
            get
            {
                if (s_dictionary == null)
                    s_dictionary = new TelriRexDocumentDataDictionary();

                return s_dictionary;
            }
        }

        /// <summary>
        /// Gets the current document data from the current document.
        /// </summary>
        public static TelriRexDocumentData Current
        {
            get { return Dictionary.Current; }
        }

        /// <summary>
        /// Gets the document data from the given document.
        /// </summary>
        public static TelriRexDocumentData GetData(Document document)
        {
            return Dictionary.GetData(document);
        }

	    /// <summary>
	    /// Gets the document data by model id
	    /// </summary>
	    /// <param name="modelId"></param>
	    /// <returns></returns>
	    public static TelriRexDocumentData GetDataByModelId(Guid modelId)
	    {
	        return Dictionary.GetDataByModelId(modelId);
	    }

        /// <summary>
        /// Terminates the dictionary
        /// </summary>
        public static void Terminate()
        {
            if (s_dictionary != null)
            {
                // Finish runs before the field is cleared, so a later read of Dictionary builds a
                // fresh dictionary.
                s_dictionary.Finish();
                s_dictionary = null;
            }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Raised from OnBeginSave only when SaveModel returns true.
        /// </summary>
        public static event EventHandler<DatabaseIOEventArgs> AfterBeginSave;

        protected static void OnAfterBeginSave(object sender, DatabaseIOEventArgs e)
        {
            try
            {
	            // The delegate is copied to a local before the null check, so the list that was
	            // checked is the one invoked; exceptions from subscribers are shown rather than
	            // passed on to the save.
	            EventHandler<DatabaseIOEventArgs> afterBeginSave = AfterBeginSave;

	            if (afterBeginSave != null)
		            afterBeginSave(sender, e);
            }
            catch (System.Exception ex)
            {
                AutoCADUtilities.ShowException(ex);
            }
        }

        #endregion

		#region Drawing Properties

		/// <summary>
        /// Returns the drawing id of the current file name
        /// Drawing id is unique and independent of the file name/location
        /// </summary>
	    public static Guid DrawingId
	    {
		    get
		    {
				// Reads DocumentData.Current, the active document, not this instance's Document;
				// returns Guid.Empty when there is none.
				DocumentData documentData = DocumentData.Current;

			    if (documentData == null)
					return Guid.Empty;

			    return documentData.DrawingId;
		    }
	    }

	    #endregion

        #region TelriRex Properties

        /// <summary>
        /// Current project id depends on what's saved into the drawing
        /// However, if user selects a model from the drawing list form
        /// we can override the project id by loading the model in that
        /// project.
        /// </summary>
        public Guid ProjectId
        {
            get
            {
                // Reads the m_model field rather than the Model property, so asking for the id
                // never starts a model load, which matters because the Model getter itself calls
                // ProjectId. A loaded model's id wins; otherwise the id stored in the drawing is
                // used.
                Guid projectId = Guid.Empty;

                if (m_model != null)
                    projectId = m_model.ProjectId;

                // Could be stored in data drawing
                if (projectId.IsEmpty())
                    projectId = CoManager.GetProjectId(Document);

                return projectId;
            }
        }

        /// <summary>
        /// The job id stored in the data drawing
        /// </summary>
        public Guid JobId
        {
            get
            {
                // Same order as ProjectId: the loaded model's JobId first, then the drawing's
                // stored id, without starting a load.
                Guid jobId = Guid.Empty;

                if (m_model != null)
                    jobId = m_model.JobId;

                // Could be stored in data drawing
                if (jobId.IsEmpty())
                    jobId = CoManager.GetJobId(Document);

                return jobId;
            }
        }

        /// <summary>
        /// The model id stored in the data drawing
        /// </summary>
        public Guid ModelId { get { return CoManager.GetModelId(Document); } }

        /// <summary>
        /// Cached model. It stays null until a load succeeds and is replaced by the objects
        /// returned from SaveModel and CloneModel.
        /// </summary>
        private Model m_model;

        /// <summary>
        /// The model associated with this drawing
        /// if there is a model 
        /// </summary>
        public Model Model
        {
            get
            {
                // Loading is tried only while nothing is cached. Every failure returns null
                // without caching, so the next read tries again.
                if (m_model == null)
                {
                    Guid modelId = this.ModelId;
                    if (modelId.IsEmpty()) return null;

                    try
                    {
                        // m_model is still null here, so ProjectId and JobId come from the
                        // drawing; a model whose project or job is gone is not loaded.
                        if (!Project.Exists(ProjectId)) return null;
                        if (!Job.Exists(JobId)) return null;
                    }
                    catch(Exception ex)
                    {
                        CtlConsole.Instance.AddMessage(ex);
                        return null;
                    }

                    Stopwatch modelLoadTimer = new Stopwatch();
                    modelLoadTimer.Start();
                    CtlConsole.Instance.AddMessage("Loading model Id: {0}", modelId);
                    try
                    {
                        // Any load error is shown to the user as a model load failure, and null is
                        // returned.
                        m_model = ModelCache.GetModel(modelId);
                    }

                    catch (Exception ex)
                    {
                        UIHelper.ShowLoadFailedMessage(StringsScb.Model, ex);
                        return null;
                    }
                    modelLoadTimer.Stop();
                }
                return m_model;
            }
        }

        /// <summary>
        /// Checks the field only, so unlike Model it never triggers a load.
        /// </summary>
        public bool IsModelLoaded { get { return m_model != null; } }

        /// <summary>
        /// Ignores any changes and resets the model
        /// This prevents exception when saving.
        /// </summary>
        public void OnDocumentClosed()
        {
            // CancelEdit drops pending edits and BeginEdit opens a fresh edit level, matching
            // SaveModel, which leaves the model inside an open edit level after each save.
            if (m_model != null)
            {
                try
                {
                    m_model.CancelEdit();
                    m_model.BeginEdit();
                }
                catch (Exception ex)
                {
                    CtlConsole.Instance.AddMessage(ex);
                }
            }
        }

	    /// <summary>
	    /// Returns the current project
	    /// </summary>
	    public Project Project
		{
            get 
            {
                // Not cached here: each read asks ObjectCache again; errors are logged and give
                // null.
                Guid id = this.ProjectId;

                if (id.IsEmpty())
                    return null;

                try
                {
                    return ObjectCache.Project.Get(id);
                }
                catch (Exception ex)
                {
                    CtlConsole.Instance.AddMessage(ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the current job
        /// </summary>
        public Job Job
        {
            get 
            {
                // Same pattern as Project: an empty id gives null, and lookup errors are logged
                // and give null.
                Guid id = this.JobId;

                if (id.IsEmpty())
                    return null;

                try
                {
                    return ObjectCache.Job.Get(id);
                }
                catch (Exception ex)
                {
                    CtlConsole.Instance.AddMessage(ex);
                }

                return null;
            }
        }

        #endregion

        #region Val attributes operation

        /// <summary>
        /// Saves the model in the drawing data
        /// </summary>
        public bool SaveModel()
        {
            // Project and job must both exist and already be persisted (not IsNew), or nothing is
            // saved. Reading Model here may load the model.
            Project project = Project;
            if (project == null || project.IsNew)
                return false;

            Job job = Job;
            if (job == null || job.IsNew)
                return false;

            Model model = Model;

            if (model == null)
                return false;

            Dravidor.Windows.CtlConsole.Instance.AddMessageAsync("Saving model Id: {0}...", model.Id);

            try
            {
                // m_model is the same object Model just returned. Erased items are purged before
                // validation, so they cannot break the rules.
                m_model.PurgeErased();

	            // When rules are broken, false is returned before ApplyEdit, so the current edit
	            // level stays open for the user to fix.
	            if (!m_model.IsValid)
	            {
		            String message = "Model save aborted. Please fix the broken rules.";
		            MessageBox.Show(message);
		            CtlConsole.Instance.AddMessageAsync(ConsoleMessageType.Highlight, message);
		            return false;
	            }

                // Commits the open edit level so the saved state includes the pending changes.
                m_model.ApplyEdit();

                var modelSaveTimer = new System.Diagnostics.Stopwatch();
                modelSaveTimer.Start();

                // The save returns the object to keep, so m_model is replaced. BeginEdit then
                // reopens an edit level for later changes.
                m_model = ModelCache.SaveModel(m_model);

                modelSaveTimer.Stop();
                m_model.BeginEdit();

                return true;
            }
            catch (Exception ex)
            {
                string text = "Model save failed.";
                FormMessage.ShowError(text, ex);
                CtlConsole.Instance.AddMessageAsync(ConsoleMessageType.Highlight, text + Environment.NewLine + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// Pops the state pushed in OnBeginSave when the drawing save is cancelled.
        /// </summary>
        private void OnAbortSave(object sender, EventArgs e)
        {
            try
            {
                TelriRexEvents.PopState((Database)sender);
            }
            catch (Exception ex)
            {
                AutoCADUtilities.ShowException(ex);
            }
        }

        /// <summary>
        /// Saves the model's info to the document
        /// </summary>
        private void OnBeginSave(object sender, DatabaseIOEventArgs e)
        {
            try
            {
                // We treat the model regardless whether model has been dirty
                // or not and regardless whether is it actually changed
                // We just assume it may be changed
	            TelriRexDatabaseEvents.Timer = new Stopwatch();

	            m_timer = new Stopwatch();
	            m_timer.Start();
                // Pushed before any early return, so each push is matched by the pop in
                // OnCompleteSave or OnAbortSave.
                TelriRexEvents.PushState((Database) sender, false);

                // We don't lock things if it's a snapshot
                if (String.Equals(Path.GetExtension(e.FileName), ".sv$", StringComparison.CurrentCultureIgnoreCase))
                    return;

                // Uses the field, so a save never loads a model just to write it back.
                if (m_model == null) return;

                // see if a file extension changed
                if (!IsSameFile(m_model.FilePath, e.FileName))
                {
                    Guid modelId = CoManager.GetModelId(Document);
                    if (modelId.IsEmpty()) return;

                    var fm = new FormModelFileNameChanged(m_model.FilePath, e.FileName);
                    AutoCADUtilities.ShowDialog(fm);

                    // UpdateModel renames the model's file and goes on to SaveModel.
                    // CreateNewModel clones and returns without SaveModel or AfterBeginSave. If
                    // neither is chosen, the save goes on with the old path.
                    if (fm.UpdateModel)
                    {
                        // just update the model file
                        m_model.FileName = e.FileName;
                    }
                    else if (fm.CreateNewModel)
                    {
                        try
                        {
                            CloneModel(e.FileName);
                        }
                        catch (Exception ex)
                        {
                            String text = "Model clone did not complete successfully";
                            FormMessage.ShowError(text, ex);
                            CtlConsole.Instance.AddMessageAsync(ConsoleMessageType.Highlight, text + Environment.NewLine + ex.ToString());
                        }
                        return;
                    }
                }

                if (SaveModel())
                    OnAfterBeginSave(sender, e);
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so the drawing save itself
                // goes on.
                MessageBox.Show(ex.ToString());
            }
        }

        private void OnCompleteSave(object sender, DatabaseIOEventArgs e)
        {
            try
            {
                // Matches the PushState in OnBeginSave.
                TelriRexEvents.PopState((Database)sender);

                if (m_timer != null)
                {
                    m_timer.Stop();
                    CtlConsole.Instance.AddMessageAsync(ConsoleMessageType.Warning, "DWG Save {0}", m_timer.Elapsed);
                    m_timer = null;
                }
                if (TelriRexDatabaseEvents.Timer != null)
                {
	                CtlConsole.Instance.AddMessageAsync(ConsoleMessageType.Warning, "TelriRexDatabaseEvents {0}", TelriRexDatabaseEvents.Timer.Elapsed);
				    TelriRexDatabaseEvents.Timer = null;
                }

                // Stamped on every completed drawing save, whether or not the model itself was
                // saved.
                ModelSaveTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true when the path comparison throws, so a failed check is treated as the same
        /// file.
        /// </summary>
        private bool IsSameFile(string path1, string path2)
        {
            try
            {
                return PathHelper.IsSameFile(path1, path2);
            }
            catch (Exception ex)
            {
                AutoCADUtilities.ShowException(ex);
            }

            return true;
        }

        /// <summary>
        /// Creates a new model in the current project and job, points the active document's
        /// identity data at its id, copies the current model's content, saves it and reopens an
        /// edit level. The returned component map then remaps drawing components to the new ids.
        /// </summary>
        private void CloneModel(string newFileName)
        {
            Project project = Project;
            Job job = Job;

            Model originalModel = Model.NewModel(project, job);
            originalModel.FileName = newFileName;

            // Update current document data
            //
            DocumentData documentData = DocumentData.Current;
            documentData.DeleteIdentityData();
            documentData.AddNewIdentityData(project.Id, job.Id, originalModel.Id);


            // m_model is non-null on this path, so Model returns the cached old model even though
            // the drawing's ids now name the new one.
            Model currentModel = Model;

            var componentMap = originalModel.CopyFromModel(currentModel);

            m_model = originalModel.Save();

            m_model.BeginEdit();

            // Update ComponentAcad to have new ids
            ComponentAcad.UpdateClonedComponents(m_model, componentMap);
        }

        #endregion

        #region Editor Output

        /// <summary>
        /// This is used to prevent random editor output from multiple
        /// documents when those documents are being tabbed 
        /// </summary>
        public List<string> EditorOutputQueue { get; private set; }

        /// <summary>
        /// The text always passes through String.Format, so a literal brace in the message must be
        /// doubled. For example, ("Saved {0}", 3) yields "Saved 3" plus a newline. It is written
        /// only when this document is active and queued otherwise.
        /// </summary>
        public void EditorWriteLine(string message, params object[] args)
        {
            string given = String.Format(message, args) + Environment.NewLine;
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == Document)
                Document.Editor.WriteLine(given);

            else
                EditorOutputQueue.Add(given);
        }

        public void EditorWriteLine()
        {
            // An empty format string gives just a newline.
            EditorWriteLine(String.Empty);
        }

        #endregion

        public DateTime QsaveStartedTime { get; set; }
        public DateTime ModelSaveTime { get; set; }

        #region IDisposable

        public void Dispose()
        {
            // The Dispose(true) call only marks the instance as disposed; SuppressFinalize skips
            // finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (m_isDisposed)
                return;

            m_isDisposed = true;
        }

        #endregion
    }
}
