namespace TilesR
{
    using System;
    using System.Drawing;
    using PaintDotNet;
    using PaintDotNet.Effects;
    using global::TilesR.Properties;
    using System.Windows.Forms;
    using PaintDotNet.IndirectUI;
    using PaintDotNet.Data;

    /// <summary>
    /// Distortion effect registered under the Distort submenu; it holds one instance each of blur,
    /// brightness/contrast and screen-blend helpers for rendering.
    /// </summary>
    public class TilesR : Effect
    {
        private BlurEffect blurEffect;
        private BrightnessAndContrastAdjustment bcAdjustment;
        private PaintDotNet.UserBlendOps.ScreenBlendOp screenBlendOp;
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog1 = new ThreeAmountsConfigDialog();
            // Amount1 is symmetric around zero, so the slider can go either way up to 450.
            dialog1.Amount1Minimum = -450;
            dialog1.Amount1Maximum = 450;
            dialog1.Amount1Default = 450;
            dialog1.Amount1Label = Strings.TilesR_Amount1_Name;
            // Amount2 starts at 1, so zero is never offered.
            dialog1.Amount2Minimum = 1;
            dialog1.Amount2Maximum = 800;
            dialog1.Amount2Default = 50;
            dialog1.Amount2Label = Strings.TilesR_Amount2_Name;
            // Amount3 spans -100 to 100 and defaults slightly positive at 10.
            dialog1.Amount3Minimum = -100;
            dialog1.Amount3Maximum = 100;
            dialog1.Amount3Default = 10;
            dialog1.Amount3Label = Strings.TilesR_Amount3_Name;
            dialog1.Text = Strings.TilesR_Name;
            return dialog1;
        }
        public static string StaticSubMenuName
        {
            get
            {
                // Uses the host's own Distort submenu name, so the effect appears in that existing
                // menu.
                return PdnResources.GetString("DistortSubmenu.Name");
            }
        }
        public TilesR() : 
                base(Strings.TilesR_Name, Resources.TilesR, TilesR.StaticSubMenuName, EffectDirectives.None, true)
            {
            this.blurEffect = new BlurEffect(); 
            this.bcAdjustment = new BrightnessAndContrastAdjustment();
            this.screenBlendOp = new PaintDotNet.UserBlendOps.ScreenBlendOp();
            }

        /// <summary>
        /// Tiles: the image is cut into square tiles of Amount2 pixels on a grid turned by
        /// Amount1 tenths of a degree around the image centre, and each tile bulges like a lens
        /// by Amount3 percent (pinches when negative). A soft glow of the tiles' highlights (the
        /// tiles blurred by a tenth of the tile size, darkened and given contrast) is then laid
        /// over them in screen mode.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            Surface src = srcArgs.Surface;
            Surface dst = dstArgs.Surface;
            double angle = token.Amount1 * Math.PI / 1800.0;
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double size = token.Amount2;
            double half = size / 2.0;
            double curvature = token.Amount3 / 100.0;
            double cx = src.Width / 2.0;
            double cy = src.Height / 2.0;
            int radius = Math.Max(1, token.Amount2 / 10);
            AmountEffectConfigToken blurToken = new AmountEffectConfigToken(radius);
            TwoAmountsConfigToken bcToken = new TwoAmountsConfigToken(-40, 60);

            // One pair of work surfaces for all rectangles: each reads only what its own rectangle
            // (and the blur's margin around it) has just written.
            using (Surface tiles = new Surface(src.Width, src.Height))
            using (Surface glow = new Surface(src.Width, src.Height))
            using (RenderArgs tilesArgs = new RenderArgs(tiles))
            using (RenderArgs glowArgs = new RenderArgs(glow))
            {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                    Rectangle around = Rectangle.Intersect(Rectangle.Inflate(rect, radius, radius), src.Bounds);
                    for (int y = around.Top; y < around.Bottom; ++y)
                    {
                        for (int x = around.Left; x < around.Right; ++x)
                        {
                            // Into the turned grid, then the offset from the tile's centre.
                            double dx = x + 0.5 - cx;
                            double dy = y + 0.5 - cy;
                            double u = dx * cos + dy * sin;
                            double v = -dx * sin + dy * cos;
                            double tu = u - Math.Floor(u / size) * size - half;
                            double tv = v - Math.Floor(v / size) * size - half;
                            double f = curvature * (tu * tu + tv * tv) / (half * half);
                            u -= tu * f;
                            v -= tv * f;
                            tiles[x, y] = src.GetBilinearSampleClamped((float)(u * cos - v * sin + cx - 0.5), (float)(u * sin + v * cos + cy - 0.5));
                        }
                    }
                    Rectangle[] one = new Rectangle[] { rect };
                    this.blurEffect.Render(blurToken, glowArgs, tilesArgs, one, 0, 1);
                    this.bcAdjustment.Render(bcToken, glowArgs, glowArgs, one, 0, 1);
                    for (int y = rect.Top; y < rect.Bottom; ++y)
                    {
                        for (int x = rect.Left; x < rect.Right; ++x)
                        {
                            dst[x, y] = this.screenBlendOp.Apply(tiles[x, y], glow[x, y]);
                        }
                    }
                }
            }
        }

    }

}
