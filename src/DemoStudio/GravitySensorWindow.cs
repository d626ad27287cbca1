/*
 * Shows live gravity-sensor readings: a timer started in the constructor reads the sensor's X, Y
 * and Z every 100 ms into a label, and disposing the window releases the timer.
 */
using MeizuSDK.Core;
using MeizuSDK.Presentation;
using System.Drawing;
using System.Threading;

namespace Demo
{
    internal class GravitySensorWindow : DemoWindowBase
    {
        private Timer timer;
        private Label label = new Label();

        public GravitySensorWindow()
        {
            label.Location = new Point(10, 80);
            this.Controls.Add(label);

            // Due time 0 fires the first reading at once, then every 100 ms until the timer is
            // disposed.
            timer = new Timer(new TimerCallback(OnTimer), null, 0, 100/*ms*/);
        }

        private void OnTimer(object state)
        {
            GravityData gd = GravitySensor.Instance.Data;
            label.Text = string.Format("X = {0}, Y = {1}, Z = {2}", gd.X, gd.Y, gd.Z);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the timer first stops further scheduled label updates before the base
            // class disposes the window.
            if (timer != null)
            {
                timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
