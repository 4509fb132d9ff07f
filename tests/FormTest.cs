using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DibalImageDemoCSharp;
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

		protected FormTest()
		{
			form.Show();
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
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
	}
}
