using System;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
	public class PsychedelicConfigDialog : EffectConfigDialog
	{
        private Pribero.Psychedelic filter = new Pribero.Psychedelic();
        /// <summary>
        /// Set while UpdateControls copies filter values into the controls. The change handlers
        /// then return at once instead of refreshing the preview for each assignment.
        /// </summary>
        private bool updating;
        
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TrackBar sAmount1;
        private NumericUpDown nAmount1;
        private Label label2;
        private Pribero.Controls.preview preview1;
        private TrackBar sAmount2;
        private Panel panel1;
        private Panel panel2;
        private Button buttonAbout;
        private Button buttonOk;
        private Button buttonCancel;
        private NumericUpDown nAmount2;
		   
        public PsychedelicConfigDialog()
        {
            this.InitializeComponent();
        }
		
        protected override void InitialInitToken()
        {
            this.filter.Init();
            base.theEffectToken = new PsychedelicConfigToken(false, this.filter.Amount, this.filter.Frequency);
        }
		
		protected override void InitTokenFromDialog()
		{
            PsychedelicConfigToken eToken = (PsychedelicConfigToken)base.EffectToken;
            eToken.amount1 = (int)this.nAmount1.Value;
            eToken.amount2 = (int)this.nAmount2.Value;
		}
		
		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{
            PsychedelicConfigToken eToken = (PsychedelicConfigToken)effectToken;
            // Render stays false while the dialog is open; only the OK handler sets it to true.
            eToken.render = false;
            this.filter.Amount = eToken.amount1;
            this.filter.Frequency = eToken.amount2;
            this.UpdateControls(true);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			    components = null;
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.nAmount1 = new System.Windows.Forms.NumericUpDown();
            this.nAmount2 = new System.Windows.Forms.NumericUpDown();
            this.sAmount1 = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.sAmount2 = new System.Windows.Forms.TrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.preview1 = new Pribero.Controls.preview();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Amount";
            // 
            // nAmount1
            // 
            this.nAmount1.Location = new System.Drawing.Point(376, 8);
            this.nAmount1.Name = "nAmount1";
            this.nAmount1.Size = new System.Drawing.Size(52, 20);
            this.nAmount1.TabIndex = 4;
            this.nAmount1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nAmount1.ValueChanged += new System.EventHandler(this.nAmount1_ValueChanged);
            // 
            // nAmount2
            // 
            this.nAmount2.Location = new System.Drawing.Point(376, 40);
            this.nAmount2.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nAmount2.Name = "nAmount2";
            this.nAmount2.Size = new System.Drawing.Size(52, 20);
            this.nAmount2.TabIndex = 5;
            this.nAmount2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount2.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nAmount2.ValueChanged += new System.EventHandler(this.nAmount2_ValueChanged);
            // 
            // sAmount1
            // 
            this.sAmount1.LargeChange = 1;
            this.sAmount1.Location = new System.Drawing.Point(72, 4);
            this.sAmount1.Maximum = 100;
            this.sAmount1.Name = "sAmount1";
            this.sAmount1.Size = new System.Drawing.Size(300, 45);
            this.sAmount1.TabIndex = 2;
            this.sAmount1.TickFrequency = 10;
            this.sAmount1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount1.Value = 50;
            this.sAmount1.Scroll += new System.EventHandler(this.sAmount1_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 101;
            this.label2.Text = "Frequency";
            // 
            // sAmount2
            // 
            this.sAmount2.LargeChange = 1;
            this.sAmount2.Location = new System.Drawing.Point(72, 36);
            this.sAmount2.Maximum = 40;
            this.sAmount2.Name = "sAmount2";
            this.sAmount2.Size = new System.Drawing.Size(300, 45);
            this.sAmount2.TabIndex = 3;
            this.sAmount2.TickFrequency = 10;
            this.sAmount2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount2.Value = 20;
            this.sAmount2.ValueChanged += new System.EventHandler(this.sAmount2_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 368);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 123);
            this.panel1.TabIndex = 102;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonAbout);
            this.panel2.Controls.Add(this.sAmount2);
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Controls.Add(this.nAmount1);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.nAmount2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.sAmount1);
            this.panel2.Location = new System.Drawing.Point(80, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(440, 112);
            this.panel2.TabIndex = 102;
            // 
            // buttonAbout
            // 
            this.buttonAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbout.Location = new System.Drawing.Point(268, 80);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(76, 24);
            this.buttonAbout.TabIndex = 8;
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(100, 80);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(76, 24);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(184, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(76, 24);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // preview1
            // 
            this.preview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preview1.Location = new System.Drawing.Point(0, 0);
            this.preview1.Name = "preview1";
            this.preview1.Size = new System.Drawing.Size(592, 368);
            this.preview1.TabIndex = 1;
            this.preview1.Zoom = 100;
            this.preview1.RefreshForm += new System.EventHandler(this.preview1_RefreshForm);
            this.preview1.RandomValues += new System.EventHandler(this.preview1_RandomValues);
            this.preview1.DefaultValues += new System.EventHandler(this.preview1_DefaultValues);
            // 
            // PsychedelicConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 491);
            this.Controls.Add(this.preview1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "PsychedelicConfigDialog";
            this.Text = "Psychedelic";
            this.Resize += new System.EventHandler(this.PsychedelicConfigDialog_Resize);
            this.Load += new System.EventHandler(this.PsychedelicConfigDialog_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.preview1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

        private void nAmount1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                    return;
                // sAmount1 is wired to Scroll, which a programmatic Value change does not raise,
                // so this does not re-enter sAmount1's handler.
                this.sAmount1.Value = (int)this.nAmount1.Value;
                // Repaints the controls before the preview is refreshed.
                this.Update();
                this.RefreshFilter(false);
            }
            catch
            {
            }
        }

        private void nAmount2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                    return;
                // sAmount2 is wired to ValueChanged, so this calls back into
                // sAmount2_ValueChanged. That handler sets this box to the value it already has,
                // and the echo ends there because an unchanged value raises no event.
                this.sAmount2.Value = (int)this.nAmount2.Value;
                this.Update();
                this.RefreshFilter(true);
            }
            catch
            {
            }
        }

        private void sAmount1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                    return;
                this.nAmount1.Value = (decimal)this.sAmount1.Value;
                this.Update();
                this.RefreshFilter(false);
            }
            catch
            {
            }
        }

        private void sAmount2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                    return;
                this.nAmount2.Value = (decimal)this.sAmount2.Value;
                this.Update();
                this.RefreshFilter(true);
            }
            catch
            {
            }
        }

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                PsychedelicConfigToken eToken =
                    (PsychedelicConfigToken)base.EffectToken;
                // The values come from the boxes, which the handlers keep equal to the sliders.
                eToken.render = true;
                eToken.amount1 = (int)this.nAmount1.Value;
                eToken.amount2 = (int)this.nAmount2.Value;
                
                base.FinishTokenUpdate();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch
            {
            }
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
            this.Close();
		}

		private void PsychedelicConfigDialog_Load(object sender, System.EventArgs e)
		{
            try
            {
                PsychedelicConfigToken eToken = (PsychedelicConfigToken)base.EffectToken;
                eToken.render = false;
                // A copy: under Mono, drawing from and then cloning an aliased bitmap writes its pixels back rounded.
                preview1.filterPreview.Image = new System.Drawing.Bitmap(base.EffectSourceSurface.CreateAliasedBitmap());
                preview1.filterPreview.Filter = this.filter;
                preview1.EnableNavigate();
                this.RefreshFilter(true);
            }
            catch
            {
            }
		}

        private void buttonAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                Pribero.FormAbout formAbout = new Pribero.FormAbout();
                formAbout.ShowDialog();
                formAbout.Dispose();
                formAbout = null;
            }
            catch
            {
            }
        }

		
		private void UpdateControls(bool refresh)
		{
            this.updating = true;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try 
			{
                // A filter value beyond a slider's range (0..100, 0..40) throws here. The catch
                // then skips the remaining assignments and the refresh.
                this.sAmount1.Value = this.filter.Amount;
                this.nAmount1.Value = this.sAmount1.Value;
                this.sAmount2.Value = this.filter.Frequency;
                this.nAmount2.Value = this.sAmount2.Value;

                if (refresh)
                    this.preview1.filterPreview.RefreshFilter();
            }
            catch
            {
            }
            // Reset after the catch, so the guard is cleared even when an assignment throws.
            this.updating = false;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void RefreshFilter(bool newRadius)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try 
			{
                // The filter reads the sliders, not the boxes.
                this.filter.Amount = this.sAmount1.Value;
                this.filter.Frequency = this.sAmount2.Value;
                
                preview1.filterPreview.RefreshFilter();
            }
			catch
			{
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void preview1_RandomValues(object sender, System.EventArgs e)
		{
		    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				Random rnd = new Random();
				// The upper bound of Next is exclusive, giving 0..100 and 0..40, the same ranges
				// as the sliders.
				this.filter.Amount = rnd.Next(101);
                this.filter.Frequency = rnd.Next(41);
                this.UpdateControls(true);
            }
			catch
			{
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void preview1_DefaultValues(object sender, System.EventArgs e)
		{
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
                this.filter.Init();
                this.UpdateControls(true);
            }
			catch
			{
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void preview1_RefreshForm(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		private void PsychedelicConfigDialog_Resize(object sender, System.EventArgs e)
		{
			// Centres panel2 in panel1 and keeps it on the bottom edge. At the starting width,
			// (592 - 440) / 2 = 76.
			this.panel2.Left = (this.panel1.ClientRectangle.Width - this.panel2.Width) / 2;
			this.panel2.Top = this.panel1.ClientRectangle.Height - this.panel2.Height;
		}

	}
}
