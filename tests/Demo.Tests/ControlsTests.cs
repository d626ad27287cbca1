/*
 * Drives the ButtonBar, IconToolBar and BasicControl demo windows through Ui.Run, which plays one
 * step per 50 ms timer tick on the main window's thread. A step made by Ui.Until or Ui.Expect
 * returns false and is retried until it comes true or 30 seconds pass. Some tests first set shared
 * static device state, such as the Bluetooth address, the hardware version or whether Bluetooth
 * may open, so that the message boxes they expect carry known text. Settings that would change
 * later tests are put back in a finally block.
 */
using System;
using System.Linq;
using MeizuSDK.Core;
using MeizuSDK.Presentation;
using Xunit;
using WF = System.Windows.Forms;

namespace Demo.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void ButtonBarTabsShowTheirPagesAndButtonsSayTheirNames()
        {
            // Each press on Button_1 or Button_2 pops a message box naming that button. Button1
            // and Button2 switch pages, so the Do after each switch checks which page's controls
            // are visible; Shows only counts visible controls whose whole Text matches.
            Ui.Run(
                Ui.Open<ButtonBarWindow>(),
                Ui.Press("Button_1"),
                Ui.Expect("我是ButtonBar中的按钮，我的名字是：Button_1"),
                Ui.Press("Button1"),
                Ui.Expect("你选择了按钮1"),
                Ui.Do(() => Assert.False(Ui.Shows("Button_1") || Ui.Shows("文字 test"))),
                Ui.Press("Button_2"),
                Ui.Expect("我是ButtonBar中的按钮，我的名字是：Button_2"),
                Ui.Press("Button2"),
                Ui.Expect("你选择了按钮2"),
                Ui.Do(() => Assert.True(!Ui.Shows("Button_2") && Ui.Shows("文字 test") && Ui.Shows("Label"))));
        }

        [Fact]
        public void IconToolBarButtonsSayWhichAndBackCloses()
        {
            // tap makes a step that clicks child i of the window's IconToolBar. Indices 1 to 3
            // report the second to fourth button, and index 0 closes the window, so the last step
            // waits until only the main window is still open.
            Func<int, Func<bool>> tap = i => Ui.Do(() => Ui.Tap(Ui.Find<IconToolBar>(Ui.Window<IconToolBarWindow>()).Controls[i]));
            Ui.Run(
                Ui.Open<IconToolBarWindow>(),
                tap(1), Ui.Expect("您点击了第二个按钮"),
                tap(2), Ui.Expect("您点击了第三个按钮"),
                tap(3), Ui.Expect("您点击了第四个按钮"),
                tap(0),
                Ui.Until(() => WF.Application.OpenForms.Count == 1));
        }

        [Fact]
        public void BasicControlsDriveTheDevices()
        {
            // Filled in by the Until step so that the later Do step can reach the window's
            // controls.
            BasicControlWindow window = null;
            // Set before the run so that the Bluetooth success message and the "HdVer：7" label can
            // be matched exactly.
            Bluetooth.Address = "01:02:03:04:05:06";
            DeviceEnv.HardwareVersion = 7;
            // The hardware-version label is awaited twice, first to appear and then to go away,
            // because it is only shown for a while. Pressing 返回 must stop the motor that 马达震动
            // started.
            Ui.Run(
                Ui.Open<BasicControlWindow>(),
                Ui.Until(() => (window = Ui.Window<BasicControlWindow>()) != null),
                Ui.Do(() =>
                {
                    var multiline = Ui.Find<MultilineTextBox>(window);
                    Assert.True(Ui.Shows("俺是多行文本框"));
                    // Shows matches a control's whole Text, so once the text is replaced the
                    // prompt string no longer matches anything.
                    multiline.Text = "两行\r\n文字";
                    Assert.False(Ui.Shows("俺是多行文本框"));
                    // Focusing the single-line box must open the input panel; the next press on
                    // 隐藏输入法 must close it again.
                    Ui.Find<TextBox>(window).Focus();
                    Assert.True(SipHelper.IsSipOpen);
                }),
                Ui.Press("隐藏输入法"),
                Ui.Do(() => Assert.False(SipHelper.IsSipOpen)),
                Ui.Press("飞行模式"),
                Ui.Press("开启飞行模式"),
                Ui.Expect("设置完成！"),
                Ui.Do(() => Assert.True(FlyModeSetting.IsOn)),
                Ui.Press("OFF"),
                Ui.Expect("打开成功！蓝牙地址：01:02:03:04:05:06"),
                Ui.Press("ON"),
                Ui.Do(() => Assert.False(Bluetooth.IsOpen)),
                Ui.Press("马达震动"),
                Ui.Do(() => Assert.True(MotorVibrateAPI.IsVibrating)),
                Ui.Press("硬件版本号"),
                Ui.Until(() => Ui.Shows("HdVer：7")),
                Ui.Until(() => !Ui.Shows("HdVer：7")),
                Ui.Press("返回"),
                Ui.Do(() => Assert.False(MotorVibrateAPI.IsVibrating)));
        }

        [Fact]
        public void MenuLeftWithoutPickDateDialogOkAndCancelAndBluetoothRefused()
        {
            // today uses the same format as the date button's text. chosen keeps today's month and
            // day but sets the year to 2020, which is what year2020 sets in the dialog.
            var today = DateTime.Now.ToString("yyyy年MM月dd日");
            var chosen = new DateTime(2020, DateTime.Now.Month, DateTime.Now.Day).ToString("yyyy年MM月dd日");
            // The date dialog is the last open form. Its NumericUpDown columns must start at
            // today's year, month and day, and then the first column is set to 2020.
            Func<bool> year2020 = Ui.Do(() =>
            {
                var columns = WF.Application.OpenForms.Cast<WF.Form>().Last().Controls.OfType<WF.NumericUpDown>().ToArray();
                Assert.Equal(new[] { DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day }, columns.Select(c => (int)c.Value));
                columns[0].Value = 2020;
            });
            // With CanOpen false, pressing OFF must report "打开失败！". The value is shared static
            // state, so finally restores it for the other tests.
            Bluetooth.CanOpen = false;
            try
            {
                // Turning flight mode off and cancelling the dialog both end with "设置完成！", and
                // flight mode stays off. Cancelling the date dialog keeps today's text, while
                // confirming it shows the 2020 date.
                Ui.Run(
                    Ui.Open<BasicControlWindow>(),
                    Ui.Press("飞行模式"),
                    Ui.Press("关闭飞行模式"),
                    Ui.Expect("设置完成！"),
                    Ui.Press("飞行模式"),
                    Ui.Press("取消"),
                    Ui.Expect("设置完成！"),
                    Ui.Do(() => Assert.False(FlyModeSetting.IsOn)),
                    Ui.Press(today), year2020, Ui.Press("取消"),
                    Ui.Do(() => Assert.True(Ui.Shows(today))),
                    Ui.Press(today), year2020, Ui.Press("确定"),
                    Ui.Do(() => Assert.True(Ui.Shows(chosen))),
                    Ui.Press("OFF"),
                    Ui.Expect("打开失败！"));
            }
            finally { Bluetooth.CanOpen = true; }
        }
    }
}
