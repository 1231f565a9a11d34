/*
 * Saves a layered document as an animated PNG by passing the work to an external Java program.
 * Each layer is written as a numbered PNG in the temp folder. A command line naming those files,
 * plus the delay and repeat settings, runs "java -jar" on the jar in the user data folder. The
 * file the program writes is read back, all temp files are deleted, and the bytes are copied to
 * the output stream. Loading is not offered, and OnLoad only returns a blank placeholder.
 */
using PaintDotNet;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


namespace AnimGIF
{
    public class APngImport : PropertyBasedFileType
    {

        string jarPath;

        public APngImport()
            : base("Animated PNG",
            FileTypeFlags.SupportsLayers |
            FileTypeFlags.SupportsSaving,
            new string[] { ".apng" })
        {
            // The jar location is fixed, and AnimFactory checks this same path before offering
            // this file type.
            jarPath = Path.Combine(PdnInfo.UserDataPath, "japng.jar");
        }

        protected override Document OnLoad(Stream input)
        {
            //Loading is not supported
            return Document.FromImage(new Bitmap(16, 16));
        }

        protected override void OnSaveT(Document input, Stream output, PropertyBasedSaveConfigToken token, Surface scratch, ProgressEventHandler callback)
        {

            // All temp names derive from this base: layer r goes to apngframe{r}.png and the
            // assembled result to apngframee.png.
            string tempFileName = Path.Combine(Path.GetTempPath(), "apngframe");
            string imgExt = ".png";

            //save each frame
            for (int r = 0; r < ((ArrayList)input.Layers).Count; r++)
            {
                BitmapLayer layer = (BitmapLayer)((System.Collections.ArrayList)input.Layers)[r];
                Bitmap surf = layer.Surface.CreateAliasedBitmap();
                surf.Save(tempFileName + r + imgExt);
            }


            //Format for the frames string
            string frames = "";
            // Builds a comma-separated list of quoted paths in layer order, e.g. three layers give
            // "…apngframe0.png", "…apngframe1.png", "…apngframe2.png".
            for (int r = 0; r < ((ArrayList)input.Layers).Count; r++)
            {
                //seperate
                if (r != 0)
                    frames += ", ";

                //Image to use
                frames += "\"" + tempFileName + r + imgExt + "\"";
            }

            // The chosen delay is multiplied by ten before it is passed as -display, so the
            // default of 10 becomes 100.
            int ctimer = ((int)token.GetProperty("delay").Value) * 10;

            //format the java command
            string cmd = "-jar \"" + jarPath + "\" -out \"" +
                tempFileName + "e" + imgExt + "\" -frames " +
                frames + " -play " + ((int)token.GetProperty("repeat").Value) + " -display " + ctimer;

            //For reading error output
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();

            //use java
            psi.FileName = "java";
            // The arguments are -jar, the jar path, -out with the result path, -frames with the
            // list above, -play with the repeat count, and -display with the scaled delay.
            psi.Arguments = cmd;

            //prevent the black box of crap from popping up
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

            //Perform the java process
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi);

            //Wait for the process to end
            p.WaitForExit();

            //release the process handle
            p.Close();

            // extract
            FileStream readFile = File.OpenRead(tempFileName + "e" + imgExt);
            // The whole result file is held in memory before anything is written to the output
            // stream.
            byte[] animData = new byte[readFile.Length];
            readFile.Read(animData, 0, animData.Length);
            readFile.Close();

            //remove temp files
            for (int r = 0; r < ((ArrayList)input.Layers).Count; r++)
            {
                // Deletes frames with the same names they were saved under, then the result file.
                File.Delete(tempFileName + r + imgExt);
            }
            File.Delete(tempFileName + "e" + imgExt);

            //write the APNG to the storage
            output.Write(animData, 0, animData.Length);
        }

        public override ControlInfo OnCreateSaveConfigUI(PropertyCollection props)
        {
            ControlInfo controlInfo = CreateDefaultSaveConfigUI(props);
            controlInfo.SetPropertyControlValue("delay", ControlInfoPropertyNames.DisplayName, "Delay");
            controlInfo.SetPropertyControlValue("repeat", ControlInfoPropertyNames.DisplayName, "Repeat (0 to loop)");
            return controlInfo;
        }

        //Animate list choices
        public override PropertyCollection OnCreateSavePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Delay ranges over 0–40 with a default of 10, and repeat ranges over 0–10 with a
            // default of 0, which the label describes as looping.
            props.Add(new Int32Property("delay", 10, 0, 40));
            props.Add(new Int32Property("repeat", 0, 0, 10));

            return new PropertyCollection(props);
        }
    }
}
