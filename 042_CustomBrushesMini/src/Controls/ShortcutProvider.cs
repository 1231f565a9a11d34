/*
 * A hidden, non-accessible menu strip whose items carry the Ctrl+Z and Ctrl+Y shortcuts. Each key
 * press clicks an item, and the item raises UndoRequested or RedoRequested for the form hosting
 * it. Raising an event with no subscribers does nothing.
 */
using System;
using System.Windows.Forms;

namespace CustomBrushesMini.Controls
{
    public class ShortcutProvider : MenuStrip
    {
        public event EventHandler UndoRequested;

        private void OnUndoRequested()
        {
            if (UndoRequested != null)
                UndoRequested(this, new EventArgs());
        }

        public event EventHandler RedoRequested;

        private void OnRedoRequested()
        {
            if (RedoRequested != null)
                RedoRequested(this, new EventArgs());
        }

        public event EventHandler BrushSmallerRequested;

        private void OnBrushSmallerRequested()
        {
            if (BrushSmallerRequested != null)
                BrushSmallerRequested(this, new EventArgs());
        }

        private ToolStripMenuItem bUndo;
        private ToolStripMenuItem bRedo;

        public ShortcutProvider()
        {
            // Hidden, so it takes no space while its item shortcuts still fire.
            this.Visible = false;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;

            bUndo = new ToolStripMenuItem();
            bUndo.ShortcutKeys = Keys.Z | Keys.Control;
            bUndo.Click += bUndo_Click;
            this.Items.Add(bUndo);
            
            bRedo = new ToolStripMenuItem();
            bRedo.ShortcutKeys = Keys.Y | Keys.Control;
            bRedo.Click += bRedo_Click;
            this.Items.Add(bRedo);
        }

        void bUndo_Click(object sender, EventArgs e)
        {
            OnUndoRequested();
        }

        void bRedo_Click(object sender, EventArgs e)
        {
            OnRedoRequested();
        }
    }
}
