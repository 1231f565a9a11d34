// Stand-in for the host editor: finds the effects in the plug-in assemblies beside the host, as
// the editor does (every Effect subclass with a public parameterless constructor).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PaintDotNet.Effects;

namespace PdnHost
{
    public static class PluginLoader
    {
        /// <summary>The folder that holds Effects/ and FileTypes/: the host's own folder unless set.</summary>
        public static string HostDirectory { get; set; } = Path.GetDirectoryName(typeof(PluginLoader).Assembly.Location);

        static PluginLoader()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolvePluginDependency;
        }

        // A plug-in's own libraries (and the ones they ask for by another version, such as a
        // resource reader) are found beside the plug-ins, by simple name.
        private static Assembly ResolvePluginDependency(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (loaded != null)
            {
                return loaded;
            }
            foreach (string folder in new[] { "Effects", "FileTypes" })
            {
                string file = Path.Combine(HostDirectory, folder, name + ".dll");
                if (File.Exists(file))
                {
                    return Assembly.LoadFrom(file);
                }
            }
            return null;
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
