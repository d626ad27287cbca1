// Stands in for MeizuSDK's lists and menus: the owner-drawn, finger-scrolled list, the grid menu,
// the check box list and the alphabet bar, on Windows Forms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MeizuSDK.Drawing;
using WF = System.Windows.Forms;

namespace MeizuSDK.Presentation
{
    public class ListItem
    {
        public ListItem(string text, string secondText) { Text = text; }

        public string Text { get; set; }

        public override string ToString() { return Text; }
    }

    public class GridMenuItem
    {
        public GridMenuItem(int itemId, string text, ImagingHelper image, ImagingHelper pressedImage)
        {
            ItemId = itemId;
            Text = text;
            Image = image;
        }

        public int ItemId { get; private set; }
        public string Text { get; private set; }
        internal ImagingHelper Image { get; private set; }
    }

    public class GridMenuItemCollection : List<GridMenuItem>
    {
        /// <summary>The item with that id, or null.</summary>
        public new GridMenuItem this[int itemId] { get { return Find(item => item.ItemId == itemId); } }
    }

    /// <summary>A grid of items that pops up above the toolbar; a pick closes it and sends the item's id to the owner as a command.</summary>
    public class GridMenu : WF.Panel
    {
        const int Columns = 4, CellHeight = 110;
        IntPtr owner;

        public GridMenu()
        {
            Items = new GridMenuItemCollection();
            Visible = false;
            BackColor = Color.DimGray;
        }

        public GridMenuItemCollection Items { get; private set; }

        public bool IsContinue() { return Visible; }

        public void Show(IntPtr owner, int bottom)
        {
            this.owner = owner;
            Controls.Clear();
            int rows = (Items.Count + Columns - 1) / Columns;
            Bounds = new Rectangle(0, Parent.ClientSize.Height - bottom - rows * CellHeight, Parent.ClientSize.Width, rows * CellHeight);
            int i = 0;
            foreach (var item in Items)
            {
                var cell = new WF.Button
                {
                    Text = item.Text, Image = item.Image.Image, TextImageRelation = WF.TextImageRelation.ImageAboveText, ForeColor = Color.White,
                    Bounds = new Rectangle(i % Columns * Width / Columns, i / Columns * CellHeight, Width / Columns, CellHeight),
                };
                cell.Click += (s, e) => { Close(); Form.Post(this.owner, Form.WM_COMMAND, (uint)item.ItemId, 0); };
                Controls.Add(cell);
                i++;
            }
            Visible = true;
            BringToFront();
        }

        public void Close() { Visible = false; }
    }

    public class ListItemCollection
    {
        readonly List<ListItem> items = new List<ListItem>();
        readonly ListBox owner;

        internal ListItemCollection(ListBox owner) { this.owner = owner; }

        public int Count { get { lock (items) return items.Count; } }

        public ListItem this[int index] { get { lock (items) return index >= 0 && index < items.Count ? items[index] : null; } }

        public void Add(ListItem item) { lock (items) items.Add(item); owner.Changed(); }

        public void Clear() { lock (items) items.Clear(); owner.Changed(); }
    }

    public class DrawItemEventArgs : EventArgs
    {
        internal DrawItemEventArgs(Graphics graphics, Rectangle rectangle, int index)
        {
            Graphics = graphics;
            ItemRectangle = rectangle;
            ItemIndex = index;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle ItemRectangle { get; private set; }
        public int ItemIndex { get; private set; }

        public void DrawItemSelectedBackground()
        {
            using (var brush = new SolidBrush(Color.LightSkyBlue)) Graphics.FillRectangle(brush, ItemRectangle);
        }
    }

    public delegate void DrawItemEventHandler(object sender, DrawItemEventArgs e);

    public class ItemSelectedEventArgs : EventArgs
    {
        public ListItem Item { get; internal set; }
        public int ItemIndex { get; internal set; }
    }

    public delegate void ItemSelectedEventHandler(object sender, ItemSelectedEventArgs e);

    public class ListBoxClickEventArgs : EventArgs
    {
        public int Index { get; internal set; }
    }

    /// <summary>A list scrolled by dragging it; a tap that is not a drag selects the item under it.</summary>
    public class ListBox : WF.Control
    {
        const int ItemHeight = 70, DragDistance = 10;
        int offset, downY, downOffset;

