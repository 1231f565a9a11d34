using IxriVia.Utilities.GUI;
using PaintDotNet.Effects;
using System;
using System.Windows.Forms;

namespace IxriVia.Paint.Net.Plugins.IncreaseLocalContrast
{
    public class EffectPluginConfigDialog : EffectConfigDialog
    {
        private NumericUpDown _filterSize;
        private NumericUpDown _maxContrast;
        private bool _initializing;

        public EffectPluginConfigDialog()
        {
            // Controls are added in rows, so their order here is the order in the dialog.
            Text = EffectPlugin.StaticName;
            // Filter size in percent of the image diagonal; contrast limit in percent.
            _filterSize = this.AddNumber("Filter size (%)", 0.1m, 100, 0.5m, 1, Changed);
            _maxContrast = this.AddNumber("Max. contrast (%)", 0, 100, 5, 0, Changed);
            this.AddButtons();
            InitDialogFromToken(theEffectToken);
        }

        private void Changed(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                FinishTokenUpdate();
            }
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EffectPluginConfigToken();
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            var token = (EffectPluginConfigToken)effectToken;
            // Guards calls that arrive before this constructor has created the controls; the call
            // at its end fills them.
            if (_filterSize != null)
            {
                _initializing = true;
                // Token fractions are shown in percent: 0.05 shows 5.0. A value outside the
                // control's range makes NumericUpDown throw.
                _filterSize.Value = (decimal)(token.FilterSize * 100);
                _maxContrast.Value = (decimal)(token.MaxContrast * 100);
                _initializing = false;
            }
        }

        protected override void InitTokenFromDialog()
        {
            var token = (EffectPluginConfigToken)theEffectToken;
            // Percent back to fractions, the inverse of InitDialogFromToken.
            token.FilterSize = (double)_filterSize.Value / 100;
            token.MaxContrast = (float)_maxContrast.Value / 100;
        }
    }
}
