/*
 * Small helpers that work independently of each other. TypeConverter turns database values into
 * text. CompressHelper unpacks a GZip byte array in memory. ZipUtils writes a list of files into
 * one zip archive and reports any failure as false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

namespace DBUtility
{
    public static class TypeConverter
    {
        public static string ObjectToString(object value)
        {
            // Both null and DBNull become the empty string, so a missing value and an SQL NULL
            // read the same.
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }

    public static class CompressHelper
    {
        /// <summary>Unpacks GZip-compressed bytes.</summary>
        public static byte[] DecompressBytes(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                // CopyTo drains the whole decompressed stream before ToArray runs; input that is
                // not GZip throws from here.
                zip.CopyTo(output);
                return output.ToArray();
            }
        }
    }

    public class ZipUtils
    {
        /// <summary>Writes the files into one zip archive at zipPath; false if any step fails.</summary>
        public bool CompressMulti(List<string> files, string zipPath)
        {
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
                {
                    foreach (string file in files)
                    {
                        // Entries are named by file name only, so two inputs with the same name in
                        // different folders give two entries with one name. Each entry keeps its
                        // file's last write time.
                        zip.PutNextEntry(new ZipEntry(Path.GetFileName(file)) { DateTime = File.GetLastWriteTime(file) });
                        using (FileStream fs = File.OpenRead(file))
                        {
                            fs.CopyTo(zip);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception gives false, from a missing input file to an unwritable zipPath. A
                // partly written archive can remain at zipPath.
                return false;
            }
        }
    }
}
