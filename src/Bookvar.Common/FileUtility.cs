/*
 * Gives static file helpers: a per-user local data folder that is built lazily and recreated
 * whenever it is missing, a check for image file names, and a shell icon turned into a WPF
 * BitmapFrame through an in-memory PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;

namespace Bookvar.Common
{
    public static class FileUtility
    {
        public static string BookvarLocalApplicationFolder
        {
            get
            {
                // The path is computed once and cached in the static field.
                if (bookvarLocalApplicationFolder == null)
                {
                    var localApplicationFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    bookvarLocalApplicationFolder = Path.Combine(localApplicationFolder, "Bookvar");
                }

                // Runs on every get, not only the first, so a folder deleted while the program
                // runs is created again.
                EnsureBookvarLocalApplicationFolder();
                return bookvarLocalApplicationFolder;
            }
        }

        private static readonly SysImageList imageList = new SysImageList();
        /// <summary>
        /// Anchored only at the end, so "Photo.JPG" matches (case is ignored) but "photo.png.txt"
        /// does not.
        /// </summary>
        private const string ImageFileNamePattern = ".*\\.(png|jpg|bmp|gif|jpeg)$";
        private static string bookvarLocalApplicationFolder;

        public static bool IsImage(string fileName)
        {
            return Regex.IsMatch(fileName, ImageFileNamePattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }

        public static BitmapFrame GetFileIcon(string fileName)
        {
            var i = imageList.IconIndex(fileName, true);
            imageList.ImageListSize = SysImageListSize.ExtraLargeIcons;
            var bm = imageList.Icon(i);

            if (bm != null)
            {
                // The GDI+ bitmap is saved as PNG into the memory stream and decoded by WPF, whose
                // first frame holds the whole image; when no icon comes back the method returns
                // null.
                var img = bm.ToBitmap();
                var ms = new MemoryStream();
                img.Save(ms, ImageFormat.Png);
                img.Dispose();
                bm.Dispose();
                var decoder = new PngBitmapDecoder(ms, BitmapCreateOptions.None, BitmapCacheOption.None);
                return decoder.Frames[0];
            }

            return null;
        }

        private static void EnsureBookvarLocalApplicationFolder()
        {
            if (!Directory.Exists(bookvarLocalApplicationFolder))
            {
                Directory.CreateDirectory(bookvarLocalApplicationFolder);
            }
        }
    }
}
