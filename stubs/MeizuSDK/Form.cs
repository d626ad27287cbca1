// Stands in for MeizuSDK's window: a 480 x 720 Windows Forms window that gets the SDK's notifications
// through WndProc, and its toolbar, message box and screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using MeizuSDK.Drawing;
using WF = System.Windows.Forms;

namespace MeizuSDK.Presentation
{
    public enum DialogResult { None, OK, Cancel }

    public class PaintEventArgs : WF.PaintEventArgs
    {
        public PaintEventArgs(Graphics graphics, Rectangle clip) : base(graphics, clip) { }
    }

    public class Form : WF.Form
    {
        internal const uint WM_COMMAND = 0x0111;
        readonly Thread thread = Thread.CurrentThread;
        readonly List<Action> pending = new List<Action>();

        public Form()
        {
            FormBorderStyle = WF.FormBorderStyle.None;
            StartPosition = WF.FormStartPosition.Manual;
            ClientSize = new Size(Screen.ClientWidth, Screen.ClientHeight);
            ShowInTaskbar = false;
        }

        public AnimationType AnimationIn { get; set; }
        public AnimationType AnimationOut { get; set; }
        public bool IsDialog { get { return Modal; } }
        public IntPtr HWnd { get { return Handle; } }
        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }

        public new DialogResult DialogResult
        {
            get { return (DialogResult)base.DialogResult; }
            set { base.DialogResult = (WF.DialogResult)value; }
        }

        public IntPtr GetDC() { return Handle; }

        public event EventHandler<MultiTouchEventArgs> Touch;

        /// <summary>The SDK's own messages arrive here; command messages go on to OnMzCommand.</summary>
        protected virtual void WndProc(uint msg, uint wParam, uint lParam)
        {
            if (msg == WM_COMMAND) OnMzCommand(wParam, lParam);
        }

        protected virtual void OnMzCommand(uint wParam, uint lParam) { }

        /// <summary>Delivers an SDK message to the window with that handle, on the window's own thread.</summary>
        internal static void Post(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            var form = WF.Control.FromHandle(hWnd) as Form;
            if (form != null) form.Run(() => form.WndProc(msg, wParam, lParam));
        }

        /// <summary>Runs the action on the window's thread: now when called there, else once the window has a handle.</summary>
        internal void Run(Action action)
        {
            if (Thread.CurrentThread == thread) { action(); return; }
            lock (pending)
                if (!IsHandleCreated) { pending.Add(action); return; }
            try { BeginInvoke(action); }
            catch (InvalidOperationException) { } // the window is gone
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lock (pending)
            {
                foreach (var action in pending) BeginInvoke(action);
                pending.Clear();
            }
        }

        // On the phone a control added later lies above those added before it.
        protected override void OnControlAdded(WF.ControlEventArgs e) { base.OnControlAdded(e); e.Control.BringToFront(); }

        protected virtual void OnPaint(PaintEventArgs e) { base.OnPaint(e); }
        protected virtual void OnPaintBackground(PaintEventArgs e) { base.OnPaintBackground(e); }
        protected override void OnPaint(WF.PaintEventArgs e) { OnPaint(new PaintEventArgs(e.Graphics, e.ClipRectangle)); }
        protected override void OnPaintBackground(WF.PaintEventArgs e) { OnPaintBackground(new PaintEventArgs(e.Graphics, e.ClipRectangle)); }

        // The mouse is the finger: one touch while the button is down, none once it is up.
        const int FingerSize = 60;
        protected override void OnMouseDown(WF.MouseEventArgs e) { base.OnMouseDown(e); OnTouch(e, true); }
        protected override void OnMouseMove(WF.MouseEventArgs e) { base.OnMouseMove(e); if (e.Button != WF.MouseButtons.None) OnTouch(e, true); }
        protected override void OnMouseUp(WF.MouseEventArgs e) { base.OnMouseUp(e); OnTouch(e, false); }

        void OnTouch(WF.MouseEventArgs e, bool down)
        {
            var touches = new List<TouchData>();
            if (down) touches.Add(new TouchData { X = e.X, Y = e.Y, Z = FingerSize });
            if (Touch != null) Touch(this, new MultiTouchEventArgs { Touches = touches });
        }

