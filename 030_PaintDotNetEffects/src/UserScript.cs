/*
 * A Paint.NET effect that rebuilds each pixel's red, green and blue channels from a per-channel
 * mode set in a three-slider dialog. The public Render copies the token's values into the Amount
 * fields. It then calls the private Render on each region of interest in its slice. That method
 * reads only the source surface and writes the destination. Alpha passes through unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.Rendering;
using PaintDotNet.IndirectUI;
using PaintDotNet.Data;

namespace PaintDotNet.Effects
{
    public partial class UserScript:Effect
    {
        public override void Render(EffectConfigToken parameters,RenderArgs dstArgs,RenderArgs srcArgs,Rectangle[] rois,int startIndex,int length)
        {
            // The cast assumes the token came from the dialog built in CreateConfigDialog. The
            // Amount fields must be set before the loop, because the private Render reads them
            // instead of taking parameters.
            var token=(ThreeAmountsConfigToken)parameters;
            Amount1=token.Amount1;
            Amount2=token.Amount2;
            Amount3=token.Amount3;
            // Renders rois[startIndex] through rois[startIndex+length-1]; with startIndex 4 and
            // length 3 that is rectangles 4, 5 and 6.
            for(int i=startIndex;i<startIndex+length;i++)
            {
                Render(dstArgs.Surface,srcArgs.Surface,rois[i]);
            }
        }
        /// <summary>
        /// Passes the menu name, an icon loaded from an embedded resource stream, a submenu name,
        /// and true to mark the effect configurable.
        /// </summary>
        public UserScript():base("RGB tricks",new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("17.png")),"Velbero Tools",true)
        {
        }
        public override EffectConfigDialog CreateConfigDialog()
        {
            var dialog=new ThreeAmountsConfigDialog();
            dialog.Text="RGB tricks";
            // Each slider picks a mode from 0 to 7 for one channel. The default 0 matches no
            // branch in Render, so the effect starts as a plain copy.
            dialog.Amount1Label="Red";
            dialog.Amount1Minimum=0;
            dialog.Amount1Maximum=7;
            dialog.Amount1Default=0;
            dialog.Amount2Label="Green";
            dialog.Amount2Minimum=0;
            dialog.Amount2Maximum=7;
            dialog.Amount2Default=0;
            dialog.Amount3Label="Blue";
            dialog.Amount3Minimum=0;
            dialog.Amount3Maximum=7;
            dialog.Amount3Default=0;
            return dialog;
        }
        void Render(Surface dst,Surface src,Rectangle rect)
        {
            byte rSwap;
            byte gSwap;
            byte bSwap;
            byte aSwap;
            // Mirroring reflects across the selection's bounding box, not across rect, so the
            // pixels it reads can lie in other regions of interest.
            Rectangle selection=EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            for(int y=rect.Top;y<rect.Bottom;y++)
            {
                for(int x=rect.Left;x<rect.Right;x++)
                {
                    // Each channel starts as its source value, so a channel whose mode matches no
                    // branch passes through.
                    rSwap=src[x,y].R;
                    gSwap=src[x,y].G;
                    bSwap=src[x,y].B;
                    aSwap=src[x,y].A;
                    if(Amount1==1)
                    {
                        rSwap=(byte)(255-src[x,y].R);
                    }
                    if(Amount2==1)
                    {
                        gSwap=(byte)(255-src[x,y].G);
                    }
                    if(Amount3==1)
                    {
                        bSwap=(byte)(255-src[x,y].B);
                    }
                    // Reads the mirrored column. With selection.Left 0, selection.Right 100 and x 10, it reads
                    // column 89. Every channel is read from src, never from dst, so mirroring
                    // never sees pixels this pass has already written.
                    if(Amount1==2)
                    {
                        rSwap=src[selection.Left+selection.Right-x-1,y].R;
                    }
                    if(Amount2==2)
                    {
                        gSwap=src[selection.Left+selection.Right-x-1,y].G;
                    }
                    if(Amount3==2)
                    {
                        bSwap=src[selection.Left+selection.Right-x-1,y].B;
                    }
                    if(Amount1==3)
                    {
                        // Same mirroring vertically. With selection.Top 0, selection.Bottom 50 and y 0, it reads
                        // row 49.
                        rSwap=src[x,selection.Top+selection.Bottom-y-1].R;
                    }
                    if(Amount2==3)
                    {
                        gSwap=src[x,selection.Top+selection.Bottom-y-1].G;
                    }
                    if(Amount3==3)
                    {
                        bSwap=src[x,selection.Top+selection.Bottom-y-1].B;
                    }
                    // Swap modes write two channels, so they can overwrite a channel another
                    // slider already set; the checks run in this order and later ones win. With
                    // Amount1 4 and Amount2 1, green is first inverted, then replaced here by
                    // source red.
                    if(Amount1==4)
                    {
                        rSwap=src[x,y].G;
                        gSwap=src[x,y].R;
                    }
                    if(Amount2==4)
                    {
                        gSwap=src[x,y].R;
                        rSwap=src[x,y].G;
                    }
                    if(Amount3==4)
                    {
                        bSwap=src[x,y].R;
                        rSwap=src[x,y].B;
                    }
                    if(Amount1==5)
                    {
                        rSwap=src[x,y].B;
                        bSwap=src[x,y].R;
                    }
                    if(Amount2==5)
                    {
                        gSwap=src[x,y].B;
                        bSwap=src[x,y].G;
                    }
                    if(Amount3==5)
                    {
                        bSwap=src[x,y].G;
                        gSwap=src[x,y].B;
                    }
                    // Two-channel averages truncate: R 200 and G 101 give 301/2 = 150. Two bytes
                    // sum to at most 510, so the result always fits a byte.
                    if(Amount1==6)
                    {
                        rSwap=(byte)((src[x,y].R+src[x,y].G)/2);
                    }
                    if(Amount2==6)
                    {
                        gSwap=(byte)((src[x,y].G+src[x,y].R)/2);
                    }
                    if(Amount3==6)
                    {
                        bSwap=(byte)((src[x,y].R+src[x,y].B)/2);
                    }
                    if(Amount1==7)
                    {
                        rSwap=(byte)((src[x,y].R+src[x,y].B)/2);
                    }
                    if(Amount2==7)
                    {
                        gSwap=(byte)((src[x,y].G+src[x,y].B)/2);
                    }
                    if(Amount3==7)
                    {
                        bSwap=(byte)((src[x,y].B+src[x,y].G)/2);
                    }
                    // Three-channel average: the sum is at most 765, so dividing by 3 fits a byte;
                    // R 10, G 20, B 31 give 61/3 = 20.
                    if(Amount1==8)
                    {
                        rSwap=(byte)((src[x,y].R+src[x,y].G+src[x,y].B)/3);
                    }
                    if(Amount2==8)
                    {
                        gSwap=(byte)((src[x,y].R+src[x,y].G+src[x,y].B)/3);
                    }
                    if(Amount3==8)
                    {
                        bSwap=(byte)((src[x,y].R+src[x,y].G+src[x,y].B)/3);
                    }
                    // FromBgra takes blue first, so the arguments run b, g, r, a.
                    dst[x,y]=ColorBgra.FromBgra(bSwap,gSwap,rSwap,aSwap);
                }
            }
        }
    }
}
