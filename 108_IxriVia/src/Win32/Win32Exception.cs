using System;
using System.Runtime.InteropServices;

namespace IxriVia.Win32
{
    public class Win32Exception : Exception
    {
        // FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_FROM_SYSTEM
        private const uint FormatMessageFlags = 0x1300;

        public static string Win32ErrorMessage(int errorCode)
        {
            // Stays empty when the system has no text for the code.
            string message = "";
            IntPtr buffer;
            int length = Win32API.FormatMessage(FormatMessageFlags, IntPtr.Zero, errorCode, 0, out buffer, 0, IntPtr.Zero);
            if (length > 0)
            {
                // FormatMessage allocated the buffer because of FORMAT_MESSAGE_ALLOCATE_BUFFER, so
                // it is freed here.
                message = Marshal.PtrToStringUni(buffer);
                Marshal.FreeHGlobal(buffer);
            }
            return message;
        }

        /// <summary>
        /// Reads the last Win32 error. It must be constructed right after the failing call, before
        /// another call overwrites that error.
        /// </summary>
        public Win32Exception()
            : base(Win32ErrorMessage(Marshal.GetLastWin32Error()))
        {
        }

        public Win32Exception(int errorCode)
            : base(Win32ErrorMessage(errorCode))
        {
        }
    }
}
