using System;
using System.Windows.Forms;

using PaintDotNet.Effects;
using PaintDotNet;

namespace Flags
{
    /// <summary>The Tokenised Effect Config Dialog/// </summary>
    public partial class SelectFrame : EffectConfigDialog
    {
    }
}
