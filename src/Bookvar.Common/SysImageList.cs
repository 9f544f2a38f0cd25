using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Bookvar.Common
{
    /// <summary>
    /// The Windows shell's system image list: the index of a file's icon, and the icon at an
    /// index in the chosen size.
    /// </summary>
    public class SysImageList
    {
        private const int MaxPath = 260;
        private const int ShgfiSysIconIndex = 0x4000;
        private const int ShgfiUseFileAttributes = 0x10;
        private const int FileAttributeNormal = 0x80;
        private static Guid imageListInterfaceId = new Guid("46EB5926-582E-4017-9FDF-E8998DAA0950");

        private SysImageListSize size = SysImageListSize.SmallIcons;
        private IntPtr imageList;

        public SysImageListSize ImageListSize
        {
            get { return size; }
            set
            {
                size = value;
                imageList = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the index of the file's icon; without forceLoadFromDisk only the file's
        /// extension decides, so the file need not exist.
        /// </summary>
        public int IconIndex(string fileName, bool forceLoadFromDisk)
        {
            return IconIndex(fileName, forceLoadFromDisk, ShellIconStateConstants.None);
        }

        public int IconIndex(string fileName, bool forceLoadFromDisk, ShellIconStateConstants iconState)
        {
            int flags = ShgfiSysIconIndex | (int)iconState;
            int attributes = 0;
            if (!forceLoadFromDisk)
            {
                flags |= ShgfiUseFileAttributes;
                attributes = FileAttributeNormal;
            }
            var info = new ShellFileInfo();
            IntPtr result = SHGetFileInfo(fileName, attributes, ref info, Marshal.SizeOf(info), flags);
            return result == IntPtr.Zero ? 0 : info.IconIndex;
        }

        /// <summary>
        /// Returns the icon at the index in the current size, or null when the list has none.
        /// </summary>
        public Icon Icon(int index)
        {
            if (imageList == IntPtr.Zero && SHGetImageList((int)size, ref imageListInterfaceId, out imageList) != 0)
            {
                return null;
            }
            IntPtr handle = ImageList_GetIcon(imageList, index, (int)ImageListDrawItemConstants.IldTransparent);
            return handle == IntPtr.Zero ? null : System.Drawing.Icon.FromHandle(handle);
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct ShellFileInfo
        {
            public IntPtr IconHandle;
            public int IconIndex;
            public int Attributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxPath)]
            public string DisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string TypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string path, int fileAttributes, ref ShellFileInfo info, int infoSize, int flags);

        [DllImport("shell32.dll", EntryPoint = "#727")]
        private static extern int SHGetImageList(int imageListType, ref Guid interfaceId, out IntPtr imageList);

        [DllImport("comctl32.dll")]
        private static extern IntPtr ImageList_GetIcon(IntPtr imageList, int index, int flags);
    }
}
