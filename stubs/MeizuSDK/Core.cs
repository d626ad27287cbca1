// Stands in for the phone's devices (MeizuSDK.Core): each keeps its state, and what a device hands
// the program (a reading, an address, whether it accepts a call) is a member that a run can set.
using System;
using System.Collections.Generic;
using MeizuSDK.Presentation;

namespace MeizuSDK.Core
{
    public enum SipMode { RETURN_CARE_MULTI_LINE }

    /// <summary>The on-screen keyboard.</summary>
    public static class SipHelper
    {
        public static bool IsSipOpen { get; internal set; }
        public static void CloseSip() { IsSipOpen = false; }
    }

    public static class DeviceEnv
    {
        public static int HardwareVersion { get; set; } = 1;
    }

    public static class MotorVibrateAPI
    {
        public static bool IsVibrating { get; private set; }
        public static void SetVibrateOn(int duration, int interval) { IsVibrating = true; }
        public static void SetVibrateOff() { IsVibrating = false; }
    }

    public static class Bluetooth
    {
        public static bool CanOpen { get; set; } = true;
        public static bool IsOpen { get; private set; }
        public static string Address { get; set; } = "00:11:22:33:44:55";

        public static bool OpenBluetooth() { return IsOpen = CanOpen; }
        public static void CloseBluetooth() { IsOpen = false; }
    }

    public static class FlyModeSetting
    {
        public static bool IsOn { get; private set; }
        public static void SetFlyMode(IntPtr owner, bool on) { IsOn = on; }
    }

    public static class BackLightAPI
    {
        public static bool IsOn { get; private set; } = true;
        public static void OpenBackLight() { IsOn = true; }
        public static void CloseBackLight() { IsOn = false; }
    }

    public class GravityData
    {
        public double X, Y, Z;
    }

    public class GravitySensor
    {
        public static GravitySensor Instance { get; } = new GravitySensor();

        public GravityData Data { get; set; } = new GravityData { Z = -1 };
    }

    public enum IRSensorLevel { IR_UNIT_INVALID, IR_UNIT_HIGH, IR_UNIT_MIDDLE, IR_UNIT_LOW, IR_UNIT_MAX }

    /// <summary>The proximity sensor: a report reaches each registered window's WndProc with its message.</summary>
    public static class IRSensor
    {
        static readonly Dictionary<IntPtr, uint> windows = new Dictionary<IntPtr, uint>();
        static IRSensorLevel level;

        /// <summary>When set, the sensor refuses every call.</summary>
        public static bool Refuses { get; set; }
        public static bool IsOpen { get; private set; }

        public static bool Open() { return !Refuses && (IsOpen = true); }
        public static bool Close() { return !Refuses && !(IsOpen = false); }
        public static bool SetLevel(IRSensorLevel value) { if (!Refuses) level = value; return !Refuses; }
        public static IRSensorLevel GetLevel() { return level; }

        public static bool RegisterNotify(IntPtr hWnd, uint msg)
        {
            lock (windows) if (!Refuses) windows[hWnd] = msg;
            return !Refuses;
        }

        public static bool UnRegisterNotify(IntPtr hWnd)
        {
            lock (windows) return !Refuses && windows.Remove(hWnd);
        }

        /// <summary>What the sensor senses: 0 when nothing is near.</summary>
        public static void Report(uint value)
        {
            lock (windows)
                if (IsOpen)
                    foreach (var window in windows) Form.Post(window.Key, window.Value, 0, value);
        }
    }
}
