namespace TilesR
{
    using PaintDotNet;
    using PaintDotNet.Effects;
    using TilesR.Properties;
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

    }

}
