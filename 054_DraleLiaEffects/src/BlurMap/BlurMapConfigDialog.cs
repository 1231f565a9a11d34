/*
 * Drives the configuration dialog for the Blur Map effect. The user picks a map image file, either
 * from a recent-files list or through an open prompt, and previews it in a DocumentView. The user
 * also chooses one layer of that image, a tile or stretch layout, a source channel and a blur
 * amount. Paint.NET's EffectConfigDialog calls InitialInitToken for defaults and
 * InitDialogFromToken to restore a saved token. Nearly every control change then calls
 * FinishTokenUpdate, so InitTokenFromDialog copies the controls back into a BlurMapConfigToken.
 * That token also carries the chosen layer's surface.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

using DraleLia.Common;
using DraleLia.Common.UI;
using DraleLia.Common.Drawing;
using DraleLia.Resources;
namespace DraleLia.Effects.BlurMap
{
	/// <summary>
	/// Summary description for the ConfigDialog.
	/// </summary>
	public class BlurMapConfigDialog : EffectConfigDialog
	{
        /// <summary>
        /// Preview of the loaded map image; it is built in the constructor rather than in
        /// InitializeComponent and holds the Document that the layer list and the token surface are
        /// read from.
        /// </summary>
        private DocumentView documentView;
		private Button buttonOK;
		private GroupBox groupBoxImage;
		private GroupBox groupBoxOptions;
		private ComboBox comboBoxLayers;
		private Label labelLayer;
		private ComboBox comboBoxLayout;
		private Label labelLayout;
		private Button buttonOpen;
        private GroupBox groupBoxFileName;
        /// <summary>
        /// Editable list of map file paths; its items become the token's recent-files list and its
        /// text the last file name.
        /// </summary>
        private ComboBox comboBox1;
        private Label labelBlurAmount;
        private SliderBoxCombo sliderBoxCombo1;
        private ComboBox comboBoxChannel;
        private Label labelMapChannel;
        private Button buttonCancel;
        
        /// <summary>
        /// Runs InitializeComponent first, so the localized strings set here replace the designer's
        /// literal captions.
        /// </summary>
        public BlurMapConfigDialog()
        {
            InitializeComponent();
            // The order of these entries matters: InitTokenFromDialog casts SelectedIndex straight
            // to MapOption, so the list must line up with that enum's values.
            comboBoxChannel.Items.AddRange(new string[] { 
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Red"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Green"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Blue"), 
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Alpha"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.RGBAverage"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.ARGBAverage"), 
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Hue"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Saturation"),
                                                            PluginResources.GetString("Effects.BlurMap.ChannelOptions.Value") });
            // Same rule as the channel list: index 0 and 1 are cast to FillMode, and the default
            // FillMode.Tile is selected by index in InitDialogFromToken.
            comboBoxLayout.Items.AddRange(new string[] { 
                                                            PluginResources.GetString("Effects.BlurMap.FillOptions.Tile"),
                                                            PluginResources.GetString("Effects.BlurMap.FillOptions.Stretch") });
            buttonOK.Text = PluginResources.GetString("Effects.BlurMap.OKButton");
            buttonCancel.Text = PluginResources.GetString("Effects.BlurMap.CancelButton");
            buttonOpen.Text = PluginResources.GetString("Effects.BlurMap.OpenButton");
            labelLayer.Text = PluginResources.GetString("Effects.BlurMap.LayerLabel");
            labelLayout.Text = PluginResources.GetString("Effects.BlurMap.LayoutLabel");
            labelMapChannel.Text = PluginResources.GetString("Effects.BlurMap.MapChannelLabel");
            labelBlurAmount.Text = PluginResources.GetString("Effects.BlurMap.BlurAmountLabel");
            groupBoxImage.Text = PluginResources.GetString("Effects.BlurMap.ImageGroupBox");
            groupBoxOptions.Text = PluginResources.GetString("Effects.BlurMap.OptionsGroupBox");
            groupBoxFileName.Text = PluginResources.GetString("Effects.BlurMap.FileNameGroupBox");

            // Anchored on all four sides so the preview grows with groupBoxImage when the dialog
            // is resized.
            documentView = new DocumentView();
            documentView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            documentView.Location = new Point(7, 15);
            documentView.Size = new Size(475, 325);
            documentView.Units = MeasurementUnit.Pixel;
            documentView.BorderStyle = BorderStyle.FixedSingle;
            documentView.RulersEnabled = false;
            groupBoxImage.Controls.Add(documentView);

            Text = PluginResources.GetString("Effects.BlurMap.Name");
        }

		/// <summary>
		/// Designer layout; it also wires every event handler, and the OK button gets no
		/// DialogResult here because buttonOKClicked sets it after updating the token.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.labelBlurAmount = new System.Windows.Forms.Label();
            this.labelMapChannel = new System.Windows.Forms.Label();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.labelLayout = new System.Windows.Forms.Label();
            this.comboBoxLayout = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.comboBoxLayers = new System.Windows.Forms.ComboBox();
            this.sliderBoxCombo1 = new DraleLia.Common.UI.SliderBoxCombo();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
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
            this.groupBoxOptions.Controls.Add(this.labelBlurAmount);
            this.groupBoxOptions.Controls.Add(this.labelMapChannel);
            this.groupBoxOptions.Controls.Add(this.comboBoxChannel);
            this.groupBoxOptions.Controls.Add(this.labelLayout);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayout);
            this.groupBoxOptions.Controls.Add(this.labelLayer);
            this.groupBoxOptions.Controls.Add(this.comboBoxLayers);
            this.groupBoxOptions.Controls.Add(this.sliderBoxCombo1);
            this.groupBoxOptions.Location = new System.Drawing.Point(12, 420);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(490, 129);
            this.groupBoxOptions.TabIndex = 21;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Map Options";
            // 
            // labelBlurAmount
            // 
            this.labelBlurAmount.AutoSize = true;
            this.labelBlurAmount.Location = new System.Drawing.Point(6, 21);
            this.labelBlurAmount.Name = "labelBlurAmount";
            this.labelBlurAmount.Size = new System.Drawing.Size(67, 13);
            this.labelBlurAmount.TabIndex = 27;
            this.labelBlurAmount.Text = "Blur Amount:";
            // 
            // labelMapChannel
            // 
            this.labelMapChannel.AutoSize = true;
            this.labelMapChannel.Location = new System.Drawing.Point(6, 102);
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
            this.comboBoxChannel.Location = new System.Drawing.Point(86, 99);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(394, 21);
            this.comboBoxChannel.TabIndex = 29;
            this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
            // 
            // labelLayout
            // 
            this.labelLayout.AutoSize = true;
            this.labelLayout.Location = new System.Drawing.Point(6, 75);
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
            this.comboBoxLayout.Location = new System.Drawing.Point(86, 72);
            this.comboBoxLayout.Name = "comboBoxLayout";
            this.comboBoxLayout.Size = new System.Drawing.Size(394, 21);
            this.comboBoxLayout.TabIndex = 21;
            this.comboBoxLayout.SelectedIndexChanged += new System.EventHandler(this.ComboBoxImageLayoutChanged);
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(6, 48);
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
            this.comboBoxLayers.Location = new System.Drawing.Point(86, 45);
            this.comboBoxLayers.Name = "comboBoxLayers";
            this.comboBoxLayers.Size = new System.Drawing.Size(394, 21);
            this.comboBoxLayers.TabIndex = 23;
            this.comboBoxLayers.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLayersChanged);
            // 
            // sliderBoxCombo1
            // 
            this.sliderBoxCombo1.DefaultValue = 10;
            this.sliderBoxCombo1.Increment = 1;
            this.sliderBoxCombo1.Location = new System.Drawing.Point(75, 15);
            this.sliderBoxCombo1.Maximum = 100;
            this.sliderBoxCombo1.Minimum = 0;
            this.sliderBoxCombo1.Name = "sliderBoxCombo1";
            this.sliderBoxCombo1.Size = new System.Drawing.Size(409, 30);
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
            // BlurMapConfigDialog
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
            this.Name = "BlurMapConfigDialog";
            this.Text = "Blur Map";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.groupBoxImage, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxFileName, 0);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxFileName.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region operations
        /// <summary>
        /// Prompt the user to select a file and loads the file
        /// </summary>
        private void PromptAndLoadDocument()
        {
            // A null name means the prompt was cancelled, and nothing is loaded.
            string filename = PDNIO.RequestFileName(this);
            if (filename != null)
            {
                LoadDocument(filename);
            }
        }

        /// <summary>
        /// Loads a map image and refreshes the path list, the preview and the layer list. A missing
        /// file is dropped from the list with a warning, and any exception drops it with an error.
        /// </summary>
        private void LoadDocument(string filename)
        {   try
            {
                if (System.IO.File.Exists(filename))
                {
                    Document lastImage = PDNIO.LoadDocument(filename);
                    if (lastImage != null)
                    {
                        comboBox1.Text = filename;
                        // The Contains check keeps each path in the list once when the same file
                        // is reopened.
                        if (!comboBox1.Items.Contains(filename))
                            comboBox1.Items.Add(filename);
                        documentView.Document = lastImage;
                        documentView.ZoomToWindow();
                        comboBoxLayers.Items.Clear();
                        for (int i = 0; i < this.documentView.Document.Layers.Count; i++)
                        {
                            // Each layer is cast to BitmapLayer, and the names are added in layer
                            // order so that a combo index equals a layer index.
                            comboBoxLayers.Items.Add(((BitmapLayer)this.documentView.Document.Layers[i]).Name);
                        }
                        // Selecting the first layer fires ComboBoxLayersChanged, which hides the
                        // other layers in the preview. A document with no layers makes this throw,
                        // and control falls to the outer catch.
                        comboBoxLayers.SelectedIndex = 0;
                    }
                }
                else
                {
                    try
                    {  
                        if (comboBox1.Items.Contains(filename))
                            comboBox1.Items.Remove(filename);
                    }
                    catch { }
                    MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Description"), PluginResources.GetString("Effects.ChannelMask.FileNotFoundError.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch
            {
                try
                {
                    if (comboBox1.Items.Contains(filename))
                        comboBox1.Items.Remove(filename);
                }
                catch { }
                MessageBox.Show(this, PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Description"), PluginResources.GetString("Effects.ChannelMask.CouldNotOpenFileError.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region EffectConfigDialog Overrides

        protected override void InitialInitToken()
        {
            // Defaults: no file or surface, layer 0, tile layout, and blur amount 10, which
            // matches the slider's designer default. The recent list is seeded from
            // PDNIO.RecentFiles.
            theEffectToken = new BlurMapConfigToken();
            ((BlurMapConfigToken) EffectToken).mostRecentFiles = PDNIO.RecentFiles;
            ((BlurMapConfigToken) EffectToken).lastFileName = null;
            ((BlurMapConfigToken) EffectToken).layer = 0;
            ((BlurMapConfigToken)EffectToken).surface = null;
            ((BlurMapConfigToken) EffectToken).fillMode = FillMode.Tile;
            ((BlurMapConfigToken)EffectToken).blurAmount = 10;
            ((BlurMapConfigToken)EffectToken).mapOption = MapOption.RGB;
        }

        protected override void InitTokenFromDialog()
        {
            // The current combo items become the recent-files array stored in the token.
            List<string> mostRecents = new List<string>();
            foreach(string theFile in comboBox1.Items)
                mostRecents.Add(theFile);
            ((BlurMapConfigToken)EffectToken).mostRecentFiles = mostRecents.ToArray();
            ((BlurMapConfigToken)EffectToken).lastFileName = comboBox1.Text;
            ((BlurMapConfigToken)EffectToken).layer = comboBoxLayers.SelectedIndex;
            // The surface comes from the selected layer of the loaded preview document; with
            // nothing loaded, the token carries no surface.
            if (documentView.Document != null)
                ((BlurMapConfigToken)EffectToken).surface = ((BitmapLayer)documentView.Document.Layers[comboBoxLayers.SelectedIndex]).Surface;
            else
                ((BlurMapConfigToken)EffectToken).surface = null;
            ((BlurMapConfigToken)EffectToken).fillMode = (FillMode)comboBoxLayout.SelectedIndex;
            ((BlurMapConfigToken)EffectToken).blurAmount = sliderBoxCombo1.Value;
            ((BlurMapConfigToken)EffectToken).mapOption = (MapOption)comboBoxChannel.SelectedIndex;
        }

        /// <summary>
        /// The recent list is restored before LoadDocument so a found file is not added twice and a
        /// missing one can be removed from it.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            BlurMapConfigToken token = (BlurMapConfigToken) effectToken;
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(token.mostRecentFiles);
            comboBoxLayout.SelectedIndex = (int)token.fillMode;
            if (!string.IsNullOrEmpty(token.lastFileName))
                LoadDocument(token.lastFileName);
            // LoadDocument has already selected layer 0; the saved layer then replaces it. The
            // catch swallows an index the reloaded file no longer has, such as layer 3 in a
            // two-layer image.
            try
            {
                comboBoxLayers.SelectedIndex = token.layer;
            }
            catch { }
            sliderBoxCombo1.Value = (int)token.blurAmount;
            comboBoxChannel.SelectedIndex = (int)token.mapOption;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The token is refreshed before the result is set, so the effect receives the final
        /// control values.
        /// </summary>
        private void buttonOKClicked(object sender, EventArgs e)
        {
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// buttonCancel already has DialogResult.Cancel and is the form's CancelButton, so only
        /// Close is needed here.
        /// </summary>
        private void buttonCancelClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            PromptAndLoadDocument();
        }

        /// <summary>
        /// Shows only the selected layer in the preview, so the image matches the surface that
        /// InitTokenFromDialog will hand to the token.
        /// </summary>
        private void ComboBoxLayersChanged(object sender, EventArgs e)
        {
            if (this.documentView.Document != null)
            {
                for (int i = 0; i < documentView.Document.Layers.Count; i++)
                {
                    try
                    {
                        if (i == comboBoxLayers.SelectedIndex)
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = true;
                        else
                            ((BitmapLayer)documentView.Document.Layers[i]).Visible = false;
                    }
                    catch
                    { }
                    
                }
            }
            FinishTokenUpdate();
        }

        /// <summary>
        /// Pushes the current control values into the token.
        /// </summary>
        private void ComboBoxMaskOptionsChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ComboBoxImageLayoutChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        /// <summary>
        /// Loads the path chosen from the recent list. An empty text is skipped so no
        /// file-not-found warning appears for a blank entry.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((comboBox1.Text!=null) && (comboBox1.Text!=""))
            {
                this.LoadDocument(comboBox1.Text);
                FinishTokenUpdate();
            }
        }

        /// <summary>
        /// Enter loads a path typed by hand, which SelectedIndexChanged would not catch.
        /// </summary>
        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !(comboBox1.Text == null || comboBox1.Text == ""))
            {
                this.LoadDocument(comboBox1.Text);
                FinishTokenUpdate();
            }
        }

        private void sliderBoxCombo1_ValueChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        #endregion
    }
}
