/*
 * Draws wavy vertical strokes over the selection as a Paint.NET effect. OnCreatePropertyCollection
 * and OnCreateConfigUI define five settings and their controls. OnSetRenderInfo copies the
 * settings into fields and builds a byte grid marking stroke, band and edge pixels, using a Random
 * seeded from the Seed setting so equal settings give the same pattern. OnRender only reads that
 * grid and those fields, blending colors into source pixels of each rectangle it is given, so
 * OnSetRenderInfo must run first or mGrid is still null.
 */
using System;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PDNPI_IndirectUI
{
	/// <summary>
	/// Registered under the Render submenu as configurable, so the host shows the dialog built by
	/// OnCreateConfigUI.
	/// </summary>
	public class Varicose
		: PaintDotNet.Effects.PropertyBasedEffect
	{
		public static readonly System.Drawing.Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.VaricoseIcon;
		public static readonly string StaticName = "Varicose";
		public static readonly string StaticSubMenuName = PaintDotNet.Effects.SubmenuNames.Render;

		public Varicose()
			: base(StaticName, StaticImage, StaticSubMenuName, PaintDotNet.Effects.EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// These members are the property names shared by the property collection, the config UI
		/// and the token lookups in OnSetRenderInfo.
		/// </summary>
		public enum Settings
		{
			UsePrimaryAndSecondary,
			Frequency,
			Width,
			Alpha,
			Seed
		}

		protected override PaintDotNet.PropertySystem.PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();

			props.Add(new BooleanProperty(Settings.UsePrimaryAndSecondary, false));
			// Shown as 1 to 200 with higher meaning denser; OnSetRenderInfo turns it into a column
			// spacing of 201 minus the value.
			props.Add(new DoubleProperty(Settings.Frequency, 175, 1, 200));
			props.Add(new DoubleProperty(Settings.Width, 3, 1, 200));
			props.Add(new Int32Property(Settings.Alpha, 127, 0, 255));
			Random rand = new Random();
			// Each new collection gets a fresh default seed; Next excludes its upper bound, so the
			// default stays within 1 to 2000000.
			props.Add(new Int32Property(Settings.Seed, rand.Next(1, 2000001), 1, 2000000));

			return new PropertyCollection(props);
		}

		protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PaintDotNet.PropertySystem.PropertyCollection props)
		{
			ControlInfo configUI = CreateDefaultConfigUI(props);
			configUI.SetPropertyControlValue(Settings.UsePrimaryAndSecondary, ControlInfoPropertyNames.DisplayName, "Use Primary and Secondary Colors");
			configUI.SetPropertyControlValue(Settings.UsePrimaryAndSecondary, ControlInfoPropertyNames.Description, "Check to use primary and secondary colors, uncheck to use black and white");
			//----------------------------------------------
			configUI.SetPropertyControlValue(Settings.Frequency, ControlInfoPropertyNames.DisplayName, "Frequency");
			configUI.SetPropertyControlValue(Settings.Frequency, ControlInfoPropertyNames.SliderLargeChange, 10d);
			configUI.SetPropertyControlValue(Settings.Frequency, ControlInfoPropertyNames.SliderSmallChange, 1d);
			configUI.SetPropertyControlValue(Settings.Frequency, ControlInfoPropertyNames.UpDownIncrement, 1d);
			//----------------------------------------------
			configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.DisplayName, "Width");
			configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.SliderLargeChange, 10d);
			configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.SliderSmallChange, 1d);
			configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.UpDownIncrement, 1d);
			//----------------------------------------------
			configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.DisplayName, "Alpha");
			configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.SliderLargeChange, 10d);
			configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.SliderSmallChange, 1d);
			configUI.SetPropertyControlValue(Settings.Alpha, ControlInfoPropertyNames.UpDownIncrement, 1d);
			//----------------------------------------------
			configUI.SetPropertyControlValue(Settings.Seed, ControlInfoPropertyNames.DisplayName, "Randomization Seed");
			configUI.SetPropertyControlValue(Settings.Seed, ControlInfoPropertyNames.SliderLargeChange, 100d);
			configUI.SetPropertyControlValue(Settings.Seed, ControlInfoPropertyNames.SliderSmallChange, 1d);
			configUI.SetPropertyControlValue(Settings.Seed, ControlInfoPropertyNames.UpDownIncrement, 1d);

			return configUI;
		}

		//Variables to hold user selections
		private byte[,] mGrid;
		/// <summary>
		/// These fields are written by OnSetRenderInfo and read by OnRender.
		/// </summary>
		private bool mUsePrimaryAndSecondary;
		private double mFrequency;
		private double mWidth;
		private byte mAlpha;
		private int mSeed;

		//Reset user settings to new settings
		protected override void OnSetRenderInfo(PaintDotNet.Effects.PropertyBasedEffectConfigToken newToken, PaintDotNet.RenderArgs dstArgs, PaintDotNet.RenderArgs srcArgs)
		{
			mUsePrimaryAndSecondary = newToken.GetProperty<BooleanProperty>(Settings.UsePrimaryAndSecondary).Value;
			// Converts the slider to a spacing in pixels: the default 175 gives 26, the maximum
			// 200 gives 1 and the minimum 1 gives 200.
			mFrequency = 201 - newToken.GetProperty<DoubleProperty>(Settings.Frequency).Value;
			mWidth = newToken.GetProperty<DoubleProperty>(Settings.Width).Value;
			mAlpha = (byte)newToken.GetProperty<Int32Property>(Settings.Alpha).Value;
			mSeed = newToken.GetProperty<Int32Property>(Settings.Seed).Value;

			System.Drawing.RectangleF selection;
			// Only the bounding rectangle matters while building the grid; OnRender tests each
			// pixel against the exact selection.
			selection = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBounds();
			//Creates new random generator based on the seed
			Random r = new Random(mSeed);

			// Cell codes are 0 for untouched, 1 for the stroke, 3 for the band to its right and 2
			// for one edge pixel past the band. The extra column and row let indexes equal to the
			// rounded Right or Bottom fit.
			mGrid = new byte[srcArgs.Width + 1, srcArgs.Height + 1];

			//seeds the top with random start points
			int x2, x, y;
			int left = (int)Math.Round(selection.Left);
			int right = (int)Math.Round(selection.Right);
			for (x = left; x <= right; x += (int)Math.Round(mFrequency))
			{
				// The start lands in a window one spacing wide centred on x, clamped to the
				// selection. With spacing 26 and x = left = 0 the window is -13 to 13, clamped to
				// 0 to 13, and Next picks 0 to 12.
				x2 = (int)Math.Round(x - mFrequency / 2);
				y = (int)Math.Round(x + mFrequency / 2);
				if (x2 < left)
					x2 = left;
				if (x2 > Math.Round(selection.Right - 1f))
					x2 = (int)Math.Round(selection.Right - 1f);
				if (y > Math.Round(selection.Right - 1f))
					y = (int)Math.Round(selection.Right - 1f);

				x2 = r.Next(x2, y);
				mGrid[x2, (int)Math.Round(selection.Top)] = 1;
			}

			//populate grid with vertical lines
			int y3, x3, lineEnd;
			// Each row is derived only from the row above, so strokes grow downward one pixel per
			// row.
			for (y = (int)Math.Round(selection.Top) + 1, y3 = (int)Math.Round(selection.Bottom); y <= y3; ++y)
			{
				for (x = (int)Math.Round(selection.Left), x3 = (int)Math.Round(selection.Right); x <= x3; x++)
				{
					// Only code 1 carries a stroke on; band and edge cells above are ignored.
					if (mGrid[x, y - 1] == 1)//a vertical line is starting here
					{
						// The stroke steps left, stays or steps right by one pixel at random, then
						// is clamped to 0 and to one less than the rounded right edge.
						x2 = r.Next(x - 1, x + 2);
						if (x2 < 0)
							x2 = 0;
						if (x2 > Math.Round(selection.Right - 1f))
							x2 = (int)Math.Round(selection.Right - 1f);
						mGrid[x2, y] = 1;

						//Looks for where to stop the vertical lines
						lineEnd = x2 + (int)Math.Round(mWidth);
						// Fills the band after the stroke up to lineEnd. With the stroke at 10 and
						// width 3, cells 11, 12 and 13 get code 3 and the loop leaves x2 at 14.
						x2 = x2 + 1;
						while (x2 <= lineEnd)
						{
							if (x2 <= selection.Right - 1f)
								mGrid[x2, y] = 3;

							x2++;
						}

						// The edge goes one past where the loop stopped, so in the example above
						// cell 15 gets code 2 and cell 14 keeps its value.
						if (x2 + 1 <= selection.Right - 1f)
							mGrid[x2 + 1, y] = 2;
					}
				}
			}

			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		//Blends appropriate color with the canvas   
		protected override void OnRender(System.Drawing.Rectangle[] rois, int startIndex, int length)
		{
			PdnRegion selection;
			// The exact region is checked per pixel so points inside the bounding box but outside
			// an irregular selection stay unwritten.
			selection = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds);

			ColorBgra PixelOrig, color1, color2;
			//Determine whether to use selected colors or to use black and white
			if (mUsePrimaryAndSecondary)
			{
				color1 = EnvironmentParameters.PrimaryColor;
				color2 = EnvironmentParameters.SecondaryColor;
			}
			else
			{
				color1 = ColorBgra.Black;
				color2 = ColorBgra.White;
			}

			int y, x, y2, x2;
			foreach (System.Drawing.Rectangle rect in rois)
			{
				for (x = rect.Left, x2 = rect.Right - 1; x <= x2; x++)
				{
					for (y = rect.Top, y2 = rect.Bottom - 1; y <= y2; y++)
					{
						// Pixels outside the selection are never written to the destination.
						if (selection.IsVisible((float)x, (float)y))
						{
							PixelOrig = SrcArgs.Surface[x, y];

							//Render primary color and alpha to the location
							if (mGrid[x, y] == 1)
								PixelOrig = ColorBgra.Blend(PixelOrig, color1, mAlpha);
							//Render secondary color and alpha to the location
							else if (mGrid[x, y] == 2)
								PixelOrig = ColorBgra.Blend(PixelOrig, color2, mAlpha);
							//Blend the primary and secondary colors and apply alpha to the location
							else if (mGrid[x, y] == 3)
							{
								// The first color is blended in, then the second is laid over it,
								// each at mAlpha.
								PixelOrig = ColorBgra.Blend(PixelOrig, color1, mAlpha);
								PixelOrig = ColorBgra.Blend(PixelOrig, color2, mAlpha);
							}

							DstArgs.Surface[x, y] = PixelOrig;
						}
					}
				}
			}
		}
	}
}
