using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using PaintDotNet;

namespace RAWFile
{
	internal class RAWFileType : FileType
	{
		internal RAWFileType()
			: base("RAW File", FileTypeFlags.SupportsLoading,
				new string[] { ".arw", ".cf2", ".cr2", ".crw", ".dng", ".erf", ".mef", 
			                       ".mrw", ".nef", ".orf", ".pef", ".raf", ".raw", ".sr2", ".x3f" })
		{
		}

        private static string _DcrawFile;

        private static Process CreateRawProcess(string parameter)
        {
            Stream ManifestFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("RAWFile.dcraw.exe");
            string LocalAppDataPath
                = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string DcrawFile = LocalAppDataPath + @"\dcraw.exe";

            // Extracts the embedded dcraw.exe only on the first call in this process; a failed
            // write is ignored, never retried, and any existing copy is used.
            if (_DcrawFile == null)
            {
                try
                {
                    using (BinaryWriter bw = new BinaryWriter(File.Create(DcrawFile)))
                    {
                        int length = (int)ManifestFileStream.Length;
                        byte[] buffer = new byte[length];
                        ManifestFileStream.Read(buffer, 0, length);
                        bw.Write(buffer, 0, length);
                    }
                }
                catch { }
            }
            _DcrawFile = DcrawFile;

            Process process = new Process();
            process.StartInfo.FileName = DcrawFile;
            // -c writes to standard output and -T makes it TIFF, which the caller reads from the
            // pipe.
            process.StartInfo.Arguments = "-w -q 3 -c -T \"" + parameter + "\"";
            return process;
        }

		private static Bitmap LoadRAW(String file)
		{
			Process p = CreateRawProcess(file);
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			p.Start();
			// Read before WaitForExit: dcraw blocks once the output pipe fills, so waiting first
			// would hang.
			Bitmap bm = new Bitmap(p.StandardOutput.BaseStream);
			p.WaitForExit();
			int exit = p.ExitCode;
			return bm;
		}

		private static Bitmap LoadRAW(Stream input)
		{
			string LocalAppDataPath
				= System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// Fixed name, overwritten by each fallback load.
			string RawFile = LocalAppDataPath + @"\PaintNET.raw";
			using (BinaryWriter bw = new BinaryWriter(File.Create(RawFile)))
			{
				int length = (int)input.Length;
				byte[] buffer = new byte[length];
				input.Read(buffer, 0, length);
				bw.Write(buffer, 0, length);
			}
			return LoadRAW(RawFile);
		}

		protected override Document OnLoad(Stream input)
		{
			try
			{
				#region ManagedRawFileTypePlugin
				// Takes the path from the host stream's private field; if this or decoding throws,
				// the stream is copied to a temp file instead.
				SiphonStream wrappedStream = (SiphonStream)input;
				FieldInfo f = wrappedStream.GetType().GetField("stream", BindingFlags.Instance | BindingFlags.NonPublic);
				FileStream fileStream = f.GetValue(wrappedStream) as FileStream;
				#endregion

				using (Bitmap bitmapRAW = LoadRAW(fileStream.Name))
				{
					return Document.FromImage(bitmapRAW);
				}
			}
			catch
			{
				using (Image imageRAW = LoadRAW(input))
				{
					return Document.FromImage(imageRAW);
				}
			}



		}

	}
}