        public class TouchData { public int X, Y, Z; }

        public class MultiTouchEventArgs : EventArgs
        {
            public IList<TouchData> Touches { get; internal set; }
        }
    }

    static class ControlExtensions
    {
        /// <summary>Runs the action on the thread of the window that holds the control (the phone's controls take calls from any thread).</summary>
        internal static void Ui(this WF.Control control, Action action)
        {
            var form = control.FindForm() as Form;
            if (form != null) form.Run(action); else action();
        }
    }

    public static class Screen
    {
        public static int ClientWidth { get { return 480; } }
        public static int ClientHeight { get { return 720; } }
    }

    public static class Application
    {
        public static string StartupPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
    }

    public static class NativeMethods
    {
        public static uint LOWORD(uint value) { return value & 0xFFFF; }
    }

    /// <summary>A modal box with the text, its caption and 确定.</summary>
    public class MessageBox : WF.Form
    {
        MessageBox(string text, string caption)
        {
            Text = caption;
            FormBorderStyle = WF.FormBorderStyle.FixedDialog;
            StartPosition = WF.FormStartPosition.Manual;
            Location = new Point(20, 250);
            ClientSize = new Size(440, 220);
            Controls.Add(new WF.Label { Text = text, Bounds = new Rectangle(10, 10, 420, 140) });
            var ok = new WF.Button { Text = "确定", DialogResult = WF.DialogResult.OK, Bounds = new Rectangle(160, 160, 120, 50) };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public static void Show(string text) { Show(text, ""); }

        public static void Show(string text, string caption)
        {
            using (var box = new MessageBox(text, caption)) box.ShowDialog();
        }
    }

    public enum ToolBarButtonIndex { LEFT, MIDDLE, RIGHT }

    /// <summary>A bar of buttons across the bottom 70 px of the window; phone keys take no focus.</summary>
    public abstract class KeyBar : WF.Panel
    {
        protected readonly WF.Button[] keys;

        protected KeyBar(int count)
        {
            Dock = WF.DockStyle.Bottom;
            Height = 70;
            BackColor = Color.Black;
            keys = new WF.Button[count];
            for (int i = 0; i < count; i++)
            {
                int index = i;
                keys[i] = new Key { Bounds = new Rectangle(i * 480 / count, 5, 480 / count - 4, 60), ForeColor = Color.White };
                keys[i].Click += (s, e) => OnKey(index);
                Controls.Add(keys[i]);
            }
        }

        protected abstract void OnKey(int index);

        class Key : WF.Button
        {
            public Key() { SetStyle(WF.ControlStyles.Selectable, false); }
        }
    }

    public class ToolBar : KeyBar
    {
        public ToolBar() : base(3)
        {
            foreach (var key in keys) key.Visible = false;
        }

        public event EventHandler<ButtonEventArgs> ButtonClick;

        protected override void OnKey(int index)
        {
            if (ButtonClick != null) ButtonClick(this, new ButtonEventArgs { Index = (ToolBarButtonIndex)index });
        }

        public void SetTextButton(ToolBarButtonIndex index, bool visible, bool enabled, string text)
        {
            SetButton(index, visible, enabled, text, null);
        }

        public void SetIconButton(ToolBarButtonIndex index, bool visible, bool enabled, ImagingHelper image, ImagingHelper pressed, ImagingHelper disabled)
        {
            SetButton(index, visible, enabled, "", image);
        }

        public void SetMiddleButton(bool visible, bool enabled, string text, ImagingHelper image, ImagingHelper pressed, ImagingHelper disabled)
        {
            SetButton(ToolBarButtonIndex.MIDDLE, visible, enabled, text, image);
        }

        void SetButton(ToolBarButtonIndex index, bool visible, bool enabled, string text, ImagingHelper image)
        {
            var key = keys[(int)index];
            this.Ui(() =>
            {
                key.Text = text;
                key.Image = image == null ? null : image.Image;
                key.Visible = visible;
                key.Enabled = enabled;
            });
        }

        public class ButtonEventArgs : EventArgs
        {
            public ToolBarButtonIndex Index { get; internal set; }
        }
    }
}
