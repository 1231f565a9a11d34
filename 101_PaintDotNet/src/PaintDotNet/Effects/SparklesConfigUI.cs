/*
 * Builds the controls of the glitter dialog in code and places each at fixed pixel positions,
 * adding shapeHeight (30) to each control placed below the shape list. It sets the ranges that
 * bound the token values: intensity 0..1000, threshold 0..255, probability 0..500, size percent
 * 0..400, offsets -100..100 and sizes 1..99. Change handlers are attached after the starting
 * values are set, so setting those values raises none of them. A resource class in the Sparkle
 * namespace creates a ResourceManager on first use and keeps it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Globalization;

using PaintDotNet;


namespace PaintDotNet.Effects
{
	partial class SparklesConfigDialog
	{
		/// <summary>
		/// The controls are created along with the dialog; InitializeComponent only configures them
		/// and adds them to the form.
		/// </summary>
		ComboBox shape = new ComboBox();
		ComboBox blendMode = new ComboBox();
		Label label_shape = new Label();
		Label label_blendMode = new Label();

		Button doneButton = new Button();
		Button cancelButton = new Button();
		
		HScrollBar intensity = new HScrollBar();
		Label resultIntensity = new Label();
		Label label_intensity = new Label();
		
		HScrollBar threshold = new HScrollBar();
		Label resultThreshold = new Label();
		Label label_threshold = new Label();
		
		HScrollBar probability = new HScrollBar();
		Label resultProbability = new Label();
		Label label_probability = new Label();

		HScrollBar sizePercent = new HScrollBar();
		Label resultSizePercent = new Label();
		Label label_sizePercent = new Label();

		/// <summary>
		/// Both size boxes accept 1..99; at the end of InitializeComponent minSize starts at 1 and
		/// maxSize at 2.
		/// </summary>
		NumericUpDown minSize =new NumericUpDown();
		NumericUpDown maxSize = new NumericUpDown();
		Label label_minMaxSize = new Label();
		Label label_minSize = new Label();
		Label label_maxSize = new Label();
		
        RadioButton useSelection = new RadioButton();
        RadioButton useImage = new RadioButton();
        
        RadioButton sizeToLevel = new RadioButton();
        RadioButton sizeToSettings = new RadioButton();
        
        /// <summary>
        /// The seed is kept as text and parsed into an integer when the token is updated.
        /// </summary>
        MaskedTextBox seed = new MaskedTextBox();
		Label label_seed = new Label();
	
        HScrollBar offsetX = new HScrollBar();
        Label resultOffsetX = new Label();
        Label label_offsetX = new Label();

        HScrollBar offsetY = new HScrollBar();
        Label resultOffsetY = new Label();
        Label label_offsetY = new Label();

		
		CheckBox rainbowColors = new CheckBox();
		CheckBox processCenter = new CheckBox();

         


		/// <summary>
		/// Layout is suspended while the controls are configured and added, and resumed once at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
		 	this.SuspendLayout();
		 	
		 		 	
		 	shape.Visible = true;
		 	int shapeHeight = 30;
		 	shape.Top = 1;
            shape.Left = 80;
            shape.Width = 110;
		 	shape.Name = "shape";
		 	shape.TabIndex = 0;
		 	shape.DropDownStyle = ComboBoxStyle.DropDown;
		 	shape.ForeColor = System.Drawing.SystemColors.ControlText;
		 	shape.BackColor = System.Drawing.SystemColors.Window;

		 	
		 	label_shape.Visible = true;
		 	label_shape.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
		 	label_shape.Left = 6;
		 	label_shape.Top = 4;
		 	label_shape.Width = 70;
		 	label_shape.Height = 20;
		 	label_shape.AutoSize = false;
		 	label_shape.BorderStyle = BorderStyle.None;
		 	label_shape.ForeColor = System.Drawing.SystemColors.ControlText;
		 	label_shape.Name = "label_shape";
		 	label_shape.TabIndex = 1;
		 	label_shape.Text = "Shape:";
		 	label_shape.TextAlign = ContentAlignment.MiddleLeft;
			label_shape.BackColor = System.Drawing.SystemColors.Control;
		 	label_shape.AutoSize = true;

            doneButton.Visible = true;
            doneButton.Anchor =  ((AnchorStyles)
            	((AnchorStyles.Top 
            	| AnchorStyles.Left))); ;
            doneButton.Left = 20;
            doneButton.Top = 425 +shapeHeight  ;
            doneButton.Width = 50;
            doneButton.Height = 25;
            doneButton.Name = "doneButton";
            doneButton.TabIndex = 2;
            doneButton.Text = "OK";
            doneButton.TextAlign = ContentAlignment.BottomCenter;
            doneButton.DialogResult = DialogResult.OK;

		 	blendMode.Visible = true;
		 	blendMode.Top = 397 +shapeHeight;
            blendMode.Left = 80;
            blendMode.Width = 110;
		 	blendMode.Name = "blendMode";
		 	blendMode.TabIndex = 3;
		 	blendMode.DropDownStyle = ComboBoxStyle.DropDown;
		 	blendMode.ForeColor = System.Drawing.SystemColors.ControlText;
		 	blendMode.BackColor = System.Drawing.SystemColors.Window;

		 	
		 	label_blendMode.Visible = true;
		 	label_blendMode.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
		 	label_blendMode.Left = 6;
		 	label_blendMode.Top = 400 + shapeHeight;
		 	label_blendMode.Width = 55;
		 	label_blendMode.Height = 20;
		 	label_blendMode.AutoSize = false;
		 	label_blendMode.BorderStyle = BorderStyle.None;
		 	label_blendMode.ForeColor = System.Drawing.SystemColors.ControlText;
		 	label_blendMode.Name = "label_blendMode";
		 	label_blendMode.TabIndex = 3;
		 	label_blendMode.Text = "Blend:";
		 	label_blendMode.TextAlign = ContentAlignment.MiddleLeft;
			label_blendMode.BackColor = System.Drawing.SystemColors.Control;
		 	label_blendMode.AutoSize = true;
            
   
			label_intensity.Visible = true;
			label_intensity.Left = 6;
			label_intensity.Top = 30 + shapeHeight ;
			label_intensity.Width = 60;
			label_intensity.Height = 20;
			label_intensity.AutoSize = false;
			label_intensity.BorderStyle = BorderStyle.None;
			label_intensity.ForeColor = System.Drawing.SystemColors.ControlText;
			label_intensity.Name = "label_intensity";
			label_intensity.TabIndex = 4;
			label_intensity.Text = "Intensity:";
			label_intensity.TextAlign = ContentAlignment.MiddleLeft;
			label_intensity.BackColor = System.Drawing.SystemColors.Control;

			resultIntensity.Visible = true;
			resultIntensity.Left = 70;
			resultIntensity.Top = 50 + shapeHeight;
			resultIntensity.Width = 70;
			resultIntensity.Height = 23;
			resultIntensity.AutoSize = false;
			resultIntensity.BorderStyle = BorderStyle.None;
			resultIntensity.ForeColor = System.Drawing.SystemColors.ControlText;
			resultIntensity.Name = "resultIntensity";
			resultIntensity.TabIndex = 5;
			resultIntensity.TextAlign = ContentAlignment.MiddleRight;
			resultIntensity.BackColor = System.Drawing.SystemColors.Control;
	
			intensity.SmallChange = 1;
			intensity.LargeChange = 1;
            intensity.Left =  50;
			intensity.Top = 50 + shapeHeight;
			intensity.Width = 115;
			intensity.Height = 20;
			intensity.Name = "intensity";
			intensity.TabIndex = 6;
			intensity.RightToLeft = RightToLeft.No;
			intensity.Minimum = 0;
			intensity.Maximum = 1000;
			intensity.SmallChange = 1;
			intensity.LargeChange = 25;

			label_threshold.Visible = true;
			label_threshold.Left = 6;
			label_threshold.Top = 80 + shapeHeight;
			label_threshold.Width = 60;
			label_threshold.Height = 20;
			label_threshold.AutoSize = false;
			label_threshold.BorderStyle = BorderStyle.None;
			label_threshold.ForeColor = System.Drawing.SystemColors.ControlText;
			label_threshold.Name = "label_threshold";
			label_threshold.TabIndex = 7;
			label_threshold.Text = "Threshold:";
			label_threshold.TextAlign = ContentAlignment.MiddleLeft;
			label_threshold.BackColor = System.Drawing.SystemColors.Control;

			resultThreshold.Visible = true;
			resultThreshold.Left = 70;
			resultThreshold.Top = 100 + shapeHeight;
			resultThreshold.Width = 70;
			resultThreshold.Height = 23;
			resultThreshold.AutoSize = false;
			resultThreshold.BorderStyle = BorderStyle.None;
			resultThreshold.ForeColor = System.Drawing.SystemColors.ControlText;
			resultThreshold.Name = "resultThreshold";
			resultThreshold.TabIndex = 8;
			resultThreshold.TextAlign = ContentAlignment.MiddleRight;
			resultThreshold.BackColor = System.Drawing.SystemColors.Control;
			
			threshold.SmallChange = 1;
			threshold.LargeChange = 1;
            threshold.Left =  50;
			threshold.Top = 100 + shapeHeight;
			threshold.Width = 115;
			threshold.Height = 20;
			threshold.Name = "threshold";
			threshold.TabIndex = 9;
			threshold.RightToLeft = RightToLeft.No;
			threshold.Minimum = 0;
			threshold.Maximum = 255;
			threshold.SmallChange = 1;
			threshold.LargeChange = 10;



			label_probability.Visible = true;
			label_probability.Left = 6;
			label_probability.Top = 130 + shapeHeight;
			label_probability.Width = 57;
			label_probability.Height = 20;
			label_probability.AutoSize = false;
			label_probability.BorderStyle = BorderStyle.None;
			label_probability.ForeColor = System.Drawing.SystemColors.ControlText;
			label_probability.Name = "label_probability";
			label_probability.TabIndex = 10;
			label_probability.Text = "Probability:";
			label_probability.TextAlign = ContentAlignment.MiddleLeft;
			label_probability.BackColor = System.Drawing.SystemColors.Control;

			resultProbability.Visible = true;
			resultProbability.Left = 70;
			resultProbability.Top = 150 + shapeHeight;
			resultProbability.Width = 70;
			resultProbability.Height = 23;
			resultProbability.AutoSize = false;
			resultProbability.BorderStyle = BorderStyle.None;
			resultProbability.ForeColor = System.Drawing.SystemColors.ControlText;
			resultProbability.Name = "resultProbability";
			resultProbability.TabIndex = 11;
			resultProbability.TextAlign = ContentAlignment.MiddleRight;
			resultProbability.BackColor = System.Drawing.SystemColors.Control;

			probability.SmallChange = 1;
			probability.LargeChange = 1;
            probability.Left =  50;
			probability.Top = 150 + shapeHeight ;
			probability.Width = 115;
			probability.Height = 20;
			probability.Name = "probability";
			probability.TabIndex = 12;
			probability.RightToLeft = RightToLeft.No;
			probability.Minimum = 0;
			probability.Maximum = 500;
			probability.SmallChange = 1;
			probability.LargeChange = 25;

 		    sizeToLevel.Left = 8;
		    sizeToLevel.Top = 180 + shapeHeight;
		    sizeToLevel.Width = 115;
		    sizeToLevel.Height = 24;
		    sizeToLevel.Text = "Size to Level";
		    sizeToLevel.TabIndex = 13;
	        sizeToLevel.TabStop = true;
	        sizeToLevel.UseVisualStyleBackColor = true;
           
			label_maxSize.Visible = true;
			label_maxSize.Left = 18;
			label_maxSize.Top = 200 + shapeHeight;
			label_maxSize.Width = 57;
			label_maxSize.Height = 20;
			label_maxSize.AutoSize = false;
			label_maxSize.BorderStyle = BorderStyle.None;
			label_maxSize.ForeColor = System.Drawing.SystemColors.ControlText;
			label_maxSize.Name = "label_maxSize";
			label_maxSize.TabIndex = 14;
			label_maxSize.Text = "Size Max";
			label_maxSize.TextAlign = ContentAlignment.MiddleLeft;
			label_maxSize.BackColor = System.Drawing.SystemColors.Control;
            
           
		    sizeToSettings.Left = 8;
		    sizeToSettings.Top = 230 + shapeHeight;
		    sizeToSettings.Width = 120;
		    sizeToSettings.Height = 24;
		    sizeToSettings.Text = "Size to Settings";
		    sizeToSettings.TabIndex = 15;
	        sizeToSettings.TabStop = true;
	        sizeToSettings.UseVisualStyleBackColor = true;

		    label_minSize.Visible = true;
			label_minSize.Left = 18;
			label_minSize.Top = 252 + shapeHeight;
			label_minSize.Width = 57;
			label_minSize.Height = 20;
			label_minSize.AutoSize = false;
			label_minSize.BorderStyle = BorderStyle.None;
			label_minSize.ForeColor = System.Drawing.SystemColors.ControlText;
			label_minSize.Name = "label_minSize";
			label_minSize.TabIndex = 16;
			label_minSize.Text = "Size Min";
			label_minSize.TextAlign = ContentAlignment.MiddleLeft;
			label_minSize.BackColor = System.Drawing.SystemColors.Control;
           
		    label_minMaxSize.Visible = true;
			label_minMaxSize.Left = 6;
			label_minMaxSize.Top = 267 + shapeHeight;
			label_minMaxSize.Width = 120;
			label_minMaxSize.Height = 20;
			label_minMaxSize.AutoSize = false;
			label_minMaxSize.BorderStyle = BorderStyle.None;
			label_minMaxSize.ForeColor = System.Drawing.SystemColors.ControlText;
			label_minMaxSize.Name = "label_minMaxSize";
			label_minMaxSize.TabIndex = 17;
			label_minMaxSize.Text = "Size Min/Max";
			label_minMaxSize.TextAlign = ContentAlignment.MiddleLeft;
			label_minMaxSize.BackColor = System.Drawing.SystemColors.Control;

			maxSize.Name = "maxSize";
			maxSize.TabIndex = 18;
			maxSize.Minimum = 1;
			maxSize.Maximum = 99;
			maxSize.Left = 80;
			maxSize.Top = 197 + shapeHeight;
			maxSize.Width = 80;
			
			minSize.Name = "minSize";
			minSize.TabIndex = 19;
			minSize.Minimum = 1;
			minSize.Maximum = 99;
			minSize.Left = 80;
			minSize.Top = 252 + shapeHeight; 
			minSize.Width = 80;

            sizePercent.SmallChange = 1;
			sizePercent.LargeChange = 1;
            sizePercent.Left =  10;
			sizePercent.Top = 252 + shapeHeight;
			sizePercent.Width = 115;
			sizePercent.Height = 20;
			sizePercent.Name = "sizePercent";
			sizePercent.TabIndex = 20;
			sizePercent.RightToLeft = RightToLeft.No;
			sizePercent.Minimum = 0;
			sizePercent.Maximum = 400;
			sizePercent.SmallChange = 1;
			sizePercent.LargeChange = 25;

			label_sizePercent.Visible = true;
			label_sizePercent.Left = 6;
			label_sizePercent.Top = 222 + shapeHeight;
			label_sizePercent.Width = 60;
			label_sizePercent.Height = 20;
			label_sizePercent.AutoSize = false;
			label_sizePercent.BorderStyle = BorderStyle.None;
			label_sizePercent.ForeColor = System.Drawing.SystemColors.ControlText;
			label_sizePercent.Name = "label_sizePercent";
			label_sizePercent.TabIndex = 21;
			label_sizePercent.Text = "Size:";
			label_sizePercent.TextAlign = ContentAlignment.MiddleLeft;
			label_sizePercent.BackColor = System.Drawing.SystemColors.Control;

			resultSizePercent.Visible = true;
			resultSizePercent.Left = 70;
			resultSizePercent.Top = 242 + shapeHeight;
			resultSizePercent.Width = 70;
			resultSizePercent.Height = 23;
			resultSizePercent.AutoSize = false;
			resultSizePercent.BorderStyle = BorderStyle.None;
			resultSizePercent.ForeColor = System.Drawing.SystemColors.ControlText;
			resultSizePercent.Name = "resultSizePercent";
			resultSizePercent.TabIndex = 22;
			resultSizePercent.TextAlign = ContentAlignment.MiddleRight;
			resultSizePercent.BackColor = System.Drawing.SystemColors.Control;
			
			seed.Anchor = ((AnchorStyles) 
                ((AnchorStyles.Top | AnchorStyles.Left))); 
		    seed.Location = new System.Drawing.Point(80,320 + shapeHeight);
		    seed.Name= "seed";
		    seed.Size = new System.Drawing.Size(40, 23);
		    seed.TabIndex = 24;
		    seed.Text = "0";
		    seed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		      
			label_seed.Visible = true;
			label_seed.Left = 0;
			label_seed.Top = 320 + shapeHeight;
			label_seed.Width = 75;
			label_seed.Height = 25;
			label_seed.AutoSize = false;
			label_seed.BorderStyle = BorderStyle.None;
			label_seed.ForeColor = System.Drawing.SystemColors.ControlText;
			label_seed.Name = "label_seed";
			label_seed.TabIndex =  25;
			label_seed.Text = "Random Seed:";
			label_seed.TextAlign = ContentAlignment.MiddleLeft;
			label_seed.BackColor = System.Drawing.SystemColors.Control;
		    

			offsetY.SmallChange = 2;
			offsetY.LargeChange = 5;
			offsetY.Left =  90;
			offsetY.Top = 50 + shapeHeight;
			offsetY.Width = 75;
			offsetY.Height = 20;
			offsetY.Name = "offsetY";
			offsetY.TabIndex = 26;
			offsetY.RightToLeft = RightToLeft.No;
			offsetY.Minimum = -100;
			offsetY.Maximum = 100;

			label_offsetY.Visible = true;
			label_offsetY.Left = 85;
			label_offsetY.Top = 30 + shapeHeight;
			label_offsetY.Width = 90;
			label_offsetY.Height = 20;
			label_offsetY.BorderStyle = BorderStyle.None;
			label_offsetY.ForeColor = System.Drawing.SystemColors.ControlText;
			label_offsetY.Name = "label_offsetY";
			label_offsetY.TabIndex = 27;
			label_offsetY.Text = "Center:";
			label_offsetY.TextAlign = ContentAlignment.MiddleLeft;
			label_offsetY.BackColor = System.Drawing.SystemColors.Control;
		    label_offsetY.AutoSize = true;

			resultOffsetY.Visible = true;
			resultOffsetY.Left = 170;
			resultOffsetY.Top = 50 + shapeHeight;
			resultOffsetY.Width = 50;
			resultOffsetY.Height = 23;
			resultOffsetY.AutoSize = false;
			resultOffsetY.BorderStyle = BorderStyle.None;
			resultOffsetY.ForeColor = System.Drawing.SystemColors.ControlText;
			resultOffsetY.Name = "resultOffsetY";
			resultOffsetY.TabIndex = 28;
			resultOffsetY.TextAlign = ContentAlignment.MiddleLeft;
			resultOffsetY.BackColor = System.Drawing.SystemColors.Control;
		    resultOffsetY.AutoSize = true;

			offsetX.SmallChange = 1;
			offsetX.LargeChange = 5;
			offsetX.Left =  10;
			offsetX.Top = 50 + shapeHeight;
			offsetX.Width = 75;
			offsetX.Height = 20;
			offsetX.Name = "offsetX";
			offsetX.TabIndex = 29;
			offsetX.RightToLeft = RightToLeft.No;
			offsetX.Minimum = -100;
			offsetX.Maximum = 100;

			label_offsetX.Visible = true;
			label_offsetX.Left = 85;
			label_offsetX.Top = 30 + shapeHeight;
			label_offsetX.Width = 50;
			label_offsetX.Height = 20;
			label_offsetX.BorderStyle = BorderStyle.None;
			label_offsetX.ForeColor = System.Drawing.SystemColors.ControlText;
			label_offsetX.Name = "label_offsetX";
			label_offsetX.TabIndex = 30;
			label_offsetX.Text = "Center:";
			label_offsetX.TextAlign = ContentAlignment.MiddleLeft;
			label_offsetX.BackColor = System.Drawing.SystemColors.Control;
		    label_offsetX.AutoSize = true;

			resultOffsetX.Visible = true;
			resultOffsetX.Left = 110;
			resultOffsetX.Top = 50 + shapeHeight;
			resultOffsetX.Width = 50;
			resultOffsetX.Height = 23;
			resultOffsetX.AutoSize = true;
			resultOffsetX.BorderStyle = BorderStyle.None;
			resultOffsetX.ForeColor = System.Drawing.SystemColors.ControlText;
			resultOffsetX.Name = "resultOffsetX";
			resultOffsetX.TabIndex = 31;
			resultOffsetX.TextAlign = ContentAlignment.MiddleLeft;
			resultOffsetX.BackColor = System.Drawing.SystemColors.Control;


		    rainbowColors.Left = 15;
		    rainbowColors.Top = 280 + shapeHeight;
		    rainbowColors.Width = 180;
		    rainbowColors.Height = 24;
		    rainbowColors.Text = "Use Rainbow Colors";
		    rainbowColors.TabIndex = 32;
	        rainbowColors.TabStop = true;
	        rainbowColors.UseVisualStyleBackColor = true;

		    processCenter.Left = 15;
		    processCenter.Top = 300 + shapeHeight;
		    processCenter.Width = 180;
		    processCenter.Height = 24;
		    processCenter.Text = "Process Center";
		    processCenter.TabIndex = 33;
	        processCenter.TabStop = true;
	        processCenter.UseVisualStyleBackColor = true;
			
			useImage.Left = 8;
		    useImage.Top = 359 + shapeHeight;
		    useImage.Width = 110;
		    useImage.Height = 24;
		    useImage.Text = "Use Image";
		    useImage.TabIndex = 34;
	        useImage.TabStop = true;
	        useImage.UseVisualStyleBackColor = true;

		    useSelection.Left = 124;
		    useSelection.Top =  359 + shapeHeight;
		    useSelection.Width = 100;
		    useSelection.Height = 24;
		    useSelection.Text = "Use Selection";
		    useSelection.TabIndex = 35;
	        useSelection.TabStop = true;
	        useSelection.UseVisualStyleBackColor = true;




			cancelButton.Visible = true;
			cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
			cancelButton.Left = 20 + 20  + 50 ;
			cancelButton.Top = 425 + shapeHeight;
			cancelButton.Width = 50;
			cancelButton.Height = 25;
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 36;
			cancelButton.Text = "Cancel";
			cancelButton.TextAlign = ContentAlignment.BottomCenter;
			cancelButton.DialogResult = DialogResult.Cancel;
 
	 		this.Controls.Add(shape);
	 		this.Controls.Add(label_shape);
	 		this.Controls.Add(blendMode);
	 		this.Controls.Add(label_blendMode);
	 		this.Controls.Add(intensity);
	 		this.Controls.Add(resultIntensity);
	 		this.Controls.Add(label_intensity);

	 		this.Controls.Add(threshold);
	 		this.Controls.Add(resultThreshold);
	 		this.Controls.Add(label_threshold);
	 		this.Controls.Add(probability);
	 		this.Controls.Add(resultProbability);
	 		this.Controls.Add(label_probability);

	 		this.Controls.Add(sizePercent);
	 		this.Controls.Add(resultSizePercent);
	 		this.Controls.Add(label_sizePercent);

	 		this.Controls.Add(sizeToLevel);
	 		this.Controls.Add(label_maxSize);
	 		this.Controls.Add(maxSize);
	 		this.Controls.Add(sizeToSettings);
	 		this.Controls.Add(label_minSize);
	 		this.Controls.Add(minSize);
	 		this.Controls.Add(label_minMaxSize);

	 		this.Controls.Add(rainbowColors);
	 		this.Controls.Add(processCenter);

	 		this.Controls.Add(seed);
	 		this.Controls.Add(label_seed);

	 		this.Controls.Add(offsetX);
	 		this.Controls.Add(label_offsetX);
	 		this.Controls.Add(resultOffsetX);

	 		this.Controls.Add(offsetY);
	 		this.Controls.Add(label_offsetY);
	 		this.Controls.Add(resultOffsetY);

	 		this.Controls.Add(useImage);
	 		this.Controls.Add(useSelection);

	 		this.Controls.Add(doneButton);
	 		this.Controls.Add(cancelButton);

	 		this.Name = "SparklesConfigDialog";
			this.ClientSize = new System.Drawing.Size(200, 425 + shapeHeight + 30);
			this.minSize.Maximum = this.maxSize.Maximum;
			this.minSize.Value = 1;
			
			this.maxSize.Minimum = this.minSize.Minimum;
			this.maxSize.Value = 2;
		 	this.ResumeLayout(false);
		 	this.PerformLayout();
		 	
		 	this.seed.Validating += new CancelEventHandler(this.validateSeed);
			this.intensity.ValueChanged += new System.EventHandler(this.value_change);
		    this.threshold.ValueChanged += new System.EventHandler(this.value_change);
		    this.probability.ValueChanged += new System.EventHandler(this.value_change);
		    this.sizePercent.ValueChanged += new System.EventHandler(this.value_change);
		    this.offsetX.ValueChanged += new System.EventHandler(this.value_change);
		    this.offsetY.ValueChanged += new System.EventHandler(this.value_change);
		    
		    this.rainbowColors.CheckedChanged += new System.EventHandler(this.value_change);
		    this.processCenter.CheckedChanged += new System.EventHandler(this.value_change);
		    this.sizeToLevel.CheckedChanged += new System.EventHandler(this.value_change);
		    this.useImage.CheckedChanged += new System.EventHandler(this.value_change);
		    this.maxSize.ValueChanged += new System.EventHandler(this.maxSizeValue_Change);
		    this.minSize.ValueChanged += new System.EventHandler(this.minSizeValue_Change);
	

		}// InitializeComponent

	}// class
} // namespace

namespace Sparkle {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SparklesResource {
        
        /// <summary>
        /// Created on the first read of ResourceManager and reused after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Set only through the Culture setter.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SparklesResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager looks up resources named Sparkle.SparklesResource in the assembly
                // that holds this class.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sparkle.SparklesResource", typeof(SparklesResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
