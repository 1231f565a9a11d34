/*
 * Holds one stock entry's name, image, source, category list and width.
 */
using System.Collections;
using System.Drawing;

namespace StockLibrary
{
	public class StockItem
	{
		public string StockName;
		public Bitmap TheImage;
		public string Source;
		public ArrayList Categories;
		public int width;
		public StockItem()
		{
		}
	}
}
