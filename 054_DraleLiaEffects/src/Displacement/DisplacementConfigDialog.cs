/*
 * Builds the settings dialog for a displacement effect: the user picks a map image file, which
 * PDNIO loads into a DocumentView preview, then picks one of its layers, a tile or stretch layout,
 * a map channel, an angle and a displacement amount. Nearly every control change calls the
 * inherited FinishTokenUpdate so the DisplacementConfigToken follows the controls, with
 * InitTokenFromDialog copying control values into it. InitDialogFromToken goes the other way and
 * must reload the last file before restoring the layer index. The ignore flag keeps the angle
 * chooser and numeric box from re-triggering each other.
 */
using DraleLia.Common;
using DraleLia.Common.Drawing;
using DraleLia.Common.UI;
using DraleLia.Resources;
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DraleLia.Effects.Displacement
{
    public class DisplacementConfigDialog : EffectConfigDialog
    {
        /// <summary>
        /// True while one angle control is pushing its value into the other, so the second
        /// control's ValueChanged handler returns at once instead of echoing the value back.
        /// </summary>
        bool ignore = false;
        #region Constructor
        public DisplacementConfigDialog()
        {
            InitializeComponent();
            // Item order matters: InitTokenFromDialog casts SelectedIndex straight to MapOption
            // and InitDialogFromToken casts back, so each position must match that enum value.
            comboBoxChannel.Items.AddRange(new string[] { PluginResources.GetString("Effects.Displacement.ChannelOptions.Red"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Green"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Blue"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Alpha"), PluginResources.GetString("Effects.Displacement.ChannelOptions.RGBAverage"), PluginResources.GetString("Effects.Displacement.ChannelOptions.ARGBAverage"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Hue"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Saturation"), PluginResources.GetString("Effects.Displacement.ChannelOptions.Value") });
            // Index 0 is Tile and index 1 is Stretch; SelectedIndex is cast to and from FillMode,
            // so this order must match the enum.
            comboBoxLayout.Items.AddRange(new String[] { PluginResources.GetString("Effects.Displacement.FillOptions.Tile"), PluginResources.GetString("Effects.Displacement.FillOptions.Stretch") });
            buttonOK.Text = PluginResources.GetString("Effects.Displacement.OKButton");
            buttonCancel.Text = PluginResources.GetString("Effects.Displacement.CancelButton");
            buttonOpen.Text = PluginResources.GetString("Effects.Displacement.OpenButton");
            labelLayer.Text = PluginResources.GetString("Effects.Displacement.LayerLabel");
            labelLayout.Text = PluginResources.GetString("Effects.Displacement.LayoutLabel");
            labelMapChannel.Text = PluginResources.GetString("Effects.Displacement.MapChannelLabel");
            labelAngle.Text = PluginResources.GetString("Effects.Displacement.AngleLabel");
            labelDisplacement.Text = PluginResources.GetString("Effects.Displacement.DisplacementLabel");
            groupBoxImage.Text = PluginResources.GetString("Effects.Displacement.ImageGroupBox");
            groupBoxOptions.Text = PluginResources.GetString("Effects.Displacement.OptionsGroupBox");
            groupBoxFileName.Text = PluginResources.GetString("Effects.Displacement.FileNameGroupBox");

            // The preview is built here rather than in InitializeComponent; anchored on all four
            // sides inside groupBoxImage, it grows with the dialog.
            documentView = new DocumentView();
            documentView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            documentView.Location = new Point(7, 15);
            documentView.Size = new Size(475, 325);
            documentView.Units = MeasurementUnit.Pixel;
            documentView.BorderStyle = BorderStyle.FixedSingle;
            documentView.RulersEnabled = false;
            groupBoxImage.Controls.Add(documentView);

            Text = PluginResources.GetString("Effects.Displacement.Name"); 
        }
        #endregion

        /// <summary>
        /// numericUpDown1 runs from -181 to 181 (the last int of each decimal array is the sign
        /// flag) with two decimals, one step past ±180 so numericUpDown1_ValueChanged can see the
        /// value cross the edge and wrap it.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.labelDisplacement = new System.Windows.Forms.Label();
            this.labelMapChannel = new System.Windows.Forms.Label();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.angleChooserControl1 = new DraleLia.Common.UI.AngleChooserControl();
            this.labelLayout = new System.Windows.Forms.Label();
            this.comboBoxLayout = new System.Windows.Forms.ComboBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.labelLayer = new System.Windows.Forms.Label();
            this.comboBoxLayers = new System.Windows.Forms.ComboBox();
            this.labelAngle = new System.Windows.Forms.Label();
            this.sliderBoxCombo1 = new DraleLia.Common.UI.SliderBoxCombo();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBoxOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBoxFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.groupBoxImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxImage.Location = new System.Drawing.Point(12, 66);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Size = new System.Drawing.Size(490, 348);
            this.groupBoxImage.TabIndex = 3;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Map Image";
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxOptions.Controls.Add(this.labelDisplacement);
            this.groupBoxOptions.Controls.Add(this.labelMapChannel);
            this.groupBoxOptions.Controls.Add(this.comboBoxChannel);
            this.groupBoxOptions.Controls.Add(this.angleChooserControl1);
            this.groupBoxOptions.Controls.Add(this.labelLayout);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayout);
            this.groupBoxOptions.Controls.Add(this.numericUpDown1);
            this.groupBoxOptions.Controls.Add(this.labelLayer);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayers);
            this.groupBoxOptions.Controls.Add(this.labelAngle);
            this.groupBoxOptions.Controls.Add(this.sliderBoxCombo1);
            this.groupBoxOptions.Location = new System.Drawing.Point(12, 420);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(490, 129);
            this.groupBoxOptions.TabIndex = 21;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Map Options";
            // 
            // labelDisplacement
            // 
            this.labelDisplacement.AutoSize = true;
            this.labelDisplacement.Location = new System.Drawing.Point(196, 21);
            this.labelDisplacement.Name = "labelDisplacement";
            this.labelDisplacement.Size = new System.Drawing.Size(74, 13);
            this.labelDisplacement.TabIndex = 27;
            this.labelDisplacement.Text = "Displacement:";
            // 
            // labelMapChannel
            // 
            this.labelMapChannel.AutoSize = true;
            this.labelMapChannel.Location = new System.Drawing.Point(196, 102);
            this.labelMapChannel.Name = "labelMapChannel";
            this.labelMapChannel.Size = new System.Drawing.Size(73, 13);
            this.labelMapChannel.TabIndex = 0;
            this.labelMapChannel.Text = "Map Channel:";
            // 
            // comboBoxChannel
            // 
            this.comboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxChannel.FormattingEnabled = true;
            this.comboBoxChannel.Location = new System.Drawing.Point(276, 99);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(208, 21);
            this.comboBoxChannel.TabIndex = 29;
            this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
            // 
            // angleChooserControl1
            // 
            this.angleChooserControl1.Location = new System.Drawing.Point(81, 19);
            this.angleChooserControl1.Name = "angleChooserControl1";
            this.angleChooserControl1.Size = new System.Drawing.Size(109, 101);
            this.angleChooserControl1.TabIndex = 0;
            this.angleChooserControl1.TabStop = false;
            this.angleChooserControl1.Value = 0;
            this.angleChooserControl1.ValueDouble = 0D;
            this.angleChooserControl1.ValueChanged += new System.EventHandler(this.angleChooserControl1_ValueChanged);
            // 
            // labelLayout
            // 
            this.labelLayout.AutoSize = true;
            this.labelLayout.Location = new System.Drawing.Point(196, 75);
            this.labelLayout.Margin = new System.Windows.Forms.Padding(3);
            this.labelLayout.Name = "labelLayout";
            this.labelLayout.Size = new System.Drawing.Size(74, 13);
            this.labelLayout.TabIndex = 21;
            this.labelLayout.Text = "Image Layout:";
            // 
            // comboBoxLayout
            // 
            this.comboBoxLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxLayout.FormattingEnabled = true;
            this.comboBoxLayout.Location = new System.Drawing.Point(276, 72);
            this.comboBoxLayout.Name = "comboBoxLayout";
            this.comboBoxLayout.Size = new System.Drawing.Size(208, 21);
            this.comboBoxLayout.TabIndex = 21;
            this.comboBoxLayout.SelectedIndexChanged += new System.EventHandler(this.ComboBoxImageLayoutChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Location = new System.Drawing.Point(9, 46);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            181,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            181,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(66, 20);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(196, 48);
            this.labelLayer.Margin = new System.Windows.Forms.Padding(3);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(68, 13);
            this.labelLayer.TabIndex = 22;
            this.labelLayer.Text = "Image Layer:";
            // 
            // comboBoxLayers
            // 
            this.comboBoxLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxLayers.FormattingEnabled = true;
            this.comboBoxLayers.Location = new System.Drawing.Point(276, 45);
            this.comboBoxLayers.Name = "comboBoxLayers";
            this.comboBoxLayers.Size = new System.Drawing.Size(208, 21);
            this.comboBoxLayers.TabIndex = 23;
            this.comboBoxLayers.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLayersChanged);
            // 
            // labelAngle
            // 
            this.labelAngle.AutoSize = true;
            this.labelAngle.Location = new System.Drawing.Point(6, 21);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(37, 13);
            this.labelAngle.TabIndex = 25;
            this.labelAngle.Text = "Angle:";
            // 
            // sliderBoxCombo1
            // 
            this.sliderBoxCombo1.DefaultValue = 10;
            this.sliderBoxCombo1.Increment = 1;
            this.sliderBoxCombo1.Location = new System.Drawing.Point(265, 15);
            this.sliderBoxCombo1.Maximum = 200;
            this.sliderBoxCombo1.Minimum = 0;
            this.sliderBoxCombo1.Name = "sliderBoxCombo1";
            this.sliderBoxCombo1.Size = new System.Drawing.Size(223, 30);
            this.sliderBoxCombo1.TabIndex = 28;
            this.sliderBoxCombo1.Value = 10;
            this.sliderBoxCombo1.ValueChanged += new System.EventHandler(this.sliderBoxCombo1_ValueChanged);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.groupBoxFileName.Text = "Map File";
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
            // DisplacementConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(514, 590);
            this.Controls.Add(this.groupBoxFileName);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.groupBoxImage);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "DisplacementConfigDialog";
            this.Text = "Displacement";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.groupBoxImage, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxFileName, 0);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBoxFileName.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region Methods
        private void PromptAndLoadDocument()
        {
            // A null filename means the user dismissed the prompt, and nothing is loaded.
            string filename = PDNIO.RequestFileName(this);

            if (filename != null)
            {
                LoadDocument(filename);
            }
        }
        /// <summary>
        /// On success it shows the file, records it in the recent list and rebuilds the layer list;
        /// if the file is missing or anything throws, the path is dropped from the recent list and
        /// a message box is shown instead. A null document changes nothing.
        /// </summary>
        private void LoadDocument(string filename)
        {
            try
            {
                // make sure the file exists
                if (File.Exists(filename))
                {
                    // open the file
                    Document document = PDNIO.LoadDocument(filename);

                    if (document != null)
                    {
                        // Added only when absent, so reopening a file never duplicates it in the
                        // recent list.
                        comboBox1.Text = filename;
                        if (!comboBox1.Items.Contains(filename))
                        {
                            comboBox1.Items.Add(filename);
                        }

                        documentView.Document = document;
                        // Fits the whole map into the preview, whatever its pixel size.
                        documentView.ZoomToWindow();

                        // Clearing resets SelectedIndex to -1, so selecting 0 below always counts
                        // as a change.
                        this.comboBoxLayers.Items.Clear();
                        for (int i = 0; i < documentView.Document.Layers.Count; i++)
                        {
                            this.comboBoxLayers.Items.Add(((BitmapLayer)documentView.Document.Layers[i]).Name);
                        }
                        // This raises ComboBoxLayersChanged, which hides every layer but the first
                        // and refreshes the token. A document with no layers makes this throw into
                        // the outer catch.
                        this.comboBoxLayers.SelectedIndex = 0;
                    }
                }
                else
                {
                    // the file does not exist
                    try { if (comboBox1.Items.Contains(filename)) { comboBox1.Items.Remove(filename); } }
                    catch { }
                    MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Description"), PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                // something bad happened
                try { if (comboBox1.Items.Contains(filename)) { comboBox1.Items.Remove(filename); } }
                catch { }
                MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Description"), PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region EffectConfigDialog overriden implementations
        /// <summary>
        /// Initializes the Effect Token
        /// </summary>
        protected override void InitialInitToken()
        {
            // Defaults: recent files taken from PDNIO, no map file, layer 0, no surface, tiled,
            // angle 135, displacement 10, RGB channel.
            theEffectToken = new DisplacementConfigToken();
            ((DisplacementConfigToken)EffectToken).mostRecentFiles = PDNIO.RecentFiles;
            ((DisplacementConfigToken)EffectToken).lastFileName = null;
            ((DisplacementConfigToken)EffectToken).layer = 0;
            ((DisplacementConfigToken)EffectToken).surface = null;
            ((DisplacementConfigToken)EffectToken).fillMode = FillMode.Tile;
            ((DisplacementConfigToken)EffectToken).angle = 135D;
            ((DisplacementConfigToken)EffectToken).displacement = 10D;
            ((DisplacementConfigToken)EffectToken).mapOption = MapOption.RGB;
        }

        /// <summary>
        /// Initializes token values from dialog values.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            // Rebuilt from the combo items so that files opened during this session are kept in
            // the token's recent list.
            List<string> files = new List<string>();
            foreach (string s in comboBox1.Items)
            {
                files.Add(s);
            }

            ((DisplacementConfigToken)EffectToken).mostRecentFiles = files.ToArray();           
            ((DisplacementConfigToken)EffectToken).lastFileName = comboBox1.Text;
            ((DisplacementConfigToken)EffectToken).layer = comboBoxLayers.SelectedIndex;
            // With a map loaded, the token carries the pixel surface of the selected layer; with
            // none, surface stays null.
            if (documentView.Document != null)
            {
                ((DisplacementConfigToken)EffectToken).surface = ((BitmapLayer)documentView.Document.Layers[comboBoxLayers.SelectedIndex]).Surface;
            }
            else
            {
                ((DisplacementConfigToken)EffectToken).surface = null;
            }
            ((DisplacementConfigToken)EffectToken).fillMode = (FillMode)comboBoxLayout.SelectedIndex;
            ((DisplacementConfigToken)EffectToken).angle = angleChooserControl1.ValueDouble;
            ((DisplacementConfigToken)EffectToken).displacement = sliderBoxCombo1.Value;
            ((DisplacementConfigToken)EffectToken).mapOption = (MapOption)comboBoxChannel.SelectedIndex;
        }

        /// <summary>
        /// Uses token values to initialize dialog.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            // Order matters: the recent list and layout come first, then the last file is
            // reloaded, which refills the layer list and selects layer 0, and only then can the
            // saved layer index be applied.
            DisplacementConfigToken token = (DisplacementConfigToken)effectToken;
            
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(token.mostRecentFiles);

            comboBoxLayout.SelectedIndex = (int)token.fillMode;

            // if a document was used, reload the document
            if (!string.IsNullOrEmpty(token.lastFileName))
            {   
                LoadDocument(token.lastFileName);
            }

            // Setting an index beyond the reloaded list throws; swallowing it keeps layer 0, e.g.
            // a saved layer 3 when the file now has 2 layers.
            try
            {
                comboBoxLayers.SelectedIndex = token.layer;
            }
            catch
            {
            }

            // Both values are truncated to whole numbers, so an angle of 135.7 comes back as 135.
            // Setting the angle also updates numericUpDown1 through
            // angleChooserControl1_ValueChanged.
            sliderBoxCombo1.Value = (int)token.displacement;
            angleChooserControl1.ValueDouble = (int)token.angle;
            comboBoxChannel.SelectedIndex = (int)token.mapOption;
        }
        #endregion

        #region EventHandlers
        private void buttonOKClicked(object sender, EventArgs e)
        {
            // Pushes the final control values into the token before the dialog closes with an OK
            // result.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancelClicked(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so closing here reports a cancel and no token
            // update is made.
            Close();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            PromptAndLoadDocument();
        }

        /// <summary>
        /// Makes only the chosen layer visible, so the preview shows exactly the layer whose
        /// surface goes into the token. Each layer's change sits in its own try so one failing
        /// layer does not stop the rest.
        /// </summary>
        private void ComboBoxLayersChanged(object sender, EventArgs e)
        {
            if (documentView.Document != null)
            {
                for (int i = 0; i < documentView.Document.Layers.Count; i++)
                {
                    try
                    {
                        if (i == comboBoxLayers.SelectedIndex)
                        {
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = true;

                        }
                        else
                        {
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = false;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            FinishTokenUpdate();
        }

        private void ComboBoxMaskOptionsChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ComboBoxImageLayoutChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();            
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry from the recent list loads that file and updates the token; an
            // empty text is ignored.
            if (!string.IsNullOrEmpty(comboBox1.Text))
            {
                LoadDocument(comboBox1.Text);
                FinishTokenUpdate();
            }
        }

        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads a typed or pasted path the same way a list selection does.
            if (e.KeyCode == Keys.Enter && !string.IsNullOrEmpty(comboBox1.Text))
            {
                LoadDocument(comboBox1.Text);
                FinishTokenUpdate();
            }
        }

        private void sliderBoxCombo1_ValueChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void angleChooserControl1_ValueChanged(object sender, EventArgs e)
        {
            // Copies the chooser's angle into the numeric box; ignore stops the numeric box's
            // handler from writing it straight back.
            if (!ignore)
            {
                ignore = true;
                numericUpDown1.Value = (decimal)angleChooserControl1.ValueDouble;
                FinishTokenUpdate();
                ignore = false;
            }
        }

        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Wraps around at ±180: stepping up from 180 gives 181, which is replaced with -180
            // (and stepping down from -180 gives 180). The reassignment fires this handler again,
            // but ignore is already true, so it returns, and the chooser then receives -180.
            if (!ignore)
            {
                ignore = true;
                if (numericUpDown1.Value < -180)
                {
                    numericUpDown1.Value = 180;
                }
                else if (numericUpDown1.Value > 180)
                {
                    numericUpDown1.Value = -180;
                }

                angleChooserControl1.ValueDouble = (Double)numericUpDown1.Value;
                FinishTokenUpdate();
                ignore = false;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Preview of the map document. Its Document stays null until a file loads, which
        /// InitTokenFromDialog and ComboBoxLayersChanged both check.
        /// </summary>
        DocumentView documentView;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxImage;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.ComboBox comboBoxLayers;
        private System.Windows.Forms.Label labelLayer;
        private System.Windows.Forms.ComboBox comboBoxLayout;
        private System.Windows.Forms.Label labelLayout;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.GroupBox groupBoxFileName;
        /// <summary>
        /// Editable path box; its items make up the recent file list saved in the token.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private Label labelDisplacement;
        private Label labelAngle;
        private DraleLia.Common.UI.SliderBoxCombo sliderBoxCombo1;
        private DraleLia.Common.UI.AngleChooserControl angleChooserControl1;
        private ComboBox comboBoxChannel;
        /// <summary>
        /// Numeric twin of angleChooserControl1, kept in step through the ignore flag.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Label labelMapChannel;
        #endregion
    }
}
