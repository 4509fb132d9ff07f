using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DibalImageDemoCSharp.Tests
{
	/// <summary>
	/// "Send Images" with the scale stand-in answering on this machine's ports.
	/// </summary>
	public class SendImagesTests : FormTest
	{
		private Process scales;

		public override void Dispose()
		{
			scales.Kill();
			base.Dispose();
		}

		/// <summary>
		/// Starts the stand-in on a free port for each scale and points a generated scale row, with
		/// the given display size, at each port.
		/// </summary>
		private int[] StartScales(params string[] displaySizes)
		{
			int[] ports = new int[displaySizes.Length];
			for(int i = 0; i < ports.Length; i++)
			{
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				ports[i] = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
			}
			ProcessStartInfo start = new ProcessStartInfo("mono", "ScaleStandIn.exe " + string.Join(" ", ports));
			start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			scales = Process.Start(start);
			Assert.StartsWith("Listening", NextScaleLine());

			GenerateScales(ports.Length.ToString());
			for(int i = 0; i < ports.Length; i++)
			{
				DataRow row = Table("ImageScales").Rows[i];
				row["ImgIpAddress"] = "127.0.0.1";
				row["ImgReceptionPortRx"] = ports[i].ToString();
				row["ImgDisplaySize"] = displaySizes[i];
			}
			return ports;
		}

		private string NextScaleLine()
		{
			Task<string> line = scales.StandardOutput.ReadLineAsync();
			Assert.True(line.Wait(10000), "the scale printed nothing");
			return line.Result;
		}

		/// <summary>
		/// Clicks "Send Images" and returns the text of the message box that it shows.
		/// </summary>
		private string SendImages()
		{
			string text = null;
			Answer(box =>
			{
				// The message box's text is read from its private msgbox_text field, and closing
				// the box lets the click return.
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.Close();
			});
			Click("btnImageRegisterGenerator");
			return text;
		}

		[Fact]
		public void SendOneImageToTwoSevenInchScalesAndATwelveInchOne()
		{
			int[] ports = StartScales("0", "0", "1");
			SetImage(SaveImage("image.png"), "7", "0");

			string message = SendImages();

			for(int i = 0; i < 3; i++)
			{
				// Master addresses come from the generated rows as 0, 2 and 4, and image type 0 is
				// sent as type 2 with assignPlu 1.
				Assert.Equal("port " + ports[i] + ": master " + 2 * i + ", id 7, type 2, assignPlu 1, 3x2", NextScaleLine());
			}
			Assert.Equal(string.Join(Environment.NewLine, ports.Select(port => "127.0.0.1:" + port + " OK")), message.Trim());
		}

		[Fact]
		public void AScaleRowWithoutADisplaySizeIsSentToAsASevenInchScale()
		{
			int[] ports = StartScales("0", "0");
			Table("ImageScales").Rows[1]["ImgDisplaySize"] = DBNull.Value;
			SetImage(SaveImage("image.png"), "7", "0");

			SendImages();

			Assert.Equal("port " + ports[0] + ": master 0, id 7, type 2, assignPlu 1, 3x2", NextScaleLine());
			Assert.Equal("port " + ports[1] + ": master 2, id 7, type 2, assignPlu 1, 3x2", NextScaleLine());
		}

		[Fact]
		public void AFailedSendLeavesBothButtonsEnabled()
		{
			StartScales("0");
			SetImage(SaveImage("image.png"), "seven", "0");

			Assert.Throws<FormatException>(() => Click("btnImageRegisterGenerator"));

			Assert.True(Field<Button>("btnImageRegisterGenerator").Enabled);
			Assert.True(Field<Button>("btnImagefileGenerator").Enabled);
		}

		[Fact]
		public void SendAFolderOfNumberedImages()
		{
			int[] ports = StartScales("2");
			SaveImage("5.png");
			SaveImage("9.bmp");
			Field<CheckBox>("chkImageFolder").Checked = true;
			DataRow row = Table("ImageFolder").Rows[0];
			row["ImgPathFolder"] = folder;
			row["ImgTypeFolder"] = "1";

			SendImages();

			// The folder's files are sent in sorted order, so id 5 comes before id 9.
			Assert.Equal("port " + ports[0] + ": master 0, id 5, type 1, assignPlu 0, 3x2", NextScaleLine());
			Assert.Equal("port " + ports[0] + ": master 0, id 9, type 1, assignPlu 0, 3x2", NextScaleLine());
		}

		[Fact]
		public void AnImageRowWithAnEmptyPathSendsNothing()
		{
			StartScales("0");
			SetImage("", "7", "0");

			Assert.Equal("", SendImages());
		}
	}
}