        public ListBox()
        {
            Items = new ListItemCollection(this);
            FontSize = 20;
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public ListItemCollection Items { get; private set; }
        public bool UltraGridLines { get; set; }
        public bool OwnerDrawItem { get; set; }
        public int FontSize { get; set; }
        public bool IsLButtonDown { get; private set; }
        public bool IsMouseDownAtScrolling { get; private set; }
        public int LastClickedIndex { get; private set; }

        public event DrawItemEventHandler DrawItem;
        public event ItemSelectedEventHandler ItemSelected;

        int MaxOffset { get { return Math.Max(0, Items.Count * ItemHeight - Height); } }

        internal void Changed() { this.Ui(() => { offset = Math.Min(offset, MaxOffset); Invalidate(); }); }

        public void ScrollToTop() { offset = 0; Invalidate(); }
        public void ScrollToBottom() { offset = MaxOffset; Invalidate(); }

        protected override void OnPaint(WF.PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = offset / ItemHeight; i < Items.Count && i * ItemHeight - offset < Height; i++)
            {
                var rect = new Rectangle(0, i * ItemHeight - offset, Width, ItemHeight);
                if (OwnerDrawItem && DrawItem != null)
                    DrawItem(this, new DrawItemEventArgs(e.Graphics, rect, i));
                else
                    WF.TextRenderer.DrawText(e.Graphics, Items[i].Text, Font, rect, ForeColor, WF.TextFormatFlags.VerticalCenter);
                if (UltraGridLines) e.Graphics.DrawLine(Pens.LightGray, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            }
        }

        protected override void OnMouseDown(WF.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            IsLButtonDown = true;
            IsMouseDownAtScrolling = false;
            downY = e.Y;
            downOffset = offset;
            LastClickedIndex = (e.Y + offset) / ItemHeight;
            Invalidate();
        }

        protected override void OnMouseMove(WF.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsLButtonDown) return;
            if (Math.Abs(e.Y - downY) > DragDistance) IsMouseDownAtScrolling = true;
            if (!IsMouseDownAtScrolling) return;
            offset = Math.Max(0, Math.Min(MaxOffset, downOffset - (e.Y - downY)));
            Invalidate();
        }

        protected override void OnMouseUp(WF.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            IsLButtonDown = false;
            Invalidate();
            var item = Items[LastClickedIndex];
            if (!IsMouseDownAtScrolling && item != null && ItemSelected != null)
                ItemSelected(this, new ItemSelectedEventArgs { Item = item, ItemIndex = LastClickedIndex });
        }
    }

    /// <summary>A list whose items a tap ticks or unticks.</summary>
    public class CheckBoxList : WF.CheckedListBox
    {
        public CheckBoxList() { CheckOnClick = true; }

        public new ListItem[] SelectedItems { get { return CheckedItems.Cast<ListItem>().ToArray(); } }
    }

    /// <summary>A strip of letters down the list's edge; touching it changes the current letter.</summary>
    public class AlphabetBar : WF.Control
    {
        const string Letters = "#ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public AlphabetBar() { Width = 50; }

        public bool EnableZoom { get; set; }
        public string CurrentLetter { get; private set; }
        public event EventHandler CurrentLetterChanged;

        protected override void OnPaint(WF.PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Letters.Length; i++)
                WF.TextRenderer.DrawText(e.Graphics, Letters.Substring(i, 1), Font, new Rectangle(0, i * Height / Letters.Length, Width, Height / Letters.Length), Letters.Substring(i, 1) == CurrentLetter ? Color.Red : ForeColor);
        }

        protected override void OnMouseDown(WF.MouseEventArgs e) { base.OnMouseDown(e); Pick(e.Y); }
        protected override void OnMouseMove(WF.MouseEventArgs e) { base.OnMouseMove(e); if (e.Button != WF.MouseButtons.None) Pick(e.Y); }

        void Pick(int y)
        {
            var letter = Letters.Substring(Math.Max(0, Math.Min(Letters.Length - 1, y * Letters.Length / Math.Max(1, Height))), 1);
            if (letter == CurrentLetter) return;
            CurrentLetter = letter;
            Invalidate();
            if (CurrentLetterChanged != null) CurrentLetterChanged(this, EventArgs.Empty);
        }
    }
}
