// Stand-in for the game server and download server: the console program that runs it until standard input closes or a signal.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace RENNOTIA.Server
{
	public static class Program
	{
		/// <summary>
		/// Arguments: [port] [--min-version N] [--assets folder] [--no-auto-login] [--socket-download] [--purchases N];
		/// the port is 8090 when absent, the assets folder the first "assets" found upwards from the program.
		/// </summary>
		public static int Main(string[] args)
		{
			int port = 8090;
			int minimumVersion = 0;
			string assets = null;
			bool autoLogin = true;
			bool socketDownload = false;
			int purchases = 0;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--min-version" && i + 1 < args.Length)
				{
					minimumVersion = int.Parse(args[++i]);
				}
				else if (args[i] == "--assets" && i + 1 < args.Length)
				{
					assets = args[++i];
				}
				else if (args[i] == "--no-auto-login")
				{
					autoLogin = false;
				}
				else if (args[i] == "--socket-download")
				{
					socketDownload = true;
				}
				else if (args[i] == "--purchases" && i + 1 < args.Length)
				{
					purchases = int.Parse(args[++i]);
				}
				else if (!int.TryParse(args[i], out port))
				{
					Console.Error.WriteLine("usage: Server [port] [--min-version N] [--assets folder] [--no-auto-login] [--socket-download] [--purchases N]");
					return 2;
				}
			}

			GameServer server = new GameServer { MinimumVersion = minimumVersion, NewPlayerPurchases = purchases, Log = Console.Out, AssetsPath = assets };
			server.GameSettings["auto_login"] = autoLogin;
			server.GameSettings["use_socket_download"] = socketDownload;
			server.Start(port);
			Console.WriteLine("Game server listening on " + server.BaseAddress);

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};
			using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, context =>
			{
				context.Cancel = true;
				stop.Set();
			}))
			{
				Thread input = new Thread(() =>
				{
					while (Console.In.ReadLine() != null)
					{
					}
					stop.Set();
				});
				input.IsBackground = true;
				input.Start();
				stop.WaitOne();
			}
			server.Stop();
			Console.WriteLine("Game server stopped");
			return 0;
		}
	}
}
