/*
 * Hosts one wizard page as a user control: an instruction line, a red error line whose full
 * details show as a tooltip, a progress bar and a list of command links, stacked top to bottom.
 * The owning form sets the text properties and Progress directly, fills the list through
 * ClearLinks and AddLink, and hears clicks through CommandLinkClicked. That event re-raises the
 * inner list's click with this control as sender.
 */
using System;
using System.Windows.Forms;
using System.Windows;

namespace ImageShackUpload.Controls
{
    /// <summary>
    /// Signature for command link clicks, used both by the inner link list and by this control's
    /// own re-raised event.
    /// </summary>
    public delegate void CommandLinkListEventHandler(object sender, CommandLinkListEventArgs e);    
}

namespace ImageShackUpload.Controls
{
    /// <summary>
    /// The wizard's page: the stage's instruction, an error line with its details as a tooltip, a
    /// progress bar and the stage's command links.
    /// </summary>
    public class UploadUI : UserControl
    {
        private Label instructionLabel;
        private Label errorLabel;
        private ProgressBar progressBar;
        private CommandLinkListBox commandLinkListBox;
        private ToolTip errorToolTip;
        private string errorTooltip;

        /// <summary>
        /// Places the children at x 12 with y 10, 40, 62 and 90. The top three stretch only with
        /// the width; the link list stretches with the height too, so it takes the room left in the
        /// 366-pixel-high control.
        /// </summary>
        public UploadUI()
        {
            this.instructionLabel = new Label();
            this.errorLabel = new Label();
            this.progressBar = new ProgressBar();
            this.commandLinkListBox = new CommandLinkListBox();
            this.errorToolTip = new ToolTip();
            this.SuspendLayout();
            this.instructionLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
            this.instructionLabel.Location = new System.Drawing.Point(12, 10);
            this.instructionLabel.Size = new System.Drawing.Size(480, 26);
            this.instructionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(12, 40);
            this.errorLabel.Size = new System.Drawing.Size(480, 18);
            this.errorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(12, 62);
            this.progressBar.Size = new System.Drawing.Size(480, 20);
            this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.commandLinkListBox.Location = new System.Drawing.Point(12, 90);
            this.commandLinkListBox.Size = new System.Drawing.Size(480, 266);
            this.commandLinkListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.commandLinkListBox.CommandLinkClicked += new CommandLinkListEventHandler(commandLinkListBox_CommandLinkClicked);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.commandLinkListBox);
            this.Size = new System.Drawing.Size(506, 366);
            this.ResumeLayout(false);
        }

        public string Instruction
        {
            get { return instructionLabel.Text; }
            set { instructionLabel.Text = value; }
        }

        public string Error
        {
            get { return errorLabel.Text; }
            set { errorLabel.Text = value; }
        }

        /// <summary>
        /// The text is kept in a field as well as handed to the ToolTip, so the getter returns what
        /// was last set without asking the ToolTip.
        /// </summary>
        public string ErrorTooltip
        {
            get { return errorTooltip; }
            set
            {
                errorTooltip = value;
                errorToolTip.SetToolTip(errorLabel, value);
            }
        }

        /// <summary>
        /// 0 to 100; -1 shows an empty bar and -2 hides it.
        /// </summary>
        public int Progress
        {
            // Reads -2 while the bar is hidden; a stored -1 reads back as 0 because the setter
            // clamps it.
            get { return progressBar.Visible ? progressBar.Value : -2; }
            set
            {
                // Only -2 hides the bar, and the clamp then maps every value into 0 to 100: -1
                // shows an empty bar, 150 a full one and -5 an empty one.
                progressBar.Visible = value != -2;
                progressBar.Value = Math.Max(0, Math.Min(100, value));
            }
        }

        public void ShowControls(bool show)
        {
            commandLinkListBox.Visible = show;
        }

        public void ClearLinks()
        {
            commandLinkListBox.ClearLinks();
        }

        public void AddLink(string text)
        {
            commandLinkListBox.AddLink(text);
        }

        public event CommandLinkListEventHandler CommandLinkClicked;

        /// <summary>
        /// Passes the same event args on but names this control as sender; with no subscriber the
        /// click is dropped.
        /// </summary>
        private void commandLinkListBox_CommandLinkClicked(object sender, CommandLinkListEventArgs e)
        {
            if (CommandLinkClicked != null)
            {
                CommandLinkClicked(this, e);
            }
        }
    }
}
