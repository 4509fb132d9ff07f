using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Xunit.Sdk;
using Xunit.v3;

[assembly: Parallelization(Mode = ParallelMode.None)]

namespace DibalImageDemoCSharp.Tests
{
	/// <summary>
	/// Drives the real Form1 as the program does: shown, with its controls and DataSet reached by
	/// reflection.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected readonly Form1 form = new Form1();
		protected readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		protected FormTest()
		{
			form.Show();
		}

		public virtual void Dispose()
		{
			form.Close();
			form.Dispose();
			Directory.Delete(folder, true);
		}

		protected T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		protected DataTable Table(string name)
		{
			return Field<DataSet>("ds").Tables[name];
		}

		protected void Click(string button)
		{
			Field<Button>(button).PerformClick();
		}

		protected void GenerateScales(string count)
		{
			Field<TextBox>("txtImgNScales").Text = count;
			Click("btnImgGenerateScales");
		}

		protected void SetImage(string path, string id, string type)
		{
			DataRow row = Table("Images").Rows[0];
			row["ImgPath"] = path;
			row["ImgId"] = id;
			row["ImgType"] = type;
		}

		/// <summary>
		/// Saves a 3 x 2 image in the test's folder, as a BMP or a PNG by the name's extension.
		/// </summary>
		protected string SaveImage(string name)
		{
			string path = Path.Combine(folder, name);
			using(Bitmap bitmap = new Bitmap(3, 2))
			{
				bitmap.Save(path, name.EndsWith(".bmp") ? ImageFormat.Bmp : ImageFormat.Png);
			}
			return path;
		}

		/// <summary>
		/// Starts a timer that hands the next window to open, a message box or a file dialog, to
		/// answer, which must close it. The timer ends with the test.
		/// </summary>
		protected void Answer(Action<Form> answer)
		{
			int open = Application.OpenForms.Count;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if(form.IsDisposed)
				{
					timer.Stop();
				}
				else if(Application.OpenForms.Count > open)
				{
					timer.Stop();
					answer(Application.OpenForms[open]);
				}
			};
			timer.Start();
		}

		protected static void ClickButton(Form window, string text)
		{
			foreach(Control control in window.Controls)
			{
				if(control is Button && control.Text == text)
				{
					((Button)control).PerformClick();
					return;
				}
			}
		}
	}
}
