using System;

using System.Runtime.InteropServices;
using IxriVia.Win32;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class AnalyzerPluginWrapper
    {
        /// <summary>
        /// Signature of the function the native library calls back, with a command code and a data
        /// pointer.
        /// </summary>
        public delegate bool AnalyzerCallback(int command, IntPtr Data);

        public partial struct ImageContainer
        {
            /// <summary>
            /// These values are passed to the native library unchanged and must match the codes it
            /// expects.
            /// </summary>
            public enum Format
            {
                fString = 0,
                f8bitGrayscale = 1,
                f16bitGrayscale = 33,
                f24bitColor = 3,
                f32bitColor = 4,
                f24bitColorPlanar = 19,
                f32bitFloat = 20,
                f64bitFloat = 24,
                f64bitComplex = 40,
            }
            /// <summary>
            /// Field order and types form the native layout that StructureToPtr copies. Reordering
            /// them changes what the library reads.
            /// </summary>
            public int Width;
            public int Height;
            public int BytesPerLine;
            public Format PixelFormat;
            public IntPtr Map;
            public IntPtr Palette;
            public IntPtr Options;

            /// <summary>
            /// Points the container at caller-pinned float pixels, which must stay pinned while the
            /// library uses Map. Rows are packed, e.g. width 640 gives 2560 bytes per line.
            /// </summary>
            public void SetImage(BitmapPlane plane, IntPtr fixedPixels)
            {
                PixelFormat = Format.f32bitFloat;
                Width = plane.Width;
                Height = plane.Height;
                BytesPerLine = Width * sizeof(float);
                Map = fixedPixels;
                Palette = IntPtr.Zero;
                Options = IntPtr.Zero;
            }

            public BitmapPlane GetImage()
            {
                var plane = new BitmapPlane();
                GetImage(plane);
                return plane;
            }
        }

        public struct CreateImageWindow
        {
            public IntPtr Name;
            public ImageContainer Image;
        }

        public delegate bool LibRegisterPlugin(IntPtr callback);
        public delegate int LibProcessImage(int tag, IntPtr image);

        public const int cmdCreateImageWindow = 2;
        public const int cmdGetMainWindowHandle = 4;
        public const int cmdUpdateProgress = 5;

        private IntPtr _hModule;
        private IntPtr _registerPluginPtr;
        private IntPtr _processImagePtr;
        private IntPtr _analyzerCallbackPtr;
        private AnalyzerCallback _analyzerCallback;
        private LibProcessImage _processImage;

        public AnalyzerPluginWrapper(string fileName)
        {
            _hModule = Win32.Win32API.LoadLibrary(fileName);
            // Each failure throws with the system message for the last Win32 error.
            if (_hModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            _registerPluginPtr = Win32API.GetProcAddress(_hModule, "RegisterPlugin");
            if (_registerPluginPtr == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            _processImagePtr = Win32API.GetProcAddress(_hModule, "ProcessImage");
            if (_processImagePtr == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            _processImage = (LibProcessImage)Marshal.GetDelegateForFunctionPointer(_processImagePtr, typeof(LibProcessImage));
        }

        ~AnalyzerPluginWrapper()
        {
            // The module is freed only at finalization. Delegates taken from it must not outlive
            // the wrapper.
            Win32API.FreeLibrary(_hModule);
        }

        public bool RegisterPlugin(AnalyzerCallback analyzerCallback)
        {
            // The delegate is kept in a field so it stays alive while native code holds the
            // function pointer made from it.
            _analyzerCallback = new AnalyzerCallback(analyzerCallback.Invoke);
            LibRegisterPlugin registerPlugin = (LibRegisterPlugin)Marshal.GetDelegateForFunctionPointer(_registerPluginPtr, typeof(LibRegisterPlugin));
            _analyzerCallbackPtr = Marshal.GetFunctionPointerForDelegate(_analyzerCallback);
            return registerPlugin(_analyzerCallbackPtr);
        }

        public bool ProcessImage(int tag, ref ImageContainer image)
        {
            int result;
            // The struct is copied into unmanaged memory only for the call. Changes the library
            // makes to it are not copied back into image.
            var imagePtr = Marshal.AllocHGlobal(Marshal.SizeOf(image));
            try
            {
                Marshal.StructureToPtr(image, imagePtr, false);
                result = _processImage(tag, imagePtr);
            }
            finally
            {
                Marshal.FreeHGlobal(imagePtr);
            }
            // 0 means success and 1 a plain failure. Code 4 and any other code throw.
            switch (result)
            {
                case 0:
                    return true;
                case 1:
                    return false;
                case 4:
                    throw new Exception("Unsupported pixel format");
                default:
                    throw new Exception(string.Format("Error processing image (error code: {0})", result));
            }
        }
    }
}
