/*
 * Lightweight read-only drawing row whose constructor derives names and paths from raw column
 * values plus its project and job. Model file and drawing folder are kept as given when their
 * folder type is absolute; otherwise they are resolved against the project and job folder paths.
 * The constructor formats the current revision code from the revision counters and flags, and
 * builds the current name from the project's name format. It then composes two DWG file names, one
 * from the resolved folder and one from the substituted folder. ToString shows the drawing number.
 */
using System;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DrawingNano : ReadOnlyBaseHasId<DrawingNano>
    {
        #region Business Properties and Methods

        public Guid CurrentRevisionId { get; private set; }
        public Guid ModelId { get; private set; }
        public String ModelFileName { get; private set; }
        public String Number { get; private set; }
        public String CurrentRevisionCode { get; private set; }
        public String Folder { get; private set; }
        public String FolderPath { get; private set; }
        public String NameFormat { get; private set; }
        public String CurrentName { get; private set; }
        public String DwgFileName { get; private set; }
        public String DwgFileNameSubstituted { get; private set; }

        public override string ToString()
        {
            return Number;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The project's and job's folder paths are read whenever the model or drawing folder type
        /// is not absolute.
        /// </summary>
        internal DrawingNano(Project project, Job job, Guid id, Guid? modelId, FolderTypeAPJ modelFolderType, String modelFileName, String number, Guid currentRevisionId, Int16 construction,
            Int16 tender, Int16 approval, Int16 preliminary, Int16 workInProgress, Boolean asBuilt, Boolean isRedundant, CheckPrint checkPrint, FolderTypeAPJ folderType, String folder, String nameFormat)
        {
            Id = id;
            CurrentRevisionId = currentRevisionId;
            ModelId = modelId.ToValue();
            // The model file name stays empty unless the model id is non-empty.
            ModelFileName = string.Empty;

            if (ModelId.IsNotEmpty())
            {
                if (modelFolderType.IsAbsolute())
                    ModelFileName = modelFileName;
                else
                    ModelFileName = modelFolderType.GetPath(modelFileName, project.FolderPath, job.FolderPath);
            }

            Number = number;
            CurrentRevisionCode = DrawingRevision.FormatCode(
                project, construction, tender, approval, preliminary, workInProgress, checkPrint,
                asBuilt, isRedundant
            );
            Folder = folder;
            FolderPath = folderType.IsAbsolute() ?
                folder : folderType.GetPath(folder, project.FolderPath, job.FolderPath);
            NameFormat = nameFormat;
            CurrentName = Drawing.GetName(project, nameFormat, number, CurrentRevisionCode.ToString());
            // Both DWG file names share the nullable model id, model file name and current name;
            // they differ only in the folder, which here is the resolved FolderPath and below is
            // the substituted folder.
            DwgFileName = Drawing.GetDwgFileName(modelId, ModelFileName, FolderPath, CurrentName);
            var sz = DrawingLite.GetSubstitutedFolder(folderType, project, job, folder);
            DwgFileNameSubstituted = Drawing.GetDwgFileName(modelId, ModelFileName, sz, CurrentName);
        }
        #endregion

        #region Standard Stuff

        protected override string FriendlyNameSingular { get { return StringsScb.Drawing; } }
        protected override string FriendlyNamePlural { get { return StringsScb.Drawings; } }

        #endregion

        #region Standard Properties
        public static readonly PropertyInfo<string> NumberProperty =
    RP<string>(p => p.Number, StringsBiz.Number);
        public static readonly PropertyInfo<string> CurrentRevisionCodeProperty =
    RP<string>(p => p.CurrentRevisionCode, StringsCtb.RevisionCode);
        public static readonly PropertyInfo<string> DwgFileNameProperty =
    RP<string>(p => p.DwgFileName, StringsCtb.DwgFileName);
        /// <summary>
        /// Both file-name properties are registered with the same StringsCtb.DwgFileName label.
        /// </summary>
        public static readonly PropertyInfo<string> DwgFileNameSubstitutedProperty =
    RP<string>(p => p.DwgFileNameSubstituted, StringsCtb.DwgFileName);

        #endregion
    }
}
