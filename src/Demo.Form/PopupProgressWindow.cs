/*
 * Demo of two progress displays driven by one 100 ms timer: a popup dialog opened from the right
 * toolbar button, and an inline progress bar started from the middle button. Each tick advances
 * both by one and wraps from 100 back to 0. The popup title shows the remaining seconds, and the
 * popup's cancel command stops the timer and hides the popup.
 */
using System;

using MeizuSDK.Core;
using MeizuSDK.Presentation;

namespace Demo
{
	class PopupProgressWindow : DemoWindowBase
	{
		PopupProgress progress;
		ProgressBar progressBar;

		System.Windows.Forms.Timer timer;
		public PopupProgressWindow()
			: base()
		{
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);

			// 创建一个进度条对话框
			progress = new PopupProgress();
			progress.TitleText = "剩余时间10秒";
			progress.NoteText = "进度条对话框";

			// 添加自定义进度条
			progressBar = new ProgressBar();
			progressBar.Location = new System.Drawing.Point(10, 10);
			progressBar.Size = new System.Drawing.Size(300, 10);
			
			//初始化工具条
			toolbar.SetTextButton(ToolBarButtonIndex.RIGHT, true, true, "Open PopupProgress");
			toolbar.SetTextButton(ToolBarButtonIndex.MIDDLE, true, true, "进度条");

			// 添加控件
			this.Controls.Add(progressBar);
		}

		void timer_Tick(object sender, EventArgs e)
		{
			if (progress.Value == 100)
			{
				progress.Value = 0;
			}
			else
			{
				progress.Value++;
			}

			if (progressBar.Value == 100)
			{
				progressBar.Value = 0;
			}
			else
			{
				progressBar.Value++;
			}

			// With a Maximum of 100 and a Value of 40, (100 - 40) / 10 gives 6, the seconds left
			// at 10 ticks per second.
			progress.TitleText = string.Format("剩余时间{0}秒", (progress.Maximum - progress.Value) / 10f);
		}

		protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
		{
			// The base runs first, so the left button still returns. The MIDDLE branch only starts
			// the timer and does not reset the bar, so the bar continues from its current value.
			base.toolbar_ButtonClick(sender, e);

			if (e.Index == ToolBarButtonIndex.RIGHT)
			{
				// 打开进度条对话框
				progress.TitleText = "剩余时间10秒";
				progress.Value = 0;
				progress.Show(this.HWnd, true, true, true);
				timer.Enabled = true;
			}
			else if (e.Index == ToolBarButtonIndex.MIDDLE)
			{
				// 滚动进度条
				timer.Enabled = true;
			}
		}

		protected override void OnMzCommand(uint wParam, uint lParam)
		{
			base.OnMzCommand(wParam, lParam);
			if (NativeMethods.LOWORD(wParam) == 1u) // 设置取消按钮的id
			{
				timer.Enabled = false;
				progress.Hide();
			}
		}
	}
}
