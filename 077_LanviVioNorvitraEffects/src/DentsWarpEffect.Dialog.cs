/*
 * Shows a tabbed dialog (General, Detail, Stretch, Edge Behaviour) that edits a
 * DentsWarpEffectConfigToken. BindControls ties every setting to one token property, usually with
 * a trackbar and a spin box bound to the same property so the two share one value. The click
 * handlers change the token directly: the whole token, one property named by the button's Tag, or
 * the seed. Each handler then calls ResetCurrentItem on dialogBindingSource so the controls reread
 * the token.
 */
using LanviVio.EffectHelpers;
using LanviVio.UI;
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TrackBar = LanviVio.UI.TrackBar;

namespace LanviVio.Norvitra.Effects
{
    internal class DentsWarpEffectConfigDialog
        : EdEffectConfigDialog2
    {
        private Button btnOK;
        private Button btnCancel;
        private Button btnReset;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TableLayoutPanel tableLayout_1;
        private Label lbl_1_Scale;
        private Label lbl_1_Amount;
        private Label lbl_1_Quality;
        private NumericSpin spinScale;
        private NumericSpin spinAmount;
        private NumericSpin spinQuality;
        private TrackBar trkScale;
        private TrackBar trkAmount;
        private TrackBar trkQuality;
        private TableLayoutPanel tableLayout_2;
        private Label lbl_2_Angle;
        private Label lbl_2_Amount;
        private TrackBar trkStretchAmount;
        private AngleChooserControl angleStretchAngle;
        private NumericSpin spinStretchAmount;
        private NumericSpin spinStretchAngle;
        private TabPage tabPage3;
        private RadioButtonList edgeBehaviourRadioButtonList;
        /// <summary>
        /// Owns imageList1 and toolTip1, which are created with this container, so disposing it
        /// releases both.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabPage tabPage4;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblRoughness;
        private NumericSpin spinRoughness;
        private TrackBar trkRoughness;
        private Label lblDetail;
        private TrackBar trkDetail;
        private NumericSpin spinDetail;
        private Label lbl_1_Turbulence;
        private NumericSpin spinTurbulence;
        private TrackBar trkTurbulence;
        /// <summary>
        /// Holds a single image at index 0, which every per-setting reset button shows.
        /// </summary>
        private ImageList imageList1;
        private Button btnResetQuality;
        private Button btnResetAmount;
        private Button btnResetScale;
        private Button btnResetTurbulence;
        private Button btnResetRoughness;
        private Button btnResetDetail;
        private Button btnResetStretchAngle;
        private Button btnResetStretchAmount;
        private Button btnResetEdgeBehaviour;
        private ToolTip toolTip1;
        /// <summary>
        /// Label for the "Random" row on the General tab, next to button1.
        /// </summary>
        private Label label1;
        /// <summary>
        /// The Reseed button; its click handler is button1_Click.
        /// </summary>
        private Button button1;

        public DentsWarpEffectConfigDialog()
        {
            InitializeComponent();
        }

        protected override void BindControls()
        {
            base.BindControls();

            // The designer limits both Scale controls to 1–200, so either one can only set Scale
            // within that range.
            BindControl(trkScale, "Value", nameof(DentsWarpEffectConfigToken.Scale));
            BindControl(spinScale, "Value", nameof(DentsWarpEffectConfigToken.Scale));

            BindControl(trkAmount, "Value", nameof(DentsWarpEffectConfigToken.Amount));
            BindControl(spinAmount, "Value", nameof(DentsWarpEffectConfigToken.Amount));

            BindControl(trkTurbulence, "Value", nameof(DentsWarpEffectConfigToken.Turbulence));
            BindControl(spinTurbulence, "Value", nameof(DentsWarpEffectConfigToken.Turbulence));

            // Both Quality controls are limited to 1–5 in the designer.
            BindControl(trkQuality, "Value", nameof(DentsWarpEffectConfigToken.Quality));
            BindControl(spinQuality, "Value", nameof(DentsWarpEffectConfigToken.Quality));

            // Stretch uses a trackbar limited to 1–100 and a spin box whose minimum is 1.
            BindControl(trkStretchAmount, "Value", nameof(DentsWarpEffectConfigToken.Stretch));
            BindControl(spinStretchAmount, "Value", nameof(DentsWarpEffectConfigToken.Stretch));

            // The angle chooser and the spin box share Angle; the designer limits the spin box to
            // -360 through 360.
            BindControl(angleStretchAngle, "Value", nameof(DentsWarpEffectConfigToken.Angle));
            BindControl(spinStretchAngle, "Value", nameof(DentsWarpEffectConfigToken.Angle));

            // The radio list builds its choices from the WarpEdgeBehaviour enum and writes the
            // selected value to EdgeBehaviour.
            BindControl(edgeBehaviourRadioButtonList, "Value", nameof(DentsWarpEffectConfigToken.EdgeBehaviour));

            BindControl(trkRoughness, "Value", nameof(DentsWarpEffectConfigToken.Roughness));
            BindControl(spinRoughness, "Value", nameof(DentsWarpEffectConfigToken.Roughness));

            BindControl(trkDetail, "Value", nameof(DentsWarpEffectConfigToken.Detail));
            BindControl(spinDetail, "Value", nameof(DentsWarpEffectConfigToken.Detail));
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new DentsWarpEffectConfigToken();
        }

        /// <summary>
        /// Resets the whole token and then refreshes every bound control, unlike the per-setting
        /// buttons.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ((DentsWarpEffectConfigToken)this.theEffectToken).Reset();
            // Without this refresh, the controls would keep showing their old values after Reset
            // changed the token.
            this.dialogBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// Shared by every small reset button; each button's Tag holds a token property name, for
        /// example "Stretch" or "EdgeBehaviour".
        /// </summary>
        private void btnGenericReset_Click(object sender, EventArgs e)
        {
            // Sets the value to the Default
            if (((Button)sender).Tag is string resetTag)
            {
                var propertyDescriptorCollection = TypeDescriptor.GetProperties(theEffectToken);
                // The Tag must match a public property name of the token exactly, or no descriptor
                // is found.
                var descriptor = propertyDescriptorCollection[resetTag];
                // PropertyDescriptor.ResetValue restores the property's declared default, taken
                // from a DefaultValue attribute or a matching Reset method.
                descriptor.ResetValue(EffectToken);
            }

            dialogBindingSource.ResetCurrentItem();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var t = ((DentsWarpEffectConfigToken)this.theEffectToken);
            // A new seed value (for example 5 becomes 6) gives a different random result while
            // every other setting stays the same.
            t.Seed = t.Seed + 1;
            dialogBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DentsWarpEffectConfigDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayout_1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnResetQuality = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnResetAmount = new System.Windows.Forms.Button();
            this.btnResetScale = new System.Windows.Forms.Button();
            this.lbl_1_Scale = new System.Windows.Forms.Label();
            this.spinScale = new LanviVio.UI.NumericSpin();
            this.trkScale = new LanviVio.UI.TrackBar();
            this.lbl_1_Amount = new System.Windows.Forms.Label();
            this.trkAmount = new LanviVio.UI.TrackBar();
            this.spinAmount = new LanviVio.UI.NumericSpin();
            this.lbl_1_Quality = new System.Windows.Forms.Label();
            this.trkQuality = new LanviVio.UI.TrackBar();
            this.spinQuality = new LanviVio.UI.NumericSpin();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnResetTurbulence = new System.Windows.Forms.Button();
            this.btnResetRoughness = new System.Windows.Forms.Button();
            this.btnResetDetail = new System.Windows.Forms.Button();
            this.lblDetail = new System.Windows.Forms.Label();
            this.trkDetail = new LanviVio.UI.TrackBar();
            this.spinDetail = new LanviVio.UI.NumericSpin();
            this.lblRoughness = new System.Windows.Forms.Label();
            this.spinRoughness = new LanviVio.UI.NumericSpin();
            this.trkRoughness = new LanviVio.UI.TrackBar();
            this.lbl_1_Turbulence = new System.Windows.Forms.Label();
            this.trkTurbulence = new LanviVio.UI.TrackBar();
            this.spinTurbulence = new LanviVio.UI.NumericSpin();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayout_2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnResetStretchAngle = new System.Windows.Forms.Button();
            this.btnResetStretchAmount = new System.Windows.Forms.Button();
            this.lbl_2_Amount = new System.Windows.Forms.Label();
            this.lbl_2_Angle = new System.Windows.Forms.Label();
            this.angleStretchAngle = new LanviVio.UI.AngleChooserControl();
            this.spinStretchAngle = new LanviVio.UI.NumericSpin();
            this.trkStretchAmount = new LanviVio.UI.TrackBar();
            this.spinStretchAmount = new LanviVio.UI.NumericSpin();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnResetEdgeBehaviour = new System.Windows.Forms.Button();
            this.edgeBehaviourRadioButtonList = new LanviVio.UI.RadioButtonList();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayout_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuality)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRoughness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRoughness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkTurbulence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTurbulence)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tableLayout_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinStretchAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkStretchAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStretchAmount)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(229, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(310, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(12, 228);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(373, 210);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayout_1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(365, 182);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayout_1
            // 
            this.tableLayout_1.ColumnCount = 4;
            this.tableLayout_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayout_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayout_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayout_1.Controls.Add(this.btnResetQuality, 3, 2);
            this.tableLayout_1.Controls.Add(this.btnResetAmount, 3, 1);
            this.tableLayout_1.Controls.Add(this.btnResetScale, 3, 0);
            this.tableLayout_1.Controls.Add(this.lbl_1_Scale, 0, 0);
            this.tableLayout_1.Controls.Add(this.spinScale, 2, 0);
            this.tableLayout_1.Controls.Add(this.trkScale, 1, 0);
            this.tableLayout_1.Controls.Add(this.lbl_1_Amount, 0, 1);
            this.tableLayout_1.Controls.Add(this.trkAmount, 1, 1);
            this.tableLayout_1.Controls.Add(this.spinAmount, 2, 1);
            this.tableLayout_1.Controls.Add(this.lbl_1_Quality, 0, 2);
            this.tableLayout_1.Controls.Add(this.trkQuality, 1, 2);
            this.tableLayout_1.Controls.Add(this.spinQuality, 2, 2);
            this.tableLayout_1.Controls.Add(this.label1, 0, 3);
            this.tableLayout_1.Controls.Add(this.button1, 1, 3);
            this.tableLayout_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_1.Location = new System.Drawing.Point(3, 3);
            this.tableLayout_1.Name = "tableLayout_1";
            this.tableLayout_1.RowCount = 4;
            this.tableLayout_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout_1.Size = new System.Drawing.Size(359, 176);
            this.tableLayout_1.TabIndex = 0;
            // 
            // btnResetQuality
            // 
            this.btnResetQuality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetQuality.ImageIndex = 0;
            this.btnResetQuality.ImageList = this.imageList1;
            this.btnResetQuality.Location = new System.Drawing.Point(336, 100);
            this.btnResetQuality.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetQuality.Name = "btnResetQuality";
            this.btnResetQuality.Size = new System.Drawing.Size(23, 23);
            this.btnResetQuality.TabIndex = 0;
            this.btnResetQuality.Tag = "Quality";
            this.toolTip1.SetToolTip(this.btnResetQuality, "Reset Quality");
            this.btnResetQuality.UseVisualStyleBackColor = true;
            this.btnResetQuality.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Restart.bmp");
            // 
            // btnResetAmount
            // 
            this.btnResetAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAmount.ImageIndex = 0;
            this.btnResetAmount.ImageList = this.imageList1;
            this.btnResetAmount.Location = new System.Drawing.Point(336, 56);
            this.btnResetAmount.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetAmount.Name = "btnResetAmount";
            this.btnResetAmount.Size = new System.Drawing.Size(23, 23);
            this.btnResetAmount.TabIndex = 13;
            this.btnResetAmount.Tag = "Amount";
            this.toolTip1.SetToolTip(this.btnResetAmount, "Reset Amount");
            this.btnResetAmount.UseVisualStyleBackColor = true;
            this.btnResetAmount.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // btnResetScale
            // 
            this.btnResetScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetScale.ImageIndex = 0;
            this.btnResetScale.ImageList = this.imageList1;
            this.btnResetScale.Location = new System.Drawing.Point(336, 12);
            this.btnResetScale.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetScale.Name = "btnResetScale";
            this.btnResetScale.Size = new System.Drawing.Size(23, 23);
            this.btnResetScale.TabIndex = 12;
            this.btnResetScale.Tag = "Scale";
            this.toolTip1.SetToolTip(this.btnResetScale, "Reset Scale");
            this.btnResetScale.UseVisualStyleBackColor = true;
            this.btnResetScale.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // lbl_1_Scale
            // 
            this.lbl_1_Scale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_1_Scale.Location = new System.Drawing.Point(3, 0);
            this.lbl_1_Scale.Name = "lbl_1_Scale";
            this.lbl_1_Scale.Size = new System.Drawing.Size(74, 44);
            this.lbl_1_Scale.TabIndex = 0;
            this.lbl_1_Scale.Text = "Scale";
            this.lbl_1_Scale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinScale
            // 
            this.spinScale.Location = new System.Drawing.Point(277, 12);
            this.spinScale.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinScale.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spinScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScale.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinScale.Name = "spinScale";
            this.spinScale.Size = new System.Drawing.Size(54, 25);
            this.spinScale.TabIndex = 3;
            this.spinScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // trkScale
            // 
            this.trkScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkScale.Location = new System.Drawing.Point(83, 3);
            this.trkScale.Maximum = 200;
            this.trkScale.Minimum = 1;
            this.trkScale.Name = "trkScale";
            this.trkScale.Size = new System.Drawing.Size(188, 38);
            this.trkScale.TabIndex = 2;
            this.trkScale.TickFrequency = 20;
            this.trkScale.Value = 1;
            // 
            // lbl_1_Amount
            // 
            this.lbl_1_Amount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_1_Amount.Location = new System.Drawing.Point(3, 44);
            this.lbl_1_Amount.Name = "lbl_1_Amount";
            this.lbl_1_Amount.Size = new System.Drawing.Size(74, 44);
            this.lbl_1_Amount.TabIndex = 4;
            this.lbl_1_Amount.Text = "Amount";
            this.lbl_1_Amount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkAmount
            // 
            this.trkAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkAmount.Location = new System.Drawing.Point(83, 47);
            this.trkAmount.Maximum = 200;
            this.trkAmount.Name = "trkAmount";
            this.trkAmount.Size = new System.Drawing.Size(188, 38);
            this.trkAmount.TabIndex = 5;
            this.trkAmount.TickFrequency = 10;
            // 
            // spinAmount
            // 
            this.spinAmount.Location = new System.Drawing.Point(277, 56);
            this.spinAmount.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinAmount.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spinAmount.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinAmount.Name = "spinAmount";
            this.spinAmount.Size = new System.Drawing.Size(54, 25);
            this.spinAmount.TabIndex = 6;
            // 
            // lbl_1_Quality
            // 
            this.lbl_1_Quality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_1_Quality.Location = new System.Drawing.Point(3, 88);
            this.lbl_1_Quality.Name = "lbl_1_Quality";
            this.lbl_1_Quality.Size = new System.Drawing.Size(74, 44);
            this.lbl_1_Quality.TabIndex = 7;
            this.lbl_1_Quality.Text = "Quality";
            this.lbl_1_Quality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkQuality
            // 
            this.trkQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkQuality.Location = new System.Drawing.Point(83, 91);
            this.trkQuality.Maximum = 5;
            this.trkQuality.Minimum = 1;
            this.trkQuality.Name = "trkQuality";
            this.trkQuality.Size = new System.Drawing.Size(188, 38);
            this.trkQuality.TabIndex = 8;
            this.trkQuality.TickFrequency = 1;
            this.trkQuality.Value = 1;
            // 
            // spinQuality
            // 
            this.spinQuality.Location = new System.Drawing.Point(277, 100);
            this.spinQuality.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinQuality.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinQuality.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinQuality.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinQuality.Name = "spinQuality";
            this.spinQuality.Size = new System.Drawing.Size(54, 25);
            this.spinQuality.TabIndex = 9;
            this.spinQuality.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 44);
            this.label1.TabIndex = 10;
            this.label1.Text = "Random";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(83, 144);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "Reseed";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tableLayoutPanel1);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(365, 182);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Detail";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Controls.Add(this.btnResetTurbulence, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnResetRoughness, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnResetDetail, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDetail, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.trkDetail, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.spinDetail, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRoughness, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.spinRoughness, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.trkRoughness, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_1_Turbulence, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.trkTurbulence, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.spinTurbulence, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(359, 176);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnResetTurbulence
            // 
            this.btnResetTurbulence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetTurbulence.ImageIndex = 0;
            this.btnResetTurbulence.ImageList = this.imageList1;
            this.btnResetTurbulence.Location = new System.Drawing.Point(336, 100);
            this.btnResetTurbulence.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetTurbulence.Name = "btnResetTurbulence";
            this.btnResetTurbulence.Size = new System.Drawing.Size(23, 23);
            this.btnResetTurbulence.TabIndex = 15;
            this.btnResetTurbulence.Tag = "Turbulence";
            this.toolTip1.SetToolTip(this.btnResetTurbulence, "Reset Turbulence");
            this.btnResetTurbulence.UseVisualStyleBackColor = true;
            this.btnResetTurbulence.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // btnResetRoughness
            // 
            this.btnResetRoughness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetRoughness.ImageIndex = 0;
            this.btnResetRoughness.ImageList = this.imageList1;
            this.btnResetRoughness.Location = new System.Drawing.Point(336, 56);
            this.btnResetRoughness.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetRoughness.Name = "btnResetRoughness";
            this.btnResetRoughness.Size = new System.Drawing.Size(23, 23);
            this.btnResetRoughness.TabIndex = 14;
            this.btnResetRoughness.Tag = "Roughness";
            this.toolTip1.SetToolTip(this.btnResetRoughness, "Reset Roughness");
            this.btnResetRoughness.UseVisualStyleBackColor = true;
            this.btnResetRoughness.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // btnResetDetail
            // 
            this.btnResetDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDetail.ImageIndex = 0;
            this.btnResetDetail.ImageList = this.imageList1;
            this.btnResetDetail.Location = new System.Drawing.Point(336, 12);
            this.btnResetDetail.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetDetail.Name = "btnResetDetail";
            this.btnResetDetail.Size = new System.Drawing.Size(23, 23);
            this.btnResetDetail.TabIndex = 13;
            this.btnResetDetail.Tag = "Detail";
            this.toolTip1.SetToolTip(this.btnResetDetail, "Reset Detail");
            this.btnResetDetail.UseVisualStyleBackColor = true;
            this.btnResetDetail.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // lblDetail
            // 
            this.lblDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetail.Location = new System.Drawing.Point(3, 0);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(74, 44);
            this.lblDetail.TabIndex = 3;
            this.lblDetail.Text = "Detail";
            this.lblDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkDetail
            // 
            this.trkDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkDetail.Location = new System.Drawing.Point(83, 3);
            this.trkDetail.Maximum = 100;
            this.trkDetail.Name = "trkDetail";
            this.trkDetail.Size = new System.Drawing.Size(188, 38);
            this.trkDetail.TabIndex = 4;
            this.trkDetail.TickFrequency = 10;
            // 
            // spinDetail
            // 
            this.spinDetail.Location = new System.Drawing.Point(277, 12);
            this.spinDetail.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinDetail.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinDetail.Name = "spinDetail";
            this.spinDetail.Size = new System.Drawing.Size(54, 25);
            this.spinDetail.TabIndex = 5;
            // 
            // lblRoughness
            // 
            this.lblRoughness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoughness.Location = new System.Drawing.Point(3, 44);
            this.lblRoughness.Name = "lblRoughness";
            this.lblRoughness.Size = new System.Drawing.Size(74, 44);
            this.lblRoughness.TabIndex = 0;
            this.lblRoughness.Text = "Roughness";
            this.lblRoughness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinRoughness
            // 
            this.spinRoughness.Location = new System.Drawing.Point(277, 56);
            this.spinRoughness.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinRoughness.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinRoughness.Name = "spinRoughness";
            this.spinRoughness.Size = new System.Drawing.Size(54, 25);
            this.spinRoughness.TabIndex = 2;
            // 
            // trkRoughness
            // 
            this.trkRoughness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkRoughness.Location = new System.Drawing.Point(83, 47);
            this.trkRoughness.Maximum = 100;
            this.trkRoughness.Name = "trkRoughness";
            this.trkRoughness.Size = new System.Drawing.Size(188, 38);
            this.trkRoughness.TabIndex = 1;
            this.trkRoughness.TickFrequency = 10;
            // 
            // lbl_1_Turbulence
            // 
            this.lbl_1_Turbulence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_1_Turbulence.Location = new System.Drawing.Point(3, 88);
            this.lbl_1_Turbulence.Name = "lbl_1_Turbulence";
            this.lbl_1_Turbulence.Size = new System.Drawing.Size(74, 44);
            this.lbl_1_Turbulence.TabIndex = 9;
            this.lbl_1_Turbulence.Text = "Turbulence";
            this.lbl_1_Turbulence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkTurbulence
            // 
            this.trkTurbulence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkTurbulence.Location = new System.Drawing.Point(83, 91);
            this.trkTurbulence.Maximum = 100;
            this.trkTurbulence.Name = "trkTurbulence";
            this.trkTurbulence.Size = new System.Drawing.Size(188, 38);
            this.trkTurbulence.TabIndex = 7;
            this.trkTurbulence.TickFrequency = 10;
            // 
            // spinTurbulence
            // 
            this.spinTurbulence.Location = new System.Drawing.Point(277, 100);
            this.spinTurbulence.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinTurbulence.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinTurbulence.Name = "spinTurbulence";
            this.spinTurbulence.Size = new System.Drawing.Size(54, 25);
            this.spinTurbulence.TabIndex = 10;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayout_2);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(365, 182);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Stretch";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayout_2
            // 
            this.tableLayout_2.ColumnCount = 4;
            this.tableLayout_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayout_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayout_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayout_2.Controls.Add(this.btnResetStretchAngle, 3, 1);
            this.tableLayout_2.Controls.Add(this.btnResetStretchAmount, 3, 0);
            this.tableLayout_2.Controls.Add(this.lbl_2_Amount, 0, 0);
            this.tableLayout_2.Controls.Add(this.lbl_2_Angle, 0, 1);
            this.tableLayout_2.Controls.Add(this.angleStretchAngle, 1, 1);
            this.tableLayout_2.Controls.Add(this.spinStretchAngle, 2, 1);
            this.tableLayout_2.Controls.Add(this.trkStretchAmount, 1, 0);
            this.tableLayout_2.Controls.Add(this.spinStretchAmount, 2, 0);
            this.tableLayout_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_2.Location = new System.Drawing.Point(3, 3);
            this.tableLayout_2.Name = "tableLayout_2";
            this.tableLayout_2.RowCount = 2;
            this.tableLayout_2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout_2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout_2.Size = new System.Drawing.Size(359, 176);
            this.tableLayout_2.TabIndex = 0;
            // 
            // btnResetStretchAngle
            // 
            this.btnResetStretchAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetStretchAngle.ImageIndex = 0;
            this.btnResetStretchAngle.ImageList = this.imageList1;
            this.btnResetStretchAngle.Location = new System.Drawing.Point(336, 101);
            this.btnResetStretchAngle.Margin = new System.Windows.Forms.Padding(0, 50, 0, 0);
            this.btnResetStretchAngle.Name = "btnResetStretchAngle";
            this.btnResetStretchAngle.Size = new System.Drawing.Size(23, 23);
            this.btnResetStretchAngle.TabIndex = 14;
            this.btnResetStretchAngle.Tag = "Angle";
            this.toolTip1.SetToolTip(this.btnResetStretchAngle, "Reset Stretch Angle");
            this.btnResetStretchAngle.UseVisualStyleBackColor = true;
            this.btnResetStretchAngle.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // btnResetStretchAmount
            // 
            this.btnResetStretchAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetStretchAmount.ImageIndex = 0;
            this.btnResetStretchAmount.ImageList = this.imageList1;
            this.btnResetStretchAmount.Location = new System.Drawing.Point(336, 12);
            this.btnResetStretchAmount.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetStretchAmount.Name = "btnResetStretchAmount";
            this.btnResetStretchAmount.Size = new System.Drawing.Size(23, 23);
            this.btnResetStretchAmount.TabIndex = 13;
            this.btnResetStretchAmount.Tag = "Stretch";
            this.toolTip1.SetToolTip(this.btnResetStretchAmount, "Reset Stretch Amount");
            this.btnResetStretchAmount.UseVisualStyleBackColor = true;
            this.btnResetStretchAmount.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // lbl_2_Amount
            // 
            this.lbl_2_Amount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_2_Amount.Location = new System.Drawing.Point(3, 0);
            this.lbl_2_Amount.Name = "lbl_2_Amount";
            this.lbl_2_Amount.Size = new System.Drawing.Size(74, 51);
            this.lbl_2_Amount.TabIndex = 0;
            this.lbl_2_Amount.Text = "Amount";
            this.lbl_2_Amount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_2_Angle
            // 
            this.lbl_2_Angle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_2_Angle.Location = new System.Drawing.Point(3, 51);
            this.lbl_2_Angle.Name = "lbl_2_Angle";
            this.lbl_2_Angle.Size = new System.Drawing.Size(74, 127);
            this.lbl_2_Angle.TabIndex = 3;
            this.lbl_2_Angle.Text = "Angle";
            this.lbl_2_Angle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // angleStretchAngle
            // 
            this.angleStretchAngle.BackColor = System.Drawing.Color.Transparent;
            this.angleStretchAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleStretchAngle.Location = new System.Drawing.Point(83, 54);
            this.angleStretchAngle.Name = "angleStretchAngle";
            this.angleStretchAngle.Size = new System.Drawing.Size(188, 121);
            this.angleStretchAngle.TabIndex = 4;
            this.angleStretchAngle.TabStop = false;
            // 
            // spinStretchAngle
            // 
            this.spinStretchAngle.Location = new System.Drawing.Point(277, 101);
            this.spinStretchAngle.Margin = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.spinStretchAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinStretchAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.spinStretchAngle.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinStretchAngle.Name = "spinStretchAngle";
            this.spinStretchAngle.Size = new System.Drawing.Size(54, 25);
            this.spinStretchAngle.TabIndex = 5;
            // 
            // trkStretchAmount
            // 
            this.trkStretchAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trkStretchAmount.Location = new System.Drawing.Point(83, 3);
            this.trkStretchAmount.Maximum = 100;
            this.trkStretchAmount.Minimum = 1;
            this.trkStretchAmount.Name = "trkStretchAmount";
            this.trkStretchAmount.Size = new System.Drawing.Size(188, 45);
            this.trkStretchAmount.TabIndex = 1;
            this.trkStretchAmount.TickFrequency = 10;
            this.trkStretchAmount.Value = 1;
            // 
            // spinStretchAmount
            // 
            this.spinStretchAmount.Location = new System.Drawing.Point(277, 12);
            this.spinStretchAmount.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.spinStretchAmount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinStretchAmount.MinimumSize = new System.Drawing.Size(0, 22);
            this.spinStretchAmount.Name = "spinStretchAmount";
            this.spinStretchAmount.Size = new System.Drawing.Size(54, 25);
            this.spinStretchAmount.TabIndex = 2;
            this.spinStretchAmount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnResetEdgeBehaviour);
            this.tabPage3.Controls.Add(this.edgeBehaviourRadioButtonList);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(365, 182);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Edge Behaviour";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnResetEdgeBehaviour
            // 
            this.btnResetEdgeBehaviour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetEdgeBehaviour.ImageIndex = 0;
            this.btnResetEdgeBehaviour.ImageList = this.imageList1;
            this.btnResetEdgeBehaviour.Location = new System.Drawing.Point(339, 64);
            this.btnResetEdgeBehaviour.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.btnResetEdgeBehaviour.Name = "btnResetEdgeBehaviour";
            this.btnResetEdgeBehaviour.Size = new System.Drawing.Size(23, 23);
            this.btnResetEdgeBehaviour.TabIndex = 13;
            this.btnResetEdgeBehaviour.Tag = "EdgeBehaviour";
            this.toolTip1.SetToolTip(this.btnResetEdgeBehaviour, "Reset Edge Behaviour");
            this.btnResetEdgeBehaviour.UseVisualStyleBackColor = true;
            this.btnResetEdgeBehaviour.Click += new System.EventHandler(this.btnGenericReset_Click);
            // 
            // edgeBehaviourRadioButtonList
            // 
            this.edgeBehaviourRadioButtonList.ListEnumeration = typeof(WarpEdgeBehaviour);
            this.edgeBehaviourRadioButtonList.Location = new System.Drawing.Point(16, 6);
            this.edgeBehaviourRadioButtonList.Name = "edgeBehaviourRadioButtonList";
            this.edgeBehaviourRadioButtonList.Size = new System.Drawing.Size(150, 170);
            this.edgeBehaviourRadioButtonList.TabIndex = 0;
            this.edgeBehaviourRadioButtonList.Value = 0;
            // 
            // DentsWarpEffectConfigDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(397, 263);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "DentsWarpEffectConfigDialog";
            this.Text = "DentsWarpEffectConfigDialog";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnReset, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayout_1.ResumeLayout(false);
            this.tableLayout_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuality)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRoughness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRoughness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkTurbulence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTurbulence)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tableLayout_2.ResumeLayout(false);
            this.tableLayout_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinStretchAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkStretchAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStretchAmount)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
