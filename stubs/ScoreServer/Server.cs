/*
 * Stand-in for the score board server: listens on 127.0.0.1 and answers the game's POST to
 * /unity/games/getscore.aspx (arriving through http_proxy, the full URL in its request line) with
 * the records of a text file, best score first, joined by "######"; "NA" when there are none.
 * A record a line: score##name##stars##character##uid##countrycode##country##date.
 * Usage: ScoreServer FILE PORT
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ScoreServer
{
	public static class Server
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: ScoreServer FILE PORT");
				return 2;
			}
			TcpListener listener = Start(args[0], int.Parse(args[1]));
			Console.WriteLine("score board on " + listener.LocalEndpoint + ", records from " + args[0]);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>Listens on 127.0.0.1:port (0 for a free port) until the listener is stopped.</summary>
		public static TcpListener Start(string file, int port)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient client;
					try { client = await listener.AcceptTcpClientAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Handle(client, file));
				}
			});
			return listener;
		}

		static void Handle(TcpClient client, string file)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				int length = 0;
				for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
					if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
				reader.ReadBlock(new char[length], 0, length);
				bool found = request.Length > 1 && request[0] == "POST" && request[1].EndsWith("/unity/games/getscore.aspx");
				byte[] body = Encoding.UTF8.GetBytes(found ? Answer(file) : "not found");
				string head = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
					+ body.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
			}
		}

		/// <summary>The file's records, best score first, joined by "######"; "NA" when there are none.</summary>
		static string Answer(string file)
		{
			string[] records = File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Trim().Length > 0)
				.OrderByDescending(l => int.Parse(l.Substring(0, l.IndexOf("##", StringComparison.Ordinal)))).ToArray() : new string[0];
			return records.Length > 0 ? string.Join("######", records) : "NA";
		}
	}
}
