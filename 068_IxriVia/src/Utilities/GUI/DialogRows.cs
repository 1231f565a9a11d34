using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxriVia.Utilities.GUI
{
    /// <summary>
    /// Lays out the plug-in dialogs: one labelled control per row, then OK and Cancel.
    /// </summary>
    public static class DialogRows
    {
        public const int RowHeight = 28;

        public static T AddRow<T>(this Form form, string label, T control) where T : Control
        {
            // Each row adds a label and a control, so half the control count is the row index:
            // four controls put the next row at 8 + 2 * 28 = 64. Controls added any other way
            // shift this count.
            int top = 8 + (form.Controls.Count / 2) * RowHeight;
            form.Controls.Add(new Label { Text = label, Location = new Point(8, top + 3), Size = new Size(110, 20) });
            control.Location = new Point(120, top);
            control.Width = 120;
            form.Controls.Add(control);
            return control;
        }

        public static NumericUpDown AddNumber(this Form form, string label, decimal min, decimal max, decimal increment, int decimals, EventHandler changed)
        {
            var upDown = form.AddRow(label, new NumericUpDown { Minimum = min, Maximum = max, Increment = increment, DecimalPlaces = decimals });
            upDown.ValueChanged += changed;
            return upDown;
        }

        public static void AddButtons(this Form form)
        {
            // Starts 8 pixels lower than a row would: after two rows top is 72 and the client
            // height 104.
            int top = 16 + (form.Controls.Count / 2) * RowHeight;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(80, top), Size = new Size(75, 24) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(165, top), Size = new Size(75, 24) };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(250, top + 32);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
        }
    }
}
