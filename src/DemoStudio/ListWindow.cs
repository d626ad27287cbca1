/*
 * Shows a 1200-row owner-drawn list, with an alphabet bar on its right edge and a grid menu opened
 * from the right toolbar icon button. The constructor loads the item and option images, builds
 * four menu items with ids 2001 to 2004, wires list drawing and selection, and starts a background
 * thread that runs FillList. OnMzCommand maps each menu id to one action: scrolling to the top or
 * bottom, clearing the list, or refilling it through FillList. list_DrawItem paints each row's
 * background and text, and ItemSelected reports the chosen row in a message box.
 */
using MeizuSDK.Drawing;
using MeizuSDK.Presentation;
using System;
using System.Drawing;

namespace Demo
{
    class ListWindow : DemoWindowBase
    {
        private ListBox list = new ListBox();
        private AlphabetBar alphabetBar = new AlphabetBar();

        ImageContainer imgContainer;
        ImagingHelper img1;
        ImagingHelper img1Pressed;
        ImagingHelper img2;
        ImagingHelper img2Pressed;
        ImagingHelper img3;
        ImagingHelper img3Pressed;
        ImagingHelper img4;
        ImagingHelper img4Pressed;        
        ImagingHelper imgOption;
        ImagingHelper imgOptionPressed;

        GridMenu menu;
        /// <summary>
        /// This must be a const because the switch in OnMzCommand uses DefaultGridMenuId + n as
        /// case labels, and case labels must be constant expressions.
        /// </summary>
        private const int DefaultGridMenuId = 2000;

        public ListWindow()
        {
            imgContainer = new ImageContainer();
            img1 = imgContainer.LoadImageFromMzResV2(MzResV2.TOP, true);
            img1Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.TOP_PRESSED, true);

            img2 = imgContainer.LoadImageFromMzResV2(MzResV2.BOTTOM, true);
            img2Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.BOTTOM_PRESSED, true);

