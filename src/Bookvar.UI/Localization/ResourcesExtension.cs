/*
 * XAML markup extension that returns the object named by Name from the Resources class's resource
 * manager, using Resources.Culture. It throws if no resource manager is available.
 */
using System;
using System.Windows.Markup;

namespace Bookvar.UI.Localization
{
    public class ResourcesExtension : MarkupExtension
    {
        private string resourceName;

        public ResourcesExtension()
            : this(string.Empty)
        {
        }

        public ResourcesExtension(string name)
        {
            Name = name;
        }

        /// <summary>
        /// ConstructorArgument ties Name to the constructor's "name" parameter, so XAML writers can
        /// write it back as a positional argument.
        /// </summary>
        [ConstructorArgument("name")]
        public string Name
        {
            get { return resourceName; }
            set { resourceName = value; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Resources.ResourceManager == null)
            {
                throw new InvalidOperationException(@"ResourceManager was not found.");
            }

            // ResourceManager.GetObject returns null when no resource has this name.
            return Resources.ResourceManager.GetObject(Name, Resources.Culture);

        }
    }
}
