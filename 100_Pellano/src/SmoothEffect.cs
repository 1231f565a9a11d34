/*
 * Box-blurs the selection by replacing each pixel in the rectangles given to Render with the mean
 * of its 3x3 neighbourhood. It reads from the source surface and writes to the destination,
 * counting only neighbours inside the selection. The menu name comes from a language ini file.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;


namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class SmoothEffect : Effect
    {
        /// <summary>
        /// Set by the static initializer, so the name is ready before the constructor passes it to
        /// the base class.
        /// </summary>
        public static string PluginName = IniFile.GetLanguageIniFile().ReadPluginName();

        public SmoothEffect()
            : base(PluginName, Pellano.Properties.Resources.Icon, SubmenuNames.Blurs, EffectFlags.None)
        {
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = base.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);

            foreach (Rectangle rect in rois)
            {
                for (int j = rect.Top; j < rect.Bottom; j++)
                {
                    for (int i = rect.Left; i < rect.Right; i++)
                    {
                        int color_count = 0;
                        int blue = 0, green = 0, red = 0, alpha = 0;

                        for (int y = j - 1; y <= j + 1; y++)
                        {
                            for (int x = i - 1; x <= i + 1; x++)
                            {
                                // Neighbours outside the selection are skipped, so a pixel at a
                                // rectangular selection's corner is averaged over only 4 pixels.
                                if (selection.IsVisible(new Point(x, y)))
                                {
                                    ColorBgra FilledPixel = srcArgs.Surface[x, y];
                                    color_count++;
                                    blue += FilledPixel.B;
                                    green += FilledPixel.G;
                                    red += FilledPixel.R;
                                    alpha += FilledPixel.A;
                                }
                            }
                        }
                        // Integer division truncates: channel sums 10+10+11 over 3 pixels give 10.
                        // A mean of byte values stays within 0–255, so the byte casts below cannot
                        // wrap.
                        blue /= color_count;
                        green /= color_count;
                        red /= color_count;
                        alpha /= color_count;
                        ColorBgra ReplaceColor = ColorBgra.FromBgra((byte)blue, (byte)green, (byte)red, (byte)alpha);
                        dstArgs.Surface[i, j] = ReplaceColor;
                    }
                }
            }
        }
    }
}
