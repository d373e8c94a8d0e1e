/*
 * A child business object wrapping a file on disk through FileInfo, exposing its full path, name,
 * size text and last write time. It is built only through NewIssueAttachment, which goes through
 * CreateChild to Child_Create where the FileInfo is set. Every getter reads that field.
 */
using Csla;
using Dravidor.Business;
using System;
using System.IO;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OtherAttachment : CtBusinessBase<OtherAttachment>
    {
        /// <summary>
        /// Set only in Child_Create.
        /// </summary>
        private FileInfo m_fileInfo;

        public string FileName => m_fileInfo.FullName;

        public string Name => m_fileInfo.Name;

        /// <summary>
        /// FileInfo.Length throws FileNotFoundException if the file does not exist when first read.
        /// </summary>
        public string Size => PathHelper.GetSizeInKB(m_fileInfo.Length);

        public DateTime DateModified => m_fileInfo.LastWriteTime; 


        #region Overrides

        /// <summary>
        /// Adds no rules beyond those of the base class.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        } 
        #endregion


        #region Friendly Name

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Attachment; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Attachments; }
        } 
        #endregion


        #region Factory Methods

        internal static OtherAttachment NewIssueAttachment(string fileName)
        {
            return DataPortal.CreateChild<OtherAttachment>(fileName);
        }
        #endregion


        #region Data Access


        /// <summary>
        /// Creates a new child object.
        /// </summary>
        private void Child_Create(string fileName)
        {
            // The FileInfo constructor does not require the file to exist; missing files surface
            // only when Size or DateModified is read.
            m_fileInfo = new FileInfo(fileName);
        }
        #endregion
    }
}
