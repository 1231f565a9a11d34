/*
 * Renders a glitter effect: Render copies the source surface into a private working surface tmp,
 * draws glow shapes into tmp, then copies each requested rectangle from tmp into the destination.
 * Shapes come either from scanning the selection bounds for pixels above a threshold, each kept
 * with a set probability and drawn centred on itself, or from one shape centred in the selection.
 * DrawShape computes a fade for each pixel of the chosen shape, scales the centre colour by that
 * fade and by Brightness through IntensifyPixel, and merges the result into tmp with BlendPixel.
 * The public fields FirstTime, Busy, ForReal, CancelOp, currentStatus and currentProgress are
 * shared with the config dialog, which reads them and sets some of them between calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using PaintDotNet;

namespace PaintDotNet.Effects
{
	 public class Sparkle : Effect
	 {
		 public static string StaticName
		 {get {return "Glitter";}}

		 public static System.Drawing.Bitmap StaticIcon
		 {get {return null;}}

		 public static string StaticSubMenuName
		 {get {return "Render";}}

	    /// <summary>
	    /// When true, the next Render rebuilds tmp from the source and redraws every shape; when
	    /// false, Render only copies from tmp. Render sets it whenever a token value differs from
	    /// the copy it stored.
	    /// </summary>
	    public bool FirstTime = true;
		 /// <summary>
		 /// This field and the ones below it that mirror token values hold what Render saw last, so
		 /// it can tell which settings changed.
		 /// </summary>
		 private double Brightness = 1;
		 private int Threshold;
		 private int MinSize = 0,MaxSize = 0;
		 private int Shape;
		 private double Probability = 0;
		 private bool SizeToLevel = true;
		 private bool Randomness;
		 private int BlendMode = 1;
		 private double SizePercent = 100;
		 private bool ProcessCenterPixel;
		 private bool UseSelection;
		 /// <summary>
		 /// When false, Render runs only if the token's doRender is set and the effect is not Busy,
		 /// and it stops early on CancelOp; when true, these checks are skipped.
		 /// </summary>
		 public bool ForReal = true;
		 private bool RainbowColors;
		 public bool CancelOp;
		 /// <summary>
		 /// Set true during rendering, copying and blending, and false only at the end of Render;
		 /// the dialog clicks OK only while this is false.
		 /// </summary>
		 public bool Busy = false;
		 private int RndSeed;
		 public int currentStatus = status_NoAction;
		 public int currentProgress;
		 private double OffsetX = 0,OffsetY = 0;
		 /// <summary>
		 /// Blend mode numbers for BlendPixel's switch; mode_Array names them in index order, and
		 /// its six names end at mode_Weighted_Average.
		 /// </summary>
		 public const int mode_Overwrite = 0;
		 public const int mode_Add = 1;
		 public const int mode_Subtract = 2;
		 public const int mode_Multiply = 3;
		 public const int mode_Average = 4;
		 public const int mode_Weighted_Average = 5;
		 public const int mode_Weighted_Average2 = 6;
		 public string[] mode_Array = {"Overwrite","Add","Subtract","Multiply","Average","Weighted Average"};
		 /// <summary>
		 /// Shape numbers for DrawShape; each shape_Array entry holds a name, a description and a
		 /// formula separated by tabs, in the same index order, and the dialog fills its shape list
		 /// from it.
		 /// </summary>
		 public const int shape_Circle = 0;
		 public const int shape_Diamond = 1;
		 public const int shape_Flare = 2;
		 public const int shape_Flare2 = 3;
		 public const int shape_Flare3 = 4;
		 public const int shape_8Flare = 5;
		 public const int shape_ComboFlare = 6;
		 public const int shape_Square = 7;
		 public string[] shape_Array = {
		 	"Circle\tA simple Glow\t" +
		 	  "1 - (√(x² + y²))/sz",

		 	"Diamond\tDiamond-shaped Glow\t"+
		 	  "1 - (x + y) / sz",

		 	"Flare\tCross-shaped flare; hard lines\t"+
		 	  "1 - (√(x²y²))/sz",

		 	"Flare (2)\tCross-shaped flare; soft lines\t"+
		 	  "sz-xy",

		 	"Flare (3)\tX-shaped flare; soft lines\t"+
		 	  "sx-xy (rotated)",

		 	"Eight-spoke Flare\tFlare (2) plus Flare(3) makes an eight-sided flare\t"+
		 	  "sz-xy + sz-xy (rotated)",

		 	"Combo Flare\tRandom combination of Flare (2) and Flare (3)\t"+
		 	  "sz-xy",

		 	"Square\tA simple square glow\t"+
		 	  "1-(x+y)/sz rot45"

		 	  };
		 
        /// <summary>
        /// Values of currentStatus, which the dialog shows on its OK button.
        /// </summary>
        public const int status_NoAction = 0;
        public const int status_Rendering = 1;
        public const int status_Copying = 2;
        public const int status_Canceling = 9;
       
	 	// Internal Working Pointers
	 	Random rNum = new Random(0);

		 /// <summary>
		 /// Holds the source plus every drawn shape, and persists between Render calls so later
		 /// calls can copy from it without redrawing.
		 /// </summary>
		 private Surface tmp  = null;
		 
	 	 public Sparkle()
		 : base(StaticName,
		 		(System.Drawing.Image)StaticIcon,
		 	 	StaticSubMenuName,
		 	 	EffectDirectives.Configurable, true){
		 }

		 // Give it the UI
		 public override EffectConfigDialog CreateConfigDialog()
		 {
			// The dialog gets this instance so it can read and set the shared status fields.
			SparklesConfigDialog mySparklesConfigDialog = new SparklesConfigDialog();
		 	mySparklesConfigDialog.mySparkle = this;
			return mySparklesConfigDialog;
		 }
		 

		 /// The function that does all the rendering...
		 public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		 {
		    SparklesConfigToken token = (SparklesConfigToken) parameters;
		    
		    // A call with ForReal false does nothing unless the token's doRender flag is set, and
		    // returns at once while another call is Busy.
		    if (!ForReal && !token.doRender)
		    	{return;}
		    	
		    if (!ForReal && Busy == true) {return;}
		    // Busy is set before any state changes, so an overlapping call with ForReal false
		    // returns at the check above.
		    Busy = true;

		    // determine what has changed
		    if (Shape != token.shape)
		    {
		    	// Each token value that differs from the stored copy is taken over and forces a
		    	// full redraw; unchanged values leave FirstTime as it was.
		    	Shape = token.shape;
		    	FirstTime = true;
		    }
		    if (BlendMode != token.blendMode)
		    {
		    	BlendMode = token.blendMode;
		    	FirstTime = true;
		    }
		    if (Threshold != token.threshold)
		    {
		    	Threshold = token.threshold;
		    	FirstTime = true;
		    }
		    if (MaxSize != token.maxSize)
		    {
		    	MaxSize = token.maxSize;
		    	FirstTime = true;
		    }
		    if (MinSize != token.minSize)
		    {
		    	MinSize = token.minSize;
		    	FirstTime = true;
		    }
		    if (Probability != token.probability)
		    {
		    	Probability = token.probability;
		    	FirstTime = true;
		    }
		    if (OffsetX != token.offsetX)
		    {
		    	OffsetX = token.offsetX;
		    	FirstTime = true;
		    }
		    if (OffsetY != token.offsetY)
		    {
		    	OffsetY = token.offsetY;
		    	FirstTime = true;
		    }
		    if (SizePercent != token.sizePercent)
		    {
		    	SizePercent = token.sizePercent;
		    	FirstTime = true;
		    }
		    if (Brightness != token.intensity)
		    {
		    	Brightness = token.intensity;
		    	FirstTime = true;
		    }
		    if (RndSeed != token.seed)
		    {
		    	RndSeed = token.seed;
		    	FirstTime = true;
		    }
		    if (SizeToLevel != token.sizeToLevel)
		    {
		    	SizeToLevel = token.sizeToLevel;
		    	FirstTime = true;
		    }
		    if (ProcessCenterPixel != token.processCenter)
		    {
		    	ProcessCenterPixel = token.processCenter;
		    	FirstTime = true;
		    }
		    if (UseSelection != token.useSelection)
		    {
		    	UseSelection = token.useSelection;
		    	FirstTime = true;
		    }
		    if (RainbowColors != token.rainbowColors)
		    {
		    	RainbowColors = token.rainbowColors;
		    	FirstTime = true;
		    }
		    // Random sizes are picked per sparkle only when the two size limits differ.
		    if (MaxSize != MinSize)
		    	{Randomness = true;}
		    else 
		    	{Randomness = false;}

		    // validate the min max sizing
		    if (MaxSize < MinSize) {MaxSize = MinSize;}
		    if (MinSize > MaxSize) {MinSize = MaxSize;}	
		    
		    PdnRegion selectionRegion = this.EnvironmentParameters.GetSelection(srcArgs.Bounds);
		    // The bounding box of the selection, not its exact outline, sets the pixels scanned
		    // and the area used to place a single shape.
		    Rectangle selectionBounds = this.EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
		    ColorBgra CurrentPixel;

		    int Top = selectionBounds.Top, Left = selectionBounds.Left;
		    int Bottom = selectionBounds.Bottom, Right = selectionBounds.Right;

		    Surface src = srcArgs.Surface;
		    Surface dst = dstArgs.Surface;
		    
		    // Probability arrives as a percentage, so 25 becomes 0.25; any value of 100 or more
		    // lets every candidate pass, because NextDouble is below 1.
		    double pcntPass = Probability/100.0f;
		    // Without random or level sizing, every sparkle uses MaxSize.
		    int tmpSize = MaxSize;
		    
		    currentStatus = status_Copying;
		    
		    // Calls that share this Graphics object run the block one at a time, so the first one
		    // builds tmp and clears FirstTime, and later ones only copy their rectangles.
		    lock (dstArgs.Graphics)
		    {
                // This call handles only rois[startIndex] through rois[startIndex + length - 1].
                for (int index = startIndex; index < startIndex + length; ++index)
                {
		          if ((!ForReal) && CancelOp) {break;}

		          Rectangle rect = rois[index];
		    
// Only Render the first time...    	    
			    if (FirstTime)
				{
                    // Create temporary output
					currentStatus = status_Rendering;
				    // Reseeding on each redraw makes the same seed and settings give the same
				    // sparkles, as long as random numbers are drawn in the same order.
				    rNum = new Random(RndSeed);
			    
				    // On the first redraw tmp is still null, and the empty catch absorbs the
				    // exception that Dispose raises.
				    try {tmp.Dispose();} catch {}
				    	// tmp has the source's size, so copySurface and the copy into each
				    	// rectangle index both surfaces with the same coordinates.
				    	tmp =  new Surface(src.Width,src.Height);
				    copySurface(tmp, src);
				    
// COMPLETE RENDER FIRST
				    if (!UseSelection)
				    {
				       // Rows, then columns, are scanned in a fixed order, and that order fixes
				       // the sequence of random draws.
				       for (int y = Top; y < Bottom; y++)
				       {
		                   if ((!ForReal) && CancelOp) {break;}
				       	// Rows done as a percentage: y 50 in a box from Top 0 to Bottom 200 gives
				       	// 25.
				       	currentProgress = (int) Math.Min((double)(y - Top)/(double)(Bottom-Top) * 100.0,100);
	
				       	for (int x = Left; x < Right; x++)  
				        {
		                 if ((!ForReal) && CancelOp) {break;}
					          	 
		                 Busy = true;
		                 
					         CurrentPixel = src[x,y];
					         
			                 // A pixel is a candidate when its alpha and at least one colour
			                 // channel exceed Threshold; one random draw then decides whether it
			                 // sparkles.
			                 if (CurrentPixel.A > Threshold) 
			                 	{if ((CurrentPixel.R > Threshold) ||
			                 		(CurrentPixel.G > Threshold) ||
			                 		(CurrentPixel.B > Threshold)) 
										{if (rNum.NextDouble() <= pcntPass )
									 		 {
												// The upper bound of Next is exclusive, so MinSize 2
												// and MaxSize 10 give sizes from 2 to 9.
												if (Randomness) 
														{tmpSize = rNum.Next(MinSize, MaxSize);}
												// Level sizing overrides any random size, and the
												// random draw above still happens. With Min 2, Max
												// 10, Threshold 100 and a brightest channel of 200,
												// the size is 2 + 8 * 100 / 155 = 7 in integer
												// maths. A channel must exceed Threshold to get
												// here, so the divisor is never zero.
												if (SizeToLevel) 
														{tmpSize = MinSize + (MaxSize-MinSize) *
															 	(Math.Max(Math.Max(
																CurrentPixel.R,
															 	CurrentPixel.G),
															 	CurrentPixel.B) - Threshold) /
															 	( 255 - Threshold);}
												// Sizes of 0 or 1 draw nothing.
												if (tmpSize > 1)
													{DrawShape(Shape, dstArgs.Surface, srcArgs.Surface,
															selectionRegion, 
			                 									x, y, tmpSize, 
			                 									BlendMode, Brightness, 1);}
											 }
			                 		}
			                 	}
			 			 }//x
				       }
				    }
//Use Selection yes/no
				    else 
				    {
				    	// Calculate the bounding rectangle for our shape of interest...	
                        currentStatus = status_Rendering;
				   		// Width and height of the selection bounds, from which the centre and
				   		// radius of the shape are derived.
				   		int selRight = (selectionBounds.Right - selectionBounds.Left);
						int selBottom = (selectionBounds.Bottom - selectionBounds.Top);
						double halfWidth = selRight / 2d;
						double halfHeight = selBottom / 2d;
						double tmpSizePcnt = SizePercent / 100d;
						double tmpOffsetX = OffsetX / 100d;
						double tmpOffsetY = OffsetY / 100d;

						//Center the shape... assumes half the selected region.
		    			int pX = (int) ((selectionBounds.Left + halfWidth +
		    						 ((tmpOffsetX * halfWidth))));
		    			int pY = (int) ((selectionBounds.Top + halfHeight +
		    						 ((tmpOffsetY * halfHeight))));
		    			
		    			// Offsets are percentages of the half size. A selection at Left 10 that is
		    			// 200 wide, with OffsetX 50, gives pX = 10 + 100 + 50 = 160; OffsetX 100
		    			// gives 210, which equals Right and is pulled back to 209.
		    			if (pX >= selectionBounds.Right) { pX=selectionBounds.Right-1;}
		    			if (pY >= selectionBounds.Bottom) { pY=selectionBounds.Bottom-1;}
		    			
			            // The radius is half the shorter side, scaled by SizePercent: 200 by 80 at
			            // 100 percent gives 40.
			            tmpSize = (int)(Math.Min((selBottom*tmpSizePcnt),
									             (selRight*tmpSizePcnt))/2);

			    		if (tmpSize > 1)  
		    				{
				    			// In single-shape mode, DrawShape takes its colour from the
				    			// primary colour.
				    			DrawShape(Shape, dstArgs.Surface, srcArgs.Surface, selectionRegion,
				    			 		  pX, pY, tmpSize,
				    			 		  BlendMode, Brightness, 1);
				    		}
		        	}
				    
				    // Cleared only after the whole redraw, so later rectangles and later calls go
				    // straight to the copy.
				    FirstTime = false;
				}

// Copy from tmp to dst...
// 				straight copy
				    for (int y = rect.Top; y < rect.Bottom; y++)
				    {
				       // Each rectangle gets tmp's pixels, including source pixels that no shape
				       // touched.
				       for (int x = rect.Left; x < rect.Right; x++)  
				       {
		                 Busy = true;
		                 dst[x,y] = tmp[x,y];
				       }
				    }
				}
		    }
//FINISHED - RESET PARMAMETERS
			currentStatus = status_NoAction;
		 	// Status, progress, the cancel flag and Busy are reset even when a loop was left early
		 	// through CancelOp.
		 	currentProgress = 0;
		 	CancelOp = false;
		 	Busy = false;
		 }
	     //Copy src surface into dest surface
	     private void copySurface(Surface dst, Surface src)
	     {
		   // Copies pixel by pixel over dst's bounds, so src must be at least as large; Busy is
		   // set again for each pixel.
		   for (int y = dst.Bounds.Top; y < dst.Bounds.Bottom; y++)
		      for (int x = dst.Bounds.Left; x < dst.Bounds.Right; x++)  
		          {
		              Busy = true;
		              dst[x,y] = src[x,y];
			      }
	     }	 	
	 	
	 	/* IntensifyPixel
	 	 *
	 	 * Multiply Pixel by factor of Brightness....
	 	 *
	 	 */
	 	private ColorBgra IntensifyPixel(ColorBgra p1, double Brightness, bool ProcessAlpha)
		{
			// Each colour channel is scaled and clamped to 0..255: R 200 at factor 0.5 gives 100,
			// and at 2 gives 255. Alpha is scaled only with ProcessAlpha; DrawShape passes false,
			// so the glow keeps the alpha of the centre pixel.
			ColorBgra p3 = p1;
			
			p3.R = (byte) Utility.Clamp(p1.R * Brightness,0,255);
			p3.G = (byte) Utility.Clamp(p1.G * Brightness,0,255);
			p3.B = (byte) Utility.Clamp(p1.B * Brightness,0,255);
			if (ProcessAlpha)
                p3.A = (byte) Utility.Clamp(p1.A * Brightness,0,255);

			return p3;
		}// IntensifyPixel
	 	 
	 	 
	    /* BlendPixel
	     *
	     * Pixel Blending...6 options
	     * 
	     */
		private ColorBgra BlendPixel(ColorBgra p1, ColorBgra p2, int Mode, bool ProcessAlpha)
		{
			// p1 is the current tmp pixel and p2 the glow. Their channels are copied into double
			// arrays indexed R, G, B, A so that the switch below can treat each channel alike.
			double[] dstChannels = new double[4];
			double[] glowChannels = new double[4];
			double weight = 0.0;
			ColorBgra p3 = p1;

			// glowChannels is source
			// dstChannels is dest
			dstChannels[0] = p1.R;
			glowChannels[0] = p2.R;
			dstChannels[1] = p1.G;
			glowChannels[1] = p2.G;
			dstChannels[2] = p1.B;
			glowChannels[2] = p2.B;
			dstChannels[3] = p1.A;
			glowChannels[3] = p2.A;

			Busy = true;
			
	 		if (RainbowColors)
	 			{
					// Rainbow mode shifts each glow channel by a sine of the glow's intensity
					// times 4π, with phases 2 radians apart per channel. The shift is scaled by
					// 128 times one minus the intensity, so brighter glows move less.
					double tmpIntensity = p2.GetIntensity()*Math.PI*2*2;
					double weight2 =  128*(1- p2.GetIntensity());
					glowChannels[0] = Utility.Clamp(glowChannels[0] + Math.Sin(tmpIntensity)*weight2,0,255);
					glowChannels[1] = Utility.Clamp(glowChannels[1] + Math.Sin(tmpIntensity+2)*weight2,0,255);
					glowChannels[2] = Utility.Clamp(glowChannels[2] + Math.Sin(tmpIntensity+4)*weight2,0,255);
				}// rainbowColors
//MainLoop
			for (int xx = 0;xx < (ProcessAlpha ? 4 : 3);xx++)
			{
			 	// The switch runs once per channel; with ProcessAlpha false, as DrawShape passes
			 	// it, only R, G and B change and alpha keeps p1's value.
			 	switch (Mode) //BlendMode
			 	{
			 		// A channel is replaced only when the glow's intensity byte exceeds the
			 		// current pixel's, so a darker glow leaves the pixel unchanged.
			 		case mode_Overwrite:
						//OVERWRITE
						if (p2.GetIntensityByte() > p1.GetIntensityByte())
							 {dstChannels[xx] = glowChannels[xx];}
			 		break;
			 		
			 		case mode_Add:
						//ADD
			 			dstChannels[xx] =  
			 			  (Utility.Clamp((dstChannels[xx]) + glowChannels[xx],0,255));
			 		break;
			 		
			 		case mode_Subtract:
						//SUBTRACT
			 			dstChannels[xx] =  
			 			  (Utility.Clamp((dstChannels[xx]) - glowChannels[xx],0,255));
			 		break;

			 		// Raw 0..255 values are multiplied, so 10 times 3 gives 30 and most products
			 		// clamp at 255; the maximum with the old value means this mode never darkens.
			 		case mode_Multiply:
						//MULTIPLY
			 			dstChannels[xx] =  
						  Math.Max(Utility.Clamp((dstChannels[xx]) * glowChannels[xx],0,255),
						  	 dstChannels[xx]);
			 		break;

			 		// (100 + 50) / 2 = 75 is raised back to 100 by the maximum, so only a brighter
			 		// glow changes the channel.
			 		case mode_Average:
						//AVERAGE
						dstChannels[xx] = Math.Max(Utility.Clamp(((dstChannels[xx]) + glowChannels[xx]) / 2.0,0,255),
						 				dstChannels[xx]);
									    
			 		break;

			 		// The weight is the glow's overall intensity, shared by all channels.
			 		case mode_Weighted_Average:
						//Weighted Average - favor source Alpha
			 			weight = p2.GetIntensity();
                        dstChannels[xx] = (Utility.Clamp(
			 			 (((dstChannels[xx]) * (1.0 - weight)) + 
			 			 	(glowChannels[xx] * weight)),0,255) );
			 		break;

			 		// The weight is each glow channel divided by 255, so a channel of 255 replaces
			 		// the old value and 0 keeps it.
			 		case mode_Weighted_Average2:
						//Weighted Average - favor destination Alpha
			 			weight = (glowChannels[xx]/(double)255);
                        dstChannels[xx] = (Utility.Clamp(
			 			 (((dstChannels[xx]) * (1.0 - weight)) + 
			 			 	(glowChannels[xx] * weight)),0,255) );
			 		break;

			 		// Mode numbers not listed copy the glow channel as it is.
			 		default:
			 			dstChannels[xx] = glowChannels[xx];
			 		break;
			 	}//SWITCH
			}//xx
			
			// The casts drop fractions, so 74.9 becomes 74.
			p3.R = (byte)dstChannels[0];
			p3.G = (byte)dstChannels[1];
			p3.B = (byte)dstChannels[2];
			p3.A = (byte)dstChannels[3];
			
			return p3;

		}// BlendPixel
		 /* DrawShape
		  *   Shape = 0 - round, 1 - diamond, 2 - flare 1
		  *   		3 - flare2, 4 - x-flare, 5- 8 flare
		  * 		6 - combo flare
		  */
	 	private void DrawShape(int Shape, Surface dst, Surface src,
	 						   PdnRegion selectionRegion,
	 						   int x, int y, int size,
	 							 int BlendMode, double Brightness,
	 							  double RotateFactor)
	 	{
	 		// The box spans size pixels on each side of the centre, with Right and Bottom
	 		// exclusive, and is clipped to the surface bounds; shapes at an edge are cut off, not
	 		// moved.
	 		int Top = y-size;
	 		int Left = x-size;
	 		int Right = x+size+1;
	 		int Bottom = y+size+1;
	 		int rVal = 0;
	 		double tmpFade,tmpFade2;
	 		int xTmp,yTmp;
			ColorBgra newPixel;
	 		// The centre must lie inside the source. Its colour comes from the untouched source,
	 		// even if earlier shapes changed tmp there.
	 		ColorBgra centerPixel = src[x,y];

			if (UseSelection) {
				centerPixel = this.EnvironmentParameters.PrimaryColor;
			}

			// One draw per combo shape chooses between the two flares for the whole shape; a value
			// below 50 picks the upright cross.
			if (Shape == shape_ComboFlare)
				{rVal = rNum.Next(0,100);}
			
			if (Top < dst.Bounds.Top)  {Top = dst.Bounds.Top;}
			if (Left < dst.Bounds.Left) {Left = dst.Bounds.Left;}
			if (Right > dst.Bounds.Right) {Right = dst.Bounds.Right;}
			if (Bottom > dst.Bounds.Bottom) {Bottom = dst.Bounds.Bottom;}
			
		   for (int yy = Top; yy < Bottom; yy++)
		    for (int xx = Left; xx < Right; xx++)  
		    {
		       	// Distances from the centre; the rotated shapes replace them with coordinates
		       	// turned by 45 degrees.
		       	xTmp = Math.Abs(xx - x);
		       	yTmp = Math.Abs(yy - y);
		       	
		       	//Apply the multipliers...
		       	switch (Shape)
		       	 {
		       	 	case shape_Circle:
		       	 		// shape_Circle
		       	 		tmpFade = 1 -  Math.Sqrt(xTmp*xTmp + yTmp*yTmp)/size;
		       	 	break;
		       	 	case shape_Diamond:
		       	 		// shape_Diamond
		       	 		tmpFade = 1 - ((xTmp + yTmp))/(double)size ;
		       	 	break;
		       	 	case shape_Square:
		       	 		// shape_Square
		       	 		xTmp = Math.Abs((int)(xx-x+(yy-y)*RotateFactor));
		       	 		yTmp = Math.Abs((int)(yy-y-(xx-x)*RotateFactor));
		       	 		tmpFade = size-(xTmp+yTmp);
		       	 		tmpFade /=(double) size;
		       	 	break;
		       	 		
		       	 	case shape_Flare:
		       	 		// shape_Flare
		       	 		tmpFade = 1 -  Math.Sqrt(xTmp*xTmp * (yTmp*yTmp))/size;
		       	 	break;

		       	 	case shape_Flare2:
		       	 		// shape_Flare2  
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xx == x) || (yy == y)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade /= (double) size;
		       	 	break;
		       	 	
		       	 	case shape_Flare3:
		       	 		// shape_Flare3
		       	 		xTmp = Math.Abs((int)(xx-x+(yy-y)*RotateFactor));
		       	 		yTmp = Math.Abs((int)(yy-y-(xx-x)*RotateFactor));
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xTmp == 0) || (yTmp == 0)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade /= (double) size;
		       	 	break;

		       	 	case shape_8Flare:
		       	 		// shape_8Flare  Flare2 + Flare3
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xx == x) || (yy == y)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade2 = tmpFade / (double) size;

		       	 		xTmp = Math.Abs((int)(xx-x+(yy-y)*RotateFactor));
		       	 		yTmp = Math.Abs((int)(yy-y-(xx-x)*RotateFactor));
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xTmp == 0) || (yTmp == 0)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade /= (double) size;
		       	 		// The eight-spoke flare keeps the brighter of the upright and diagonal
		       	 		// fades.
		       	 		tmpFade = Math.Max(tmpFade,tmpFade2);
		       	 	break;
		       	 	
		       	 	case shape_ComboFlare:
		       	 		// shape_ComboFlare Flare2| Flare3
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xx == x) || (yy == y)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade2 = tmpFade / (double) size;

		       	 		xTmp = Math.Abs((int)(xx-x+(yy-y)*RotateFactor));
		       	 		yTmp = Math.Abs((int)(yy-y-(xx-x)*RotateFactor));
		       	 		tmpFade = size-(xTmp*yTmp);
		       	 		if ((xTmp == 0) || (yTmp == 0)) {tmpFade -= Math.Max(xTmp,yTmp)/1.5;}
		       	 		tmpFade /= (double) size;
		       	 		// The random value drawn once per shape picks the upright result below 50
		       	 		// and the diagonal one otherwise.
		       	 		if (rVal < 50) {tmpFade = tmpFade2;}
		       	 	break;

		       	 	default:
		       	 		// Shape numbers not listed fill the whole box at full strength.
		       	 		tmpFade = 1;
		       	 	break;
		       	 }//endswitch
		    
			    // Pixels with a fade of zero or less stay untouched, which trims the box to the
			    // shape; fades above 1 are capped.
			    if (tmpFade > 0)
			    {
			    	if (tmpFade > 1) 
			    	{tmpFade=1;}
			    	if (tmpFade < 0)
			    	{tmpFade=0;}

				// The centre colour is scaled first by the fade and then by Brightness, then
				// blended over the current tmp pixel, so overlapping sparkles build on one
				// another.
				newPixel = BlendPixel(			// <=== The first Pixel Blend
				  			tmp[xx, yy],
				  			IntensifyPixel(  	// <== the second Pixel blend
				   				IntensifyPixel(centerPixel,tmpFade,false), Brightness, false),
							BlendMode,false);

				// Without ProcessCenterPixel, the pixel at the shape's centre keeps its tmp value.
				if ((!ProcessCenterPixel) && (xTmp == 0) && (yTmp == 0))
					{newPixel = tmp[xx,yy];}

			    tmp[xx,yy] = newPixel;
			   }//tmpFade
		    }//xx
	 	}//DrawShape

	 }//Sparkle : Effect
}// namespace
