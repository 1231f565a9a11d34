// Stand-in for dcraw.exe, outside code that can't be had here: hands its arguments on to Debian's
// dcraw and passes its standard output (the converted image) through.
using System;
using System.Diagnostics;
using System.Linq;

namespace Dcraw
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("dcraw", string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.BaseStream.CopyTo(Console.OpenStandardOutput());
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
