/*
 * Passes short text commands to a running TelriRex desktop process through the Windows WM_COPYDATA
 * message, and parses such text back on the receiving side. Each MessageHelper sender finds the
 * target window from the process list, packs the text into a COPYDATASTRUCT and calls SendMessage.
 * When no window is found, the OpenUI and SendTo senders start the executable with the text as its
 * argument instead. MessageObjectChanged builds comma-separated "Type,Key=Value" notices for
 * changed business objects and rebuilds a notice object from such text. MessageObjectChangedList
 * collects these notices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
    public static class MessageHelper
    {
        public const int WM_USER = 0x400;
        public const int WM_COPYDATA = 0x004A;
        public const string OPEN_UI = "OpenUI:";
        private const string TELRIREX_EXE = "RalnoVel.TelriRex.exe";
        public const string SEND_TO = "SendTo=";

        // Define the SendMessage function once here and others can use it
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, // handle to destination window 
            int Msg, // message 
            int wParam, // first message parameter 
            ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Sends the text to the window if one is found and returns SendMessage's result. It
        /// returns 0 when there is no window or an exception is caught and passed to Dump. Unlike
        /// the other senders, it never starts the program.
        /// </summary>
        public static int TrySendWindowsMessage(string message)
        {
            try
            {
                int hwnd = GetTelriRexHwnd();
                if (hwnd > 0)
                {
                    COPYDATASTRUCT copyDataStruct = NewCopyDataStruct(message);
                    return SendMessage(hwnd, WM_COPYDATA, 0, ref copyDataStruct);
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            return 0;
        }

        /// <summary>
        /// Looks first for a process named RalnoVel.TelriRex, then for the same name with .vshost.
        /// When several processes match, only the first one's main window is used. Returns 0 when
        /// no process is found, and MainWindowHandle is also zero when the process has no main
        /// window.
        /// </summary>
        private static int GetTelriRexHwnd()
        {
            Process[] procList = Process.GetProcessesByName("RalnoVel.TelriRex");
            if (procList.Length == 0) procList = Process.GetProcessesByName("RalnoVel.TelriRex.vshost");
            if (procList.Length == 0) return 0;
            return procList[0].MainWindowHandle.ToInt32();
        }

        private static COPYDATASTRUCT NewCopyDataStruct(string message)
        {
            // cbData is the Encoding.Default byte count of the text plus one for the terminating
            // null written by the LPStr marshalling of lpData, so "Hi" gives cbData 3.
            byte[] messageArray = Encoding.Default.GetBytes(message);
            COPYDATASTRUCT copyDataStruct;
            copyDataStruct.dwData = (IntPtr)100;
            copyDataStruct.lpData = message;
            copyDataStruct.cbData = messageArray.Length + 1;
            return copyDataStruct;
        }

        /// <summary>
        /// Builds "OpenUI:" followed by the enum name, for example "OpenUI:EmailBoxList". With a
        /// window it returns SendMessage's result. Without one it launches the program with that
        /// text and returns 0, so a 0 result does not tell whether a launch happened.
        /// </summary>
        public static int TrySendOpenUIMessage(OpenUI value)
        {
            string message = OPEN_UI + value.ToString();
            try
            {
                int hwnd = GetTelriRexHwnd();
                if (hwnd != 0)
                {
                    COPYDATASTRUCT copyDataStruct = NewCopyDataStruct(message);
                    return SendMessage(hwnd, WM_COPYDATA, 0, ref copyDataStruct);
                }
                else
                {
                    LaunchTelriRex(message);
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            return 0;
        }

        /// <summary>
        /// Reverses TrySendOpenUIMessage, so "OpenUI:EmailBoxList" gives EmailBoxList. Null, empty
        /// text, text without the prefix or an unrecognised name all give None. Enum.TryParse also
        /// accepts numbers, so "OpenUI:1" gives EmailBoxList, and its name match is case-sensitive.
        /// </summary>
        public static OpenUI ToOpenUI(string message)
        {
            if (string.IsNullOrEmpty(message)) return OpenUI.None;
            if (message.StartsWith(MessageHelper.OPEN_UI))
            {
                string value = message.Substring(OPEN_UI.Length);
                OpenUI result;
                if (Enum.TryParse<OpenUI>(value, out result)) return result;
            }
            return OpenUI.None;
        }

        /// <summary>
        /// Looks for the executable in DataBase.InstallPath and then in its net40 subfolder; if
        /// neither file exists, it returns without starting anything. The text is wrapped in double
        /// quotes so that spaces inside it keep it a single command-line argument.
        /// </summary>
        private static void LaunchTelriRex(string message)
        {
            try
            {
                string folder = DataBase.InstallPath;
                string path = Path.Combine(folder, TELRIREX_EXE);
                if (!File.Exists(path))
                {
                    folder = Path.Combine(folder, "net40");
                    path = Path.Combine(folder, TELRIREX_EXE);
                }
                if (!File.Exists(path)) return;
                ProcessStartInfo psi = new ProcessStartInfo(path);
                psi.Arguments = "\"" + message + "\"";
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// None is the result of every failed parse in ToOpenUI.
        /// </summary>
        public enum OpenUI
        {
            None,
            EmailBoxList
        }

        /// <summary>
        /// Joins the paths with '|' after the "SendTo=" prefix, so ["a.dwg","b.pdf"] becomes
        /// "SendTo=a.dwg|b.pdf". Sending and launching then work as in TrySendOpenUIMessage. A path
        /// that itself contains '|' comes back from ToSendTo as two entries.
        /// </summary>
        public static int TrySendSendToMessage(IEnumerable<string> filePaths)
        {
            string filePathsTogether = string.Join("|", filePaths);
            string message = SEND_TO + filePathsTogether;
            try
            {
                int hwnd = GetTelriRexHwnd();
                if (hwnd != 0)
                {
                    COPYDATASTRUCT copyDataStruct = NewCopyDataStruct(message);
                    return SendMessage(hwnd, WM_COPYDATA, 0, ref copyDataStruct);
                }
                else
                {
                    LaunchTelriRex(message);
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            return 0;
        }

        /// <summary>
        /// Returns null for null, for empty text and for text without the "SendTo=" prefix.
        /// "SendTo=a.dwg|b.pdf" gives ["a.dwg","b.pdf"], and "SendTo=" alone gives an array holding
        /// one empty string.
        /// </summary>
        public static string[] ToSendTo(string message)
        {
            if (string.IsNullOrEmpty(message)) return null;
            if (message.StartsWith(MessageHelper.SEND_TO))
            {
                string value = message.Substring(OPEN_UI.Length);
                var result = value.Split('|');
                return result;
            }
            return null;
        }

        /// <summary>
        /// Sequential layout keeps the field order WM_COPYDATA reads: a pointer-sized value, a byte
        /// count, then a pointer to the data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public System.IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshalled as a pointer to a null-terminated ANSI copy of the string that lasts for
            /// the duration of the call.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }

    /// <summary>
    /// A change notice about one business object, filled only by GetMessageObjectChanged.
    /// Properties with no matching key in the text stay Guid.Empty or null.
    /// </summary>
    public class MessageObjectChanged
    {
        public MessageObjectType ObjectType { get; private set; }
        public Guid Id { get; private set; }
        public Guid CompanyId { get; private set; }
        public Guid DocumentId { get; private set; }
        public Guid DocumentCollectionId { get; private set; }
        public Guid DrawingId { get; private set; }
        public Guid EmailId { get; private set; }
        public Guid EmailBoxId { get; private set; }
        public Guid JobId { get; private set; }
        public Guid ModelId { get; private set; }
        public string Name { get; private set; }
        public Guid OwnerId { get; private set; }
        public string OwnerType { get; private set; }
        public Guid ProjectId { get; private set; }

        private MessageObjectChanged(MessageObjectType objectType)
        {
            ObjectType = objectType;
        }

        private MessageObjectChanged(MessageObjectType objectType, Guid id, Guid projectId, Guid jobId)
            : this(objectType)
        {
            Id = id;
            ProjectId = projectId;
            JobId = jobId;
        }

        /// <summary>
        /// Sends "Border,Name=&lt;name&gt;" and discards the send result, so failures are silent.
        /// The name is not escaped, so a comma inside it cuts the name short when the text is
        /// parsed.
        /// </summary>
        public static void TrySendObjectChangedMessage(Border border)
        {
            string message = MessageObjectType.Border.ToString();
            message += ",Name=" + border.Name;
            MessageHelper.TrySendWindowsMessage(message);
        }

        /// <summary>
        /// Produces text such as
        /// "Drawing,DrawingId=&lt;guid&gt;,JobId=&lt;guid&gt;,ProjectId=&lt;guid&gt;", with each
        /// Guid in its default dashed format.
        /// </summary>
        public static void TrySendObjectChangedMessage(Drawing drawing)
        {
            string message = MessageObjectType.Drawing.ToString();
            message += ",DrawingId=" + drawing.Id.ToString();
            message += ",JobId=" + drawing.JobId.ToString();
            message += ",ProjectId=" + drawing.ProjectId.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        /// <summary>
        /// OwnerType is written with ToString, so the receiver gets its text form, which LoadValue
        /// stores unchanged.
        /// </summary>
        public static void TrySendObjectChangedMessage(RalnoVel.TelriRex.DocumentManagement.Document document)
        {
            string message = MessageObjectType.Document.ToString();
            message += ",DocumentId=" + document.Id.ToString();
            message += ",DocumentCollectionId=" + document.DocumentCollectionId.ToString();
            message += ",OwnerType=" + document.OwnerType.ToString();
            message += ",OwnerId=" + document.OwnerId.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        public static void TrySendObjectChangedMessage(IDocumentCollection documentCollection)
        {
            string message = MessageObjectType.Document.ToString();
            message += ",DocumentCollectionId=" + documentCollection.Id.ToString();
            message += ",OwnerType=" + documentCollection.OwnerType.ToString();
            message += ",OwnerId=" + documentCollection.OwnerId.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        public static void TrySendObjectChangedMessage(Email email)
        {
            string message = MessageObjectType.Email.ToString();
            message += ",EmailId=" + email.Id.ToString();
            message += ",EmailBoxId=" + email.EmailBoxId.ToString();
            message += ",OwnerType=" + email.OwnerType.ToString();
            message += ",OwnerId=" + email.OwnerId.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        public static void TrySendObjectChangedMessage(IEmailBox emailBox)
        {
            string message = MessageObjectType.EmailBox.ToString();
            message += ",EmailBoxId=" + emailBox.Id.ToString();
            message += ",OwnerType=" + emailBox.OwnerType.ToString();
            message += ",OwnerId=" + emailBox.OwnerId.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        public static void TrySendObjectChangedMessage(Model model)
        {
            string message = MessageObjectType.Drawing.ToString();
            message += ",ProjectId=" + model.ProjectId.ToString();
            message += ",JobId=" + model.JobId.ToString();
            message += ",ModelId=" + model.Id.ToString();
            MessageHelper.TrySendWindowsMessage(message);
        }

        private const string ID = "Id=";
        private const string COMPANY_ID = "CompanyId=";
        private const string DOCUMENT_ID = "DocumentId=";
        private const string DOCUMENT_COLLECTION_ID = "DocumentCollectionId=";
        private const string DRAWING_ID = "DrawingId=";
        private const string EMAIL_ID = "EmailId=";
        private const string EMAIL_BOX_ID = "EmailBoxId=";
        private const string JOB_ID = "JobId=";
        private const string MODEL_ID = "ModelId=";
        private const string NAME = "Name=";
        private const string OWNER_ID = "OwnerId=";
        private const string OWNER_TYPE = "OwnerType=";
        private const string PROJECT_ID = "ProjectId=";

        /// <summary>
        /// Splits on every comma. The first segment must be an exact MessageObjectType name and at
        /// least one key segment must follow, otherwise the result is null. Each later segment goes
        /// to LoadValue, so "Drawing,JobId=&lt;guid&gt;" yields a Drawing notice with only JobId
        /// set. A null message throws from Split.
        /// </summary>
        public static MessageObjectChanged GetMessageObjectChanged(string message)
        {
            string[] messageArray = message.Split(',');
            MessageObjectType objectType = GetObjectType(messageArray[0]);
            if (objectType == MessageObjectType.None) return null;
            if (messageArray.Length < 2) return null;
            MessageObjectChanged result = new MessageObjectChanged(objectType);
            for (int index = 1; index < messageArray.Length; index++)
            {
                string info = messageArray[index];
                result.LoadValue(info);
            }
            return result;
        }

        /// <summary>
        /// Compares the text against each enum value's name, case-sensitively; unknown text maps to
        /// None, which the caller treats as rejection.
        /// </summary>
        private static MessageObjectType GetObjectType(string value)
        {
            foreach (var item in System.Enum.GetValues(typeof(MessageObjectType)))
            {
                if (item.ToString() == value) return (MessageObjectType)item;
            }
            return MessageObjectType.None;
        }

        /// <summary>
        /// Matches each segment by its key prefix, and no key is a prefix of another, so the order
        /// of checks does not change which one matches. Unknown keys are ignored, and a Guid that
        /// fails to parse leaves the property unchanged. A repeated key overwrites the earlier
        /// value.
        /// </summary>
        private void LoadValue(string arg)
        {
            if (arg.StartsWith(ID))
            {
                string guidValue = arg.Substring(ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) Id = value;
            }
            else if (arg.StartsWith(COMPANY_ID))
            {
                string guidValue = arg.Substring(COMPANY_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) CompanyId = value;
            }
            else if (arg.StartsWith(DOCUMENT_ID))
            {
                string guidValue = arg.Substring(DOCUMENT_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) DocumentId = value;
            }
            else if (arg.StartsWith(DOCUMENT_COLLECTION_ID))
            {
                string guidValue = arg.Substring(DOCUMENT_COLLECTION_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) DocumentCollectionId = value;
            }
            else if (arg.StartsWith(DRAWING_ID))
            {
                string guidValue = arg.Substring(DRAWING_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) DrawingId = value;
            }
            else if (arg.StartsWith(EMAIL_ID))
            {
                string guidValue = arg.Substring(EMAIL_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) EmailId = value;
            }
            else if (arg.StartsWith(EMAIL_BOX_ID))
            {
                string guidValue = arg.Substring(EMAIL_BOX_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) EmailBoxId = value;
            }
            else if (arg.StartsWith(JOB_ID))
            {
                string guidValue = arg.Substring(JOB_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) JobId = value;
            }
            else if (arg.StartsWith(MODEL_ID))
            {
                string guidValue = arg.Substring(MODEL_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) ModelId = value;
            }
            else if (arg.StartsWith(NAME))
            {
                // Name and OwnerType are kept as raw text, including an empty string when nothing
                // follows the '='.
                string nameValue = arg.Substring(NAME.Length);
                Name = nameValue;
            }
            else if (arg.StartsWith(OWNER_ID))
            {
                string guidValue = arg.Substring(OWNER_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) OwnerId = value;
            }
            else if (arg.StartsWith(OWNER_TYPE))
            {
                string value = arg.Substring(OWNER_TYPE.Length);
                OwnerType = value;
            }
            else if (arg.StartsWith(PROJECT_ID))
            {
                string guidValue = arg.Substring(PROJECT_ID.Length);
                Guid value;
                if (Guid.TryParse(guidValue, out value)) ProjectId = value;
            }
        }
    }

    public class MessageObjectChangedList : List<MessageObjectChanged>
    {
        /// <summary>
        /// Returns the Id of each notice in list order, keeping duplicates and keeping Guid.Empty
        /// for notices whose text had no "Id=" segment.
        /// </summary>
        public Guid[] GetIds()
        {
            List<Guid> result = new List<Guid>();
            foreach (var item in this)
                result.Add(item.Id);
            return result.ToArray();
        }
    }
}
