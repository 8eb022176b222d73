using System;
using SF.Common.Settings;

namespace ApiCommunication.Network
{
    /// <summary>
    /// Joins the game server's address (setting server:base_url, read on every call) with the
    /// communicator's path and the method's path. A communicator with an absolute BaseUrl keeps it.
    /// Not registered any more: 083's UriResolver resolves the program's server calls, from the service
    /// paths that BRITEVEX.Network.ServerStageData takes from the same setting. Kept while callers read
    /// BaseUrlKey from here (137_App/src/Messaging/MessagingModule.cs).
    /// </summary>
    public class SettingsApiUriResolver : IApiUriResolver
    {
        public const string BaseUrlKey = "server:base_url";

        private readonly ApplicationSettingsProvider _settings;

        public SettingsApiUriResolver(ApplicationSettingsProvider settings)
        {
            _settings = settings;
        }

        public string Resolve(RpcAddress rpcAddress)
        {
            var communicatorUrl = rpcAddress.ServerCommunicator?.BaseUrl ?? string.Empty;
            if (Uri.IsWellFormedUriString(communicatorUrl, UriKind.Absolute))
            {
                return Join(communicatorUrl, rpcAddress.RpcMethod);
            }
            var baseUrl = _settings.GetString(BaseUrlKey);
            if (string.IsNullOrEmpty(baseUrl))
            {
                throw new InvalidOperationException($"No game server address: the setting {BaseUrlKey} is empty");
            }
            return Join(Join(baseUrl, communicatorUrl), rpcAddress.RpcMethod);
        }

        private static string Join(string left, string right)
        {
            if (string.IsNullOrEmpty(right))
            {
                return left;
            }
            return left.TrimEnd('/') + "/" + right.TrimStart('/');
        }
    }
}
