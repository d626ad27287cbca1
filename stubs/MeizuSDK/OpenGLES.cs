// Stands in for the phone's OpenGL ES renderer: no real OpenGL. It keeps EGL's objects and the GL state
// that the callers set, and a swap shows the colour the frame was cleared to in the window.
using System;
using System.Drawing;
using WF = System.Windows.Forms;

namespace MeizuSDK.Drawing.OpenGLES
{
    public struct EGLNativeDisplayType
    {
        internal IntPtr Value;
        public EGLNativeDisplayType(IntPtr value) { Value = value; }
    }

    public class EGLDisplay { internal bool Initialized; }
    public class EGLConfig { }
    public class EGLSurface { internal IntPtr Window; internal bool Destroyed; }
    public class EGLContext { public static readonly EGLContext None = null; internal bool Destroyed; }

    public static class egl
    {
        public const int DONT_CARE = -1, NONE = 0x3038, RED_SIZE = 0x3024, GREEN_SIZE = 0x3023, BLUE_SIZE = 0x3022,
            DEPTH_SIZE = 0x3025, STENCIL_SIZE = 0x3026, SURFACE_TYPE = 0x3033, WINDOW_BIT = 0x0004;

        /// <summary>When set, the display can't be initialized.</summary>
        public static bool Refuses { get; set; }

        public static EGLDisplay GetDisplay(EGLNativeDisplayType display) { return new EGLDisplay(); }

        public static bool Initialize(EGLDisplay display, out int major, out int minor)
        {
            major = 1;
            minor = 4;
            return display.Initialized = !Refuses;
        }

        public static bool ChooseConfig(EGLDisplay display, int[] attributes, EGLConfig[] configs, int size, out int found)
        {
            // The attributes are ignored, so one config matches whatever is asked, unlike EGL,
            // which filters by them.
            found = display.Initialized && size > 0 ? 1 : 0;
            if (found > 0) configs[0] = new EGLConfig();
            return display.Initialized;
        }

        public static EGLSurface CreateWindowSurface(EGLDisplay display, EGLConfig config, IntPtr window, int[] attributes)
        {
            return new EGLSurface { Window = window };
        }

        public static EGLContext CreateContext(EGLDisplay display, EGLConfig config, EGLContext share, int[] attributes)
        {
            return new EGLContext();
        }

        /// <summary>
        /// Every argument is ignored and this returns true, whereas EGL can fail to make a context
        /// current.
        /// </summary>
        public static bool MakeCurrent(EGLDisplay display, EGLSurface draw, EGLSurface read, EGLContext context) { return true; }

        public static bool SwapBuffers(EGLDisplay display, EGLSurface surface)
        {
            var window = WF.Control.FromHandle(surface.Window);
            if (window == null || surface.Destroyed) return false;
            using (var g = window.CreateGraphics()) g.Clear(gl2.Frame);
            return true;
        }

        public static bool DestroySurface(EGLDisplay display, EGLSurface surface) { if (surface != null) surface.Destroyed = true; return true; }
        public static bool DestroyContext(EGLDisplay display, EGLContext context) { if (context != null) context.Destroyed = true; return true; }
        public static bool Terminate(EGLDisplay display) { if (display != null) display.Initialized = false; return true; }
    }

    public static class gl2
    {
        public const int GL_LEQUAL = 0x0203, GL_DEPTH_TEST = 0x0B71, GL_BLEND = 0x0BE2, GL_DEPTH_BUFFER_BIT = 0x0100, GL_COLOR_BUFFER_BIT = 0x4000;

        static Color clearColor = Color.Black;
        /// <summary>The colour of the frame being drawn.</summary>
        internal static Color Frame = Color.Black;

        public static void glClearColor(float red, float green, float blue, float alpha)
        {
            // Alpha is dropped, and a component outside 0 to 1 makes Color.FromArgb throw, where
            // OpenGL ES clamps it.
            clearColor = Color.FromArgb((int)(red * 255), (int)(green * 255), (int)(blue * 255));
        }

        public static void glClear(int mask) { if ((mask & GL_COLOR_BUFFER_BIT) != 0) Frame = clearColor; }
        public static void glClearDepthf(float depth) { }
        public static void glDepthFunc(int func) { }
        public static void glEnable(int capability) { }
        public static void glViewport(int x, int y, int width, int height) { }
    }
}
