using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using MeizuSDK.Presentation;
using Xunit;
using WF = System.Windows.Forms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Demo.Tests
{
    /// <summary>Plays a user's steps on the program's main window, one a timer tick on the window's thread.</summary>
    static class Ui
    {
        /// <summary>Shows the main window as the program does and plays the steps; a step that returns false is tried
        /// again on the next tick. A step that opens a modal window returns when it closes, while the later steps go on.</summary>
        public static void Run(params Func<bool>[] steps)
        {
            Exception error = null;
            int next = 0;
            var deadline = DateTime.Now.AddSeconds(30);
            // Exceptions thrown in the window's own handlers come here rather than from a step;
            // only the first is kept.
            ThreadExceptionEventHandler caught = (s, e) => error = error ?? e.Exception;
            WF.Application.ThreadException += caught;
            Action tick = null;
            // Each tick arms the next one first: a timer does not tick again while its handler waits in a modal window.
            Action schedule = () =>
            {
                var timer = new WF.Timer { Interval = 50 };
                // Disposed before the step runs, so each timer ticks only once.
                timer.Tick += (s, e) => { timer.Dispose(); tick(); };
                timer.Start();
            };
            tick = () =>
            {
                if (error == null && next < steps.Length && DateTime.Now < deadline)
                {
                    // The counter moves on and the next tick is armed before the step runs, so the
                    // later steps go on while this one waits in a modal window. A false return
                    // rewinds the counter, and the step runs again.
                    int step = next++;
                    schedule();
                    try { if (!steps[step]()) next = step; }
                    catch (Exception x) { error = error ?? (x is TargetInvocationException ? x.InnerException : x); }
                    return;
                }
                if (error == null && next < steps.Length) error = new TimeoutException("step " + next + " never came true");
                // Closed from the topmost down, working on a copy because closing changes
                // OpenForms; closing the main window ends ShowDialog. No tick is armed here, so
                // play stops.
                foreach (var form in WF.Application.OpenForms.Cast<WF.Form>().Reverse().ToList()) form.Close();
            };
            // ShowDialog runs the message loop the timers tick on; the first tick is armed before
            // it starts.
            using (var main = new MainWindow())
            {
                schedule();
                main.ShowDialog();
            }
            WF.Application.ThreadException -= caught;
            // Rethrown with its original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Always true, so the step is never tried again.
        /// </summary>
        public static Func<bool> Do(Action action) { return () => { action(); return true; }; }

        /// <summary>
        /// Tried again on every tick until it holds or the 30-second deadline passes.
        /// </summary>
        public static Func<bool> Until(Func<bool> condition) { return condition; }

        /// <summary>Taps the main window's entry for the window, which opens it as a dialog.</summary>
        public static Func<bool> Open<T>() { return Do(() => Tap(Find<WF.Button>(Window<MainWindow>(), typeof(T).Name))); }

        /// <summary>Waits for a message box, checks what it says and closes it with 确定.</summary>
        public static Func<bool> Expect(string text)
        {
            return () =>
            {
                var box = Window<MessageBox>();
                if (box == null) return false;
                Assert.Equal(text, Find<WF.Label>(box).Text);
                Tap(Find<WF.Button>(box, "确定"));
                return true;
            };
        }

        /// <summary>Taps the visible control with that text in the topmost window that has one.</summary>
        public static Func<bool> Press(string text)
        {
            // The most recently opened window is searched first; First throws if no window has the
            // text.
            return Do(() => Tap(WF.Application.OpenForms.Cast<WF.Control>().Reverse().Select(f => Find<WF.Control>(f, text)).First(c => c != null)));
        }

        /// <summary>Whether an open window shows a visible control with that text.</summary>
        public static bool Shows(string text)
        {
            return WF.Application.OpenForms.Cast<WF.Form>().Any(f => f.Visible && Find<WF.Control>(f, text) != null);
        }

        /// <summary>A command message to the window, as the SDK sends one.</summary>
        public static void Command(WF.Form window, uint id)
        {
            // OnMzCommand is not public, so it is reached through reflection with the id and 0 as
            // arguments.
            window.GetType().GetMethod("OnMzCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { id, 0u });
        }

        public static T Window<T>() where T : WF.Form
        {
            // The most recently opened visible window of that type, or null if there is none.
            return WF.Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        /// <summary>The first visible control of that type (and text) in the window.</summary>
        public static T Find<T>(WF.Control root, string text = null) where T : WF.Control
        {
            // Depth-first; a hidden control is skipped along with everything inside it.
            foreach (WF.Control c in root.Controls)
            {
                if (!c.Visible) continue;
                if (c is T && (text == null || c.Text == text)) return (T)c;
                var inner = Find<T>(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>A tap on the control, as the finger's click raises it.</summary>
        public static void Tap(WF.Control control) { Raise(control, "OnClick", EventArgs.Empty); }

        /// <summary>The finger down, moved, held while <paramref name="held"/> runs, and lifted, in the control's coordinates.</summary>
        public static void Drag(WF.Control control, int x, int y, int toX, int toY, Action held = null)
        {
            Raise(control, "OnMouseDown", new WF.MouseEventArgs(WF.MouseButtons.Left, 1, x, y, 0));
            Raise(control, "OnMouseMove", new WF.MouseEventArgs(WF.MouseButtons.Left, 0, toX, toY, 0));
            if (held != null) held();
            Raise(control, "OnMouseUp", new WF.MouseEventArgs(WF.MouseButtons.Left, 1, toX, toY, 0));
        }

        /// <summary>The colour the screen shows at that point of the control, once it has painted.</summary>
        public static Color Pixel(WF.Control control, int x, int y)
        {
            // Forces a synchronous paint. The pixel is read from the screen, so the window must be
            // on top at that point.
            control.Refresh();
            using (var pixel = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(pixel)) g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                return pixel.GetPixel(0, 0);
            }
        }

        static void Raise(WF.Control control, string method, EventArgs e)
        {
            Assert.NotNull(control);
            // Looked up by the exact type of the argument; Invoke still runs the control's own
            // override.
            var handler = typeof(WF.Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
            handler.Invoke(control, new object[] { e });
        }
    }
}
