/*
 * Adds a texture's relief to an image. Apply first resizes the texture to the source's width and
 * height by the chosen scale method into _texture. It then runs the base operation. ApplyToPlane
 * adds the texture's difference along (DX, DY), scaled by Amplitude, to each source pixel.
 */
namespace IxriVia.ImageProcessing.Operations
{
    public class TexturizeOperation : EmbossOperation
    {
        public PlanarBitmap Texture = null;
        public enum TextureScaleMethods
        {
            Mirror, Duplicate, Stretch
        }
        public TextureScaleMethods TextureScaleMethod = TextureScaleMethods.Mirror;
        public float Amplitude = 0.5f;
        private PlanarBitmap _texture;
        public override void Apply()
        {
            if (Texture == null)
            {
                // A missing texture is replaced by a generated 10x10 one, kept in Texture for
                // later calls.
                Texture = TextureGenerator.TextureBitmap(TextureGenerator.CreatePixelTexture(10, 10));
            }
            // ApplyToPlane reads _texture, so it is rebuilt here before base.Apply and always
            // matches the current source size.
            _texture = new PlanarBitmap();
            AbstractResizeOperation _resizeOperation = null;
            switch (TextureScaleMethod)
            {
                case TextureScaleMethods.Stretch:
                    _resizeOperation = new ResizeBilinearOperation();
                    break;
                case TextureScaleMethods.Duplicate:
                    _resizeOperation = new ResizeDuplicationOperation();
                    break;
                case TextureScaleMethods.Mirror:
                    _resizeOperation = new ResizeDuplicationMirrorOperation();
                    break;
            }
            _resizeOperation.NewWidth = GetSource().Width;
            _resizeOperation.NewHeight = GetSource().Height;
            _resizeOperation.SrcBitmap = Texture;
            _resizeOperation.DstBitmap = _texture;
            _resizeOperation.Apply();
            base.Apply();
        }

        /// <summary>
        /// Adds Amplitude times the texture's slope toward (DX, DY): texture(x, y) minus
        /// texture(x + DX, y + DY), the neighbour held at the texture edge. Each plane uses the
        /// texture plane of its index, or the last one for a gray texture.
        /// </summary>
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane, int planeIndex)
        {
            // Example: an RGB source with a one-plane texture has PlaneCount 1, so every plane
            // reads texture plane 0.
            var texture = _texture.Planes[System.Math.Min(planeIndex, _texture.PlaneCount - 1)];
            // New sizes the target to the source, so it need not match beforehand.
            dstPlane.New(srcPlane.Width, srcPlane.Height);
            for (int y = 0; y < srcPlane.Height; y++)
            {
                // Example: Height 100, y 99, DY 1 clamps yShift to 99, so the last row's vertical
                // difference is zero.
                int yShift = System.Math.Max(0, System.Math.Min(srcPlane.Height - 1, y + DY));
                for (int x = 0; x < srcPlane.Width; x++)
                {
                    int xShift = System.Math.Max(0, System.Math.Min(srcPlane.Width - 1, x + DX));
                    // Example: source 0.4, Amplitude 0.5, texture 0.8 here and 0.6 at the shifted
                    // point gives 0.4 + 0.5 * 0.2 = 0.5.
                    dstPlane[x, y] = srcPlane[x, y] + Amplitude * (texture[x, y] - texture[xShift, yShift]);
                }
            }
        }
    }
}
