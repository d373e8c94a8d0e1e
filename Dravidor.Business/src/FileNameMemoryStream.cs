/*
 * Pairs a file name with its in-memory content and filters arrays of such pairs by file extension.
 * Matching is case-insensitive against the extension that Path.GetExtension takes from each name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dravidor.Business {
    public class FileNameMemoryStream {
        public string FileName { get; set; }
        public MemoryStream MemoryStream { get; set; }

        public FileNameMemoryStream(string fileName, MemoryStream memoryStream) {
            FileName = fileName;
            MemoryStream = memoryStream;
        }
    }

    public static class FileNameMemoryStreamExtensions {
        /// <summary>
        /// Extensions must include the dot, because Path.GetExtension returns it; a null list
        /// returns the input array itself. Results are grouped in the order the extensions are
        /// given: for ".TXT", ".csv" over a.txt, b.csv, c.Txt the output is a.txt, c.Txt, b.csv. A
        /// repeated extension adds its matches twice.
        /// </summary>
        public static FileNameMemoryStream[] FilterByExtension(this FileNameMemoryStream[] array, params string[] extensionsWithDots) {
            if (extensionsWithDots == null)
                return array;

            List<FileNameMemoryStream> lista = new List<FileNameMemoryStream>();

            foreach (string c in extensionsWithDots) {
                string ext = c.ToLower();
                foreach (FileNameMemoryStream item in array) {
                    string itemExt = Path.GetExtension(item.FileName).ToLower();
                    if (itemExt == ext)
                        lista.Add(item);
                }
            }
            return lista.ToArray();
        }
    }
}
