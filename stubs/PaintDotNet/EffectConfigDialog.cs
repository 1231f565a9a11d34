// Stand-in for the host editor's API: the base of every effect's settings dialog. It makes its
// first token in its constructor, fills itself from a token handed in, and tells the host each
// time the token changes.
using System;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public class EffectConfigDialog : Form
    {
        protected EffectConfigToken theEffectToken;

        public EffectConfigDialog()
        {
            StartPosition = FormStartPosition.CenterScreen;
            InitialInitToken();
        }

        public event EventHandler EffectTokenChanged;

        public Effect Effect { get; set; }
        public Surface EffectSourceSurface { get; set; }
        public PdnRegion Selection { get; set; }
        public EffectEnvironmentParameters EnvironmentParameters { get; set; }

        public EffectConfigToken EffectToken
        {
            get { return theEffectToken; }
            set
            {
                theEffectToken = value;
                InitDialogFromToken(value);
            }
        }

        /// <summary>As the editor does, the dialog shows its token's values when it loads.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitDialogFromToken(theEffectToken);
        }

        protected virtual void InitialInitToken()
        {
        }

        protected virtual void InitTokenFromDialog()
        {
        }

        protected virtual void InitDialogFromToken(EffectConfigToken effectToken)
        {
        }

        /// <summary>Reads the controls into the token and tells the host it changed.</summary>
        public void FinishTokenUpdate()
        {
            InitTokenFromDialog();
            OnEffectTokenChanged();
        }

        protected virtual void OnEffectTokenChanged()
        {
            if (EffectTokenChanged != null)
            {
                EffectTokenChanged(this, EventArgs.Empty);
            }
        }
    }
}
