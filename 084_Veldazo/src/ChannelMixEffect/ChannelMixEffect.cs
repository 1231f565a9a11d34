/*
 * Implements a Paint.NET effect that rebuilds each pixel's channels from four configurable steps
 * held in the token's process order. For each render rectangle, Render picks a reader and a writer
 * delegate for every step once, then for each pixel copies the source colour, runs the four steps
 * in turn on that copy and writes it to the destination. A step reads a value (a channel, the
 * intensity or a fixed number), can add to it and scale it, then clamps or inverts it into 0–255
 * and stores it in one channel. The icon comes from an embedded resource, and part of the plugin
 * info comes from a PluginSupportInfo instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using Veldazo;

namespace Veldazo.ChannelMixEffect 
{
    public class ChannelMixEffect : Effect<ChannelMixToken>, IPluginSupportInfo
    {
        /// <summary>
        /// Builds a new Bitmap from the embedded PNG on every access; the constructor passes it to
        /// the base Effect as the effect's image.
        /// </summary>
        public static Image StaticIcon 
        {
            get
            {
                Bitmap bf1 = null;
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(
                    "Veldazo.Icons.ChannelMixIcon.png"))
                {
                    bf1 = new Bitmap(stream);
                }
                return bf1;
            }
        }
        private PluginSupportInfo support = new PluginSupportInfo();
        /// <summary>
        /// Registers the effect under the Photo submenu as configurable, so the host gets its
        /// settings dialog from CreateConfigDialog.
        /// </summary>
        public ChannelMixEffect() 
            : base("Channel Mix Effect", StaticIcon, SubmenuNames.Photo, EffectFlags.Configurable)
        {}

        public override EffectConfigDialog CreateConfigDialog() 
        {
            return new ChannelMixDialog();
        }

        protected override void OnSetRenderInfo(ChannelMixToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);

        }
        /// <summary>
        /// Renders the rectangles from startIndex through startIndex + length - 1, one at a time; a
        /// zero length returns at once.
        /// </summary>
        protected override void OnRender(Rectangle[] renderRects, int startIndex, int length) 
        {
            if (length == 0) 
            {
                return;
            }

            for (int i = startIndex; i < startIndex + length; ++i) 
            {
                Render(DstArgs.Surface, SrcArgs.Surface, renderRects[i]);
            }
        }

        /// <summary>
        /// A reader takes a pointer to the working pixel and the step's options. It returns a
        /// double so that adding and scaling are not cut to bytes before clamping.
        /// </summary>
        private unsafe delegate double GetChannelVal(ColorBgra* c, ChannelOptions o);
        private unsafe double funcGetA(ColorBgra* c, ChannelOptions o)
        {
            return (double) c->A;
        }
        private unsafe double funcGetR(ColorBgra* c, ChannelOptions o)
        {
            return (double) c->R;
        }
        private unsafe double funcGetG(ColorBgra* c, ChannelOptions o)
        {
            return (double) c->G;
        }
        private unsafe double funcGetB(ColorBgra* c, ChannelOptions o)
        {
            return (double) c->B;
        }
        /// <summary>
        /// Uses ColorBgra's intensity byte, a single 0–255 value taken from the pixel's colour.
        /// </summary>
        private unsafe double funcGetIntensity(ColorBgra* c, ChannelOptions o)
        {
            return (double) c->GetIntensityByte();
        }
        /// <summary>
        /// Ignores the pixel and returns the step's fixed set value.
        /// </summary>
        private unsafe double funcGetSet(ColorBgra* c, ChannelOptions o)
        {
            return (double) o.set;
        }

        /// <summary>
        /// Maps a step's source to its reader. Default reads the step's own target channel, so a
        /// Default step on Red transforms red in place. A source or channel that matches no case
        /// falls through to the fixed set value.
        /// </summary>
        private unsafe GetChannelVal GetSourceFunc(ChannelOptions copt)
        {
            switch (copt.source)
            {
                case SourceEnum.Set:
                    return new GetChannelVal(funcGetSet);
                case SourceEnum.Intensity:
                    return new GetChannelVal(funcGetIntensity);
                case SourceEnum.Alpha:
                    return new GetChannelVal(funcGetA);
                case SourceEnum.Red:
                    return new GetChannelVal(funcGetR);
                case SourceEnum.Green:
                    return new GetChannelVal(funcGetG);
                case SourceEnum.Blue:
                    return new GetChannelVal(funcGetB);
                case SourceEnum.Default:
                    switch (copt.channel)
                    {
                        case ChannelsEnum.Alpha:
                            return new GetChannelVal(funcGetA);
                        case ChannelsEnum.Red:
                            return new GetChannelVal(funcGetR);
                        case ChannelsEnum.Green:
                            return new GetChannelVal(funcGetG);
                        case ChannelsEnum.Blue:
                            return new GetChannelVal(funcGetB);
                    }
                    break;
            }
            return new GetChannelVal(funcGetSet);
        }

        /// <summary>
        /// Writers get a value already clamped into 0–255. The byte cast drops the fraction, so
        /// 12.7 becomes 12.
        /// </summary>
        private unsafe delegate void SetChannelVal(ColorBgra* c, double v);

        private unsafe void funcSetA(ColorBgra* c, double v)
        {
            c->A = (byte)v;
        }
        private unsafe void funcSetR(ColorBgra* c, double v)
        {
            c->R = (byte)v;
        }
        private unsafe void funcSetG(ColorBgra* c, double v)
        {
            c->G = (byte)v;
        }
        private unsafe void funcSetB(ColorBgra* c, double v)
        {
            c->B = (byte)v;
        }

        /// <summary>
        /// Maps the step's target channel to its writer; a channel that matches no case writes
        /// alpha.
        /// </summary>
        private unsafe SetChannelVal GetDestFunc(ChannelOptions copt)
        {
            switch (copt.channel)
            {
                case ChannelsEnum.Alpha:
                    return new SetChannelVal(funcSetA);
                case ChannelsEnum.Red:
                    return new SetChannelVal(funcSetR);
                case ChannelsEnum.Green:
                    return new SetChannelVal(funcSetG);
                case ChannelsEnum.Blue:
                    return new SetChannelVal(funcSetB);
            }
            return new SetChannelVal(funcSetA);

        }

        private unsafe void Render(Surface dst, Surface src, Rectangle rc)
        {
            double tempdouble;
            GetChannelVal getc1, getc2, getc3, getc4;
            SetChannelVal setc1, setc2, setc3, setc4;
            {
                // Delegates are chosen once per rectangle rather than once per pixel. processOrder
                // must hold at least four entries, or the indexing throws.
                ChannelOptions[] tchannelopts = Token.processOrder;
                getc1 = GetSourceFunc(tchannelopts[0]);
                getc2 = GetSourceFunc(tchannelopts[1]);
                getc3 = GetSourceFunc(tchannelopts[2]);
                getc4 = GetSourceFunc(tchannelopts[3]);

                setc1 = GetDestFunc(tchannelopts[0]);
                setc2 = GetDestFunc(tchannelopts[1]);
                setc3 = GetDestFunc(tchannelopts[2]);
                setc4 = GetDestFunc(tchannelopts[3]);
            }
            for (int y = rc.Top; y < rc.Bottom; ++y) 
            {
                for (int x = rc.Left; x < rc.Right; ++x) 
                {
                    // v is a local copy. All four steps read and write this copy, so a step sees
                    // the results of the steps before it. For example, if step one sets Red from
                    // Blue and step two sets Blue from Red, both end up with the original blue.
                    ColorBgra v = src[x, y];
                    ChannelOptions channelopt;
                    channelopt = Token.processOrder[0];
                    if(channelopt.enable)
                    {
                        tempdouble = getc1(&v, channelopt);
                        // The add comes before the scale: a red of 100 with add 20 and scale 2
                        // gives (100 + 20) * 2 = 240, not 220.
                        if(channelopt.addEn)
                        {
                            tempdouble += channelopt.add;
                        }
                        if(channelopt.scaleEn)
                        {
                            tempdouble *= channelopt.scale;
                        }
                        // Plain output is clamped to 0..255. Inverted output is 255 minus the
                        // value, and out-of-range values go to the opposite ends: 240 inverts to
                        // 15, 300 to 0 and -10 to 255.
                        if(!channelopt.invert)
                        {
                            setc1(&v, tempdouble > 255 ? 255 : (tempdouble < 0 ? 0 : tempdouble));
                        }
                        else
                        {
                            setc1(&v, tempdouble > 255 ? 0 : (tempdouble < 0 ? 255 : 255 - tempdouble));
                        }
                    }
                    // Steps two to four repeat step one's logic, each with its own reader, writer
                    // and options.
                    channelopt = Token.processOrder[1];
                    if (channelopt.enable)
                    {
                        tempdouble = getc2(&v, channelopt);
                        if (channelopt.addEn)
                        {
                            tempdouble += channelopt.add;
                        }
                        if (channelopt.scaleEn)
                        {
                            tempdouble *= channelopt.scale;
                        }
                        if (!channelopt.invert)
                        {
                            setc2(&v, tempdouble > 255 ? 255 : (tempdouble < 0 ? 0 : tempdouble));
                        }
                        else
                        {
                            setc2(&v, tempdouble > 255 ? 0 : (tempdouble < 0 ? 255 : 255 - tempdouble));
                        }
                    }
                    channelopt = Token.processOrder[2];
                    if (channelopt.enable)
                    {
                        tempdouble = getc3(&v, channelopt);
                        if (channelopt.addEn)
                        {
                            tempdouble += channelopt.add;
                        }
                        if (channelopt.scaleEn)
                        {
                            tempdouble *= channelopt.scale;
                        }
                        if (!channelopt.invert)
                        {
                            setc3(&v, tempdouble > 255 ? 255 : (tempdouble < 0 ? 0 : tempdouble));
                        }
                        else
                        {
                            setc3(&v, tempdouble > 255 ? 0 : (tempdouble < 0 ? 255 : 255 - tempdouble));
                        }
                    }
                    channelopt = Token.processOrder[3];
                    if (channelopt.enable)
                    {
                        tempdouble = getc4(&v, channelopt);
                        if (channelopt.addEn)
                        {
                            tempdouble += channelopt.add;
                        }
                        if (channelopt.scaleEn)
                        {
                            tempdouble *= channelopt.scale;
                        }
                        if (!channelopt.invert)
                        {
                            setc4(&v, tempdouble > 255 ? 255 : (tempdouble < 0 ? 0 : tempdouble));
                        }
                        else
                        {
                            setc4(&v, tempdouble > 255 ? 0 : (tempdouble < 0 ? 255 : 255 - tempdouble));
                        }
                    }
                    // Only the destination surface is written; the source pixel stays unchanged.
                    dst[x, y] = v;
                }
            }
        }

        // IPluginSupportInfo stuff
        string IPluginSupportInfo.DisplayName 
        {
            get { return "Channel Mix Effect"; }
        }
        string IPluginSupportInfo.Author 
        {
            get { return support.Author; }
        }
        string IPluginSupportInfo.Copyright 
        {
            get { return support.Copyright; }
        }
        Version IPluginSupportInfo.Version 
        {
            get { return new Version(1, 0); }
        }
        Uri IPluginSupportInfo.WebsiteUri 
        {
            get { return support.WebsiteUri; }
        }
    }
}
