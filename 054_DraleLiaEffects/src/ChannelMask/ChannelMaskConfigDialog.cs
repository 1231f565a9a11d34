using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Common;
using DraleLia.Common.Drawing;
using DraleLia.Common.UI;
using DraleLia.Resources;
using CB = DraleLia.Common;

namespace DraleLia.Effects.ChannelMask
{
    /// <summary>
    /// Config dialog for the channel mask effect. Every control change calls FinishTokenUpdate, so
    /// the ChannelMaskConfigToken mirrors the controls while the dialog is open.
    /// </summary>
    public class ChannelMaskConfigDialog
        : EffectConfigDialog
    {

        #region ChannelMaskConfigDialog Constructor
        public ChannelMaskConfigDialog()
        {

            InitializeComponent();

            // The order of these entries is the contract: InitTokenFromDialog casts each channel
            // combo's SelectedIndex straight to MaskOption and InitDialogFromToken casts back, so
            // index 0 (None) through 9 (Value) must keep this order. Inserting or reordering an
            // entry shifts every saved option.
            string[] channelOptions = new string[] {
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.None"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Red"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Green"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Blue"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Alpha"),
                PluginResources.GetString("Effects.ChannelMask.ChannelOptions.RGBAverage"),
                PluginResources.GetString("Effects.ChannelMask.ChannelOptions.ARGBAverage"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Hue"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Saturation"),
			    PluginResources.GetString("Effects.ChannelMask.ChannelOptions.Value")
			};

            // The same string array fills every channel combo, so all seven offer identical
            // indices.
            comboBoxRed.Items.AddRange(channelOptions);
            comboBoxGreen.Items.AddRange(channelOptions);
            comboBoxBlue.Items.AddRange(channelOptions);
            comboBoxAlpha.Items.AddRange(channelOptions);

            comboBoxHue.Items.AddRange(channelOptions);
            comboBoxSaturation.Items.AddRange(channelOptions);
            comboBoxValue.Items.AddRange(channelOptions);

            // The order is read back by casting SelectedIndex to FillMode: 0 is Tile, 1 is
            // Stretch.
            string[] fillOptions = new string[] {
                PluginResources.GetString("Effects.ChannelMask.FillOptions.Tile"),
			    PluginResources.GetString("Effects.ChannelMask.FillOptions.Stretch")
			};
            comboBoxLayout.Items.AddRange(fillOptions);

            String[] colorSpace = new string[]
            {
                PluginResources.GetString("Effects.ChannelMask.ColorSpace.RGB"),
                PluginResources.GetString("Effects.ChannelMask.ColorSpace.HSV")
            };
            comboBoxColorSpace.Items.AddRange(colorSpace);

            // Localize Text
            checkBoxAlphaBlend.Text = PluginResources.GetString("Effects.ChannelMask.BlendCheckBox");
            checkBoxBlueBlend.Text = PluginResources.GetString("Effects.ChannelMask.BlendCheckBox");
            checkBoxGreenBlend.Text = PluginResources.GetString("Effects.ChannelMask.BlendCheckBox");
            checkBoxRedBlend.Text = PluginResources.GetString("Effects.ChannelMask.BlendCheckBox");

            checkBoxAlphaInvert.Text = PluginResources.GetString("Effects.ChannelMask.InvertCheckBox");
            checkBoxBlueInvert.Text = PluginResources.GetString("Effects.ChannelMask.InvertCheckBox");
            checkBoxGreenInvert.Text = PluginResources.GetString("Effects.ChannelMask.InvertCheckBox");
            checkBoxRedInvert.Text = PluginResources.GetString("Effects.ChannelMask.InvertCheckBox");

            buttonOK.Text = PluginResources.GetString("Effects.ChannelMask.OKButton");
            buttonCancel.Text = PluginResources.GetString("Effects.ChannelMask.CancelButton");

            buttonOpen.Text = PluginResources.GetString("Effects.ChannelMask.OpenButton");

            labelLayer.Text = PluginResources.GetString("Effects.ChannelMask.LayerLabel");
            labelLayout.Text = PluginResources.GetString("Effects.ChannelMask.LayoutLabel");
            labelRed.Text = PluginResources.GetString("Effects.ChannelMask.RedLabel");
            labelGreen.Text = PluginResources.GetString("Effects.ChannelMask.GreenLabel");
            labelBlue.Text = PluginResources.GetString("Effects.ChannelMask.BlueLabel");
            labelAlpha.Text = PluginResources.GetString("Effects.ChannelMask.AlphaLabel");

            labelHue.Text = PluginResources.GetString("Effects.ChannelMask.HueLabel");
            labelSaturation.Text = PluginResources.GetString("Effects.ChannelMask.SaturationLabel");
            labelValue.Text = PluginResources.GetString("Effects.ChannelMask.ValueLabel");
            labelColorSpace.Text = PluginResources.GetString("Effects.ChannelMask.ColorSpaceLabel");

            groupBoxImage.Text = PluginResources.GetString("Effects.ChannelMask.ImageGroupBox");
            groupBoxSettings.Text = PluginResources.GetString("Effects.ChannelMask.SettingsGroupBox");
            groupBoxOptions.Text = PluginResources.GetString("Effects.ChannelMask.OptionsGroupBox");
            groupBoxFileName.Text = PluginResources.GetString("Effects.ChannelMask.FileName");

            // Set documentView Properties
            documentView = new DraleLia.Common.DocumentView();

            documentView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            documentView.Location = new System.Drawing.Point(7, 15);
            documentView.Size = new System.Drawing.Size(475, 325);
            documentView.Units = MeasurementUnit.Pixel;
            documentView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            documentView.RulersEnabled = false;
            groupBoxImage.Controls.Add(documentView);

            this.Text = PluginResources.GetString("Effects.ChannelMask.Name");

        }
        #endregion

        #region ChannelMaskConfigDialog Init
        private DraleLia.Common.DocumentView documentView;

        private System.Windows.Forms.Button buttonOK;

        private System.Windows.Forms.GroupBox groupBoxImage;
        private System.Windows.Forms.GroupBox groupBoxSettings;

        private System.Windows.Forms.ComboBox comboBoxRed;
        private System.Windows.Forms.ComboBox comboBoxAlpha;
        private System.Windows.Forms.ComboBox comboBoxBlue;
        private System.Windows.Forms.ComboBox comboBoxGreen;

        private System.Windows.Forms.Label labelAlpha;
        private System.Windows.Forms.Label labelBlue;
        private System.Windows.Forms.Label labelGreen;
        private System.Windows.Forms.Label labelRed;

        private System.Windows.Forms.CheckBox checkBoxAlphaInvert;
        private System.Windows.Forms.CheckBox checkBoxBlueInvert;
        private System.Windows.Forms.CheckBox checkBoxGreenInvert;
        private System.Windows.Forms.CheckBox checkBoxRedInvert;

        private System.Windows.Forms.CheckBox checkBoxAlphaBlend;
        private System.Windows.Forms.CheckBox checkBoxBlueBlend;
        private System.Windows.Forms.CheckBox checkBoxGreenBlend;
        private System.Windows.Forms.CheckBox checkBoxRedBlend;

        private System.Windows.Forms.GroupBox groupBoxOptions;

        private System.Windows.Forms.ComboBox comboBoxLayers;
        private System.Windows.Forms.Label labelLayer;
        private System.Windows.Forms.ComboBox comboBoxLayout;
        private System.Windows.Forms.Label labelLayout;
        private System.Windows.Forms.Button buttonOpen;
        private DraleLia.Common.UI.ResetButton resetButtonAlpha;
        private DraleLia.Common.UI.ResetButton resetButtonBlue;
        private DraleLia.Common.UI.ResetButton resetButtonGreen;
        private DraleLia.Common.UI.ResetButton resetButtonRed;
        private System.Windows.Forms.GroupBox groupBoxFileName;
        private System.Windows.Forms.Label labelColorSpace;
        private System.Windows.Forms.ComboBox comboBoxColorSpace;
        private System.Windows.Forms.Panel panelRGB;
        private System.Windows.Forms.Panel panelHSV;
        private System.Windows.Forms.Label labelHue;
        private DraleLia.Common.UI.ResetButton resetButtonValue;
        private System.Windows.Forms.ComboBox comboBoxHue;
        private DraleLia.Common.UI.ResetButton resetButtonSaturation;
        private System.Windows.Forms.ComboBox comboBoxSaturation;
        private DraleLia.Common.UI.ResetButton resetButtonHue;
        private System.Windows.Forms.ComboBox comboBoxValue;
        private System.Windows.Forms.Label labelSaturation;
        private System.Windows.Forms.CheckBox checkBoxValueBlend;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.CheckBox checkBoxSaturationBlend;
        private System.Windows.Forms.CheckBox checkBoxHueInvert;
        private System.Windows.Forms.CheckBox checkBoxHueBlend;
        private System.Windows.Forms.CheckBox checkBoxSaturationInvert;
        private System.Windows.Forms.CheckBox checkBoxValueInvert;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button buttonCancel;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelMaskConfigDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.panelHSV = new System.Windows.Forms.Panel();
            this.labelHue = new System.Windows.Forms.Label();
            this.resetButtonValue = new DraleLia.Common.UI.ResetButton();
            this.comboBoxHue = new System.Windows.Forms.ComboBox();
            this.resetButtonSaturation = new DraleLia.Common.UI.ResetButton();
            this.comboBoxSaturation = new System.Windows.Forms.ComboBox();
            this.resetButtonHue = new DraleLia.Common.UI.ResetButton();
            this.comboBoxValue = new System.Windows.Forms.ComboBox();
            this.labelSaturation = new System.Windows.Forms.Label();
            this.checkBoxValueBlend = new System.Windows.Forms.CheckBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.checkBoxSaturationBlend = new System.Windows.Forms.CheckBox();
            this.checkBoxHueInvert = new System.Windows.Forms.CheckBox();
            this.checkBoxHueBlend = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturationInvert = new System.Windows.Forms.CheckBox();
            this.checkBoxValueInvert = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.panelRGB = new System.Windows.Forms.Panel();
            this.labelRed = new System.Windows.Forms.Label();
            this.resetButtonBlue = new DraleLia.Common.UI.ResetButton();
            this.comboBoxRed = new System.Windows.Forms.ComboBox();
            this.resetButtonGreen = new DraleLia.Common.UI.ResetButton();
            this.comboBoxGreen = new System.Windows.Forms.ComboBox();
            this.resetButtonRed = new DraleLia.Common.UI.ResetButton();
            this.comboBoxBlue = new System.Windows.Forms.ComboBox();
            this.labelGreen = new System.Windows.Forms.Label();
            this.checkBoxBlueBlend = new System.Windows.Forms.CheckBox();
            this.labelBlue = new System.Windows.Forms.Label();
            this.checkBoxGreenBlend = new System.Windows.Forms.CheckBox();
            this.checkBoxRedInvert = new System.Windows.Forms.CheckBox();
            this.checkBoxRedBlend = new System.Windows.Forms.CheckBox();
            this.checkBoxGreenInvert = new System.Windows.Forms.CheckBox();
            this.checkBoxBlueInvert = new System.Windows.Forms.CheckBox();
            this.resetButtonAlpha = new DraleLia.Common.UI.ResetButton();
            this.checkBoxAlphaBlend = new System.Windows.Forms.CheckBox();
            this.checkBoxAlphaInvert = new System.Windows.Forms.CheckBox();
            this.labelAlpha = new System.Windows.Forms.Label();
            this.comboBoxAlpha = new System.Windows.Forms.ComboBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.comboBoxColorSpace = new System.Windows.Forms.ComboBox();
            this.labelColorSpace = new System.Windows.Forms.Label();
            this.comboBoxLayers = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.comboBoxLayout = new System.Windows.Forms.ComboBox();
            this.labelLayout = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panelHSV.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.panelRGB.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(427, 555);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancelClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(346, 555);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOKClicked);
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxImage.Location = new System.Drawing.Point(12, 66);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Size = new System.Drawing.Size(490, 348);
            this.groupBoxImage.TabIndex = 3;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Mask Image";
            // 
            // panelHSV
            // 
            this.panelHSV.Controls.Add(this.labelHue);
            this.panelHSV.Controls.Add(this.resetButtonValue);
            this.panelHSV.Controls.Add(this.comboBoxHue);
            this.panelHSV.Controls.Add(this.resetButtonSaturation);
            this.panelHSV.Controls.Add(this.comboBoxSaturation);
            this.panelHSV.Controls.Add(this.resetButtonHue);
            this.panelHSV.Controls.Add(this.comboBoxValue);
            this.panelHSV.Controls.Add(this.labelSaturation);
            this.panelHSV.Controls.Add(this.checkBoxValueBlend);
            this.panelHSV.Controls.Add(this.labelValue);
            this.panelHSV.Controls.Add(this.checkBoxSaturationBlend);
            this.panelHSV.Controls.Add(this.checkBoxHueInvert);
            this.panelHSV.Controls.Add(this.checkBoxHueBlend);
            this.panelHSV.Controls.Add(this.checkBoxSaturationInvert);
            this.panelHSV.Controls.Add(this.checkBoxValueInvert);
            this.panelHSV.Location = new System.Drawing.Point(9, 19);
            this.panelHSV.Name = "panelHSV";
            this.panelHSV.Size = new System.Drawing.Size(299, 76);
            this.panelHSV.TabIndex = 24;
            // 
            // labelHue
            // 
            this.labelHue.AutoSize = true;
            this.labelHue.Location = new System.Drawing.Point(-3, 3);
            this.labelHue.Margin = new System.Windows.Forms.Padding(3);
            this.labelHue.Name = "labelHue";
            this.labelHue.Size = new System.Drawing.Size(18, 13);
            this.labelHue.TabIndex = 9;
            this.labelHue.Text = "H:";
            // 
            // resetButtonValue
            // 
            this.resetButtonValue.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonValue.Image")));
            this.resetButtonValue.Location = new System.Drawing.Point(279, 55);
            this.resetButtonValue.Name = "resetButtonValue";
            this.resetButtonValue.Size = new System.Drawing.Size(20, 20);
            this.resetButtonValue.TabIndex = 23;
            this.resetButtonValue.Text = null;
            this.resetButtonValue.UseVisualStyleBackColor = true;
            this.resetButtonValue.Click += new System.EventHandler(this.resetButtonValue_Click);
            // 
            // comboBoxHue
            // 
            this.comboBoxHue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxHue.FormattingEnabled = true;
            this.comboBoxHue.Location = new System.Drawing.Point(21, 0);
            this.comboBoxHue.Name = "comboBoxHue";
            this.comboBoxHue.Size = new System.Drawing.Size(122, 21);
            this.comboBoxHue.TabIndex = 5;
            this.comboBoxHue.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // resetButtonSaturation
            // 
            this.resetButtonSaturation.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonSaturation.Image")));
            this.resetButtonSaturation.Location = new System.Drawing.Point(279, 28);
            this.resetButtonSaturation.Name = "resetButtonSaturation";
            this.resetButtonSaturation.Size = new System.Drawing.Size(20, 20);
            this.resetButtonSaturation.TabIndex = 22;
            this.resetButtonSaturation.Text = null;
            this.resetButtonSaturation.UseVisualStyleBackColor = true;
            this.resetButtonSaturation.Click += new System.EventHandler(this.resetButtonSaturation_Click);
            // 
            // comboBoxSaturation
            // 
            this.comboBoxSaturation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxSaturation.FormattingEnabled = true;
            this.comboBoxSaturation.Location = new System.Drawing.Point(21, 27);
            this.comboBoxSaturation.Name = "comboBoxSaturation";
            this.comboBoxSaturation.Size = new System.Drawing.Size(122, 21);
            this.comboBoxSaturation.TabIndex = 6;
            this.comboBoxSaturation.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // resetButtonHue
            // 
            this.resetButtonHue.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonHue.Image")));
            this.resetButtonHue.Location = new System.Drawing.Point(279, 1);
            this.resetButtonHue.Name = "resetButtonHue";
            this.resetButtonHue.Size = new System.Drawing.Size(20, 20);
            this.resetButtonHue.TabIndex = 21;
            this.resetButtonHue.Text = null;
            this.resetButtonHue.UseVisualStyleBackColor = true;
            this.resetButtonHue.Click += new System.EventHandler(this.resetButtonHue_Click);
            // 
            // comboBoxValue
            // 
            this.comboBoxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Location = new System.Drawing.Point(21, 54);
            this.comboBoxValue.Name = "comboBoxValue";
            this.comboBoxValue.Size = new System.Drawing.Size(122, 21);
            this.comboBoxValue.TabIndex = 7;
            this.comboBoxValue.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // labelSaturation
            // 
            this.labelSaturation.AutoSize = true;
            this.labelSaturation.Location = new System.Drawing.Point(-3, 30);
            this.labelSaturation.Margin = new System.Windows.Forms.Padding(3);
            this.labelSaturation.Name = "labelSaturation";
            this.labelSaturation.Size = new System.Drawing.Size(17, 13);
            this.labelSaturation.TabIndex = 10;
            this.labelSaturation.Text = "S:";
            // 
            // checkBoxValueBlend
            // 
            this.checkBoxValueBlend.AutoSize = true;
            this.checkBoxValueBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxValueBlend.Location = new System.Drawing.Point(214, 55);
            this.checkBoxValueBlend.Name = "checkBoxValueBlend";
            this.checkBoxValueBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxValueBlend.TabIndex = 19;
            this.checkBoxValueBlend.Text = "Blend";
            this.checkBoxValueBlend.UseVisualStyleBackColor = true;
            this.checkBoxValueBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(-2, 57);
            this.labelValue.Margin = new System.Windows.Forms.Padding(3);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(17, 13);
            this.labelValue.TabIndex = 11;
            this.labelValue.Text = "V:";
            // 
            // checkBoxSaturationBlend
            // 
            this.checkBoxSaturationBlend.AutoSize = true;
            this.checkBoxSaturationBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSaturationBlend.Location = new System.Drawing.Point(214, 28);
            this.checkBoxSaturationBlend.Name = "checkBoxSaturationBlend";
            this.checkBoxSaturationBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxSaturationBlend.TabIndex = 18;
            this.checkBoxSaturationBlend.Text = "Blend";
            this.checkBoxSaturationBlend.UseVisualStyleBackColor = true;
            this.checkBoxSaturationBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // checkBoxHueInvert
            // 
            this.checkBoxHueInvert.AutoSize = true;
            this.checkBoxHueInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxHueInvert.Location = new System.Drawing.Point(149, 1);
            this.checkBoxHueInvert.Name = "checkBoxHueInvert";
            this.checkBoxHueInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxHueInvert.TabIndex = 13;
            this.checkBoxHueInvert.Text = "Invert";
            this.checkBoxHueInvert.UseVisualStyleBackColor = true;
            this.checkBoxHueInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // checkBoxHueBlend
            // 
            this.checkBoxHueBlend.AutoSize = true;
            this.checkBoxHueBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxHueBlend.Location = new System.Drawing.Point(214, 1);
            this.checkBoxHueBlend.Name = "checkBoxHueBlend";
            this.checkBoxHueBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxHueBlend.TabIndex = 17;
            this.checkBoxHueBlend.Text = "Blend";
            this.checkBoxHueBlend.UseVisualStyleBackColor = true;
            this.checkBoxHueBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // checkBoxSaturationInvert
            // 
            this.checkBoxSaturationInvert.AutoSize = true;
            this.checkBoxSaturationInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSaturationInvert.Location = new System.Drawing.Point(149, 28);
            this.checkBoxSaturationInvert.Name = "checkBoxSaturationInvert";
            this.checkBoxSaturationInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxSaturationInvert.TabIndex = 14;
            this.checkBoxSaturationInvert.Text = "Invert";
            this.checkBoxSaturationInvert.UseVisualStyleBackColor = true;
            this.checkBoxSaturationInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // checkBoxValueInvert
            // 
            this.checkBoxValueInvert.AutoSize = true;
            this.checkBoxValueInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxValueInvert.Location = new System.Drawing.Point(149, 55);
            this.checkBoxValueInvert.Name = "checkBoxValueInvert";
            this.checkBoxValueInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxValueInvert.TabIndex = 15;
            this.checkBoxValueInvert.Text = "Invert";
            this.checkBoxValueInvert.UseVisualStyleBackColor = true;
            this.checkBoxValueInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBoxSettings.Controls.Add(this.panelHSV);
            this.groupBoxSettings.Controls.Add(this.panelRGB);
            this.groupBoxSettings.Controls.Add(this.resetButtonAlpha);
            this.groupBoxSettings.Controls.Add(this.checkBoxAlphaBlend);
            this.groupBoxSettings.Controls.Add(this.checkBoxAlphaInvert);
            this.groupBoxSettings.Controls.Add(this.labelAlpha);
            this.groupBoxSettings.Controls.Add(this.comboBoxAlpha);
            this.groupBoxSettings.Location = new System.Drawing.Point(12, 420);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(316, 129);
            this.groupBoxSettings.TabIndex = 4;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Mask Settings";
            // 
            // panelRGB
            // 
            this.panelRGB.Controls.Add(this.labelRed);
            this.panelRGB.Controls.Add(this.resetButtonBlue);
            this.panelRGB.Controls.Add(this.comboBoxRed);
            this.panelRGB.Controls.Add(this.resetButtonGreen);
            this.panelRGB.Controls.Add(this.comboBoxGreen);
            this.panelRGB.Controls.Add(this.resetButtonRed);
            this.panelRGB.Controls.Add(this.comboBoxBlue);
            this.panelRGB.Controls.Add(this.labelGreen);
            this.panelRGB.Controls.Add(this.checkBoxBlueBlend);
            this.panelRGB.Controls.Add(this.labelBlue);
            this.panelRGB.Controls.Add(this.checkBoxGreenBlend);
            this.panelRGB.Controls.Add(this.checkBoxRedInvert);
            this.panelRGB.Controls.Add(this.checkBoxRedBlend);
            this.panelRGB.Controls.Add(this.checkBoxGreenInvert);
            this.panelRGB.Controls.Add(this.checkBoxBlueInvert);
            this.panelRGB.Location = new System.Drawing.Point(9, 19);
            this.panelRGB.Name = "panelRGB";
            this.panelRGB.Size = new System.Drawing.Size(299, 76);
            this.panelRGB.TabIndex = 0;
            // 
            // labelRed
            // 
            this.labelRed.AutoSize = true;
            this.labelRed.Location = new System.Drawing.Point(-3, 3);
            this.labelRed.Margin = new System.Windows.Forms.Padding(3);
            this.labelRed.Name = "labelRed";
            this.labelRed.Size = new System.Drawing.Size(18, 13);
            this.labelRed.TabIndex = 9;
            this.labelRed.Text = "R:";
            // 
            // resetButtonBlue
            // 
            this.resetButtonBlue.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonBlue.Image")));
            this.resetButtonBlue.Location = new System.Drawing.Point(279, 55);
            this.resetButtonBlue.Name = "resetButtonBlue";
            this.resetButtonBlue.Size = new System.Drawing.Size(20, 20);
            this.resetButtonBlue.TabIndex = 23;
            this.resetButtonBlue.Text = null;
            this.resetButtonBlue.UseVisualStyleBackColor = true;
            this.resetButtonBlue.Click += new System.EventHandler(this.resetButtonBlue_Click);
            // 
            // comboBoxRed
            // 
            this.comboBoxRed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxRed.FormattingEnabled = true;
            this.comboBoxRed.Location = new System.Drawing.Point(21, 0);
            this.comboBoxRed.Name = "comboBoxRed";
            this.comboBoxRed.Size = new System.Drawing.Size(122, 21);
            this.comboBoxRed.TabIndex = 5;
            this.comboBoxRed.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // resetButtonGreen
            // 
            this.resetButtonGreen.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonGreen.Image")));
            this.resetButtonGreen.Location = new System.Drawing.Point(279, 28);
            this.resetButtonGreen.Name = "resetButtonGreen";
            this.resetButtonGreen.Size = new System.Drawing.Size(20, 20);
            this.resetButtonGreen.TabIndex = 22;
            this.resetButtonGreen.Text = null;
            this.resetButtonGreen.UseVisualStyleBackColor = true;
            this.resetButtonGreen.Click += new System.EventHandler(this.resetButtonGreen_Click);
            // 
            // comboBoxGreen
            // 
            this.comboBoxGreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxGreen.FormattingEnabled = true;
            this.comboBoxGreen.Location = new System.Drawing.Point(21, 27);
            this.comboBoxGreen.Name = "comboBoxGreen";
            this.comboBoxGreen.Size = new System.Drawing.Size(122, 21);
            this.comboBoxGreen.TabIndex = 6;
            this.comboBoxGreen.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // resetButtonRed
            // 
            this.resetButtonRed.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonRed.Image")));
            this.resetButtonRed.Location = new System.Drawing.Point(279, 1);
            this.resetButtonRed.Name = "resetButtonRed";
            this.resetButtonRed.Size = new System.Drawing.Size(20, 20);
            this.resetButtonRed.TabIndex = 21;
            this.resetButtonRed.Text = null;
            this.resetButtonRed.UseVisualStyleBackColor = true;
            this.resetButtonRed.Click += new System.EventHandler(this.resetButtonRed_Click);
            // 
            // comboBoxBlue
            // 
            this.comboBoxBlue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxBlue.FormattingEnabled = true;
            this.comboBoxBlue.Location = new System.Drawing.Point(21, 54);
            this.comboBoxBlue.Name = "comboBoxBlue";
            this.comboBoxBlue.Size = new System.Drawing.Size(122, 21);
            this.comboBoxBlue.TabIndex = 7;
            this.comboBoxBlue.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // labelGreen
            // 
            this.labelGreen.AutoSize = true;
            this.labelGreen.Location = new System.Drawing.Point(-3, 30);
            this.labelGreen.Margin = new System.Windows.Forms.Padding(3);
            this.labelGreen.Name = "labelGreen";
            this.labelGreen.Size = new System.Drawing.Size(18, 13);
            this.labelGreen.TabIndex = 10;
            this.labelGreen.Text = "G:";
            // 
            // checkBoxBlueBlend
            // 
            this.checkBoxBlueBlend.AutoSize = true;
            this.checkBoxBlueBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxBlueBlend.Location = new System.Drawing.Point(214, 55);
            this.checkBoxBlueBlend.Name = "checkBoxBlueBlend";
            this.checkBoxBlueBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxBlueBlend.TabIndex = 19;
            this.checkBoxBlueBlend.Text = "Blend";
            this.checkBoxBlueBlend.UseVisualStyleBackColor = true;
            this.checkBoxBlueBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // labelBlue
            // 
            this.labelBlue.AutoSize = true;
            this.labelBlue.Location = new System.Drawing.Point(-2, 57);
            this.labelBlue.Margin = new System.Windows.Forms.Padding(3);
            this.labelBlue.Name = "labelBlue";
            this.labelBlue.Size = new System.Drawing.Size(17, 13);
            this.labelBlue.TabIndex = 11;
            this.labelBlue.Text = "B:";
            // 
            // checkBoxGreenBlend
            // 
            this.checkBoxGreenBlend.AutoSize = true;
            this.checkBoxGreenBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGreenBlend.Location = new System.Drawing.Point(214, 28);
            this.checkBoxGreenBlend.Name = "checkBoxGreenBlend";
            this.checkBoxGreenBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxGreenBlend.TabIndex = 18;
            this.checkBoxGreenBlend.Text = "Blend";
            this.checkBoxGreenBlend.UseVisualStyleBackColor = true;
            this.checkBoxGreenBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // checkBoxRedInvert
            // 
            this.checkBoxRedInvert.AutoSize = true;
            this.checkBoxRedInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRedInvert.Location = new System.Drawing.Point(149, 1);
            this.checkBoxRedInvert.Name = "checkBoxRedInvert";
            this.checkBoxRedInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxRedInvert.TabIndex = 13;
            this.checkBoxRedInvert.Text = "Invert";
            this.checkBoxRedInvert.UseVisualStyleBackColor = true;
            this.checkBoxRedInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // checkBoxRedBlend
            // 
            this.checkBoxRedBlend.AutoSize = true;
            this.checkBoxRedBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRedBlend.Location = new System.Drawing.Point(214, 1);
            this.checkBoxRedBlend.Name = "checkBoxRedBlend";
            this.checkBoxRedBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxRedBlend.TabIndex = 17;
            this.checkBoxRedBlend.Text = "Blend";
            this.checkBoxRedBlend.UseVisualStyleBackColor = true;
            this.checkBoxRedBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // checkBoxGreenInvert
            // 
            this.checkBoxGreenInvert.AutoSize = true;
            this.checkBoxGreenInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGreenInvert.Location = new System.Drawing.Point(149, 28);
            this.checkBoxGreenInvert.Name = "checkBoxGreenInvert";
            this.checkBoxGreenInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxGreenInvert.TabIndex = 14;
            this.checkBoxGreenInvert.Text = "Invert";
            this.checkBoxGreenInvert.UseVisualStyleBackColor = true;
            this.checkBoxGreenInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // checkBoxBlueInvert
            // 
            this.checkBoxBlueInvert.AutoSize = true;
            this.checkBoxBlueInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxBlueInvert.Location = new System.Drawing.Point(149, 55);
            this.checkBoxBlueInvert.Name = "checkBoxBlueInvert";
            this.checkBoxBlueInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxBlueInvert.TabIndex = 15;
            this.checkBoxBlueInvert.Text = "Invert";
            this.checkBoxBlueInvert.UseVisualStyleBackColor = true;
            this.checkBoxBlueInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // resetButtonAlpha
            // 
            this.resetButtonAlpha.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonAlpha.Image")));
            this.resetButtonAlpha.Location = new System.Drawing.Point(288, 101);
            this.resetButtonAlpha.Name = "resetButtonAlpha";
            this.resetButtonAlpha.Size = new System.Drawing.Size(20, 20);
            this.resetButtonAlpha.TabIndex = 24;
            this.resetButtonAlpha.Text = null;
            this.resetButtonAlpha.UseVisualStyleBackColor = true;
            this.resetButtonAlpha.Click += new System.EventHandler(this.resetButtonAlpha_Click);
            // 
            // checkBoxAlphaBlend
            // 
            this.checkBoxAlphaBlend.AutoSize = true;
            this.checkBoxAlphaBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAlphaBlend.Location = new System.Drawing.Point(223, 101);
            this.checkBoxAlphaBlend.Name = "checkBoxAlphaBlend";
            this.checkBoxAlphaBlend.Size = new System.Drawing.Size(59, 18);
            this.checkBoxAlphaBlend.TabIndex = 20;
            this.checkBoxAlphaBlend.Text = "Blend";
            this.checkBoxAlphaBlend.UseVisualStyleBackColor = true;
            this.checkBoxAlphaBlend.CheckedChanged += new System.EventHandler(this.CheckBoxBlendChanged);
            // 
            // checkBoxAlphaInvert
            // 
            this.checkBoxAlphaInvert.AutoSize = true;
            this.checkBoxAlphaInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAlphaInvert.Location = new System.Drawing.Point(158, 101);
            this.checkBoxAlphaInvert.Name = "checkBoxAlphaInvert";
            this.checkBoxAlphaInvert.Size = new System.Drawing.Size(59, 18);
            this.checkBoxAlphaInvert.TabIndex = 16;
            this.checkBoxAlphaInvert.Text = "Invert";
            this.checkBoxAlphaInvert.UseVisualStyleBackColor = true;
            this.checkBoxAlphaInvert.CheckedChanged += new System.EventHandler(this.CheckBoxInvertChanged);
            // 
            // labelAlpha
            // 
            this.labelAlpha.AutoSize = true;
            this.labelAlpha.Location = new System.Drawing.Point(7, 103);
            this.labelAlpha.Margin = new System.Windows.Forms.Padding(3);
            this.labelAlpha.Name = "labelAlpha";
            this.labelAlpha.Size = new System.Drawing.Size(17, 13);
            this.labelAlpha.TabIndex = 12;
            this.labelAlpha.Text = "A:";
            // 
            // comboBoxAlpha
            // 
            this.comboBoxAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlpha.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxAlpha.FormattingEnabled = true;
            this.comboBoxAlpha.Location = new System.Drawing.Point(30, 100);
            this.comboBoxAlpha.Name = "comboBoxAlpha";
            this.comboBoxAlpha.Size = new System.Drawing.Size(122, 21);
            this.comboBoxAlpha.TabIndex = 8;
            this.comboBoxAlpha.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMaskOptionsChanged);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBoxOptions.Controls.Add(this.comboBoxColorSpace);
            this.groupBoxOptions.Controls.Add(this.labelColorSpace);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayers);
            this.groupBoxOptions.Controls.Add(this.labelLayer);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayout);
            this.groupBoxOptions.Controls.Add(this.labelLayout);
            this.groupBoxOptions.Location = new System.Drawing.Point(334, 420);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(168, 129);
            this.groupBoxOptions.TabIndex = 21;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Mask Options";
            // 
            // comboBoxColorSpace
            // 
            this.comboBoxColorSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorSpace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxColorSpace.FormattingEnabled = true;
            this.comboBoxColorSpace.Location = new System.Drawing.Point(86, 46);
            this.comboBoxColorSpace.Name = "comboBoxColorSpace";
            this.comboBoxColorSpace.Size = new System.Drawing.Size(76, 21);
            this.comboBoxColorSpace.TabIndex = 25;
            this.comboBoxColorSpace.SelectedIndexChanged += new System.EventHandler(this.comboBoxColorSpace_SelectedIndexChanged);
            // 
            // labelColorSpace
            // 
            this.labelColorSpace.AutoSize = true;
            this.labelColorSpace.Location = new System.Drawing.Point(6, 49);
            this.labelColorSpace.Name = "labelColorSpace";
            this.labelColorSpace.Size = new System.Drawing.Size(68, 13);
            this.labelColorSpace.TabIndex = 24;
            this.labelColorSpace.Text = "Color Space:";
            // 
            // comboBoxLayers
            // 
            this.comboBoxLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxLayers.FormattingEnabled = true;
            this.comboBoxLayers.Location = new System.Drawing.Point(9, 100);
            this.comboBoxLayers.Name = "comboBoxLayers";
            this.comboBoxLayers.Size = new System.Drawing.Size(153, 21);
            this.comboBoxLayers.TabIndex = 23;
            this.comboBoxLayers.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLayersChanged);
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(7, 76);
            this.labelLayer.Margin = new System.Windows.Forms.Padding(3);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(68, 13);
            this.labelLayer.TabIndex = 22;
            this.labelLayer.Text = "Image Layer:";
            // 
            // comboBoxLayout
            // 
            this.comboBoxLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxLayout.FormattingEnabled = true;
            this.comboBoxLayout.Location = new System.Drawing.Point(86, 19);
            this.comboBoxLayout.Name = "comboBoxLayout";
            this.comboBoxLayout.Size = new System.Drawing.Size(76, 21);
            this.comboBoxLayout.TabIndex = 21;
            this.comboBoxLayout.SelectedIndexChanged += new System.EventHandler(this.ComboBoxImageLayoutChanged);
            // 
            // labelLayout
            // 
            this.labelLayout.AutoSize = true;
            this.labelLayout.Location = new System.Drawing.Point(6, 22);
            this.labelLayout.Margin = new System.Windows.Forms.Padding(3);
            this.labelLayout.Name = "labelLayout";
            this.labelLayout.Size = new System.Drawing.Size(74, 13);
            this.labelLayout.TabIndex = 21;
            this.labelLayout.Text = "Image Layout:";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOpen.Location = new System.Drawing.Point(409, 17);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpen.TabIndex = 22;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // groupBoxFileName
            // 
            this.groupBoxFileName.Controls.Add(this.comboBox1);
            this.groupBoxFileName.Controls.Add(this.buttonOpen);
            this.groupBoxFileName.Location = new System.Drawing.Point(12, 12);
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.Size = new System.Drawing.Size(490, 49);
            this.groupBoxFileName.TabIndex = 0;
            this.groupBoxFileName.TabStop = false;
            this.groupBoxFileName.Text = "Mask File";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(6, 19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(397, 21);
            this.comboBox1.TabIndex = 23;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            // 
            // ChannelMaskConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(514, 590);
            this.Controls.Add(this.groupBoxFileName);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxImage);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ChannelMaskConfigDialog";
            this.Text = "Channel Mask";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.groupBoxImage, 0);
            this.Controls.SetChildIndex(this.groupBoxSettings, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxFileName, 0);
            this.panelHSV.ResumeLayout(false);
            this.panelHSV.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.panelRGB.ResumeLayout(false);
            this.panelRGB.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxFileName.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        // This will load a new mask document in the Mask Image preview window and open the first layer
        private void PromptAndLoadDocument()
        {
            string fileName = PDNIO.RequestFileName(this);
            if (fileName != null)
            {
                LoadDocument(fileName);
            }
        }

        private void LoadDocument(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    Document doc = PDNIO.LoadDocument(filename);

                    // A null document leaves the dialog untouched and shows no message.
                    if (doc != null)
                    {
                        comboBox1.Text = filename;

                        // The path goes into the recent list only after a successful load, and
                        // only once.
                        if (!comboBox1.Items.Contains(filename))
                        {
                            comboBox1.Items.Add(filename);
                        }

                        this.documentView.Document = doc;
                        this.documentView.ZoomToWindow();

                        comboBoxLayers.Items.Clear();
                        for (int i = 0; i < documentView.Document.Layers.Count; i++)
                        {
                            // Each layer is cast to BitmapLayer. A layer of another type throws
                            // here and ends up in the outer catch, which drops the file from the
                            // list.
                            comboBoxLayers.Items.Add(((BitmapLayer)documentView.Document.Layers[i]).Name);
                        }

                        // Selecting a layer raises ComboBoxLayersChanged, which hides the other
                        // layers in the preview and pushes the token. A document with no layers
                        // makes this assignment throw, and the outer catch then reports the file
                        // as unopenable.
                        comboBoxLayers.SelectedIndex = 0;
                    }
                }
                else
                {
                    try
                    {
                        // A missing file is dropped from the recent list so it is not offered
                        // again, then the user is warned. Nothing else in the dialog changes.
                        if (comboBox1.Items.Contains(filename))
                        {
                            comboBox1.Items.Remove(filename);
                        }
                    }
                    catch { }

                    MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Description"), PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                // Any failure while loading, casting layers or selecting the first layer is
                // treated as an unopenable file: the path leaves the recent list and an error is
                // shown. The preview and layer list may already reflect a partly applied load.
                try
                {
                    if (comboBox1.Items.Contains(filename))
                    {
                        comboBox1.Items.Remove(filename);
                    }
                }
                catch { }

                MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Description"), PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Title"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// panelRGB and panelHSV occupy the same location and size inside groupBoxSettings, so
        /// exactly one is shown. Index 0 is RGB and 1 is HSV, matching the colorSpace array order
        /// and the ColorSpace cast. Any other index leaves visibility unchanged.
        /// </summary>
        private void SwapColorSpace()
        {
            if (comboBoxColorSpace.SelectedIndex == 0)
            {
                panelHSV.Visible = false;
                panelRGB.Visible = true;
            }
            else if (comboBoxColorSpace.SelectedIndex == 1)
            {
                panelHSV.Visible = true;
                panelRGB.Visible = false;
            }
        }

        // This function is called to initialize a new EffectToken with default values
        protected override void InitialInitToken()
        {
            // The colour-channel options start as None and alpha as MaskOption.RGB. The recent
            // list is seeded from PDNIO.RecentFiles.
            theEffectToken = new ChannelMaskConfigToken();

            ((ChannelMaskConfigToken)EffectToken).lastFiles = PDNIO.RecentFiles;
            ((ChannelMaskConfigToken)EffectToken).fileName = null;
            ((ChannelMaskConfigToken)EffectToken).layer = 0;
            ((ChannelMaskConfigToken)EffectToken).surface = null;
            ((ChannelMaskConfigToken)EffectToken).fillMode = DraleLia.Common.Drawing.FillMode.Tile;
            ((ChannelMaskConfigToken)EffectToken).colorSpace = ColorSpace.RGB;
            ((ChannelMaskConfigToken)EffectToken).redMaskOption = MaskOption.None;
            ((ChannelMaskConfigToken)EffectToken).greenMaskOption = MaskOption.None;
            ((ChannelMaskConfigToken)EffectToken).blueMaskOption = MaskOption.None;
            ((ChannelMaskConfigToken)EffectToken).alphaMaskOption = MaskOption.RGB;
            ((ChannelMaskConfigToken)EffectToken).redInvert = false;
            ((ChannelMaskConfigToken)EffectToken).greenInvert = false;
            ((ChannelMaskConfigToken)EffectToken).blueInvert = false;
            ((ChannelMaskConfigToken)EffectToken).alphaInvert = false;
            ((ChannelMaskConfigToken)EffectToken).redBlend = false;
            ((ChannelMaskConfigToken)EffectToken).greenBlend = false;
            ((ChannelMaskConfigToken)EffectToken).blueBlend = false;
            ((ChannelMaskConfigToken)EffectToken).alphaBlend = false;

            ((ChannelMaskConfigToken)EffectToken).hueMaskOption = MaskOption.None;
            ((ChannelMaskConfigToken)EffectToken).saturationMaskOption = MaskOption.None;
            ((ChannelMaskConfigToken)EffectToken).valueMaskOption = MaskOption.None;

            ((ChannelMaskConfigToken)EffectToken).hueInvert = false;
            ((ChannelMaskConfigToken)EffectToken).saturationInvert = false;
            ((ChannelMaskConfigToken)EffectToken).valueInvert = false;

            ((ChannelMaskConfigToken)EffectToken).hueBlend = false;
            ((ChannelMaskConfigToken)EffectToken).saturationBlend = false;
            ((ChannelMaskConfigToken)EffectToken).valueBlend = false;
        }

        // This function is called to update the values of the Token given the current dialog state
        protected override void InitTokenFromDialog()
        {
            // Recent files are saved in list order. LoadDocument's Contains check keeps them free
            // of duplicates.
            List<string> itemsList = new List<string>();
            foreach (string item in comboBox1.Items)
            {
                itemsList.Add(item);
            }

            ((ChannelMaskConfigToken)EffectToken).lastFiles = itemsList.ToArray();

            ((ChannelMaskConfigToken)EffectToken).fileName = comboBox1.Text;
            ((ChannelMaskConfigToken)EffectToken).layer = comboBoxLayers.SelectedIndex;

            // The token keeps the selected layer's surface from the loaded document, not a file
            // name to reopen. It is null whenever no mask document is loaded.
            if (documentView.Document != null)
                ((ChannelMaskConfigToken)EffectToken).surface = ((BitmapLayer)documentView.Document.Layers[comboBoxLayers.SelectedIndex]).Surface;
            else
                ((ChannelMaskConfigToken)EffectToken).surface = null;

            ((ChannelMaskConfigToken)EffectToken).fillMode = (DraleLia.Common.Drawing.FillMode)comboBoxLayout.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).colorSpace = (ColorSpace)comboBoxColorSpace.SelectedIndex;

            ((ChannelMaskConfigToken)EffectToken).redMaskOption = (MaskOption)comboBoxRed.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).greenMaskOption = (MaskOption)comboBoxGreen.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).blueMaskOption = (MaskOption)comboBoxBlue.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).redInvert = checkBoxRedInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).greenInvert = checkBoxGreenInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).blueInvert = checkBoxBlueInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).redBlend = checkBoxRedBlend.Checked;
            ((ChannelMaskConfigToken)EffectToken).greenBlend = checkBoxGreenBlend.Checked;
            ((ChannelMaskConfigToken)EffectToken).blueBlend = checkBoxBlueBlend.Checked;

            ((ChannelMaskConfigToken)EffectToken).hueMaskOption = (MaskOption)comboBoxHue.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).saturationMaskOption = (MaskOption)comboBoxSaturation.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).valueMaskOption = (MaskOption)comboBoxValue.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).hueInvert = checkBoxHueInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).saturationInvert = checkBoxSaturationInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).valueInvert = checkBoxValueInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).hueBlend = checkBoxHueBlend.Checked;
            ((ChannelMaskConfigToken)EffectToken).saturationBlend = checkBoxSaturationBlend.Checked;
            ((ChannelMaskConfigToken)EffectToken).valueBlend = checkBoxValueBlend.Checked;

            ((ChannelMaskConfigToken)EffectToken).alphaMaskOption = (MaskOption)comboBoxAlpha.SelectedIndex;
            ((ChannelMaskConfigToken)EffectToken).alphaInvert = checkBoxAlphaInvert.Checked;
            ((ChannelMaskConfigToken)EffectToken).alphaBlend = checkBoxAlphaBlend.Checked;

        }

        // This function is called to update the Dialog's state given the current Token's values
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            ChannelMaskConfigToken token = (ChannelMaskConfigToken)effectToken;

            // Set first so the panels match the restored colour space before the channel controls
            // are filled.
            comboBoxColorSpace.SelectedIndex = (int)token.colorSpace;
            
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(token.lastFiles);

            comboBoxRed.SelectedIndex = (int)token.redMaskOption;
            comboBoxGreen.SelectedIndex = (int)token.greenMaskOption;
            comboBoxBlue.SelectedIndex = (int)token.blueMaskOption;
            comboBoxAlpha.SelectedIndex = (int)token.alphaMaskOption;
            checkBoxRedInvert.Checked = token.redInvert;
            checkBoxGreenInvert.Checked = token.greenInvert;
            checkBoxBlueInvert.Checked = token.blueInvert;
            checkBoxAlphaInvert.Checked = token.alphaInvert;
            checkBoxRedBlend.Checked = token.redBlend;
            checkBoxGreenBlend.Checked = token.greenBlend;
            checkBoxBlueBlend.Checked = token.blueBlend;
            checkBoxAlphaBlend.Checked = token.alphaBlend;

            comboBoxHue.SelectedIndex = (int)token.hueMaskOption;
            comboBoxSaturation.SelectedIndex = (int)token.saturationMaskOption;
            comboBoxValue.SelectedIndex = (int)token.valueMaskOption;
            checkBoxHueInvert.Checked = token.hueInvert;
            checkBoxSaturationInvert.Checked = token.saturationInvert;
            checkBoxValueInvert.Checked = token.valueInvert;
            checkBoxHueBlend.Checked = token.hueBlend;
            checkBoxSaturationBlend.Checked = token.saturationBlend;
            checkBoxValueBlend.Checked = token.valueBlend;

           
            comboBoxLayout.SelectedIndex = (int)token.fillMode;

            // A null or empty file name means no mask was chosen, so nothing is loaded and the
            // layer list stays as it is.
            if (!string.IsNullOrEmpty(token.fileName))
            {
                LoadDocument(token.fileName);
            }
            // The layer is restored only after LoadDocument has refilled comboBoxLayers and
            // selected layer 0. A stored index beyond the layers now present, or any layer at all
            // when loading failed and the list is empty, throws and is swallowed, leaving the
            // current selection.
            try
            {
                comboBoxLayers.SelectedIndex = token.layer;
            }
            catch { }
            // Called explicitly because setting SelectedIndex to the value it already holds raises
            // no SelectedIndexChanged. Without this call the RGB/HSV panels could stay out of step
            // with a restored colour space.
            SwapColorSpace();
        }

        // OK Button Clicked
        private void buttonOKClicked(object sender, EventArgs e)
        {
            // The token is finished before DialogResult is set, so the caller reads the final
            // control state.
            FinishTokenUpdate();

            this.DialogResult = DialogResult.OK;
            this.Close();

            return;
        }

        // Cancel Button Clicked
        private void buttonCancelClicked(object sender, EventArgs e)
        {
            // buttonCancel has DialogResult.Cancel set in the designer, so closing here reports
            // Cancel.
            this.Close();

            return;
        }

        #region EventHandlers
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            PromptAndLoadDocument();
        }

        /// <summary>
        /// Only the selected layer stays visible, so the preview shows exactly what will be used as
        /// the mask. The per-layer try lets the loop continue past a layer that is not a
        /// BitmapLayer.
        /// </summary>
        private void ComboBoxLayersChanged(object sender, EventArgs e)
        {
            if (documentView.Document != null)
            {
                // Loop through all layers hiding them
                for (int i = 0; i < documentView.Document.Layers.Count; i++)
                {
                    try
                    {
                        // Only display layer that is selected
                        if (i == comboBoxLayers.SelectedIndex)
                        {
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = true;
                        }
                        else
                        {
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = false;
                        }
                    }
                    catch { }
                }
            }

            // Pushing the token here keeps its surface in step with the newly selected layer.
            FinishTokenUpdate();
        }

		private void ComboBoxMaskOptionsChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void CheckBoxInvertChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void CheckBoxBlendChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ComboBoxImageLayoutChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void resetButtonRed_Click(object sender, EventArgs e)
        {
            // Each assignment raises its control's change event, which already calls
            // FinishTokenUpdate. A value that is already at its default raises nothing, which is
            // harmless.
            comboBoxRed.SelectedIndex = 0;
            checkBoxRedBlend.Checked = false;
            checkBoxRedInvert.Checked = false;
        }

        private void resetButtonGreen_Click(object sender, EventArgs e)
        {
            comboBoxGreen.SelectedIndex = 0;
            checkBoxGreenBlend.Checked = false;
            checkBoxGreenInvert.Checked = false;
        }

        private void resetButtonBlue_Click(object sender, EventArgs e)
        {
            comboBoxBlue.SelectedIndex = 0;
            checkBoxBlueBlend.Checked = false;
            checkBoxBlueInvert.Checked = false;
        }

        private void resetButtonAlpha_Click(object sender, EventArgs e)
        {
            // Alpha resets to index 5, the sixth entry in channelOptions (RGBAverage), not to None
            // like the other channels. The index has to move if channelOptions is reordered.
            comboBoxAlpha.SelectedIndex = 5;
            checkBoxAlphaBlend.Checked = false;
            checkBoxAlphaInvert.Checked = false;
        }

        private void resetButtonHue_Click(object sender, EventArgs e)
        {
            comboBoxHue.SelectedIndex = 0;
            checkBoxHueBlend.Checked = false;
            checkBoxHueInvert.Checked = false;
        }

        private void resetButtonSaturation_Click(object sender, EventArgs e)
        {
            comboBoxSaturation.SelectedIndex = 0;
            checkBoxSaturationBlend.Checked = false;
            checkBoxSaturationInvert.Checked = false;
        }

        private void resetButtonValue_Click(object sender, EventArgs e)
        {
            comboBoxValue.SelectedIndex = 0;
            checkBoxValueBlend.Checked = false;
            checkBoxValueInvert.Checked = false;
        }

        /// <summary>
        /// The visible panel is swapped before the token is pushed, so the shown controls match the
        /// colour space being saved.
        /// </summary>
        private void comboBoxColorSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            SwapColorSpace();
            FinishTokenUpdate();
        }

        #endregion

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty box is ignored rather than treated as a missing file.
            if (!String.IsNullOrEmpty(comboBox1.Text))
            {
                LoadDocument(comboBox1.Text);
                FinishTokenUpdate();
            }
        }

        /// <summary>
        /// comboBox1 is editable, so a typed path is loaded only on Return. Picking from the list
        /// goes through SelectedIndexChanged instead.
        /// </summary>
        private void comboBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!String.IsNullOrEmpty(comboBox1.Text))
                {
                    LoadDocument(comboBox1.Text);
                    FinishTokenUpdate();
                }
            }
        }
        #endregion
    }
}
