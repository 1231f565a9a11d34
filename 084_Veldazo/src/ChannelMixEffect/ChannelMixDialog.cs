/*
 * Configuration dialog for a per-channel mix effect: four rows of controls (A, R, G, B) are
 * mirrored to and from a ChannelMixToken. InitDialogFromToken pushes each channel's options into
 * its row through SetControlSet, and LoadIntoTokenFromDialog reads them back through
 * LoadControlSet, then rebuilds the token's processing order from four order combo boxes. Event
 * handlers refresh slider labels, tick enable boxes automatically and call FinishTokenUpdate so
 * the base dialog sees each change. The order combos are kept as a permutation of the four
 * channels; the shared updatingOrder flag suppresses that repair logic while the code itself is
 * setting them.
 */
#region Using directives

using PaintDotNet.Effects;
using PaintDotNet;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

#endregion

namespace Veldazo.ChannelMixEffect
{
    public partial class ChannelMixDialog :
        EffectConfigDialog<ChannelMixEffect, ChannelMixToken>
    {
        /// <summary>
        /// Keyed by object so handlers can look up a slider's caption label directly from their
        /// sender argument.
        /// </summary>
        private Dictionary<object, Label> trackBarLabelPair;
        /// <summary>
        /// The four order combos in slot order; slot i becomes token.processOrder[i].
        /// </summary>
        private ComboBox[] processOrder;
        /// <summary>
        /// Captured by CreateInitialToken so the constructor can populate the controls from it.
        /// </summary>
        private ChannelMixToken initToken;
        /// <summary>
        /// True while code changes order combos, so ChannelOrder_SelectedIndexChanged skips its
        /// duplicate repair during intermediate states.
        /// </summary>
        private bool updatingOrder;

        #region Constructor and Initializer

        public ChannelMixDialog()
        {
            //
            // Required for Windows Form Designer support
            //         
            this.InitializeComponent();

            this.processOrder = new ComboBox[] { this.cbFirst, this.cbSecond, this.cbThird, this.cbForth };

            this.cbSrcA.DataSource = Enum.GetValues(typeof(SourceEnum));
            this.cbSrcR.DataSource = Enum.GetValues(typeof(SourceEnum));
            this.cbSrcG.DataSource = Enum.GetValues(typeof(SourceEnum));
            this.cbSrcB.DataSource = Enum.GetValues(typeof(SourceEnum));

            this.cbFirst.DataSource = Enum.GetValues(typeof(ChannelsEnum));
            this.cbSecond.DataSource = Enum.GetValues(typeof(ChannelsEnum));
            this.cbThird.DataSource = Enum.GetValues(typeof(ChannelsEnum));
            this.cbForth.DataSource = Enum.GetValues(typeof(ChannelsEnum));

            this.trackBarLabelPair = new System.Collections.Generic.Dictionary<object, Label>() 
            {
                { this.tbSetA, this.lblSetA },
                { this.tbSetR, this.lblSetR },
                { this.tbSetG, this.lblSetG },
                { this.tbSetB, this.lblSetB },
                { this.tbAddA, this.lblAddA },
                { this.tbAddR, this.lblAddR },
                { this.tbAddG, this.lblAddG },
                { this.tbAddB, this.lblAddB },
                { this.tbScaleA, this.lblScaleA },
                { this.tbScaleR, this.lblScaleR },
                { this.tbScaleG, this.lblScaleG },
                { this.tbScaleB, this.lblScaleB }
            };

            xbEnAddA.Checked =
            xbEnAddR.Checked =
            xbEnAddG.Checked =
            xbEnAddB.Checked = true;

            // InitDialogFromToken dereferences the token, so initToken must already be assigned by
            // CreateInitialToken when this runs.
            InitDialogFromToken(this.initToken);

            // Any ValueChanged raised by SetControlSet for add or scale sliders ticks enable boxes
            // via ADD_Change and SCALE_Change; clearing them here undoes that, so the dialog opens
            // with all channels and options disabled.
            xbEnScaleA.Checked =
            xbEnScaleR.Checked =
            xbEnScaleG.Checked =
            xbEnScaleB.Checked = false;

            xbEnA.Checked =
            xbEnR.Checked =
            xbEnG.Checked =
            xbEnB.Checked = false;

            xbEnAddA.Checked =
            xbEnAddR.Checked =
            xbEnAddG.Checked =
            xbEnAddB.Checked = false;
        }

        protected override ChannelMixToken CreateInitialToken()
        {
            this.initToken = new ChannelMixToken();
            return this.initToken;
        }

        #endregion

        #region View and Control Logic

        /// <summary>
        /// Copies one channel's options into its row of controls.
        /// </summary>
        private void SetControlSet(ChannelOptions copt, CheckBox en, ComboBox src, TrackBar set, TrackBar add, TrackBar scale, CheckBox invert, CheckBox enAdd, CheckBox enScale)
        {
            en.Checked = copt.enable;
            // Assumes SourceEnum values run 0, 1, 2, … so the enum value equals its position in
            // the Enum.GetValues list bound as DataSource.
            src.SelectedIndex = (int)copt.source;
            invert.Checked = copt.invert;
            enAdd.Checked = copt.addEn;
            enScale.Checked = copt.scaleEn;
            set.Value = copt.set;
            // Labels are written explicitly because ValueChanged fires only when the value
            // actually changes, so an unchanged slider would otherwise keep a stale caption.
            this.trackBarLabelPair[set].Text = string.Format("set ({0})", copt.set);
            add.Value = copt.add;
            this.trackBarLabelPair[add].Text = string.Format("add ({0})", copt.add);
            // Maps the scale range 0..MAXSCALE onto slider positions 0..TRACKBARMAX (300); a scale
            // equal to MAXSCALE lands at 300.
            scale.Value = (int)(copt.scale / ChannelOptions.MAXSCALE * TRACKBARMAX);
            this.trackBarLabelPair[scale].Text = string.Format("scale ({0})", copt.scale);
        }

        /// <summary>
        /// Reads one row of controls back into a channel's options.
        /// </summary>
        private void LoadControlSet(ChannelOptions copt, CheckBox en, ComboBox src, TrackBar set, TrackBar add, TrackBar scale, CheckBox invert, CheckBox enAdd, CheckBox enScale)
        {
            copt.enable = en.Checked;
            // When the channel is disabled, only the enable flag is written; the token's other
            // fields keep their previous values.
            if (copt.enable)
            {
                copt.source = (SourceEnum)src.SelectedIndex;
                copt.set = set.Value;
                copt.add = add.Value;
                // Inverse of the mapping in SetControlSet: position 300 gives MAXSCALE, position 0
                // gives 0.
                copt.scale = scale.Value * ChannelOptions.MAXSCALE / TRACKBARMAX;
                copt.invert = invert.Checked;
                copt.addEn = enAdd.Checked;
                copt.scaleEn = enScale.Checked;
            } 
        }

        protected override void InitDialogFromToken(ChannelMixToken token)
        {
            SetControlSet(token.A, this.xbEnA, this.cbSrcA, this.tbSetA, this.tbAddA, this.tbScaleA, this.xbInvA, this.xbEnAddA, this.xbEnScaleA);
            SetControlSet(token.R, this.xbEnR, this.cbSrcR, this.tbSetR, this.tbAddR, this.tbScaleR, this.xbInvR, this.xbEnAddR, this.xbEnScaleR);
            SetControlSet(token.G, this.xbEnG, this.cbSrcG, this.tbSetG, this.tbAddG, this.tbScaleG, this.xbInvG, this.xbEnAddG, this.xbEnScaleG);
            SetControlSet(token.B, this.xbEnB, this.cbSrcB, this.tbSetB, this.tbAddB, this.tbScaleB, this.xbInvB, this.xbEnAddB, this.xbEnScaleB);
            // Combos are set one at a time, so pairs briefly hold duplicates; the flag stops the
            // change handler from "repairing" them midway.
            this.updatingOrder = true;
            this.cbFirst.SelectedIndex = (int)token.processOrder[0].channel;
            this.cbSecond.SelectedIndex = (int)token.processOrder[1].channel;
            this.cbThird.SelectedIndex = (int)token.processOrder[2].channel;
            this.cbForth.SelectedIndex = (int)token.processOrder[3].channel;
            this.updatingOrder = false;
        }

        protected override void LoadIntoTokenFromDialog(ChannelMixToken token)
        {
            LoadControlSet(token.A, this.xbEnA, this.cbSrcA, this.tbSetA, this.tbAddA, this.tbScaleA, this.xbInvA, this.xbEnAddA, this.xbEnScaleA);
            LoadControlSet(token.R, this.xbEnR, this.cbSrcR, this.tbSetR, this.tbAddR, this.tbScaleR, this.xbInvR, this.xbEnAddR, this.xbEnScaleR);
            LoadControlSet(token.G, this.xbEnG, this.cbSrcG, this.tbSetG, this.tbAddG, this.tbScaleG, this.xbInvG, this.xbEnAddG, this.xbEnScaleG);
            LoadControlSet(token.B, this.xbEnB, this.cbSrcB, this.tbSetB, this.tbAddB, this.tbScaleB, this.xbInvB, this.xbEnAddB, this.xbEnScaleB);
            // Points each processOrder slot at the options object of the channel chosen in that
            // slot's combo; a combo with no valid selection matches no case and leaves its slot
            // unchanged.
            for (int i = 0; i < 4; i++)
            { 
                switch ((ChannelsEnum)processOrder[i].SelectedIndex)
                {
                    case ChannelsEnum.Alpha:
                        token.processOrder[i] = token.A;
                        break;
                    case ChannelsEnum.Red: 
                        token.processOrder[i] = token.R;
                        break;
                    case ChannelsEnum.Green: 
                        token.processOrder[i] = token.G;
                        break;
                    case ChannelsEnum.Blue: 
                        token.processOrder[i] = token.B;
                        break;
                }
            }
        }

        #endregion

        #region Event Handling 

        private void SET_Change(object sender, EventArgs e)
        {
            trackBarLabelPair[sender].Text = string.Format("set ({0})", ((TrackBar)sender).Value);
            FinishTokenUpdate();
        }

        private void ADD_Change(object sender, EventArgs e)
        {
            // Moving an add slider ticks both its add-enable box and the channel's enable box, so
            // dragging alone activates the adjustment.
            if(sender == this.tbAddA)
            {
                this.xbEnAddA.Checked = true;
                this.xbEnA.Checked = true;
            }
            else if (sender == this.tbAddR)
            {
                this.xbEnAddR.Checked = true;
                this.xbEnR.Checked = true;
            }
            else if (sender == this.tbAddG)
            {
                this.xbEnAddG.Checked = true;
                this.xbEnG.Checked = true;
            }
            else if (sender == this.tbAddB)
            {
                this.xbEnAddB.Checked = true;
                this.xbEnB.Checked = true;
            }
            trackBarLabelPair[sender].Text = string.Format("add ({0})", ((TrackBar)sender).Value);
            FinishTokenUpdate();
        }

        private void SCALE_Change(object sender, EventArgs e)
        {
            // Same auto-enable rule as ADD_Change, applied to scale.
            if (sender == this.tbScaleA)
            {
                this.xbEnScaleA.Checked = true;
                this.xbEnA.Checked = true;
            }
            else if (sender == this.tbScaleR)
            {
                this.xbEnScaleR.Checked = true;
                this.xbEnR.Checked = true;
            }
            else if (sender == this.tbScaleG)
            {
                this.xbEnScaleG.Checked = true;
                this.xbEnG.Checked = true;
            }
            else if (sender == this.tbScaleB)
            {
                this.xbEnScaleB.Checked = true;
                this.xbEnB.Checked = true;
            }
            // Shows the converted scale, not the raw position, with two decimals.
            trackBarLabelPair[sender].Text = string.Format("scale ({0:f2})", ((TrackBar)sender).Value * ChannelOptions.MAXSCALE / TRACKBARMAX);
            FinishTokenUpdate();
        }

        private void Enabled_Click(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void Src_Changed(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (sender == this.btnOk)
            {
                // Pushes the final control state before the dialog closes with OK.
                FinishTokenUpdate();
                DialogResult = DialogResult.OK;
                Close();
            }
            if (sender == this.btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Shared by every reset button and the form's own Click; each block tests the sender, so
        /// btnReset matches all blocks, btnResetX matches one channel's blocks, and a per-field
        /// button matches one slider.
        /// </summary>
        private void RESET_Click(object sender, EventArgs e)
        {
            if (sender == this.btnReset_A_SET || sender == btnResetA || sender == btnReset)
            {
                this.tbSetA.Value = 0;
            }
            if (sender == this.btnReset_R_SET || sender == btnResetR || sender == btnReset)
            {
                this.tbSetR.Value = 0;
            }
            if (sender == this.btnReset_G_SET || sender == btnResetG || sender == btnReset)
            {
                this.tbSetG.Value = 0;
            }
            if (sender == this.btnReset_B_SET || sender == btnResetB || sender == btnReset)
            {
                this.tbSetB.Value = 0;
            }

            if (sender == this.btnReset_A_ADD || sender == btnResetA || sender == btnReset)
            {
                this.tbAddA.Value = 0;
            }
            if (sender == this.btnReset_R_ADD || sender == btnResetR || sender == btnReset)
            {
                this.tbAddR.Value = 0;
            }
            if (sender == this.btnReset_G_ADD || sender == btnResetG || sender == btnReset)
            {
                this.tbAddG.Value = 0;
            }
            if (sender == this.btnReset_B_ADD || sender == btnResetB || sender == btnReset)
            {
                this.tbAddB.Value = 0;
            }

            if (sender == this.btnReset_A_SCL || sender == btnResetA || sender == btnReset)
            {
                // Position TRACKBARMAX / MAXSCALE converts back through LoadControlSet to a scale
                // of about 1, which is this reset's neutral value.
                this.tbScaleA.Value = (int)(TRACKBARMAX / ChannelOptions.MAXSCALE);
            }
            if (sender == this.btnReset_R_SCL || sender == btnResetR || sender == btnReset)
            {
                this.tbScaleR.Value = (int)(TRACKBARMAX / ChannelOptions.MAXSCALE);
            }
            if (sender == this.btnReset_G_SCL || sender == btnResetG || sender == btnReset)
            {
                this.tbScaleG.Value = (int)(TRACKBARMAX / ChannelOptions.MAXSCALE);
            }
            if (sender == this.btnReset_B_SCL || sender == btnResetB || sender == btnReset)
            {
                this.tbScaleB.Value = (int)(TRACKBARMAX / ChannelOptions.MAXSCALE);
            }

            // These run after the slider resets because resetting add and scale sliders can tick
            // enable boxes through their handlers; clearing them here undoes that for
            // whole-channel and full resets. A single per-field reset leaves those auto-ticks in
            // place.
            if (sender == this.btnResetA || sender == btnReset)
            {
                this.cbSrcA.SelectedItem = SourceEnum.Default;
                this.xbEnA.Checked = this.xbEnAddA.Checked = this.xbEnScaleA.Checked = this.xbInvA.Checked = false;
            }
            if (sender == this.btnResetR || sender == btnReset)
            {
                this.cbSrcR.SelectedItem = SourceEnum.Default;
                this.xbEnR.Checked = this.xbEnAddR.Checked = this.xbEnScaleR.Checked = this.xbInvR.Checked = false;
            }
            if (sender == this.btnResetG || sender == btnReset)
            {
                this.cbSrcG.SelectedItem = SourceEnum.Default;
                this.xbEnG.Checked = this.xbEnAddG.Checked = this.xbEnScaleG.Checked = this.xbInvG.Checked = false;
            }
            if (sender == this.btnResetB || sender == btnReset)
            {
                this.cbSrcB.SelectedItem = SourceEnum.Default;
                this.xbEnB.Checked = this.xbEnAddB.Checked = this.xbEnScaleB.Checked = this.xbInvB.Checked = false;
            }

            if (sender == btnReset)
            {
                this.updatingOrder = true;
                // Default order is indices 1, 2, 3, 0: the first entry of the channel list goes
                // last.
                this.cbFirst.SelectedIndex = 1;
                this.cbSecond.SelectedIndex = 2;
                this.cbThird.SelectedIndex = 3;
                this.cbForth.SelectedIndex = 0;
                this.updatingOrder = false;
            }

            FinishTokenUpdate();
        }

        #endregion

        /// <summary>
        /// Keeps the four order combos a permutation: when a slot picks a channel another slot
        /// already holds, that other slot gets the one channel left unused.
        /// </summary>
        private void ChannelOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingOrder)
                return;
            this.updatingOrder = true;
            // Index into ChannelsEnum; the used array assumes it lies in 0..3.
            int newIndex = ((ComboBox)sender).SelectedIndex;
            int findIndex = -1;
            int thisIndex = 0;
            if (sender == this.cbFirst) thisIndex = 0;
            if (sender == this.cbSecond) thisIndex = 1;
            if (sender == this.cbThird) thisIndex = 2;
            if (sender == this.cbForth) thisIndex = 3;

            var used = new bool[4];
            int i;
            for (i = 0; i < 4; i++)
            {
                // A slot without a selection (-1), as during initial data binding, ends the scan
                // rather than indexing used with -1.
                if (this.processOrder[i].SelectedIndex == -1) break;
                used[this.processOrder[i].SelectedIndex] = true;
                if (this.processOrder[i].SelectedIndex == newIndex && i != thisIndex) findIndex = i;
            }
            // Example: order [1,2,3,0], slot 0 changed to 3 gives [3,2,3,0]; used marks 3, 2 and
            // 0, findIndex is 2, the only unused index is 1, so slot 2 becomes 1, yielding
            // [3,2,1,0], effectively a swap.
            if (findIndex != -1)
            {
                for (i = 0; i < 4; i++)
                {
                    if (!used[i])
                    {
                        this.processOrder[findIndex].SelectedIndex = i;
                    }
                }
            }
            // The flag was set so the fix-up assignment above, which raises this handler again,
            // returns at once instead of recursing.
            this.updatingOrder = false;

            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Rotates the order one slot right, [a,b,c,d] becoming [d,a,b,c]; each of the three arrow
        /// labels performs the same rotation regardless of which was clicked.
        /// </summary>
        private void ShiftChannelRight_Click(object sender, EventArgs e)
        {
            int tmp = this.processOrder[3].SelectedIndex;
            // During the shifts two slots briefly hold the same channel; the flag keeps the repair
            // handler from altering them.
            this.updatingOrder = true;
            this.processOrder[3].SelectedIndex = this.processOrder[2].SelectedIndex;
            this.processOrder[2].SelectedIndex = this.processOrder[1].SelectedIndex;
            this.processOrder[1].SelectedIndex = this.processOrder[0].SelectedIndex;
            this.processOrder[0].SelectedIndex = tmp;
            this.updatingOrder = false;
            this.FinishTokenUpdate();
        }
    }
}
