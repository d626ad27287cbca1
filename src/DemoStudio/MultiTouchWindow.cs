/*
 * Marks up to two touch points with buttons: each Touch event collapses both buttons to zero size,
 * then sizes and centres one button on each of the first two touches, using the touch's Z value as
 * the square's side.
 */
using MeizuSDK.Presentation;
using System;

namespace Demo
{
    class MultiTouchWindow : DemoWindowBase
    {
        private Button button1 = new Button();
        private Button button2 = new Button();

        public MultiTouchWindow()
        {
            // Zero size keeps both buttons invisible until the first touch arrives.
            button1.Size = new System.Drawing.Size(0, 0);
            button2.Size = new System.Drawing.Size(0, 0);

            this.Controls.Add(button1);
            this.Controls.Add(button2);

            this.Touch += new EventHandler<MeizuSDK.Presentation.Form.MultiTouchEventArgs>(MultiTouchWindow_Touch);
        }

        private void MultiTouchWindow_Touch(object sender, MeizuSDK.Presentation.Form.MultiTouchEventArgs e)
        {
            // 先隐藏按钮
            button1.Size = new System.Drawing.Size(0, 0);
            button2.Size = new System.Drawing.Size(0, 0);

            // With no touches both buttons stay hidden, and touches beyond the second are ignored.
            if (e.Touches.Count > 0)
            {
                ShowTouch(button1, e.Touches[0]);
            }
            if (e.Touches.Count > 1)
            {
                ShowTouch(button2, e.Touches[1]);
            }
        }

        private void ShowTouch(Button btn, MeizuSDK.Presentation.Form.TouchData touch)
        {
            btn.Size = new System.Drawing.Size(touch.Z, touch.Z);
            // Offsetting by half of Z centres the square on the touch, e.g. X=100, Y=200, Z=40
            // gives a 40×40 button at (80, 180).
            btn.Location = new System.Drawing.Point(touch.X - touch.Z / 2, touch.Y - touch.Z / 2);
        }
    }
}   
