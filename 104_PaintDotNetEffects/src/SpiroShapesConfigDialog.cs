using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet;
using System.Text.RegularExpressions;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// This is the configuration dialog for the spiro shapes effect. Each setting has a numeric
    /// box, and most also have a trackbar or angle chooser that mirrors it. Every change is pushed
    /// through FinishTokenUpdate.
    /// </summary>
    public class SpiroShapesConfigDialog
        : EffectConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonReset;
        /// <summary>
        /// This only controls whether range follows amplitude. It is not stored in the token, so it
        /// is not restored by InitDialogFromToken.
        /// </summary>
        private System.Windows.Forms.CheckBox cb_Range;
        private System.Windows.Forms.CheckBox cb_AntiA;
        private System.Windows.Forms.GroupBox drawing_options;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownAmplitude;
        private System.Windows.Forms.NumericUpDown numericUpDownFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownRange;
        private System.Windows.Forms.NumericUpDown numericUpDownRotate;
        private System.Windows.Forms.NumericUpDown numericUpDownStar;
        private System.Windows.Forms.NumericUpDown numericUpDownTiles;
        private System.Windows.Forms.NumericUpDown numericUpDownVertices;
        private System.Windows.Forms.NumericUpDown numericUpDownZoom;
        private System.Windows.Forms.RadioButton rb_Dots;
        private System.Windows.Forms.RadioButton rb_Lines;
        private System.Windows.Forms.RadioButton rb_Rays;
        private System.Windows.Forms.TrackBar trackbar_Amplitude;
        private System.Windows.Forms.TrackBar trackbar_Frequency;
        private System.Windows.Forms.TrackBar trackbar_Range;
        private System.Windows.Forms.TrackBar trackbar_Zoom;
        private System.Windows.Forms.TrackBar trackbar_Tiles;
        private System.Windows.Forms.TrackBar trackbar_Vertices;
        /// <summary>
        /// This is a second view of numericUpDownRotate. Its value is kept in step by the two
        /// rotation handlers.
        /// </summary>
        private PaintDotNet.AngleChooserControl angleChooserRotation;

        #region Constructors
        public SpiroShapesConfigDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These defaults are the same set of values that the reset handler writes. Change the two
        /// together.
        /// </summary>
        protected override void InitialInitToken()
        {
            theEffectToken = new SpiroShapesConfigToken(2, 0, 3, 3, 0, 80, 1, 1, 100, false);
        }
        #endregion

        #region Token Methods
        /// <summary>
        /// The numeric boxes are the values read here. The trackbars and the angle chooser only
        /// mirror them.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((SpiroShapesConfigToken)this.EffectToken).Amplitude = (int)numericUpDownAmplitude.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Frequency = (int)numericUpDownFrequency.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Range= (int)numericUpDownRange.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Rotate = (int)numericUpDownRotate.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Star= (int)numericUpDownStar.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Tiles= (int)numericUpDownTiles.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Vertices = (int)numericUpDownVertices.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Zoom = (int)numericUpDownZoom.Value;
            ((SpiroShapesConfigToken)this.EffectToken).AntiA = cb_AntiA.Checked;
            // Maps the radio buttons to DisplayOption as 1 lines, 2 dots, 3 rays. If none is
            // checked, the token keeps its previous DisplayOption.
            if (rb_Lines.Checked == true)
            {
                ((SpiroShapesConfigToken)this.EffectToken).DisplayOption = SpiroShapes.drawLINES;
            }else if (rb_Dots.Checked == true)
            {
                ((SpiroShapesConfigToken)this.EffectToken).DisplayOption = SpiroShapes.plotDOTS;
            }
            else if (rb_Rays.Checked == true)
            {
                ((SpiroShapesConfigToken)this.EffectToken).DisplayOption = SpiroShapes.drawRAYS;
            }
        }

        /// <summary>
        /// Every box and trackbar below throws if given a value outside its Minimum and Maximum, so
        /// token values must stay in the designer ranges: 1 to 50 for amplitude, frequency, range
        /// and star; 1 to 2000 for vertices; 0 to 1000 for tiles; 1 to 200 for zoom; -180 to 180
        /// for rotation.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            SpiroShapesConfigToken spiroShapesToken =
                (SpiroShapesConfigToken)effectToken;
            this.numericUpDownAmplitude.Value = (decimal)(int)spiroShapesToken.Amplitude;
            this.numericUpDownFrequency.Value = (decimal)(int)spiroShapesToken.Frequency;
            // Range is set after Amplitude because the amplitude handler copies amplitude into
            // range while cb_Range is checked, so this write is the last one to reach the Range
            // box.
            this.numericUpDownRange.Value = (decimal)spiroShapesToken.Range;
            this.numericUpDownRotate.Value = (decimal)(int)spiroShapesToken.Rotate;
            this.numericUpDownTiles.Value = (decimal)(int)spiroShapesToken.Tiles;
            this.numericUpDownVertices.Value = (decimal)(int)spiroShapesToken.Vertices;
            this.numericUpDownZoom.Value = (decimal)spiroShapesToken.Zoom;
            // Star is set after Vertices so that the star handler clamps against the token's
            // vertex count and not the previous one.
            this.numericUpDownStar.Value = spiroShapesToken.Star;
            this.cb_AntiA.Checked = spiroShapesToken.AntiA;


            this.trackbar_Amplitude.Value = (int)spiroShapesToken.Amplitude;
            this.trackbar_Frequency.Value = (int)spiroShapesToken.Frequency;
            this.trackbar_Range.Value = (int)spiroShapesToken.Range;
            this.angleChooserRotation.Value = (int)spiroShapesToken.Rotate;
            this.trackbar_Tiles.Value = (int)spiroShapesToken.Tiles;
            this.trackbar_Vertices.Value = (int)spiroShapesToken.Vertices;
            this.trackbar_Zoom.Value = spiroShapesToken.Zoom;
            if (spiroShapesToken.DisplayOption == SpiroShapes.drawLINES)
            {
                this.rb_Lines.Checked = true;
            }
            else if (spiroShapesToken.DisplayOption == SpiroShapes.plotDOTS)
            {
                this.rb_Dots.Checked = true;
            }
            else if (spiroShapesToken.DisplayOption == SpiroShapes.drawRAYS)
            {
                this.rb_Rays.Checked = true;
            }


        }
        #endregion

        #region Windows Forms Designer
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.cb_Range = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownAmplitude = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFrequency = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRange = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRotate = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStar = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTiles = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVertices = new System.Windows.Forms.NumericUpDown();
            this.drawing_options = new System.Windows.Forms.GroupBox();
            this.rb_Rays = new System.Windows.Forms.RadioButton();
            this.rb_Dots = new System.Windows.Forms.RadioButton();
            this.rb_Lines = new System.Windows.Forms.RadioButton();
            this.trackbar_Amplitude = new System.Windows.Forms.TrackBar();
            this.trackbar_Frequency = new System.Windows.Forms.TrackBar();
            this.trackbar_Range = new System.Windows.Forms.TrackBar();
            this.trackbar_Zoom = new System.Windows.Forms.TrackBar();
            this.trackbar_Tiles = new System.Windows.Forms.TrackBar();
            this.trackbar_Vertices = new System.Windows.Forms.TrackBar();
            this.cb_AntiA = new System.Windows.Forms.CheckBox();
            this.angleChooserRotation = new PaintDotNet.AngleChooserControl();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownZoom = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAmplitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVertices)).BeginInit();
            this.drawing_options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Amplitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Frequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Range)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Tiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Vertices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(435, 276);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(354, 276);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(244, 276);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 7;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // cb_Range
            // 
            this.cb_Range.AutoSize = true;
            this.cb_Range.Checked = true;
            this.cb_Range.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Range.Location = new System.Drawing.Point(15, 97);
            this.cb_Range.Name = "cb_Range";
            this.cb_Range.Size = new System.Drawing.Size(81, 17);
            this.cb_Range.TabIndex = 16;
            this.cb_Range.Text = "=Amplitutde";
            this.cb_Range.UseVisualStyleBackColor = true;
            this.cb_Range.CheckedChanged += new System.EventHandler(this.cb_Range_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Vertices";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Frequency";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(437, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Rotation";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Tiling";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Amplitude";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Range";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(388, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Steps";
            // 
            // numericUpDownAmplitude
            // 
            this.numericUpDownAmplitude.Location = new System.Drawing.Point(286, 43);
            this.numericUpDownAmplitude.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownAmplitude.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAmplitude.Name = "numericUpDownAmplitude";
            this.numericUpDownAmplitude.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownAmplitude.TabIndex = 3;
            this.numericUpDownAmplitude.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownAmplitude.ValueChanged += new System.EventHandler(this.numericUpDownAmplitude_ValueChanged);
            // 
            // numericUpDownFrequency
            // 
            this.numericUpDownFrequency.Location = new System.Drawing.Point(286, 3);
            this.numericUpDownFrequency.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownFrequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrequency.Name = "numericUpDownFrequency";
            this.numericUpDownFrequency.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownFrequency.TabIndex = 0;
            this.numericUpDownFrequency.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownFrequency.ValueChanged += new System.EventHandler(this.numericUpDownFrequency_ValueChanged);
            // 
            // numericUpDownRange
            // 
            this.numericUpDownRange.Location = new System.Drawing.Point(286, 83);
            this.numericUpDownRange.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownRange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRange.Name = "numericUpDownRange";
            this.numericUpDownRange.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownRange.TabIndex = 2;
            this.numericUpDownRange.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownRange.ValueChanged += new System.EventHandler(this.numericUpDownRange_ValueChanged);
            // 
            // numericUpDownRotate
            // 
            this.numericUpDownRotate.Location = new System.Drawing.Point(440, 204);
            this.numericUpDownRotate.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownRotate.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownRotate.Name = "numericUpDownRotate";
            this.numericUpDownRotate.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownRotate.TabIndex = 1;
            this.numericUpDownRotate.ValueChanged += new System.EventHandler(this.numericUpDownRotate_ValueChanged);
            // 
            // numericUpDownStar
            // 
            this.numericUpDownStar.Location = new System.Drawing.Point(440, 128);
            this.numericUpDownStar.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownStar.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStar.Name = "numericUpDownStar";
            this.numericUpDownStar.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownStar.TabIndex = 25;
            this.numericUpDownStar.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStar.ValueChanged += new System.EventHandler(this.numericUpDownStar_ValueChanged);
            // 
            // numericUpDownTiles
            // 
            this.numericUpDownTiles.Location = new System.Drawing.Point(286, 161);
            this.numericUpDownTiles.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTiles.Name = "numericUpDownTiles";
            this.numericUpDownTiles.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownTiles.TabIndex = 21;
            this.numericUpDownTiles.ValueChanged += new System.EventHandler(this.numericUpDownTiles_ValueChanged);
            // 
            // numericUpDownVertices
            // 
            this.numericUpDownVertices.Location = new System.Drawing.Point(286, 121);
            this.numericUpDownVertices.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownVertices.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownVertices.Name = "numericUpDownVertices";
            this.numericUpDownVertices.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownVertices.TabIndex = 50;
            this.numericUpDownVertices.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownVertices.ValueChanged += new System.EventHandler(this.numericUpDownVertices_ValueChanged);
            // 
            // drawing_options
            // 
            this.drawing_options.Controls.Add(this.rb_Rays);
            this.drawing_options.Controls.Add(this.rb_Dots);
            this.drawing_options.Controls.Add(this.rb_Lines);
            this.drawing_options.Location = new System.Drawing.Point(384, 10);
            this.drawing_options.Name = "drawing_options";
            this.drawing_options.Size = new System.Drawing.Size(125, 95);
            this.drawing_options.TabIndex = 17;
            this.drawing_options.TabStop = false;
            this.drawing_options.Text = "Drawing options";
            // 
            // rb_Rays
            // 
            this.rb_Rays.AutoSize = true;
            this.rb_Rays.Location = new System.Drawing.Point(7, 62);
            this.rb_Rays.Name = "rb_Rays";
            this.rb_Rays.Size = new System.Drawing.Size(105, 17);
            this.rb_Rays.TabIndex = 2;
            this.rb_Rays.Text = "Rays from center";
            this.rb_Rays.UseVisualStyleBackColor = true;
            this.rb_Rays.CheckedChanged += new System.EventHandler(this.rb_Rays_CheckedChanged);
            // 
            // rb_Dots
            // 
            this.rb_Dots.AutoSize = true;
            this.rb_Dots.Location = new System.Drawing.Point(7, 40);
            this.rb_Dots.Name = "rb_Dots";
            this.rb_Dots.Size = new System.Drawing.Size(47, 17);
            this.rb_Dots.TabIndex = 1;
            this.rb_Dots.Text = "Dots";
            this.rb_Dots.UseVisualStyleBackColor = true;
            this.rb_Dots.CheckedChanged += new System.EventHandler(this.rb_Dots_CheckedChanged);
            // 
            // rb_Lines
            // 
            this.rb_Lines.AutoSize = true;
            this.rb_Lines.Checked = true;
            this.rb_Lines.Location = new System.Drawing.Point(7, 20);
            this.rb_Lines.Name = "rb_Lines";
            this.rb_Lines.Size = new System.Drawing.Size(50, 17);
            this.rb_Lines.TabIndex = 0;
            this.rb_Lines.TabStop = true;
            this.rb_Lines.Text = "Lines";
            this.rb_Lines.UseVisualStyleBackColor = true;
            this.rb_Lines.CheckedChanged += new System.EventHandler(this.rb_Lines_CheckedChanged);
            // 
            // trackbar_Amplitude
            // 
            this.trackbar_Amplitude.Location = new System.Drawing.Point(93, 43);
            this.trackbar_Amplitude.Maximum = 50;
            this.trackbar_Amplitude.Minimum = 1;
            this.trackbar_Amplitude.Name = "trackbar_Amplitude";
            this.trackbar_Amplitude.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Amplitude.TabIndex = 0;
            this.trackbar_Amplitude.TickFrequency = 10;
            this.trackbar_Amplitude.Value = 3;
            this.trackbar_Amplitude.Scroll += new System.EventHandler(this.trackbar_Amplitude_ValueChanged);
            // 
            // trackbar_Frequency
            // 
            this.trackbar_Frequency.Location = new System.Drawing.Point(93, 3);
            this.trackbar_Frequency.Maximum = 50;
            this.trackbar_Frequency.Minimum = 1;
            this.trackbar_Frequency.Name = "trackbar_Frequency";
            this.trackbar_Frequency.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Frequency.TabIndex = 0;
            this.trackbar_Frequency.TickFrequency = 10;
            this.trackbar_Frequency.Value = 2;
            this.trackbar_Frequency.Scroll += new System.EventHandler(this.trackbar_Frequency_ValueChanged);
            // 
            // trackbar_Range
            // 
            this.trackbar_Range.Location = new System.Drawing.Point(93, 83);
            this.trackbar_Range.Maximum = 50;
            this.trackbar_Range.Minimum = 1;
            this.trackbar_Range.Name = "trackbar_Range";
            this.trackbar_Range.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Range.TabIndex = 13;
            this.trackbar_Range.TickFrequency = 10;
            this.trackbar_Range.Value = 3;
            this.trackbar_Range.Scroll += new System.EventHandler(this.trackbar_Range_ValueChanged);
            // 
            // trackbar_Zoom
            // 
            this.trackbar_Zoom.Location = new System.Drawing.Point(93, 204);
            this.trackbar_Zoom.Maximum = 200;
            this.trackbar_Zoom.Minimum = 1;
            this.trackbar_Zoom.Name = "trackbar_Zoom";
            this.trackbar_Zoom.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Zoom.TabIndex = 15;
            this.trackbar_Zoom.TickFrequency = 20;
            this.trackbar_Zoom.Value = 100;
            this.trackbar_Zoom.Scroll += new System.EventHandler(this.trackbar_Zoom_ValueChanged);
            // 
            // trackbar_Tiles
            // 
            this.trackbar_Tiles.Location = new System.Drawing.Point(93, 161);
            this.trackbar_Tiles.Maximum = 1000;
            this.trackbar_Tiles.Name = "trackbar_Tiles";
            this.trackbar_Tiles.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Tiles.TabIndex = 23;
            this.trackbar_Tiles.TickFrequency = 50;
            this.trackbar_Tiles.Scroll += new System.EventHandler(this.trackbar_Tiles_ValueChanged);
            // 
            // trackbar_Vertices
            // 
            this.trackbar_Vertices.LargeChange = 20;
            this.trackbar_Vertices.Location = new System.Drawing.Point(93, 121);
            this.trackbar_Vertices.Maximum = 2000;
            this.trackbar_Vertices.Minimum = 1;
            this.trackbar_Vertices.Name = "trackbar_Vertices";
            this.trackbar_Vertices.Size = new System.Drawing.Size(187, 42);
            this.trackbar_Vertices.TabIndex = 20;
            this.trackbar_Vertices.TickFrequency = 100;
            this.trackbar_Vertices.Value = 80;
            this.trackbar_Vertices.Scroll += new System.EventHandler(this.trackbar_Vertices_ValueChanged);
            // 
            // cb_AntiA
            // 
            this.cb_AntiA.AutoSize = true;
            this.cb_AntiA.Checked = true;
            this.cb_AntiA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_AntiA.Location = new System.Drawing.Point(93, 252);
            this.cb_AntiA.Name = "cb_AntiA";
            this.cb_AntiA.Size = new System.Drawing.Size(88, 17);
            this.cb_AntiA.TabIndex = 51;
            this.cb_AntiA.Text = "=Anti-aliasing";
            this.cb_AntiA.UseVisualStyleBackColor = true;
            this.cb_AntiA.CheckedChanged += new System.EventHandler(this.cb_AntiA_CheckedChanged);
            // 
            // angleChooserRotation
            // 
            this.angleChooserRotation.Location = new System.Drawing.Point(378, 180);
            this.angleChooserRotation.Name = "angleChooserRotation";
            this.angleChooserRotation.Size = new System.Drawing.Size(56, 56);
            this.angleChooserRotation.TabIndex = 52;
            this.angleChooserRotation.TabStop = false;
            this.angleChooserRotation.Value = 0;
            this.angleChooserRotation.ValueDouble = 0;
            this.angleChooserRotation.ValueChanged += new System.EventHandler(this.angleChooserRotation_Changed);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 204);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 53;
            this.label8.Text = "Zoom";
            // 
            // numericUpDownZoom
            // 
            this.numericUpDownZoom.Location = new System.Drawing.Point(286, 204);
            this.numericUpDownZoom.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoom.Name = "numericUpDownZoom";
            this.numericUpDownZoom.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownZoom.TabIndex = 54;
            this.numericUpDownZoom.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownZoom.ValueChanged += new System.EventHandler(this.numericUpDownZoom_ValueChanged);
            // 
            // SpiroShapesConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(522, 311);
            this.Controls.Add(this.numericUpDownZoom);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.angleChooserRotation);
            this.Controls.Add(this.cb_AntiA);
            this.Controls.Add(this.trackbar_Vertices);
            this.Controls.Add(this.trackbar_Tiles);
            this.Controls.Add(this.trackbar_Zoom);
            this.Controls.Add(this.trackbar_Range);
            this.Controls.Add(this.trackbar_Frequency);
            this.Controls.Add(this.trackbar_Amplitude);
            this.Controls.Add(this.numericUpDownVertices);
            this.Controls.Add(this.numericUpDownTiles);
            this.Controls.Add(this.numericUpDownStar);
            this.Controls.Add(this.numericUpDownRotate);
            this.Controls.Add(this.numericUpDownRange);
            this.Controls.Add(this.numericUpDownFrequency);
            this.Controls.Add(this.numericUpDownAmplitude);
            this.Controls.Add(this.drawing_options);
            this.Controls.Add(this.cb_Range);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SpiroShapesConfigDialog";
            this.Text = "Spiro Shapes Configuration Dialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.buttonReset, 0);
            this.Controls.SetChildIndex(this.cb_Range, 0);
            this.Controls.SetChildIndex(this.drawing_options, 0);
            this.Controls.SetChildIndex(this.numericUpDownAmplitude, 0);
            this.Controls.SetChildIndex(this.numericUpDownFrequency, 0);
            this.Controls.SetChildIndex(this.numericUpDownRange, 0);
            this.Controls.SetChildIndex(this.numericUpDownRotate, 0);
            this.Controls.SetChildIndex(this.numericUpDownStar, 0);
            this.Controls.SetChildIndex(this.numericUpDownTiles, 0);
            this.Controls.SetChildIndex(this.numericUpDownVertices, 0);
            this.Controls.SetChildIndex(this.trackbar_Amplitude, 0);
            this.Controls.SetChildIndex(this.trackbar_Frequency, 0);
            this.Controls.SetChildIndex(this.trackbar_Range, 0);
            this.Controls.SetChildIndex(this.trackbar_Zoom, 0);
            this.Controls.SetChildIndex(this.trackbar_Tiles, 0);
            this.Controls.SetChildIndex(this.trackbar_Vertices, 0);
            this.Controls.SetChildIndex(this.cb_AntiA, 0);
            this.Controls.SetChildIndex(this.angleChooserRotation, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.numericUpDownZoom, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAmplitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVertices)).EndInit();
            this.drawing_options.ResumeLayout(false);
            this.drawing_options.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Amplitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Frequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Range)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Tiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_Vertices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // ****
        // Value changed functions
        // ****

        private void numericUpDownAmplitude_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownAmplitude.Value < numericUpDownAmplitude.Minimum)
            {
                numericUpDownAmplitude.Value = (int)numericUpDownAmplitude.Minimum;
            }
            if (numericUpDownAmplitude.Value > numericUpDownAmplitude.Maximum)
            {
                numericUpDownAmplitude.Value = (int)numericUpDownAmplitude.Maximum;
            }

            this.trackbar_Amplitude.Value = (int)numericUpDownAmplitude.Value;

            // Only while cb_Range is checked, range follows amplitude. Setting the Range box
            // raises its own handler, which runs FinishTokenUpdate again.
            if (this.cb_Range.Checked == true)
            {
                this.trackbar_Range.Value = this.trackbar_Amplitude.Value;
                this.numericUpDownRange.Value = this.trackbar_Amplitude.Value;
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// This handler is wired to the trackbar's Scroll event, which fires only for user moves.
        /// The numeric handlers set the trackbar Value from code without re-entering here, so the
        /// pair does not loop.
        /// </summary>
        private void trackbar_Amplitude_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Amplitude.Value < trackbar_Amplitude.Minimum)
            {
                trackbar_Amplitude.Value = trackbar_Amplitude.Minimum;
            }
            if (trackbar_Amplitude.Value > trackbar_Amplitude.Maximum)
            {
                trackbar_Amplitude.Value = trackbar_Amplitude.Maximum;
            }
            this.numericUpDownAmplitude.Value = this.trackbar_Amplitude.Value;
            if (this.cb_Range.Checked == true)
            {
                this.trackbar_Range.Value = this.trackbar_Amplitude.Value;
                this.numericUpDownRange.Value = this.trackbar_Amplitude.Value;
            }

            FinishTokenUpdate();
        }

        private void trackbar_Amplitude_Scroll(object sender, EventArgs e)
        { 
            if (trackbar_Amplitude.Value < trackbar_Amplitude.Minimum)
            {
                trackbar_Amplitude.Value = trackbar_Amplitude.Minimum;
            }
            if (trackbar_Amplitude.Value > trackbar_Amplitude.Maximum)
            {
                trackbar_Amplitude.Value = trackbar_Amplitude.Maximum;
            }
            this.numericUpDownAmplitude.Value = this.trackbar_Amplitude.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownFrequency_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownFrequency.Value < numericUpDownFrequency.Minimum)
            {
                numericUpDownFrequency.Value = (int)numericUpDownFrequency.Minimum;
            }
            if (numericUpDownFrequency.Value > numericUpDownFrequency.Maximum)
            {
                numericUpDownFrequency.Value = (int)numericUpDownFrequency.Maximum;
            }
            this.trackbar_Frequency.Value = (int)numericUpDownFrequency.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Frequency_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Frequency.Value < trackbar_Frequency.Minimum)
            {
                trackbar_Frequency.Value = trackbar_Frequency.Minimum;
            }
            if (trackbar_Frequency.Value > trackbar_Frequency.Maximum)
            {
                trackbar_Frequency.Value = trackbar_Frequency.Maximum;
            }
            this.numericUpDownFrequency.Value = this.trackbar_Frequency.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Frequency_Scroll(object sender, EventArgs e)
        {
            if (trackbar_Frequency.Value < trackbar_Frequency.Minimum)
            {
                trackbar_Frequency.Value = trackbar_Frequency.Minimum;
            }
            if (trackbar_Frequency.Value > trackbar_Frequency.Maximum)
            {
                trackbar_Frequency.Value = trackbar_Frequency.Maximum;
            }
            this.numericUpDownFrequency.Value = this.trackbar_Frequency.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownRange_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownRange.Value < numericUpDownRange.Minimum)
            {
                numericUpDownRange.Value = (int)numericUpDownRange.Minimum;
            }
            if (numericUpDownRange.Value > numericUpDownRange.Maximum)
            {
                numericUpDownRange.Value = (int)numericUpDownRange.Maximum;
            }
            this.trackbar_Range.Value = (int)numericUpDownRange.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Range_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Range.Value < trackbar_Range.Minimum)
            {
                trackbar_Range.Value = trackbar_Range.Minimum;
            }
            if (trackbar_Range.Value > trackbar_Range.Maximum)
            {
                trackbar_Range.Value = trackbar_Range.Maximum;
            }
            this.numericUpDownRange.Value = this.trackbar_Range.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Range_Scroll(object sender, EventArgs e)
        {
            if (trackbar_Range.Value < trackbar_Range.Minimum)
            {
                trackbar_Range.Value = trackbar_Range.Minimum;
            }
            if (trackbar_Range.Value > trackbar_Range.Maximum)
            {
                trackbar_Range.Value = trackbar_Range.Maximum;
            }
            this.numericUpDownRange.Value = this.trackbar_Range.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownTiles_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownTiles.Value < numericUpDownTiles.Minimum)
            {
                numericUpDownTiles.Value = (int)numericUpDownTiles.Minimum;
            }
            if (numericUpDownTiles.Value > numericUpDownTiles.Maximum)
            {
                numericUpDownTiles.Value = (int)numericUpDownTiles.Maximum;
            }
            this.trackbar_Tiles.Value = (int)numericUpDownTiles.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Tiles_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Tiles.Value < trackbar_Tiles.Minimum)
            {
                trackbar_Tiles.Value = trackbar_Tiles.Minimum;
            }
            if (trackbar_Tiles.Value > trackbar_Tiles.Maximum)
            {
                trackbar_Tiles.Value = trackbar_Tiles.Maximum;
            }
            this.numericUpDownTiles.Value = this.trackbar_Tiles.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Tiles_Scroll(object sender, EventArgs e)
        {
            if (trackbar_Tiles.Value < trackbar_Tiles.Minimum)
            {
                trackbar_Tiles.Value = trackbar_Tiles.Minimum;
            }
            if (trackbar_Tiles.Value > trackbar_Tiles.Maximum)
            {
                trackbar_Tiles.Value = trackbar_Tiles.Maximum;
            }
            this.numericUpDownTiles.Value = this.trackbar_Tiles.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// The angle is passed to a box limited to -180 to 180, so the chooser's value must stay
        /// within that range.
        /// </summary>
        private void angleChooserRotation_Changed(object sender, EventArgs e)
        {
            this.numericUpDownRotate.Value = this.angleChooserRotation.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// The loop between this box and angleChooserRotation ends because NumericUpDown raises
        /// ValueChanged only when the value actually differs.
        /// </summary>
        private void numericUpDownRotate_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownRotate.Value < numericUpDownRotate.Minimum)
            {
                numericUpDownRotate.Value = (int)numericUpDownRotate.Minimum;
            }
            if (numericUpDownRotate.Value > numericUpDownRotate.Maximum)
            {
                numericUpDownRotate.Value = (int)numericUpDownRotate.Maximum;
            }
            this.angleChooserRotation.Value = (int)numericUpDownRotate.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownVertices_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownVertices.Value < numericUpDownVertices.Minimum)
            {
                numericUpDownVertices.Value = (int)numericUpDownVertices.Minimum;
            }
            if (numericUpDownVertices.Value > numericUpDownVertices.Maximum)
            {
                numericUpDownVertices.Value = (int)numericUpDownVertices.Maximum;
            }
            this.trackbar_Vertices.Value = (int)numericUpDownVertices.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Vertices_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Vertices.Value < trackbar_Vertices.Minimum)
            {
                trackbar_Vertices.Value = trackbar_Vertices.Minimum;
            }
            if (trackbar_Vertices.Value > trackbar_Vertices.Maximum)
            {
                trackbar_Vertices.Value = trackbar_Vertices.Maximum;
            }
            this.numericUpDownVertices.Value = this.trackbar_Vertices.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Vertices_Scroll(object sender, EventArgs e)
        {
            if (trackbar_Vertices.Value < trackbar_Vertices.Minimum)
            {
                trackbar_Vertices.Value = trackbar_Vertices.Minimum;
            }
            if (trackbar_Vertices.Value > trackbar_Vertices.Maximum)
            {
                trackbar_Vertices.Value = trackbar_Vertices.Maximum;
            }
            this.numericUpDownVertices.Value = this.trackbar_Vertices.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownZoom_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownZoom.Value < numericUpDownZoom.Minimum)
            {
                numericUpDownZoom.Value = (int)numericUpDownZoom.Minimum;
            }
            if (numericUpDownZoom.Value > numericUpDownZoom.Maximum)
            {
                numericUpDownZoom.Value = (int)numericUpDownZoom.Maximum;
            }
            this.trackbar_Zoom.Value = (int)numericUpDownZoom.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Zoom_ValueChanged(object sender, EventArgs e)
        {
            if (trackbar_Zoom.Value < trackbar_Zoom.Minimum)
            {
                trackbar_Zoom.Value = trackbar_Zoom.Minimum;
            }
            if (trackbar_Zoom.Value > trackbar_Zoom.Maximum)
            {
                trackbar_Zoom.Value = trackbar_Zoom.Maximum;
            }
            this.numericUpDownZoom.Value = this.trackbar_Zoom.Value;
            FinishTokenUpdate();
        }

        private void trackbar_Zoom_Scroll(object sender, EventArgs e)
        {
            if (trackbar_Zoom.Value < trackbar_Zoom.Minimum)
            {
                trackbar_Zoom.Value = trackbar_Zoom.Minimum;
            }
            if (trackbar_Zoom.Value > trackbar_Zoom.Maximum)
            {
                trackbar_Zoom.Value = trackbar_Zoom.Maximum;
            }
            this.numericUpDownZoom.Value = this.trackbar_Zoom.Value;
            FinishTokenUpdate();
        }

        private void numericUpDownStar_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownStar.Value < numericUpDownStar.Minimum)
            {
                numericUpDownStar.Value = (int)numericUpDownStar.Minimum;
            }
            if (numericUpDownStar.Value > numericUpDownStar.Maximum)
            {
                numericUpDownStar.Value = (int)numericUpDownStar.Maximum;
            }
            // Star steps are capped at half the vertex count, e.g. 80 vertices allow at most 40.
            // With 1 vertex the half is 0, below the minimum of 1, so no cap applies. Changing
            // vertices later does not re-cap an existing star value.
            if (numericUpDownStar.Value > (int)(numericUpDownVertices.Value / 2)
                && (int)(numericUpDownVertices.Value / 2) >= numericUpDownStar.Minimum)
            {
                numericUpDownStar.Value = (int)(numericUpDownVertices.Value / 2);
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked.
        /// Testing Checked makes one selection cause a single update.
        /// </summary>
        private void rb_Lines_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Lines.Checked == true)
            {
                FinishTokenUpdate();
            }
        }

        private void rb_Dots_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Dots.Checked == true)
            {
                FinishTokenUpdate();
            }
        }

        private void rb_Rays_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Rays.Checked == true)
            {
                FinishTokenUpdate();
            }
        }

        // *******
        // button click functions
        // ******

        private void buttonOk_Click(object sender, EventArgs e)
        {
            FinishTokenUpdate();
            // DialogResult is set before Close so the host sees OK. The cancel button gets Cancel
            // from its designer DialogResult, and Esc triggers it through CancelButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The numeric boxes are set first, and each one raises its handler. Vertices go to 80
        /// before Star goes to 1, so the star cap of 40 leaves 1 unchanged. Range is set explicitly
        /// because cb_Range may be unchecked at that point.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            this.numericUpDownFrequency.Value = 2;
            this.numericUpDownRotate.Value = 0;
            this.numericUpDownRange.Value = 3;
            this.numericUpDownAmplitude.Value = 3;
            this.numericUpDownVertices.Value = 80;
            // Tiles is the only setting where 0 is valid, because neither tiles control sets a
            // Minimum and both default to 0.
            this.numericUpDownTiles.Value = 0;
            this.numericUpDownStar.Value = 1;
            this.numericUpDownZoom.Value = 100;

            this.trackbar_Frequency.Value = 2;
            this.trackbar_Amplitude.Value = 3;
            this.trackbar_Range.Value = 3;
            this.trackbar_Tiles.Value = 0;
            this.trackbar_Vertices.Value = 80;
            this.trackbar_Zoom.Value = 100;
            this.angleChooserRotation.Value = 0;

            this.rb_Lines.Checked = true;
            this.rb_Dots.Checked = false;
            this.rb_Rays.Checked = false;
            this.cb_Range.Checked = true;
            // The token fields are written directly below, with DisplayOption fixed at 1 to match
            // rb_Lines.
            cb_AntiA.Checked = false;
            ((SpiroShapesConfigToken)this.EffectToken).Frequency = (int)numericUpDownFrequency.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Rotate = (int)numericUpDownRotate.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Range = (int)numericUpDownRange.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Amplitude = (int)numericUpDownAmplitude.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Vertices = (int)numericUpDownVertices.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Tiles = (int)numericUpDownTiles.Value;
            ((SpiroShapesConfigToken)this.EffectToken).Star = (int)numericUpDownStar.Value;
            ((SpiroShapesConfigToken)this.EffectToken).DisplayOption = SpiroShapes.drawLINES;
            ((SpiroShapesConfigToken)this.EffectToken).AntiA = cb_AntiA.Checked;
            ((SpiroShapesConfigToken)this.EffectToken).Zoom = (int)numericUpDownZoom.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// \d in .NET also matches non-ASCII Unicode digits, and $ also matches before a final
        /// newline, so "12\n" passes. An empty string fails, and a null string makes Regex.IsMatch
        /// throw.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            return Regex.IsMatch(text, "^\\d+$");
        }

        /// <summary>
        /// Checking the box does not copy amplitude into range straight away; the two only meet on
        /// the next amplitude change. The check state is not written to the token.
        /// </summary>
        private void cb_Range_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void cb_AntiA_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
    }
}
