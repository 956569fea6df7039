// The start: loads the title through its setup, then runs frames and the commands read from standard input.
using System;
using System.IO;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Application.persistentDataPath = Path.Combine(Environment.CurrentDirectory, "savedata");
			Scenes.Register();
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
