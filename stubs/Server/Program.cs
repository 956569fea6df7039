// Stand-in for the game's server/CDN (the real one cannot be had here): the console entry.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// dotnet run --project stubs/Server [PORT]: serves until killed or standard input closes. Without
    /// a port argument the port comes from ServerConfig.Host in src/Resources/Config.json (looked
    /// for upward from the current folder, then from the program's), else 18080.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : ConfiguredPort();
            GameServer server = new GameServer();
            server.Start(port);
            Console.WriteLine("stand-in server on http://127.0.0.1:" + server.Port + "/");
            while (Console.In.ReadLine() != null)
            {
            }
            server.Stop();
        }

        private static int ConfiguredPort()
        {
            string config = FindUpward(Directory.GetCurrentDirectory()) ?? FindUpward(AppContext.BaseDirectory);
            if (config != null)
            {
                string host = (string)JObject.Parse(File.ReadAllText(config)).SelectToken("ServerConfig.Host");
                Uri uri;
                if (Uri.TryCreate(host, UriKind.Absolute, out uri))
                {
                    return uri.Port;
                }
            }
            return 18080;
        }

        private static string FindUpward(string folder)
        {
            for (DirectoryInfo d = new DirectoryInfo(folder); d != null; d = d.Parent)
            {
                string path = Path.Combine(d.FullName, "src", "Resources", "Config.json");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }
    }
}
