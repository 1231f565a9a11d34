// Stand-in for the host editor's API: the older one-, two- and three-amount dialogs and tokens,
// a slider with a number box per amount, and OK/Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public class AmountEffectConfigToken : EffectConfigToken
    {
        public AmountEffectConfigToken(int amount)
        {
            Amount = amount;
        }

        protected AmountEffectConfigToken(AmountEffectConfigToken copyMe)
            : base(copyMe)
        {
            Amount = copyMe.Amount;
        }

        public int Amount { get; set; }

        public override object Clone()
        {
            return new AmountEffectConfigToken(this);
        }
    }

    public class TwoAmountsConfigToken : EffectConfigToken
    {
        public TwoAmountsConfigToken(int amount1, int amount2)
        {
            Amount1 = amount1;
            Amount2 = amount2;
        }

        protected TwoAmountsConfigToken(TwoAmountsConfigToken copyMe)
            : base(copyMe)
        {
            Amount1 = copyMe.Amount1;
            Amount2 = copyMe.Amount2;
        }

        public int Amount1 { get; set; }
        public int Amount2 { get; set; }

        public override object Clone()
        {
            return new TwoAmountsConfigToken(this);
        }
    }

    public class ThreeAmountsConfigToken : TwoAmountsConfigToken
    {
        public ThreeAmountsConfigToken(int amount1, int amount2, int amount3)
            : base(amount1, amount2)
        {
            Amount3 = amount3;
        }

        protected ThreeAmountsConfigToken(ThreeAmountsConfigToken copyMe)
            : base(copyMe)
        {
            Amount3 = copyMe.Amount3;
        }

        public int Amount3 { get; set; }

        public override object Clone()
        {
            return new ThreeAmountsConfigToken(this);
        }
    }

    /// <summary>One labelled amount: a slider and a number box kept in step.</summary>
    internal sealed class AmountSlider : Panel
    {
        private readonly Label label = new Label();
        private readonly TrackBar slider = new TrackBar();
        private readonly NumericUpDown number = new NumericUpDown();
        private bool syncing;

        public AmountSlider(int index, EventHandler changed)
        {
            Size = new Size(330, 70);
            Location = new Point(8, 8 + index * 74);
            label.SetBounds(0, 0, 320, 18);
            slider.SetBounds(0, 20, 250, 45);
            slider.TickStyle = TickStyle.None;
            number.SetBounds(256, 22, 70, 22);
            Controls.AddRange(new Control[] { label, slider, number });
            slider.ValueChanged += (s, e) => Sync(slider.Value, changed);
            number.ValueChanged += (s, e) => Sync((int)number.Value, changed);
            Minimum = 0;
            Maximum = 100;
        }

        private void Sync(int value, EventHandler changed)
        {
            if (syncing)
            {
                return;
            }
            syncing = true;
            slider.Value = value;
            number.Value = value;
            syncing = false;
            changed(this, EventArgs.Empty);
        }

        public string Caption { get { return label.Text; } set { label.Text = value; } }

        public int Minimum
        {
            get { return slider.Minimum; }
            set { slider.Minimum = value; number.Minimum = value; }
        }

        public int Maximum
        {
            get { return slider.Maximum; }
            set { slider.Maximum = value; number.Maximum = value; }
        }

        public int Value
        {
            get { return (int)number.Value; }
            set { number.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    /// <summary>The part the amount dialogs share: their sliders and the OK and Cancel buttons.</summary>
    public abstract class AmountsDialogBase : EffectConfigDialog
    {
        private AmountSlider[] sliders = new AmountSlider[0];

        protected AmountsDialogBase(int count)
        {
            sliders = new AmountSlider[count];
            for (int i = 0; i < count; ++i)
            {
                sliders[i] = new AmountSlider(i, (s, e) => FinishTokenUpdate());
                Controls.Add(sliders[i]);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // A dialog shown modeless (054 Effects Lab) closes only when told to.
            ok.Click += (s, e) => Close();
            cancel.Click += (s, e) => Close();
            ok.SetBounds(176, 12 + count * 74, 75, 25);
            cancel.SetBounds(260, 12 + count * 74, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(346, 46 + count * 74);
            InitDialogFromToken(theEffectToken);
        }

        internal AmountSlider Slider(int index)
        {
            return sliders[index];
        }

        /// <summary>Sets an amount's default: the slider moves there and the token takes it.</summary>
        internal void SetDefault(int index, int value)
        {
            sliders[index].Value = value;
            FinishTokenUpdate();
        }

        protected int[] GetAmounts()
        {
            int[] values = new int[sliders.Length];
            for (int i = 0; i < sliders.Length; ++i)
            {
                values[i] = sliders[i] == null ? 0 : sliders[i].Value;
            }
            return values;
        }

        protected void SetAmounts(params int[] values)
        {
            for (int i = 0; i < sliders.Length && i < values.Length; ++i)
            {
                if (sliders[i] != null)
                {
                    sliders[i].Value = values[i];
                }
            }
        }
    }

    public class AmountEffectConfigDialog : AmountsDialogBase
    {
        public AmountEffectConfigDialog()
            : base(1)
        {
        }

        public string SliderLabel { get { return Slider(0).Caption; } set { Slider(0).Caption = value; } }
        public string SliderUnitsName { get; set; }
        public int SliderMinimum { get { return Slider(0).Minimum; } set { Slider(0).Minimum = value; } }
        public int SliderMaximum { get { return Slider(0).Maximum; } set { Slider(0).Maximum = value; } }
        public int SliderInitialValue { get { return Slider(0).Value; } set { SetDefault(0, value); } }

        protected override void InitialInitToken()
        {
            theEffectToken = new AmountEffectConfigToken(0);
        }

        protected override void InitTokenFromDialog()
        {
            ((AmountEffectConfigToken)theEffectToken).Amount = GetAmounts()[0];
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            SetAmounts(((AmountEffectConfigToken)effectToken).Amount);
        }
    }

    public class TwoAmountsConfigDialogBase : AmountsDialogBase
    {
        public TwoAmountsConfigDialogBase()
            : this(2)
        {
        }

        protected TwoAmountsConfigDialogBase(int count)
            : base(count)
        {
        }

        public string Amount1Label { get { return Slider(0).Caption; } set { Slider(0).Caption = value; } }
        public int Amount1Minimum { get { return Slider(0).Minimum; } set { Slider(0).Minimum = value; } }
        public int Amount1Maximum { get { return Slider(0).Maximum; } set { Slider(0).Maximum = value; } }
        public int Amount1Default { get { return Slider(0).Value; } set { SetDefault(0, value); } }
        public string Amount2Label { get { return Slider(1).Caption; } set { Slider(1).Caption = value; } }
        public int Amount2Minimum { get { return Slider(1).Minimum; } set { Slider(1).Minimum = value; } }
        public int Amount2Maximum { get { return Slider(1).Maximum; } set { Slider(1).Maximum = value; } }
        public int Amount2Default { get { return Slider(1).Value; } set { SetDefault(1, value); } }

        protected override void InitialInitToken()
        {
            theEffectToken = new TwoAmountsConfigToken(0, 0);
        }

        protected override void InitTokenFromDialog()
        {
            int[] values = GetAmounts();
            TwoAmountsConfigToken token = (TwoAmountsConfigToken)theEffectToken;
            token.Amount1 = values[0];
            token.Amount2 = values[1];
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            TwoAmountsConfigToken token = (TwoAmountsConfigToken)effectToken;
            SetAmounts(token.Amount1, token.Amount2);
        }
    }

    public class TwoAmountsConfigDialog : TwoAmountsConfigDialogBase
    {
    }

    public class ThreeAmountsConfigDialogBase : TwoAmountsConfigDialogBase
    {
        public ThreeAmountsConfigDialogBase()
            : base(3)
        {
        }

        public string Amount3Label { get { return Slider(2).Caption; } set { Slider(2).Caption = value; } }
        public int Amount3Minimum { get { return Slider(2).Minimum; } set { Slider(2).Minimum = value; } }
        public int Amount3Maximum { get { return Slider(2).Maximum; } set { Slider(2).Maximum = value; } }
        public int Amount3Default { get { return Slider(2).Value; } set { SetDefault(2, value); } }

        protected override void InitialInitToken()
        {
            theEffectToken = new ThreeAmountsConfigToken(0, 0, 0);
        }

        protected override void InitTokenFromDialog()
        {
            base.InitTokenFromDialog();
            ((ThreeAmountsConfigToken)theEffectToken).Amount3 = GetAmounts()[2];
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)effectToken;
            SetAmounts(token.Amount1, token.Amount2, token.Amount3);
        }
    }

    public class ThreeAmountsConfigDialog : ThreeAmountsConfigDialogBase
    {
    }
}
