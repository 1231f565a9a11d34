// Stand-in for the host editor's API: a file type, named, with its extensions (lower case,
// leading dot), loading a Document from a stream.
using System;
using System.IO;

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
            this.extensions = extensions;
        }

        public string Name { get { return name; } }

        public string[] Extensions { get { return (string[])extensions.Clone(); } }

        public bool SupportsLoading { get { return (flags & FileTypeFlags.SupportsLoading) != 0; } }

        public Document Load(Stream input)
        {
            if (!SupportsLoading)
            {
                throw new NotSupportedException(name + " does not support loading");
            }
            return OnLoad(input);
        }

        protected virtual Document OnLoad(Stream input)
        {
            throw new NotSupportedException();
        }
    }
}
