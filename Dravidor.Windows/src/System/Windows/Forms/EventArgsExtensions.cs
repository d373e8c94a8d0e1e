/*
 * Reads file information from drag-and-drop data. GetFilePath returns a single path: it tries the
 * Unicode file-name format first, then plain text that names an existing file. GetFilePaths
 * returns the whole file-drop list, and HasFileGroupDescriptor reports whether either
 * file-group-descriptor format is present. Each method dereferences e.Data with the null-forgiving
 * operator, so it expects event args that carry data.
 */
namespace System.Windows.Forms;

public static class EventArgsExtensions
{
    public static string? GetFilePath(this DragEventArgs e)
    {
        const string FileNameFormatW = "FileNameW";

        //FileNameFormatW Unicode version of FileName


        if (e.Data!.GetDataPresent(FileNameFormatW))
        {
            var files = (string[])e.Data.GetData(FileNameFormatW)!;
            // Only the first file is returned; an empty array falls through to the text check.
            if (files.Length > 0) return files[0];
        }

        //File taken from browsers

        if (e.Data.GetDataPresent(DataFormats.Text))
        {
            var str = e.Data.GetData(DataFormats.Text)!.ToString();
            try
            {
                // Text that does not name an existing file ends with null, like a drop that
                // carries no file at all.
                if (System.IO.File.Exists(str)) return str;
            }
            catch (Exception ex) { DumpExtensions.Dump(ex); }
        }
        return null;
    }

    public static string[]? GetFilePaths(this DragEventArgs e)
    {
        const string FileDrop = "FileDrop";

        if (e.Data!.GetDataPresent(FileDrop))
        {
            var files = (string[])e.Data.GetData(FileDrop)!;
            // An empty list is reported as null, the same as a missing format, so callers only
            // need to test for null.
            if (files.Length == 0) return null;

            return files;
        }

        return null;
    }

    public static bool HasFileGroupDescriptor(this DragEventArgs e)
    {
        const string FileGroupDescriptor = "FileGroupDescriptor";
        const string FileGroupDescriptorW = "FileGroupDescriptorW";
        
        IDataObject? data = e.Data;
        if (data!.GetDataPresent(FileGroupDescriptor)) return true;
        if (data.GetDataPresent(FileGroupDescriptorW)) return true;

        return false;
    }
}
