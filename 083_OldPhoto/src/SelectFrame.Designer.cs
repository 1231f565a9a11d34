namespace OldPhoto
{
  partial class SelectFrame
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.borderLabel = new System.Windows.Forms.Label();
      this.borderUpDown = new System.Windows.Forms.NumericUpDown();
      this.colourLabel = new System.Windows.Forms.Label();
      this.colourUpDown = new System.Windows.Forms.NumericUpDown();
      this.intensityLabel = new System.Windows.Forms.Label();
      this.intensityUpDown = new System.Windows.Forms.NumericUpDown();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // borderLabel
      // 
      this.borderLabel.AutoSize = true;
      this.borderLabel.Location = new System.Drawing.Point(12, 14);
      this.borderLabel.Name = "borderLabel";
      this.borderLabel.Text = "Border (pixels)";
      // 
      // borderUpDown
      // 
      this.borderUpDown.Location = new System.Drawing.Point(144, 12);
      this.borderUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
      this.borderUpDown.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
      this.borderUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
      this.borderUpDown.Name = "borderUpDown";
      this.borderUpDown.Size = new System.Drawing.Size(75, 20);
      this.borderUpDown.TabIndex = 0;
      this.borderUpDown.ValueChanged += new System.EventHandler(this.UpDown_ValueChanged);
      // 
      // colourLabel
      // 
      this.colourLabel.AutoSize = true;
      this.colourLabel.Location = new System.Drawing.Point(12, 42);
      this.colourLabel.Name = "colourLabel";
      this.colourLabel.Text = "Colour (hue shift)";
      // 
      // colourUpDown
      // 
      this.colourUpDown.Location = new System.Drawing.Point(144, 40);
      this.colourUpDown.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
      this.colourUpDown.Maximum = new decimal(new int[] { 178, 0, 0, 0 });
      this.colourUpDown.Value = new decimal(new int[] { 8, 0, 0, 0 });
      this.colourUpDown.Name = "colourUpDown";
      this.colourUpDown.Size = new System.Drawing.Size(75, 20);
      this.colourUpDown.TabIndex = 1;
      this.colourUpDown.ValueChanged += new System.EventHandler(this.UpDown_ValueChanged);
      // 
      // intensityLabel
      // 
      this.intensityLabel.AutoSize = true;
      this.intensityLabel.Location = new System.Drawing.Point(12, 70);
      this.intensityLabel.Name = "intensityLabel";
      this.intensityLabel.Text = "Grain intensity";
      // 
      // intensityUpDown
      // 
      this.intensityUpDown.Location = new System.Drawing.Point(144, 68);
      this.intensityUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
      this.intensityUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
      this.intensityUpDown.Value = new decimal(new int[] { 64, 0, 0, 0 });
      this.intensityUpDown.Name = "intensityUpDown";
      this.intensityUpDown.Size = new System.Drawing.Size(75, 20);
      this.intensityUpDown.TabIndex = 2;
      this.intensityUpDown.ValueChanged += new System.EventHandler(this.UpDown_ValueChanged);
      // 
      // okButton
      // 
      this.okButton.Location = new System.Drawing.Point(63, 104);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 3;
      this.okButton.Text = "OK";
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(144, 104);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 4;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // SelectFrame
      // 
      this.AcceptButton = this.okButton;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(236, 139);
      this.Controls.Add(this.borderLabel);
      this.Controls.Add(this.borderUpDown);
      this.Controls.Add(this.colourLabel);
      this.Controls.Add(this.colourUpDown);
      this.Controls.Add(this.intensityLabel);
      this.Controls.Add(this.intensityUpDown);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectFrame";
      this.Text = "Olden";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label borderLabel;
    private System.Windows.Forms.NumericUpDown borderUpDown;
    private System.Windows.Forms.Label colourLabel;
    private System.Windows.Forms.NumericUpDown colourUpDown;
    private System.Windows.Forms.Label intensityLabel;
    private System.Windows.Forms.NumericUpDown intensityUpDown;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
  }
}
