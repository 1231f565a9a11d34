using IxriVia.ImageProcessing.Operations;
using IxriVia.Utilities.GUI;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxriVia.Paint.Net.Plugins.Texturize
{
    public class EffectPluginConfigDialog : EffectConfigDialog
    {
        private Button _texture;
        private ComboBox _scaleMethod;
        private NumericUpDown _textureScale;
        private NumericUpDown _dx;
        private NumericUpDown _dy;
        private NumericUpDown _amplitude;
        private CheckBox _showOriginal;
        /// <summary>
        /// While this is set, control changes do not update the token. Otherwise loading one
        /// control would copy the other, not yet loaded controls back into the token.
        /// </summary>
        private bool _initializing;

        public EffectPluginConfigDialog()
        {
            Text = EffectPlugin.StaticName;
            _texture = this.AddRow("Texture", new Button { Text = "Pixel texture" });
            _texture.Click += Texture_Click;
            _scaleMethod = this.AddRow("Tiling", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // The combo index is cast to and from TextureScaleMethods. The enum's values must
            // therefore be 0, 1, 2 and so on.
            _scaleMethod.Items.AddRange(Enum.GetNames(typeof(TexturizeOperation.TextureScaleMethods)));
            _scaleMethod.SelectedIndexChanged += Changed;
            _textureScale = this.AddNumber("Texture scale", 0.1m, 10, 0.1m, 1, Changed);
            _dx = this.AddNumber("DX", -10, 10, 1, 0, Changed);
            _dy = this.AddNumber("DY", -10, 10, 1, 0, Changed);
            _amplitude = this.AddNumber("Amplitude", -5, 5, 0.1m, 2, Changed);
            _showOriginal = this.AddRow("", new CheckBox { Text = "Show original" });
            _showOriginal.CheckedChanged += Changed;
            this.AddButtons();
            // InitDialogFromToken does nothing while the controls do not exist, so it is called
            // again here once they do.
            InitDialogFromToken(theEffectToken);
        }

        /// <summary>
        /// Loads a texture image; each new texture gets a new TextureID, so the token no longer
        /// equals the last rendered one.
        /// </summary>
        private void Texture_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = IxriVia.ImageProcessing.PlanarBitmap.GetFileFormatFilter() })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var token = (EffectPluginConfigToken)theEffectToken;
                    token.Texture = new Bitmap(dialog.FileName);
                    token.TextureID++;
                    _texture.Text = System.IO.Path.GetFileName(dialog.FileName);
                    FinishTokenUpdate();
                }
            }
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
            // _dx stands for all the controls; it is null until the constructor has built them.
            if (_dx != null)
            {
                _initializing = true;
                // Token values must lie within each control's range. SelectedIndex and
                // NumericUpDown.Value throw ArgumentOutOfRangeException outside it.
                _scaleMethod.SelectedIndex = (int)token.TextureScaleMethod;
                _textureScale.Value = (decimal)token.TextureScale;
                _dx.Value = token.DX;
                _dy.Value = token.DY;
                _amplitude.Value = (decimal)token.Amplitude;
                _showOriginal.Checked = token.ShowOriginal;
                _initializing = false;
            }
        }

        protected override void InitTokenFromDialog()
        {
            var token = (EffectPluginConfigToken)theEffectToken;
            // Texture and TextureID are not read from the controls. Only Texture_Click sets them,
            // so here they keep their values.
            token.TextureScaleMethod = (TexturizeOperation.TextureScaleMethods)_scaleMethod.SelectedIndex;
            token.TextureScale = (float)_textureScale.Value;
            token.DX = (int)_dx.Value;
            token.DY = (int)_dy.Value;
            token.Amplitude = (float)_amplitude.Value;
            token.ShowOriginal = _showOriginal.Checked;
        }
    }
}
