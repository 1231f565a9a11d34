using System;
using System.Drawing;
using System.Windows.Forms;

using CustomBrushesMini.Helpers;

using SBCommon;

namespace CustomBrushesMini.Controls
{
    /// <summary>
    /// The toolbar only raises events for settings and actions. Listeners do the actual work.
    /// </summary>
    public class CBToolbar : ToolStrip
    {
        public event EventHandler UndoRequested;
        public event EventHandler RedoRequested;
        public event EventHandler ResetRequested;
        public event EventHandler AddBrushRequested;

        /// <summary>
        /// The getter returns a fresh snapshot on every call, so edits to it reach the controls
        /// only when assigned back. Setting values also fires the controls' change handlers.
        /// </summary>
        public BrushSettings BrushConfig
        {
            get {
                BrushSettings toReturn = new BrushSettings();
                toReturn.BrushSize = (int)nudBrushSize.Value;
                toReturn.BrushSpeed = (int)nudSpeed.Value;
                // The combo holds mode names, so the selected item is the name string.
                toReturn.BrushType = (string)cbBrushMode.SelectedItem;
                toReturn.BrushColour = bColourChange.BackColor;
                return toReturn;
            }
            set {
                nudBrushSize.Value = (decimal)value.BrushSize;
                nudSpeed.Value = (decimal)value.BrushSpeed;
                cbBrushMode.SelectedItem = value.BrushType;
                bColourChange.BackColor = value.BrushColour;
                // ForeColor matches BackColor so the "Colour" text is hidden and the button shows
                // only a colour swatch.
                bColourChange.ForeColor = value.BrushColour;
            }
        }

        public event EventHandler BrushConfigChanged;
        private void OnBrushConfigChanged()
        {
            if (BrushConfigChanged != null)
                BrushConfigChanged(this, new EventArgs());
        }

        private ToolStripNumericUpDown nudBrushSize;
        private ToolStripComboBox cbBrushMode;
        private ToolStripNumericUpDown nudSpeed;

        private ToolStripButton bUndo;
        private ToolStripButton bRedo;
        private ToolStripButton bReset;
        private ToolStripButton bColourChange;
        private ToolStripButton bAddBrush;

        public CBToolbar() : base()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;

            // Brush size controls
                Items.Add(new ToolStripSeparator());
                Items.Add(new ToolStripLabel("Brush size:"));
                nudBrushSize = new ToolStripNumericUpDown();
                // Minimum and maximum are set before the presets and before the change handler is
                // attached.
                nudBrushSize.Minimum = 2; nudBrushSize.Maximum = 600; // Min/max
                nudBrushSize.SetPresets(new decimal[]{20,50,80,100,200,350,500}); // Presets

                // Occurs when brush size is changed
                nudBrushSize.ValueChanged += new EventHandler(brushSetting_ValueChanged);
                Items.Add(nudBrushSize);

            // Brush type controls
                Items.Add(new ToolStripSeparator());
                Items.Add(new ToolStripLabel("Brush mode:"));
                cbBrushMode = new ToolStripComboBox();
                cbBrushMode.DropDownStyle = ComboBoxStyle.DropDownList;
                // Only the names are kept, in GetBrushModes order. The toolbar's mode name is
                // later matched against these strings.
                for (int i = 0; i < ModeDirectory.GetBrushModes().Length; ++i)
                    cbBrushMode.Items.Add(ModeDirectory.GetBrushModes()[i].GetName()); // Add all modes
                // This is selected before the handler is attached, so the initial choice does not
                // raise BrushConfigChanged.
                cbBrushMode.SelectedIndex = 0;

                // Occurs when brush mode is changed
                cbBrushMode.SelectedIndexChanged += new EventHandler(brushSetting_ValueChanged);
                Items.Add(cbBrushMode);

                Items.Add(new ToolStripSeparator());

                // Colour change button
                bColourChange = new ToolStripButton();
                bColourChange.Text = "Colour";
                // This matches the BrushConfig setter, which keeps ForeColor equal to BackColor.
                bColourChange.BackColor = Color.Black;
                bColourChange.ForeColor = Color.Black;
                bColourChange.Click += new EventHandler(bColourChange_Click);
                Items.Add(bColourChange);

            // Speed controls
                Items.Add(new ToolStripSeparator());
                Items.Add(new ToolStripLabel("Speed:"));
                nudSpeed = new ToolStripNumericUpDown();
                nudSpeed.Minimum = 1; nudSpeed.Maximum = 100; // Min/max
                nudSpeed.SetPresets(new decimal[] { 1, 20, 40, 60, 80, 100 }); // Presets

                nudSpeed.ValueChanged += new EventHandler(brushSetting_ValueChanged);
                Items.Add(nudSpeed);

            // Undo/redo/reset buttons
                Items.Add(new ToolStripSeparator());
                bUndo = new ToolStripButton("Undo", Properties.Resources.arrow_undo);
                bUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
                bUndo.Click += new EventHandler(bUndo_Click);
                Items.Add(bUndo);

                bRedo = new ToolStripButton("Redo", Properties.Resources.arrow_redo);
                bRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
                bRedo.Click += new EventHandler(bRedo_Click);
                Items.Add(bRedo);

                bReset = new ToolStripButton("Reset", Properties.Resources.arrow_left);
                bReset.DisplayStyle = ToolStripItemDisplayStyle.Image;
                bReset.Click += new EventHandler(bReset_Click);
                Items.Add(bReset);

            // Add brush button
                Items.Add(new ToolStripSeparator());
                bAddBrush = new ToolStripButton("Add Brush", Properties.Resources.cog_add);
                bAddBrush.Click += new EventHandler(bAddBrush_Click);
                Items.Add(bAddBrush);
        }

        // Displays colour dialog to change brush colour
        private void bColourChange_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();

            // The dialog opens on the current brush colour.
            cd.Color = this.BrushConfig.BrushColour;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                BrushSettings bs = BrushConfig;
                bs.BrushColour = cd.Color;
                // Picking a colour switches the mode to "Mask", the mode that tints brushes. This
                // string must match MaskMode.GetName.
                bs.BrushType = "Mask";
                BrushConfig = bs;
            }

            // This is raised even when the dialog is cancelled. If the mode changed above, the
            // combo's handler has already raised it once, so listeners may see it twice.
            OnBrushConfigChanged();
        }

        // Event handlers raise the matching request events
        private void bUndo_Click(object sender, EventArgs e)
        {
            if (UndoRequested != null)
                UndoRequested(this, new EventArgs());
        }

        private void bRedo_Click(object sender, EventArgs e)
        {
            if (RedoRequested != null)
                RedoRequested(this, new EventArgs());
        }

        private void bReset_Click(object sender, EventArgs e)
        {
            if (ResetRequested != null)
                ResetRequested(this, new EventArgs());
        }

        private void bAddBrush_Click(object sender, EventArgs e)
        {
            if (AddBrushRequested != null)
                AddBrushRequested(this, new EventArgs());
        }

        /// <summary>
        /// Size, mode and speed all share this handler, so listeners cannot tell which one changed.
        /// </summary>
        private void brushSetting_ValueChanged(object sender, EventArgs e)
        {
            OnBrushConfigChanged();
        }
    }
}
