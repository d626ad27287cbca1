/*
 * Checks the progress demo, the camera reached through COMWindow, and the zoomed picture window.
 * Local variables carry values between steps because each Ui.Run step is a separate lambda run on
 * a later tick. Elapsed time is waited out with an Until over a deadline rather than a sleep, so
 * the window thread keeps handling its timers.
 */
using System;
using MeizuSDK.Presentation;
using Xunit;

namespace Demo.Tests
{
    public class ProgressCameraTests
    {
        [Fact]
        public void ProgressRunsWrapsAndThePopupCountsDownUntilCancelled()
        {
            PopupProgressWindow window = null;
            ProgressBar bar = null;
            int value = 0;
            // Starts at MaxValue so the wait cannot end before the step that sets the real
            // deadline.
            var until = DateTime.MaxValue;
            // The bar fills by itself; setting it to 99 and then waiting for a value below 50
            // shows that it wraps. The popup's countdown goes from 9 to 8 seconds with command 2
            // sent in between. After 取消 the bar's value is recorded, and 300 ms later it must be
            // unchanged.
            Ui.Run(
                Ui.Open<PopupProgressWindow>(),
                Ui.Until(() => (window = Ui.Window<PopupProgressWindow>()) != null),
                Ui.Press("进度条"),
                Ui.Until(() => (bar = Ui.Find<ProgressBar>(window)).Value >= 3),
                Ui.Do(() => bar.Value = 99),
                Ui.Until(() => bar.Value < 50),
                Ui.Press("Open PopupProgress"),
                Ui.Until(() => Ui.Shows("进度条对话框") && Ui.Shows("剩余时间9秒")),
                Ui.Do(() => Ui.Command(window, 2)),
                Ui.Until(() => Ui.Shows("进度条对话框") && Ui.Shows("剩余时间8秒")),
                Ui.Press("取消"),
                Ui.Until(() => !Ui.Shows("进度条对话框")),
                Ui.Do(() => { value = bar.Value; until = DateTime.Now.AddMilliseconds(300); }),
                Ui.Until(() => DateTime.Now > until),
                Ui.Do(() => Assert.Equal(value, bar.Value)));
        }

        [Fact]
        public void CameraTakesAPhotoAndShowsIt()
        {
            CameraWindow camera = null;
            Ui.Run(
                Ui.Open<COMWindow>(),
                Ui.Press("Camera"),
                Ui.Until(() => Ui.Shows("拍照") && Ui.Shows("聚焦")),
                Ui.Press("拍照"),
                Ui.Expect("拍照完成！"),
                Ui.Do(() =>
                {
                    // Once the photo is taken, the 拍照 and 聚焦 buttons are hidden and the picture
                    // box holds a 640-pixel-wide image. The camera window is closed and disposed
                    // inside the step.
                    camera = Ui.Window<CameraWindow>();
                    Assert.False(Ui.Shows("拍照") || Ui.Shows("聚焦"));
                    Assert.Equal(640, Ui.Find<PictureBox>(camera).Image.Width);
                    camera.Close();
                    camera.Dispose();
                }));
        }

        [Fact]
        public void CameraFocusesThenCloses()
        {
            // After the focus message is dismissed, the camera window closes by itself and the COM
            // window stays open.
            Ui.Run(
                Ui.Open<COMWindow>(),
                Ui.Press("Camera"),
                Ui.Until(() => Ui.Shows("聚焦")),
                Ui.Press("聚焦"),
                Ui.Expect("对焦结束。"),
                Ui.Until(() => Ui.Window<CameraWindow>() == null),
                Ui.Do(() => Assert.NotNull(Ui.Window<COMWindow>())));
        }

        [Fact]
        public void PictureWindowShowsM8Zoomed()
        {
            Ui.Run(
                Ui.Open<PictureWindow>(),
                Ui.Until(() => Ui.Window<PictureWindow>() != null),
                Ui.Do(() =>
                {
                    // The picture must use Zoom sizing on an image 480 pixels wide.
                    var picture = Ui.Find<PictureBoxEx>(Ui.Window<PictureWindow>());
                    Assert.Equal(PictureBoxSizeMode.Zoom, picture.SizeMode);
                    Assert.Equal(480, picture.Image.Width);
                }));
        }
    }
}
