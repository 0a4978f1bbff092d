// The host example's command line: typed commands from standard input (or a file) drive the device.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;

namespace RENNOTIA.Player
{
	public static class Program
	{
		const string Usage = "commands: click <path> | hold <path> <seconds> | type <path> <text> | back | tap | referrer <text> | notification <id> | gui <label> | wait <seconds> | waitfor <path> [<seconds>] | screen | quit";

		public static int Main (string[] args)
		{
			string scene = "Scene.json";
			int sceneAt = Array.IndexOf(args, "--scene");
			if (sceneAt >= 0 && sceneAt + 1 < args.Length)
			{
				scene = args[sceneAt + 1];
				// Dropping the pair keeps the positional indexes below stable, e.g. ["--scene",
				// "S.json", "a"] becomes ["a"].
				args = args.Where((a, i) => i != sceneAt && i != sceneAt + 1).ToArray();
			}
			string root = AppContext.BaseDirectory;
			while (root != null && !Directory.Exists(Path.Combine(root, "assets"))) root = Path.GetDirectoryName(root);
			string assets = args.Length > 0 ? args[0] : Path.Combine(root ?? ".", "assets");
			string data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "rennotia-player");
			TextReader input = args.Length > 2 ? new StreamReader(args[2]) : Console.In;
			BlockingCollection<string> commands = new BlockingCollection<string>();
			// CompleteAdding at end of input lets the loop below stop once the queue drains.
			new Thread(() => { string line; while ((line = input.ReadLine()) != null) commands.Add(line); commands.CompleteAdding(); }) { IsBackground = true }.Start();
			Host host = new Host(assets, data, scene);
			Console.WriteLine(Usage);
			while (!host.Quit)
			{
				string command;
				if (!commands.TryTake(out command))
				{
					if (commands.IsCompleted) break;
					host.Frame();
					continue;
				}
				// At most three parts, so typed text keeps its spaces: "type a/b hello world"
				// gives ["type", "a/b", "hello world"].
				string[] words = command.Trim().Split(new[] { ' ' }, 3);
				try
				{
					switch (words[0])
					{
						case "click": host.Click(words[1]); break;
						case "hold": host.Hold(words[1], float.Parse(words[2])); break;
						case "type": host.Type(words[1], words.Length > 2 ? words[2] : ""); break;
						case "back": host.Back(); break;
						case "tap": host.Tap(); break;
						// Takes everything after "referrer ", which is nine characters.
						case "referrer": host.Referrer(words.Length > 1 ? command.Trim().Substring(9) : ""); break;
						case "notification": host.Notification(int.Parse(words[1])); break;
						case "gui": host.Gui(command.Trim().Substring(4)); break;
						case "wait": host.Wait(float.Parse(words[1])); break;
						case "waitfor": if (!host.WaitFor(words[1], words.Length > 2 ? float.Parse(words[2]) : 30f)) Console.WriteLine("error: nothing at " + words[1]); break;
						case "screen": Console.Write(host.Screen()); break;
						case "quit": UnityEngine.Application.Quit(); return 0;
						case "": break;
						default: Console.WriteLine(Usage); break;
					}
				}
				catch (Exception e)
				{
					// Bad numbers or missing objects are reported, and the loop goes on.
					Console.WriteLine("error: " + e.Message);
				}
			}
			return 0;
		}
	}
}
