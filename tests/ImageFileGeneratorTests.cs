using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DibalImageDemoCSharp.Tests
{
	/// <summary>
	/// "ImageFileGenerator" with two scales, master 0 on a 7-inch display and master 2 on a 15-inch
	/// one, and the Save dialog answered with a register file in the test's folder.
	/// </summary>
	public class ImageFileGeneratorTests : FormTest
	{
		private readonly string register;

		public ImageFileGeneratorTests()
		{
			register = Path.Combine(folder, "register.txt");
			GenerateScales("2");
			Table("ImageScales").Rows[1]["ImgDisplaySize"] = "2";
		}

		/// <summary>
		/// Clicks "ImageFileGenerator", answers the Save dialog with the register file and returns
		/// whether an overwrite prompt came, which it answers OK.
		/// </summary>
		private bool GenerateFile()
		{
			bool prompted = false;
			Answer(dialog =>
			{
				foreach(Control control in dialog.Controls)
				{
					if(control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					{
						control.Text = register;
					}
				}
				Answer(prompt =>
				{
					prompted = true;
					ClickButton(prompt, "OK");
				});
				ClickButton(dialog, "Save");
			});
			Click("btnImagefileGenerator");
			return prompted;
		}

		/// <summary>
		/// The register file's lines, each cut before its pixels: displaySize;master;type;id;assignPlu;width;height.
		/// </summary>
		private string[] Records()
		{
			return File.ReadAllLines(register).Select(line => string.Join(";", line.Split(';').Take(7))).ToArray();
		}

		[Fact]
		public void ConcatenateAddsARecordForEachScale()
		{
			File.WriteAllText(register, "old record\n");
			SetImage(SaveImage("image.png"), "7", "0");

			Assert.False(GenerateFile());

			Assert.Equal(new string[] { "old record", "0;0;2;7;1;3;2", "2;2;2;7;1;3;2" }, Records());
		}

		[Fact]
		public void ReplaceAsksAndLeavesOnlyTheNewRecords()
		{
			File.WriteAllText(register, "old record\n");
			SetImage(SaveImage("image.png"), "7", "0");
			Field<RadioButton>("rdbReplace").Checked = true;

			Assert.True(GenerateFile());

			Assert.Equal(new string[] { "0;0;2;7;1;3;2", "2;2;2;7;1;3;2" }, Records());
		}

		[Fact]
		public void TheImageTypeGivesTheRecordsTypeAndAssignPlu()
		{
			string image = SaveImage("image.png");
			// ARTICLE/PLU, ARTICLE/ORDER and PUBLICITY, as the grid stores them.
			string[][] types = { new[] { "0", "2;7;1" }, new[] { "2", "2;7;0" }, new[] { "1", "1;7;0" } };
			foreach(string[] type in types)
			{
				File.Delete(register);
				SetImage(image, "7", type[0]);
				GenerateFile();
				Assert.Equal(new string[] { "0;0;" + type[1] + ";3;2", "2;2;" + type[1] + ";3;2" }, Records());
			}
		}

		[Fact]
		public void AScaleRowWithoutADisplaySizeIsWrittenAsSevenInch()
		{
			Table("ImageScales").Rows[1]["ImgDisplaySize"] = DBNull.Value;
			SetImage(SaveImage("image.png"), "7", "0");

			GenerateFile();

			Assert.Equal(new string[] { "0;0;2;7;1;3;2", "0;2;2;7;1;3;2" }, Records());
		}

		[Fact]
		public void AFailedFileLeavesBothButtonsEnabled()
		{
			SetImage(SaveImage("image.png"), "seven", "0");

			Assert.Throws<FormatException>(() => GenerateFile());

			Assert.True(Field<Button>("btnImageRegisterGenerator").Enabled);
			Assert.True(Field<Button>("btnImagefileGenerator").Enabled);
		}

		[Fact]
		public void AnImageRowWithAnEmptyPathWritesNoRecord()
		{
			File.WriteAllText(register, "old record\n");
			SetImage("", "7", "0");

			GenerateFile();

			Assert.Equal(new string[] { "old record" }, Records());
		}
	}
}
