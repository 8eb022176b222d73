// Stand-in for the game's login service, continued (GameServerStandIn.Login): registration and account linking with
// the player's Mail.ru or OneConnect account, the calls of the program's Mail.ru and OneConnect sign-in flows. A
// network's token is valid only if the network says whose it is: the service asks the network's web API (at the address
// UseNetwork gives), as it does for Odnoklassniki and Vkontakte; with no address given, no token of that network is valid.
// The request paths are not in the tree: they are named to fit, like the Odnoklassniki and Vkontakte ones.
using System.Text.Json;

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
                    return RegisterWithNetwork(Mailru, Text(request, "accessToken"), Text(request, "vid"));
                case "oneconnect/register/mobile":
                    return RegisterWithNetwork(OneConnect, Text(request, "token"), null);
                case "mailru/connect/mobile":
                    return ConnectWithNetwork(Mailru, Text(request, "sessionToken"), Text(request, "accessToken"), Text(request, "vid"));
                case "oneconnect/connect/mobile":
                    return ConnectWithNetwork(OneConnect, Text(request, "sessionToken"), Text(request, "token"), null);
                default:
                    return null;
            }
        }
    }
}
