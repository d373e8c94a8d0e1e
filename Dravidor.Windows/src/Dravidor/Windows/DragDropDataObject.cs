using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
    /// <summary>
    /// Reads files dropped as virtual files (e-mail attachments and messages dragged from a mail
    /// program): their names from the "FileGroupDescriptorW" format, their contents from
    /// "FileContents".
    /// </summary>
    public static class DragDropDataObject
    {
        private const string FILE_GROUP_DESCRIPTOR_W = "FileGroupDescriptorW";
        private const string FILE_CONTENTS = "FileContents";
        // FILEDESCRIPTORW: 72 bytes of flags, sizes and times, then a 260-character name.
        private const int FILE_DESCRIPTOR_SIZE = 592;
        private const int FILE_NAME_OFFSET = 72;

        /// <summary>
        /// The dropped virtual files; null when the data holds none.
        /// </summary>
        public static FileNameMemoryStream[] TryGetFileNameMemoryStreams(IDataObject data)
        {
            try
            {
                if (data == null || !data.GetDataPresent(FILE_GROUP_DESCRIPTOR_W) || !data.GetDataPresent(FILE_CONTENTS))
                    return null;
                if (!(data.GetData(FILE_GROUP_DESCRIPTOR_W) is MemoryStream descriptor))
                    return null;
                string[] names = ReadFileNames(descriptor.ToArray());
                var result = new List<FileNameMemoryStream>();
                // Only the first file's contents can be read without an index into FileContents.
                if (names.Length > 0 && data.GetData(FILE_CONTENTS) is MemoryStream contents)
                    result.Add(new FileNameMemoryStream(names[0], contents));
                return result.ToArray();
            }
            catch (Exception ex)
            {
                ex.Dump();
                return null;
            }
        }

        private static string[] ReadFileNames(byte[] bytes)
        {
            if (bytes.Length < 4) return new string[0];
            int count = BitConverter.ToInt32(bytes, 0);
            var names = new List<string>();
            for (int i = 0; i < count; i++)
            {
                int start = 4 + i * FILE_DESCRIPTOR_SIZE + FILE_NAME_OFFSET;
                if (start + 520 > bytes.Length) break;
                string name = Encoding.Unicode.GetString(bytes, start, 520);
                int end = name.IndexOf('\0');
                names.Add(end >= 0 ? name.Substring(0, end) : name);
            }
            return names.ToArray();
        }
    }
}
