using System;
using System.Windows.Forms;

namespace LanviVio.UI
{
    /// <summary>
    /// One radio button per member of the enumeration set as ListEnumeration, top to bottom; Value
    /// is the checked member's value.
    /// </summary>
    public class RadioButtonList : UserControl
    {
        private Type listEnumeration;
        private int value;

        public event EventHandler ValueChanged;

        public Type ListEnumeration
        {
            get { return listEnumeration; }
            set
            {
                listEnumeration = value;
                // Buttons are rebuilt for the new enumeration, stacked 24 pixels apart, and
                // checked from the current Value.
                Controls.Clear();
                int top = 0;
                foreach (object member in Enum.GetValues(value))
                {
                    int memberValue = Convert.ToInt32(member);
                    RadioButton button = new RadioButton { Text = member.ToString(), Tag = memberValue, Left = 0, Top = top, AutoSize = true, Checked = memberValue == this.value };
                    button.CheckedChanged += (s, e) =>
                    {
                        // The button being unchecked also fires CheckedChanged; only the newly
                        // checked one sets Value.
                        if (button.Checked)
                        {
                            Value = memberValue;
                        }
                    };
                    Controls.Add(button);
                    top += 24;
                }
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // Buttons are updated before the comparison; checking one re-enters this setter
                // with the same value, which stores it and raises ValueChanged once.
                foreach (Control control in Controls)
                {
                    ((RadioButton)control).Checked = (int)control.Tag == value;
                }
                if (this.value != value)
                {
                    this.value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
