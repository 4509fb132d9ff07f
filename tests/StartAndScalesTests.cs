/*
 * Checks the form's start-up captions, how the scale grid is generated from the count box, and how
 * the image and folder check boxes switch between the two inputs.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DibalImageDemoCSharp.Tests
{
	public class StartAndScalesTests : FormTest
	{
		[Fact]
		public void StartShowsTheFileVersions()
		{
			Assert.Equal("DibalImageDemoC# v1.0.0.0", form.Text);
			Assert.Equal("ImageSDK v 1.0.0.2", Field<Label>("lblVersion").Text);
			Assert.Equal("DibalImage.dll v1.0.0.3", Field<Label>("lblDibalImageVersion").Text);
		}

		[Fact]
		public void GenerateScalesByButtonAndByEnter()
		{
			GenerateScales("3");
			DataTable scales = Table("ImageScales");
			Assert.Equal(3, scales.Rows.Count);
			for(int i = 0; i < 3; i++)
			{
				DataRow row = scales.Rows[i];
				Assert.Equal(new object[] { (2 * i).ToString(), "0", "192.168.1." + (i + 1), "3000", "0", "0" }, row.ItemArray);
			}

			TextBox count = Field<TextBox>("txtImgNScales");
			// OnKeyUp is protected, so reflection raises the key event; any key but Return leaves
			// the three rows, and Return regenerates five.
			MethodInfo onKeyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
			count.Text = "5";
			onKeyUp.Invoke(count, new object[] { new KeyEventArgs(Keys.A) });
			Assert.Equal(3, scales.Rows.Count);
			onKeyUp.Invoke(count, new object[] { new KeyEventArgs(Keys.Return) });
			Assert.Equal(5, scales.Rows.Count);
			// The fifth row's master is 2 x 4.
			Assert.Equal("8", scales.Rows[4]["ImgMasterAddress"]);
		}

		[Fact]
		public void AnEmptyOrNonNumericCountOnlyClearsAndDeleteEmpties()
		{
			DataTable scales = Table("ImageScales");
			foreach(string count in new string[] { "", "x2" })
			{
				GenerateScales("2");
				// An empty or non-numeric count clears the two earlier rows and adds none.
				GenerateScales(count);
				Assert.Empty(scales.Rows);
			}
			GenerateScales("2");
			Click("btnImgDeleteScales");
			Assert.Empty(scales.Rows);
		}

		[Fact]
		public void TheImageAndFolderBoxesActAsOneSwitch()
		{
			CheckBox file = Field<CheckBox>("chkImageFile");
			CheckBox folder = Field<CheckBox>("chkImageFolder");
			AssertFileMode(true);

			folder.Checked = true;
			Assert.False(file.Checked);
			AssertFileMode(false);

			folder.Checked = false;
			Assert.True(file.Checked);
			AssertFileMode(true);

			// Unchecking either box checks the other, so one of the two stays checked.
			file.Checked = false;
			Assert.True(folder.Checked);
			AssertFileMode(false);
		}

		private void AssertFileMode(bool fileMode)
		{
			// File mode enables the image grid, label3 and groupBox13, while folder mode enables
			// the folder grid and label4 instead.
			Assert.Equal(fileMode, Field<DataGridView>("grvImages").Enabled);
			Assert.Equal(fileMode, Field<Label>("label3").Enabled);
			Assert.Equal(fileMode, Field<GroupBox>("groupBox13").Enabled);
			Assert.Equal(!fileMode, Field<DataGridView>("grvImageFolder").Enabled);
			Assert.Equal(!fileMode, Field<Label>("label4").Enabled);
		}
	}
}
