using System.Windows.Forms;
using System.Windows;

namespace ImageShackUpload.Controls
{
    /// <summary>
    /// Raised when a command link is clicked, carrying its text.
    /// </summary>
    public delegate void CommandLinkListEventHandler(object sender, CommandLinkListEventArgs e);    
}
