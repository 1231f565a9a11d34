namespace Pribero
{
	using System.Windows.Forms;
	using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Filter contract. Apply's input is disposed by the caller afterward, and the caller owns the
    /// returned bitmap.
    /// </summary>
    public interface IFilter
    {
        void Init();

        void Dispose();

		/// <summary>
		/// Apply the filter over the given image
		/// </summary>
		/// <param name="srcImg"></param>
        /// <returns>Bitmap</returns>
        Bitmap Apply(Bitmap srcImg);

        void Draw(Graphics g, RectangleF layoutRectangle, GraphicsPath layoutGraphicsPath, float rotationAngle);

        void Open(string file);

        void Open(int index);

        string Save();

        string Name();
    }
}
