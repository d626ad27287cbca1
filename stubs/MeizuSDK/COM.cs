// Stands in for the phone's camera (MeizuSDK.COM): with no sensor, a photo is a picture it makes itself.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MeizuSDK.COM
{
    public enum PhotoSize { Original }

    public enum CameraMode { Original }

    public class Camera : IDisposable
    {
        public string PhotoFilePath { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public CameraMode Mode { get; set; }
        public bool IsDrawPreviewFrame { get; set; }
        public int PreviewAreaAlphaValue { get; set; }
        public bool IsPreviewing { get; private set; }
        public bool IsFocused { get; private set; }

        public void InitDevice(IntPtr owner) { }
        public void StartPreview() { IsPreviewing = true; }
        public void StartAF() { IsFocused = true; }

        /// <summary>Writes a 640 x 480 picture to PhotoFilePath, creating its folder.</summary>
        public void TakePhoto()
        {
            var folder = Path.GetDirectoryName(PhotoFilePath);
            if (folder != "") Directory.CreateDirectory(folder);
            using (var photo = new Bitmap(640, 480))
            {
                using (var g = Graphics.FromImage(photo)) g.Clear(Color.SteelBlue);
                photo.Save(PhotoFilePath, ImageFormat.Png);
            }
        }

        public void Dispose() { IsPreviewing = false; }
    }
}
