// Stand-in for the game's server: runs GameServerStandIn on its own, at the address of the setting
// server:base_url (settings.json, copied from Game/settings.json, or GAME_SETTING_server_base_url), and
// serves until Ctrl+C, or until Enter when run in a terminal.
using System;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace Server.Host
{
    public static class Program
    {
        public static void Main()
        {
            using (var server = GameServerStandIn.Start(BaseUrl()))
            {
                Console.WriteLine($"Game server stand-in listening on {server.BaseUrl}");
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                if (!Console.IsInputRedirected)
                {
                    Console.ReadLine();
                    stop.Set();
                }
                stop.Wait();
            }
        }

        private static string BaseUrl()
        {
            var overridden = Environment.GetEnvironmentVariable("GAME_SETTING_server_base_url");
            if (overridden != null)
            {
                return overridden;
            }
            var path = Path.Combine(AppContext.BaseDirectory, "settings.json");
            return JsonDocument.Parse(File.ReadAllText(path)).RootElement.GetProperty("server:base_url").GetString();
        }
    }
}
