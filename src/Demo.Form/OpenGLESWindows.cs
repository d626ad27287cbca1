/*
 * EglWindow hosts an OpenGL ES render loop in a form. The constructor binds an EGL display,
 * surface and context to the window, sets default GL state and calls SetupScene. Each paint draws,
 * swaps buffers and clears, then queues UpdateScene on the thread pool; when the worker finishes,
 * it invalidates the window, which drives the next paint. OnClosing stops that loop and releases
 * the EGL objects. OpenGLESWindow overrides none of the scene hooks.
 */
using System;
using MeizuSDK.Core;
using MeizuSDK.Presentation;
using MeizuSDK.Drawing.OpenGLES;
using System.Threading;

namespace Demo
{
	abstract class EglWindow : DemoWindowBase
	{
		private EGLDisplay _display;
		private EGLSurface _surface;
		private EGLContext _context;

		private float lastUpdate;
		private int isUpdating;
		private bool isClosing;

		public EglWindow()
			: base()
		{
			InitializeDisplay();
			InitializeOpenGL();

			SetupScene();
		}

		private void InitializeDisplay()
		{
			try
			{
				_display = egl.GetDisplay(new EGLNativeDisplayType(GetDC()));
				int major, minor;
				if (!egl.Initialize(_display, out major, out minor)) { throw new InvalidOperationException("Unable to initialize display."); }

				var configs = new EGLConfig[10];
				// Attribute list of name and value pairs ended by NONE. It asks for a 16-bit color
				// buffer split 5, 6 and 5, a 16-bit depth buffer, window surfaces and any stencil
				// size.
				var attrs = new int[]{
				 egl.RED_SIZE, 5,
				 egl.GREEN_SIZE, 6,
				 egl.BLUE_SIZE, 5,
				 egl.DEPTH_SIZE, 16,
				 egl.SURFACE_TYPE, egl.WINDOW_BIT,
				 egl.STENCIL_SIZE, egl.DONT_CARE,
				 egl.NONE, egl.NONE
			  };
				int foundConfigs;
				if (!egl.ChooseConfig(_display, attrs, configs, configs.Length, out foundConfigs) || foundConfigs < 1)
				{
					throw new InvalidOperationException("Unable to choose config.");
				}
				// Up to ten matching configs can come back; only the first is used.
				var config = configs[0];

				// Create window surface
				_surface = egl.CreateWindowSurface(_display, config, this.Handle, null);

				// Create GL ES context
				_context = egl.CreateContext(_display, config, EGLContext.None, null);

				// Make the context current
				egl.MakeCurrent(_display, _surface, _surface, _context);
			}
			catch
			{
				// Any failure in the try block lands here, including the exceptions thrown above
				// for initialization and config choice.
				MessageBox.Show("Unable to initialize application so exiting");
				this.Close();
			}
		}

		private void InitializeOpenGL()
		{
			gl2.glClearColor(.0f, .0f, .0f, .5f);
			gl2.glClearDepthf(1);
			gl2.glDepthFunc(gl2.GL_LEQUAL);
			gl2.glEnable(gl2.GL_DEPTH_TEST);
			gl2.glEnable(gl2.GL_BLEND);
		}

		#region Windows Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			RunDrawScene();

			egl.SwapBuffers(_display, _surface);
			// Clearing right after the swap prepares the back buffer, so the next DrawScene starts
			// on a cleared color and depth buffer.
			gl2.glClear(gl2.GL_COLOR_BUFFER_BIT | gl2.GL_DEPTH_BUFFER_BIT);

			RunUpdateScene();
		}

		private void RunDrawScene()
		{
			var rect = ClientRectangle;
			gl2.glViewport(rect.Left, rect.Top, rect.Width, rect.Height);
			DrawScene();
		}

		private void RunUpdateScene()
		{
			// The flag lets only one update be queued at a time. A paint that arrives while an
			// update is running skips queuing another.
			if (Interlocked.CompareExchange(ref isUpdating, 1, 0) == 1) return;
			ThreadPool.QueueUserWorkItem(delegate(object async)
			{
				try
				{
					var time = System.Environment.TickCount / 1000F;
					var deltaTime = 0F;

					// The first update gets a delta of 0 because lastUpdate starts at 0. Later
					// updates get the seconds between runs: tick counts of 5000 and 5250 give 5.0
					// and 5.25, so a delta of 0.25.
					if (lastUpdate > 0)
						deltaTime = (time - lastUpdate);

					lastUpdate = time;
					UpdateScene(deltaTime);
				}
				finally
				{
					Interlocked.Decrement(ref isUpdating);
					// Invalidate schedules the next OnPaint, which closes the loop. It is skipped
					// once closing has begun, and a window disposed in between only raises the
					// caught ObjectDisposedException.
					if (!isClosing)
					{
						try { Invalidate(); }
						catch (ObjectDisposedException) { }
					}
				}
			});
		}

		/// <summary>
		/// Left empty so the form draws no background over the GL frame.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Set before the EGL objects are released, so a running worker stops invalidating.
			// Release order is surface, context, then display, and any failure throws before
			// base.OnClosing runs.
			isClosing = true;

			if (!egl.DestroySurface(_display, _surface))
				throw new Exception("Error while destroying surface.");

			if (!egl.DestroyContext(_display, _context))
				throw new Exception("Error while destroying context.");

			if (!egl.Terminate(_display))
				throw new Exception("Error while terminating display.");

			base.OnClosing(e);
		}
		#endregion

		protected virtual void SetupScene() { }
		protected virtual void UpdateScene(float secondsSinceLastUpdate) { }
		protected virtual void DrawScene() { }
	}
}

namespace Demo
{
	class OpenGLESWindow : EglWindow
	{
	}
}
