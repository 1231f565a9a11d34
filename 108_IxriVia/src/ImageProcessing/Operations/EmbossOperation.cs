/*
 * Holds the one-pixel default (DX, DY) offset that TexturizeOperation uses as its slope direction.
 */
namespace IxriVia.ImageProcessing.Operations
{
    public class EmbossOperation : BitmapOperation
    {
        public int DX = 1;
        public int DY = 1;
    }
}
