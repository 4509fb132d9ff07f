// Stand-in for the scales, which are devices and are not rebuilt. It listens on 127.0.0.1 on each
// port given on its command line, 3000 when none is given, and reads image record lines,
// masterAddress;type;id;assignPlu;width;height;pixels, with two hex digits a pixel. It checks that
// each record parses and holds width x height pixels, prints one line for each image and answers
// OK. A record that fails the check gets ERROR and the reason.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ScaleStandIn
{
	class Program
	{
		static void Main(string[] args)
		{
			if(args.Length == 0)
			{
				args = new string[] { "3000" };
			}
			foreach(string port in args)
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
				listener.Start();
				new Thread(() => Listen(listener, port)).Start();
			}
			Console.WriteLine("Listening on 127.0.0.1 port " + string.Join(", ", args));
		}

		static void Listen(TcpListener listener, string port)
		{
			while(true)
			{
				using(TcpClient client = listener.AcceptTcpClient())
				{
					try
					{
						StreamReader reader = new StreamReader(client.GetStream());
						StreamWriter writer = new StreamWriter(client.GetStream());
						writer.NewLine = "\n";
						writer.AutoFlush = true;
						string line;
						while((line = reader.ReadLine()) != null)
						{
							writer.WriteLine(Check(port, line));
						}
					}
					catch(IOException)
					{
						// The sender dropped the connection; wait for the next one.
					}
				}
			}
		}

		static string Check(string port, string line)
		{
			string[] fields = line.Split(';');
			if(fields.Length != 7)
			{
				return "ERROR 7 fields expected, " + fields.Length + " received";
			}
			int[] values = new int[6];
			for(int i = 0; i < 6; i++)
			{
				if(!int.TryParse(fields[i], out values[i]))
				{
					return "ERROR field " + (i + 1) + " is not a number";
				}
			}
			string pixels = fields[6];
			if(pixels.Length != values[4] * values[5] * 2)
			{
				return "ERROR " + values[4] * values[5] + " pixels expected, " + pixels.Length / 2.0 + " received";
			}
			for(int i = 0; i < pixels.Length; i += 2)
			{
				byte pixel;
				if(!byte.TryParse(pixels.Substring(i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out pixel))
				{
					return "ERROR pixel " + i / 2 + " is not two hex digits";
				}
			}
			Console.WriteLine("port " + port + ": master " + values[0] + ", id " + values[2] + ", type " + values[1] + ", assignPlu " + values[3] + ", " + values[4] + "x" + values[5]);
			return "OK";
		}
	}
}
