/*
 * Shows a grid menu of four image items, which the middle toolbar button opens and closes. The
 * constructor loads a normal and a pressed image for each item, gives the items ids 1001 to 1004
 * and adds the menu to the window's controls. Choosing an item reaches OnMzCommand, which looks
 * the item up by the id carried in wParam and reports its id and text in a message box.
 */
using System;
using MeizuSDK.Presentation;
using MeizuSDK.Drawing;

namespace Demo
{
    class GridMenuWindow : DemoWindowBase
    {
        GridMenu menu;

        ImageContainer imgContainer;
        ImagingHelper img1;
        ImagingHelper img1Pressed;
        ImagingHelper img2;
        ImagingHelper img2Pressed;
        ImagingHelper img3;
        ImagingHelper img3Pressed;
        ImagingHelper img4;
        ImagingHelper img4Pressed;

        /// <summary>
        /// This is the base for item ids: item n gets 1000 + n, so the third item is 1003.
        /// ListWindow uses its own base of 2000.
        /// </summary>
        private int DefaultGridMenuId = 1000;

        public GridMenuWindow()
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

            menu = new GridMenu();
            GridMenuItem gmItem = new GridMenuItem(DefaultGridMenuId + 1, "菜单项1", img1, img1Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 2, "菜单项2", img2, img2Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 3, "菜单项3", img3, img3Pressed);
            menu.Items.Add(gmItem);
            gmItem = new GridMenuItem(DefaultGridMenuId + 4, "菜单项4", img4, img4Pressed);
            menu.Items.Add(gmItem);

            // 添加菜单到当前窗体
            this.Controls.Add(menu);

            // 设置按钮
            toolbar.SetTextButton(ToolBarButtonIndex.MIDDLE, true, true, "Open GridMenu");
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            
            // The middle button toggles the menu. When IsContinue reports true the menu is closed;
            // otherwise it is shown over this window's handle. Any other button only closes the
            // menu if it is open.
            if (e.Index == ToolBarButtonIndex.MIDDLE)
            {
                if (menu.IsContinue())
                {
                    menu.Close();
                }
                else
                {
                    menu.Show(this.HWnd, 70);
                }
            }
            else
            {
                if (menu.IsContinue())
                {
                    menu.Close();
                }
            }
        }

        protected override void OnMzCommand(uint wParam, uint lParam)
        {
            // The low word of wParam is the chosen item's id. If the Items lookup yields null, no
            // message appears, and the base handler runs in either case.
            int itemId = (int)NativeMethods.LOWORD(wParam);
            GridMenuItem gmItem = menu.Items[itemId];
            if (gmItem != null)
            {
                MessageBox.Show(String.Format("您点击了ID为[{0}]的菜单项[{1}]。", gmItem.ItemId, gmItem.Text), "GridMenu");
            }

            base.OnMzCommand(wParam, lParam);
        }
    }
}
