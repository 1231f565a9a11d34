// Stand-in for the host editor's API: a file type whose save settings are a property collection.
using System.Collections.Generic;
using System.IO;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PaintDotNet
{
    public abstract class PropertyBasedFileType : FileType
    {
        protected PropertyBasedFileType(string name, FileTypeFlags flags, string[] extensions)
            : base(name, flags, extensions)
        {
        }

        public abstract PropertyCollection OnCreateSavePropertyCollection();

        public static ControlInfo CreateDefaultSaveConfigUI(IEnumerable<Property> props)
        {
            return new ControlInfo(props);
        }

        public virtual ControlInfo OnCreateSaveConfigUI(PropertyCollection props)
        {
            return CreateDefaultSaveConfigUI(props);
        }

        protected override SaveConfigToken OnCreateDefaultSaveConfigToken()
        {
            return new PropertyBasedSaveConfigToken(OnCreateSavePropertyCollection());
        }

        protected override void OnSave(Document input, Stream output, SaveConfigToken token, Surface scratchSurface, ProgressEventHandler callback)
        {
            OnSaveT(input, output, (PropertyBasedSaveConfigToken)token, scratchSurface, callback);
        }

        protected abstract void OnSaveT(Document input, Stream output, PropertyBasedSaveConfigToken token, Surface scratchSurface, ProgressEventHandler callback);
    }
}
