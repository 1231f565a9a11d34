using System;
using System.Windows.Forms;

namespace ImageShackUpload.Controls
{
    public partial class CommandLinkListBox : UserControl
    {
        public CommandLinkListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each link gets a fixed 180x45 size; the flow panel wraps the links and scrolls when they
        /// overflow.
        /// </summary>
        public void AddLink(string label)
        {
            CommandLink link = new CommandLink();
            link.Text = label;
            link.Width = 180;
            link.Height = 45;
            link.Click += new EventHandler(commandLinkBuilder_Click);
            commandLinksPanel.Controls.Add(link);
        }

        public void ClearLinks()
        {
            commandLinksPanel.Controls.Clear();
        }

        // Events
        
        private void commandLinkBuilder_Click(object sender, System.EventArgs e)
        {
            // Only the link's text is passed on, so handlers cannot tell apart two links that
            // share a label.
            OnCommandLinkClicked(((CommandLink)sender).Text);
        }

        public event CommandLinkListEventHandler CommandLinkClicked;
        
        private void OnCommandLinkClicked(string buttonText)
        {
            // With no subscribers the click is dropped.
            if (CommandLinkClicked != null)
            {
                CommandLinkClicked(this, new CommandLinkListEventArgs(buttonText));
            }
        }
    }
}
