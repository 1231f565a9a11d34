using System;
using System.Windows.Forms;

namespace SBCommon
{
    /// <summary>
    /// A number box on a tool strip. Its presets are offered on the box's context menu.
    /// </summary>
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
            // AutoSize is off so the fixed width of 60 holds.
            AutoSize = false;
            Width = 60;
            NumericUpDown.ValueChanged += delegate(object sender, EventArgs e)
            {
                // The event is raised again with the host item as sender, not the inner box.
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
        }

        public event EventHandler ValueChanged;

        public NumericUpDown NumericUpDown
        {
            get { return (NumericUpDown)Control; }
        }

        public decimal Minimum
        {
            get { return NumericUpDown.Minimum; }
            set { NumericUpDown.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return NumericUpDown.Maximum; }
            set { NumericUpDown.Maximum = value; }
        }

        public decimal Value
        {
            get { return NumericUpDown.Value; }
            set { NumericUpDown.Value = value; }
        }

        public void SetPresets(decimal[] presets)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (decimal preset in presets)
            {
                // Each menu handler captures its own copy, so each item sets its own preset.
                decimal value = preset;
                // Choosing a preset outside Minimum to Maximum makes the Value setter throw.
                menu.Items.Add(value.ToString(), null, delegate { Value = value; });
            }
            // This replaces any earlier menu, so a second call drops the previous presets.
            NumericUpDown.ContextMenuStrip = menu;
        }
    }
}
