// Stands in for MeizuSDK.Drawing: the phone's built-in images are blank placeholders here.
using System;
using System.Drawing;

namespace MeizuSDK.Drawing
{
    public enum AnimationType { FADE_IN, FADE_OUT, ZOOM_IN, ZOOM_OUT }

    public enum MzResV2 { TOP, TOP_PRESSED, BOTTOM, BOTTOM_PRESSED, CLEAR, CLEAR_PRESSED, REFRESH, REFRESH_PRESSED, OPERATION, OPERATION_PRESSED }

    public enum NativeResourceType { RT_RCDATA = 10 }

    public class ImagingHelper
    {
        internal ImagingHelper(Image image) { Image = image; }

        internal Image Image { get; private set; }
    }

    public class ImageContainer
    {
        public ImagingHelper LoadImageFromMzResV2(MzResV2 id, bool cache)
        {
            return new ImagingHelper(new Bitmap(48, 48));
        }
    }

    public static class MzGraphicsAPI
    {
        /// <summary>The module that holds the phone's images: none here.</summary>
        public static IntPtr GetMzResV2ModuleHandle() { return IntPtr.Zero; }
    }
}
