/*
 * Demo window that lays out a set of basic SDK controls on a scrollable panel and wires each one
 * to a device feature: a toast with the hardware version, motor vibration, a date picker dialog,
 * Bluetooth on and off, and airplane mode chosen from a popup menu. The controls are created as
 * fields but are only positioned and added in OnLoad. OnLoad calls the base OnLoad last, so the
 * shared toolbar is added after the panel. The toolbar override adds a right button that closes
 * the input panel, and Dispose turns vibration off.
 */
using System;
using System.Linq;
using MeizuSDK.Core;
using MeizuSDK.Presentation;

namespace Demo
{
	class BasicControlWindow : DemoWindowBase
	{
		ScrollableControl scrollPanel;

		TextBox textbox = new TextBox();
		Button btnFlyMode = new Button();
		Label label = new Label();
		Switch swiBluetooth = new Switch();
		MultilineTextBox multilineTextBox = new MultilineTextBox();
		Button dateButton = new Button();
		GradientButton btnVibrate = new GradientButton();
		Button btnHardwareVersion = new Button();

		public BasicControlWindow()
		{
			this.AnimationIn = MeizuSDK.Drawing.AnimationType.FADE_IN;
		}

		protected override void OnLoad(EventArgs e)
		{
			toolbar.SetTextButton(ToolBarButtonIndex.RIGHT, true, true, "隐藏输入法");
			toolbar.SetTextButton(ToolBarButtonIndex.MIDDLE, true, true, "xxx");
			//创建滚动面板
			this.scrollPanel = new ScrollableControl();
			scrollPanel.Location = new System.Drawing.Point(0, 0);
			// The panel spans the full form width and stops 70 pixels above the bottom edge. The
			// children below are laid out in two columns at x 10 and x 250 inside it.
			scrollPanel.Size = new System.Drawing.Size(this.Width, this.Height - 70);
			this.Controls.Add(scrollPanel);

			textbox.Location = new System.Drawing.Point(10, 10);
			textbox.Text = "文字 test";


			multilineTextBox.Location = new System.Drawing.Point(10, 80);
			multilineTextBox.Tip = "俺是多行文本框";
			multilineTextBox.Size = new System.Drawing.Size(460, 100);
			multilineTextBox.EnableMagnifier = false;
			multilineTextBox.SetSipMode(SipMode.RETURN_CARE_MULTI_LINE);

			btnFlyMode.Text = "飞行模式";
			btnFlyMode.Location = new System.Drawing.Point(10, 180);
			btnFlyMode.ButtonType = MeizuSDK.Presentation.Button.Type.CUSTOM_1;
			btnFlyMode.Click += new EventHandler(btnFlyMode_Click);

			swiBluetooth.Location = new System.Drawing.Point(10, 280);
			swiBluetooth.StateChanged += new EventHandler<Button.StateEventArgs>(swiBluetooth_StateChanged);


			btnVibrate.Text = "马达震动";
			btnVibrate.Location = new System.Drawing.Point(10, 380);
			btnVibrate.Size = new System.Drawing.Size(220, 100);
			btnVibrate.Click += new EventHandler(btnVibrate_Click);

			label.Text = "我是Label";
			label.Size = new System.Drawing.Size(200, 48);
			label.Location = new System.Drawing.Point(250, 180);
			label.ForeColor = System.Drawing.Color.Red;

			dateButton.Text = DateTime.Now.ToString("yyyy年MM月dd日");
			dateButton.Location = new System.Drawing.Point(250, 280);
			dateButton.Click += new EventHandler(dateButton_Click);

			btnHardwareVersion.Text = "硬件版本号";
			btnHardwareVersion.Location = new System.Drawing.Point(250, 380);
			btnHardwareVersion.Click += new EventHandler(btnHardwareVersion_Click);


			this.scrollPanel.Controls.Add(textbox);
			this.scrollPanel.Controls.Add(btnFlyMode);
			this.scrollPanel.Controls.Add(label);
			this.scrollPanel.Controls.Add(swiBluetooth);
			this.scrollPanel.Controls.Add(dateButton);
			this.scrollPanel.Controls.Add(multilineTextBox);
			this.scrollPanel.Controls.Add(btnVibrate);
			this.scrollPanel.Controls.Add(btnHardwareVersion);

			// Runs after all controls are added, so the base toolbar with its back button joins
			// Controls after the scroll panel.
			base.OnLoad(e);
		}

