using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace LanviVio.EffectHelpers
{
    /// <summary>
    /// A config dialog whose controls are bound to the token's properties: a control edit (its
    /// "&lt;Property&gt;Changed" event) writes the token, shows the new value in every control bound
    /// to it and tells the host; a token changed in code (reset, reseed) shows in the controls
    /// after dialogBindingSource.ResetCurrentItem(), which also tells the host.
    /// </summary>
    public class EdEffectConfigDialog2 : EffectConfigDialog
    {
        protected BindingSource dialogBindingSource = new BindingSource();

        private readonly List<BoundControl> boundControls = new List<BoundControl>();
        private bool showingToken;

        private sealed class BoundControl
        {
            public Control Control;
            public PropertyInfo ControlProperty;
            public PropertyDescriptor TokenProperty;
        }

        public EdEffectConfigDialog2()
        {
            dialogBindingSource.ListChanged += (s, e) =>
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    ShowToken();
                    FinishTokenUpdate();
                }
            };
        }

        /// <summary>Derived dialogs bind each control here; it runs once the controls exist.</summary>
        protected virtual void BindControls()
        {
        }

        protected void BindControl(Control control, string controlProperty, string tokenProperty)
        {
            BoundControl bound = new BoundControl
            {
                Control = control,
                ControlProperty = control.GetType().GetProperty(controlProperty),
                TokenProperty = TypeDescriptor.GetProperties(theEffectToken)[tokenProperty]
            };
            boundControls.Add(bound);
            control.GetType().GetEvent(controlProperty + "Changed").AddEventHandler(control, new EventHandler((s, e) => ControlChanged(bound)));
        }

        private void ControlChanged(BoundControl bound)
        {
            if (showingToken)
            {
                return;
            }
            bound.TokenProperty.SetValue(theEffectToken, ConvertTo(bound.ControlProperty.GetValue(bound.Control, null), bound.TokenProperty.PropertyType));
            ShowToken();
            FinishTokenUpdate();
        }

        private void ShowToken()
        {
            showingToken = true;
            try
            {
                foreach (BoundControl bound in boundControls)
                {
                    bound.ControlProperty.SetValue(bound.Control, ConvertTo(bound.TokenProperty.GetValue(theEffectToken), bound.ControlProperty.PropertyType), null);
                }
            }
            finally
            {
                showingToken = false;
            }
        }

        // Between a control's value and a token property: decimal, int and double, and an int for
        // an enumeration (a radio list's choice).
        private static object ConvertTo(object value, Type type)
        {
            return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        protected override void OnLoad(EventArgs e)
        {
            dialogBindingSource.DataSource = theEffectToken;
            BindControls();
            ShowToken();
            base.OnLoad(e);
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            dialogBindingSource.DataSource = effectToken;
            ShowToken();
        }
    }
}
