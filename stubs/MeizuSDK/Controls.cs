// Stands in for MeizuSDK's basic controls, popups and dialogs, on Windows Forms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MeizuSDK.Core;
using MeizuSDK.Drawing;
using WF = System.Windows.Forms;

namespace MeizuSDK.Presentation
{
    public class Button : WF.Button
    {
        public enum Type { NORMAL, CUSTOM_1 }
        public enum State { UP, DOWN }

        public Button() { Size = new Size(220, 80); }

        public Type ButtonType { get; set; }

        // X11 has no window of no size: a button sized to nothing is hidden instead.
        protected override void SetBoundsCore(int x, int y, int width, int height, WF.BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
            if ((specified & WF.BoundsSpecified.Size) != 0) Visible = width > 0 && height > 0;
        }

        public class StateEventArgs : EventArgs
        {
            public State State { get; internal set; }
        }
    }

    public class GradientButton : Button { }

    /// <summary>On or off: switching raises StateChanged, DOWN when on.</summary>
    public class Switch : WF.CheckBox
    {
        public Switch()
        {
            Appearance = WF.Appearance.Button;
            Size = new Size(120, 60);
            Text = "OFF";
        }

        public event EventHandler<Button.StateEventArgs> StateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Text = Checked ? "ON" : "OFF";
            if (StateChanged != null) StateChanged(this, new Button.StateEventArgs { State = Checked ? Button.State.DOWN : Button.State.UP });
        }
    }

    /// <summary>The on-screen keyboard opens while a text box has focus.</summary>
    public class TextBox : WF.TextBox
    {
        public TextBox() { Size = new Size(460, 60); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); SipHelper.IsSipOpen = true; }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); SipHelper.IsSipOpen = false; }
    }

    public class MultilineTextBox : TextBox
    {
        readonly WF.Label tip = new WF.Label { ForeColor = Color.Gray, Location = new Point(2, 2), AutoSize = true };
        SipMode sipMode;

        public MultilineTextBox()
        {
            Multiline = true;
            tip.Click += (s, e) => Focus();
            Controls.Add(tip);
        }

        /// <summary>The hint shown while the box is empty.</summary>
        public string Tip { get { return tip.Text; } set { tip.Text = value; } }
        public bool EnableMagnifier { get; set; }
        public void SetSipMode(SipMode mode) { sipMode = mode; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); tip.Visible = TextLength == 0; }
    }

    public class Label : WF.Label
    {
        public Label() { Size = new Size(460, 50); }

        public override string Text { get { return base.Text; } set { this.Ui(() => base.Text = value); } }
    }

    public class HeadingBar : Label
    {
        public HeadingBar() { Size = new Size(480, 50); BackColor = Color.DimGray; ForeColor = Color.White; }
    }

    public class TrackBar : WF.TrackBar
    {
        public TrackBar() { AutoSize = false; Maximum = 100; TickStyle = WF.TickStyle.None; }
    }

    public class ProgressBar : WF.ProgressBar { }

    public class ScrollableControl : WF.Panel
    {
        public ScrollableControl() { AutoScroll = true; }

        public new bool VScroll { get { return base.VScroll; } set { AutoScroll = value; } }
    }

    /// <summary>Tabs across the top; a tab shows its page's controls and hides the others'.</summary>
    public class ButtonBar : WF.Panel
    {
        static int lastId;
        readonly List<WF.Control>[] pages = Enumerable.Range(0, 8).Select(i => new List<WF.Control>()).ToArray();
        int count;

        public ButtonBar() { Size = new Size(480, 100); Id = ++lastId; }

        public int Id { get; private set; }
        public new event EventHandler<TabEventArgs> Click;

        public int Count
        {
            get { return count; }
            set
            {
                count = value;
                Controls.Clear();
                for (int i = 0; i < count; i++)
                {
                    int index = i;
                    var tab = new WF.Button { Bounds = new Rectangle(i * Width / count, 0, Width / count, Height) };
                    tab.Click += (s, e) => Select(index);
                    Controls.Add(tab);
                }
            }
        }

        public void SetButtonText(int index, string text) { Controls[index].Text = text; }

        public void Add(int page, WF.Control control)
        {
            pages[page].Add(control);
            control.Visible = page == 0;
            Parent.Controls.Add(control);
        }

        void Select(int index)
        {
            for (int page = 0; page < count; page++)
                foreach (var control in pages[page]) control.Visible = page == index;
            if (Click != null) Click(this, new TabEventArgs { Index = index });
        }

        public class TabEventArgs : EventArgs
        {
            public int Index { get; internal set; }
        }
    }

    public delegate void IconToolBarButtonClickedEventHandler(object sender, IconToolBarButtonClickedEventArgs e);

    public class IconToolBarButtonClickedEventArgs : EventArgs
    {
        public int Index { get; internal set; }
    }

    public class IconToolBar : KeyBar
    {
        public enum ButtonID { BACK, LEFT, MIDDLE, RIGHT }

        public IconToolBar() : base(4) { }

        public event IconToolBarButtonClickedEventHandler ButtonClicked;

        /// <summary>The icon is one of the phone's resources: a blank placeholder here.</summary>
        public void SetButtonIcon(int index, IntPtr module, NativeResourceType type, string id)
        {
            keys[index].Image = new ImageContainer().LoadImageFromMzResV2(MzResV2.OPERATION, true).Image;
        }

        protected override void OnKey(int index)
        {
            if (ButtonClicked != null) ButtonClicked(this, new IconToolBarButtonClickedEventArgs { Index = index });
        }
    }

    /// <summary>A short message that goes away by itself.</summary>
    public static class Toast
    {
        public static void Show(string text)
        {
            var toast = new WF.Form
            {
                FormBorderStyle = WF.FormBorderStyle.None, ShowInTaskbar = false, StartPosition = WF.FormStartPosition.Manual,
                Bounds = new Rectangle(40, 560, 400, 60), BackColor = Color.Black,
            };
            toast.Controls.Add(new WF.Label { Text = text, ForeColor = Color.White, Dock = WF.DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            var timer = new WF.Timer { Interval = 2000, Enabled = true };
            timer.Tick += (s, e) => { timer.Dispose(); toast.Close(); };
            toast.Show();
        }
    }

    /// <summary>A modal menu: the index of the item picked, or -1 when left without a pick.</summary>
    public static class PopupMenu
    {
        public static int Show(bool showCancel, string[] items)
        {
            using (var menu = new WF.Form { FormBorderStyle = WF.FormBorderStyle.None, StartPosition = WF.FormStartPosition.Manual, ShowInTaskbar = false })
            {
                int picked = -1;
                var texts = showCancel ? items.Concat(new[] { "取消" }).ToArray() : items;
                menu.Bounds = new Rectangle(0, 720 - 80 * texts.Length, 480, 80 * texts.Length);
                for (int i = 0; i < texts.Length; i++)
                {
                    int index = i < items.Length ? i : -1;
                    var item = new WF.Button { Text = texts[i], Bounds = new Rectangle(0, 80 * i, 480, 80) };
                    item.Click += (s, e) => { picked = index; menu.Close(); };
                    menu.Controls.Add(item);
                }
                menu.ShowDialog();
                return picked;
            }
        }
    }

    /// <summary>Up to three columns of values (year, month, day); each shows its chosen position.</summary>
    public class SetDailyDialog
    {
        public class Settings
        {
            public int ItemCount, Item1Max, Item2Max, Item3Max, Item1Index, Item2Index, Item3Index, Item1Width, Item2Width, Item3Width;
            public string Item1Text, Item2Text, Item3Text;
        }

        public SetDailyDialog() { Setting = new Settings(); }

        public Settings Setting { get; private set; }
        public AnimationType AnimateIn { get; set; }
        public AnimationType AnimateOut { get; set; }
        /// <summary>The first column counts years from 1923.</summary>
        public bool DisplayYear { get; set; }
        public bool EnableChangeItemValue { get; set; }
        public int SelectedItem1Value { get; private set; }
        public int SelectedItem2Value { get; private set; }
        public int SelectedItem3Value { get; private set; }

        public int MaxDaysInMonth(int month, int year) { return DateTime.DaysInMonth(year, month); }

        public WF.DialogResult ShowDialog(IntPtr owner)
        {
            var s = Setting;
            var maxes = new[] { s.Item1Max, s.Item2Max, s.Item3Max };
            var indexes = new[] { s.Item1Index, s.Item2Index, s.Item3Index };
            var texts = new[] { s.Item1Text, s.Item2Text, s.Item3Text };
            var widths = new[] { s.Item1Width, s.Item2Width, s.Item3Width };
            using (var dialog = new WF.Form { FormBorderStyle = WF.FormBorderStyle.None, StartPosition = WF.FormStartPosition.Manual, ShowInTaskbar = false, Bounds = new Rectangle(0, 420, 480, 300) })
            {
                var columns = new WF.NumericUpDown[s.ItemCount];
                for (int i = 0, x = 0; i < columns.Length; x += widths[i++] + 10)
                {
                    int first = i == 0 && DisplayYear ? 1923 : 1;
                    columns[i] = new WF.NumericUpDown { Minimum = first, Maximum = first + maxes[i] - 1, Value = first + indexes[i], Bounds = new Rectangle(x + 10, 40, widths[i] - 40, 60), Enabled = EnableChangeItemValue };
                    dialog.Controls.Add(columns[i]);
                    dialog.Controls.Add(new WF.Label { Text = texts[i], Bounds = new Rectangle(x + widths[i] - 30, 40, 30, 60) });
                }
                dialog.Controls.Add(new WF.Button { Text = "确定", DialogResult = WF.DialogResult.OK, Bounds = new Rectangle(10, 200, 220, 80) });
                dialog.Controls.Add(new WF.Button { Text = "取消", DialogResult = WF.DialogResult.Cancel, Bounds = new Rectangle(250, 200, 220, 80) });
                var result = dialog.ShowDialog(WF.Control.FromHandle(owner));
                var values = columns.Select(c => (int)c.Value).Concat(new int[3]).ToArray();
                SelectedItem1Value = values[0];
                SelectedItem2Value = values[1];
                SelectedItem3Value = values[2];
                return result;
            }
        }
    }

    /// <summary>A progress popup over its owner: title, note, bar and a cancel button that sends command 1 to the owner.</summary>
    public class PopupProgress : WF.Panel
    {
        readonly WF.Label title = new WF.Label { Bounds = new Rectangle(10, 10, 420, 40) };
        readonly WF.Label note = new WF.Label { Bounds = new Rectangle(10, 50, 420, 40) };
        readonly WF.ProgressBar bar = new WF.ProgressBar { Bounds = new Rectangle(10, 100, 420, 20) };
        IntPtr owner;

        public PopupProgress()
        {
            Bounds = new Rectangle(20, 200, 440, 220);
            BorderStyle = WF.BorderStyle.FixedSingle;
            Visible = false;
            var cancel = new WF.Button { Text = "取消", Bounds = new Rectangle(160, 140, 120, 60) };
            cancel.Click += (s, e) => Form.Post(owner, Form.WM_COMMAND, 1, 0);
            Controls.AddRange(new WF.Control[] { title, note, bar, cancel });
        }

        public string TitleText { get { return title.Text; } set { title.Text = value; } }
        public string NoteText { get { return note.Text; } set { note.Text = value; } }
        public int Value { get { return bar.Value; } set { bar.Value = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }

        public void Show(IntPtr owner, bool animate, bool modal, bool cancel)
        {
            this.owner = owner;
            WF.Control.FromHandle(owner).Controls.Add(this);
            Show();
            BringToFront();
        }
    }

    public class PictureBox : WF.PictureBox
    {
        public void LoadFromFile(string path) { Load(path); }
    }

    public enum PictureBoxSizeMode { Zoom = (int)WF.PictureBoxSizeMode.Zoom }

    public class PictureBoxEx : WF.PictureBox
    {
        public new PictureBoxSizeMode SizeMode
        {
            get { return (PictureBoxSizeMode)base.SizeMode; }
            set { base.SizeMode = (WF.PictureBoxSizeMode)value; }
        }
    }

    /// <summary>A busy popup over a window, from any thread.</summary>
    public static class WaitDialog
    {
        static WF.Label busy;
        static Form owner;

        public static void Begin(Form form)
        {
            var label = busy = new WF.Label { Text = "请稍候...", Bounds = new Rectangle(140, 300, 200, 60), BackColor = Color.Black, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter };
            owner = form;
            form.Run(() => { form.Controls.Add(label); label.BringToFront(); });
        }

        public static void End()
        {
            var form = owner;
            var label = busy;
            if (form != null) form.Run(() => form.Controls.Remove(label));
        }
    }
}
