// The start: starts the stand-in server on the settings' port, loads the title through its setup, then runs frames and the commands read from standard input.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Application.persistentDataPath = Path.Combine(Environment.CurrentDirectory, "savedata");
			var server = new Server.GameServer();
			server.Start(new Uri((string)JObject.Parse(File.ReadAllText(Path.Combine(Resources.Folder, "Config.json")))["ServerConfig"]["Host"]).Port);
			Commands.Server = server;
			Scenes.Register();
			if (Array.IndexOf(args, "2d") >= 0) Engine.SceneSetups["HomeScene"] = Scenes.Home2D;
			UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
			Engine.Frame();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					if (!Commands.Execute(line, Console.Out)) break;
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
		}
	}
}
