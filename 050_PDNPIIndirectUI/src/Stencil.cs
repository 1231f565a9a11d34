/*
 * Paint.NET effect that turns each selected pixel into either the primary or the secondary color
 * by comparing its brightness with a bias threshold. The two settings are defined in
 * OnCreatePropertyCollection and labelled in OnCreateConfigUI. OnSetRenderInfo copies them into
 * fields, and OnRender reads those fields, so it relies on that earlier call for current values.
 * The source alpha is not kept: the chosen color is written whole, including its own alpha.
 */
using PaintDotNet;
using PaintDotNet.IndirectUI;
using PaintDotNet.Effects;
using System.Drawing;
using PaintDotNet.PropertySystem;
using System.Collections.Generic;

namespace PDNPI_IndirectUI
{
    public class Stencil
        : PropertyBasedEffect
    {

        public static readonly Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.StencilIcon;
        public static readonly string StaticName = "Stencil";
        public static readonly string StaticSubMenuName = SubmenuNames.Artistic;

        public Stencil()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Keys shared by the property list, the config UI and the token lookups in
        /// OnSetRenderInfo.
        /// </summary>
        public enum Settings
        {
            Bias,
            Invert
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Bias is limited to 0..255, the same range as the computed brightness, so every
            // threshold can be reached and the later byte cast is lossless.
            props.Add(new Int32Property(Settings.Bias, 127, 0, 255));
            props.Add(new BooleanProperty(Settings.Invert, false));

            return new PropertyCollection(props);
        }

        protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            PaintDotNet.IndirectUI.ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.DisplayName, "Bias");
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.Invert, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Invert, ControlInfoPropertyNames.Description, "Invert");

            return configUI;
        }

        /// <summary>
        /// Render-time copies of the settings, set in OnSetRenderInfo and read for each pixel in
        /// OnRender.
        /// </summary>
        byte mBias;
        bool mInvert;

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            mBias = (byte)(newToken.GetProperty<Int32Property>(Settings.Bias).Value);
            mInvert = newToken.GetProperty<BooleanProperty>(Settings.Invert).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Visits every pixel of every rectangle in rois and writes only those inside the
        /// selection. Pixels outside it keep whatever the destination already held.
        /// </summary>
        protected override void OnRender (Rectangle[] rois, int startIndex, int length)
        {
            byte lum;
            ColorBgra src, primaryColor, secondaryColor;
            PdnRegion selectedRegion = this.EnvironmentParameters.GetSelection(this.EnvironmentParameters.SourceSurface.Bounds);

            primaryColor = this.EnvironmentParameters.PrimaryColor;
            secondaryColor = this.EnvironmentParameters.SecondaryColor;

            foreach (Rectangle rect in rois)
            {
                for (int x = rect.Left; x <= (rect.Right - 1); ++x)
                {
                    for (int y = rect.Top; y <= (rect.Bottom - 1); ++y)
                    {
                        if (selectedRegion.IsVisible(x, y))
                        {
                            src = this.SrcArgs.Surface[x, y];
                            // Brightness is the rounded mean of R, G and B. For example, R=200,
                            // G=100 and B=30 give 330/3 = 110. The sum is at most 765, so the
                            // result never exceeds 255 and fits the byte.
                            lum = (byte)(System.Math.Round((double)((src.R + src.G + src.B)) / 3d));

                            // Normal mode sends pixels darker than Bias to the primary color, and
                            // Invert flips this so that pixels at or above Bias get the primary
                            // color. With Bias=127 and lum=110, normal mode picks primary and
                            // inverted mode picks secondary. Bias=0 in normal mode makes every
                            // selected pixel secondary.
                            if (mInvert)
                            {
                                if (lum >= mBias)
                                    src = primaryColor;
                                else
                                    src = secondaryColor;
                            }
                            else
                            {
                                if (lum < mBias)
                                    src = primaryColor;
                                else
                                    src = secondaryColor;
                            }

                            this.DstArgs.Surface[x, y] = src;
                        }
                    }
                }
            }
        }
    }
}
