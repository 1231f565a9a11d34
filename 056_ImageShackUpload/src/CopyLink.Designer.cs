namespace ImageShackUpload
{
    partial class CopyLink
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
            this.lc = new System.Windows.Forms.LinkLabel();
            this.lt = new System.Windows.Forms.TextBox();
            this.ll = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lc
            // 
            this.lc.AutoSize = true;
            this.lc.Location = new System.Drawing.Point(256, 6);
            this.lc.Name = "lc";
            this.lc.Size = new System.Drawing.Size(33, 13);
            this.lc.TabIndex = 19;
            this.lc.TabStop = true;
            this.lc.Text = "Copy";
            this.lc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lc_LinkClicked);
            // 
            // lt
            // 
            this.lt.Location = new System.Drawing.Point(68, 3);
            this.lt.Name = "lt";
            this.lt.ReadOnly = true;
            this.lt.Size = new System.Drawing.Size(182, 22);
            this.lt.TabIndex = 18;
            // 
            // ll
            // 
            this.ll.AutoSize = true;
            this.ll.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll.Location = new System.Drawing.Point(3, 6);
            this.ll.Name = "ll";
            this.ll.Size = new System.Drawing.Size(59, 13);
            this.ll.TabIndex = 17;
            this.ll.Text = "Hyperlink:";
            // 
            // CopyLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lc);
            this.Controls.Add(this.lt);
            this.Controls.Add(this.ll);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CopyLink";
            this.Size = new System.Drawing.Size(292, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.LinkLabel lc;
        public System.Windows.Forms.TextBox lt;
        public System.Windows.Forms.Label ll;
    }
}
