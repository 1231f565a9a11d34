// Stand-in for the host editor: the command line that lists, runs and configures the plug-ins.
using System;
using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PdnHost
{
    public static class Program
    {
        private const string Usage =
            "PdnHost list\n" +
            "PdnHost run \"<effect name>\" in.png out.png [Name=Value ...]\n" +
            "PdnHost dialog \"<effect name>\" in.png out.png\n" +
            "PdnHost open in.ext out.png\n" +
            "PdnHost save \"<file type name>\" in.png out.ext [Name=Value ...]\n";

        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                switch (args.Length > 0 ? args[0] : "")
                {
                    case "list":
                        List();
                        return 0;
                    case "run":
                        if (args.Length < 4) break;
                        Run(args[1], args[2], args[3], args.Skip(4).ToArray());
                        return 0;
                    case "dialog":
                        if (args.Length < 4) break;
                        return Dialog(args[1], args[2], args[3]);
                    case "open":
                        if (args.Length < 3) break;
                        EffectHost.SaveImage(FileTypeHost.Flatten(FileTypeHost.Open(args[1])), args[2]);
                        return 0;
                    case "save":
                        if (args.Length < 4) break;
                        FileType fileType = PluginLoader.FindFileType(args[1]);
                        FileTypeHost.Save(fileType, FileTypeHost.Open(args[2]), args[3], FileTypeHost.CreateToken(fileType, args.Skip(4).ToArray()));
                        return 0;
                }
                Console.Error.Write(Usage);
                return 2;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }

        private static void List()
        {
            foreach (Effect effect in PluginLoader.LoadEffects())
            {
                Console.WriteLine("effect\t{0}\t{1}\t{2}", effect.Name, effect.SubMenuName ?? "", effect.Category);
            }
            foreach (FileType fileType in PluginLoader.LoadFileTypes())
            {
                Console.WriteLine("filetype\t{0}\t{1}", fileType.Name, string.Join(" ", fileType.Extensions));
            }
        }

        private static void Run(string name, string input, string output, string[] settings)
        {
            Effect effect = PluginLoader.FindEffect(name);
            Surface source = EffectHost.LoadImage(input);
            EffectConfigToken token = EffectHost.CreateToken(effect, source);
            EffectHost.SetValues(token, settings);
            EffectHost.SaveImage(EffectHost.Render(effect, token, source), output);
        }

        // Shows the dialog; each token change renders the preview into the output file, OK renders it for good.
        private static int Dialog(string name, string input, string output)
        {
            Effect effect = PluginLoader.FindEffect(name);
            Surface source = EffectHost.LoadImage(input);
            EffectConfigDialog dialog = EffectHost.CreateDialog(effect, source);
            if (dialog == null)
            {
                Console.Error.WriteLine("\"{0}\" has no dialog", name);
                return 1;
            }
            dialog.EffectTokenChanged += (s, e) => EffectHost.SaveImage(EffectHost.Render(effect, dialog.EffectToken, source), output);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return 1;
            }
            EffectHost.SaveImage(EffectHost.Render(effect, dialog.EffectToken, source), output);
            return 0;
        }
    }
}
