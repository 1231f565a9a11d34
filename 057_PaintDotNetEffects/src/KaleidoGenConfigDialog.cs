/*
 * Settings dialog for the KaleidoGen effect that keeps a KaleidoGenConfigToken and its form
 * controls in step in both directions. InitDialogFromToken pushes token values into the controls,
 * and InitTokenFromDialog reads them back, turning the five shape radio buttons into a shapes
 * number from 1 to 5. Amounts 1 to 6 each appear twice, as a NumericUpDown and a TrackBar with
 * matching ranges, and their change handlers copy one control into the other before calling
 * FinishTokenUpdate. Amount 7 has only a track bar. The reset buttons and the seed button write
 * token fields directly as well as moving the controls. The defaults appear both in
 * InitialInitToken and in the reset handlers, so they must be changed together.
 */
using System;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace PaintDotNet.Effects
{
	/// <summary>
	/// This is the Config Dialog for the KaleidoGen.
	/// 
	/// It is NOT required that the config dialog be a subclass of 
	/// EffectConfigDialog, but it is certainly easier.
	/// </summary>
	public class KaleidoGenConfigDialog : EffectConfigDialog
	{

		/// <summary>
		/// Required method to allow the Effects framework to instantiate
		/// your config token
		/// </summary>
		protected override void InitialInitToken()
		{
            // The numbers here match what buttonReset_Click puts into the controls: 5, four 200s,
            // 128, 20, anti-alias checked, the other three boxes clear, and shape 1. A change to
            // one default needs the same change in buttonReset_Click and in the matching rstN
            // handler.
            theEffectToken = new KaleidoGenConfigToken(5, 200, 200, 200, 200, 128, 20, true, false, false, false, 1);
		}


		/// <summary>
		/// Required method to extract the info from the Dialog's controls
		/// and dump it into the token.
		/// </summary>
		protected override void InitTokenFromDialog()
		{
			((KaleidoGenConfigToken)(EffectToken)).amount1 = (int)nAmount1.Value;
			((KaleidoGenConfigToken)(EffectToken)).amount2 = (int)nAmount2.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount3 = (int)nAmount3.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount4 = (int)nAmount4.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount5 = (int)nAmount5.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount6 = (int)nAmount6.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount7 = sAmount7.Value;
            ((KaleidoGenConfigToken)(EffectToken)).antia = checkBox1.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).fgrad = checkBox2.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).bordr = checkBox3.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).greyc = checkBox4.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).shapes = 1;
            // shapes starts at 1 for radioButton1, and each later branch overwrites it. All five
            // radio buttons sit in groupBox1, so at most one is checked. For example, with
            // radioButton3 checked, shapes goes from 1 to 3 and stays there. If none is checked,
            // the token still gets 1.
            if (radioButton2.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 2;
            }
            if (radioButton3.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 3;
            }
            if (radioButton4.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 4;
            }
            if (radioButton5.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 5;
            }
        }


		/// <summary>
		/// Required method to extract the info from the Token and
		/// dump it into the dialog's controls
		/// </summary>
		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{
			// The cast throws InvalidCastException if the framework hands over any other token
			// type.
			KaleidoGenConfigToken token = (KaleidoGenConfigToken)effectToken;

			// A NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum
			// and Maximum, so token values must lie in the ranges set in InitializeComponent:
			// amount1 1 to 50, amount2, amount4 and amount5 1 to 1000, amount3 1 to 10000, and
			// amount6 0 to 255. Each assignment that changes a value also fires that row's
			// handler, which mirrors it into the track bar and calls FinishTokenUpdate.
			nAmount1.Value = token.amount1;
            nAmount2.Value = token.amount2;
            nAmount3.Value = token.amount3;
            nAmount4.Value = token.amount4;
            nAmount5.Value = token.amount5;
            nAmount6.Value = token.amount6;

            // These repeat what the nAmount handlers already did, but they matter for a row whose
            // numeric box already held the token value and so raised no event. sAmount7 has no
            // numeric partner, so this is its only load path, and amount7 must lie within 1 to
            // 300.
            sAmount1.Value = token.amount1;
            sAmount2.Value = token.amount2;
            sAmount3.Value = token.amount3;
            sAmount4.Value = token.amount4;
            sAmount5.Value = token.amount5;
            sAmount6.Value = token.amount6;
            sAmount7.Value = token.amount7;
            checkBox1.Checked = token.antia;
            checkBox2.Checked = token.fgrad;
            checkBox3.Checked = token.bordr;
            checkBox4.Checked = token.greyc;
            // A shapes value outside 1 to 5 matches no branch and leaves whichever radio button is
            // already checked. Checking one clears the others in groupBox1.
            if (token.shapes == 1)
            {
                radioButton1.Checked = true;
            }
            else if (token.shapes == 2)
            {
                radioButton2.Checked = true;
            }
            else if (token.shapes == 3)
            {
                radioButton3.Checked = true;
            }
            else if (token.shapes == 4)
            {
                radioButton4.Checked = true;
            }
            else if (token.shapes == 5)
            {
                radioButton5.Checked = true;
            }

		}


		#region Initialization and Dispose
		public KaleidoGenConfigDialog()
		{
			// Builds every control and attaches the handlers below. The Minimum and Maximum set
			// there are the limits each handler relies on.
			InitializeComponent();
        }

        /// <summary>
        /// Setting sAmount1 raises sAmount1_ValueChanged, which writes the same number back into
        /// nAmount1. Because that value is unchanged, no further event fires, so the pair stops
        /// after one round trip and FinishTokenUpdate runs twice for one edit.
        /// </summary>
        private void nAmount1_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount1.Value < nAmount1.Minimum)
            {
                nAmount1.Value = (int)(nAmount1.Minimum);
            }
            if (nAmount1.Value > nAmount1.Maximum)
            {
                nAmount1.Value = (int)(nAmount1.Maximum);
            }
            // The cast turns the decimal NumericUpDown value into the int a TrackBar takes. Both
            // controls share the range 1 to 50, so the copy cannot fall outside the track bar's
            // range.
            sAmount1.Value = (int)nAmount1.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Wired to both Scroll and ValueChanged of sAmount1, so one drag can run it twice. The
        /// second run finds nAmount1 already equal and only repeats FinishTokenUpdate.
        /// </summary>
        private void sAmount1_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount1.Value < sAmount1.Minimum)
            {
                sAmount1.Value = sAmount1.Minimum;
            }

            if (sAmount1.Value > sAmount1.Maximum)
            {
                sAmount1.Value = sAmount1.Maximum;
            }
            nAmount1.Value = sAmount1.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Same round trip as amount 1, for the drawing-area width row, whose two controls share
        /// the range 1 to 1000.
        /// </summary>
        private void nAmount2_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount2.Value < nAmount2.Minimum)
            {
                nAmount2.Value = (int)(nAmount2.Minimum);
            }
            if (nAmount2.Value > nAmount2.Maximum)
            {
                nAmount2.Value = (int)(nAmount2.Maximum);
            }
            sAmount2.Value = (int)nAmount2.Value;
            FinishTokenUpdate();
        }

        private void sAmount2_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount2.Value < sAmount2.Minimum)
            {
                sAmount2.Value = sAmount2.Minimum;
            }

            if (sAmount2.Value > sAmount2.Maximum)
            {
                sAmount2.Value = sAmount2.Maximum;
            }
            nAmount2.Value = sAmount2.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Same pattern for the reseed row, with 1 to 10000 on both controls.
        /// </summary>
        private void nAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount3.Value < nAmount3.Minimum)
            {
                nAmount3.Value = (int)(nAmount3.Minimum);
            }
            if (nAmount3.Value > nAmount3.Maximum)
            {
                nAmount3.Value = (int)(nAmount3.Maximum);
            }
            sAmount3.Value = (int)nAmount3.Value;
            FinishTokenUpdate();
        }

        private void sAmount3_ValueChanged(object sender, EventArgs e)
        {
            if (sAmount3.Value < sAmount3.Minimum)
            {
                sAmount3.Value = sAmount3.Minimum;
            }

            if (sAmount3.Value > sAmount3.Maximum)
            {
                sAmount3.Value = sAmount3.Maximum;
            }
            nAmount3.Value = sAmount3.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Unlike rows 1 to 3, sAmount4 listens only to Scroll, which a Value set from code does
        /// not raise. This copy therefore does not bounce back, and FinishTokenUpdate runs once.
        /// </summary>
        private void nAmount4_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount4.Value < nAmount4.Minimum)
            {
                nAmount4.Value = (int)(nAmount4.Minimum);
            }
            if (nAmount4.Value > nAmount4.Maximum)
            {
                nAmount4.Value = (int)(nAmount4.Maximum);
            }
            sAmount4.Value = (int)nAmount4.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Runs only when the user moves the track bar. Writing nAmount4 then raises
        /// nAmount4_ValueChanged, which sets sAmount4 to its own value and calls FinishTokenUpdate,
        /// so a drag updates twice.
        /// </summary>
        private void sAmount4_Scroll(object sender, EventArgs e)
        {
            if (sAmount4.Value < sAmount4.Minimum)
            {
                sAmount4.Value = sAmount4.Minimum;
            }

            if (sAmount4.Value > sAmount4.Maximum)
            {
                sAmount4.Value = sAmount4.Maximum;
            }
            nAmount4.Value = sAmount4.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Drawing-area height row, range 1 to 1000, wired the same way as row 4.
        /// </summary>
        private void nAmount5_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount5.Value < nAmount5.Minimum)
            {
                nAmount5.Value = (int)(nAmount5.Minimum);
            }
            if (nAmount5.Value > nAmount5.Maximum)
            {
                nAmount5.Value = (int)(nAmount5.Maximum);
            }
            sAmount5.Value = (int)nAmount5.Value;
            FinishTokenUpdate();
        }

        private void sAmount5_Scroll(object sender, EventArgs e)
        {
            if (sAmount5.Value < sAmount5.Minimum)
            {
                sAmount5.Value = sAmount5.Minimum;
            }

            if (sAmount5.Value > sAmount5.Maximum)
            {
                sAmount5.Value = sAmount5.Maximum;
            }
            nAmount5.Value = sAmount5.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// Transparency row: both controls run from 0 to 255 because neither sets a Minimum.
        /// </summary>
        private void nAmount6_ValueChanged(object sender, EventArgs e)
        {
            if (nAmount6.Value < nAmount6.Minimum)
            {
                nAmount6.Value = (int)(nAmount6.Minimum);
            }
            if (nAmount6.Value > nAmount6.Maximum)
            {
                nAmount6.Value = (int)(nAmount6.Maximum);
            }
            sAmount6.Value = (int)nAmount6.Value;
            FinishTokenUpdate();
        }

        private void sAmount6_Scroll(object sender, EventArgs e)
        {
            if (sAmount6.Value < sAmount6.Minimum)
            {
                sAmount6.Value = sAmount6.Minimum;
            }

            if (sAmount6.Value > sAmount6.Maximum)
            {
                sAmount6.Value = sAmount6.Maximum;
            }
            nAmount6.Value = sAmount6.Value;
            FinishTokenUpdate();
        }



        /// <summary>
        /// The size track bar runs from 1 to 300 and has only a Scroll hook. Values set from code,
        /// as in InitDialogFromToken or buttonReset_Click, never reach this handler.
        /// </summary>
        private void sAmount7_Scroll(object sender, EventArgs e)
        {
            if (sAmount7.Value < sAmount7.Minimum)
            {
                sAmount7.Value = sAmount7.Minimum;
            }

            if (sAmount7.Value > sAmount7.Maximum)
            {
                sAmount7.Value = sAmount7.Maximum;
            }
            FinishTokenUpdate();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // FinishTokenUpdate runs one last time before DialogResult is set, so the final
            // control state is handed on even if the last change raised no event.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // buttonCancel carries DialogResult.Cancel and is the form's CancelButton, so a click
            // or the Escape key leaves the form with DialogResult.Cancel. No token update is made
            // here.
            Close();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Each numeric assignment that changes a value fires its handler, which moves the
            // paired track bar and calls FinishTokenUpdate. The track-bar lines below still matter
            // for rows whose numeric box already held the default.
            nAmount1.Value = 5;
            nAmount2.Value = 200;
            nAmount3.Value = 200;
            nAmount4.Value = 200;
            nAmount5.Value = 200;
            nAmount6.Value = 128;

            checkBox1.Checked = true;
            checkBox2.Checked = false;
            checkBox3.Checked = false;
            checkBox4.Checked = false;

            sAmount1.Value = 5;
            sAmount2.Value = 200;
            sAmount3.Value = 200;
            sAmount4.Value = 200;
            sAmount5.Value = 200;
            sAmount6.Value = 128;
            // sAmount7 is reached only through Scroll, which this assignment does not raise. Its
            // value reaches the token only through the explicit copy below.
            sAmount7.Value = 20;
            // Checking radioButton1 already unchecks its siblings in groupBox1; the false settings
            // below repeat that.
            radioButton1.Checked = true;
            radioButton2.Checked = false;
            radioButton3.Checked = false;
            radioButton4.Checked = false;
            radioButton5.Checked = false;

            ((KaleidoGenConfigToken)(EffectToken)).amount1 = (int)nAmount1.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount2 = (int)nAmount2.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount3 = (int)nAmount3.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount4 = (int)nAmount4.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount5 = (int)nAmount5.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount6 = (int)nAmount6.Value;
            ((KaleidoGenConfigToken)(EffectToken)).amount7 = sAmount7.Value;
            ((KaleidoGenConfigToken)(EffectToken)).antia = checkBox1.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).fgrad = checkBox2.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).bordr = checkBox3.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).greyc = checkBox4.Checked;
            ((KaleidoGenConfigToken)(EffectToken)).shapes = 1;
            // radioButton1 was just checked, so no branch fires and shapes stays 1. This block
            // copies the same fields as InitTokenFromDialog and must stay in step with it.
            if (radioButton2.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 2;
            }
            if (radioButton3.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 3;
            }
            if (radioButton4.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 4;
            }
            if (radioButton5.Checked)
            {
                ((KaleidoGenConfigToken)(EffectToken)).shapes = 5;
            }
            FinishTokenUpdate();
        }


        private void rst1_Click(object sender, EventArgs e)
        {
            // Resets only the shape-count row, to 5; the other rows and their token fields are
            // left alone.
            nAmount1.Value = 5;
            sAmount1.Value = 5;
            ((KaleidoGenConfigToken)(EffectToken)).amount1 = (int)nAmount1.Value;
            FinishTokenUpdate();
        }

        private void rst2_Click(object sender, EventArgs e)
        {
            // Width default 200, the same value buttonReset_Click and InitialInitToken use.
            nAmount2.Value = 200;
            sAmount2.Value = 200;
            ((KaleidoGenConfigToken)(EffectToken)).amount2 = (int)nAmount2.Value;
            FinishTokenUpdate();
        }

        private void rst3_Click(object sender, EventArgs e)
        {
            // The reseed row's default is also 200, even though the ? button can pick any value
            // from 1 to 10000.
            nAmount3.Value = 200;
            sAmount3.Value = 200;
            ((KaleidoGenConfigToken)(EffectToken)).amount3 = (int)nAmount3.Value;
            FinishTokenUpdate();
        }

        private void rst4_Click(object sender, EventArgs e)
        {
            nAmount4.Value = 200;
            sAmount4.Value = 200;
            ((KaleidoGenConfigToken)(EffectToken)).amount4 = (int)nAmount4.Value;
            FinishTokenUpdate();
        }

        private void rst5_Click(object sender, EventArgs e)
        {
            // The height row resets to 200 and the transparency row, just below, to 128.
            nAmount5.Value = 200;
            sAmount5.Value = 200;
            ((KaleidoGenConfigToken)(EffectToken)).amount5 = (int)nAmount5.Value;
            FinishTokenUpdate();
        }

        private void rst6_Click(object sender, EventArgs e)
        {
            nAmount6.Value = 128;
            sAmount6.Value = 128;
            ((KaleidoGenConfigToken)(EffectToken)).amount6 = (int)nAmount6.Value;
            FinishTokenUpdate();
        }


        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int dummy1;
            System.Random random1 = new Random();
            // Random.Next(10000) returns 0 to 9999, so adding 1 gives 1 to 10000, exactly the
            // range of nAmount3 and sAmount3. For example, 0 becomes 1 and 9999 becomes 10000, so
            // neither control can reject the value.
            dummy1 = random1.Next(10000)+1;
            nAmount3.Value = dummy1;
            sAmount3.Value = dummy1;
            ((KaleidoGenConfigToken)(EffectToken)).amount3 = (int)nAmount3.Value;
            FinishTokenUpdate();
        }

        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being checked, so
        /// switching shape calls FinishTokenUpdate twice.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }


		/// <summary>
		/// Required by .NET Environment.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing from code and only if it exists.
			// base.Dispose then releases the form and its child controls.
			if (disposing && (components != null)) 
                {
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// This method is required by the Windows Form Designer.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nAmount1 = new System.Windows.Forms.NumericUpDown();
            this.nAmount2 = new System.Windows.Forms.NumericUpDown();
            this.nAmount3 = new System.Windows.Forms.NumericUpDown();
            this.rst1 = new System.Windows.Forms.Button();
            this.rst2 = new System.Windows.Forms.Button();
            this.rst3 = new System.Windows.Forms.Button();
            this.sAmount1 = new System.Windows.Forms.TrackBar();
            this.sAmount2 = new System.Windows.Forms.TrackBar();
            this.sAmount3 = new System.Windows.Forms.TrackBar();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sAmount7 = new System.Windows.Forms.TrackBar();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rst4 = new System.Windows.Forms.Button();
            this.nAmount4 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.sAmount4 = new System.Windows.Forms.TrackBar();
            this.rst5 = new System.Windows.Forms.Button();
            this.nAmount5 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.sAmount5 = new System.Windows.Forms.TrackBar();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.rst6 = new System.Windows.Forms.Button();
            this.nAmount6 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.sAmount6 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(434, 294);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 27;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(353, 294);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 26;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(239, 294);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 25;
            this.buttonReset.Text = "Reset All";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Quantity of shapes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Drawing area width";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1, 210);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Reseed";
            // 
            // nAmount1
            // 
            this.nAmount1.Location = new System.Drawing.Point(236, 10);
            this.nAmount1.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nAmount1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount1.Name = "nAmount1";
            this.nAmount1.Size = new System.Drawing.Size(56, 20);
            this.nAmount1.TabIndex = 2;
            this.nAmount1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nAmount1.ValueChanged += new System.EventHandler(this.nAmount1_ValueChanged);
            // 
            // nAmount2
            // 
            this.nAmount2.Location = new System.Drawing.Point(236, 60);
            this.nAmount2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nAmount2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount2.Name = "nAmount2";
            this.nAmount2.Size = new System.Drawing.Size(56, 20);
            this.nAmount2.TabIndex = 5;
            this.nAmount2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount2.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nAmount2.ValueChanged += new System.EventHandler(this.nAmount2_ValueChanged);
            // 
            // nAmount3
            // 
            this.nAmount3.Location = new System.Drawing.Point(236, 210);
            this.nAmount3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nAmount3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount3.Name = "nAmount3";
            this.nAmount3.Size = new System.Drawing.Size(56, 20);
            this.nAmount3.TabIndex = 15;
            this.nAmount3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nAmount3.ValueChanged += new System.EventHandler(this.nAmount3_ValueChanged);
            // 
            // rst1
            // 
            this.rst1.Location = new System.Drawing.Point(298, 10);
            this.rst1.Name = "rst1";
            this.rst1.Size = new System.Drawing.Size(45, 20);
            this.rst1.TabIndex = 3;
            this.rst1.Text = "Reset";
            this.rst1.UseVisualStyleBackColor = true;
            this.rst1.Click += new System.EventHandler(this.rst1_Click);
            // 
            // rst2
            // 
            this.rst2.Location = new System.Drawing.Point(298, 60);
            this.rst2.Name = "rst2";
            this.rst2.Size = new System.Drawing.Size(45, 20);
            this.rst2.TabIndex = 6;
            this.rst2.Text = "Reset";
            this.rst2.UseVisualStyleBackColor = true;
            this.rst2.Click += new System.EventHandler(this.rst2_Click);
            // 
            // rst3
            // 
            this.rst3.Location = new System.Drawing.Point(298, 210);
            this.rst3.Name = "rst3";
            this.rst3.Size = new System.Drawing.Size(45, 20);
            this.rst3.TabIndex = 16;
            this.rst3.Text = "Reset";
            this.rst3.UseVisualStyleBackColor = true;
            this.rst3.Click += new System.EventHandler(this.rst3_Click);
            // 
            // sAmount1
            // 
            this.sAmount1.LargeChange = 20;
            this.sAmount1.Location = new System.Drawing.Point(103, 10);
            this.sAmount1.Maximum = 50;
            this.sAmount1.Minimum = 1;
            this.sAmount1.Name = "sAmount1";
            this.sAmount1.Size = new System.Drawing.Size(130, 42);
            this.sAmount1.SmallChange = 2;
            this.sAmount1.TabIndex = 1;
            this.sAmount1.TickFrequency = 10;
            this.sAmount1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount1.Value = 5;
            this.sAmount1.ValueChanged += new System.EventHandler(this.sAmount1_ValueChanged);
            this.sAmount1.Scroll += new System.EventHandler(this.sAmount1_ValueChanged);
            // 
            // sAmount2
            // 
            this.sAmount2.Location = new System.Drawing.Point(103, 60);
            this.sAmount2.Maximum = 1000;
            this.sAmount2.Minimum = 1;
            this.sAmount2.Name = "sAmount2";
            this.sAmount2.Size = new System.Drawing.Size(130, 42);
            this.sAmount2.TabIndex = 4;
            this.sAmount2.TickFrequency = 100;
            this.sAmount2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount2.Value = 100;
            this.sAmount2.ValueChanged += new System.EventHandler(this.sAmount2_ValueChanged);
            this.sAmount2.Scroll += new System.EventHandler(this.sAmount2_ValueChanged);
            // 
            // sAmount3
            // 
            this.sAmount3.Location = new System.Drawing.Point(103, 210);
            this.sAmount3.Maximum = 10000;
            this.sAmount3.Minimum = 1;
            this.sAmount3.Name = "sAmount3";
            this.sAmount3.Size = new System.Drawing.Size(130, 42);
            this.sAmount3.TabIndex = 14;
            this.sAmount3.TickFrequency = 1000;
            this.sAmount3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount3.Value = 1000;
            this.sAmount3.ValueChanged += new System.EventHandler(this.sAmount3_ValueChanged);
            this.sAmount3.Scroll += new System.EventHandler(this.sAmount3_ValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(396, 187);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 17);
            this.checkBox1.TabIndex = 21;
            this.checkBox1.Text = "Anti-Alias ";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(396, 210);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(66, 17);
            this.checkBox2.TabIndex = 22;
            this.checkBox2.Text = "Gradient";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(396, 233);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(62, 17);
            this.checkBox3.TabIndex = 23;
            this.checkBox3.Text = "Borders";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(74, 208);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 22);
            this.button1.TabIndex = 13;
            this.button1.Text = "?";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(353, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 150);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "1";
            this.groupBox1.Text = "Choose the shape:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sAmount7);
            this.groupBox2.Location = new System.Drawing.Point(97, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(53, 114);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "size";
            // 
            // sAmount7
            // 
            this.sAmount7.Location = new System.Drawing.Point(5, 18);
            this.sAmount7.Maximum = 300;
            this.sAmount7.Minimum = 1;
            this.sAmount7.Name = "sAmount7";
            this.sAmount7.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.sAmount7.Size = new System.Drawing.Size(42, 92);
            this.sAmount7.TabIndex = 18;
            this.sAmount7.TickFrequency = 30;
            this.sAmount7.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount7.Value = 20;
            this.sAmount7.Scroll += new System.EventHandler(this.sAmount7_Scroll);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(8, 92);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(82, 17);
            this.radioButton4.TabIndex = 4;
            this.radioButton4.Text = "Bezier Lines";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(8, 116);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(66, 17);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.Text = "Mix of all";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(8, 68);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(60, 17);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "Ellipses";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(8, 44);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(79, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Rectangles";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(68, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Triangles";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(86, 95);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(58, 10);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // rst4
            // 
            this.rst4.Location = new System.Drawing.Point(298, 160);
            this.rst4.Name = "rst4";
            this.rst4.Size = new System.Drawing.Size(45, 20);
            this.rst4.TabIndex = 12;
            this.rst4.Text = "Reset";
            this.rst4.UseVisualStyleBackColor = true;
            this.rst4.Click += new System.EventHandler(this.rst4_Click);
            // 
            // nAmount4
            // 
            this.nAmount4.Location = new System.Drawing.Point(236, 160);
            this.nAmount4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nAmount4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount4.Name = "nAmount4";
            this.nAmount4.Size = new System.Drawing.Size(56, 20);
            this.nAmount4.TabIndex = 11;
            this.nAmount4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount4.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nAmount4.ValueChanged += new System.EventHandler(this.nAmount4_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Overlay amount";
            // 
            // sAmount4
            // 
            this.sAmount4.Location = new System.Drawing.Point(103, 160);
            this.sAmount4.Maximum = 1000;
            this.sAmount4.Minimum = 1;
            this.sAmount4.Name = "sAmount4";
            this.sAmount4.Size = new System.Drawing.Size(130, 42);
            this.sAmount4.TabIndex = 10;
            this.sAmount4.TickFrequency = 100;
            this.sAmount4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount4.Value = 100;
            this.sAmount4.Scroll += new System.EventHandler(this.sAmount4_Scroll);
            // 
            // rst5
            // 
            this.rst5.Location = new System.Drawing.Point(298, 110);
            this.rst5.Name = "rst5";
            this.rst5.Size = new System.Drawing.Size(45, 20);
            this.rst5.TabIndex = 9;
            this.rst5.Text = "Reset";
            this.rst5.UseVisualStyleBackColor = true;
            this.rst5.Click += new System.EventHandler(this.rst5_Click);
            // 
            // nAmount5
            // 
            this.nAmount5.Location = new System.Drawing.Point(236, 110);
            this.nAmount5.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nAmount5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAmount5.Name = "nAmount5";
            this.nAmount5.Size = new System.Drawing.Size(56, 20);
            this.nAmount5.TabIndex = 8;
            this.nAmount5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount5.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nAmount5.ValueChanged += new System.EventHandler(this.nAmount5_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Drawing area height";
            // 
            // sAmount5
            // 
            this.sAmount5.Location = new System.Drawing.Point(103, 110);
            this.sAmount5.Maximum = 1000;
            this.sAmount5.Minimum = 1;
            this.sAmount5.Name = "sAmount5";
            this.sAmount5.Size = new System.Drawing.Size(130, 42);
            this.sAmount5.TabIndex = 7;
            this.sAmount5.TickFrequency = 100;
            this.sAmount5.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount5.Value = 100;
            this.sAmount5.Scroll += new System.EventHandler(this.sAmount5_Scroll);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(396, 256);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(79, 17);
            this.checkBox4.TabIndex = 24;
            this.checkBox4.Text = "Grey colors";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // rst6
            // 
            this.rst6.Location = new System.Drawing.Point(298, 260);
            this.rst6.Name = "rst6";
            this.rst6.Size = new System.Drawing.Size(45, 20);
            this.rst6.TabIndex = 19;
            this.rst6.Text = "Reset";
            this.rst6.UseVisualStyleBackColor = true;
            this.rst6.Click += new System.EventHandler(this.rst6_Click);
            // 
            // nAmount6
            // 
            this.nAmount6.Location = new System.Drawing.Point(236, 260);
            this.nAmount6.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nAmount6.Name = "nAmount6";
            this.nAmount6.Size = new System.Drawing.Size(56, 20);
            this.nAmount6.TabIndex = 18;
            this.nAmount6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAmount6.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.nAmount6.ValueChanged += new System.EventHandler(this.nAmount6_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1, 260);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 72;
            this.label6.Text = "Transparency level";
            // 
            // sAmount6
            // 
            this.sAmount6.Location = new System.Drawing.Point(103, 260);
            this.sAmount6.Maximum = 255;
            this.sAmount6.Name = "sAmount6";
            this.sAmount6.Size = new System.Drawing.Size(130, 42);
            this.sAmount6.TabIndex = 17;
            this.sAmount6.TickFrequency = 100;
            this.sAmount6.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sAmount6.Value = 128;
            this.sAmount6.Scroll += new System.EventHandler(this.sAmount6_Scroll);
            // 
            // KaleidoGenConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(518, 324);
            this.Controls.Add(this.rst6);
            this.Controls.Add(this.nAmount6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.sAmount6);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.rst5);
            this.Controls.Add(this.nAmount5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sAmount5);
            this.Controls.Add(this.rst4);
            this.Controls.Add(this.nAmount4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sAmount4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.sAmount3);
            this.Controls.Add(this.rst3);
            this.Controls.Add(this.rst2);
            this.Controls.Add(this.rst1);
            this.Controls.Add(this.nAmount3);
            this.Controls.Add(this.nAmount2);
            this.Controls.Add(this.nAmount1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.sAmount1);
            this.Controls.Add(this.sAmount2);
            this.Name = "KaleidoGenConfigDialog";
            this.Text = "KaleidoGen...";
            this.Controls.SetChildIndex(this.sAmount2, 0);
            this.Controls.SetChildIndex(this.sAmount1, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonReset, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.nAmount1, 0);
            this.Controls.SetChildIndex(this.nAmount2, 0);
            this.Controls.SetChildIndex(this.nAmount3, 0);
            this.Controls.SetChildIndex(this.rst1, 0);
            this.Controls.SetChildIndex(this.rst2, 0);
            this.Controls.SetChildIndex(this.rst3, 0);
            this.Controls.SetChildIndex(this.sAmount3, 0);
            this.Controls.SetChildIndex(this.checkBox1, 0);
            this.Controls.SetChildIndex(this.checkBox2, 0);
            this.Controls.SetChildIndex(this.checkBox3, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.sAmount4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.nAmount4, 0);
            this.Controls.SetChildIndex(this.rst4, 0);
            this.Controls.SetChildIndex(this.sAmount5, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.nAmount5, 0);
            this.Controls.SetChildIndex(this.rst5, 0);
            this.Controls.SetChildIndex(this.checkBox4, 0);
            this.Controls.SetChildIndex(this.sAmount6, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.nAmount6, 0);
            this.Controls.SetChildIndex(this.rst6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAmount6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sAmount6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Holds components that need disposal; Dispose checks it for null first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonReset;
        private Button rst1;
        private Button rst2;
        private Button rst3;
        private Label label1;
        private Label label2;
        private Label label5;
        /// <summary>
        /// nAmount1 to nAmount6 pair with sAmount1 to sAmount6, and each handler copies one into
        /// the other without a range check, so a pair's Minimum and Maximum must stay equal.
        /// </summary>
        private NumericUpDown nAmount1;
        private NumericUpDown nAmount2;
        private NumericUpDown nAmount3;
        /// <summary>
        /// Track bars 1 to 3 hook both ValueChanged and Scroll; track bars 4 to 6 hook only Scroll.
        /// </summary>
        private TrackBar sAmount1;
        private TrackBar sAmount2;
        /// <summary>
        /// checkBox1 to checkBox4 feed antia, fgrad, bordr and greyc, in that order.
        /// </summary>
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private Button button1;
        /// <summary>
        /// groupBox1 holds radioButton1 to radioButton5, which makes them one exclusive set, along
        /// with groupBox2 and the size track bar inside it.
        /// </summary>
        private GroupBox groupBox1;
        private RadioButton radioButton5;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Button rst4;
        private NumericUpDown nAmount4;
        private Label label3;
        private TrackBar sAmount4;
        private Button rst5;
        private NumericUpDown nAmount5;
        private Label label4;
        private TrackBar sAmount5;
        private CheckBox checkBox4;
        private Button rst6;
        private NumericUpDown nAmount6;
        private Label label6;
        private TrackBar sAmount6;
        private RadioButton radioButton4;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// The only source of amount7, read straight as an int from 1 to 300.
        /// </summary>
        private TrackBar sAmount7;
        private TrackBar sAmount3;
	}
}
