using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// Form1 tests share one display and one WinForms driver, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace smask.Tests
{
	/// <summary>
	/// Runs Form1 as Main does and drives its private controls and handlers by their names.
	/// </summary>
	static class FormDriver
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		static FormDriver()
		{
			// Mono's file dialog falls back on the desktop folder when its last folder is gone: give it one that exists.
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", System.IO.Path.GetTempPath());
		}

		public static void Run(Action<Form1> steps)
		{
			Exception error = null;
			Form1 form = new Form1();
			form.Shown += delegate
			{
				try
				{
					steps(form);
				}
				catch(Exception e)
				{
					error = e;
				}
				form.Close();
			};
			Application.Run(form);
			if(error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		public static T Get<T>(Form1 form, string name)
		{
			return (T)typeof(Form1).GetField(name, Private).GetValue(form);
		}

		public static void Call(Form1 form, string handler)
		{
			try
			{
				typeof(Form1).GetMethod(handler, Private).Invoke(form, new object[] {form, EventArgs.Empty});
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		public static cMask Mask(Form1 form)
		{
			return Get<cMask>(form, "mask");
		}

		/// <summary>
		/// Calls a file menu handler and answers its dialog: types fileName and clicks button
		/// ("Open", "Save" or "Cancel"). Returns the texts of the dialog's combo boxes as shown.
		/// </summary>
		public static string[] Dialog(Form1 form, string handler, string fileName, string button)
		{
			string[] shown = null;
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				timer.Stop();
				Form dialog = Application.OpenForms[1];
				try
				{
					System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
					ComboBox name = null;
					Button answer = null;
					foreach(Control c in All(dialog))
					{
						if(c is ComboBox)
						{
							texts.Add(c.Text);
							if(c.Text == "" && name == null)
							{
								name = (ComboBox)c;
							}
						}
						if(c is Button && c.Text == button)
						{
							answer = (Button)c;
						}
					}
					shown = texts.ToArray();
					name.Text = fileName;
					answer.PerformClick();
				}
				catch(Exception)
				{
					dialog.Close();
				}
			};
			timer.Start();
			Call(form, handler);
			timer.Dispose();
			return shown;
		}

		static System.Collections.Generic.IEnumerable<Control> All(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				yield return c;
				foreach(Control d in All(c))
				{
					yield return d;
				}
			}
		}

		public static int Grey(Bitmap bmp, int x, int y)
		{
			return bmp.GetPixel(x, y).G;
		}
	}
}
