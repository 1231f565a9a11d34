using System;

using System.Runtime.InteropServices;
using IxriVia.Win32;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class AnalyzerPluginOperations : BitmapOperation
    {
        public AnalyzerPluginWrapper Library;
        public int OperationTag;
        private bool _gotNewImage;
        private object _sync = new object();
        private BitmapPlane _dstPlane;

        public AnalyzerPluginOperations()
        { }

        public AnalyzerPluginOperations(string libraryFileName)
        {
            Library = new AnalyzerPluginWrapper(libraryFileName);
            // Registration hands the library analyzerCallback. A false return aborts construction.
            if (!Library.RegisterPlugin(analyzerCallback))
            {
                throw new Exception("Plugin registration failed");
            }
        }

        /// <summary>
        /// Called from native code during processing. Commands that are not listed return false.
        /// </summary>
        private unsafe bool analyzerCallback(int command, IntPtr Data)
        {
            switch (command)
            {
                case AnalyzerPluginWrapper.cmdUpdateProgress:
                    return true;
                case AnalyzerPluginWrapper.cmdGetMainWindowHandle:
                    // Writes the handle of the first open form, so at least one form must be open.
                    IntPtr* MainWindowHandle = (IntPtr*)Data;
                    *MainWindowHandle = System.Windows.Forms.Application.OpenForms[0].Handle;
                    return true;
                case AnalyzerPluginWrapper.cmdCreateImageWindow:
                    // The library's output image is copied into _dstPlane, and _gotNewImage
                    // records that it arrived.
                    var imageWindow = (AnalyzerPluginWrapper.CreateImageWindow)(Marshal.PtrToStructure(Data, typeof(AnalyzerPluginWrapper.CreateImageWindow)));
                    imageWindow.Image.GetImage(_dstPlane);
                    _gotNewImage = true;
                    return true;
                default:
                    return false;
            }
        }

        public void Apply(BitmapPlane SrcPlane, BitmapPlane DstPlane)
        {
            ApplyToPlane(SrcPlane, DstPlane);
        }
    }
}
