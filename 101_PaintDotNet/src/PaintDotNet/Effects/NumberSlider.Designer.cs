namespace PaintDotNet.Effects
{
    partial class NumberSlider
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
            this.udValue = new System.Windows.Forms.NumericUpDown();
            this.smSlider = new System.Windows.Forms.Panel();
            this.bRnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.udValue)).BeginInit();
            this.SuspendLayout();
            // 
            // udValue
            // 
            this.udValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.udValue.Location = new System.Drawing.Point(0, 0);
            this.udValue.Name = "udValue";
            this.udValue.Size = new System.Drawing.Size(124, 22);
            this.udValue.TabIndex = 0;
            this.udValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udValue.ValueChanged += new System.EventHandler(this.udValue_ValueChanged);
            // 
            // smSlider
            // 
            this.smSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.smSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.smSlider.Location = new System.Drawing.Point(0, 20);
            this.smSlider.Name = "smSlider";
            this.smSlider.Size = new System.Drawing.Size(156, 10);
            this.smSlider.TabIndex = 1;
            this.smSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.smSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.smSlider.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.smSlider.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.smSlider.Paint += new System.Windows.Forms.PaintEventHandler(this.smSlider_Paint);
            this.smSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // bRnd
            // 
            this.bRnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bRnd.Location = new System.Drawing.Point(124, -1);
            this.bRnd.Name = "bRnd";
            this.bRnd.Size = new System.Drawing.Size(33, 23);
            this.bRnd.TabIndex = 2;
            this.bRnd.Text = "rnd";
            this.bRnd.UseVisualStyleBackColor = true;
            this.bRnd.Click += new System.EventHandler(this.bRnd_Click);
            // 
            // NumberSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.smSlider);
            this.Controls.Add(this.udValue);
            this.Controls.Add(this.bRnd);
            this.Name = "NumberSlider";
            this.Size = new System.Drawing.Size(156, 30);
            this.SizeChanged += new System.EventHandler(this.NumberSlider_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.udValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
