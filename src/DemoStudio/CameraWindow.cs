/*
 * Runs a camera capture demo. The constructor creates the Camera. OnLoad adds a hidden PictureBox,
 * then starts a background thread that works inside a wait dialog: it sets the toolbar's left and
 * middle text buttons, sets the photo path, size and mode, initializes the device against this
 * window's handle and starts preview. The left toolbar button starts autofocus. The middle one
 * takes the photo, disposes the camera, clears both buttons and shows the saved file in the
 * PictureBox. Dispose joins the initialization thread before it releases the camera.
 */
using MeizuSDK.COM;
using MeizuSDK.Drawing;
using MeizuSDK.Presentation;
using System;
using System.IO;
using System.Threading;

namespace Demo
{
    class CameraWindow : DemoWindowBase
    {
        PictureBox picBox;
        Button btn;
        Camera camera;
        private Thread thInitializeCamera;

        /// <summary>
        /// 构造
        /// </summary>
        public CameraWindow()
        {
            this.BackgroundColor = System.Drawing.Color.FromArgb(0x10, 0x00, 0x10);
            camera = new Camera();
        }

        protected override void OnLoad(EventArgs e)
        {
            picBox = new PictureBox();
            // The box stays hidden until a photo has been taken, and it covers the window except
            // for the bottom 70 pixels.
            picBox.Size = new System.Drawing.Size(this.Width, this.Height - 70);
            picBox.Location = new System.Drawing.Point(0, 0);
            picBox.Visible = false;
            this.Controls.Add(picBox);

            btn = new Button();
            btn.Size = new System.Drawing.Size(200, 100);
            btn.Location = new System.Drawing.Point(0, 0);

            this.Controls.Add(btn);

            base.OnLoad(e);

            // 线程初始化摄像头
            ThreadStart ts = new ThreadStart(InitializeCamera);
            // Initialization starts after base.OnLoad and runs off the UI thread, so loading
            // returns while the camera is still being opened.
            thInitializeCamera = new Thread(ts);
            thInitializeCamera.Start();
        }

        private void InitializeCamera()
        {
            WaitDialog.Begin(this);

            toolbar.SetTextButton(ToolBarButtonIndex.MIDDLE, true, true, "拍照");
            toolbar.SetTextButton(ToolBarButtonIndex.LEFT, true, true, "聚焦");

            if (camera != null)
            {
                // This path must match the one loaded into picBox after TakePhoto.
                camera.PhotoFilePath = Path.Combine(@"\Disk\Photo\Camera Album", "CameraTest.png");
                camera.PhotoSize = PhotoSize.Original;
                camera.Mode = CameraMode.Original;

                // Set the picture preview area，if you don't want to use ,the camera module will use the default area
                camera.IsDrawPreviewFrame = true;

				// Must to do : Initialize 
                camera.InitDevice(this.HWnd);//初始化，（Open camera，set and obtain parameter）.

				// Set the transparency of the preview area ,range from 0 to 100.
                camera.PreviewAreaAlphaValue = 5;

				// Start preview mode
                camera.StartPreview();
            }

            WaitDialog.End();
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            if (e.Index == ToolBarButtonIndex.LEFT)
            {
                // Start to focus ， to exit focus mode using StopAF().
                if (camera != null)
                {
                    camera.StartAF();
                    MessageBox.Show("对焦结束。");
                }
            }
            else if (e.Index == ToolBarButtonIndex.MIDDLE)
            {
                // Take a picture and save picture to designated location.
                if (camera != null)
                {
                    // The photo is written to the path set in InitializeCamera and then read back
                    // from that same path for display. Invalidate followed by Update repaints the
                    // box at once.
                    camera.TakePhoto();
                    camera.Dispose();
                    MessageBox.Show("拍照完成！");
                    toolbar.SetTextButton(ToolBarButtonIndex.MIDDLE, false, false, "");
                    toolbar.SetTextButton(ToolBarButtonIndex.LEFT, false, false, "");
                    picBox.Visible = true;
                    picBox.LoadFromFile(Path.Combine(@"\Disk\Photo\Camera Album", "CameraTest.png"));
                    picBox.Invalidate();
                    picBox.Update();
                }
            }

            base.toolbar_ButtonClick(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Waiting here keeps camera.Dispose from running while InitializeCamera may still be
            // using the camera.
            if (thInitializeCamera != null)
            {
                // 等待线程初始化摄像头完成
                thInitializeCamera.Join();
            }

            if (camera != null)
            {
                camera.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
