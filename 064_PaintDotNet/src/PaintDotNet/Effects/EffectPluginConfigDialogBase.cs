/*
 * Edits nine effect parameters (factor, anti-alias level, zoom, X and Y offset, and four colour
 * values), each through a slider, a numeric box and a Reset button. InitDialogFromToken copies a
 * token into private fields and then into the boxes. Each box's ValueChanged handler is where a
 * field is written: it sets the field, moves the matching slider and calls doUpdate. Slider Scroll
 * handlers and Reset buttons write only box values, so every change passes through those handlers.
 * InitTokenFromDialog copies the fields back into the base's token. Each colour box shows the
 * negated value of its field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
	public abstract class EffectPluginConfigDialogBase : EffectConfigDialog
	{
		protected System.Windows.Forms.Button okButton;
		protected System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Working copies of the token's parameters. After InitDialogFromToken, only the box change
		/// handlers write them, and InitTokenFromDialog reads them back.
		/// </summary>
		private int factor;
		private int antialiasLevel;
		private double zoom;
		private double xOffset;
		private double yOffset;
		private int red;
		private int green;
		private int blue;
		private int alpha;

		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.TrackBar trackBar2;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.TrackBar trackBar3;
		private System.Windows.Forms.NumericUpDown numericUpDown4;
		private System.Windows.Forms.TrackBar trackBar4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown5;
		private System.Windows.Forms.NumericUpDown nupRed;
		private System.Windows.Forms.NumericUpDown nupGreen;
		private System.Windows.Forms.NumericUpDown nupBlue;
		private System.Windows.Forms.NumericUpDown nupAlpha;
		private System.Windows.Forms.TrackBar trackBar5;
		private System.Windows.Forms.TrackBar tbRed;
		private System.Windows.Forms.TrackBar tbGreen;
		private System.Windows.Forms.TrackBar tbBlue;
		private System.Windows.Forms.TrackBar tbAlpha;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelRed;
		private System.Windows.Forms.Label labelGreen;
		private System.Windows.Forms.Label labelBlue;
		private System.Windows.Forms.Label labelAlpha;
		private System.Windows.Forms.Button btnResetFactor;
		private System.Windows.Forms.Button btnResetAntiAlias;
		private System.Windows.Forms.Button btnResetZoom;
		private System.Windows.Forms.Button btnResetOffsetX;
		private System.Windows.Forms.Button btnResetOffsetY;
		private System.Windows.Forms.Button btnResetRed;
		private System.Windows.Forms.Button btnResetGreen;
		private System.Windows.Forms.Button btnResetBlue;
		private System.Windows.Forms.Button btnResetAlpha;
		
		/// <summary>
		/// The title is set again here after InitializeComponent. The OK and Cancel captions are
		/// set here because InitializeComponent gives those two buttons no text.
		/// </summary>
		protected internal EffectPluginConfigDialogBase() : base()
		{
			InitializeComponent();
			this.Text = "Mandelbrot";
			this.okButton.Text = "Ok";
			this.cancelButton.Text = "Cancel";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		protected override void InitialInitToken()
		{
			// Gives the base class a new token of this dialog's type, which InitDialogFromToken
			// and InitTokenFromDialog cast back to.
			this.theEffectToken = new EffectPluginConfigToken();
		}
		
		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;

			this.factor = token.factor;
			this.zoom = token.zoom;
			this.antialiasLevel = token.antialiasLevel;
			this.xOffset = token.xOffset;
			this.yOffset = token.yOffset;
			this.red = token.red;
			this.green = token.green;
			this.blue = token.blue;
			this.alpha = token.alpha;

			// Each assignment raises ValueChanged when it differs, which rewrites the matching
			// field and calls doUpdate. Token values must lie in each box's range or the setter
			// throws. The colour boxes show the negated shift, as their change handlers expect.
			this.numericUpDown1.Value = this.factor;  // Factor
			this.numericUpDown2.Value = this.antialiasLevel;  // Antialias
			this.numericUpDown3.Value = (decimal)this.zoom;  // Zoom
			this.numericUpDown4.Value = (decimal)this.xOffset;  // X Offset
			this.numericUpDown5.Value = (decimal)this.yOffset;  // Y Offset
			this.nupRed.Value = -this.red;
			this.nupGreen.Value = -this.green;
			this.nupBlue.Value = -this.blue;
			this.nupAlpha.Value = -this.alpha;
		}

		protected override void InitTokenFromDialog()
		{
            // Writes into the token the base already holds rather than into a new one. No control
            // is read here, because the fields already hold the last values the boxes reported.
            EffectPluginConfigToken token = (EffectPluginConfigToken)base.EffectToken;
			
			token.factor = this.factor;  // Factor
			token.antialiasLevel = this.antialiasLevel;
			token.zoom = this.zoom;
			token.xOffset = this.xOffset;
			token.yOffset = this.yOffset;
			token.red = this.red;
			token.green = this.green;
			token.blue = this.blue;
			token.alpha = this.alpha;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each row pairs a slider with a numeric box of the same range. In the Increment decimals,
		/// the scale sits in the fourth int's upper bits, so zoom steps by 0.5 and both offsets by
		/// 0.01. BeginInit and EndInit bracket the Minimum and Maximum settings.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.btnResetFactor = new System.Windows.Forms.Button();
			this.btnResetAntiAlias = new System.Windows.Forms.Button();
			this.btnResetZoom = new System.Windows.Forms.Button();
			this.btnResetOffsetX = new System.Windows.Forms.Button();
			this.btnResetOffsetY = new System.Windows.Forms.Button();
			this.btnResetRed = new System.Windows.Forms.Button();
			this.btnResetGreen = new System.Windows.Forms.Button();
			this.btnResetBlue = new System.Windows.Forms.Button();
			this.btnResetAlpha = new System.Windows.Forms.Button();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.trackBar2 = new System.Windows.Forms.TrackBar();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.trackBar3 = new System.Windows.Forms.TrackBar();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.trackBar4 = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.nupRed = new System.Windows.Forms.NumericUpDown();
			this.nupGreen = new System.Windows.Forms.NumericUpDown();
			this.nupBlue = new System.Windows.Forms.NumericUpDown();
			this.nupAlpha = new System.Windows.Forms.NumericUpDown();
			this.trackBar5 = new System.Windows.Forms.TrackBar();
			this.tbRed = new System.Windows.Forms.TrackBar();
			this.tbGreen = new System.Windows.Forms.TrackBar();
			this.tbBlue = new System.Windows.Forms.TrackBar();
			this.tbAlpha = new System.Windows.Forms.TrackBar();
			this.labelRed = new System.Windows.Forms.Label();
			this.labelGreen = new System.Windows.Forms.Label();
			this.labelBlue = new System.Windows.Forms.Label();
			this.labelAlpha = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupAlpha)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).BeginInit();
			this.SuspendLayout();

			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.okButton.Location = new System.Drawing.Point(13, 490);
			this.okButton.Size = new System.Drawing.Size(81, 23);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 27;
			this.okButton.Click += new System.EventHandler(this.OnOkButtonClicked);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.cancelButton.Location = new System.Drawing.Point(94, 490);
			this.cancelButton.Size = new System.Drawing.Size(81, 23);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 28;
			this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClicked);
			// 
			// btnResetFactor
			// 
			this.btnResetFactor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetFactor.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetFactor.Location = new System.Drawing.Point(322, 44);
			this.btnResetFactor.Size = new System.Drawing.Size(53, 23);
			this.btnResetFactor.Text = "Reset";
			this.btnResetFactor.Name = "btnResetFactor";
			this.btnResetFactor.TabIndex = 2;
			this.btnResetFactor.Click += new System.EventHandler(this.OnbtnResetFactorClicked);
			// 
			// btnResetAntiAlias
			// 
			this.btnResetAntiAlias.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetAntiAlias.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetAntiAlias.Location = new System.Drawing.Point(322, 95);
			this.btnResetAntiAlias.Size = new System.Drawing.Size(53, 23);
			this.btnResetAntiAlias.Text = "Reset";
			this.btnResetAntiAlias.Name = "btnResetAntiAlias";
			this.btnResetAntiAlias.TabIndex = 5;
			this.btnResetAntiAlias.Click += new System.EventHandler(this.OnbtnResetAntiAliasClicked);
			// 
			// btnResetZoom
			// 
			this.btnResetZoom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetZoom.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetZoom.Location = new System.Drawing.Point(322, 148);
			this.btnResetZoom.Size = new System.Drawing.Size(53, 23);
			this.btnResetZoom.Text = "Reset";
			this.btnResetZoom.Name = "btnResetZoom";
			this.btnResetZoom.TabIndex = 8;
			this.btnResetZoom.Click += new System.EventHandler(this.OnbtnResetZoomClicked);
			// 
			// btnResetOffsetX
			// 
			this.btnResetOffsetX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetOffsetX.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetOffsetX.Location = new System.Drawing.Point(322, 197);
			this.btnResetOffsetX.Size = new System.Drawing.Size(53, 23);
			this.btnResetOffsetX.Text = "Reset";
			this.btnResetOffsetX.Name = "btnResetOffsetX";
			this.btnResetOffsetX.TabIndex = 11;
			this.btnResetOffsetX.Click += new System.EventHandler(this.OnbtnResetOffsetXClicked);
			// 
			// btnResetOffsetY
			// 
			this.btnResetOffsetY.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetOffsetY.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetOffsetY.Location = new System.Drawing.Point(322, 248);
			this.btnResetOffsetY.Size = new System.Drawing.Size(53, 23);
			this.btnResetOffsetY.Text = "Reset";
			this.btnResetOffsetY.Name = "btnResetOffsetY";
			this.btnResetOffsetY.TabIndex = 14;
			this.btnResetOffsetY.Click += new System.EventHandler(this.OnbtnResetOffsetYClicked);
			// 
			// btnResetRed
			// 
			this.btnResetRed.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetRed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetRed.Location = new System.Drawing.Point(322, 299);
			this.btnResetRed.Size = new System.Drawing.Size(53, 23);
			this.btnResetRed.Text = "Reset";
			this.btnResetRed.Name = "btnResetRed";
			this.btnResetRed.TabIndex = 17;
			this.btnResetRed.Click += new System.EventHandler(this.OnbtnResetRedClicked);
			// 
			// btnResetGreen
			// 
			this.btnResetGreen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetGreen.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetGreen.Location = new System.Drawing.Point(322, 350);
			this.btnResetGreen.Size = new System.Drawing.Size(53, 23);
			this.btnResetGreen.Text = "Reset";
			this.btnResetGreen.Name = "btnResetGreen";
			this.btnResetGreen.TabIndex = 20;
			this.btnResetGreen.Click += new System.EventHandler(this.OnbtnResetGreenClicked);
			// 
			// btnResetBlue
			// 
			this.btnResetBlue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetBlue.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetBlue.Location = new System.Drawing.Point(322, 401);
			this.btnResetBlue.Size = new System.Drawing.Size(53, 23);
			this.btnResetBlue.Text = "Reset";
			this.btnResetBlue.Name = "btnResetBlue";
			this.btnResetBlue.TabIndex = 23;
			this.btnResetBlue.Click += new System.EventHandler(this.OnbtnResetBlueClicked);
			// 
			// btnResetAlpha
			// 
			this.btnResetAlpha.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnResetAlpha.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnResetAlpha.Location = new System.Drawing.Point(322, 452);
			this.btnResetAlpha.Size = new System.Drawing.Size(53, 23);
			this.btnResetAlpha.Text = "Reset";
			this.btnResetAlpha.Name = "btnResetAlpha";
			this.btnResetAlpha.TabIndex = 26;
			this.btnResetAlpha.Click += new System.EventHandler(this.OnbtnResetAlphaClicked);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(322, 21);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(53, 20);
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.Minimum = 1;
			this.numericUpDown1.Maximum = 20;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_Change);
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(58, 21);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(258, 45);
			this.trackBar1.TabIndex = 0;
			this.trackBar1.Minimum = 1;
			this.trackBar1.Maximum = 20;
			this.trackBar1.SmallChange = 1;
			this.trackBar1.LargeChange = 5;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(322, 73);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(53, 20);
			this.numericUpDown2.TabIndex = 4;
			this.numericUpDown2.Minimum = 1;
			this.numericUpDown2.Maximum = 5;
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_Change);
			// 
			// trackBar2
			// 
			this.trackBar2.Location = new System.Drawing.Point(58, 73);
			this.trackBar2.Name = "trackBar2";
			this.trackBar2.Size = new System.Drawing.Size(258, 45);
			this.trackBar2.TabIndex = 3;
			this.trackBar2.Minimum = 1;
			this.trackBar2.Maximum = 5;
			this.trackBar2.SmallChange = 1;
			this.trackBar2.LargeChange = 1;
			this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point(322, 124);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(53, 20);
			this.numericUpDown3.TabIndex = 7;
			this.numericUpDown3.DecimalPlaces = 2;
			this.numericUpDown3.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.numericUpDown3.Minimum = 1;
			this.numericUpDown3.Maximum = 2000;
			this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_Change);
			// 
			// trackBar3
			// 
			this.trackBar3.Location = new System.Drawing.Point(58, 124);
			this.trackBar3.Name = "trackBar3";
			this.trackBar3.Size = new System.Drawing.Size(258, 45);
			this.trackBar3.TabIndex = 6;
			this.trackBar3.Minimum = 1;
			this.trackBar3.Maximum = 2000;
			this.trackBar3.SmallChange = 1;
			this.trackBar3.LargeChange = 10;
			this.trackBar3.Scroll += new System.EventHandler(this.trackBar3_Scroll);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point(322, 175);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(53, 20);
			this.numericUpDown4.TabIndex = 10;
			this.numericUpDown4.DecimalPlaces = 2;
			this.numericUpDown4.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.numericUpDown4.Minimum = -15;
			this.numericUpDown4.Maximum = 15;
			this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_Change);
			// 
			// trackBar4
			// 
			this.trackBar4.Location = new System.Drawing.Point(58, 175);
			this.trackBar4.Name = "trackBar4";
			this.trackBar4.Size = new System.Drawing.Size(258, 45);
			this.trackBar4.TabIndex = 9;
			this.trackBar4.Minimum = -15;
			this.trackBar4.Maximum = 15;
			this.trackBar4.SmallChange = 1;
			this.trackBar4.LargeChange = 1;
			this.trackBar4.Scroll += new System.EventHandler(this.trackBar4_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Factor";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Anti-Alias";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 124);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Zoom";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Offset X";
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new System.Drawing.Point(322, 226);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size(53, 20);
			this.numericUpDown5.TabIndex = 13;
			this.numericUpDown5.DecimalPlaces = 2;
			this.numericUpDown5.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.numericUpDown5.Minimum = -15;
			this.numericUpDown5.Maximum = 15;
			this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_Change);
			// 
			// nupRed
			// 
			this.nupRed.Location = new System.Drawing.Point(322, 277);
			this.nupRed.Name = "nupRed";
			this.nupRed.Size = new System.Drawing.Size(53, 20);
			this.nupRed.TabIndex = 16;
			this.nupRed.Minimum = -2000;
			this.nupRed.Maximum = 2000;
			this.nupRed.ValueChanged += new System.EventHandler(this.nupRed_Change);
			this.nupRed.Increment = new decimal(new int[] {1, 0, 0, 0});
			// 
			// nupGreen
			// 
			this.nupGreen.Location = new System.Drawing.Point(322, 328);
			this.nupGreen.Name = "nupGreen";
			this.nupGreen.Size = new System.Drawing.Size(53, 20);
			this.nupGreen.TabIndex = 19;
			this.nupGreen.Minimum = -2000;
			this.nupGreen.Maximum = 2000;
			this.nupGreen.ValueChanged += new System.EventHandler(this.nupGreen_Change);
			this.nupGreen.Increment = new decimal(new int[] {1, 0, 0, 0});
			// 
			// nupBlue
			// 
			this.nupBlue.Location = new System.Drawing.Point(322, 379);
			this.nupBlue.Name = "nupBlue";
			this.nupBlue.Size = new System.Drawing.Size(53, 20);
			this.nupBlue.TabIndex = 22;
			this.nupBlue.Minimum = -2000;
			this.nupBlue.Maximum = 2000;
			this.nupBlue.ValueChanged += new System.EventHandler(this.nupBlue_Change);
			this.nupBlue.Increment = new decimal(new int[] {1, 0, 0, 0});
			// 
			// nupAlpha
			// 
			this.nupAlpha.Location = new System.Drawing.Point(322, 430);
			this.nupAlpha.Name = "nupAlpha";
			this.nupAlpha.Size = new System.Drawing.Size(53, 20);
			this.nupAlpha.TabIndex = 25;
			this.nupAlpha.Minimum = -2000;
			this.nupAlpha.Maximum = 2000;
			this.nupAlpha.ValueChanged += new System.EventHandler(this.nupAlpha_Change);
			this.nupAlpha.Increment = new decimal(new int[] {1, 0, 0, 0});
			// 
			// trackBar5
			// 
			this.trackBar5.Location = new System.Drawing.Point(58, 226);
			this.trackBar5.Name = "trackBar5";
			this.trackBar5.Size = new System.Drawing.Size(258, 45);
			this.trackBar5.TabIndex = 12;
			this.trackBar5.Minimum = -15;
			this.trackBar5.Maximum = 15;
			this.trackBar5.SmallChange = 1;
			this.trackBar5.LargeChange = 1;
			this.trackBar5.Scroll += new System.EventHandler(this.trackBar5_Scroll);
			// 
			// tbRed
			// 
			this.tbRed.Location = new System.Drawing.Point(58, 277);
			this.tbRed.Name = "tbRed";
			this.tbRed.Size = new System.Drawing.Size(258, 45);
			this.tbRed.TabIndex = 15;
			this.tbRed.Minimum = -2000;
			this.tbRed.Maximum = 2000;
			this.tbRed.SmallChange = 1;
			this.tbRed.LargeChange = 1;
			this.tbRed.Scroll += new System.EventHandler(this.tbRed_Scroll);
			// 
			// tbGreen
			// 
			this.tbGreen.Location = new System.Drawing.Point(58, 328);
			this.tbGreen.Name = "tbGreen";
			this.tbGreen.Size = new System.Drawing.Size(258, 45);
			this.tbGreen.TabIndex = 18;
			this.tbGreen.Minimum = -2000;
			this.tbGreen.Maximum = 2000;
			this.tbGreen.SmallChange = 1;
			this.tbGreen.LargeChange = 1;
			this.tbGreen.Scroll += new System.EventHandler(this.tbGreen_Scroll);
			// 
			// tbBlue
			// 
			this.tbBlue.Location = new System.Drawing.Point(58, 379);
			this.tbBlue.Name = "tbBlue";
			this.tbBlue.Size = new System.Drawing.Size(258, 45);
			this.tbBlue.TabIndex = 21;
			this.tbBlue.Minimum = -2000;
			this.tbBlue.Maximum = 2000;
			this.tbBlue.SmallChange = 1;
			this.tbBlue.LargeChange = 1;
			this.tbBlue.Scroll += new System.EventHandler(this.tbBlue_Scroll);
			// 
			// tbAlpha
			// 
			this.tbAlpha.Location = new System.Drawing.Point(58, 430);
			this.tbAlpha.Name = "tbAlpha";
			this.tbAlpha.Size = new System.Drawing.Size(258, 45);
			this.tbAlpha.TabIndex = 24;
			this.tbAlpha.Minimum = -2000;
			this.tbAlpha.Maximum = 2000;
			this.tbAlpha.SmallChange = 1;
			this.tbAlpha.LargeChange = 1;
			this.tbAlpha.Scroll += new System.EventHandler(this.tbAlpha_Scroll);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 226);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Offset Y";
			// 
			// labelRed
			// 
			this.labelRed.AutoSize = true;
			this.labelRed.Location = new System.Drawing.Point(9, 277);
			this.labelRed.Name = "labelRed";
			this.labelRed.Size = new System.Drawing.Size(45, 13);
			this.labelRed.TabIndex = 2;
			this.labelRed.Text = "Red";
			// 
			// labelGreen
			// 
			this.labelGreen.AutoSize = true;
			this.labelGreen.Location = new System.Drawing.Point(9, 328);
			this.labelGreen.Name = "labelGreen";
			this.labelGreen.Size = new System.Drawing.Size(45, 13);
			this.labelGreen.TabIndex = 2;
			this.labelGreen.Text = "Green";
			// 
			// labelBlue
			// 
			this.labelBlue.AutoSize = true;
			this.labelBlue.Location = new System.Drawing.Point(9, 379);
			this.labelBlue.Name = "labelBlue";
			this.labelBlue.Size = new System.Drawing.Size(45, 13);
			this.labelBlue.TabIndex = 2;
			this.labelBlue.Text = "Blue";
			// 
			// labelAlpha
			// 
			this.labelAlpha.AutoSize = true;
			this.labelAlpha.Location = new System.Drawing.Point(9, 430);
			this.labelAlpha.Name = "labelAlpha";
			this.labelAlpha.Size = new System.Drawing.Size(45, 13);
			this.labelAlpha.TabIndex = 2;
			this.labelAlpha.Text = "Alpha";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(404, 524);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.btnResetFactor);
			this.Controls.Add(this.btnResetAntiAlias);
			this.Controls.Add(this.btnResetZoom);
			this.Controls.Add(this.btnResetOffsetX);
			this.Controls.Add(this.btnResetOffsetY);
			this.Controls.Add(this.btnResetRed);
			this.Controls.Add(this.btnResetGreen);
			this.Controls.Add(this.btnResetBlue);
			this.Controls.Add(this.btnResetAlpha);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelRed);
			this.Controls.Add(this.labelGreen);
			this.Controls.Add(this.labelBlue);
			this.Controls.Add(this.labelAlpha);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.trackBar5);
			this.Controls.Add(this.numericUpDown5);
			this.Controls.Add(this.nupRed);
			this.Controls.Add(this.nupGreen);
			this.Controls.Add(this.nupBlue);
			this.Controls.Add(this.nupAlpha);
			this.Controls.Add(this.tbRed);
			this.Controls.Add(this.tbGreen);
			this.Controls.Add(this.tbBlue);
			this.Controls.Add(this.tbAlpha);
			this.Controls.Add(this.trackBar4);
			this.Controls.Add(this.numericUpDown4);
			this.Controls.Add(this.trackBar3);
			this.Controls.Add(this.numericUpDown3);
			this.Controls.Add(this.trackBar2);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.numericUpDown1);
			this.Name = "EffectPluginConfigDialog";
			this.Text = "Mandelbrot";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupAlpha)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).EndInit();

			this.Controls.SetChildIndex(this.okButton, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sets OK before closing so the caller sees the dialog as accepted. Cancel gets its Cancel
		/// result from the button's DialogResult property.
		/// </summary>
		protected virtual void OnOkButtonClicked(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		protected virtual void OnbtnResetFactorClicked(object sender, System.EventArgs e)
		{
			// If the box already shows 1, ValueChanged does not fire, so this explicit doUpdate
			// call still runs. Otherwise doUpdate runs twice: once from the handler and once here.
			numericUpDown1.Value = 1;  // Factor
			this.doUpdate();
		}

		protected virtual void OnbtnResetAntiAliasClicked(object sender, System.EventArgs e)
		{
			this.numericUpDown2.Value = 2;  // Anti-Alias
			this.doUpdate();
		}

		protected virtual void OnbtnResetZoomClicked(object sender, System.EventArgs e)
		{
			this.numericUpDown3.Value = (decimal)200;  // Zoom
			this.doUpdate();
		}

		protected virtual void OnbtnResetOffsetXClicked(object sender, System.EventArgs e)
		{
			// The double -0.7 becomes decimal -0.7, which lies within the box's -15 to 15 range
			// and two decimal places.
			this.numericUpDown4.Value = (decimal)-0.7;  // X Offset
			this.doUpdate();
		}

		protected virtual void OnbtnResetOffsetYClicked(object sender, System.EventArgs e)
		{
			this.numericUpDown5.Value = (decimal)-0.29;  // Y Offset
			this.doUpdate();
		}

		protected virtual void OnbtnResetRedClicked(object sender, System.EventArgs e)
		{
			// The box holds the negated value, so nupRed_Change turns -768 into red = 768. Green,
			// blue and alpha reset the same way to 512, 256 and 0.
			this.nupRed.Value = -768;  // Red
			this.doUpdate();
		}

		protected virtual void OnbtnResetGreenClicked(object sender, System.EventArgs e)
		{
			this.nupGreen.Value = -512;  // Green
			this.doUpdate();
		}

		protected virtual void OnbtnResetBlueClicked(object sender, System.EventArgs e)
		{
			this.nupBlue.Value = -256;  // Blue
			this.doUpdate();
		}

		protected virtual void OnbtnResetAlphaClicked(object sender, System.EventArgs e)
		{
			this.nupAlpha.Value = 0;  // Alpha
			this.doUpdate();
		}

		protected virtual void OnCancelButtonClicked(object sender, System.EventArgs e)
		{
			Close();
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// Only the box is set here. Its change handler then stores factor and moves the slider
			// to the same position.
			this.numericUpDown1.Value = (decimal)this.trackBar1.Value;
			this.doUpdate();
		}

		private void numericUpDown1_Change(object sender, System.EventArgs e)
		{
			this.factor = (int)this.numericUpDown1.Value;
			this.trackBar1.Value = (int)this.numericUpDown1.Value;
			this.doUpdate();
		}

		private void trackBar2_Scroll(object sender, System.EventArgs e)
		{
			this.numericUpDown2.Value = (decimal)this.trackBar2.Value;

			this.doUpdate();
		}

		private void numericUpDown2_Change(object sender, System.EventArgs e)
		{
			this.antialiasLevel = (int)this.numericUpDown2.Value;
			this.trackBar2.Value = (int)this.numericUpDown2.Value;
			this.doUpdate();
		}

		private void trackBar3_Scroll(object sender, System.EventArgs e)
		{
			// The slider sets the whole part and the box keeps its fraction: the result is slider
			// + (now - floor(now)). For example, with now 200.5 and the slider moved to 150, start
			// becomes 50.5, its floor is 50, and zee is 150.5. The result is then clamped to the
			// box range, so 2000.5 becomes 2000.
			decimal start = (decimal)this.trackBar3.Value;
			decimal now = this.numericUpDown3.Value;
			start = now - start;
			decimal zee = (now - Math.Floor(start));
			if (zee > this.numericUpDown3.Maximum)
			{
				zee = this.numericUpDown3.Maximum;
			}

			if (zee < this.numericUpDown3.Minimum)
			{
				zee = this.numericUpDown3.Minimum;
			}

			this.numericUpDown3.Value = zee;
			this.doUpdate();
		}

		private void numericUpDown3_Change(object sender, System.EventArgs e)
		{
			this.zoom = (double)this.numericUpDown3.Value;
			// The cast truncates, which for zoom equals the floor because the minimum is 1. This
			// is the position that trackBar3_Scroll treats as the whole part.
			this.trackBar3.Value = (int)this.numericUpDown3.Value;
			this.doUpdate();
		}

		private void trackBar4_Scroll(object sender, System.EventArgs e)
		{
			// This is the same rule as for zoom, but with negative values. With now -0.7 and the
			// slider moved to 2, start is -2.7 and its floor is -3, so zee is -0.7 + 3 = 2.3,
			// which keeps the fraction 0.3 above the slider.
			decimal start = (decimal)this.trackBar4.Value;
			decimal now = this.numericUpDown4.Value;
			start = now - start;
			decimal zee = (now - Math.Floor(start));
			
			if (zee > this.numericUpDown4.Maximum)
			{
				zee = this.numericUpDown4.Maximum;
			}

			if (zee < this.numericUpDown4.Minimum)
			{
				zee = this.numericUpDown4.Minimum;
			}
			this.numericUpDown4.Value = zee;
			this.doUpdate();
		}

		private void numericUpDown4_Change(object sender, System.EventArgs e)
		{
			this.xOffset = (double)this.numericUpDown4.Value;
			// The slider sits at the floor, as the scroll handler keeps the fraction above it:
			// -0.07 puts it at -1.
			this.trackBar4.Value = (int)Math.Floor(this.numericUpDown4.Value);
			this.doUpdate();
		}

		private void trackBar5_Scroll(object sender, System.EventArgs e)
		{
			// Y offset uses the same fraction-keeping rule as X. numericUpDown5_Change floors back
			// to the slider, so the two stay consistent for negative values.
			decimal start = (decimal)this.trackBar5.Value;
			decimal now = this.numericUpDown5.Value;
			start = now - start;
			decimal zee = (now - Math.Floor(start));
			if (zee > this.numericUpDown5.Maximum)
			{
				zee = this.numericUpDown5.Maximum;
			}

			if (zee < this.numericUpDown5.Minimum)
			{
				zee = this.numericUpDown5.Minimum;
			}
			this.numericUpDown5.Value = zee;
			this.doUpdate();
		}

		private void tbRed_Scroll(object sender, System.EventArgs e)
		{
			// The slider shares the box's negated scale, so no sign change is made here.
			// nupRed_Change does the negation.
			this.nupRed.Value = (decimal)this.tbRed.Value;
			this.doUpdate();
		}

		private void tbGreen_Scroll(object sender, System.EventArgs e)
		{
			this.nupGreen.Value = (decimal)this.tbGreen.Value;
			this.doUpdate();
		}

		private void tbBlue_Scroll(object sender, System.EventArgs e)
		{
			this.nupBlue.Value = (decimal)this.tbBlue.Value;
			this.doUpdate();
		}

		private void tbAlpha_Scroll(object sender, System.EventArgs e)
		{
			this.nupAlpha.Value = (decimal)this.tbAlpha.Value;
			this.doUpdate();
		}

		private void numericUpDown5_Change(object sender, System.EventArgs e)
		{
			this.yOffset = (double)this.numericUpDown5.Value;
			this.trackBar5.Value = (int)Math.Floor(this.numericUpDown5.Value);
			this.doUpdate();
		}

		private void nupRed_Change(object sender, System.EventArgs e)
		{
			// The stored colour is the opposite of what the box and slider show. A box value of
			// -768 stores 768, and the slider takes the raw box value.
			this.red = (int)this.nupRed.Value * -1;
			this.tbRed.Value = (int)this.nupRed.Value;
			this.doUpdate();
		}

		private void nupGreen_Change(object sender, System.EventArgs e)
		{
			this.green = (int)this.nupGreen.Value * -1;
			this.tbGreen.Value = (int)this.nupGreen.Value;
			this.doUpdate();
		}

		private void nupBlue_Change(object sender, System.EventArgs e)
		{
			this.blue = (int)this.nupBlue.Value * -1;
			this.tbBlue.Value = (int)this.nupBlue.Value;
			this.doUpdate();
		}

		private void nupAlpha_Change(object sender, System.EventArgs e)
		{
			this.alpha = (int)this.nupAlpha.Value * -1;
			this.tbAlpha.Value = (int)this.nupAlpha.Value;
			this.doUpdate();
		}

		protected virtual void doUpdate()
		{
			// Control.Update first repaints any invalidated parts of the dialog. FinishTokenUpdate
			// is then called on every change from a box, slider or Reset button.
			this.Update();
			FinishTokenUpdate();
		}
	}
}
