/*
 * Declares the user32 and kernel32 functions and constants used elsewhere and an exception whose
 * message is the system text for a Win32 error code. Win32ErrorMessage asks FormatMessage to
 * allocate the text, copies it into a managed string and frees the buffer. The parameterless
 * exception constructor reads the last error recorded by a P/Invoke call, so it must be created
 * right after the failing call.
 */
using System;
using System.Runtime.InteropServices;

namespace IxriVia.Win32
{
    public static class Win32API
    {
        public const int WM_NCCALCSIZE = 0x0083;
        public const int WM_SYSCOMMAND = 0x112;

        public const Int32 SC_MINIMIZE = 0xF020;             // = 61472
        public const Int32 SC_MAXIMIZE = 0xF030;             // = 61488
        public const Int32 SC_RESTORE = 0xF120;              // = 61728
        public const Int32 SC_NEXTWINDOW = 0xF040;           // = 61504
        public const Int32 SC_PREVWINDOW = 0xF050;           // = 61520

        public const Int32 SB_BOTH = 3;

        /// <summary>
        /// Queues the message and returns at once without waiting for it to be handled; a nonzero
        /// result means it was posted.
        /// </summary>
        [DllImport("user32")]
        public static extern int    PostMessage(

            IntPtr hWnd,
            int    wMsg,
            int    wParam,
            int    lParam);

        [DllImport("user32.dll")]
        public static extern int    ShowScrollBar(

            IntPtr hWnd,
            int    wBar,
            int    bShow);
            
        /// <summary>
        /// Binds to the wide-character entry point with Unicode marshalling, and SetLastError lets
        /// a failure be turned into new Win32Exception() right after the call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="LoadLibraryW", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern IntPtr LoadLibrary(

            string LibFileName);

        [DllImport("kernel32.dll", SetLastError=true)]
        public static extern bool   FreeLibrary(

            IntPtr hModule);

        /// <summary>
        /// With no CharSet given the name is marshalled as ANSI, which is the only form
        /// GetProcAddress accepts.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        public static extern IntPtr GetProcAddress(

            IntPtr hModule,
            string ProcName);
        
        public const uint FORMAT_MESSAGE_FROM_HMODULE    = 0x00000800;
        public const uint FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
        public const uint FORMAT_MESSAGE_IGNORE_INSERTS  = 0x00000200;
        public const uint FORMAT_MESSAGE_FROM_SYSTEM     = 0x00001000;

        [DllImport("kernel32.dll", EntryPoint="FormatMessageW")]
        public static extern int FormatMessage(

            uint    dwFormatFlags,
            IntPtr  lpSource,
            int     dwMessageId,
            int     dwLanguageId,
            out IntPtr MsgBuffer,
            int     nSize,
            IntPtr  Arguments);
    }

    
    public class Win32Exception : Exception
    {
        public static string Win32ErrorMessage(int errorCode)
        {
            string Result = "";
            IntPtr ptrMsgBuffer;
                
            // ALLOCATE_BUFFER makes the system allocate the text and store its address in
            // ptrMsgBuffer, IGNORE_INSERTS leaves placeholders such as %1 untouched, and language
            // 0 lets the system choose the language. The result is the number of characters
            // written, or 0 on failure.
            int Bytes = Win32API.FormatMessage(
                Win32API.FORMAT_MESSAGE_ALLOCATE_BUFFER | Win32API.FORMAT_MESSAGE_IGNORE_INSERTS | Win32API.FORMAT_MESSAGE_FROM_SYSTEM,
                IntPtr.Zero,
                errorCode,
                0,
                out ptrMsgBuffer,
                0,
                IntPtr.Zero);
               
            // On failure the message stays empty, so the exception gets an empty message.
            if (Bytes > 0)
            {
                Result = Marshal.PtrToStringUni(ptrMsgBuffer);
                // FreeHGlobal releases the buffer the system allocated with LocalAlloc.
                Marshal.FreeHGlobal(ptrMsgBuffer);
            }
            return Result;
        }

        /// <summary>
        /// GetLastWin32Error is only meaningful right after a call declared with SetLastError, such
        /// as LoadLibrary, FreeLibrary or GetProcAddress here.
        /// </summary>
        public Win32Exception() : base(Win32ErrorMessage(Marshal.GetLastWin32Error())) { }

        public Win32Exception(int errorCode) : base (Win32ErrorMessage(errorCode)) { }
    }
}
