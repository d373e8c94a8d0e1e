namespace RalnoVel.TelriRex.WindowsUI.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RalnoVel.TelriRex.WindowsUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap Archive16 {
            get {
                object obj = ResourceManager.GetObject("Archive16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowDown16 {
            get {
                object obj = ResourceManager.GetObject("ArrowDown16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowLeft16 {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowRight16 {
            get {
                object obj = ResourceManager.GetObject("ArrowRight16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowUp16 {
            get {
                object obj = ResourceManager.GetObject("ArrowUp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Audit16 {
            get {
                object obj = ResourceManager.GetObject("Audit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AutoCAD16 {
            get {
                object obj = ResourceManager.GetObject("AutoCAD16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AutoCAD32 {
            get {
                object obj = ResourceManager.GetObject("AutoCAD32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BakTracker16 {
            get {
                object obj = ResourceManager.GetObject("BakTracker16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BakTracker32 {
            get {
                object obj = ResourceManager.GetObject("BakTracker32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bolt16 {
            get {
                object obj = ResourceManager.GetObject("Bolt16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bookmark16 {
            get {
                object obj = ResourceManager.GetObject("Bookmark16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bookmark32 {
            get {
                object obj = ResourceManager.GetObject("Bookmark32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Browse16 {
            get {
                object obj = ResourceManager.GetObject("Browse16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Calendar16 {
            get {
                object obj = ResourceManager.GetObject("Calendar16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Calendar32 {
            get {
                object obj = ResourceManager.GetObject("Calendar32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Cancel16 {
            get {
                object obj = ResourceManager.GetObject("Cancel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Chart16 {
            get {
                object obj = ResourceManager.GetObject("Chart16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CheckAll16 {
            get {
                object obj = ResourceManager.GetObject("CheckAll16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Checked16 {
            get {
                object obj = ResourceManager.GetObject("Checked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Clock16 {
            get {
                object obj = ResourceManager.GetObject("Clock16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Code16 {
            get {
                object obj = ResourceManager.GetObject("Code16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Code32 {
            get {
                object obj = ResourceManager.GetObject("Code32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Cog16 {
            get {
                object obj = ResourceManager.GetObject("Cog16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Cog32 {
            get {
                object obj = ResourceManager.GetObject("Cog32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Collapse16 {
            get {
                object obj = ResourceManager.GetObject("Collapse16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Company16 {
            get {
                object obj = ResourceManager.GetObject("Company16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Company32 {
            get {
                object obj = ResourceManager.GetObject("Company32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Consimilo16 {
            get {
                object obj = ResourceManager.GetObject("Consimilo16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Consimilo32 {
            get {
                object obj = ResourceManager.GetObject("Consimilo32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Consultation16 {
            get {
                object obj = ResourceManager.GetObject("Consultation16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Contact16 {
            get {
                object obj = ResourceManager.GetObject("Contact16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ContactExcluded16 {
            get {
                object obj = ResourceManager.GetObject("ContactExcluded16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Copy16 {
            get {
                object obj = ResourceManager.GetObject("Copy16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Csv16 {
            get {
                object obj = ResourceManager.GetObject("Csv16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Database16 {
            get {
                object obj = ResourceManager.GetObject("Database16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Database32 {
            get {
                object obj = ResourceManager.GetObject("Database32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Delete16 {
            get {
                object obj = ResourceManager.GetObject("Delete16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Document16 {
            get {
                object obj = ResourceManager.GetObject("Document16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocumentCollection16 {
            get {
                object obj = ResourceManager.GetObject("DocumentCollection16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocumentCollectionRecent16 {
            get {
                object obj = ResourceManager.GetObject("DocumentCollectionRecent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocumentCollectionRecent32 {
            get {
                object obj = ResourceManager.GetObject("DocumentCollectionRecent32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocumentFolder16 {
            get {
                object obj = ResourceManager.GetObject("DocumentFolder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocumentTemplate16 {
            get {
                object obj = ResourceManager.GetObject("DocumentTemplate16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Dollar16 {
            get {
                object obj = ResourceManager.GetObject("Dollar16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DragDrop16 {
            get {
                object obj = ResourceManager.GetObject("DragDrop16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Drawing16 {
            get {
                object obj = ResourceManager.GetObject("Drawing16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DrawingFolder16 {
            get {
                object obj = ResourceManager.GetObject("DrawingFolder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DrawingGroupFolder16 {
            get {
                object obj = ResourceManager.GetObject("DrawingGroupFolder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DriveLocal16 {
            get {
                object obj = ResourceManager.GetObject("DriveLocal16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DriveNetwork16 {
            get {
                object obj = ResourceManager.GetObject("DriveNetwork16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Edit16 {
            get {
                object obj = ResourceManager.GetObject("Edit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Email16 {
            get {
                object obj = ResourceManager.GetObject("Email16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EmailBox16 {
            get {
                object obj = ResourceManager.GetObject("EmailBox16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EmailBoxRecent16 {
            get {
                object obj = ResourceManager.GetObject("EmailBoxRecent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EmailBoxRecent32 {
            get {
                object obj = ResourceManager.GetObject("EmailBoxRecent32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Excel16 {
            get {
                object obj = ResourceManager.GetObject("Excel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Excel32 {
            get {
                object obj = ResourceManager.GetObject("Excel32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Expand16 {
            get {
                object obj = ResourceManager.GetObject("Expand16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Factory16 {
            get {
                object obj = ResourceManager.GetObject("Factory16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FileMove16 {
            get {
                object obj = ResourceManager.GetObject("FileMove16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Filter16 {
            get {
                object obj = ResourceManager.GetObject("Filter16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FloatWindow16 {
            get {
                object obj = ResourceManager.GetObject("FloatWindow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Folder16 {
            get {
                object obj = ResourceManager.GetObject("Folder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GenericObject16 {
            get {
                object obj = ResourceManager.GetObject("GenericObject16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GridView16 {
            get {
                object obj = ResourceManager.GetObject("GridView16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Help16 {
            get {
                object obj = ResourceManager.GetObject("Help16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Hub16 {
            get {
                object obj = ResourceManager.GetObject("Hub16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Id16 {
            get {
                object obj = ResourceManager.GetObject("Id16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InIssue16 {
            get {
                object obj = ResourceManager.GetObject("InIssue16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Invoice16 {
            get {
                object obj = ResourceManager.GetObject("Invoice16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Jigsaw16 {
            get {
                object obj = ResourceManager.GetObject("Jigsaw16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Job16 {
            get {
                object obj = ResourceManager.GetObject("Job16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Key16 {
            get {
                object obj = ResourceManager.GetObject("Key16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Legal16 {
            get {
                object obj = ResourceManager.GetObject("Legal16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Linked16 {
            get {
                object obj = ResourceManager.GetObject("Linked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Location16 {
            get {
                object obj = ResourceManager.GetObject("Location16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MaterialList16 {
            get {
                object obj = ResourceManager.GetObject("MaterialList16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Menu16 {
            get {
                object obj = ResourceManager.GetObject("Menu16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Minus16 {
            get {
                object obj = ResourceManager.GetObject("Minus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Model16 {
            get {
                object obj = ResourceManager.GetObject("Model16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Music16 {
            get {
                object obj = ResourceManager.GetObject("Music16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap New16 {
            get {
                object obj = ResourceManager.GetObject("New16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Newsletter16 {
            get {
                object obj = ResourceManager.GetObject("Newsletter16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Number16 {
            get {
                object obj = ResourceManager.GetObject("Number16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OneNote16 {
            get {
                object obj = ResourceManager.GetObject("OneNote16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OneNote32 {
            get {
                object obj = ResourceManager.GetObject("OneNote32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Open16 {
            get {
                object obj = ResourceManager.GetObject("Open16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OpenFileLocation16 {
            get {
                object obj = ResourceManager.GetObject("OpenFileLocation16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OutIssue16 {
            get {
                object obj = ResourceManager.GetObject("OutIssue16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Outlook16 {
            get {
                object obj = ResourceManager.GetObject("Outlook16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Outlook32 {
            get {
                object obj = ResourceManager.GetObject("Outlook32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PadlockLocked16 {
            get {
                object obj = ResourceManager.GetObject("PadlockLocked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Paperclip16 {
            get {
                object obj = ResourceManager.GetObject("Paperclip16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Paste16 {
            get {
                object obj = ResourceManager.GetObject("Paste16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Paste32 {
            get {
                object obj = ResourceManager.GetObject("Paste32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Pdf16 {
            get {
                object obj = ResourceManager.GetObject("Pdf16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Picture16 {
            get {
                object obj = ResourceManager.GetObject("Picture16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Plus16 {
            get {
                object obj = ResourceManager.GetObject("Plus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PowerPoint16 {
            get {
                object obj = ResourceManager.GetObject("PowerPoint16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PowerPoint32 {
            get {
                object obj = ResourceManager.GetObject("PowerPoint32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Preview16 {
            get {
                object obj = ResourceManager.GetObject("Preview16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Print16 {
            get {
                object obj = ResourceManager.GetObject("Print16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PrintToPdf16 {
            get {
                object obj = ResourceManager.GetObject("PrintToPdf16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Project16 {
            get {
                object obj = ResourceManager.GetObject("Project16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Project32 {
            get {
                object obj = ResourceManager.GetObject("Project32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ProjectRecent16 {
            get {
                object obj = ResourceManager.GetObject("ProjectRecent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ProjectRecent32 {
            get {
                object obj = ResourceManager.GetObject("ProjectRecent32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Refresh16 {
            get {
                object obj = ResourceManager.GetObject("Refresh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Rename16 {
            get {
                object obj = ResourceManager.GetObject("Rename16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Report16 {
            get {
                object obj = ResourceManager.GetObject("Report16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Reset16 {
            get {
                object obj = ResourceManager.GetObject("Reset16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RevUp16 {
            get {
                object obj = ResourceManager.GetObject("RevUp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Save16 {
            get {
                object obj = ResourceManager.GetObject("Save16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Schedule16 {
            get {
                object obj = ResourceManager.GetObject("Schedule16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Search16 {
            get {
                object obj = ResourceManager.GetObject("Search16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Shortcut16 {
            get {
                object obj = ResourceManager.GetObject("Shortcut16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SitePoint16 {
            get {
                object obj = ResourceManager.GetObject("SitePoint16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SortAscending16 {
            get {
                object obj = ResourceManager.GetObject("SortAscending16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Star5Point16 {
            get {
                object obj = ResourceManager.GetObject("Star5Point16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Success16 {
            get {
                object obj = ResourceManager.GetObject("Success16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Support16 {
            get {
                object obj = ResourceManager.GetObject("Support16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SupportTicket16 {
            get {
                object obj = ResourceManager.GetObject("SupportTicket16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Tag16 {
            get {
                object obj = ResourceManager.GetObject("Tag16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon TelriRex {
            get {
                object obj = ResourceManager.GetObject("TelriRex", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap TelriRexLogoWithText150x47 {
            get {
                object obj = ResourceManager.GetObject("TelriRexLogoWithText150x47", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TelriRexLogoWithTextGrey198x62 {
            get {
                object obj = ResourceManager.GetObject("TelriRexLogoWithTextGrey198x62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Tick32 {
            get {
                object obj = ResourceManager.GetObject("Tick32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TreeView16 {
            get {
                object obj = ResourceManager.GetObject("TreeView16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UncheckAll16 {
            get {
                object obj = ResourceManager.GetObject("UncheckAll16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Unchecked16 {
            get {
                object obj = ResourceManager.GetObject("Unchecked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Unlinked16 {
            get {
                object obj = ResourceManager.GetObject("Unlinked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Video16 {
            get {
                object obj = ResourceManager.GetObject("Video16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap View16 {
            get {
                object obj = ResourceManager.GetObject("View16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Word16 {
            get {
                object obj = ResourceManager.GetObject("Word16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Word32 {
            get {
                object obj = ResourceManager.GetObject("Word32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Zip16 {
            get {
                object obj = ResourceManager.GetObject("Zip16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
