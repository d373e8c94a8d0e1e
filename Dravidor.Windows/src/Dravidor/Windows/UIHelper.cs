using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
    /// <summary>
    /// The program's standard messages (load, save, delete failed; confirm delete), file and
    /// folder dialogs, and the handler of exceptions nothing else caught.
    /// </summary>
    public static class UIHelper
    {
        private static bool s_isExceptionHandlerRegistered;

        /// <summary>
        /// Exceptions that reach the message loop or end a thread are shown (or handed to the
        /// product's registered IExceptionHandler) instead of ending the program silently.
        /// </summary>
        public static void RegisterExceptionHandler()
        {
            if (s_isExceptionHandlerRegistered) return;
            s_isExceptionHandlerRegistered = true;
            try
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
            catch (InvalidOperationException)
            {
                // A window already exists; the mode stays as it is.
            }
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e) => HandleException(e.Exception);

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex) HandleException(ex);
        }

        public static void HandleException(Exception ex)
        {
            try
            {
                var handler = ExceptionHandler.GetInstance(Application.ProductName);
                if (handler != null) handler.HandleException(ex);
                else FormMessage.ShowError(ex);
            }
            catch (Exception inner)
            {
                inner.Dump();
            }
        }

        #region Failed messages

        public static void ShowLoadFailedMessage(string what, Exception ex) =>
            FormMessage.ShowError(string.Format(StringsWin.LoadFailedX, what), ex);

        public static void ShowCreateFailedMessage(string what, Exception ex) =>
            FormMessage.ShowError(string.Format(StringsWin.CreateFailedX, what), ex);

        public static void ShowSaveFailedMessage(string what, Exception ex) =>
            FormMessage.ShowError(string.Format(StringsWin.SaveFailedX, what), ex);

        public static void ShowDeleteFailedMessage(string what, Exception ex) =>
            FormMessage.ShowError(string.Format(StringsWin.DeleteFailedX, what), ex);

        public static void ShowProcessFailedMessage(string what, Exception ex) =>
            FormMessage.ShowError(string.Format(StringsWin.ProcessFailedX, what), ex);

        public static void ShowFileNotFoundMessageBox(string filePath) =>
            FormMessage.ShowError(string.Format(StringsWin.File0CouldNotBeFound, filePath), StringsWin.FileNotFoundCaption);

        #endregion

        #region Confirm delete

        /// <summary>
        /// "Delete the node "x"?" with Yes and No; true for Yes.
        /// </summary>
        public static bool ShowConfirmDeleteMessageBox(string itemType, object item) =>
            ShowYesNo(string.Format(StringsWin.ConfirmDeleteXY, itemType, item), null, out _);

        /// <summary>
        /// Asks to delete the items (by name for one, by count for more); true for Yes. No items
        /// ask nothing and give false.
        /// </summary>
        public static bool ShowConfirmDeleteMessageBox<T>(IEnumerable<T> items)
        {
            bool checkBox = false;
            return ShowConfirmDeleteMessageBox(items, null, ref checkBox);
        }

        /// <summary>
        /// As ShowConfirmDeleteMessageBox, with a check box (checkBoxText) whose state goes in and
        /// out through isChecked.
        /// </summary>
        public static bool ShowConfirmDeleteMessageBox<T>(IEnumerable<T> items, string checkBoxText, ref bool isChecked)
        {
            var list = items?.Where(i => i != null).ToList() ?? new List<T>();
            if (list.Count == 0) return false;
            string text = list.Count == 1
                ? string.Format(StringsWin.ConfirmDeleteX, "\"" + list[0] + "\"")
                : string.Format(StringsWin.ConfirmDeleteXItems, list.Count);
            bool result = ShowYesNo(text, checkBoxText, out bool checkedOut, isChecked);
            if (checkBoxText != null) isChecked = checkedOut;
            return result;
        }

        private static bool ShowYesNo(string instructionText, string checkBoxText, out bool isChecked, bool isCheckedIn = false)
        {
            using (var form = new FormMessage())
            {
                form.Caption = StringsWin.ConfirmDeleteCaption;
                form.InstructionText = instructionText;
                form.SetIconWarning();
                form.IsYesVisible = true;
                form.IsNoVisible = true;
                form.SetAcceptButton(FormMessageStandardButton.No);
                form.SetCancelButton(FormMessageStandardButton.No);
                if (checkBoxText != null)
                {
                    form.FooterCheckBoxText = checkBoxText;
                    form.IsFooterCheckBoxChecked = isCheckedIn;
                }
                bool yes = form.ShowDialog() == DialogResult.Yes;
                isChecked = form.IsFooterCheckBoxChecked;
                return yes;
            }
        }

        #endregion

        /// <summary>
        /// Asks whether the verb applies to all the selected items (Yes), only to the current one
        /// (No), or to none (Cancel). With one item selected it is Yes without asking.
        /// </summary>
        public static DialogResult ShowConfirmMultipleItems(string verb, int count, string pluralName, object single)
        {
            if (count <= 1) return DialogResult.Yes;
            using (var form = new FormMessage())
            {
                form.InstructionText = string.Format(StringsWin.ConfirmMultipleItemsX, verb, count, pluralName?.ToLower());
                if (single != null) form.MessageText = string.Format(StringsWin.ConfirmMultipleItemsSingleX, verb?.ToLower(), single);
                form.IsYesVisible = true;
                form.IsNoVisible = single != null;
                form.IsCancelVisible = true;
                form.SetAcceptButton(FormMessageStandardButton.Yes);
                form.SetCancelButton(FormMessageStandardButton.Cancel);
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the user pick a folder, starting at initialFolder; true when one was picked.
        /// </summary>
        public static bool SelectFolder(string initialFolder, IntPtr ownerHandle, ref string folder)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = StringsWin.SelectFolder;
                if (!string.IsNullOrEmpty(initialFolder) && System.IO.Directory.Exists(initialFolder))
                    dialog.SelectedPath = initialFolder;
                IWin32Window owner = ownerHandle == IntPtr.Zero ? null : Control.FromHandle(ownerHandle);
                if (dialog.ShowDialog(owner) != DialogResult.OK) return false;
                folder = dialog.SelectedPath;
                return true;
            }
        }

        /// <summary>
        /// Save dialog for a CSV file; true with the chosen name in fileName.
        /// </summary>
        public static bool ShowSaveFileDialogCsv(ref string fileName, string initialDirectory, string title, bool overwritePrompt, string defaultFileName, IWin32Window owner)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = StringsWin.CsvFilter;
                dialog.DefaultExt = "csv";
                dialog.OverwritePrompt = overwritePrompt;
                dialog.Title = title ?? StringsWin.SaveAsCaption;
                if (!string.IsNullOrEmpty(initialDirectory)) dialog.InitialDirectory = initialDirectory;
                dialog.FileName = defaultFileName ?? fileName ?? string.Empty;
                if (dialog.ShowDialog(owner) != DialogResult.OK) return false;
                fileName = dialog.FileName;
                return true;
            }
        }

        /// <summary>
        /// Open dialog for a CSV file; true with the chosen name in fileName.
        /// </summary>
        public static bool ShowOpenFileDialogCsv(ref string fileName, string initialDirectory, bool checkFileExists, string title, IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = StringsWin.CsvFilter;
                dialog.CheckFileExists = checkFileExists;
                dialog.Title = title ?? StringsWin.SelectFile;
                if (!string.IsNullOrEmpty(initialDirectory)) dialog.InitialDirectory = initialDirectory;
                if (dialog.ShowDialog(owner) != DialogResult.OK) return false;
                fileName = dialog.FileName;
                return true;
            }
        }

        /// <summary>
        /// Fills the text box with "name@domain", the domain taken from the company's web site
        /// ("www.example.com" gives "example.com"), the name from the description, and selects the
        /// name so typing replaces it. Returns the address.
        /// </summary>
        public static string SetTextAndSelectNameAtDomainEmailAddress(TextBox txt, string companyWebsite, string description)
        {
            string domain = companyWebsite ?? string.Empty;
            int scheme = domain.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0) domain = domain.Substring(scheme + 3);
            int slash = domain.IndexOf('/');
            if (slash >= 0) domain = domain.Substring(0, slash);
            if (domain.StartsWith("www.", StringComparison.OrdinalIgnoreCase)) domain = domain.Substring(4);
            string name = string.IsNullOrEmpty(description) ? "name" : description.Trim().ToLower().Replace(' ', '.');
            string address = string.IsNullOrEmpty(domain) ? name : name + "@" + domain;
            txt.Text = address;
            txt.Focus();
            txt.Select(0, name.Length);
            return address;
        }
    }
}
