using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace DraleLia.Common.UI
{
	[DefaultEvent("ItemClicked")]
	public class ItemList<T> : UserControl
	{
		private VScrollBar scrollBar;

		private List<T> items = new List<T>();

		private Point leftMouseDownPosition = new Point(-1, -1);

		private Point middleMouseDownPosition = new Point(-1, -1);

		private Point rightMouseDownPosition = new Point(-1, -1);

		private bool dragMouseDown = false;

		private T dragItem;

		private int dragIndex;

		private bool removed = false;

		private int itemWidth = 30;

		private int itemHeight = 30;

		private int itemSpacing = 1;

		private int border = 1;

		private DrawItem<T> drawItem = null;

		public ItemList()
		{
			InitializeComponent();
			// The scroll bar must already exist, so this has to follow InitializeComponent.
			UpdateScrollBar();
			ResizeRedraw = true;
		}

		int AvailableColumns
		{
			// Adds one spacing because the last column has no gap after it. For example, (184 - 17
			// + 1 - 1) / (30 + 1) gives 5 columns.
			get { return (Width - scrollBar.Width + itemSpacing - border) / (itemWidth + itemSpacing); }
		}

		int AvailableRows
		{
			get { return (Height + itemSpacing - border) / (itemHeight + itemSpacing); }
		}

		int RequiredRows
		{
			get { return (int)Math.Ceiling(items.Count / (double)AvailableColumns); }
		}

		int UsedColumns
		{
			get { return Math.Min(items.Count, AvailableColumns); }
		}

		bool NeedsScrollBar
		{
			get { return RequiredRows > AvailableRows; }
		}


		public int ItemWidth
		{
			get { return itemWidth; }
			set
			{ 
				itemWidth = value;
				UpdateScrollBar();
			}
		}

		public int ItemHeight
		{
			get { return itemHeight; }
			set
			{ 
				itemHeight = value;
				UpdateScrollBar();
			}
		}

		public int ItemSpacing
		{
			get { return itemSpacing; }
			set
			{ 
				itemSpacing = value;
				UpdateScrollBar();
			}
		}

		public int Border
		{
			get { return border; }
			set
			{ 
				border = value;
				UpdateScrollBar();
			}
		}

		public DrawItem<T> DrawItem
		{
			get { return drawItem; }
			set
			{ 
				drawItem = value;
				UpdateScrollBar();
			}
		}

		public int Count
		{
			get { return items.Count; }
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		public void AddItem(T item)
		{
			items.Add(item);
			UpdateScrollBar();
		}

		public void AddItems(IEnumerable<T> collection)
		{
			items.AddRange(collection);
			UpdateScrollBar();
		}

		public void RemoveItem(T item)
		{
			items.Remove(item);
			UpdateScrollBar();
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
			UpdateScrollBar();
		}

		public void Clear()
		{
			items.Clear();
			UpdateScrollBar();
		}

		public void Sort(Comparison<T> comparison)
		{
			items.Sort(comparison);
			Invalidate();
		}

		public T[] GetItems()
		{
			return items.ToArray();
		}

		public void SetItems(IEnumerable<T> collection)
		{
			items.Clear();
			items.AddRange(collection);
			UpdateScrollBar();
		}

		public virtual void OnItemClicked(ItemClickedEventArgs<T> args)
		{
			if (this.itemClickedHandler != null)
			{
				this.itemClickedHandler(this, args);
			}
		}

		private ItemClickedEventHandler<T> itemClickedHandler;

		public event ItemClickedEventHandler<T> ItemClicked
		{
			add
			{
				lock (this)
				{
					this.itemClickedHandler += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.itemClickedHandler -= value;
				}
			}
		}

		private void UpdateScrollBar()
		{
			scrollBar.Enabled = NeedsScrollBar;
			scrollBar.Minimum = 0;
			scrollBar.SmallChange = 1;
			scrollBar.LargeChange = 1;
			// Scroll values count whole rows. With LargeChange 1, the scroll bar can reach
			// Maximum. For example, 50 items in 5 columns need 10 rows, and with 7 visible rows
			// the maximum is 3.
			scrollBar.Maximum = RequiredRows - AvailableRows;
			Invalidate();
		}

		private void ProcessMouseEvent(MouseEventArgs e)
		{
			int index = GetIndexFromPoint(e.Location, true);
			if (index != -1)
				OnItemClicked(new ItemClickedEventArgs<T>(items[index], index, e.Button));
		}

		private int GetIndexFromPoint(Point p, bool exact)
		{
			var Rectangle = ClientRectangle;
			// Limits clamping to the grid's width so points over the scroll bar or the leftover
			// strip map to the last column.
			Rectangle.Width = AvailableColumns * (itemWidth + itemSpacing) - itemSpacing + border;
			p = Extentions.ClampPointToBounds(Rectangle, p);

			int x = (p.X - border) / (itemWidth + itemSpacing);
			int y = (p.Y - border) / (itemHeight + itemSpacing);

			if (y < AvailableRows && x < AvailableColumns)
			{
				int xp = x * (itemWidth + itemSpacing);
				int yp = y * (itemHeight + itemSpacing);

				Rectangle r = new Rectangle(xp, yp, itemWidth, itemHeight);
				bool valid = p.X >= r.Left && p.Y >= r.Top && p.X <= r.Right && p.Y <= r.Bottom;
				if (!exact)
					valid = true;

				if (valid)
				{
					int offset = Math.Max(0, scrollBar.Value) * AvailableColumns;
					int itemIndex = offset + y * UsedColumns + x;
					if (itemIndex < items.Count && itemIndex >= 0)
						return itemIndex;
				}
			}

			// Exact lookups report misses as -1, while drop lookups use Count as "after the last
			// item".
			if (exact)
				return -1;
			else
				return items.Count;
		}

		private void InitializeComponent()
		{
			this.scrollBar = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.scrollBar.Location = new System.Drawing.Point(167, 0);
			this.scrollBar.Name = "vScrollBar1";
			this.scrollBar.Size = new System.Drawing.Size(17, 237);
			this.scrollBar.TabIndex = 0;
			this.scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBar_Scroll);
			// 
			// ColorList
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.scrollBar);
			this.DoubleBuffered = true;
			this.Name = "ColorList";
			this.Size = new System.Drawing.Size(184, 237);
			this.ResumeLayout(false);

		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			int newValue = scrollBar.Value;

			if (e.KeyCode == Keys.Home)
				newValue = scrollBar.Minimum;
			else if (e.KeyCode == Keys.End)
				newValue = scrollBar.Maximum;
			else if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Down)
				newValue = scrollBar.Value + scrollBar.SmallChange;
			else if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Up)
				newValue = scrollBar.Value - scrollBar.SmallChange;

			// Out-of-range steps are ignored rather than clamped, so keys do nothing at either
			// end.
			if (newValue >= scrollBar.Minimum && newValue <= scrollBar.Maximum)
			{
				scrollBar.Value = newValue;
				Invalidate();
			}

			base.OnKeyDown(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// One wheel notch moves one row, and a positive delta scrolls up. Partial deltas
			// smaller than a notch truncate to zero.
			int newValue = scrollBar.Value - e.Delta * scrollBar.SmallChange / SystemInformation.MouseWheelScrollDelta;

			if (newValue >= scrollBar.Minimum && newValue <= scrollBar.Maximum)
			{
				scrollBar.Value = newValue;
				Invalidate();
			}

			base.OnMouseWheel(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
					int index = GetIndexFromPoint(e.Location, true);
					if (index >= 0 && index < items.Count)
					{
						dragIndex = index;
						dragItem = items[index];
						dragMouseDown = true;
					}
					leftMouseDownPosition = new Point(e.X, e.Y);
					break;
				case MouseButtons.Middle:
					middleMouseDownPosition = new Point(e.X, e.Y);
					break;
				case MouseButtons.Right:
					rightMouseDownPosition = new Point(e.X, e.Y);
					break;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Point currentPosition = new Point(e.X, e.Y);
			switch (e.Button)
			{
				case MouseButtons.Left:
					if (dragMouseDown)
					{
						if (removed)
						{
							// The drop index is taken after the dragged item was removed, so it
							// counts positions in the shortened list. Non-exact lookup returns
							// Count outside any cell, which appends.
							int index = GetIndexFromPoint(e.Location, false);
							items.Insert(index, dragItem);
						}
					}
					dragMouseDown = false;
					removed = false;
					// A click fires only if the button is released on the exact pixel where it was
					// pressed. Any movement suppresses it.
					if (leftMouseDownPosition == currentPosition)
						ProcessMouseEvent(e);
					leftMouseDownPosition = new Point(-1, -1);
					break;
				case MouseButtons.Middle:
					if (middleMouseDownPosition == currentPosition)
						ProcessMouseEvent(e);
					middleMouseDownPosition = new Point(-1, -1);
					break;
				case MouseButtons.Right:
					if (rightMouseDownPosition == currentPosition)
						ProcessMouseEvent(e);
					rightMouseDownPosition = new Point(-1, -1);
					break;
			}
			// The item count may have changed during a drop.
			UpdateScrollBar();
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (dragMouseDown)
			{
				if (!removed)
				{
					int index = GetIndexFromPoint(e.Location, true);
					// The item leaves the list only once the cursor moves off its own cell, so a
					// press and release on one item stays a click.
					if (index != dragIndex)
					{
						dragItem = items[dragIndex];
						items.RemoveAt(dragIndex);
						removed = true;
					}
				}
				UpdateScrollBar();
			}
			base.OnMouseMove(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			UpdateScrollBar();
			base.OnSizeChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (drawItem != null)
			{
				int x = 0;
				int y = 0;
				int sx = scrollBar.Value * AvailableColumns;
				// If the scroll value points past the items, for example after removals, drawing
				// starts from the top.
				if (sx < 0 || sx >= items.Count)
					sx = 0;
				int max = Math.Min(items.Count, sx + AvailableRows * AvailableColumns);

				Point mousePosition = PointToClient(Control.MousePosition);
				var Rectangle = ClientRectangle;
				Rectangle.Width -= scrollBar.Width;
				// Clamping keeps the drop gap inside the grid while the cursor is outside the
				// control.
				mousePosition = Extentions.ClampPointToBounds(Rectangle, mousePosition);

				int mouseIndex = GetIndexFromPoint(mousePosition, false);
				bool offset = false;

				int itemCount = 0;
				for (int i = sx; i < max; i++)
				{
					if (x >= AvailableColumns)
					{
						x = 0;
						y++;
					}

					int xp = border + x * (itemWidth + itemSpacing);
					int yp = border + y * (itemHeight + itemSpacing);

					x++;

					// Leaves an empty cell where the dragged item would land. The i-- draws item i
					// again in the next cell, and offset limits this to one gap.
					if (i == mouseIndex && dragMouseDown && removed && !offset)
					{
						offset = true;
						i--;
					}
					else if (i < items.Count)
						drawItem(e.Graphics, items[i], new Rectangle(xp, yp, itemWidth, itemHeight), 1.0f);

					itemCount++;
					// The gap shifts items one cell later, so this stops the extra item from being
					// drawn past the last visible cell.
					if (itemCount >= AvailableRows * AvailableColumns)
						break;
				}

				// The dragged item is drawn last, centred on the cursor, so it appears over the
				// grid.
				if (dragMouseDown && removed)
				{
					mousePosition.X -= itemWidth / 2;
					mousePosition.Y -= itemHeight / 2;
					drawItem(e.Graphics, dragItem, new Rectangle(mousePosition.X, mousePosition.Y, itemWidth, itemHeight), 0.5f);
				}
			}
		}

		private void scrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}
	}
}
