/*
 * Declares shared routed commands that bindings and view models can refer to. Each has a display
 * text, a name and this class as its owner.
 */
using System.Windows.Input;

namespace Bookvar.UI.Commands
{
    /// <summary>
    /// The program's own routed commands.
    /// </summary>
    public static class BookvarCommands
    {
        /// <summary>
        /// The first argument is the text shown to the user, and the second is the command's name.
        /// </summary>
        public static readonly RoutedUICommand AddImage = new RoutedUICommand("Add image", "AddImage", typeof(BookvarCommands));
        public static readonly RoutedUICommand NavigateToHyperlink = new RoutedUICommand("Open hyperlink", "NavigateToHyperlink", typeof(BookvarCommands));
        public static readonly RoutedUICommand SetNote = new RoutedUICommand("Set note", "SetNote", typeof(BookvarCommands));
        public static readonly RoutedUICommand AddAttachment = new RoutedUICommand("Add attachment", "AddAttachment", typeof(BookvarCommands));
        public static readonly RoutedUICommand SaveAttachmentAs = new RoutedUICommand("Save attachment as", "SaveAttachmentAs", typeof(BookvarCommands));
    }
}
