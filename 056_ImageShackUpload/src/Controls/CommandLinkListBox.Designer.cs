namespace ImageShackUpload.Controls
{
    partial class CommandLinkListBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.commandLinksPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // commandLinksPanel
            // 
            this.commandLinksPanel.AutoScroll = true;
            this.commandLinksPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commandLinksPanel.Location = new System.Drawing.Point(0, 0);
            this.commandLinksPanel.Name = "commandLinksPanel";
            this.commandLinksPanel.Size = new System.Drawing.Size(299, 228);
            this.commandLinksPanel.TabIndex = 0;
            // 
            // CommandLinkListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commandLinksPanel);
            this.Name = "CommandLinkListBox";
            this.Size = new System.Drawing.Size(299, 228);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel commandLinksPanel;
    }
}
