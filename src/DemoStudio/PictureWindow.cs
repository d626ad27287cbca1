/*
 * Shows m8.jpg from the application's startup folder, zoomed to fit a box spanning the client
 * width and the client height minus 70 pixels.
 */
using MeizuSDK.Presentation;
using System.IO;

namespace Demo
{
    class PictureWindow : DemoWindowBase
    {
        PictureBoxEx picture = new PictureBoxEx();

        public PictureWindow()
        {
            picture.Location = new System.Drawing.Point(0, 0);
            picture.Size = new System.Drawing.Size(Screen.ClientWidth, Screen.ClientHeight - 70);
            picture.ImageLocation = Path.Combine(MeizuSDK.Presentation.Application.StartupPath, "m8.jpg");
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(picture);
        }
    }
}
