/*
 * Feeds file paths to two preview handlers, picking the paths by which handler asks. It also gives
 * preview handlers and grids ids built from a parent name. It resets the padding and splitter
 * width of two split containers when their first panels resize. Finally, it releases the
 * designer's components on disposal.
 */
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit
    {
        #region IHasPreviewHandler Members

        /// <summary>
        /// Returns null when no document is loaded, or when the asking handler has no current item.
        /// The document handler gets the revision's PDF path before its file path.
        /// </summary>
        string[] Dravidor.Windows.IHasPreviewHandler.GetFileNames(Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler)
        {
            var document = Document;
            if (document == null)
                return null;

            if (ctlPreviewHandler == ctlPreviewHandlerDocument)
            {
                var documentRevision = DocumentRevision;
                if (documentRevision != null)
                {
                    return new[] { documentRevision.PdfFilePath, documentRevision.FilePath };
                }
            }

            // A document-handler request with no revision falls through here and ends at the final
            // null, since it is not the related-file handler.
            if (ctlPreviewHandler == ctlPreviewHandlerRelatedFile)
            {
                var relatedFile = RelatedFile;
                if (relatedFile != null)
                {
                    return new[] { relatedFile.FilePath };
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Each id is the parent name plus a fixed suffix, so "Main" gives "Main.Document" and
        /// "Main.RelatedFile".
        /// </summary>
        internal void SetPreviewHandlerIds(string parentName)
        {
            ctlPreviewHandlerDocument.SetId(parentName + ".Document");
            ctlPreviewHandlerRelatedFile.SetId(parentName + ".RelatedFile");
        }

        #region SplitDocumentPreview

        void OnSplitDocumentPreviewPanel1ClientSizeChanged(object sender, EventArgs e)
        {
            OnSplitDocumentPreviewPanel1ClientSizeChanged();
        }

        void OnSplitDocumentPreviewPanel1ClientSizeChanged()
        {
            // With Panel2 collapsed, only Panel1 padding changes and the splitter width is left as
            // is.
            if (splitDocumentPreview.Panel2Collapsed)
            {
                splitDocumentPreview.Panel1.Padding = new Padding(5, 0, 4, 0);
            }
            else if (splitDocumentPreview.Orientation == Orientation.Horizontal)
            {
                splitDocumentPreview.Panel1.Padding = new Padding(6, 0, 4, 0);
                Padding panel2Padding = splitDocumentPreview.Panel2.Padding;
                // Only Panel2's left and top are reset. Its right and bottom padding are carried
                // over from the current value.
                splitDocumentPreview.Panel2.Padding = new Padding(6, 0, panel2Padding.Right, panel2Padding.Bottom);
                splitDocumentPreview.SplitterWidth = 5;
            }
            else
            {
                splitDocumentPreview.Panel1.Padding = new Padding(6, 0, 0, 0);
                Padding panel2Padding = splitDocumentPreview.Panel2.Padding;
                splitDocumentPreview.Panel2.Padding = new Padding(0, 0, panel2Padding.Right, panel2Padding.Bottom);
                splitDocumentPreview.SplitterWidth = 4;
            }
        }

        #endregion

        #region SplitRelatedFilesPreview

        void OnSplitRelatedFilesPreviewPanel1ClientSizeChanged(object sender, EventArgs e)
        {
            // Only Panel2's left inset depends on orientation: 6 pixels when horizontal, none
            // otherwise.
            if (splitRelatedFilesPreview.Orientation == Orientation.Horizontal)
                splitRelatedFilesPreview.Panel2.Padding = new Padding(6, 0, 0, 0);
            else
                splitRelatedFilesPreview.Panel2.Padding = Padding.Empty;
        }

        #endregion

        #region Grid Control

        internal void SetGridIds(string parentName)
        {
            // The grid shares the ".Document" suffix with the document preview handler. They are
            // separate controls, so the ids do not collide within one kind.
            grid.Id = parentName + ".Document";
            gridRevisions.Id = parentName + ".Revisions";
            gridRelatedFiles.Id = parentName + ".RelatedFiles";
            gridOutIssueHistory.Id = parentName + ".OutIssueHistory";
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components, so it is disposed only
            // when present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
