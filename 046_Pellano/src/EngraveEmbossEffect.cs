using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pellano
{
    /// <summary>
    /// Values 0 and 1 also serve as the TabIndex of the dialog's two radio buttons, which is how
    /// EffectStyle maps a button to a style. Values 2 and 3 have no button.
    /// </summary>
    public enum EngraveEmbossStyles
    {
        Engrave = 0,
        Emboss = 1,
        InvertedEngrave = 2,
        InvertedEmboss = 3,
    }

    /// <summary>
    /// Width must be at least 1, because at 0 the divisor used in Weights is zero.
    /// </summary>
    public class EngraveEmbossEffectConfigToken : EffectConfigToken
    {
        private int _Width;
        private EngraveEmbossStyles _Style;
        private double[,] _Weights;

        public EngraveEmbossEffectConfigToken()
        {
            Width = 3;
            Style = EngraveEmbossStyles.Engrave;
        }

        /// <summary>
        /// The weight cache is not copied, so a clone builds its table from its own Width and
        /// Style.
        /// </summary>
        protected EngraveEmbossEffectConfigToken(EngraveEmbossEffectConfigToken copyMe) : base(copyMe)
        {
            Width = copyMe.Width;
            Style = copyMe.Style;
        }

        public override object Clone()
        {
            return new EngraveEmbossEffectConfigToken(this);
        }

        public int Width
        {
            get { return _Width; }

            set { _Width = value; }
        }

        public EngraveEmbossStyles Style
        {
            get { return _Style; }

            set { _Style = value; }
        }

        /// <summary>
        /// The table is built on first read from the Width and Style current at that moment, then
        /// kept for this token. Entry [Width + i, Width + j] holds the weight for horizontal offset
        /// i and vertical offset j.
        /// </summary>
        public double[,] Weights
        {
            get
            {
                double[,] _Weights = this._Weights;
                double w = 0.0;

                if (_Weights == null)
                {
                    _Weights = new double[2 * Width + 1, 2 * Width + 1];

                    for (int i = -Width; i <= Width; ++i)
                    {
                        for (int j = -Width; j <= Width; ++j)
                        {
                            switch (Style)
                            {
                                case EngraveEmbossStyles.Engrave:
                                default:
                                    // Engrave and Emboss slope along i + j, while the inverted
                                    // styles use i - j, the other diagonal. Each emboss form is
                                    // its engrave form negated.
                                    w = Math.Sign(i + j) * Math.Sqrt(Math.Abs(i + j));
                                    break;
                                case EngraveEmbossStyles.Emboss:
                                    w = -Math.Sign(i + j) * Math.Sqrt(Math.Abs(i + j));
                                    break;

                                case EngraveEmbossStyles.InvertedEngrave:
                                    w = Math.Sign(i - j) * Math.Sqrt(Math.Abs(i - j));
                                    break;

                                case EngraveEmbossStyles.InvertedEmboss:
                                    w = -Math.Sign(i - j) * Math.Sqrt(Math.Abs(i - j));
                                    break;
                            }

                            // For example, at Width 1 the divisor is √2 ≈ 1.414, so corner (1,1)
                            // gets √2 / 1.414 = 1.0, (1,0) gets about 0.707 and the anti-diagonal
                            // gets 0. The largest magnitude is always 1 / Width. Since w(-i,-j) =
                            // -w(i,j), the full table sums to zero.
                            _Weights[Width + i, Width + j] = w / (Math.Sqrt(2 * Width) * Width);
                        }
                    }

                    this._Weights = _Weights;
                }

                return _Weights;
            }
        }
    }

    [EffectCategory(EffectCategory.Effect)]
    public class EngraveEmbossEffect : Effect
    {
        public static string PluginName = IniFile.GetLanguageIniFile().ReadPluginName();

        public EngraveEmbossEffect() : base(PluginName, Properties.Resources.Icon, SubmenuNames.Stylize, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EngraveEmbossEffectConfigDialog();
        }

        /// <summary>
        /// Every destination pixel in rois becomes an opaque grey built from source intensity only.
        /// Source color and alpha are dropped.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);

            EngraveEmbossEffectConfigToken token = (EngraveEmbossEffectConfigToken)parameters;

            Rectangle bounds = srcArgs.Surface.Bounds;

            int k0 = token.Width;
            double[,] weights = token.Weights;

            int i0 = 0;
            int i1 = 0;
            int j0 = 0;
            int j1 = 0;

            int p0 = 0;
            int p1 = 0;
            int q0 = 0;
            int q1 = 0;

            double value;
            int intensity;
            byte intensityByte;
            foreach (Rectangle rect in rois)
            {
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    // The ranges j0..j1 and q0..q1 cut the kernel at the surface edges so every
                    // read stays inside bounds. On the top row, for example, j0 is 0 and only rows
                    // at or below y are sampled.
                    i0 = y - bounds.Top;

                    if (i0 < k0)
                    {
                        j0 = -i0;
                    }
                    else
                    {
                        j0 = -k0;
                    }

                    i1 = bounds.Bottom - 1 - y;

                    if (i1 < k0)
                    {
                        j1 = i1;
                    }
                    else
                    {
                        j1 = k0;
                    }

                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        p0 = x - bounds.Left;

                        if (p0 < k0)
                        {
                            q0 = -p0;
                        }
                        else
                        {
                            q0 = -k0;
                        }

                        p1 = bounds.Right - 1 - x;
                        if (p1 < k0)
                        {
                            q1 = p1;
                        }
                        else
                        {
                            q1 = k0;
                        }

                        value = 0;

                        for (int indexY = j0; indexY <= j1; ++indexY)
                        {
                            for (int indexX = q0; indexX <= q1; ++indexX)
                            {
                                // The first index is the horizontal offset and the second the
                                // vertical, matching the layout built in Weights.
                                value += weights[k0 + indexX, k0 + indexY] * srcArgs.Surface[x + indexX, y + indexY].GetIntensityByte();
                            }
                        }

                        // Inside the image the kernel sums to zero, so a flat area gives 0 and
                        // lands on mid grey 127. At the edges the cut kernel no longer cancels.
                        // The cast truncates toward zero before the offset is added.
                        intensity = (int)value + 127;

                        if (intensity > 255)
                        {
                            intensity = 255;
                        }
                        else if (intensity < 0)
                        {
                            intensity = 0;
                        }

                        intensityByte = (byte)intensity;

                        dstArgs.Surface[x, y] = ColorBgra.FromBgra(intensityByte, intensityByte, intensityByte, (byte)255);
                    }
                }
            }
        }
    }
}
