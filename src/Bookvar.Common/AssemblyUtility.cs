using System.IO;
using System.Reflection;

namespace Bookvar.Common
{
    public static class AssemblyUtility
    {
        /// <summary>
        /// Reads an embedded picture as bytes, which cross application domains; null when the
        /// assembly has no resource of that name.
        /// </summary>
        public static byte[] LoadImageFromResources(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return null;
                }
                var memory = new MemoryStream();
                StreamUtility.CopyStream(stream, memory);
                return memory.ToArray();
            }
        }
    }
}
