// Stand-in for the host editor's API: the plain dialog generated for a property-based effect, one
// labelled control per property (slider and number box, check box, list, text box, colour button,
// a pad with X and Y sliders for a 2-D vector).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    public sealed class PropertyBasedEffectConfigDialog : EffectConfigDialog
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private readonly FlowLayoutPanel buttons;

        public PropertyBasedEffectConfigDialog(PropertyCollection props, ControlInfo configUI, string title)
        {
            Text = title;
            theEffectToken = new PropertyBasedEffectConfigToken(props);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(8);
            panel.WrapContents = false;
            // OK and Cancel stay in view below the column, which scrolls.
            Panel scroller = new Panel { AutoScroll = true, Dock = DockStyle.Fill };
            scroller.Controls.Add(panel);
            Controls.Add(scroller);
            foreach (PropertyControlInfo info in configUI.Controls)
            {
                AddControl(info);
            }
            buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, Dock = DockStyle.Bottom, Padding = new Padding(8, 0, 8, 8) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // A dialog shown modeless (054 Effects Lab) closes only when told to.
            ok.Click += (s, e) => Close();
            cancel.Click += (s, e) => Close();
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private PropertyBasedEffectConfigToken Token { get { return (PropertyBasedEffectConfigToken)theEffectToken; } }

        // Each control writes straight into the current token's property, then tells the host.
        private void Set(string name, object value)
        {
            Property property = Token.GetProperty(name);
            if (!Equals(property.Value, value))
            {
                property.Value = value;
                FinishTokenUpdate();
            }
        }

        private void AddControl(PropertyControlInfo info)
        {
            Property property = info.Property;
            string name = property.Name;
            string displayName = (string)info.GetValue(ControlInfoPropertyNames.DisplayName) ?? name;
            string description = (string)info.GetValue(ControlInfoPropertyNames.Description);
            if (!string.IsNullOrEmpty(displayName))
            {
                panel.Controls.Add(new Label { Text = displayName, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            }
            if (!string.IsNullOrEmpty(description) && !(property is BooleanProperty))
            {
                panel.Controls.Add(new Label { Text = description, AutoSize = true });
            }
            Control control;
            if (property is BooleanProperty)
            {
                CheckBox box = new CheckBox { Text = description ?? displayName, AutoSize = true, Tag = name };
                box.CheckedChanged += (s, e) => Set(name, box.Checked);
                control = box;
            }
            else if (property is StaticListChoiceProperty)
            {
                StaticListChoiceProperty list = (StaticListChoiceProperty)property;
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, Tag = name };
                combo.Items.AddRange(list.ValueChoices.Select(v => info.GetValueDisplayName(v)).ToArray());
                combo.SelectedIndexChanged += (s, e) => Set(name, list.ValueChoices[combo.SelectedIndex]);
                control = combo;
            }
            else if (property is StringProperty)
            {
                TextBox text = new TextBox { Width = 260, Tag = name, MaxLength = ((StringProperty)property).MaxLength };
                text.TextChanged += (s, e) => Set(name, text.Text);
                control = text;
            }
            else if (property is DoubleVectorProperty)
            {
                control = new DoubleVectorControl(info, value => Set(name, value)) { Tag = name };
            }
            else if (info.ControlType == PropertyControlType.ColorWheel)
            {
                // A button that opens the system colour dialog, where the host's dialog shows a
                // colour wheel.
                Button button = new Button { Width = 260, Tag = name, Text = "Colour..." };
                button.Click += (s, e) =>
                {
                    using (ColorDialog dialog = new ColorDialog { Color = Color.FromArgb(Convert.ToInt32(Token.GetProperty(name).Value) | unchecked((int)0xff000000)) })
                    {
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            Set(name, dialog.Color.ToArgb() & 0xffffff);
                        }
                    }
                };
                control = button;
            }
            else
            {
                control = NumberControl(info, name);
            }
            panel.Controls.Add(control);
        }

        // A slider and a number box for an Int32Property or a DoubleProperty.
        private Control NumberControl(PropertyControlInfo info, string name)
        {
            Property property = info.Property;
            bool isDouble = property is DoubleProperty;
            int places = isDouble ? Convert.ToInt32(info.GetValue(ControlInfoPropertyNames.DecimalPlaces) ?? 2) : 0;
            double scale = Math.Pow(10, places);
            double min = isDouble ? ((DoubleProperty)property).MinValue : ((Int32Property)property).MinValue;
            double max = isDouble ? ((DoubleProperty)property).MaxValue : ((Int32Property)property).MaxValue;
            // No reset-to-default button here, unlike the host's slider rows.
            Panel row = new Panel { Size = new Size(340, 48), Tag = name };
            NumericUpDown number = new NumericUpDown
            {
                DecimalPlaces = places,
                Minimum = (decimal)Math.Max(min, -1e9),
                Maximum = (decimal)Math.Min(max, 1e9),
                Increment = Convert.ToDecimal(info.GetValue(ControlInfoPropertyNames.UpDownIncrement) ?? (isDouble ? 0.01 : 1)),
                Value = Convert.ToDecimal(property.Value),
                Location = new Point(264, 4),
                Width = 72
            };
            TrackBar slider = new TrackBar
            {
                Minimum = (int)Math.Max(min * scale, -1e9),
                Maximum = (int)Math.Min(max * scale, 1e9),
                // Mono's TrackBar reports its value when its window is made: it must be the token's.
                Value = (int)Math.Round(Convert.ToDouble(property.Value) * scale),
                TickStyle = TickStyle.None,
                Location = new Point(0, 0),
                Width = 260
            };
            bool syncing = false;
            Action<decimal> sync = value =>
            {
                if (syncing) return;
                syncing = true;
                number.Value = value;
                slider.Value = (int)Math.Round((double)value * scale);
                syncing = false;
                Set(name, isDouble ? (object)(double)value : (int)value);
            };
            number.ValueChanged += (s, e) => sync(number.Value);
            slider.ValueChanged += (s, e) => sync((decimal)(slider.Value / scale));
            row.Controls.Add(slider);
            row.Controls.Add(number);
            return row;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            PropertyBasedEffectConfigToken token = (PropertyBasedEffectConfigToken)effectToken;
            foreach (Control control in panel.Controls)
            {
                string name = control.Tag as string;
                if (name == null)
                {
                    continue;
                }
                Property property = token.GetProperty(name);
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = (bool)property.Value;
                }
                else if (control is ComboBox)
                {
                    ((ComboBox)control).SelectedIndex = Array.IndexOf(((StaticListChoiceProperty)property).ValueChoices, property.Value);
                }
                else if (control is TextBox)
                {
                    ((TextBox)control).Text = (string)property.Value;
                }
                else if (control is DoubleVectorControl)
                {
                    ((DoubleVectorControl)control).SetValue((Pair<double, double>)property.Value);
                }
                else if (control is Panel)
                {
                    ((NumericUpDown)control.Controls[1]).Value = Convert.ToDecimal(property.Value);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sized once laid out: the column scrolls within the screen's height.
            ClientSize = new Size(panel.Width + SystemInformation.VerticalScrollBarWidth, Math.Min(panel.Height, Screen.PrimaryScreen.WorkingArea.Height - 120) + buttons.Height);
        }
    }
}
