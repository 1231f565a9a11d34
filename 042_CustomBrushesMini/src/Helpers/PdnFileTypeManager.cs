/*
 * Collects every file type the host can offer. It starts with the host's own assembly, then adds
 * each ".dll" in the FileTypes folder, skipping any that fails to load. Each type with a public
 * parameterless constructor that implements IFileTypeFactory is created and asked for its file
 * types. The plugin's GBR type is added at the end, so the list is never empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet;

namespace CustomBrushesMini.Helpers
{
    public class PdnFileTypeManager
    {
        /// <summary>
        /// Finds all FileTypes in installed addons.
        /// </summary>
        /// <returns>List of PaintDotNet.FileTypes.</returns>
        public static List<FileType> Catalogue()
        {
            List<Assembly> asms = new List<Assembly>();
            asms.Add(typeof(FileType).Assembly);

            if (Directory.Exists(CBInfo.FileTypesDir))
            {
                DirectoryInfo DI = new DirectoryInfo(CBInfo.FileTypesDir);
                for (int i = 0; i < DI.GetFiles().Length; i++)
                {

                    // The extension check ignores case, so ".DLL" counts as well.
                    if (DI.GetFiles()[i].Extension.ToLower() != ".dll")
                        continue;

                    try
                    {
                        Assembly.LoadFrom(DI.GetFiles()[i].FullName);
                        Assembly asm = Assembly.LoadFile(DI.GetFiles()[i].FullName);

                        asms.Add(asm);
                    }
                    catch { }
                }
            }

            List<Type> fileTypeFactoryTypes = new List<Type>();

            for (int i = 0; i < asms.Count; i++)
            {
                try
                {
                    // An assembly whose types can't be listed is skipped by the catch, and the
                    // remaining assemblies are still scanned.
                    for (int i2 = 0; i2 < asms[i].GetTypes().Length; i2++)
                    {
                        fileTypeFactoryTypes.Add(asms[i].GetTypes()[i2]);
                    }
                }
                catch { }
            }

            List<FileType> tFileTypes = new List<FileType>();

            for (int i = 0; i < fileTypeFactoryTypes.Count; i++)
            {
                // A type without a parameterless constructor yields null here; Invoke on null then
                // throws and the type is skipped, as is any type that fails the cast.
                ConstructorInfo ci = fileTypeFactoryTypes[i].GetConstructor(Type.EmptyTypes);
                IFileTypeFactory factory;

                try
                {
                    factory = (IFileTypeFactory)ci.Invoke(null);
                }
                catch
                {
                    continue;
                }

                FileType[] types;

                try
                {
                    types = factory.GetFileTypeInstances();
                }
                catch
                {
                    continue;
                }

                // A factory that returns null adds nothing; otherwise each of its types is added
                // in order.
                if (types != null)
                {
                    for (int ii = 0; ii < types.Length; ii++)
                    {
                        tFileTypes.Add(types[ii]);
                    }
                }
            }

            tFileTypes.Add(new GBR());

            return tFileTypes;
        }
    }
}
