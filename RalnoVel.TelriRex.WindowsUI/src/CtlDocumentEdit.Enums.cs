/*
 * Declares two private enums nested in the partial CtlDocumentEdit control; the code shown here
 * only declares them, so what reads them lies elsewhere in the class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Point = System.Drawing.Point;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit : UserControlBaseOnObjectXyz,IHasPreviewHandler,IOpenShortcut,ICtlDocumentEdit
    {
       
        /// <summary>
        /// Four kinds of action: copying a value, plus inserting, deleting and renaming a category
        /// folder.
        /// </summary>
        private enum ActionType
        {
            CopyValue,
            CategoryFolderInsert,
            CategoryFolderDelete,
            CategoryFolderRename
        }
        /// <summary>
        /// Names the document, revision and revision-code-scheme fields a value can be copied from;
        /// the members carry their default numbering from zero in declaration order.
        /// </summary>
        private enum ValueToCopy
        {
            /// <summary>
            /// None is the first member, so a default or uninitialised ValueToCopy reads as None
            /// rather than as a real field.
            /// </summary>
            None,
            DocumentClassId,
            Category,
            Number,
            Title1,
            Title1Value,
            Title2,
            Title2Value,
            Title3,
            Title3Value,
            Title4,
            Title4Value,
            Tags,
            Notes,
            RevisionCode,
            RevisionAlternativeCode,
            RevisionDescription,
            RevisionDate,
            RevisionDateReceived,
            RevisionTransmittalNumber,
            RevisionStatus,
            RevisionComment,
            RevisionStatusValue,
            RevisionTags,
            RevisionNotes,
            RevisionCodeSchemeFileNameFormat,
            RevisionCodeSchemePdfNameFormat,
            RevisionCodeSchemeTitleSpace,
            RevisionCodeSchemePrefix,
            RevisionCodeSchemeSuffix,
            RevisionCodeSchemePrefixSuffix,
            RevisionCodeSchemeRevisionScheme,
            RevisionCodeSchemeMajorStartAt,
            RevisionCodeSchemeMajorMinDigits,
            RevisionCodeSchemeMinorStartAt,
            RevisionCodeSchemeMinorMinDigits,
            RevisionCodeSchemeUseDotSeparator,
            RevisionCodeSchemeLetterCase,
            RevisionCodeSchemeSkipLetters,
        }
    }

}
