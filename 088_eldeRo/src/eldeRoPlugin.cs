/*
 * Provides a Paint.NET color effect that tones pixels near a chosen color toward a second color,
 * or fades their alpha instead. Property definitions, dialog layout and rendering share one set of
 * names from PropertyNames. OnSetRenderInfo copies the dialog values into the Amount fields before
 * OnRender runs. OnRender then calls Render for each rectangle, and Render reads only those fields
 * and the palette colors.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

[assembly: AssemblyVersion("1.0.*")]

namespace eldeRo {
  public class PluginSupportInfo : IPluginSupportInfo {
    public string Author { get { return "Sam Placeholder"; } }
    public string Copyright { get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; } }
    public string DisplayName { get { return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; } }
    public Version Version { get { return GetType().Assembly.GetName().Version; } }
    public Uri WebsiteUri { get { return new Uri("http://www.getpaint.net/redirect/plugins.html"); } }
  }
  /// <summary>
  /// Links the effect to the support-info class above, so the host can show that metadata with the
  /// effect.
  /// </summary>
  [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="evvovex")]
  public class eldeRoPlugin : PropertyBasedEffect
  {
    public static string StaticName
    {
      get
	  {
		return "Selective Toning";
      }
    }
    public static Image StaticIcon
    {
      get
      {
        // Loads the icon from a resource embedded in the assembly, found relative to this type's
        // namespace.
        return new Bitmap(typeof(eldeRoPlugin), "Logo.png");
      }
    }

    /// <summary>
    /// Render settings with defaults; OnSetRenderInfo overwrites every one of them before each
    /// render, so these initial values are not what Render uses.
    /// </summary>
    private ColorBgra Amount1 = ColorBgra.FromBgr(255, 255, 255);
    private bool Amount2 = false;
    private ColorBgra Amount3 = ColorBgra.FromBgr(0, 120, 120);
    private bool Amount4 = false;
	private bool Amount5 = false;
    private double Amount6 = 40.0;
    private double Amount7 = 100.0;
    private double Amount8 = 20.0;
    private bool Amount9 = true;
	private UserBlendOp Amount10 = new UserBlendOps.NormalBlendOp();

    /// <summary>
    /// Each name is used as the key of one property in OnCreatePropertyCollection, OnCreateConfigUI
    /// and OnSetRenderInfo, and matches the field of the same name.
    /// </summary>
    public enum PropertyNames
    {
      Amount1,
      Amount2,
	  Amount3,
	  Amount4,
      Amount5,
      Amount6,
      Amount7,
      Amount8,
	  Amount9,
	  Amount10
    }

    public eldeRoPlugin()
      : base(StaticName, StaticIcon, "Color", EffectFlags.Configurable)
    {
    }

    protected override PropertyCollection OnCreatePropertyCollection()
    {
      List<Property> props = new List<Property>();

		// Colors are stored as opaque RGB integers in 0..0xFFFFFF; the default is the current
		// primary color with alpha forced to 255.
		props.Add(new Int32Property(PropertyNames.Amount1, ColorBgra.ToOpaqueInt32(ColorBgra.FromBgra(this.EnvironmentParameters.PrimaryColor.B, this.EnvironmentParameters.PrimaryColor.G, this.EnvironmentParameters.PrimaryColor.R, 255)), 0x000000, 0xffffff ));
		props.Add(new BooleanProperty(PropertyNames.Amount2, false));
		props.Add(new Int32Property(PropertyNames.Amount3, ColorBgra.ToOpaqueInt32(ColorBgra.FromBgra(this.EnvironmentParameters.SecondaryColor.B, this.EnvironmentParameters.SecondaryColor.G, this.EnvironmentParameters.SecondaryColor.R, 255)), 0x000000, 0xffffff ));
		props.Add(new BooleanProperty(PropertyNames.Amount4, false));
		props.Add(new BooleanProperty(PropertyNames.Amount5, false));
		props.Add(new DoubleProperty(PropertyNames.Amount6, 40, 0.0, 100.0));
		props.Add(new DoubleProperty(PropertyNames.Amount7, 100, 0.0, 100.0));
		props.Add(new DoubleProperty(PropertyNames.Amount8, 20, 0.0, 500.0));
		props.Add(new BooleanProperty(PropertyNames.Amount9, true));

        // create user blend op choice
        Type[] blendOps = UserBlendOps.GetBlendOps();
        // Choices are blend-op types, and index 0 is the default selection.
        props.Add(new StaticListChoiceProperty(PropertyNames.Amount10, blendOps, 0));

      return new PropertyCollection(props);
    }

    protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
    {
      ControlInfo configUI = CreateDefaultConfigUI(props);

      configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Color to eliminate");
      configUI.SetPropertyControlType(PropertyNames.Amount1, PropertyControlType.ColorWheel);
      
	  // Checkboxes show their Description as the label, so the empty display name leaves no
	  // heading above them.
	  configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, string.Empty);
      configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.Description, "Use primary color instead");
	  
	  configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Color to favor");
      configUI.SetPropertyControlType(PropertyNames.Amount3, PropertyControlType.ColorWheel);
      
	  configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
      configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Use secondary color instead");
      
	  configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, string.Empty);
      configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.Description, "Use transparency (alpha channel) instead");
      
	  //Slider6
      configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Tolerance");
      configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderSmallChange, 0.05);
	  configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderLargeChange, 0.25);
	  configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.UpDownIncrement, 0.01);
	  
	  //Slider7
	  configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Maximal Tone Percentage");
      configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderSmallChange, 0.05);
	  configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderLargeChange, 0.25);
	  configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.UpDownIncrement, 0.01);
	  
	  //Slider8
	  configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Tone Amount");
      configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderSmallChange, 0.05);
	  configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderLargeChange, 0.25);
	  configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.UpDownIncrement, 0.01);

      configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, String.Empty);
      configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.Description, "Use Blending mode");

      configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Blending Mode");
      PropertyControlInfo Amount10Control = configUI.FindControlForPropertyName(PropertyNames.Amount10);
      // The same type list is fetched again so each choice in the dropdown can show a readable
      // name instead of a type name.
      Type[] blendOps = UserBlendOps.GetBlendOps();

      foreach (Type blendOp in blendOps)
      {
        string friendlyName = UserBlendOps.GetBlendOpFriendlyName(blendOp);
        Amount10Control.SetValueDisplayName(blendOp, friendlyName);
      }
      
      return configUI;
    }

    protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
    {
		// FromOpaqueInt32 turns the stored integer back into a color with full alpha.
		Amount1 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value); 
		Amount2 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount2).Value;
		Amount3 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value); 
		Amount4 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4).Value;
		Amount5 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount5).Value;
		Amount6 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount6).Value;
    	Amount7 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount7).Value;
    	Amount8 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount8).Value;
    	Amount9 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount9).Value;
    	Type blendOp = (Type)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount10).Value;
    	// A new blend-op instance is created from the chosen type on every settings change, and
    	// Render uses it.
    	Amount10 = UserBlendOps.CreateBlendOp(blendOp);

      // The base call runs only after every field is set, because rendering reads those fields.
      base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
    }

    protected override void OnRender(Rectangle[] rois, int startIndex, int length)
    {
      if (length == 0) return;
      for (int i = startIndex; i < startIndex + length; ++i)
      {
        // Each rectangle is rendered on its own; Render reads src and writes dst only inside that
        // rectangle.
        Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
      }
    }

	void Render(Surface dst, Surface src, Rectangle rect) {// the actual calculation...
      ColorBgra CurrentPixel;
      ColorBgra p1;
      ColorBgra p2;
      
      // The checkboxes take the palette colors at render time, so they override the colors picked
      // in the dialog; only the RGB channels of p1 and p2 are used below.
      if(Amount2 == true)
		p1 = this.EnvironmentParameters.PrimaryColor;
      else { p1 = Amount1; }
      
      if(Amount4 == true)
		p2 = this.EnvironmentParameters.SecondaryColor;
      else { p2 = Amount3; }
		
	  // Tolerance 40 gives 0.6, so only pixels whose similarity is above 0.6 get any toning.
	  double paperfactor  = 1.0 - 0.01 * Amount6; // tolerance
      double sfactor  = Amount8 * 0.01; // highlight intensity
	  
      for (int y = rect.Top; y < rect.Bottom; ++y)
      {
		for (int x = rect.Left; x < rect.Right; ++x)
        {
			CurrentPixel = src[x,y];
          	
			// Each channel difference is scaled to 0..1, squared and divided by 3, so the square
			// root below is the RMS distance in 0..1. Example: a pixel 51 off in every channel
			// gives 0.2 per channel, squares of 0.04, a sum of 0.04 and a distance of 0.2.
			double factor = Math.Pow((CurrentPixel.R - p1.R)/255.0,2.0)/3.0f;
			factor += Math.Pow((CurrentPixel.G - p1.G)/255.0,2.0)/3.0f;
			factor += Math.Pow((CurrentPixel.B - p1.B)/255.0,2.0)/3.0f;
			factor = Math.Sqrt(factor);
			// Turns distance into similarity: 1 for an exact match with p1, 0 for black against
			// white.
			factor = 1.0 - factor;
			
          	if (factor <= paperfactor) { // tolerance
          	  factor = 0;
          	} else {
			// Rescales the distance by the tone amount. With tone amount 20 (sfactor 0.2) and
			// similarity 0.9, factor is 1 - 0.1/0.2 = 0.5; a tone amount of 0 makes sfactor zero,
			// so any pixel past the tolerance ends up at 0.
			factor = (sfactor > 0) ? 1.0 - (1.0 - factor)/sfactor : 0;
            // cap the highlights
            factor = Math.Min(Amount7 * 0.01, factor);
			}

            // Keeps factor in 0..1 for either branch. The rescale above goes negative for pixels
            // just past the tolerance; for example, similarity 0.8 with sfactor 0.2 gives 0.
            factor = Math.Max(Math.Min(factor, 1.0f), 0.0f);
			
			if (Amount5 == true) {
              // Fades alpha by factor and leaves RGB unchanged. Example: factor 0.5 on alpha 255
              // gives 127.5, and the cast truncates it to 127.
              CurrentPixel.A = (byte)((1.0f - factor)* CurrentPixel.A);
              dst[x,y] = CurrentPixel;
            } else {
              // Linear mix toward the favored color. Example: factor 0.5, p2.R 200 and pixel R 100
              // give 150. The clamp keeps the result in byte range before the cast.
              CurrentPixel.R = (byte)Math.Max(Math.Min(factor * p2.R + (1.0f - factor) * CurrentPixel.R,255),0);
              CurrentPixel.G = (byte)Math.Max(Math.Min(factor * p2.G + (1.0f - factor) * CurrentPixel.G,255),0);
              CurrentPixel.B = (byte)Math.Max(Math.Min(factor * p2.B + (1.0f - factor) * CurrentPixel.B,255),0);
            
              if(Amount9 == true) {
                // The chosen blend op combines the original source pixel with the toned pixel,
                // instead of writing the toned pixel directly.
                dst[x,y]= Amount10.Apply(src[x,y], CurrentPixel);
              } else { dst[x,y]= CurrentPixel; }
            }
        }
      }
    }

  }
}