            img3 = imgContainer.LoadImageFromMzResV2(MzResV2.CLEAR, true);
            img3Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.CLEAR_PRESSED, true);

            img4 = imgContainer.LoadImageFromMzResV2(MzResV2.REFRESH, true);
            img4Pressed = imgContainer.LoadImageFromMzResV2(MzResV2.REFRESH_PRESSED, true);            

            imgOption = imgContainer.LoadImageFromMzResV2(MzResV2.OPERATION, true);
            imgOptionPressed = imgContainer.LoadImageFromMzResV2(MzResV2.OPERATION_PRESSED, true);

            menu = new GridMenu();
            this.Controls.Add(menu);
            GridMenuItem gmItem = new GridMenuItem(DefaultGridMenuId + 1, "滚到顶部", img1, img1Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 2, "滚到底部", img2, img2Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 3, "清空列表", img3, img3Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 4, "填充列表", img4, img4Pressed);
            menu.Items.Add(gmItem);

            // The right toolbar slot gets the option icon pair, and toolbar_ButtonClick toggles
            // the menu from that button.
            toolbar.SetIconButton(ToolBarButtonIndex.RIGHT, true, true, imgOption, imgOptionPressed, null);

            list.Location = new Point(0, 0);
            // The list and the alphabet bar both stop 70 pixels above the bottom. The bar starts
            // 50 pixels from the right edge, on top of the list.
            list.Size = new Size(this.Size.Width, this.Size.Height - 70);
            list.UltraGridLines = true;
            list.OwnerDrawItem = true;
            list.DrawItem += new DrawItemEventHandler(list_DrawItem);
            list.ItemSelected += new ItemSelectedEventHandler(list_ItemSelected);
            this.Controls.Add(list);

            alphabetBar.Location = new Point(this.Width - 50, 0);
            alphabetBar.Height = this.Height - 70;
            alphabetBar.EnableZoom = true;
            alphabetBar.CurrentLetterChanged += new EventHandler(alphabetBar_CurrentLetterChanged);
            this.Controls.Add(alphabetBar);

            // The first fill runs on a separate thread and shows FillList's own wait dialog.
            System.Threading.ThreadStart ts = new System.Threading.ThreadStart(FillList);
            System.Threading.Thread th = new System.Threading.Thread(ts);
            th.Start();
        }        
        
        void list_DrawItem(object sender, DrawItemEventArgs e)
        {
            // 为查看是否用户选择有无滑动，按下时时都会绘制背景，造成快速滑动有背景一直在列表闪动,此处代码检测，是否按下时有滑动，有则不绘制背景。
            if (list.IsLButtonDown && !list.IsMouseDownAtScrolling)
            {
                // Only the row clicked last gets the selected background, and only while the
                // button is held after a press that did not begin during scrolling.
                if (e.ItemIndex == list.LastClickedIndex)
                {
                    e.DrawItemSelectedBackground();
                }
            }

            ListItem item = list.Items[e.ItemIndex];
            if (item != null)
            {
                Graphics g = e.Graphics;
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                {
                    using (Font textFont = new Font(FontFamily.GenericSansSerif, list.FontSize, FontStyle.Regular))
                    {
                        StringFormat sFormat = new StringFormat();
                        sFormat.Alignment = StringAlignment.Near;
                        sFormat.LineAlignment = StringAlignment.Center;

                        Rectangle rect = e.ItemRectangle;
                        // Shrinks the rectangle by 10 pixels on the left and right and by 4 on the
                        // top and bottom, so a 480 by 70 row at (0, 0) becomes 460 by 62 at (10,
                        // 4). Only item.Text is drawn, left-aligned and centred vertically.
                        rect.Inflate(-10, -4);
                        g.DrawString(item.Text, textFont, textBrush, rect, sFormat);
                    }
                }
            }
        }       

        void alphabetBar_CurrentLetterChanged(object sender, EventArgs e)
        {
            string info = "Current Letter:" + alphabetBar.CurrentLetter;
        }

        void list_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            // No message appears for a null item; otherwise the message gives the row's index and
            // text.
            if (e.Item != null)
            {
                MessageBox.Show(" 用户选择了第" + e.ItemIndex + "项【" + e.Item.Text + "】", "List");
            }
        }

        private void list_Click(object sender, ListBoxClickEventArgs e)
        {
            MessageBox.Show(e.Index + " Clicked", "List");
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);

            // The right button toggles the menu with the same IsContinue check as in
            // GridMenuWindow, passing 68 to Show.
            if (e.Index == ToolBarButtonIndex.RIGHT)
            {
                if (menu.IsContinue())
                {
                    menu.Close();
                }
                else
                {
                    menu.Show(this.HWnd, 68);
                }
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs after the base handler and closes an open menu whether or not the close was
            // cancelled.
            if (menu.IsContinue())
            {
                menu.Close();
            }
        }

        protected override void OnMzCommand(uint wParam, uint lParam)
        {
            int itemId = (int)NativeMethods.LOWORD(wParam);
            GridMenuItem gmItem = menu.Items[itemId];
            if (gmItem != null)
            {
                // Switches on the item's own ItemId; for example, 2003 clears all rows and 2004
                // refills them.
                switch (gmItem.ItemId)
                {
                    // 滚到顶部
                    case DefaultGridMenuId + 1:
                        list.ScrollToTop();
                        break;
                    // 滚到底部
                    case DefaultGridMenuId + 2:
                        list.ScrollToBottom();
                        break;
                    // 清空列表
                    case DefaultGridMenuId + 3:
                        list.Items.Clear();
                        break;
                    // 填充列表
                    case DefaultGridMenuId + 4:
                        this.FillList();
                        break;
                    default:
                        break;
                }
            }

            base.OnMzCommand(wParam, lParam);
        }        

        /// <summary>
        /// Runs on the background thread started by the constructor, and directly from OnMzCommand
        /// for item 2004. Either way the wait dialog stays up for at least the 1.5-second sleep.
        /// </summary>
        private void FillList()
        {
            WaitDialog.Begin(this);

            System.Threading.Thread.Sleep(1500);

            // 清除先前的数据
            if (list.Items.Count > 0)
            {
                list.Items.Clear();
            }

            // 向列表中添加1200条数据
            for (int i = 0; i < 1200; i++)
            {
                // The number added is i + 1, so the first row ends in 1 and the last in 1200. The
                // second string is the item's other text, which list_DrawItem does not draw.
                ListItem item = new ListItem("测试数据_^&*#$%$#%<>?|+_" + (i + 1).ToString(), "俺是重绘字符串^&*#$%$#%<>?|+_！");
                list.Items.Add(item);
            }

            WaitDialog.End();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
