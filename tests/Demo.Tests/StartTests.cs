/*
 * Checks the main window's list of demo entries and how windows close on 返回, both when opened as a
 * dialog and when shown directly.
 */
using System.Linq;
using Xunit;
using WF = System.Windows.Forms;

namespace Demo.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowListsEveryDemoWindowAndOneOpensAndClosesOnBack()
        {
            PictureWindow window = null;
            // The entries are the children of the main window's single ScrollableControl, read in
            // order. A window opened through its entry is a dialog; 返回 closes it with DialogResult
            // Cancel and leaves only the main window open.
            Ui.Run(
                Ui.Do(() =>
                {
                    var entries = Ui.Window<MainWindow>().Controls.OfType<MeizuSDK.Presentation.ScrollableControl>().Single().Controls.Cast<WF.Control>().Select(c => c.Text);
                    Assert.Equal(new[] { "ButtonBarWindow", "IconToolBarWindow", "BasicControlWindow", "PopupProgressWindow", "COMWindow",
                        "GravitySensorWindow", "GridMenuWindow", "IRSensorWindow", "ListWindow", "MultiTouchWindow", "PictureWindow",
                        "ScrollableWindow", "OpenGLESWindow" }, entries);
                }),
                Ui.Open<PictureWindow>(),
                Ui.Until(() => (window = Ui.Window<PictureWindow>()) != null),
                Ui.Do(() => Assert.True(window.IsDialog)),
                Ui.Press("返回"),
                Ui.Do(() => Assert.Same(Ui.Window<MainWindow>(), WF.Application.OpenForms.Cast<WF.Form>().Single())),
                Ui.Do(() => Assert.Equal(MeizuSDK.Presentation.DialogResult.Cancel, window.DialogResult)));
        }

        [Fact]
        public void WindowThatIsNotADialogClosesOnBack()
        {
            // Shown with Show rather than through Ui.Run, so it is not a dialog, and 返回 must
            // dispose it.
            var window = new MainWindow();
            window.Show();
            Assert.False(window.IsDialog);
            Ui.Tap(Ui.Find<WF.Button>(window, "返回"));
            Assert.True(window.IsDisposed);
        }
    }
}
