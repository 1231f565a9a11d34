/*
 * Paint.NET effect that rewrites only the alpha of each pixel and keeps its colour channels. The
 * property collection declares a source choice plus set, add, scale and invert controls.
 * OnSetRenderInfo copies the chosen values into private fields before rendering, and OnRender
 * hands each region of interest to Render, which reads those fields for every pixel. Each pixel
 * goes through the same steps: pick a base value, optionally add, optionally multiply, then clamp
 * or invert into the 0–255 byte range.
 */
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using PaintDotNet;
using System.Collections.Generic;
using System.Drawing;

// Required to load icon from file
using System.Reflection;
using System.IO;

namespace Veldazo
{
	[PaintDotNet.PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "DanaAlphaEffect")]

	public class AlphaMixEffect : PropertyBasedEffect
	{
		// Properties that can be changed
		public enum PropertyNames
		{
			AlphaSource,
			SetAlpha,
			SetAlphaAmount,
			ScaleAlpha,
			ScaleAlphaAmount,
			AddAlpha,
			AddAlphaAmount,
			Invert
		};

		/// <summary>
		/// Source selectors. Each is a comparison against the same chosen string, so at most one is
		/// true after OnSetRenderInfo. When none is true (the default choice), Render keeps the
		/// pixel's own alpha.
		/// </summary>
		private bool setFlag;
		private bool setFromRChannel;
		private bool setFromGChannel;
		private bool setFromBChannel;
		private bool setFromIntensity;

		private bool invert;
		private bool addFlag;
		private bool scaleFlag;

		private int amountSet;
		private int amountAdd;
		/// <summary>
		/// Starts at 1 so scaling is neutral until OnSetRenderInfo reads the slider value.
		/// </summary>
		private double amountScale = 1;

		/// <summary>
		/// These strings are both the list items shown to the user and the values compared in
		/// OnSetRenderInfo, so changing one text changes both at once.
		/// </summary>
		private static string SETALPHA_DEFAULT = "Use Default";
		private static string SETALPHA_SET = "Set Value";
		private static string SETALPHA_R = "Set From R Channel";
		private static string SETALPHA_G = "Set From G Channel";
		private static string SETALPHA_B = "Set From B Channel";
		private static string SETALPHA_I = "Set From Intensity";

		// Required to return the icon to be displayed for effect
		public static string StaticName { get { return "Alpha Mixer"; } }
		public static Image StaticIcon
		{
			get
			{
				// Get image from embedded resource
				Bitmap image = null;
				System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
				// The name must match the namespace-qualified path of the embedded icon. The
				// getter builds a new Bitmap on every read.
				using (Stream asmStream = asm.GetManifestResourceStream("Veldazo.Icons.AlphaMixIcon.png"))
				{
					image = new Bitmap(asmStream);
				}

				return image;
			}
		}

		// Required in constructor
		public AlphaMixEffect()
			: base(StaticName, StaticIcon, SubmenuNames.Photo, EffectFlags.Configurable)
		{
		}

		// Declares which sliders show in PDN
		protected override PropertyCollection OnCreatePropertyCollection()
		{
			// The default dialog lists controls in the order they are added here.
			List<Property> props = new List<Property>();

			// Set Alpha
			props.Add(new StaticListChoiceProperty(
				PropertyNames.AlphaSource,
				new object[]
				{
				SETALPHA_DEFAULT,
				SETALPHA_SET,
				SETALPHA_R,
				SETALPHA_G,
				SETALPHA_B,
				SETALPHA_I
				},
				0
				));

			// Used only when the source is Set Value; the 0–255 range matches a byte alpha.
			props.Add(new Int32Property(
				PropertyNames.SetAlphaAmount,
				0,
				0,
				255
				));

			// Add Alpha
			props.Add(new BooleanProperty(
				PropertyNames.AddAlpha,
				false
				));

			// Signed so alpha can be lowered as well as raised; results outside 0–255 are clamped
			// later in Render.
			props.Add(new Int32Property(
				PropertyNames.AddAlphaAmount,
				0,
				-255,
				255));

			// Scale Alpha
			props.Add(new BooleanProperty(
				PropertyNames.ScaleAlpha,
				false
				));

			// Ranges from 0 to 20 with a default of 1. A value of 0 clears alpha, and values above
			// 1 can push alpha past 255, where it is clamped.
			props.Add(new DoubleProperty(
				PropertyNames.ScaleAlphaAmount,
				1,
				0,
				20
				));

			// Invert
			props.Add(new BooleanProperty(
				PropertyNames.Invert,
				false
				));

			return new PropertyCollection(props);
		}

		// Declares how those sliders show
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			// Starts from the generated controls and only adjusts their labels, descriptions and
			// slider steps.
			ControlInfo configUI = CreateDefaultConfigUI(props);

			configUI.SetPropertyControlValue(PropertyNames.SetAlphaAmount, ControlInfoPropertyNames.DecimalPlaces, 5);
			configUI.SetPropertyControlValue(PropertyNames.AddAlphaAmount, ControlInfoPropertyNames.SliderLargeChange, 5);
			configUI.SetPropertyControlValue(PropertyNames.ScaleAlphaAmount, ControlInfoPropertyNames.DecimalPlaces, 1.0);
			configUI.SetPropertyControlValue(PropertyNames.ScaleAlphaAmount, ControlInfoPropertyNames.SliderLargeChange, 0.1);

			configUI.SetPropertyControlValue(PropertyNames.AlphaSource, ControlInfoPropertyNames.DisplayName, "ALPHA SOURCE");
			configUI.SetPropertyControlValue(PropertyNames.AlphaSource, ControlInfoPropertyNames.Description, "");

			configUI.SetPropertyControlValue(PropertyNames.SetAlphaAmount, ControlInfoPropertyNames.DisplayName, "ALPHA BASE");
			configUI.SetPropertyControlValue(PropertyNames.SetAlphaAmount, ControlInfoPropertyNames.Description, "Amount to set alpha (a = x)");

			configUI.SetPropertyControlValue(PropertyNames.AddAlpha, ControlInfoPropertyNames.DisplayName, "ALPHA ADDITION");
			configUI.SetPropertyControlValue(PropertyNames.AddAlpha, ControlInfoPropertyNames.Description, "Enabled");

			configUI.SetPropertyControlValue(PropertyNames.AddAlphaAmount, ControlInfoPropertyNames.DisplayName, "");
			configUI.SetPropertyControlValue(PropertyNames.AddAlphaAmount, ControlInfoPropertyNames.Description, "Amount to add to alpha (a = a + x)");

			configUI.SetPropertyControlValue(PropertyNames.ScaleAlpha, ControlInfoPropertyNames.DisplayName, "ALPHA SCALING");
			configUI.SetPropertyControlValue(PropertyNames.ScaleAlpha, ControlInfoPropertyNames.Description, "Enabled");

			configUI.SetPropertyControlValue(PropertyNames.ScaleAlphaAmount, ControlInfoPropertyNames.DisplayName, "");
			configUI.SetPropertyControlValue(PropertyNames.ScaleAlphaAmount, ControlInfoPropertyNames.Description, "Amount to scale alpha (a = x*a)");

			configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.DisplayName, "OTHER");
			configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.Description, "Invert Alpha (a = 1 - a)");
			configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.DisplayName, "Enable");

			return configUI;
		}

		// Declares which slider variables are linked to the internal variable names
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			// The list property's value is the selected object, which is one of the SETALPHA
			// strings, so a string cast and an equality test are enough.
			string alphaSource = (string)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.AlphaSource).Value;

			setFlag = alphaSource == SETALPHA_SET;
			setFromRChannel = alphaSource == SETALPHA_R;
			setFromGChannel = alphaSource == SETALPHA_G;
			setFromBChannel = alphaSource == SETALPHA_B;
			setFromIntensity = alphaSource == SETALPHA_I;

			invert = newToken.GetProperty<BooleanProperty>(PropertyNames.Invert).Value;
			addFlag = newToken.GetProperty<BooleanProperty>(PropertyNames.AddAlpha).Value;
			scaleFlag = newToken.GetProperty<BooleanProperty>(PropertyNames.ScaleAlpha).Value;

			amountSet = newToken.GetProperty<Int32Property>(PropertyNames.SetAlphaAmount).Value;
			amountAdd = newToken.GetProperty<Int32Property>(PropertyNames.AddAlphaAmount).Value;
			amountScale = newToken.GetProperty<DoubleProperty>(PropertyNames.ScaleAlphaAmount).Value;

			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if (length == 0) return;

			// Render the image as a 2d grid
			for (int j = startIndex; j < startIndex + length; j++)
			{
				// Each call covers one rectangle from the given slice of rois. Source and
				// destination come from the render args set for this run.
				Render(DstArgs.Surface, SrcArgs.Surface, rois[j]);
			}
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// Change the effect's window title
			props[ControlInfoPropertyNames.WindowTitle].Value = "Danas Alpha Adjust v1.0";
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		// Called by either Render
		private void Render(Surface dst, Surface src, Rectangle rc)
		{
			for (int y = rc.Top; y < rc.Bottom; y++)
			{
				for (int x = rc.Left; x < rc.Right; x++)
				{
					// ColorBgra is a struct, so CurrentPixel is a copy. Changing its A leaves src
					// untouched, and only the write to dst applies the change.
					ColorBgra CurrentPixel = src[x, y];
					int strength;
					// Set Value overrides every channel source. Otherwise the first matching
					// source flag wins, and Default falls through to the pixel's own alpha.
					if (!setFlag)
					{
						if (setFromIntensity)
						{
							strength = CurrentPixel.GetIntensityByte();
						}
						else if (setFromRChannel)
						{
							strength = CurrentPixel.R;
						}
						else if (setFromGChannel)
						{
							strength = CurrentPixel.G;
						}
						else if (setFromBChannel)
						{
							strength = CurrentPixel.B;
						}
						else
						{
							strength = CurrentPixel.A;
						}
					}
					else
					{
						strength = amountSet;
					}
					// Working in double lets add and scale go past the byte range before clamping.
					// For example, R = 200 with add -50 gives 150, and scale 1.5 then gives 225.
					double oldA = strength;
					if (addFlag)
					{
						oldA = oldA + amountAdd;
					}

					if (scaleFlag)
					{
						oldA = oldA * amountScale;
					}

					if (!invert)
					{
						// Clamps to 0–255, and the cast drops any fraction, so 225.7 becomes 225.
						CurrentPixel.A = (byte)(oldA < 0 ? 0 : oldA > 255 ? 255 : oldA);
					}
					else
					{
						// Inverts after clamping. Below 0 counts as 0 and gives 255, above 255
						// gives 0, and anything else gives 255 minus the value, so 225 becomes 30.
						CurrentPixel.A = (byte)(oldA < 0 ? 255 : oldA > 255 ? 0 : 255 - oldA);
					}
					// Writes the whole pixel, so the colour channels pass through from src
					// unchanged.
					dst[x, y] = CurrentPixel;
				}
			}
		}
	}
}
