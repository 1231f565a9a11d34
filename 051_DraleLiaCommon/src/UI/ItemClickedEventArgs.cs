using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Read-only event data holding the clicked item, its index and the mouse button.
    /// </summary>
    public class ItemClickedEventArgs<T> : EventArgs
    {
        private T item;
        private int index;
        private MouseButtons button;

        public ItemClickedEventArgs(T item, int index, MouseButtons button)
        {
            this.item = item;
            this.index = index;
            this.button = button;
        }

        public T Item
        {
            get
            {
                return item;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
        }

        public MouseButtons Button
        {
            get
            {
                return button;
            }
        }

        public override string ToString()
        {
            // The first field is labeled "Color" whatever T is.
            return string.Format("Color: {0}, Index: {1}, MouseButtons: {2}", this.item, this.index, this.button);
        }
    }
}
