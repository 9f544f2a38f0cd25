/*
 * Extracts a zip archive with Ionic.Zip only after checking that every entry lands inside the
 * destination folder.
 */
using System;
using System.IO;
using Ionic.Zip;

namespace Bookvar.Common
{
    public static class ZipHelper
    {
        public static void ExtractZip(string zipFileName, string destinationFolder)
        {
            // A null or empty archive name does nothing.
            if (!string.IsNullOrEmpty(zipFileName))
            {
                using (var zipFile = ZipFile.Read(zipFileName))
                {
                    var baseFolder = Path.GetFullPath(
                        string.IsNullOrEmpty(destinationFolder) ? Directory.GetCurrentDirectory() : destinationFolder);
                    foreach (ZipEntry entry in zipFile)
                    {
                        // Every entry is checked before ExtractAll, so one bad entry throws and
                        // nothing is extracted.
                        if (!IsInsideFolder(baseFolder, entry.FileName))
                        {
                            throw new InvalidDataException(
                                string.Format("The archive entry '{0}' points outside the destination folder.", entry.FileName));
                        }
                    }

                    zipFile.ExtractAll(destinationFolder);
                }
            }
        }

        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            if (string.IsNullOrEmpty(entryName))
            {
                return true;
            }

            // Trimming trailing separators makes C:\out\ equal C:\out; with that root,
            // "docs/a.txt" resolves to C:\out\docs\a.txt and passes, while "../a.txt" resolves to
            // C:\a.txt and fails.
            var root = baseFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var target = Path.GetFullPath(Path.Combine(root, entryName))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // Appending the separator keeps a sibling such as C:\out2 from passing as inside
            // C:\out.
            return string.Equals(target, root, StringComparison.OrdinalIgnoreCase) ||
                   target.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
