// Stand-in for the host editor: finds the effects in the plug-in assemblies beside the host, as
// the editor does (every Effect subclass with a public parameterless constructor), and the file
// types that each file-type factory offers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PdnHost
{
    public static class PluginLoader
    {
        private static string hostDirectory;

        /// <summary>The folder that holds Effects/, FileTypes/ and the user files (UserData/): the host's own folder unless set.</summary>
        public static string HostDirectory
        {
            get { return hostDirectory; }
            set
            {
                hostDirectory = value;
                PdnInfo.ApplicationDir = value;
                PdnInfo.UserDataPath = Path.Combine(value, "UserData");
            }
        }

        static PluginLoader()
        {
            // The editor runs in a UI language of its own (this stand-in's is English), which the
            // plug-ins read for their texts.
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("en-US");
            // As in the editor, the libraries a plug-in brings (whatever version it asks for) are
            // found beside it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = new AssemblyName(e.Name).Name + ".dll";
                return new[] { "Effects", "FileTypes" }.Select(folder => Path.Combine(HostDirectory, folder, file))
                    .Where(File.Exists).Select(Assembly.LoadFrom).FirstOrDefault();
            };
            HostDirectory = Path.GetDirectoryName(typeof(PluginLoader).Assembly.Location);
        }

        public static IEnumerable<Assembly> LoadAssemblies(string folder)
        {
            string dir = Path.Combine(HostDirectory, folder);
            if (!Directory.Exists(dir))
            {
                yield break;
            }
            foreach (string file in Directory.GetFiles(dir, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
            {
                yield return Assembly.LoadFrom(file);
            }
        }

        public static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public static IEnumerable<Effect> LoadEffects()
        {
            foreach (Assembly assembly in LoadAssemblies("Effects"))
            {
                foreach (Type type in LoadableTypes(assembly))
                {
                    if (typeof(Effect).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        Effect effect;
                        try
                        {
                            effect = (Effect)Activator.CreateInstance(type);
                            effect.Services = new HostServices();
                        }
                        catch (TargetInvocationException e)
                        {
                            Console.Error.WriteLine("{0}: {1}", type.FullName, e.InnerException.Message);
                            continue;
                        }
                        yield return effect;
                    }
                }
            }
        }

        public static IEnumerable<FileType> LoadFileTypes()
        {
            foreach (Assembly assembly in LoadAssemblies("FileTypes"))
            {
                foreach (Type type in LoadableTypes(assembly))
                {
                    if (typeof(IFileTypeFactory).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        foreach (FileType fileType in ((IFileTypeFactory)Activator.CreateInstance(type)).GetFileTypeInstances())
                        {
                            yield return fileType;
                        }
                    }
                }
            }
        }

        public static FileType FindFileType(string name)
        {
            FileType fileType = LoadFileTypes().FirstOrDefault(t => t.Name == name);
            if (fileType == null)
            {
                throw new ArgumentException("No file type named \"" + name + "\"");
            }
            return fileType;
        }

        /// <summary>The first file type that loads files with the path's extension.</summary>
        public static FileType FindFileTypeFor(string path)
        {
            string ext = Path.GetExtension(path);
            return LoadFileTypes().FirstOrDefault(t => t.SupportsLoading && t.SupportsExtension(ext));
        }

        public static Effect FindEffect(string name)
        {
            Effect effect = LoadEffects().FirstOrDefault(e => e.Name == name);
            if (effect == null)
            {
                throw new ArgumentException("No effect named \"" + name + "\"");
            }
            return effect;
        }
    }
}
