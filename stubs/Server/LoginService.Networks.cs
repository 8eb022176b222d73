// Stand-in for the game's login service, continued (GameServerStandIn.Login): registration and account linking with
// the player's Odnoklassniki or Vkontakte account, the calls 071 and 072 make. A network's token is valid only if the
// network says whose it is: the service asks the network's web API (at the address UseNetwork gives), as the real
// service does; with no address given, no token of that network is valid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Server
{
    /// <summary>
    /// Calls: POST odnoklassniki/register/mobile ({accessToken, uid}) and vkontakte/register/mobile ({accessToken,
    /// userSnId}) give a login token for the network account's game account (made on its first registration, or the
    /// account it was linked to); POST odnoklassniki/connect/mobile ({sessionToken, okAccessToken, uid}) and
    /// vkontakte/connect/mobile ({sessionToken, accessToken, userSnId}) link the network account to the session's
    /// account, unless it already has an account of its own. A network account is kept like a device, under
    /// "network:user id"; a link counts against ConnectLimit.
    /// </summary>
    public sealed partial class LoginService
    {
        public const string Odnoklassniki = "odnoklassniki";
        public const string Vkontakte = "vkontakte";

        // Registration service codes (the client's Odnoklassniki and Vkontakte register and connect processors).
        private const string NetworkTokenIsInvalid = "10101";
        private const string UserDoesNotExist = "10106";
        private const string UserReachedConnectLimit = "10107";
        private const string AlreadyConnectedToDifferentAccount = "10200";

        private static readonly HttpClient NetworkClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private readonly Dictionary<string, string> _networkAddresses = new Dictionary<string, string>();

        /// <summary>Where the network's web services are (like a network stand-in's BaseUrl): its tokens are checked there.</summary>
        public void UseNetwork(string network, string baseUrl)
        {
            lock (_lock)
            {
                _networkAddresses[network] = baseUrl.TrimEnd('/') + "/";
            }
        }

        /// <summary>A network's registration: the token must be the named user's (OneConnect names none: the token's owner is the user).</summary>
        private (int, object) RegisterWithNetwork(string network, string accessToken, string userId)
        {
            if (string.IsNullOrEmpty(accessToken) || (network != OneConnect && string.IsNullOrEmpty(userId)))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            var owner = NetworkUserOfToken(network, accessToken);
            if (owner == null || (userId != null && owner != userId))
            {
                return Error(400, NetworkTokenIsInvalid, "The network's token is not valid.");
            }
            return LoginTokenFor(network + ":" + owner);
        }

        /// <summary>A login token for the account of the identity (made on its first registration), unless it is blocked.</summary>
        private (int, object) LoginTokenFor(string identity)
        {
            var known = AccountOfDevice(identity);
            var account = Final(known ?? NewAccount(identity));
            if (account.Blocked)
            {
                return Error(403, UserIsBlocked, "User is blocked.");
            }
            var loginToken = NewToken("lt");
            _loginTokens[loginToken] = account;
            return (200, new { loginToken, firstRegistration = known == null, code = "0" });
        }

        private (int, object) ConnectWithNetwork(string network, string sessionToken, string accessToken, string userId)
        {
            if (string.IsNullOrEmpty(sessionToken) || string.IsNullOrEmpty(accessToken) || (network != OneConnect && string.IsNullOrEmpty(userId)))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            if (!_sessions.TryGetValue(sessionToken, out var session))
            {
                return Error(400, UserDoesNotExist, "User does not exist.");
            }
            var owner = NetworkUserOfToken(network, accessToken);
            if (owner == null || (userId != null && owner != userId))
            {
                return Error(400, NetworkTokenIsInvalid, "The network's token is not valid.");
            }
            return Link(session, network + ":" + owner);
        }

        /// <summary>Links the identity to the session's account, unless it is blocked, the identity has an account of its own or the links are used up.</summary>
        private (int, object) Link(Session session, string identity)
        {
            var target = Final(session.Account);
            if (target.Blocked)
            {
                return Error(403, UserIsBlocked, "User is blocked.");
            }
            var linked = AccountOfDevice(identity);
            if (linked != null)
            {
                return Final(linked) == target ? (204, null) : Error(400, AlreadyConnectedToDifferentAccount, "Already connected to another account.");
            }
            if (target.Links >= ConnectLimit)
            {
                return Error(400, UserReachedConnectLimit, "User reached connect limit.");
            }

            _devices[identity] = target;
            target.Links++;
            return (204, null);
        }

        private static string NetworkUserField(string network) => network == Odnoklassniki ? "uid" : "userSnId";

        /// <summary>
        /// The network's id of the user the token belongs to, as the network answers (Mail.ru: users.getInfo of the token's
        /// own user; OneConnect: the account service's userinfo); null when it does not know the token.
        /// </summary>
        private string NetworkUserOfToken(string network, string accessToken)
        {
            if (!_networkAddresses.TryGetValue(network, out var baseUrl))
            {
                return null;
            }
            var token = Uri.EscapeDataString(accessToken);
            var url = network == Odnoklassniki ? baseUrl + "api.ok.ru/fb.do?method=users.getCurrentUser&access_token=" + token
                : network == Vkontakte ? baseUrl + "api.vk.com/method/users.get?access_token=" + token
                : network == Mailru ? baseUrl + "www.appsmail.ru/platform/api?method=users.getInfo&session_key=" + token
                : baseUrl + "userinfo?token=" + token;
            try
            {
                using (var response = NetworkClient.GetAsync(url).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    var answer = JsonDocument.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult()).RootElement;
                    if (network == Odnoklassniki)
                    {
                        return answer.ValueKind == JsonValueKind.Object && answer.TryGetProperty("uid", out var uid) ? uid.ToString() : null;
                    }
                    if (network == Mailru)
                    {
                        return answer.ValueKind == JsonValueKind.Array && answer.GetArrayLength() > 0 && answer[0].TryGetProperty("uid", out var mailruUid)
                            ? mailruUid.ToString()
                            : null;
                    }
                    if (network == OneConnect)
                    {
                        return answer.ValueKind == JsonValueKind.Object && answer.TryGetProperty("id", out var owner) ? owner.ToString() : null;
                    }
                    return answer.ValueKind == JsonValueKind.Object && answer.TryGetProperty("response", out var users)
                        && users.ValueKind == JsonValueKind.Array && users.GetArrayLength() > 0 && users[0].TryGetProperty("id", out var id)
                        ? id.ToString()
                        : null;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is JsonException)
            {
                return null;
            }
        }
    }
}
