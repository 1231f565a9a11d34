using System.Windows.Forms;

namespace ImageShackUpload.Controls
{
    public partial class LabelledStringInput : UserControl
    {
        public LabelledStringInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both properties pass straight through to the child label and text box; this control
        /// keeps no state of its own.
        /// </summary>
        public string Label
        {
            get
            {
                return this.lLabel.Text;
            }
            set
            {
                this.lLabel.Text = value;
            }
        }

        public string Value
        {
            get
            {
                return this.tbValue.Text;
            }
            set
            {
                this.tbValue.Text = value;
            }
        }
    }
}
