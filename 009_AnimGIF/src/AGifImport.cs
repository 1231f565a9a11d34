using PaintDotNet;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace AnimGIF
{
    public class AGifImport : PropertyBasedFileType
    {
        public AGifImport()
            : base("Animated GIF",
                   FileTypeFlags.SupportsLayers |
                   FileTypeFlags.SupportsLoading |
                   FileTypeFlags.SupportsSaving,
                   new string[] { ".agif" })
        {
        }

        /// <summary>
        /// Each frame of the first frame dimension becomes one layer, in frame order, all sized to
        /// the whole image.
        /// </summary>
        protected override Document OnLoad(System.IO.Stream input)
        {
            // On any failure the user sees a message and gets a blank 500 by 500 document instead
            // of an exception.
            try
            {
                Image originalImg = System.Drawing.Image.FromStream(input);

                System.Drawing.Imaging.FrameDimension dimension;
                // Only the first dimension listed is used for frame selection and counting.
                dimension = new System.Drawing.Imaging.FrameDimension(originalImg.FrameDimensionsList[0]);

                // Gets the total number of frames in the image
                int numberOfFrames = originalImg.GetFrameCount(dimension);

                // The document is created empty, so layers come only from the loop below.
                Document output = new Document(originalImg.Size);

                // Go through each frame
                for (int framectr = 0; framectr < numberOfFrames; framectr++)
                {
                    // Set the active frame of the image object
                    originalImg.SelectActiveFrame(dimension, framectr);
                    // Save the active image
                    Bitmap currentFrame = new Bitmap(originalImg);

                    // Add the file to the Paint.NET file's list of layers (frames)
                    ((System.Collections.ArrayList)output.Layers).Add(new BitmapLayer(Surface.CopyFromBitmap(currentFrame)));
                }

                return output;
            }
            catch
            {
                MessageBox.Show("Problem Importing File");
            }

            // This fallback is reached only when the try block threw.
            Bitmap temp = new Bitmap(500, 500);
            return Document.FromImage(temp);
        }

        /// <summary>
        /// The stream is assembled by hand: one GIF encoding per layer, cut at its own offsets and
        /// joined under a single header.
        /// </summary>
        protected override void OnSaveT(Document input, Stream output, PropertyBasedSaveConfigToken token, Surface scratch, ProgressEventHandler callback)
        {
            // The "repeat" value is split little-endian into two bytes, e.g. 300 gives r0 = 44 and
            // r1 = 1. With the range 0 to 10, r1 is always 0.
            int repeatCount = ((int)token.GetProperty("repeat").Value);

            byte r0 = (byte)(repeatCount % 256);
            byte r1 = (byte)(repeatCount / 256);

            // This buffer is reused for every layer and emptied at the end of each pass.
            MemoryStream tempstream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(output);
            Byte[] temparray;

            Byte[] loopExtension = new Byte[19];
            loopExtension[0] = 0x21;
            loopExtension[1] = 0xff;
            loopExtension[2] = 0x0b;
            loopExtension[3] = 0x4e; //N
            loopExtension[4] = 0x45; //E
            loopExtension[5] = 0x54; //T
            loopExtension[6] = 0x53; //S
            loopExtension[7] = 0x43; //C
            loopExtension[8] = 0x41; //A
            loopExtension[9] = 0x50; //P
            loopExtension[10] = 0x45; //E
            loopExtension[11] = 0x32; //2
            loopExtension[12] = 0x2e; //.
            loopExtension[13] = 0x30; //0
            loopExtension[14] = 0x03;
            loopExtension[15] = 0x01;
            loopExtension[16] = r0;
            loopExtension[17] = r1;
            loopExtension[18] = 0x00;

            // This block is written before every frame. Its delay byte comes from "delay", whose
            // range 0 to 40 always fits a byte.
            Byte[] ctrlExt = new Byte[8];
            ctrlExt[0] = 0x21;
            ctrlExt[1] = 0xf9;
            ctrlExt[2] = 0x04;
            ctrlExt[3] = 0x09;
            ctrlExt[4] = (byte)(int)token.GetProperty("delay").Value;
            ctrlExt[5] = 0x00;
            ctrlExt[6] = 0xff;
            ctrlExt[7] = 0x00;

            for (int r = 0; r < ((ArrayList)input.Layers).Count; r++)
            {
                //Turn the surface into a stream
                Bitmap surf = ((BitmapLayer)((System.Collections.ArrayList)input.Layers)[r]).Surface.CreateAliasedBitmap();
                // Each layer is encoded separately. The offsets below are read from each encoding's
                // own leading layout.
                surf.Save(tempstream, ImageFormat.Gif);


                // This holds only the current layer's bytes, because the buffer is emptied after
                // each pass.
                temparray = tempstream.ToArray();
                // Header plus global colour table (781 bytes for a 256-entry table), then the
                // image, after the encoder's own 8-byte control block where it writes one.
                int headLength = 13 + (3 << ((temparray[10] & 7) + 1));
                int imageStart = temparray[headLength] == 0x21 ? headLength + 8 : headLength;
                // Transparent index 255 is flagged only where this encoding's colour table holds it.
                ctrlExt[3] = (byte)((temparray[10] & 7) == 7 ? 0x09 : 0x08);



                //Check what header is needed
                if (r == 0)
                {
                    //1st image
                    writer.Write(temparray, 0, headLength);
                    //ANIMATION HEADER
                    writer.Write(loopExtension, 0, 19);
                }
                //Frame start block
                writer.Write(ctrlExt, 0, 8);
                //the actual image without the header and ending bye
                writer.Write(temparray, imageStart, temparray.Length - imageStart - 1);

                // The trailing byte is written only once, after the final layer. Each frame's own
                // last byte was dropped by the slice above.
                if (r == ((ArrayList)input.Layers).Count - 1)
                    writer.Write((byte)0x3B);

                // Without this, ToArray would return earlier frames too and shift the offsets.
                tempstream.SetLength(0);
            }

            tempstream.Close();
        }

        /// <summary>
        /// Only the labels change. The controls come from the property collection.
        /// </summary>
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

            // "delay" defaults to 10 in the range 0 to 40. "repeat" defaults to 0, the value the
            // label gives for looping.
            props.Add(new Int32Property("delay", 10, 0, 40));
            props.Add(new Int32Property("repeat", 0, 0, 10));

            return new PropertyCollection(props);
        }

    }
}
