using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using DraleLia.Common.UI;
namespace DraleLia.Effects.SelectivePalette{
    public class ColorList : UserControl
        {
        private List<ColorBgra> colours;
        int width;
        int height;
        int maxHorizontal;
        int boxWidth;
        int boxHeight;
        int spacing = 1;
        bool isSet;
        public int index = -1;
        private int column;
        private int row;
        private SelectivePaletteConfigDialog parent;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
        
            /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // ColorList
        //         
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.MinimumSize = new System.Drawing.Size(100, 100);        
        this.Name = "ColorList";
        this.Size = new System.Drawing.Size(100, 100);       
        this.ResumeLayout(false);
    }
    
        public ColorList()
            {
            width = this.Width;
            height = this.Height;
            boxWidth = 30;
            boxHeight = 30;

            InitializeComponent();
            }
        
        /// <summary>
        /// Must be called before any click, delete or setDisplayColor, or they throw on a null
        /// parent.
        /// </summary>
        public void setParent(SelectivePaletteConfigDialog cd)
            {
            parent = cd;
            }
        
       
        
        /// <summary>
        /// The list is kept by reference, not copied, so double-click removal and delete() change
        /// the caller's list too.
        /// </summary>
        public void set(List<ColorBgra> cols)
            {
            colours = cols;
            isSet = true;
            update();
            }
        
        public void update()
            {
            SuspendLayout();
            Controls.Clear();

            SuspendLayout();

            width = this.Width - 10;
            height = this.Height;

            column = 0;
            row = 0;

            if (isSet)
                {
                maxHorizontal = 10;

                for (int i = 0; i < colours.Count; i++)
                    {
                    ColorBgra clr = colours[i];

                    // column is the position within the current row and row is the row index;
                    // wrap after 10 swatches per row.
                    if (column > maxHorizontal - 1)
                        {
                        column = 0;
                        row++;
                        }
                    
                    // Each step is 30 + 1 = 31 pixels, so the 23rd colour (i = 22) sits at column
                    // 2, row 2, x = 62, y = 62.
                    int x = column * (boxWidth + spacing);
                    int y = row * (boxHeight + spacing); 
                    
                    DraleLia.Common.UI.ColorRectangle box = new DraleLia.Common.UI.ColorRectangle();
                    
                    box.Color = colours[i].ToColor();
                    box.Click += new EventHandler(BoxClicked);
                    box.DoubleClick += new EventHandler(BoxDoubleClicked);                    
                    box.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                    box.Location = new System.Drawing.Point(x, y);
                    box.Size = new System.Drawing.Size(boxWidth,boxHeight);                    
                    Controls.Add(box);

                    SuspendLayout();
                    column++;

                    }
                 
                 }
            
            // The width is always room for 11 swatches (341 pixels), whatever the number of
            // colours.
            this.Width = (11 * (this.boxWidth + this.spacing));            
            // With no colours this is still one row (31 pixels), and MinimumSize keeps the control
            // at least 100 pixels.
            this.Height = ((row +1) * (boxHeight + spacing));
            this.VScroll = false;
            
            ResumeLayout(false);
            PerformLayout();
            }

        void BoxClicked(Object sender, EventArgs e)
            {
            ColorBgra r = ColorBgra.FromColor(((DraleLia.Common.UI.ColorRectangle)sender).Color);
            parent.SetColor(r);
            }
        
        /// <summary>
        /// List.Remove drops only the first matching colour, so duplicates need one double-click
        /// each.
        /// </summary>
        private void BoxDoubleClicked(object sender, EventArgs e)
            {
            ColorBgra r = ColorBgra.FromColor(((DraleLia.Common.UI.ColorRectangle)sender).Color);
            colours.Remove(r);
            update();
            parent.FinishTokenUpdate();
            }
        
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// remove must be a valid index, or RemoveAt throws before anything is redrawn.
        /// </summary>
        public void delete(int remove)
            {
            colours.RemoveAt(remove);
            update();
            parent.FinishTokenUpdate();
            }
        public void setDisplayColor(ColorBgra toDisplay)
            {
            parent.SetColor(toDisplay);
            }
    }
}
