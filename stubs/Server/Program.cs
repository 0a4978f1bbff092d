// Stand-in for the game server and download server: the console program that runs it until standard input closes or a signal.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace RENNOTIA.Server
{
	public static class Program
	{
		/// <summary>
		/// Arguments: [port] [--min-version N]; the port is 8090 when absent.
		/// </summary>
		public static int Main(string[] args)
		{
			int port = 8090;
			int minimumVersion = 0;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--min-version" && i + 1 < args.Length)
				{
					minimumVersion = int.Parse(args[++i]);
				}
				else if (!int.TryParse(args[i], out port))
				{
					Console.Error.WriteLine("usage: Server [port] [--min-version N]");
					return 2;
				}
			}

			GameServer server = new GameServer { MinimumVersion = minimumVersion, Log = Console.Out };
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
