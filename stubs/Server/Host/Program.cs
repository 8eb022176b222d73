// Stand-in for the game's server: runs GameServerStandIn on its own, at the address of the setting
// server:base_url (settings.json, copied from Game/settings.json, or GAME_SETTING_server_base_url), with the social
// networks' stand-ins (Mail.ru, Odnoklassniki, Vkontakte, OneConnect) at the addresses of their settings
// social:<network>:base_url, the login service told of each; serves until Ctrl+C, or until Enter when run in a terminal.
using System;
using System.IO;
using System.Text.Json;
using System.Threading;
using SocialNetworks;

namespace Server.Host
{
    public static class Program
    {
        public static void Main()
        {
            using (var server = GameServerStandIn.Start(Setting("server:base_url")))
            using (var mailru = MailRuStandIn.Start(Setting("social:mailru:base_url")))
            using (var odnoklassniki = OdnoklassnikiStandIn.Start(Setting("social:odnoklassniki:base_url")))
            using (var vkontakte = VkontakteStandIn.Start(Setting("social:vkontakte:base_url")))
            using (var oneConnect = OneConnectStandIn.Start(Setting("social:oneconnect:base_url")))
            {
                server.Login.UseNetwork(LoginService.Mailru, mailru.BaseUrl);
                server.Login.UseNetwork(LoginService.Odnoklassniki, odnoklassniki.BaseUrl);
                server.Login.UseNetwork(LoginService.Vkontakte, vkontakte.BaseUrl);
                server.Login.UseNetwork(LoginService.OneConnect, oneConnect.BaseUrl);
                Console.WriteLine($"Game server stand-in listening on {server.BaseUrl}");
                Console.WriteLine($"Social network stand-ins: Mail.ru {mailru.BaseUrl}, Odnoklassniki {odnoklassniki.BaseUrl}, " +
                                  $"Vkontakte {vkontakte.BaseUrl}, OneConnect {oneConnect.BaseUrl}");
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

        private static string Setting(string key)
        {
            var overridden = Environment.GetEnvironmentVariable("GAME_SETTING_" + key.Replace(':', '_'));
            if (overridden != null)
            {
                return overridden;
            }
            var path = Path.Combine(AppContext.BaseDirectory, "settings.json");
            return JsonDocument.Parse(File.ReadAllText(path)).RootElement.GetProperty(key).GetString();
        }
    }
}
