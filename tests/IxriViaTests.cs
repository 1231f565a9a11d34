using PaintDotNet;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>IxriVia folders 068 (Increase local contrast) and 108 (Texturize).</summary>
    public class IxriViaTests
    {
        [Fact]
        public void IncreaseLocalContrast_StretchesBetweenTheLocalMinAndMax()
        {
            // A filter far larger than the image: min and max are 51 and 153 everywhere, so
            // 81 goes to (81 - 51) / 102 * 255 = 75.
            Surface src = Image(3, 1, (x, y) => { int v = new[] { 51, 81, 153 }[x]; return Bgra(v, v, v, 200); });
            Surface dst = Run("Increase local contrast", src, "FilterSize=1000", "MaxContrast=1");
            Assert.Equal(new byte[] { 0, 75, 255 }, new[] { dst[0, 0].R, dst[1, 0].R, dst[2, 0].R });
            Assert.Equal(200, dst[1, 0].A);
        }

        [Fact]
        public void IncreaseLocalContrast_MaxContrastWidensFlatAreasAroundTheirMean()
        {
            // Gray 0.299 * 0.4 + 0.587 * 0.4 + 0.114 * 0.6 = 0.4228; MaxContrast 0.5 makes the
            // range 0.5 around it: red (0.4 - 0.1728) / 0.5 -> 116, blue (0.6 - 0.1728) / 0.5 -> 218.
            Surface src = Fill(3, 3, Bgra(153, 102, 102));
            Assert.Equal(Bgra(218, 116, 116), Run("Increase local contrast", src, "MaxContrast=0.5")[1, 1]);
            // Uncapped, a flat area has no range and keeps its values.
            Assert.Equal(Bgra(153, 102, 102), Run("Increase local contrast", src, "MaxContrast=1")[1, 1]);
        }

        [Fact]
        public void Texturize_AddsTheSlopeOfTheTiledPixelTexture()
        {
            // The 10x10 pixel texture is 0 on its last row and column, 1 elsewhere; DX = DY = 1.
            Surface src = Fill(12, 12, Bgra(102, 102, 102));
            Surface dst = Run("Texturize", src, "Amplitude=0.5");
            Assert.Equal(Bgra(102, 102, 102), dst[0, 0]);
            Assert.Equal(Bgra(230, 230, 230), dst[8, 8]);
            Assert.Equal(Bgra(0, 0, 0), dst[9, 9]);
            Assert.Equal(Bgra(102, 102, 102), dst[11, 11]);
            Assert.Equal(src[5, 5], Run("Texturize", src, "ShowOriginal=true")[8, 8]);
        }

        [Fact]
        public void Texturize_MirrorTilingMeetsAtMirroredEdges()
        {
            // Duplicate: column 10 starts a new tile (1), so (9,0) drops by the full amplitude;
            // Mirror: column 10 repeats the 0 edge column, so (9,0) keeps its value.
            Surface src = Fill(12, 12, Bgra(102, 102, 102));
            Assert.Equal(0, Run("Texturize", src, "TextureScaleMethod=Duplicate")[9, 0].R);
            Assert.Equal(102, Run("Texturize", src, "TextureScaleMethod=Mirror")[9, 0].R);
        }
    }
}
