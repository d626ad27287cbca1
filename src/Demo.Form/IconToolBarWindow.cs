/*
 * Form with an icon toolbar instead of the text toolbar from DemoWindowBase; it derives from Form
 * directly, so it does its own back handling. All four buttons take the same system resource from
 * the SDK resource module. The click handler closes the window on BACK and shows which button was
 * pressed for the other three.
 */
using System;
using System.Linq;
using MeizuSDK.Presentation;
using MeizuSDK.Core;
using MeizuSDK.Drawing;

namespace Demo
{
	class IconToolBarWindow : MeizuSDK.Presentation.Form
	{
		IconToolBar toolBar;

		public IconToolBarWindow()
		{
			toolBar = new IconToolBar();

			// 使用系统图标
			// 设置按钮图标
			toolBar.SetButtonIcon((int)IconToolBar.ButtonID.BACK, MzGraphicsAPI.GetMzResV2ModuleHandle(), NativeResourceType.RT_RCDATA, "327");
			toolBar.SetButtonIcon((int)IconToolBar.ButtonID.LEFT, MzGraphicsAPI.GetMzResV2ModuleHandle(), NativeResourceType.RT_RCDATA, "327");
			toolBar.SetButtonIcon((int)IconToolBar.ButtonID.MIDDLE, MzGraphicsAPI.GetMzResV2ModuleHandle(), NativeResourceType.RT_RCDATA, "327");
			toolBar.SetButtonIcon((int)IconToolBar.ButtonID.RIGHT, MzGraphicsAPI.GetMzResV2ModuleHandle(), NativeResourceType.RT_RCDATA, "327");
			// 添加工具条事件
			toolBar.ButtonClicked += new IconToolBarButtonClickedEventHandler(toolBar_ButtonClicked);
			// 添加工具条
			this.Controls.Add(toolBar);
		}

		void toolBar_ButtonClicked(object sender, IconToolBarButtonClickedEventArgs e)
		{
			switch (e.Index)
			{
				// Indexes outside the four button ids fall through the switch with no action.
				case (int)IconToolBar.ButtonID.BACK:
					this.Close();
					break;
				case (int)IconToolBar.ButtonID.LEFT:
					MessageBox.Show("您点击了第二个按钮", "提示");
					break;
				case (int)IconToolBar.ButtonID.MIDDLE:
					MessageBox.Show("您点击了第三个按钮", "提示");
					break;
				case (int)IconToolBar.ButtonID.RIGHT:
					MessageBox.Show("您点击了第四个按钮", "提示");
					break;
			}
		}
	}
}
