using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using PaintDotNet;
using PaintDotNet.Effects;

namespace EasyWatermark
{
    // Effect Plugin
    public class EffectPlugin : Effect
    {
        //Parameters
        private bool IsDone = false;


        // Static Properties
        public static string StaticName
        {
            get { return "EasyWatermark"; }
        }
        public static Bitmap StaticIcon
        {
            // The icon comes from an embedded resource, which is looked up relative to the
            // EffectPlugin type.
            get { return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png"); }
        }
        public static string StaticSubMenuName
        {
            get { return null; }
        }



        // EffectPlugin constructor
        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, false)
        {
        }



        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
        }




        //Render Effect to dst Bitmap
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // Render can be called many times with different rois; this flag limits drawing to the
            // first call, which then covers the whole image regardless of rois.
            if (IsDone == false)
            {
                IsDone = true;

                //load string
                string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\easywatermark.txt";
                if (File.Exists(filePath) == false)
                {
                    StreamWriter SW;
                    SW = new StreamWriter(filePath);
                    // WriteLine with a single string does no formatting, so the double braces are
                    // written literally and match the tokens replaced below.
                    SW.WriteLine("Copyright {{copysymbol}} {{username}}, {{year}}");
                    SW.Close();
                }
                StreamReader SR;
                SR = new StreamReader(filePath);
                String _buffer = SR.ReadLine();
                SR.Close();
                // An empty file makes ReadLine return null, and the Replace calls below need a
                // string.
                if (_buffer == null)
                {
                    _buffer = "";
                }

                //fill variables
                _buffer = _buffer.Replace("{{copysymbol}}", "©");
                _buffer = _buffer.Replace("{{username}}", System.Environment.UserName);
                _buffer = _buffer.Replace("{{year}}", System.DateTime.Now.Year.ToString());
                _buffer = _buffer.Replace("{{month}}", System.DateTime.Now.Month.ToString());
                _buffer = _buffer.Replace("{{day}}", System.DateTime.Now.Day.ToString());

                //selected area
                Rectangle Selection = EnvironmentParameters.GetSelection(srcArgs.Bounds);

                //font size
                float fs = (float)dstArgs.Width / 30;

                //put string on picture as watermark
                string txt = _buffer;
                SizeF size = dstArgs.Graphics.MeasureString(txt, new Font(FontFamily.GenericSansSerif, fs));
                // Anchoring at width and height minus the text size puts the box in the corner: on
                // a 900x600 image, text measuring 400x40 starts at (500,560).
                dstArgs.Graphics.FillRectangle(Brushes.WhiteSmoke, dstArgs.Width - size.Width, dstArgs.Height - size.Height, size.Width, size.Height);
                dstArgs.Graphics.DrawString(txt, new Font(FontFamily.GenericSansSerif, fs), Brushes.Black, dstArgs.Width - size.Width, dstArgs.Height - size.Height);
                return;
            }
        }
    }
}
