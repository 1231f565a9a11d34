using System.Windows.Forms;
using PaintDotNet.Effects;

namespace SBCommon
{
    /// <summary>
    /// The author's SBCommon glass edges: how far the frame's glass reaches into the client area
    /// (left, right, top, bottom).
    /// </summary>
    public class GlassEdges
    {
        public Padding Margins;

        public GlassEdges(int left, int right, int top, int bottom)
        {
            Margins = new Padding(left, top, right, bottom);
        }
    }

    /// <summary>
    /// The author's SBCommon effect dialog with glass edges. Without a desktop compositor here the
    /// edges are plain client area, as on systems without glass.
    /// </summary>
    public class GlassForm : EffectConfigDialog
    {
        public GlassEdges Edges;

        public GlassForm(GlassEdges edges)
        {
            Edges = edges;
        }
    }
}
