/*
 * Extracts each file entry of a zip archive into a target folder, copying its bytes to disk in
 * 2048-byte chunks and skipping any entry whose resolved path falls outside that folder.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Update
{
    public class ZipService
    {
        public static void  UnZip(string zipfile,string dirname)
        {
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipfile));
            string baseDir = Path.GetFullPath(dirname);
            // The trailing separator keeps a sibling such as C:\out2 from passing the prefix check
            // against C:\out.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }

            ZipEntry theEntry;
            // GetNextEntry returns null once the last entry has been read.
            while ((theEntry = s.GetNextEntry()) != null)
            {


                string directoryName = Path.GetDirectoryName(dirname);
                string fileName = Path.GetFileName(theEntry.Name);

                // create directory
                Directory.CreateDirectory(directoryName);

                // Directory entries, whose names end in a slash, have an empty file name and
                // produce no file.
                if (fileName != String.Empty)
                {
                    {
                        // An entry that would land outside the target folder (a "../" name) is skipped.
                        string targetPath = Path.GetFullPath(dirname + theEntry.Name);
                        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // The entry's own parent folder is created because nested folders in the
                        // archive may not exist yet.
                        directoryName = Path.GetDirectoryName(targetPath);
                        Directory.CreateDirectory(directoryName);
                        FileStream streamWriter = File.Create(targetPath);

                        int size = 2048;
                        byte[] data = new byte[2048];

                        while (true)
                        {
                            // Read yields bytes of the current entry only, returning 0 at its end.
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();
                    }

                }
            }
            s.Close();
        }
    }
}
