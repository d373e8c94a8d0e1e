namespace RalnoVel.TelriRex.Business {
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using Dravidor.Business;
    using Dravidor.Business.Csla;

    /// <summary>
    /// An interface describing type that makes up the class DocumentClass
    /// </summary>
    public interface IDocumentClass {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        Guid Id {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string Name {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string Description {
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface describing type that makes up the class DocumentCollection
    /// </summary>
    public interface IDocumentCollection : IHasId, IOwnedFolder, IAuthorisationCanCreate, IAuthorisationCanDelete {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        Guid DocumentCollectionTypeId {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        CommonIcon16 Icon {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string Name {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        bool SupersedeOnRevUp {
            // When true, a rev-up in this collection supersedes the earlier revision.
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface describing type that makes up the class DocumentCollectionType
    /// </summary>
    public interface IDocumentCollectionType : IHasId {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string Name {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string Description {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        CommonIcon16 Icon {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string Folder {
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface describing type that makes up the class DocumentPropertyType
    /// </summary>
    public interface IDocumentPropertyType {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        DocumentPropertyTypeEnum Type {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string DisplayName {
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface describing type that makes up the class DocumentRevisionCodeScheme
    /// </summary>
    public interface IDocumentRevisionCodeScheme {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string FileNameFormat {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string PdfNameFormat {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string RevisionCodePrefix {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string RevisionCodeSuffix {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        DocumentRevisionCodeFlags RevisionCodeFlags {
            // The flags from DocumentRevisionCodeFlags, with the prefix and suffix wrapped around
            // the code.
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface for types that hold a document revision code scheme
    /// </summary>
    public interface IHasDocumentRevisionCodeScheme {

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        void OnSchemeChanged();

        #endregion // public methods
    }
}
