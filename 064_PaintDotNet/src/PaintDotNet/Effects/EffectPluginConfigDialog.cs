using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Adds no controls or behaviour; the base dialog supplies everything.
    /// </summary>
    public sealed class EffectPluginConfigDialog : EffectPluginConfigDialogBase
    {
        public EffectPluginConfigDialog()
        {
        }
    }
}
