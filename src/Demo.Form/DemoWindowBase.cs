/*
 * Common base for the demo windows. It supplies fade animations and a toolbar whose left button,
 * labeled 返回, leaves the window: it closes the window normally, or cancels it when the window is
 * shown as a dialog.
 */
using System;
using MeizuSDK.Core;
using MeizuSDK.Presentation;

namespace Demo
{
	class DemoWindowBase : MeizuSDK.Presentation.Form
	{
		protected ToolBar toolbar = new ToolBar();

		public DemoWindowBase()
			:base()
		{
            AnimationIn = MeizuSDK.Drawing.AnimationType.FADE_IN;
            AnimationOut = MeizuSDK.Drawing.AnimationType.FADE_OUT;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// 初始化工具条，应当放在窗体构造函数或者事件处理函数中，一般在每个窗口中都是这样使用的。
			// 注意！如果OnLoad中有代码没有执行ToolBar应当放在后面执行。
			toolbar.SetTextButton(ToolBarButtonIndex.LEFT, true, true, "返回");

			// 添加工具条事件 必须在初始化之后添加
			toolbar.ButtonClick += new EventHandler<ToolBar.ButtonEventArgs>(toolbar_ButtonClick);
			// 添加工具条
			this.Controls.Add(toolbar);

			base.OnLoad(e);
		}

		protected virtual void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
		{
			if (e.Index == ToolBarButtonIndex.LEFT)
			{
				if (this.IsDialog)
				{
					this.DialogResult = MeizuSDK.Presentation.DialogResult.Cancel;
				}
				else
				{
					this.Close();
				}
			}
		}
	}
}
