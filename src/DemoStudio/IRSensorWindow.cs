/*
 * Demonstrates the infrared sensor switching the backlight. The constructor opens the sensor and
 * registers this window to receive WM_MZ_IRSENSOR. WndProc turns the backlight on when that
 * message carries an lParam of 0 and off otherwise. The button alternates between two actions:
 * unregistering and closing the sensor, or reopening it, registering again, setting the high level
 * and reporting the level read back. OnClosing unregisters the window when the close is not
 * cancelled.
 */
using System;
using System.ComponentModel;
using MeizuSDK.Core;
using MeizuSDK.Presentation;

namespace Demo
{
    class IRSensorWindow : DemoWindowBase
    {
        /// <summary>
        /// RegisterNotify receives this id and WndProc tests for it, so both places must keep using
        /// this constant.
        /// </summary>
        private const uint WM_MZ_IRSENSOR = 10002u;

        Button btnIrSensor = new Button();

        public IRSensorWindow()
        {
            IRSensor.Open();
            IRSensor.RegisterNotify(this.HWnd, WM_MZ_IRSENSOR);

            btnIrSensor.Location = new System.Drawing.Point(20, 50);
            btnIrSensor.Width = 280;
            btnIrSensor.Text = "关闭红外感应";
            btnIrSensor.Click += new EventHandler(btnIrSensor_Click);

            this.Controls.Add(btnIrSensor);
        }

        void btnIrSensor_Click(object sender, EventArgs e)
        {
            // The button's text is the only on/off state. It must match the string set in the
            // constructor and below, or every click takes the reopen branch.
            if (btnIrSensor.Text == "关闭红外感应")
            {
                btnIrSensor.Text = "打开红外感应";

                if (!IRSensor.UnRegisterNotify(this.HWnd))
                {
                    MessageBox.Show("注销红外感应消息失败！", "警告");
                }

                if (!IRSensor.Close())
                {
                    MessageBox.Show("关闭红外感应失败！", "警告");
                }
            }
            else
            {
                btnIrSensor.Text = "关闭红外感应";

                if (!IRSensor.Open())
                {
                    MessageBox.Show("打开红外感应失败！", "警告");
                }

                if (!IRSensor.RegisterNotify(this.HWnd, WM_MZ_IRSENSOR))
                {
                    MessageBox.Show("注册红外感应消息失败！", "警告");
                }

                if (!IRSensor.SetLevel(IRSensorLevel.IR_UNIT_HIGH))
                {
                    MessageBox.Show("设置红外感应等级失败！", "警告");
                }

                // Reads the level back after setting it. Each listed level shows its name, and any
                // other value shows nothing.
                IRSensorLevel level = IRSensor.GetLevel();
                switch (level)
                {
                    case IRSensorLevel.IR_UNIT_INVALID:
                        {
                            MessageBox.Show("红外探测等级：无", "消息");

                        } break;
                    case IRSensorLevel.IR_UNIT_HIGH:
                        {
                            MessageBox.Show("红外探测等级：高", "消息");

                        } break;
                    case IRSensorLevel.IR_UNIT_MIDDLE:
                        {
                            MessageBox.Show("红外探测等级：中", "消息");

                        } break;
                    case IRSensorLevel.IR_UNIT_LOW:
                        {
                            MessageBox.Show("红外探测等级：低", "消息");

                        } break;
                    case IRSensorLevel.IR_UNIT_MAX:
                        {
                            MessageBox.Show("红外探测等级：最大", "消息");

                        } break;
                    default: break;
                }               
            }
        }

        protected override void WndProc(uint message, uint wParam, uint lParam)
        {
            if (message == WM_MZ_IRSENSOR)
            {
                // 点亮背光
                if (lParam == 0)
                {
                    // 开启背光
                    BackLightAPI.OpenBackLight();
                }
                else // 红外感应
                {
                    // 关闭背光
                    BackLightAPI.CloseBackLight();
                }
            }

            // The base handler runs for every message, including WM_MZ_IRSENSOR.
            base.WndProc(message, wParam, lParam);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // If the close was cancelled the window stays open, so notifications remain
            // registered.
            if (!e.Cancel)
            {
                IRSensor.UnRegisterNotify(this.HWnd);
            }
        }
    }
}
