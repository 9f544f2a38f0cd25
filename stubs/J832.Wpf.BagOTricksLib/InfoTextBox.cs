// Stand-in of the InfoTextBox control: a text box that Bookvar uses as a plain search box.
using System.Windows.Controls;

namespace Microsoft.Samples.KMoore.WPFSamples.InfoTextBox
{
    public class InfoTextBox : TextBox
    {
    }
}
