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

        /// <summary>Set by a dialog that shows the render's state itself: UpdateDisplay runs after each preview render.</summary>
        protected bool hasCustomUpdateDisplay;

        // From the window's creation until it has been filled from its token: Mono's controls
        // report their designer values as their windows are made, and those are no edits.
        private bool showing;
        private bool loaded;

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
        /// <summary>The host's services, as handed to the effect this dialog configures.</summary>
        public IServiceProvider Services { get { return Effect == null ? null : Effect.Services; } }

        public EffectConfigToken EffectToken
        {
            get { return theEffectToken; }
            set
            {
                // The dialog works on its own copy: token updates that filling the controls
                // raises must not overwrite the settings still being read from the given token.
                theEffectToken = (EffectConfigToken)value.Clone();
                InitDialogFromToken(value);
            }
        }

        /// <summary>On showing, the dialog's controls are filled from a copy of its token, so that
        /// edits the filling itself sets off do not change the values still to be read.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Only the first window: one made again later (a changed border style) has no load.
            showing = !loaded;
            base.OnHandleCreated(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (theEffectToken != null)
            {
                InitDialogFromToken((EffectConfigToken)theEffectToken.Clone());
            }
            showing = false;
            loaded = true;
            base.OnLoad(e);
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
            if (showing)
            {
                return;
            }
            InitTokenFromDialog();
            OnEffectTokenChanged();
        }

        protected virtual void OnEffectTokenChanged()
        {
            if (EffectTokenChanged != null)
            {
                EffectTokenChanged(this, EventArgs.Empty);
            }
            if (hasCustomUpdateDisplay)
            {
                UpdateDisplay();
            }
        }

        protected virtual void UpdateDisplay()
        {
        }
    }
}
