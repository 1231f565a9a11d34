using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Control = System.Windows.Forms.Control;

// Making the token of most effects makes their dialog, and Mono's font lookup is not safe when
// forms are made on several threads at once (fontconfig assertions kill the test host).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Reaches the plug-ins as the host does: by menu name through PdnHost's loader and render path.</summary>
    public static class Host
    {
        static Host()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Plugins.slnx")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            PluginLoader.HostDirectory = Path.Combine(dir, "bin");
        }

        public static Effect Effect(string name)
        {
            return PluginLoader.FindEffect(name);
        }

        public static Surface Image(int width, int height, Func<int, int, ColorBgra> pixel)
        {
            Surface s = new Surface(width, height);
            for (int y = 0; y < height; ++y)
                for (int x = 0; x < width; ++x)
                    s[x, y] = pixel(x, y);
            return s;
        }

        public static Surface Fill(int width, int height, ColorBgra color)
        {
            return Image(width, height, (x, y) => color);
        }

        /// <summary>As `PdnHost run`: the default token, changed by each "Name=Value", rendered over the image.</summary>
        public static Surface Run(string effectName, Surface source, params string[] settings)
        {
            Effect effect = Effect(effectName);
            return Render(effect, Token(effect, source, settings), source);
        }

        public static EffectConfigToken Token(Effect effect, Surface source, params string[] settings)
        {
            EffectConfigToken token = EffectHost.CreateToken(effect, source);
            EffectHost.SetValues(token, settings);
            return token;
        }

        public static Surface Render(Effect effect, EffectConfigToken token, Surface source, PdnRegion selection = null)
        {
            return EffectHost.Render(effect, token, source, selection);
        }

        /// <summary>Every control inside the parent, depth first.</summary>
        public static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "pdntest-" + Guid.NewGuid().ToString("N") + extension);
        }

        public static ColorBgra Bgra(int b, int g, int r, int a = 255)
        {
            return ColorBgra.FromBgra((byte)b, (byte)g, (byte)r, (byte)a);
        }
    }
}
