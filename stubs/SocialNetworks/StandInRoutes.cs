// Stand-in for the device's name resolution towards the social networks' services: a request for a host of Mail.ru,
// Odnoklassniki or Vkontakte goes to that network's stand-in, at the address of the setting social:<network>:base_url
// (the host is kept as the first path segment: https://api.vk.com/method/users.get -> {base_url}api.vk.com/method/users.get).
// With the setting unset the request goes out unchanged. The device's web view and HTTP stack both ask it.
using System;
using System.Linq;
using SF.Common.Settings;

namespace SocialNetworks
{
    public static class StandInRoutes
    {
        public const string MailRuSetting = "social:mailru:base_url";
        public const string OdnoklassnikiSetting = "social:odnoklassniki:base_url";
        public const string VkontakteSetting = "social:vkontakte:base_url";

        private static readonly Tuple<string, string[]>[] Networks =
        {
            Tuple.Create(MailRuSetting, new[] { "connect.mail.ru", "www.appsmail.ru", "appsmail.ru" }),
            Tuple.Create(OdnoklassnikiSetting, new[] { "connect.ok.ru", "api.ok.ru", "oauth.mycdn.me" }),
            Tuple.Create(VkontakteSetting, new[] { "oauth.vk.com", "api.vk.com" }),
        };

        private static readonly Lazy<ApplicationSettingsProvider> Settings =
            new Lazy<ApplicationSettingsProvider>(ApplicationSettingsProvider.FromProgramFolder);

        /// <summary>The address a request for the URL goes to (the fragment stays with the caller).</summary>
        public static Uri Route(Uri uri)
        {
            if (uri == null || !uri.IsAbsoluteUri)
                return uri;
            var network = Networks.FirstOrDefault(n => n.Item2.Contains(uri.Host, StringComparer.OrdinalIgnoreCase));
            var baseUrl = network == null ? null : Settings.Value.GetString(network.Item1);
            if (string.IsNullOrEmpty(baseUrl))
                return uri;
            return new Uri(baseUrl.TrimEnd('/') + "/" + uri.Host.ToLowerInvariant() + uri.PathAndQuery);
        }
    }
}
