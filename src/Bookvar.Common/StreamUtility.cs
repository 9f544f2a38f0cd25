using System.IO;

namespace Bookvar.Common
{
    public static class StreamUtility
    {
        /// <summary>
        /// Copies the whole source (from its start where it can seek) into the target, and leaves
        /// a seekable target at its start, ready to be read.
        /// </summary>
        public static void CopyStream(Stream source, Stream target)
        {
            if (source.CanSeek)
            {
                source.Position = 0;
            }
            byte[] buffer = new byte[81920];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
            }
            target.Flush();
            if (target.CanSeek)
            {
                target.Position = 0;
            }
        }
    }
}
