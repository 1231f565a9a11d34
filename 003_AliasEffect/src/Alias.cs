/*
 * Paint.NET effect that rewrites pixel alpha by comparing it with a threshold, then can soften the
 * stair-step edges between fully transparent and fully opaque pixels. The host builds the dialog
 * from OnCreatePropertyCollection and OnCreateConfigUI. It hands the chosen values to
 * OnSetRenderInfo, which copies them into fields. OnRender then calls Render once per rectangle,
 * and Render reads only the source surface and writes each pixel of the rectangle to the
 * destination. The edge-softening pass runs per pixel, only inside the selection and its bounding
 * box.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using PaintDotNet.Effects;
using System.Collections.Generic;
using System.Reflection;

namespace AliasEffect
{
public class PluginSupportInfo : IPluginSupportInfo
{
    public string Author
    {
        get
        {
            return "SoldeDor with Contributions from Selvivan";
        }
    }

    public string Copyright
    {
        get
        {
            // Indexing [0] assumes the assembly carries an AssemblyCopyrightAttribute; with none,
            // the empty array throws IndexOutOfRangeException.
            return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        }
    }

    public string DisplayName
    {
        get
        {
            return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
        }
    }

    public Version Version
    {
        get
        {
            return this.GetType().Assembly.GetName().Version;
        }
    }

    public Uri WebsiteUri
    {
        get
        {
            return new Uri("http://www.getpaint.net/redirect/plugins.html");
        }
    }
}

[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="Alias")]
public class AliasEffectPlugin
    : PropertyBasedEffect
{
        public static string StaticName
        {
            get
            {
                return "Alias";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Places the effect in the "Object" submenu, and EffectFlags.Configurable makes the host
        /// show the dialog before rendering.
        /// </summary>
        public AliasEffectPlugin()
                : base(AliasEffectPlugin.StaticName, AliasEffectPlugin.StaticIcon, "Object", EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
                Amount1,
                Amount2,
                Amount3,
                Amount4
        }

        public enum Amount1Options
        {
                Amount1Option1,
                Amount1Option2,
                Amount1Option3
        }

        /// <summary>
        /// Defines the dialog values: a three-way mode list defaulting to its first entry, two
        /// integers limited to 0..255 that default to 0, and a checkbox that defaults to off.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
                List<Property> collection = new List<Property>();
                collection.Add(StaticListChoiceProperty.CreateForEnum<Amount1Options>(PropertyNames.Amount1, Amount1Options.Amount1Option1, false));
                collection.Add(new Int32Property(PropertyNames.Amount2, 0, 0, 255));
                collection.Add(new Int32Property(PropertyNames.Amount3, 0, 0, 255));
                collection.Add(new BooleanProperty(PropertyNames.Amount4, false));
                return new PropertyCollection((IEnumerable<Property>)collection);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
                ControlInfo info = PropertyBasedEffect.CreateDefaultConfigUI(props);
                info.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Mode");
                PropertyControlInfo listCtrl = info.FindControlForPropertyName(PropertyNames.Amount1);
                listCtrl.SetValueDisplayName(Amount1Options.Amount1Option1, "Less");
                listCtrl.SetValueDisplayName(Amount1Options.Amount1Option2, "Equal");
                listCtrl.SetValueDisplayName(Amount1Options.Amount1Option3, "Greater");
                info.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Amount");
                info.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Reduce To");
                // The empty display name leaves the checkbox labelled only by the description text
                // set next.
                info.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
                info.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Run Basic Anti-Alias (Credit to Selvivan)");
                return info;
        }

    protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
    {
        // The enum's underlying value (0, 1 or 2) becomes the mode byte, so each option lines up
        // with a case of the switch in Render.
        amount1 = (byte)Utility.Clamp((int)((StaticListChoiceProperty)newToken.GetProperty(PropertyNames.Amount1)).Value, 0, 255);
        amount2 = ((Int32Property)newToken.GetProperty(PropertyNames.Amount2)).Value;
        amount3 = ((Int32Property)newToken.GetProperty(PropertyNames.Amount3)).Value;
	amount4 = ((BooleanProperty)newToken.GetProperty(PropertyNames.Amount4)).Value;
        base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
    }

    /// <summary>
    /// These fields are written in OnSetRenderInfo and only read by Render, so they must be set
    /// before any OnRender call.
    /// </summary>
    byte amount1;
    int amount2;
    int amount3;
    bool amount4;


    protected override void OnRender(Rectangle[] rois, int startIndex, int length)
    {
        // Handles only the slice of rois from startIndex to startIndex + length.
        for (int i = startIndex; i < startIndex + length; ++i)
        {
            Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
        }
    }

    private void Render(Surface dst, Surface src, Rectangle rect)
    {
	// The selection's bounding box clamps every scan in the edge pass, and the region itself
	// decides which pixels take part.
	PdnRegion selRgn = EnvironmentParameters.GetSelection(src.Bounds);
        Rectangle bounds = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
        ColorBgra CurrentPixel;
        for (int y = rect.Top; y < rect.Bottom; y++)
        {
            for (int x = rect.Left; x < rect.Right; x++)     // Loop through every pixel
            {
               CurrentPixel = src[x, y];                // Get the current pixel in ColorBgra format
               switch (amount1)                         // Change the alpha of the pixel
               {
                 case (0):                              // If the alpha is less than the value chosen in the effect
                    if (CurrentPixel.A < amount2)
                    {               
                      // The cast cannot wrap, because the property is limited to 0..255.
                      CurrentPixel.A = (Byte)amount3;   // Set the pixel's alpha to the value chosen in the effect
                    }
                    break;

                 case (1):                              // If the alpha is equal to the value chosen in the effect
                    if (CurrentPixel.A == amount2)
                    {
                     CurrentPixel.A = (Byte)amount3;    // Set the pixel's alpha to the value chosen in the effect
                    }
                    break;

                 case (2):                              // if the alpha is greater than the value chosen in the effect
                    if (CurrentPixel.A > amount2)
                    {
                     CurrentPixel.A = (Byte)amount3;    // Set the pixel's alpha to the value chosen in the effect
                    }
                    break;
               }

		//anti-alias

		if( amount4 && selRgn.IsVisible(x,y) ) {
                   int py, ny;

		   // Reloads the source pixel, so the edge tests below read source alpha only and never
		   // values already written to dst.
		   CurrentPixel = src[x, y];
		   // Runs with d = 1, comparing against the left neighbour x-1, then with d = -1,
		   // comparing against the right neighbour x+1.
		   for( int d = 1; d >= -1; d -= 2 ) {
			
			// Vertical edge case: this pixel is fully transparent and the horizontal neighbour is
			// fully opaque. The x limits keep x-d inside the bounding box.
			if ( (x > bounds.Left) && (x < bounds.Right-1) && (CurrentPixel.A == 0) && (src[x-d,y].A == 255) ) {
				// Scans down (py) and up (ny) over the run of rows that repeat the same
				// transparent/opaque pattern, stopping at the bounding box.
				for( py = y; (src[x,py].A == 0) && (src[x-d,py].A == 255) && (py < bounds.Bottom-1); py++ ) ;
				for( ny = y; (src[x,ny].A == 0) && (src[x-d,ny].A == 255) && (ny > bounds.Top); ny-- ) ;
				// If the run is closed by an opaque pixel above and this row is in the upper half,
				// the pixel takes the neighbour's colour with a ramped alpha.
				if ( (src[x,ny].A == 255) && (y <= (py+ny)/2) ) {
					// py1 + py2 simplifies to 2(y − (py+ny)/2)/(ny−py+1). Example: y=3, ny=2, py=8
					// gives 0.3 + 0.5 = 0.8, and 0.8 × 127 truncates to alpha 101.
					double py1 = (y + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					double py2 = (y - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					CurrentPixel = src[x-d,y];
					CurrentPixel.A = (Byte) ((py1 + py2) * 127);
				}
				if ( (src[x,py].A == 255) && (y > (py+ny)/2) ) {
					double py1 = (y + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					double py2 = (y - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					CurrentPixel = src[x-d,y];
					// Mirror of the upper-half case: the same ramp subtracted from 255 for rows in
					// the lower half of the run.
					CurrentPixel.A = (Byte) (255- (py1 + py2) * 127);
				}

			}

		// Opposite edge: an opaque pixel next to a transparent neighbour. It has the same run
		// scan, but the ramp is added to or subtracted from the pixel's own alpha, and byte
		// arithmetic wraps.
		if ( (x > bounds.Left) && (x < bounds.Right-1) && (src[x,y].A == 255) && (src[x-d,y].A == 0) ) {
				for( py = y; (src[x,py].A == 255) && (src[x-d,py].A == 0) && (py < bounds.Bottom-1); py++ ) ;
				for( ny = y; (src[x,ny].A == 255) && (src[x-d,ny].A == 0) && (ny > bounds.Top); ny-- ) ;
				if ( (src[x,py].A == 0) && (y > (py+ny)/2) ) {
					double py1 = (y + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					double py2 = (y - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					CurrentPixel.A = (Byte) (CurrentPixel.A + (Byte)((py1 + py2) * 127));
				}
				if ( (src[x,ny].A == 0) && (y < (py+ny)/2) ) {
					double py1 = (y + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					double py2 = (y - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (-ny + py - 1) ;
					CurrentPixel.A = (Byte) (CurrentPixel.A - (Byte)((py1 + py2) * 127));
				}
			}
		}

		// Horizontal counterpart of the loop above: d = 1 compares with the row above (y-1), and d
		// = -1 with the row below (y+1). It runs on whatever CurrentPixel the vertical pass left.
		for( int d = 1; d >= -1; d -= 2 ) {

			if ( (y > bounds.Top) && (y < bounds.Bottom-1) && (CurrentPixel.A == 255) && (src[x,y-d].A == 0) ) {
				// Scans right (py) and left (ny) along the row while this row stays opaque and the
				// neighbour row stays below full opacity.
				for( py = x; (src[py,y].A == 255) && (src[py,y-d].A < 255) && (py < bounds.Right-1); py++ ) ;
				for( ny = x; (src[ny,y].A == 255) && (src[ny,y-d].A < 255) && (ny > bounds.Left); ny-- ) ;
				if ( (src[ny,y].A == 0) && (x <= (py+ny)/2) ) {
					double py1 = (x + 0.5) / (py - ny - 1) + 0.5 * (py + ny) / (ny - py + 1) ;
					double py2 = (x - 0.5) / (py - ny - 1) + 0.5 * (py + ny) / (ny - py + 1) ;
					// With integer division, (py+ny)/2 picks the run's middle column. That pixel
					// uses half of a single term instead of the sum.
					if (x == (py + ny) / 2 ) {
						CurrentPixel.A = (Byte) (255 - (py1 / 2.0) * 127);
					}
					else
					{
						CurrentPixel.A = (Byte) (CurrentPixel.A + (Byte)((py1 + py2) * 127));
					}
				}
				if ( (src[py,y].A == 0) && ( x >= (py+ny)/2) ) {
					double py1 = (x + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (py - ny - 1) ;
					double py2 = (x - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (py - ny - 1) ;
					
					  if (x == ((py + ny) / 2))
					  {
						CurrentPixel.A = (Byte) (255 - (py2 / 2.0) * 127);
	
				      }
				         else
					  {
						CurrentPixel.A = (Byte) (CurrentPixel.A +  (Byte)((py1 + py2) * 127));
					  }
				}	
			}

			// Transparent pixel under or over an opaque row: it takes the neighbour row's colour
			// and a ramped alpha, chosen by which end of the run is opaque.
			if ( (y > bounds.Top) && (y < bounds.Bottom-1) && (CurrentPixel.A == 0) && (src[x,y-d].A == 255) ) {
				for( py = x; (src[py,y].A == 0) && (src[py,y-d].A == 255) && (py < bounds.Right-1); py++ ) ;
				for( ny = x; (src[ny,y].A == 0) && (src[ny,y-d].A == 255) && (ny > bounds.Left); ny-- ) ;
				if ( (src[py,y].A == 255) && ( x >= (py+ny)/2) ) {
					CurrentPixel = src[x,y-d];
					double py1 = (x + 0.5) / (py - ny - 1) + 0.5 * (py + ny) / (ny - py + 1) ;
					double py2 = (x - 0.5) / (py - ny - 1) + 0.5 * (py + ny) / (ny - py + 1) ;
					if ( x == (py+ny)/2 ) {
						CurrentPixel.A = (Byte) ((py1 / 2.0) * 127);
					}
					else
					{
						CurrentPixel.A = (Byte) ((py1 + py2) * 127);
					}					
				}

				if ( (src[ny,y].A == 255) && ( x <= (py+ny)/2) ) {
					CurrentPixel = src[x,y-d];
					double py1 = (x + 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (py - ny - 1) ;
					double py2 = (x - 0.5) / (ny - py + 1) + 0.5 * (py + ny) / (py - ny - 1) ;
					// Midpoint pixel of a run closed on the left, handled like the right-hand case
					// but with py2.
					if ( x == (py+ny)/2 ) {
						CurrentPixel.A = (Byte) (py2 / 2.0 * 127);
					}
					else
					{
						CurrentPixel.A = (Byte) ((py1 + py2) * 127);
					}
				}

			}
		}
		}

		// Each pixel in the rectangle is written exactly once, whether or not any mode or edge
		// case changed it.
		dst[x, y] = CurrentPixel;               // Set the pixel
            }
        }
    }
}
}
