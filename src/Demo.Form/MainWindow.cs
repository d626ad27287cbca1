/*
 * Start window that lists each demo window as a button in a scrolling panel; a click builds that
 * window by reflection and shows it modally over this one.
 */
using System;
using MeizuSDK.Presentation;

namespace Demo
{
	/// <summary>
	/// 主窗口：列出每个演示窗口，点击后以对话框打开。
	/// </summary>
	class MainWindow : DemoWindowBase
	{
		static readonly Type[] windows =
		{
			typeof(ButtonBarWindow), typeof(IconToolBarWindow), typeof(BasicControlWindow), typeof(PopupProgressWindow),
			typeof(COMWindow), typeof(GravitySensorWindow), typeof(GridMenuWindow), typeof(IRSensorWindow), typeof(ListWindow),
			typeof(MultiTouchWindow), typeof(PictureWindow), typeof(ScrollableWindow), typeof(OpenGLESWindow),
		};

		public MainWindow()
		{
			var scrollPanel = new ScrollableControl();
			scrollPanel.Size = new System.Drawing.Size(this.Width, this.Height - 70);
			this.Controls.Add(scrollPanel);

			for (int i = 0; i < windows.Length; i++)
			{
				// Declared inside the loop, so each click handler captures its own type.
				var type = windows[i];
				var button = new Button();
				button.Text = type.Name;
				// Buttons are 45 px tall and placed 49 px apart, so row 2 starts at 5 + 2 × 49 =
				// 103.
				button.Location = new System.Drawing.Point(10, 5 + i * 49);
				button.Size = new System.Drawing.Size(460, 45);
				button.Click += (sender, e) => Open(type);
				scrollPanel.Controls.Add(button);
			}
		}

		void Open(Type type)
		{
			// Each listed type needs a public parameterless constructor and must derive from Form,
			// or this line throws.
			using (var window = (System.Windows.Forms.Form)Activator.CreateInstance(type))
			{
				// 无法初始化的窗口在构造函数中已关闭
				if (!window.IsDisposed)
				{
					window.ShowDialog(this);
				}
			}
		}

		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.Run(new MainWindow());
		}
	}
}