		void btnHardwareVersion_Click(object sender, EventArgs e)
		{
			Toast.Show("HdVer：" + DeviceEnv.HardwareVersion.ToString());
		}

		void btnVibrate_Click(object sender, EventArgs e)
		{
			// Dispose turns this off again, so the vibration does not outlive the window.
			MotorVibrateAPI.SetVibrateOn(3000, 1000);
		}

		void dateButton_Click(object sender, EventArgs e)
		{
			var dialog = new MeizuSDK.Presentation.SetDailyDialog();
			dialog.AnimateIn = MeizuSDK.Drawing.AnimationType.ZOOM_IN;
			dialog.AnimateOut = MeizuSDK.Drawing.AnimationType.ZOOM_OUT;

			// Three wheels stand for year, month and day. The year wheel index is the offset from
			// 1923, so index 0 means 1923, and 177 is its upper bound. The day bound comes from
			// the length of the current month at the moment the dialog opens.
			dialog.Setting.ItemCount = 3;
			dialog.Setting.Item1Max = 177;
			dialog.Setting.Item2Max = 12;
			dialog.Setting.Item3Max = dialog.MaxDaysInMonth(DateTime.Now.Month, DateTime.Now.Year);
			dialog.Setting.Item1Index = DateTime.Now.Year - 1923;
			dialog.Setting.Item2Index = DateTime.Now.Month - 1;
			dialog.Setting.Item3Index = DateTime.Now.Day - 1;
			dialog.Setting.Item1Text = "年";
			dialog.Setting.Item2Text = "月";
			dialog.Setting.Item3Text = "日";
			dialog.Setting.Item1Width = dialog.Setting.Item2Width = dialog.Setting.Item3Width = 140;
			dialog.DisplayYear = true;
			dialog.EnableChangeItemValue = true;

			// On OK, the three selected values go into the DateTime constructor as year, month and
			// day, and the button text is rewritten in the same 年月日 format used at load. On
			// cancel, the text stays as it was.
			if (dialog.ShowDialog(this.HWnd) == System.Windows.Forms.DialogResult.OK)
			{
				var dt = new DateTime(dialog.SelectedItem1Value, dialog.SelectedItem2Value, dialog.SelectedItem3Value);
				dateButton.Text = dt.ToString("yyyy年MM月dd日");
			}
		}

		void swiBluetooth_StateChanged(object sender, Button.StateEventArgs e)
		{
			// DOWN means the switch was turned on, which opens Bluetooth and shows a success or
			// failure message. Every other state closes Bluetooth without a message.
			if (e.State == Button.State.DOWN)
			{
				if (Bluetooth.OpenBluetooth())
				{
					MessageBox.Show("打开成功！蓝牙地址：" + Bluetooth.Address);
				}
				else
				{
					MessageBox.Show("打开失败！");
				}
			}
			else
			{
				Bluetooth.CloseBluetooth();
			}
		}
		void btnFlyMode_Click(object sender, EventArgs e)
		{
			// Show returns the index of the chosen entry. Ids other than 0 and 1 skip both calls,
			// yet the completion message is still shown.
			int id = MeizuSDK.Presentation.PopupMenu.Show(true, new string[] { "开启飞行模式", "关闭飞行模式" });
			switch (id)
			{
				case 0:
					FlyModeSetting.SetFlyMode(this.HWnd, true);
					break;
				case 1:
					FlyModeSetting.SetFlyMode(this.HWnd, false);
					break;
			}
			MessageBox.Show("设置完成！", "提示");
		}

		protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
		{
			// RIGHT closes the input panel only when it is open, and MIDDLE is swallowed. Only the
			// remaining indexes, such as the back button, reach the base handler.
			switch (e.Index)
			{
				case ToolBarButtonIndex.RIGHT:
					if (SipHelper.IsSipOpen)
						SipHelper.CloseSip();
					break;
				case ToolBarButtonIndex.MIDDLE:
					break;
				default:
					base.toolbar_ButtonClick(sender, e);
					break;
			}
		}
		protected override void Dispose(bool disposing)
		{
			MotorVibrateAPI.SetVibrateOff();
			base.Dispose(disposing);
		}
	}
}
