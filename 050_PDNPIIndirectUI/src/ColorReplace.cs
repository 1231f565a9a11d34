/*
 * Paint.NET effect that clears or recolors pixels according to how their channels compare with a
 * target color. OnCreatePropertyCollection defines a tolerance, four channel toggles, four target
 * values and two mode flags, and OnCreateConfigUI labels and tunes their controls. OnSetRenderInfo
 * copies the chosen values into fields, and OnRender reads those fields for each pixel it visits,
 * so it depends on OnSetRenderInfo having run first with the current token. Matched pixels become
 * the primary color or are made fully transparent, and unmatched pixels inside the selection are
 * copied unchanged.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System.Drawing;
using System.Collections.Generic;

namespace PDNPI_IndirectUI
{
    public class ColorReplace
        : PropertyBasedEffect
    {

        public static readonly Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.ColorFilterIcon;
        public static readonly string StaticName = "Color Replace";
        public static readonly string StaticSubMenuName = null;

        public ColorReplace()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Keys that name each property. The same members look values up in
        /// OnCreatePropertyCollection, OnCreateConfigUI and OnSetRenderInfo, so a key added or
        /// renamed here has to be handled in all three.
        /// </summary>
        public enum Settings
        {
            Range,
            UseRed,
            UseGreen,
            UseBlue,
            UseAlpha,
            Red,
            Green,
            Blue,
            Alpha,
            Exclude,
            Fill
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Every integer setting is bounded to 0..255, which keeps the later narrowing casts to
            // byte lossless. The target channels default to 127 and alpha defaults to 255.
            props.Add(new Int32Property(Settings.Range, 127, 0, 255));
            props.Add(new BooleanProperty(Settings.UseRed, true));
            props.Add(new Int32Property(Settings.Red, 127, 0, 255));
            props.Add(new BooleanProperty(Settings.UseGreen, true));
            props.Add(new Int32Property(Settings.Green, 127, 0, 255));
            props.Add(new BooleanProperty(Settings.UseBlue, true));
            props.Add(new Int32Property(Settings.Blue, 127, 0, 255));
            props.Add(new BooleanProperty(Settings.UseAlpha, true));
            props.Add(new Int32Property(Settings.Alpha, 255, 0, 255));
            props.Add(new BooleanProperty(Settings.Exclude, false));
            props.Add(new BooleanProperty(Settings.Fill, false));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Starts from the default controls generated for the properties and only overrides labels,
        /// descriptions and slider or up-down step sizes. It does not change any value or range.
        /// </summary>
        protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            PaintDotNet.IndirectUI.ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(Settings.Range, ControlInfoPropertyNames.DisplayName, "Tolerance (range)");
            configUI.SetPropertyControlValue(Settings.Range, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Range, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Range, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.UseRed, ControlInfoPropertyNames.DisplayName, "Red");
            configUI.SetPropertyControlValue(Settings.UseRed, ControlInfoPropertyNames.Description, "Use Red Channel");

            configUI.SetPropertyControlValue(Settings.Red, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Red, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Red, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Red, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.UseGreen, ControlInfoPropertyNames.DisplayName, "Green");
            configUI.SetPropertyControlValue(Settings.UseGreen, ControlInfoPropertyNames.Description, "Use Green Channel");

            configUI.SetPropertyControlValue(Settings.Green, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Green, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Green, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Green, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.UseBlue, ControlInfoPropertyNames.DisplayName, "Blue");
            configUI.SetPropertyControlValue(Settings.UseBlue, ControlInfoPropertyNames.Description, "Use Blue Channel");

            configUI.SetPropertyControlValue(Settings.Blue, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Blue, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Blue, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Blue, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.UseAlpha, ControlInfoPropertyNames.DisplayName, "Alpha");
            configUI.SetPropertyControlValue(Settings.UseAlpha, ControlInfoPropertyNames.Description, "Use Alpha Channel");

            configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.UpDownIncrement, 1);

            configUI.SetPropertyControlValue(Settings.Exclude, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Exclude, ControlInfoPropertyNames.Description, "Exclude Mode");

            configUI.SetPropertyControlValue(Settings.Fill, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Fill, ControlInfoPropertyNames.Description, "Fill Mode (check to fill with primary color, uncheck to erase)");

            return configUI;
        }

        /// <summary>
        /// Render-time copies of the settings, filled by OnSetRenderInfo and only read by OnRender.
        /// </summary>
        private byte mRange;

        private bool mUseRed;
        private bool mUseGreen;
        private bool mUseBlue;
        private bool mUseAlpha;

        private byte mRed;
        private byte mGreen;
        private byte mBlue;

        private byte mAlpha;

        private bool mExclude;
        private bool mFill;

        /// <summary>
        /// Pulls each property out of the token by its Settings key. The GetProperty type argument
        /// has to match the property class used for that key in OnCreatePropertyCollection.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            mUseRed = newToken.GetProperty<BooleanProperty>(Settings.UseRed).Value;
            mUseGreen = newToken.GetProperty<BooleanProperty>(Settings.UseGreen).Value;
            mUseBlue = newToken.GetProperty<BooleanProperty>(Settings.UseBlue).Value;
            mUseAlpha = newToken.GetProperty<BooleanProperty>(Settings.UseAlpha).Value;

            // The cast to byte cannot truncate because the property range is 0..255.
            mRange = (byte)(newToken.GetProperty<Int32Property>(Settings.Range).Value);

            mRed = (byte)(newToken.GetProperty<Int32Property>(Settings.Red).Value);
            mGreen = (byte)(newToken.GetProperty<Int32Property>(Settings.Green).Value);
            mBlue = (byte)(newToken.GetProperty<Int32Property>(Settings.Blue).Value);

            mAlpha = (byte)(newToken.GetProperty<Int32Property>(Settings.Alpha).Value);

            mExclude = newToken.GetProperty<BooleanProperty>(Settings.Exclude).Value;
            mFill = newToken.GetProperty<BooleanProperty>(Settings.Fill).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
        /// <summary>
        /// Walks every pixel of every rectangle in rois, column by column, and writes to the
        /// destination only the pixels that fall inside the current selection.
        /// </summary>
        protected override void OnRender (Rectangle[] rois, int startIndex, int length)
        {
            bool hitTest;

            ColorBgra src, primaryColor;

            // The selection is fetched once, limited to the source bounds, and tested for each
            // pixel below. Pixels outside it are never written.
            PdnRegion selectedRegion = this.EnvironmentParameters.GetSelection(this.EnvironmentParameters.SourceSurface.Bounds);

            primaryColor = this.EnvironmentParameters.PrimaryColor;

            foreach (Rectangle rect in rois)
            {
                for (int x = rect.Left; x <= (rect.Right - 1); ++x)
                {
                    for (int y = rect.Top; y <= (rect.Bottom - 1); ++y)
                    {
                        if (selectedRegion.IsVisible(x, y))
                        {
                            hitTest = false;

                            src = this.SrcArgs.Surface[x, y];

                            // With all four channel toggles off, no test runs and every selected
                            // pixel is copied through unchanged.
                            if (mUseRed || mUseBlue || mUseGreen || mUseAlpha)
                            {

                                // Check if pixel fits conditions
                                if (mExclude)
                                {
                                    // A pixel hits here only when every enabled channel lies
                                    // strictly inside the window target ± Range/2, and a disabled
                                    // channel counts as passing. For example, Red=127 and
                                    // Range=127 give a half-width of 63.5, so R values 64..190 are
                                    // inside. With Range=0 nothing is inside, so no pixel hits
                                    // while any channel is enabled. The B and G terms rely on &
                                    // binding tighter than |, which pairs each channel's window
                                    // with its own toggle.
                                    if (((((src.R < mRed + mRange / 2d) & (src.R > mRed - mRange / 2d)) | !mUseRed) & ((src.B < mBlue + mRange / 2d) & (src.B > mBlue - mRange / 2d) | !mUseBlue) & ((src.G < mGreen + mRange / 2d) & (src.G > mGreen - mRange / 2d) | !mUseGreen) & ((src.A < mAlpha + mRange / 2d) & (src.A > mAlpha - mRange / 2d) | !mUseAlpha)))
                                        hitTest = true;
                                }
                                else
                                {
                                    // The other mode: a pixel hits when any enabled channel lies
                                    // strictly outside the window target ± Range/2, so the pixels
                                    // beyond the tolerance are the ones replaced. Each channel's
                                    // test is ANDed with its toggle before the ORs combine them.
                                    // For example, with Green=127 and Range=0, G=127 is neither
                                    // above nor below 127 and does not hit, while G=128 does.
                                    if ((((src.R > mRed + mRange / 2d) | (src.R < mRed - mRange / 2d)) & mUseRed | ((src.B > mBlue + mRange / 2d) | (src.B < mBlue - mRange / 2d)) & mUseBlue | ((src.G > mGreen + mRange / 2d) | (src.G < mGreen - mRange / 2d)) & mUseGreen | ((src.A > mAlpha + mRange / 2d) | (src.A < mAlpha - mRange / 2d)) & mUseAlpha))
                                        hitTest = true;
                                }

                                if (hitTest)
                                {
                                    // Fill replaces the whole pixel with the primary color, alpha
                                    // included. Otherwise only alpha is set to zero, which keeps
                                    // the RGB values but leaves the pixel fully transparent.
                                    if (mFill)
                                        src = primaryColor;
                                    else
                                        src.A = 0;
                                }
                            }

                            // Selected pixels that did not hit are written exactly as read, so the
                            // destination matches the source there.
                            this.DstArgs.Surface[x, y] = src;
                        }
                    }
                }
            }
        }
    }
}
