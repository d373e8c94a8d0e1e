using System;
using System.Collections.Generic;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The rev-up choices made once by CTRK_SelectRevUpOptions and used by the later LISP calls
    /// (process, phase 1 and 2, delete) under a key. It is written to a file with
    /// BinaryFormatterWrapper, so everything it holds is serialisable.
    /// </summary>
    [Serializable]
    public class RevUpOption
    {
        private RevUpOption(RevUpManagerOptional revUpManager, Guid projectId, Guid jobId, string newTag,
            bool purgeItems, bool deleteExistingMaterialLists, bool scanForMaterialLists)
        {
            RevUpManager = revUpManager;
            ProjectId = projectId;
            JobId = jobId;
            NewTag = newTag;
            PurgeItems = purgeItems;
            DeleteExistingMaterialLists = deleteExistingMaterialLists;
            ScanForMaterialLists = scanForMaterialLists;
            DrawingIds = new List<Guid>();
        }

        public static RevUpOption NewRevUpOption(RevUpManagerOptional revUpManager, Guid projectId, Guid jobId, string newTag,
            bool purgeItems, bool deleteExistingMaterialLists, bool scanForMaterialLists)
        {
            return new RevUpOption(revUpManager, projectId, jobId, newTag, purgeItems, deleteExistingMaterialLists, scanForMaterialLists);
        }

        public RevUpManagerOptional RevUpManager { get; private set; }
        public Guid ProjectId { get; private set; }
        public Guid JobId { get; private set; }
        public string NewTag { get; private set; }
        public bool HasNewTag { get { return !string.IsNullOrWhiteSpace(NewTag); } }
        public bool PurgeItems { get; private set; }
        public bool DeleteExistingMaterialLists { get; private set; }
        public bool ScanForMaterialLists { get; private set; }

        /// <summary>
        /// The drawings revised under this option, tagged together when the option is deleted.
        /// </summary>
        public List<Guid> DrawingIds { get; private set; }

        /// <summary>
        /// Loaded on each call; null (after the error is shown) when the project cannot be loaded.
        /// </summary>
        public Project Project
        {
            get { return Manager.TryGetProject(ProjectId); }
        }
    }

    /// <summary>
    /// The rev-up options of this session by key.
    /// </summary>
    public class RevUpOptions : Dictionary<string, RevUpOption>
    {
        public RevUpOption Add(string key, RevUpManagerOptional revUpManager, Guid projectId, Guid jobId, string newTag,
            bool purgeItems, bool deleteExistingMaterialLists, bool scanForMaterialLists)
        {
            RevUpOption revUpOption = RevUpOption.NewRevUpOption(revUpManager, projectId, jobId, newTag,
                purgeItems, deleteExistingMaterialLists, scanForMaterialLists);
            this[key] = revUpOption;
            return revUpOption;
        }
    }
}
