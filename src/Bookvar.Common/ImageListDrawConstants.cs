using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;

namespace Bookvar.Common {
    /// <summary>
    /// Specifies the ImageList draw styling.
    /// </summary>
    [Flags]
    public enum ImageListDrawItemConstants {
        /// <summary>Nothing</summary>
        None = 0,
        /// <summary>
        /// Windows Server 2003, Windows Vista, Windows XP/2000: Draws the image using the background color for the image list. If the background color is set to CLR_NONE, the image is drawn transparently using the mask.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldTransparent = 0x00000001,
        /// <summary>
        /// Windows Server 2003, Windows Vista, Windows XP/2000:Draws the image using a 25% dither effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldBlend25 = 0x00000002,

        /// <summary>
        /// Windows Server 2003 and Windows XP/2000: 
        /// Draws the image when the item is selected.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldSelected = 0x00000004,
        /// <summary>
        /// Windows Server 2003 and Windows XP/2000: 
        /// Windows XP: Draws the image when the item is not selected.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldMask = 0x00000010,
        /// <summary>
        /// Windows Server 2003, Windows Vista, and Windows XP/2000: 
        /// Uses only the mask to draw the image.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldImage = 0x00000020,
        /// <summary>
        /// Windows Server 2003, Windows Vista, and Windows XP/2000: 
        /// Specifies how background color of image will be displayed. This flag is valid with the ILD_BLENDx and ILD_SELECTED flags, for more info see Remarks.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rop")]
        IldRop = 0x00000040,
        /// <summary>
        /// Windows Server 2003 and Windows Vista: 
        /// Preserves the alpha channel in dest.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldPreserveAlpha = 0x00001000,
        /// <summary>
        /// Windows Server 2003 and Windows XP/2000: 
        /// Scale the image to cx, cy instead of clipping it.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldScale = 0x00002000,
        /// <summary>
        /// Windows Server 2003 and Windows XP/2000: 
        /// Scale the image to the current DPI of the display.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ild")]
        IldDpiScale = 0x00004000,
    }

    /// <summary>
    /// Specifies the ImageList Draw State.
    /// </summary>
    [Flags]
    public enum ImageListDrawStateConstants {
        /// <summary>Nothing</summary>
        None = 0x00000000,
        /// <summary>
        /// Windows Server 2003, Windows Vista, and Windows XP/2000: Uses a glowing effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ils")]
        IlsGlow = 0x00000001,
        /// <summary>
        /// Windows Server 2003, Windows Vista, and Windows XP/2000: Draws the icon with a drop shadow.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ils")]
        IlsShadow = 0x00000002,
        /// <summary>
        /// Windows Server 2003 and Windows XP/2000:
        /// Saturates the icon by increasing each color component of the RGB triple by 20 percent
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ils")]
        IlsSaturate = 0x00000004,
        /// <summary>
        /// Windows Server 2003, Windows Vista, and Windows XP/2000:
        /// Windows Vista: Uses an alpha blend effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ils")]
        IlsAlpha = 0x00000008,
    }
}
