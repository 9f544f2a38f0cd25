/*
 * Code-behind for a window whose constructor only loads its XAML content.
 */
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.UI;
using Bookvar.UI.Commands;

namespace BookvarWpf
{
    public partial class ConsoleWindow
    {
        public ConsoleWindow()
        {
            this.InitializeComponent();
        }
    }
}
