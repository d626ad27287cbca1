/*
 * Shows a vertically scrolling panel that holds a heading bar, a track bar with a percent label
 * and a 200-item check box list. Moving the track bar rewrites the label, and the middle toolbar
 * button reports how many list items are selected.
 */
using MeizuSDK.Presentation;
using System;
using System.Drawing;

namespace Demo
{
    /// <summary>
    /// 滚动面板的测试窗口
    /// </summary>
    internal class ScrollableWindow : DemoWindowBase
    {
        private TrackBar trackBar;
        private Label lblTrackValue;
        private HeadingBar headingBar;
        private ScrollableControl scrollablePanel;
        private CheckBoxList checkBoxList;

        /// <summary>
        /// 构造
        /// </summary>
        public ScrollableWindow()
        {
            scrollablePanel = new ScrollableControl();
            // The panel fills the window except for the bottom 70 pixels, and VScroll lets content
            // taller than that scroll.
            scrollablePanel.Size = new Size(this.Width, this.Height - 70);
            scrollablePanel.VScroll = true;
            scrollablePanel.Location = new Point(0, 0);
            this.Controls.Add(scrollablePanel);

            headingBar = new HeadingBar();
            headingBar.Location = new Point(0, 0);
            headingBar.Text = "俺是Heading Bar";

            trackBar = new TrackBar();
            trackBar.Height = 50;
            trackBar.Width = 300;
            // The track bar sits right under the heading bar, using the heading bar's height at
            // this point. The label sits at x = 320, which is 20 pixels past the 300-pixel track
            // bar.
            trackBar.Location = new Point(0, headingBar.Height);
            trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);

            lblTrackValue = new Label();
            lblTrackValue.Size = new Size(100, 50);
            lblTrackValue.Location = new Point(320, headingBar.Height);
            // The label shows the value followed by a percent sign, so a value of 40 becomes
            // "40%". trackBar_ValueChanged keeps the label in step with the track bar.
            lblTrackValue.Text = string.Format("{0}%", trackBar.Value);

            checkBoxList = new CheckBoxList();
            checkBoxList.Size = new Size(this.Width, 70);
            // The list is 70 pixels high, starts at y = 100 and holds 200 rows numbered 1 to 200.
            checkBoxList.Location = new Point(0, 100);
            for (int i = 0; i < 200; i++)
            {
                ListItem item = new ListItem("列表项_~!@#$%^&*()_+_" + (i + 1).ToString(), null);
                checkBoxList.Items.Add(item);
            }

            scrollablePanel.Controls.Add(headingBar);
            scrollablePanel.Controls.Add(trackBar);
            scrollablePanel.Controls.Add(lblTrackValue);
            scrollablePanel.Controls.Add(checkBoxList);

            toolbar.SetMiddleButton(true, true, "消息", null, null, null);
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            lblTrackValue.Text = string.Format("{0}%", trackBar.Value);
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);

            if (e.Index == ToolBarButtonIndex.MIDDLE)
            {
                MessageBox.Show(String.Format("您选择了[{0}]个列表项", checkBoxList.SelectedItems.Length), "消息");
            }
        }
    }
}
