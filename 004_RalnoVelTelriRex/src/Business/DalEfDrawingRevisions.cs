namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Holds the rows read for one drawing's revisions; each entry becomes one DrawingRevision when
    /// DrawingRevisions is fetched.
    /// </summary>
    internal class DalEfDrawingRevisions : System.Collections.Generic.List<DalEfDrawingRevision>
    {
    }

    internal class DalEfDrawingRevision
    {
        #region Properties

        public DalEf.DrawingRevision Revision { get; private set; }

        public DalLinqDrawingRevisionRelatedFiles RelatedFiles { get; private set; }

        #endregion 

        #region Constructors

        /// <summary>
        /// RelatedFiles always starts as an empty list, so readers can enumerate it without a null
        /// check.
        /// </summary>
        public DalEfDrawingRevision(DalEf.DrawingRevision revision)
        {
            Revision = revision;
            RelatedFiles = new DalLinqDrawingRevisionRelatedFiles(); 
        }

        #endregion
    }
}
