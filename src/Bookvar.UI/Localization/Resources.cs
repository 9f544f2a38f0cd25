/*
 * Reads localized strings through one ResourceManager, created on first use, for the named
 * resources of this assembly. Each string property looks up its key for Culture.
 */
using System.Globalization;
using System.Resources;

namespace Bookvar.UI.Localization
{
    /// <summary>
    /// The localized strings of the user interface, read from Resources.resx.
    /// </summary>
    public static class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return resourceManager ??
                       (resourceManager = new ResourceManager("Bookvar.UI.Localization.Resources", typeof(Resources).Assembly));
            }
        }

        /// <summary>
        /// When Culture is null, ResourceManager looks strings up for the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string ErrorNoConnectionWhilePublishing
        {
            get { return ResourceManager.GetString("ErrorNoConnectionWhilePublishing", Culture); }
        }
    }
}
