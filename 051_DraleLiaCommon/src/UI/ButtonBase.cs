/*
 * Abstract WinForms button whose subclasses supply only the drawing for five visual states, while
 * this class decides which one to draw. Mouse, focus and enabled handlers only update two flags
 * and invalidate. Each OnPaint then derives the state from those flags plus Enabled and Focused,
 * and calls the matching abstract Draw method. A click, whether from the mouse or PerformClick,
 * copies DialogResult to the containing form before Click is raised. Setting DialogResult raises
 * DialogResultChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DraleLia.Common.UI
{
    public abstract class ButtonBase : UserControl, IButtonControl
    {
        #region Private Properties

        /// <summary>
        /// Recomputed at the start of every OnPaint and read only by DrawButton, so its value
        /// between paints has no meaning.
        /// </summary>
        ButtonRenderState state;        
        /// <summary>
        /// Set by any mouse button press and cleared by any release, since e.Button is never
        /// checked.
        /// </summary>
        bool mouseDown = false;
        /// <summary>
        /// Set and cleared by enter and leave, and also recomputed on every move from the cursor's
        /// screen position.
        /// </summary>
        bool mouseIn = false;

        #endregion

        #region Designer/IDE Properties

        /// <summary>
        /// Button's dialog result after being clicked
        /// </summary>
        DialogResult dialogResult = DialogResult.None;

        #endregion

        #region Designer/IDE Events

        /// <summary>
        /// Backing delegate for the DialogResultChanged accessors; it stays null until a handler is
        /// added.
        /// </summary>
        EventHandler ondialogresultchanged;
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Subclass hooks that receive the paint Graphics; DrawButton calls exactly one of them per
        /// paint.
        /// </summary>
        protected abstract void DrawNormalButton(Graphics g);
        protected abstract void DrawPushedButton(Graphics g);
        protected abstract void DrawFocusedButton(Graphics g);
        protected abstract void DrawHoverButton(Graphics g);
        protected abstract void DrawDisabledButton(Graphics g);

        #endregion

        #region Constructor

        public ButtonBase()
        {
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and double buffering together route all drawing
            // through OnPaint without a separate background erase. Selectable lets the control
            // take focus, which makes the Focused state reachable.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // With standard double-click off, the second of two fast clicks is handled as a Click
            // rather than a DoubleClick.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            // Lets accessibility clients report the control as a push button.
            this.AccessibleRole = AccessibleRole.PushButton;
        }

        #endregion

        #region Designer/IDE Properties

        /// <summary>
        /// The DialogResult is the result that will be returned when the parent form is closed
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                // Raised on every assignment, even when the new value equals the old one.
                OnDialogResultChanged();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Checks if the mouse cursor is inside of the buttons bounds
        /// </summary>
        /// <returns>True mouse is inside the bounds, false if it is not</returns>
        private bool ContainsMouseCursor
        {
            get
            {
                Point pt = Control.MousePosition;
                // Both sides are in screen coordinates: the cursor position comes from the screen,
                // and the client rectangle is converted to match it.
                return this.RectangleToScreen(this.ClientRectangle).Contains(pt);
            }
        }

        #endregion

        #region Designer/IDE Events

        /// <summary>
        /// Fires when the DialogResult is changed
        /// </summary>
        public event EventHandler DialogResultChanged
        {
            add { ondialogresultchanged += value; }
            remove { ondialogresultchanged -= value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raises the DialogResultChanged event
        /// </summary>
        protected virtual void OnDialogResultChanged()
        {
            if (ondialogresultchanged != null)
                ondialogresultchanged(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implementation of IButtonControl.NotifyDefault function
        /// </summary>
        /// <param name="value">True if button is default side, false otherwise</param>
        public void NotifyDefault(bool value)
        {
            // Do nothing
        }

        /// <summary>
        /// Implementation of IButtonControl.PerformClick function
        /// </summary>
        public void PerformClick()
        {
            // Going through OnClick means a programmatic click also sets the form's DialogResult,
            // exactly as a mouse click does.
            this.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Updates the state of the button to be rendered
        /// </summary>
        private void SetButtonState()
        {
            // Precedence is Disabled, Pushed, Hover, Focused, Normal. If the button is pressed and
            // the cursor is dragged off it, mouseDown is true and mouseIn is false, so the button
            // draws as Hover. A focused button under the cursor also draws as Hover, so focus is
            // not shown.
            if (!Enabled)
            {
                state = ButtonRenderState.Disabled;
            }
            else
            {
                if (mouseIn && mouseDown)
                    state = ButtonRenderState.Pushed;
                else if (mouseDown)
                    state = ButtonRenderState.Hover;
                else if (mouseIn)
                    state = ButtonRenderState.Hover;
                else if (Focused)
                    state = ButtonRenderState.Focused;
                else
                    state = ButtonRenderState.Normal;
            }
        }

        /// <summary>
        /// Draws the button
        /// </summary>
        /// <param name="g">Graphics to draw to</param>
        /// <param name="state">State of the button</param>
        private void DrawButton(Graphics g, ButtonRenderState state)
        {
            // Any value outside the five known states falls to default, and nothing is drawn.
            switch (state)
            {
                case ButtonRenderState.Disabled:
                    DrawDisabledButton(g);
                    break;

                case ButtonRenderState.Normal:
                    DrawNormalButton(g);
                    break;

                case ButtonRenderState.Hover:
                    DrawHoverButton(g);
                    break;

                case ButtonRenderState.Pushed:
                    DrawPushedButton(g);
                    break;

                case ButtonRenderState.Focused:
                    DrawFocusedButton(g);
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The state is derived here rather than in the input handlers, so every handler only
            // needs to invalidate.
            SetButtonState();
            DrawButton(e.Graphics, state);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Passing true also invalidates child controls, so they repaint along with the button.
            this.Invalidate(true);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate(true);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate(true);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.mouseIn = true;
            this.Invalidate(true);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseIn = false;
            this.Invalidate(true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The cursor is tested against the bounds instead of trusting that a move means the
            // cursor is inside. When moves keep arriving after the cursor has left, such as during
            // a press, this clears mouseIn and the Pushed look is dropped.
            Point pt = Control.MousePosition;
            if (this.RectangleToScreen(this.ClientRectangle).Contains(pt))
            {
                mouseIn = true;
            }
            else
            {
                mouseIn = false;
            }
            this.Invalidate(true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDown = true;
            this.Invalidate(true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseDown = false;
            this.Invalidate(true);
        }

        protected override void OnClick(EventArgs e)
        {
            // As with a standard button, the result goes to the form, which closes a dialog.
            Form form = this.FindForm();
            // FindForm returns null when the button is not on a form, and then only Click is
            // raised.
            if (form != null)
            {
                // This is set before base.OnClick, so Click handlers run after the form already
                // holds the result and can read or replace it.
                form.DialogResult = dialogResult;
            }
            base.OnClick(e);
        }

        #endregion

        #region Initializer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates a container, so components stays null and only the
            // base class disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ButtonBase";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(75, 23);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
