/*
 * Demo window with a three-page ButtonBar built entirely in the constructor. Page 0 holds a
 * button, page 1 holds a button, and page 2 holds a text box with a label. Clicking a button shows
 * its text, and switching pages shows the selected index in a message box.
 */
using System;
using System.Linq;
using MeizuSDK.Presentation;
using System.Drawing;

namespace Demo
{
	class ButtonBarWindow : DemoWindowBase
	{
		int buttonBarId; // ButtonBar的ID

		ButtonBar buttonBar = new ButtonBar();

		Button button_1 = new Button();
		Button button_2 = new Button();
		TextBox textbox = new TextBox();
		Label label = new Label();			

		public ButtonBarWindow()
			: base()
		{
			// 创建ButtonBar
			buttonBar.Count = 3;

			// 设置页标签上的文字
			buttonBar.SetButtonText(0, "Button0");
			buttonBar.SetButtonText(1, "Button1");
			buttonBar.SetButtonText(2, "Button2");
			buttonBarId = buttonBar.Id;
			
			// 设置buttonBar的基本信息
			buttonBar.Parent = this;
			buttonBar.Location = new Point(0, 0);
			buttonBar.Click += new EventHandler<ButtonBar.TabEventArgs>(buttonBar_Click);
			
			// 实例化button_1
			button_1.Text = "Button_1";
			// button_1 and the textbox share this point, and button_2 and the label share y 210.
			// This works because each pair lives on a different page of the bar.
			button_1.Location = new Point(10, 110);
			button_1.Click += new EventHandler(button_1_Click);

			// 实例化button_2
			button_2.Text = "Button_2";
			button_2.Location = new Point(10, 210);
			button_2.Click += new EventHandler(button_2_Click);

			//实例化 textbox
			textbox.Location = new Point(10, 110);
			textbox.Text = "文字 test";

			// 实例化 label
			label.Text = "Label";
			label.Location = new Point(10, 210);

			//将Button_1添加到buttonBar第0页中
			buttonBar.Add(0, button_1);
			//将Button_2添加到buttonBar第1页中
			buttonBar.Add(1, button_2);
			//将textbox添加到buttonBar第2页中
			buttonBar.Add(2, textbox);
			//将label添加到buttonBar第2页中
			buttonBar.Add(2, label);
			

			//将buttonBar添加到窗体
			this.Controls.Add(buttonBar);
		}

		void button_1_Click(object sender, EventArgs e)
		{
			//在button_1被点击后出现MessageBox信息框
			MessageBox.Show("我是ButtonBar中的按钮，我的名字是：" + button_1.Text);
		}
		void button_2_Click(object sender, EventArgs e)
		{
			//在button_2被点击后出现MessageBox信息框
			MessageBox.Show("我是ButtonBar中的按钮，我的名字是：" + button_2.Text);
		}
		/// <summary>
		/// e.Index is the page just selected, 0 to 2 for the three pages set up in the constructor.
		/// </summary>
		void buttonBar_Click(object sender, ButtonBar.TabEventArgs e)
		{
			//当切换页时，弹出MessageBox信息框
			MessageBox.Show("你选择了按钮" + e.Index,"ButtonBar");
		}
	}
}
