// Stand-in for the host editor's API: a file format that loads and saves a document of layers.
using System;
using System.IO;
using System.Linq;

namespace PaintDotNet
{
    public abstract class FileType
    {
        private readonly string name;
        private readonly FileTypeFlags flags;
        private readonly string[] extensions;

        protected FileType(string name, FileTypeFlags flags, string[] extensions)
        {
            this.name = name;
            this.flags = flags;
            this.extensions = (string[])extensions.Clone();
        }

        public string Name { get { return name; } }
        public string[] Extensions { get { return (string[])extensions.Clone(); } }
        public bool SupportsLayers { get { return (flags & FileTypeFlags.SupportsLayers) != 0; } }
        public bool SupportsLoading { get { return (flags & FileTypeFlags.SupportsLoading) != 0; } }
        public bool SupportsSaving { get { return (flags & FileTypeFlags.SupportsSaving) != 0; } }

        /// <summary>True when the extension (with its dot, any case) is one of this type's.</summary>
        public bool SupportsExtension(string ext)
        {
            return extensions.Any(e => string.Equals(e, ext, StringComparison.OrdinalIgnoreCase));
        }

        public Document Load(Stream input)
        {
            if (!SupportsLoading)
            {
                throw new NotSupportedException(name + " does not load");
            }
            return OnLoad(input);
        }

        protected abstract Document OnLoad(Stream input);

        public SaveConfigToken CreateDefaultSaveConfigToken()
        {
            return OnCreateDefaultSaveConfigToken();
        }

        protected virtual SaveConfigToken OnCreateDefaultSaveConfigToken()
        {
            return new SaveConfigToken();
        }

        public void Save(Document input, Stream output, SaveConfigToken token, Surface scratchSurface, ProgressEventHandler callback)
        {
            if (!SupportsSaving)
            {
                throw new NotSupportedException(name + " does not save");
            }
            OnSave(input, output, token, scratchSurface, callback);
        }

        protected virtual void OnSave(Document input, Stream output, SaveConfigToken token, Surface scratchSurface, ProgressEventHandler callback)
        {
            throw new NotSupportedException(name + " does not save");
        }
    }
}
