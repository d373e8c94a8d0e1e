/*
 * Builds and loads revision code schemes and turns them into file paths. Child create fills in
 * default formats, a prefix and the major.minor numbering preset, then runs the validation rules;
 * child fetch writes stored values straight into backing fields without raising change events.
 * Initial value, parsing and revision bumping go to a RevisionCodeParser built fresh from the
 * current RevisionCodeFlags on each call. File paths come from substituting the document number,
 * title and wrapped revision code into a format string, then cleaning the name and joining it to a
 * folder.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Serialization.Mobile;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public partial class DocumentRevisionCodeScheme
    {
        #region Create / Fetch / Update

        /// <summary>
        /// Instances come through the data portal factory methods, which route to Child_Create or
        /// Child_Fetch.
        /// </summary>
        private DocumentRevisionCodeScheme() /* Require use of factory methods */
        { }

        protected override void Child_Create()
        {
            // Both formats default to the document number followed directly by the revision code,
            // e.g. D-100 with code 1.0 and prefix _ gives D-100_1.0.
            FileNameFormat = DOCUMENT_NUMBER + REVISION_CODE;
            PdfNameFormat = DOCUMENT_NUMBER + REVISION_CODE;
            // Going through the property setter also clears RevisionCodeSuffix. Setting
            // IsMajorDotMinorNumber moves the scheme off its zero default, so that scheme's
            // default flag preset is applied.
            RevisionCodePrefix = "_";
            IsMajorDotMinorNumber = true;

            // Runs the format rules against the defaults just set, so a new object's broken-rule
            // state matches its values.
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(string fileNameFormat, string pdfNameFormat, string revisionCodePrefix, string revisionCodeSuffix, DocumentRevisionCodeFlags revisionCodeFlags)
        {
            // Fields are written directly, so no change events, no parent OnSchemeChanged call and
            // no prefix-to-suffix coupling occur. The stored suffix is kept exactly as loaded.
            m_fileNameFormat = fileNameFormat;
            m_pdfNameFormat = pdfNameFormat;
            m_revisionCodePrefix = revisionCodePrefix;
            m_revisionCodeSuffix = revisionCodeSuffix;
            LoadRevisionCodeFlags(revisionCodeFlags);
        }

        /// <summary>
        /// Empty: this object does no data access of its own on insert or update.
        /// </summary>
        private void Child_Insert()
        {
        }

        private void Child_Update()
        {
        }

        #endregion

        #region Friendly Names

        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentRevisionCodeScheme; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentRevisionCodeSchemes; } }

        #endregion
    }

    public partial class DocumentRevisionCodeScheme
    {
        #region IDocumentRevisionCodeSchemeParser

        public string InitialValue
        {
            get
            {
                // Nothing is cached, so a change to any option is seen by the next call.
                RevisionCodeParser parser = new RevisionCodeParser(RevisionCodeFlags);
                return parser.InitialValue;
            }
        }

        public bool TryParse(string revisionCode, out string major, out string minor)
        {
            RevisionCodeParser parser = new RevisionCodeParser(RevisionCodeFlags);
            return parser.TryParse(revisionCode, out major, out minor);
        }

        public bool BumpMajorRevisionCode(string revisionCode, out string newRevisionCode)
        {
            RevisionCodeParser parser = new RevisionCodeParser(RevisionCodeFlags);
            return parser.BumpMajorRevisionCode(revisionCode, out newRevisionCode);
        }

        public bool BumpMinorRevisionCode(string revisionCode, out string newRevisionCode)
        {
            RevisionCodeParser parser = new RevisionCodeParser(RevisionCodeFlags);
            // Schemes without a minor part fall back to a major bump, so a minor bump request
            // still yields a new code.
            if (!parser.HasMinor)
                return BumpMajorRevisionCode(revisionCode, out newRevisionCode);
            else
                return parser.BumpMinorRevisionCode(revisionCode, out newRevisionCode);
        }

        public string MakeFilePath(string folder, string documentNumber, string title1, string revisionCode, string fileExtension)
        {
            return MakeFilePath(FileNameFormat, folder, documentNumber, title1, revisionCode, fileExtension);
        }

        public string MakePdfFilePath(string folder, string documentNumber, string title1, string revisionCode, string fileExtension)
        {
            return MakeFilePath(PdfNameFormat, folder, documentNumber, title1, revisionCode, fileExtension);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A null documentNumber, title1 or revisionCode throws at Trim. E.g. format
        /// &lt;DocumentNo&gt;-&lt;Title1&gt;&lt;RevCode&gt;, title "Pump Spec" in hyphen mode, code
        /// 2.1, prefix [ and suffix ] gives D-100-Pump-Spec[2.1] before cleaning.
        /// </summary>
        private string MakeFilePath(string format, string folder, string documentNumber, string title1, string revisionCode, string fileExtension)
        {
            documentNumber = documentNumber.Trim();
            title1 = title1.Trim();
            revisionCode = revisionCode.Trim();

            switch (m_titleSpaceMode)
            {
                case TitleSpaceEnum.ReplaceWithHyphen:
                    title1 = title1.Replace(' ', '-');
                    break;
                case TitleSpaceEnum.ReplaceWithUnderscore:
                    title1 = title1.Replace(' ', '_');
                    break;
            }

            // A null or empty format falls back to document number plus revision code.
            if (string.IsNullOrEmpty(format))
                format = DOCUMENT_NUMBER + REVISION_CODE;

            string finalRevisionCode = RevisionCodePrefix + revisionCode + RevisionCodeSuffix;
            string fileName = format.Replace(DOCUMENT_NUMBER, documentNumber);
            fileName = fileName.Replace(TITLE_1, title1);
            fileName = fileName.Replace(REVISION_CODE, finalRevisionCode);
            // Cleaning runs on the name alone, before the extension is appended and the folder
            // combined, so separators in folder are not touched.
            fileName = PathHelper.ReplaceIllegalChar(fileName, false);
            fileName += fileExtension;
            string pathMarker = System.IO.Path.Combine(folder, fileName);

            return pathMarker;
        }
        #endregion
    }
}
