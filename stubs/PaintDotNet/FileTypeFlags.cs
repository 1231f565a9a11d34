// Stand-in for the host editor's API: what a file type can do.
using System;

namespace PaintDotNet
{
    [Flags]
    public enum FileTypeFlags
    {
        None = 0,
        SupportsLayers = 1,
        SupportsSaving = 4,
        SupportsLoading = 8
    }
}
