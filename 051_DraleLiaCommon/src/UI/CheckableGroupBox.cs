#region UICode
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A group box whose caption is a check box. The frame is painted by hand in OnPaint so the
    /// check box can sit over the border line.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    [DefaultProperty("Checked")]
    public class CheckableGroupBox : GroupBox
    {
        private CheckBox checkBox;
        private System.ComponentModel.IContainer components;

        public CheckableGroupBox()
        {
            InitializeComponent();

            // This has to be done in code for some reason.
            checkBox.Top = 0;

            // Re-raises the check box's event so subscribers get this control as the sender.
            checkBox.CheckedChanged += new EventHandler(CheckBoxCheckedChanged);
        }

        [Browsable(true)]
        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged()
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The caption lives in the check box. This property never sets the base GroupBox text.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return checkBox.Text;
            }
            set
            {
                checkBox.Text = value;
                // Need to invalidate so OnPaint gets called.
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                return checkBox.Checked;
            }
            set
            {
                // CheckBox raises CheckedChanged only when the value changes, so assigning the
                // current value raises nothing.
                checkBox.Checked = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Clearing after base painting wipes the stock frame and caption, leaving only the
            // frame drawn below.
            e.Graphics.Clear(BackColor);

            // Draw the border and text.
            int top = 0;
            // The border top sits 2 px above the check box's vertical middle. For example, Top 0
            // and Height 17 give 0 + 8 - 2 = 6.
            int fromBottom = (checkBox.Top + checkBox.Height / 2) - 2;
            int height = Height - fromBottom;
            int width = Width;

            // top is passed as the rectangle's x, so the frame starts at the left edge.
            GroupBoxRenderer.DrawGroupBox(e.Graphics,
                                          new Rectangle(top, fromBottom, width, height), 
                                          System.Windows.Forms.VisualStyles.GroupBoxState.Normal);

            // Paints a 2 px strip in BackColor over the border line, so the line does not run
            // through the caption.
            e.Graphics.FillRectangle(new SolidBrush(BackColor),
                                     new Rectangle(checkBox.Left - 3,
                                                   fromBottom,
                                                   checkBox.Width - 2,
                                                   2));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Private Methods

        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            OnCheckedChanged();
        }

        private void InitializeComponent()
        {
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.AutoSize = true;
            this.checkBox.BackColor = System.Drawing.Color.Transparent;
            this.checkBox.Location = new System.Drawing.Point(14, 3);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(80, 17);
            this.checkBox.TabIndex = 0;
            this.checkBox.Text = "checkBox1";
            this.checkBox.UseVisualStyleBackColor = false;
            // 
            // CheckableGroupBox
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.Controls.Add(this.checkBox);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
#endregion
