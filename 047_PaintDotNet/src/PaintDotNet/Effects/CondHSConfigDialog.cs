using System;
using System.Drawing;
using System.Windows.Forms;
using TELSABEX.Controls;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Edits a CondHSConfigToken: the hue band (on the hue wheel, left button lower bound, right
    /// button upper, or in the boxes), the saturation band, and the hue, saturation and lightness
    /// actions. The first band is centred on the primary colour's hue, and the first hue shift
    /// takes it to the secondary colour's hue.
    /// </summary>
    public class CondHSConfigDialog
        : PaintDotNet.Effects.EffectConfigDialog
    {
        private HueWheelControl hueWheel;
        private NumericUpDown lowerHueUpDown;
        private NumericUpDown upperHueUpDown;
        private NumericUpDown lowerSatUpDown;
        private NumericUpDown upperSatUpDown;
        private ComboBox hueActionComboBox;
        private NumericUpDown hueParamUpDown;
        private NumericUpDown satParamUpDown;
        private ComboBox lActionComboBox;
        private NumericUpDown lParamUpDown;
        private Button okButton;
        private Button cancelButton;
        private bool initializing;

        public CondHSConfigDialog(ColorBgra primary, ColorBgra secondary)
        {
            // Only the hue is used, so s and v are overwritten freely.
            double h1 = 0, h2 = 0, s = 0, v = 0;
            CondHSAdjustment.ObnozoRGBtoHSV(primary.R, primary.G, primary.B, ref h1, ref s, ref v);
            CondHSAdjustment.ObnozoRGBtoHSV(secondary.R, secondary.G, secondary.B, ref h2, ref s, ref v);
            // Only a non-negative primary hue replaces the token; otherwise theEffectToken stays
            // as it was.
            if (h1 >= 0)
            {
                // For example, primary hue 100 and secondary 160 give the band 70 to 130 and a
                // shift of 60. A negative secondary hue gives a shift of 0.
                theEffectToken = new CondHSConfigToken(CondHSAdjustment.AngleConstrain(h1 - 30),
                    CondHSAdjustment.AngleConstrain(h1 + 30), h2 >= 0 ? CondHSAdjustment.AngleConstrain(h2 - h1) : 0);
            }
            InitializeComponent();
            InitDialogFromToken(theEffectToken);
        }

        private void InitializeComponent()
        {
            this.hueWheel = new HueWheelControl();
            this.hueActionComboBox = new ComboBox();
            this.lActionComboBox = new ComboBox();
            this.okButton = new Button();
            this.cancelButton = new Button();

            this.hueWheel.Location = new Point(8, 8);
            this.hueWheel.LowerAngleChanged += (angle) => this.lowerHueUpDown.Value = (decimal)angle;
            this.hueWheel.UpperAngleChanged += (angle) => this.upperHueUpDown.Value = (decimal)angle;
            this.Controls.Add(this.hueWheel);

            this.lowerHueUpDown = AddNumber("Hue from:", 0, 0, 360);
            this.upperHueUpDown = AddNumber("Hue to:", 1, 0, 360);
            this.lowerSatUpDown = AddNumber("Saturation from (%):", 2, 0, 100);
            this.upperSatUpDown = AddNumber("Saturation to (%):", 3, 0, 100);
            this.Controls.Add(new Label() { Text = "Hue:", Bounds = new Rectangle(240, 127, 130, 18) });
            this.hueActionComboBox.SetBounds(372, 124, 140, 22);
            this.hueActionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.hueActionComboBox.Items.AddRange(new object[] { "Keep", "Shift by", "Set to", "Vertical gradient", "Horizontal gradient" });
            this.hueActionComboBox.SelectedIndexChanged += this.OnChanged;
            this.hueParamUpDown = AddNumber("Hue (degrees):", 5, -360, 360);
            this.satParamUpDown = AddNumber("Saturation (%):", 6, 0, 400);
            this.Controls.Add(new Label() { Text = "Lightness:", Bounds = new Rectangle(240, 217, 130, 18) });
            this.lActionComboBox.SetBounds(372, 214, 140, 22);
            this.lActionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lActionComboBox.Items.AddRange(new object[] { "Keep", "Increase by", "Set to" });
            this.lActionComboBox.SelectedIndexChanged += this.OnChanged;
            this.lParamUpDown = AddNumber("Lightness (%):", 8, -100, 100);
            this.lowerHueUpDown.ValueChanged += (s, e) => this.hueWheel.LowerAngle = (float)this.lowerHueUpDown.Value;
            this.upperHueUpDown.ValueChanged += (s, e) => this.hueWheel.UpperAngle = (float)this.upperHueUpDown.Value;
            this.lowerSatUpDown.ValueChanged += this.OnSaturationChanged;
            this.upperSatUpDown.ValueChanged += this.OnSaturationChanged;

            this.okButton.Text = "OK";
            this.okButton.SetBounds(356, 280, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(437, 280, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(520, 314);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Conditional Hue/Saturation";
            this.Controls.AddRange(new Control[] { this.hueActionComboBox, this.lActionComboBox, this.okButton, this.cancelButton });
        }

        // A labelled number box on the given row of the right-hand column.
        private NumericUpDown AddNumber(string caption, int row, int minimum, int maximum)
        {
            // Rows are 30 pixels apart, so row 5 puts the box at top 158.
            this.Controls.Add(new Label() { Text = caption, Bounds = new Rectangle(240, 11 + 30 * row, 130, 18) });
            NumericUpDown box = new NumericUpDown() { Minimum = minimum, Maximum = maximum, DecimalPlaces = 1, Bounds = new Rectangle(372, 8 + 30 * row, 80, 22) };
            box.ValueChanged += this.OnChanged;
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Both saturation boxes also update the token through OnChanged. This handler only redraws
        /// the wheel, with fractions such as 50% as 0.5.
        /// </summary>
        private void OnSaturationChanged(object sender, EventArgs e)
        {
            this.hueWheel.SetSaturations((float)this.lowerSatUpDown.Value / 100, (float)this.upperSatUpDown.Value / 100);
            this.hueWheel.Refresh();
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                FinishTokenUpdate();
            }
        }

        protected override void InitialInitToken()
        {
            // The band 330 to 30 is the ±30 band around hue 0, crossing 0 degrees.
            theEffectToken = new CondHSConfigToken(330, 30, 0);
        }

        protected override void InitTokenFromDialog()
        {
            CondHSConfigToken token = (CondHSConfigToken)theEffectToken;
            token.LHueRange = (double)this.lowerHueUpDown.Value;
            token.UHueRange = (double)this.upperHueUpDown.Value;
            // Saturations are stored as fractions from 0 to 1 and shown as percentages, so 50
            // becomes 0.5.
            token.LSatRange = (double)this.lowerSatUpDown.Value / 100;
            token.USatRange = (double)this.upperSatUpDown.Value / 100;
            token.HueAction = this.hueActionComboBox.SelectedIndex;
            token.HueParam = (double)this.hueParamUpDown.Value;
            // The box shows one decimal place, but the cast drops it, so 150.7 becomes 150.
            token.SatParam = (int)this.satParamUpDown.Value;
            token.LAction = this.lActionComboBox.SelectedIndex;
            // Lightness is stored from -1 to 1, so -25% becomes -0.25.
            token.LParam = (double)this.lParamUpDown.Value / 100;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            CondHSConfigToken token = (CondHSConfigToken)effectToken;
            // While initializing is set, OnChanged does not push values back into the token. Each
            // value must fit its box's range or the setter throws.
            this.initializing = true;
            this.lowerHueUpDown.Value = (decimal)token.LHueRange;
            this.upperHueUpDown.Value = (decimal)token.UHueRange;
            this.lowerSatUpDown.Value = (decimal)(token.LSatRange * 100);
            this.upperSatUpDown.Value = (decimal)(token.USatRange * 100);
            this.hueActionComboBox.SelectedIndex = token.HueAction;
            this.hueParamUpDown.Value = (decimal)token.HueParam;
            this.satParamUpDown.Value = token.SatParam;
            this.lActionComboBox.SelectedIndex = token.LAction;
            this.lParamUpDown.Value = (decimal)(token.LParam * 100);
            this.initializing = false;
        }
    }
}
