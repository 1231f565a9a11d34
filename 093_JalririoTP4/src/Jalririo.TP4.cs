using System;
using System.IO;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Data;
using PaintDotNet.Data.Quantize;
using System.Windows.Forms;

namespace Jalririo.TP4 {
    // This tells Paint.NET what the name of our filetype is
    public sealed class TP4FileTypeFactory : IFileTypeFactory
    {
        /// <summary>
        /// GetFileTypeInstances returns a reference to your file type. In the
        /// case of multiple file types per factory, this would return an
        /// array of file types. In most cases, you will just want to return
        /// a single element array.
        /// </summary>
        /// <returns>An array containing one element, an instance of our file type.</returns>
        public FileType[] GetFileTypeInstances()
        {
            return new FileType[] { new TP4() };
        }
    }

    internal class TP4 : FileType
    {
        internal TP4()
            : base(
                 "RollerCoasterTycoon RidePicture",       // Name
                 FileTypeFlags.SupportsLoading |
                 FileTypeFlags.SupportsSaving |
                 FileTypeFlags.SupportsLayers,  // Flags
                 new string[] { ".TP4" }     // File extensions
                  )
        {
        }

        /* 
         * Contains the 400-byte header metadata from a TP4 file
         */
        private static byte[] Header
        {
            get
            {
                byte[] header = new byte[400];

                // Fills 200 byte pairs: the first byte steps by 2 from 144 and wraps at 256. The
                // second byte rises by 1 per pair, or by 2 on the pair where the first byte wraps
                // to 0. So the pairs run 144,1 then 146,2 and onward.
                byte f = 144;
                byte g = 1;

                for (int i = 0; i < 400; i += 2)
                {
                    header[i] = f;
                    header[i + 1] = g;

                    f += 2;
                    if (f == 0)
                        g += 2;
                    else
                        g += 1;
                }

                return header;
            }
        }

        protected override Document OnLoad(Stream input)
        {
		    bool hasWater = MessageBox.Show("Extract water into separate layer?", "Loading..", MessageBoxButtons.YesNo) == DialogResult.Yes;
		    // Bytes past the end of a short stream stay zero, and anything past 52000 bytes is
		    // ignored.
		    byte[] file = new byte[52000];

		    Color[] normalPalette;
		    // With a water layer, the main palette is the one without water colours, since water
		    // bytes never reach it. Without one, water bytes are drawn in place from the combined
		    // palette.
		    if (hasWater)
		        normalPalette = PaletteClass.Palette;
		    else
		        normalPalette = PaletteClass.PaletteWithWater;
		    Color[] waterPalette = PaletteClass.WaterPalette;

		    // read entire stream into byte array
		    for (int i = 0; i < input.Length && i < file.Length; i++)
		    {
				file[i] = (byte)input.ReadByte();
		    }
            Bitmap img = new Bitmap(254, 200);
		    Bitmap waterfx = new Bitmap(254, 200);
		    // A new bitmap starts fully transparent, so any pixel never set stays see-through.
		    waterfx.MakeTransparent(waterfx.GetPixel(0, 0));
		    img.MakeTransparent(img.GetPixel(0, 0));
		    
		    int rowLength = 258;
		    // read pixel bytes, add row stuff (127 0 ....)
            for (int j = 0; j < 200; j++)
            {
                byte[] raw = new byte[rowLength];
                // Each row is 258 bytes: a 127,0 lead-in, 127 pixels, a 255,127 marker, then 127
                // more pixels. 400 + 200 * 258 = 52000, the buffer size above.
                System.Array.Copy(file, 400 + j * rowLength, raw, 0, rowLength);
                int count = 0;
				
                for (int k = 0; k < rowLength; k++)
                {
                    // Ignore lead-in characters
                    if (k == 0 && raw[k] == 127 && raw[k + 1] == 0) { k++;continue;}
                    // Ignore the mid-row marker after the first 127 pixels.
                    if (k == 129 && raw[k] == 255 && raw[k + 1] == 127) { k++;continue;}
                    // Stop once the row is full
                    if (count >= img.Width) break;
                    // Add water to the waterlayer
                    if (hasWater && raw[k] >= 230 && raw[k] <= 239)
				    {
						// Bytes 230 to 239 map to water palette entries 0 to 9. They go only to
						// the water layer, so their spot in the main image stays transparent.
						waterfx.SetPixel(count, j, waterPalette[raw[k] - 230]);
				    }
				    else
				    {
						// Add the regular pixel
						img.SetPixel(count, j, normalPalette[(int)raw[k]]);
				    }
				    count++;
                }
            }
            
            Document doc = Document.FromImage(img);
            
            if (hasWater)
            {
                Surface srcPixels = Surface.CopyFromBitmap(waterfx);
                BitmapLayer waterLayer = new BitmapLayer(srcPixels);
                waterLayer.Name = "Water";
                doc.Layers.Add(waterLayer);
            }
            return doc;
        }

        // Write bytestream for RCT2 .tp4 file containing @param doc
        protected override void OnSave(Document input, Stream output, SaveConfigToken token, Surface scratchSurface, ProgressEventHandler callback)
        {
            bool writeWater = MessageBox.Show("Save water from separate layer?", "Save", MessageBoxButtons.YesNo) == DialogResult.Yes;
		    // Put header file into .tp file
		    output.Write(Header, 0, 400);
            // Precalculate colors for fast lookups.
            PaletteTable normalPalette;
            // Uses the same palette choice as loading, so a save and reload round-trips the same
            // indices.
            if (writeWater)
				normalPalette = new PaletteTable(PaletteClass.Palette);
		    else
				normalPalette = new PaletteTable(PaletteClass.PaletteWithWater);

		    PaletteTable waterPalette = new PaletteTable(PaletteClass.WaterPalette);

		    // Set up layers
		    BitmapLayer layer = (BitmapLayer)input.Layers[0];
		    BitmapLayer waterlayer;
		    // Saving water needs a second layer, and both layers must be bitmap layers or the
		    // casts throw.
		    if (writeWater)
				waterlayer = (BitmapLayer)input.Layers[1];
		    else
				waterlayer = Layer.CreateBackgroundLayer(254, 200);

		    if (layer.Height != 200 || layer.Width != 254)
		    {
				MessageBox.Show("The Image must be 254x200 px");
				throw new Exception("The Image must be 254x200 px");
		    }

		    // Write pixels
		    for (int i = 0; i < layer.Height; i++)
		    {
				output.WriteByte(127);
				output.WriteByte(0);
				for (int j = 0; j < layer.Width; j++)
				{
				    ColorBgra waterPixel = waterlayer.Surface.GetPoint(j, i);
				    // Only water pixels with alpha 128 or more count as water. Fainter ones fall
				    // through to the main layer's colour.
				    if (writeWater && waterPixel.A >= 128)
				    {
						// Do not write partially transparent water pixels!
						output.WriteByte((byte)(230 + waterPalette.FindClosestPaletteIndex(waterPixel.ToColor())));
				    }
				    else
				    {
						ColorBgra pixel = layer.Surface.GetPoint(j, i);
						output.WriteByte((byte)normalPalette.FindClosestPaletteIndex(pixel.ToColor()));
				    }
				    // After the 127th pixel (j is 126) the 255,127 marker goes in mid-row,
				    // matching the 258-byte row layout the loader expects.
				    if (j == 126)
				    {
						output.WriteByte(255);
						output.WriteByte(127);
				    }
				}
		    }
        }
    }
}
