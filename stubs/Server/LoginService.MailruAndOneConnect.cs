// Stand-in for the game's login service, continued (GameServerStandIn.Login): registration and account linking with
// the player's Mail.ru or OneConnect account, the calls of the program's Mail.ru and OneConnect sign-in flows. A
// network's token is valid only if the network says whose it is: the service asks the network's web API (at the address
// UseNetwork gives), as it does for Odnoklassniki and Vkontakte; with no address given, no token of that network is valid.
// The request paths are not in the tree: they are named to fit, like the Odnoklassniki and Vkontakte ones.
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Server
{
    /// <summary>
    /// Calls: POST mailru/register/mobile ({accessToken, vid}) and oneconnect/register/mobile ({token}) give a login
    /// token for the network account's game account (made on its first registration, or the account it was linked to);
    /// POST mailru/connect/mobile ({sessionToken, accessToken, vid}) and oneconnect/connect/mobile ({sessionToken,
    /// token}) link the network account to the session's account, unless it already has an account of its own. A
    /// network account is kept like a device, under "network:user id"; a link counts against ConnectLimit.
    /// </summary>
    public sealed partial class LoginService
    {
        public const string Mailru = "mailru";
        public const string OneConnect = "oneconnect";

        private (int, object)? AnswerMailruOrOneConnect(string method, string path, JsonElement? request)
        {
            if (method != "POST")
            {
                return null;
            }
            switch (path)
            {
                case "mailru/register/mobile":
                    return RegisterWithNetworkToken(Mailru, Text(request, "accessToken"), Text(request, "vid"));
                case "oneconnect/register/mobile":
                    return RegisterWithNetworkToken(OneConnect, Text(request, "token"), null);
                case "mailru/connect/mobile":
                    return ConnectWithNetworkToken(Mailru, Text(request, "sessionToken"), Text(request, "accessToken"), Text(request, "vid"));
                case "oneconnect/connect/mobile":
                    return ConnectWithNetworkToken(OneConnect, Text(request, "sessionToken"), Text(request, "token"), null);
                default:
                    return null;
            }
        }

        /// <summary>Mail.ru's calls name the user (vid), which must be the token's; OneConnect's send the token alone.</summary>
        private (int, object) RegisterWithNetworkToken(string network, string accessToken, string userId)
        {
            if (string.IsNullOrEmpty(accessToken) || (network == Mailru && string.IsNullOrEmpty(userId)))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            var owner = OwnerOfNetworkToken(network, accessToken);
            if (owner == null || (userId != null && owner != userId))
            {
                return Error(400, NetworkTokenIsInvalid, "The network's token is not valid.");
            }

            var identity = network + ":" + owner;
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

        private (int, object) ConnectWithNetworkToken(string network, string sessionToken, string accessToken, string userId)
        {
            if (string.IsNullOrEmpty(sessionToken) || string.IsNullOrEmpty(accessToken) || (network == Mailru && string.IsNullOrEmpty(userId)))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            if (!_sessions.TryGetValue(sessionToken, out var session))
            {
                return Error(400, UserDoesNotExist, "User does not exist.");
            }
            var owner = OwnerOfNetworkToken(network, accessToken);
            if (owner == null || (userId != null && owner != userId))
            {
                return Error(400, NetworkTokenIsInvalid, "The network's token is not valid.");
            }

            var target = Final(session.Account);
            if (target.Blocked)
            {
                return Error(403, UserIsBlocked, "User is blocked.");
            }
            var identity = network + ":" + owner;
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

        /// <summary>
        /// The network's id of the user the token belongs to, as the network answers (Mail.ru: users.getInfo of the
        /// token's own user; OneConnect: the account service's userinfo); null when it does not know the token.
        /// </summary>
        private string OwnerOfNetworkToken(string network, string accessToken)
        {
            if (!_networkAddresses.TryGetValue(network, out var baseUrl))
            {
                return null;
            }
            var token = Uri.EscapeDataString(accessToken);
            var url = network == Mailru
                ? baseUrl + "www.appsmail.ru/platform/api?method=users.getInfo&session_key=" + token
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
                    if (network == Mailru)
                    {
                        return answer.ValueKind == JsonValueKind.Array && answer.GetArrayLength() > 0 && answer[0].TryGetProperty("uid", out var uid)
                            ? uid.ToString()
                            : null;
                    }
                    return answer.ValueKind == JsonValueKind.Object && answer.TryGetProperty("id", out var id) ? id.ToString() : null;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is JsonException)
            {
                return null;
            }
        }
    }
}
