/*
 * Tests the gravity, infrared, multi-touch and OpenGL ES demos by setting the static sensor and
 * device state that the windows read, then watching labels, the backlight or screen pixels. Waits
 * use Until, so a change that the window picks up on its own timer has time to appear. Static
 * switches such as IRSensor.Refuses and egl.Refuses are set back once the test has used them.
 */
using System;
using System.Drawing;
using System.Linq;
using MeizuSDK.Core;
using MeizuSDK.Drawing.OpenGLES;
using MeizuSDK.Presentation;
using Xunit;
using WF = System.Windows.Forms;

namespace Demo.Tests
{
    public class SensorsTests
    {
        [Fact]
        public void GravityLabelFollowsTheSensorAndALateTickAfterClosingDoesNoHarm()
        {
            var until = DateTime.MaxValue;
            // Set before opening so that the first label shows 1, 2 and 3. In the later reading Y
            // is left unset and shows as 0.
            GravitySensor.Instance.Data = new GravityData { X = 1, Y = 2, Z = 3 };
            // After 返回 the run waits 300 ms so that any sensor tick still queued fires after the
            // window has closed. An exception there would reach Ui.Run's ThreadException handler
            // and fail the test.
            Ui.Run(
                Ui.Open<GravitySensorWindow>(),
                Ui.Until(() => Ui.Shows("X = 1, Y = 2, Z = 3")),
                Ui.Do(() => GravitySensor.Instance.Data = new GravityData { X = 0.5, Z = -1 }),
                Ui.Until(() => Ui.Shows("X = 0.5, Y = 0, Z = -1")),
                Ui.Press("返回"),
                Ui.Do(() => until = DateTime.Now.AddMilliseconds(300)),
                Ui.Until(() => DateTime.Now > until));
        }

        [Fact]
        public void IRSensorReportsSwitchTheBacklightAndTheButtonClosesAndReopensIt()
        {
            // A report of 5 turns the backlight off and a report of 0 turns it back on. Once the
            // sensor is closed, a report of 5 must leave the backlight on. Reopening shows the
            // detection-level message, and the button text switches back to 关闭红外感应.
            Ui.Run(
                Ui.Open<IRSensorWindow>(),
                Ui.Until(() => Ui.Window<IRSensorWindow>() != null),
                Ui.Do(() => IRSensor.Report(5)),
                Ui.Until(() => !BackLightAPI.IsOn),
                Ui.Do(() => IRSensor.Report(0)),
                Ui.Until(() => BackLightAPI.IsOn),
                Ui.Press("关闭红外感应"),
                Ui.Do(() => { Assert.False(IRSensor.IsOpen); IRSensor.Report(5); }),
                Ui.Do(() => Assert.True(BackLightAPI.IsOn)),
                Ui.Press("打开红外感应"),
                Ui.Expect("红外探测等级：高"),
                Ui.Do(() => Assert.True(IRSensor.IsOpen && Ui.Shows("关闭红外感应"))));
        }

        [Fact]
        public void IRSensorRefusingToCloseWarns()
        {
            // With Refuses set, closing fails with two message boxes in this order. The last step
            // sets Refuses back.
            Ui.Run(
                Ui.Open<IRSensorWindow>(),
                Ui.Until(() => Ui.Window<IRSensorWindow>() != null),
                Ui.Do(() => IRSensor.Refuses = true),
                Ui.Press("关闭红外感应"),
                Ui.Expect("注销红外感应消息失败！"),
                Ui.Expect("关闭红外感应失败！"),
                Ui.Do(() => IRSensor.Refuses = false));
        }

        [Fact]
        public void FingerShowsAButtonOfItsSizeUnderItUntilLifted()
        {
            MultiTouchWindow window = null;
            // touches lists the bounds of the visible buttons. A drag from (100, 200) to (150,
            // 250) must show one 60 × 60 button centred on the finger, at 150 − 30 = 120 and 250 −
            // 30 = 220. Once the finger lifts, no button stays visible.
            Func<Rectangle[]> touches = () => window.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Bounds).ToArray();
            Ui.Run(
                Ui.Open<MultiTouchWindow>(),
                Ui.Until(() => (window = Ui.Window<MultiTouchWindow>()) != null),
                Ui.Do(() => Ui.Drag(window, 100, 200, 150, 250, () => Assert.Equal(new[] { new Rectangle(120, 220, 60, 60) }, touches()))),
                Ui.Do(() => Assert.Empty(touches())));
        }

        [Fact]
        public void OpenGLESWindowShowsItsClearColour()
        {
            // Polls until the pixel at (240, 20) turns black, which is the colour the window
            // clears to.
            Ui.Run(
                Ui.Open<OpenGLESWindow>(),
                Ui.Until(() => Ui.Window<OpenGLESWindow>() != null),
                Ui.Until(() => Ui.Pixel(Ui.Window<OpenGLESWindow>(), 240, 20).ToArgb() == Color.Black.ToArgb()));
        }

        [Fact]
        public void OpenGLESWindowThatCannotSetUpEglSaysSoAndCloses()
        {
            // Makes EGL setup fail, so the window must report the failure and close, leaving only
            // the main window. Restored in finally.
            egl.Refuses = true;
            try
            {
                Ui.Run(
                    Ui.Open<OpenGLESWindow>(),
                    Ui.Expect("Unable to initialize application so exiting"),
                    Ui.Do(() => Assert.Single(WF.Application.OpenForms)));
            }
            finally { egl.Refuses = false; }
        }
    }
}
