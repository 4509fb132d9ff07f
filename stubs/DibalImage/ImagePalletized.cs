// Stand-in for the DibalImage library, which is outside code that can't be had here. It holds only
// the members that Form1 calls. Each image is palletized to a fixed 256-colour palette (3 bits red,
// 3 bits green, 2 bits blue, one byte a pixel) and becomes one text record,
// masterAddress;type;id;assignPlu;width;height;pixels, with two hex digits a pixel, row by row.
// The send calls write the record to each scale over TCP and read its one-line answer; the file
// generator writes it, behind the display size, as one line of an image register file.
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DibalImage
{
	public struct DibalImageStruct
	{
		public string path;
		public int type;
		public int id;
		public int assignPlu;

		public DibalImageStruct(string path, int type, int id, int assignPlu)
		{
			this.path = path;
			this.type = type;
			this.id = id;
			this.assignPlu = assignPlu;
		}
	}

	public class ImagePalletized
	{
		public class DibalScale
		{
			internal int masterAddress;
			internal string ipAddress;
			internal int rxPort;

			// The transmit port, model, reserved fields, group and user data are accepted and not used.
			public DibalScale(int masterAddress, string ipAddress, int txPort, int rxPort, string model, string reserved, string reserved2, int group, string userData)
			{
				this.masterAddress = masterAddress;
				this.ipAddress = ipAddress;
				this.rxPort = rxPort;
			}
		}

		// The three trailing integers of the send calls are accepted and not used.
		public static string SendImagetoSingleScale(DibalScale scale, int type, int id, string path, int assignPlu, int p1, int p2, int p3)
		{
			return SendImagetoMultiScales(new DibalScale[] { scale }, 1, type, id, path, assignPlu, p1, p2, p3);
		}

		public static string SendImagetoMultiScales(DibalScale[] scales, int count, int type, int id, string path, int assignPlu, int p1, int p2, int p3)
		{
			return Send(scales, count, type, new int[] { id }, new string[] { path }, assignPlu);
		}

		public static string SendMultiImagestoSingleScale(DibalScale scale, int type, string folder, int assignPlu, int p1, int p2, int p3)
		{
			return SendMultiImagestoMultiScales(new DibalScale[] { scale }, 1, type, folder, assignPlu, p1, p2, p3);
		}

		/// <summary>
		/// Sends every .bmp, .png, .jpg or .gif file of the folder whose name is a number, which is
		/// the image's id.
		/// </summary>
		public static string SendMultiImagestoMultiScales(DibalScale[] scales, int count, int type, string folder, int assignPlu, int p1, int p2, int p3)
		{
			string[] files;
			try
			{
				files = Directory.GetFiles(folder);
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
			Array.Sort(files);
			int[] ids = new int[files.Length];
			int n = 0;
			foreach(string file in files)
			{
				string extension = Path.GetExtension(file).ToLowerInvariant();
				if((extension == ".bmp" || extension == ".png" || extension == ".jpg" || extension == ".gif") &&
					int.TryParse(Path.GetFileNameWithoutExtension(file), out ids[n]))
				{
					files[n++] = file;
				}
			}
			Array.Resize(ref files, n);
			Array.Resize(ref ids, n);
			return Send(scales, count, type, ids, files, assignPlu);
		}

		/// <summary>
		/// Writes the image's record as one line of fileName, behind the display size. append 1 adds
		/// the line to the file and 0 starts the file anew. An image that can't be read writes
		/// nothing, and its error is returned.
		/// </summary>
		public static string ImageFileGeneratorBytes(int masterAddress, int type, int id, string path, string fileName, int append, int assignPlu, int displaySize)
		{
			try
			{
				string line = displaySize + ";" + masterAddress + ";" + Record(type, id, path, assignPlu) + Environment.NewLine;
				if(append == 1)
				{
					File.AppendAllText(fileName, line);
				}
				else
				{
					File.WriteAllText(fileName, line);
				}
				return string.Empty;
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Sends each image to the first count scales, one connection for each record, and returns
		/// a line for each scale and image: its address, then its answer or the error.
		/// </summary>
		private static string Send(DibalScale[] scales, int count, int type, int[] ids, string[] paths, int assignPlu)
		{
			string[] records = new string[paths.Length];
			string[] errors = new string[paths.Length];
			for(int i = 0; i < paths.Length; i++)
			{
				try
				{
					records[i] = Record(type, ids[i], paths[i], assignPlu);
				}
				catch(Exception ex)
				{
					errors[i] = ex.Message;
				}
			}

			StringBuilder result = new StringBuilder();
			for(int s = 0; s < count; s++)
			{
				for(int i = 0; i < paths.Length; i++)
				{
					string answer = errors[i];
					if(answer == null)
					{
						try
						{
							using(TcpClient client = new TcpClient(scales[s].ipAddress, scales[s].rxPort))
							{
								NetworkStream stream = client.GetStream();
								byte[] line = Encoding.ASCII.GetBytes(scales[s].masterAddress + ";" + records[i] + "\n");
								stream.Write(line, 0, line.Length);
								answer = new StreamReader(stream, Encoding.ASCII).ReadLine();
							}
						}
						catch(Exception ex)
						{
							answer = ex.Message;
						}
					}
					result.AppendLine(scales[s].ipAddress + ":" + scales[s].rxPort + " " + answer);
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// The record after the master address: type;id;assignPlu;width;height;pixels.
		/// </summary>
		private static string Record(int type, int id, string path, int assignPlu)
		{
			using(Bitmap bitmap = new Bitmap(path))
			{
				StringBuilder record = new StringBuilder(type + ";" + id + ";" + assignPlu + ";" + bitmap.Width + ";" + bitmap.Height + ";");
				for(int y = 0; y < bitmap.Height; y++)
				{
					for(int x = 0; x < bitmap.Width; x++)
					{
						Color colour = bitmap.GetPixel(x, y);
						record.Append(((colour.R & 0xE0) | ((colour.G & 0xE0) >> 3) | (colour.B >> 6)).ToString("X2"));
					}
				}
				return record.ToString();
			}
		}
	}
}
