/*
 * Links the glitter settings dialog to a SparklesConfigToken and to the Sparkle effect that
 * renders it. The constructor builds the controls, attaches change handlers, creates a default
 * token and fills the controls from it with the initializing flag set. InitTokenFromDialog reads
 * the controls back into the token. UpdateDisplay reads the effect's shared status fields to label
 * the OK button, clicks that button itself once a final render is idle, and otherwise asks the
 * effect to redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using PaintDotNet;


namespace PaintDotNet.Effects
{
	public partial class SparklesConfigDialog 
		: EffectConfigDialog
	{
	   public SparklesConfigDialog() : base()
	   {
			InitializeComponent();
			// The combo box handlers are attached here, after InitializeComponent; the sliders and
			// checkboxes get theirs at the end of InitializeComponent.
			this.shape.SelectedIndexChanged += new System.EventHandler(this.value_change);
			this.blendMode.SelectedIndexChanged += new System.EventHandler(this.value_change);
			this.hasCustomUpdateDisplay = true;
			this.theEffectToken = new SparklesConfigToken();
			// initializing is true only while the default token fills the controls.
			initializing = true;
			InitDialogFromToken(theEffectToken);
			initializing = false;
			showValues();
	   }// SparklesConfigDialog() : base()
	   
		/// <summary>
		/// CreateConfigDialog sets this after the constructor, replacing the Sparkle that
		/// InitDialogFromToken makes while this is still null.
		/// </summary>
		public Sparkle mySparkle;

		protected override void InitialInitToken()
		{
		  theEffectToken = new SparklesConfigToken();																  
		}//InitialInitToken

		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{	
		 	SparklesConfigToken token = (SparklesConfigToken) effectToken;
			if (mySparkle != null)
				{
					// While the effect is rendering, copying or cancelling, the controls are left
					// as they are.
					if (mySparkle.currentStatus != Sparkle.status_NoAction) {return;}
				}
				
			
            if (mySparkle == null){
           	  mySparkle = new Sparkle();
		      // Get rid of noisy dot in lower left...
              mySparkle.FirstTime = false;           
              }
              
            // The lists are filled anew on every call (the constructor's and the load's).
            this.shape.Items.Clear();
            // Each shape entry holds its name, description and formula separated by tabs, and the
            // token's shape gets a bullet prefix; token.shape and token.blendMode must be valid
            // indexes into these lists.
            this.shape.Items.AddRange(mySparkle.shape_Array);
            this.shape.Items[token.shape] = 
            	 "• "+this.shape.Items[token.shape];
            this.shape.SelectedIndex = token.shape;

            this.blendMode.Items.Clear();
            foreach (string o in mySparkle.mode_Array)
            {
            	this.blendMode.Items.AddRange(new string[] {o});
            }
            this.blendMode.Text = 
            	(string) this.blendMode.Items[token.blendMode];

            // Update control data...
			intensity.Value = (int) (token.intensity * 100.0);
			threshold.Value = token.threshold;
			maxSize.Value = token.maxSize;
			minSize.Value = token.minSize;

			probability.Value = (int) (token.probability);

			offsetX.Value = (int) (token.offsetX);
			offsetY.Value = (int) (token.offsetY);

			// A checked state is written only when it differs, so boxes that are already right
			// raise no CheckedChanged event.
			if (useSelection.Checked != token.useSelection)
				{useSelection.Checked = token.useSelection;}

			if (processCenter.Checked != token.processCenter)
				{processCenter.Checked = token.processCenter;}

            if (sizeToLevel.Checked  != token.sizeToLevel)
            	{sizeToLevel.Checked = token.sizeToLevel;}

			if (rainbowColors.Checked != token.rainbowColors)
				{rainbowColors.Checked = token.rainbowColors;}
            
            seed.Text = token.seed.ToString();

            sizePercent.Value = (int) (token.sizePercent);

            
		}//InitDialogFromToken

		/* UpdateToken
		 * Retrieve data from the dialog and place it in the effect
		 * token for processing. 		 
		 */
		protected override void InitTokenFromDialog()
		{
			SparklesConfigToken token = (SparklesConfigToken) this.theEffectToken;

			// Intensity is shown in hundredths on the 0..1000 scrollbar, so 150 becomes a factor
			// of 1.5, and InitDialogFromToken multiplies by 100 again.
			token.intensity = ((double)this.intensity.Value) / 100.0;
			token.threshold = this.threshold.Value;
			token.maxSize = (int)this.maxSize.Value;
			token.minSize = (int)this.minSize.Value;
			// Probability, offsets and size percent pass through as whole scrollbar values:
			// probability 0..500, offsets -100..100 and size 0..400.
			token.probability = (double)this.probability.Value;
			token.offsetX = (double)this.offsetX.Value;
			token.offsetY = (double)this.offsetY.Value;
			token.useSelection = this.useSelection.Checked;
			token.sizeToLevel = this.sizeToLevel.Checked;
			token.rainbowColors = this.rainbowColors.Checked;
			token.processCenter = this.processCenter.Checked;
			// Convert.ToInt32 throws a FormatException for text that is not an integer.
			token.seed = Convert.ToInt32(seed.Text);
			token.sizePercent = (double)this.sizePercent.Value;
			// SelectedIndex is -1 when nothing is selected (text typed into the box); the mode
			// and the shape then keep their previous values.
			if (blendMode.SelectedIndex >= 0)
				token.blendMode = blendMode.SelectedIndex;
			if (shape.SelectedIndex >= 0)
				token.shape = shape.SelectedIndex;

		}// protected override void UpdateToken()

		/* UpdateDisplay()
		 *
		 * Manage what happens when buttons in the UI are pressed...
		 * 
		 */
		protected override void UpdateDisplay()
		{
			SparklesConfigToken token =			
				(SparklesConfigToken)this.theEffectToken;
			
			// While the effect reports any status other than NoAction, the button shows that
			// status and stays disabled, except while cancelling.
			if (mySparkle.currentStatus != Sparkle.status_NoAction) 
				{
				if (mySparkle.currentStatus == 
					Sparkle.status_Rendering)
				{
                   this.doneButton.Text = "Working";
                    this.doneButton.Enabled = false;	    	
				   } 					
				else if (mySparkle.currentStatus == 
					Sparkle.status_Copying)
				{
                   this.doneButton.Text = "Copying"; 
                    this.doneButton.Enabled = false;	    	
				 }
				 else 
					{
                   this.doneButton.Text = "Canceling"; 
                    this.doneButton.Enabled = true;	    	
					}
					return;
				}
						
			
						 
	 	  if (doneButton.Text != "OK") {doneButton.Text = "OK";}

		  if (doneButton.Enabled != true) {doneButton.Enabled = true;}
		  
          // Once a final render with doRender set is idle, the OK button is clicked in code; its
          // DialogResult is OK.
          if (mySparkle.ForReal && token.doRender 
          		&& (!mySparkle.Busy)) 
          
          	{
	  		  this.doneButton.PerformClick();
	  		  return;
          	}
          
          // Otherwise, reset and go again...
	  		mySparkle.ForReal = true;
	  		mySparkle.FirstTime = true;
		}//Effect.... UpdateDisplay()

     	/*
     	 * WndProc
     	 * 
     	 */
     	 	protected override void WndProc(ref Message m)
		{
    			base.WndProc(ref m);
		}// WndProc
	}
}
