// Stand-in for the host editor's API: one layer of a document.
using System;

namespace PaintDotNet
{
    public abstract class Layer
    {
        private bool visible = true;

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    PropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler PropertyChanged;
    }
}
