// Stand-in for the host editor's API: a config dialog with a typed token. The base constructor makes
// the first token (CreateInitialToken) before the derived constructor runs.
namespace PaintDotNet.Effects
{
    public abstract class EffectConfigDialog<TEffect, TToken> : EffectConfigDialog
        where TEffect : Effect
        where TToken : EffectConfigToken
    {
        protected EffectConfigDialog()
        {
        }

        protected abstract TToken CreateInitialToken();

        protected abstract void InitDialogFromToken(TToken token);

        protected abstract void LoadIntoTokenFromDialog(TToken writeValuesHere);

        protected sealed override void InitialInitToken()
        {
            theEffectToken = CreateInitialToken();
        }

        protected sealed override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            InitDialogFromToken((TToken)effectToken);
        }

        protected sealed override void InitTokenFromDialog()
        {
            LoadIntoTokenFromDialog((TToken)theEffectToken);
        }
    }
}
