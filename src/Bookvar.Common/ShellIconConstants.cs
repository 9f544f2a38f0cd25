/*
 * Enumerates shell icon state flags, which can be combined with bitwise OR, and the sizes of a
 * system image list.
 */
using System;

namespace Bookvar.Common
{
    [Flags]
    public enum ShellIconStateConstants
    {
        /// <summary>
        /// Zero means no flag is set.
        /// </summary>
        None = 0,
        ShellIconStateLinkOverlay = 32768,
        ShellIconStateSelected = 65536,
        ShellIconStateOpen = 2,
        ShellIconAddOverlays = 32
    }


    public enum SysImageListSize
    {
        LargeIcons = 0,
        SmallIcons = 1,
        ExtraLargeIcons = 2
    }
}
