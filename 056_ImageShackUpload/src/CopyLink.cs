using System.Windows.Forms;

namespace ImageShackUpload
{
    public partial class CopyLink : UserControl
    {
        public CopyLink()
        {
            InitializeComponent();
        }

        // Properties

        public string Label
        {
            get { return ll.Text; }
            set { ll.Text = value; }
        }

        public string Code
        {
            get { return lt.Text; }
            set { lt.Text = value; }
        }

        // Events
        
        private void lc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clipboard.SetText throws on a null or empty string, so Code must hold text before
            // Copy is clicked.
            Clipboard.SetText(Code);
        }
    }
}
