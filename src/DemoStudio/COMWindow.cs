/*
 * Shows a scrollable panel that holds one button, and the button opens the camera demo as a modal
 * dialog owned by this window.
 */
using MeizuSDK.Presentation;
using System;
using System.Drawing;

namespace Demo
{
    class COMWindow : DemoWindowBase
    {
        private ScrollableControl scrollPanel = new ScrollableControl();
        private Button cameraButton = new Button();

        public COMWindow()
        {
            // The panel fills the window except for a 70-pixel strip at the bottom.
            scrollPanel.Size = new Size(this.Width, this.Height - 70);
            scrollPanel.Location = new Point(0, 0);
            this.Controls.Add(scrollPanel);

            cameraButton.Text = "Camera";
            cameraButton.Location = new Point(10, 10);
            cameraButton.Click += new EventHandler(cameraButton_Click);

            scrollPanel.Controls.Add(cameraButton);

        }

        private void cameraButton_Click(object sender, EventArgs e)
        {
            // Each click creates a new CameraWindow, so each opening starts its own camera setup.
            CameraWindow window = new CameraWindow();
            window.ShowDialog(this);
        }
    }
}
