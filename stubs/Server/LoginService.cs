// Stand-in for the game's login service, part of the server stand-in (GameServerStandIn.Login): the accounts it
// stores and the device registration, login, refresh, "me" and device connect calls, answered from them with the
// server codes that the client's response processors map. Only tokens it issued are valid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Web;

namespace Server
{
    /// <summary>
    /// Calls (paths at the server's root): POST register/android (a device's guest account: made on its first
    /// registration, found again after), POST login (a login token from registration), POST refresh (a refresh token
    /// from login or refresh; each is used once), GET me?sessionToken= (the session's user and session ids), POST
    /// secure/android/connect|forceLink?sessionToken= (link the device's account to the session's account).
    /// A device is known by its udid, or its guid without one; its guest account, once linked to another account,
    /// signs in to that account. Tests set the rules: Block a user, ConnectLimit (the links an account may take),
    /// MinimumClientVersion; OpenSession signs in an account of another device, as a sign-in elsewhere would.
    /// </summary>
    public sealed partial class LoginService
    {
        // Login service codes (the client's BaseLoginAndRefreshResponseProcessor).
        private const string InvalidRequestParams = "10100";
        private const string UserIsBlocked = "10102";
        private const string InvalidToken = "10104";
        private const string UnsupportedClientVersion = "10108";

        // Registration and connect codes (the client's standalone register and connect response processors).
        private const int BadRequest = -400;
        private const int CouldntGenerateDeviceId = -186005;
        private const int UserStatusIsInactive = -186002;
        private const string LinkWithAlreadyDeletedUser = "-186010";
        private const string LinkWithPreviousLinkedUser = "-186011";
        private const string MergeWithAlreadyDeletedUser = "-186012";
        private const string MergeLimitWasReached = "-186013";
        private const string MergeUserToItself = "-186014";

        private readonly object _lock = new object();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _devices = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _loginTokens = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _refreshTokens = new Dictionary<string, Account>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private int _nextUserId = 1000;

        /// <summary>How many other accounts' devices an account may take in (connect or force-link).</summary>
        public int ConnectLimit { get; set; } = 3;

        /// <summary>When set, a login or refresh from an older client version (like "1.2.3") is refused.</summary>
        public string MinimumClientVersion { get; set; }

        /// <summary>The user's logins, refreshes and registrations are refused from now on.</summary>
        public void Block(string userId)
        {
            lock (_lock)
            {
                _accounts[userId].Blocked = true;
            }
        }

        /// <summary>
        /// Registers the device with this udid (making its account on the first time) and logs it in; returns the
        /// account's user id and a session token.
        /// </summary>
        public (string UserId, string SessionToken) OpenSession(string deviceId)
        {
            lock (_lock)
            {
                var account = Final(AccountOfDevice("udid:" + deviceId) ?? NewAccount("udid:" + deviceId));
                return (account.UserId, NewSession(account).SessionToken);
            }
        }

        internal bool TryAnswer(string method, string path, string query, string body, out int status, out string answer)
        {
            lock (_lock)
            {
                var request = Parse(body);
                var sessionToken = HttpUtility.ParseQueryString(query ?? string.Empty)["sessionToken"];
                (int Status, object Body)? reply = null;
                switch ($"{method} {path}")
                {
                    case "POST register/android":
                        reply = Register(request);
                        break;
                    case "POST login":
                        reply = Login(request);
                        break;
                    case "POST refresh":
                        reply = Refresh(request);
                        break;
                    case "GET me":
                        reply = Me(sessionToken);
                        break;
                    case "POST secure/android/connect":
                        reply = Connect(sessionToken, request, false);
                        break;
                    case "POST secure/android/forceLink":
                        reply = Connect(sessionToken, request, true);
                        break;
                    case "POST odnoklassniki/register/mobile":
                    case "POST vkontakte/register/mobile":
                        var network = path.Split('/')[0];
                        reply = RegisterWithNetwork(network, Text(request, "accessToken"), Text(request, NetworkUserField(network)));
                        break;
                    case "POST odnoklassniki/connect/mobile":
                    case "POST vkontakte/connect/mobile":
                        network = path.Split('/')[0];
                        reply = ConnectWithNetwork(network, Text(request, "sessionToken"),
                            Text(request, network == Odnoklassniki ? "okAccessToken" : "accessToken"), Text(request, NetworkUserField(network)));
                        break;
                }

                reply = reply ?? AnswerFacebookOrApple(method, path, request);
                reply = reply ?? AnswerMailruOrOneConnect(method, path, request);
                status = reply?.Status ?? 0;
                answer = reply?.Body == null ? null : JsonSerializer.Serialize(reply.Value.Body);
                return reply.HasValue;
            }
        }

        private (int, object) Register(JsonElement? request)
        {
            if (request == null || string.IsNullOrEmpty(Text(request, "clientTypeName")))
            {
                return (400, new { code = BadRequest, message = "Invalid request parameters." });
            }
            var deviceId = DeviceId(request);
            if (deviceId == null)
            {
                return (400, new { code = CouldntGenerateDeviceId, message = "Couldn't generate device id with passed params." });
            }

            var guest = AccountOfDevice(deviceId);
            var firstRegistration = guest == null;
            var account = Final(guest ?? NewAccount(deviceId));
            if (account.Blocked)
            {
                return (403, new { code = UserStatusIsInactive, message = "User status is inactive." });
            }
            var loginToken = NewToken("lt");
            _loginTokens[loginToken] = account;
            return (firstRegistration ? 201 : 200, new { loginToken, firstRegistration, code = 0, uuid = account.UserId });
        }

        private (int, object) Login(JsonElement? request)
        {
            var loginToken = Text(request, "loginToken");
            if (string.IsNullOrEmpty(loginToken) || string.IsNullOrEmpty(Text(request, "clientType")))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            if (!_loginTokens.TryGetValue(loginToken, out var account))
            {
                return Error(400, InvalidToken, "Invalid token.");
            }
            return SessionFor(account, request);
        }

        private (int, object) Refresh(JsonElement? request)
        {
            var refreshToken = Text(request, "refreshToken");
            if (string.IsNullOrEmpty(refreshToken) || string.IsNullOrEmpty(Text(request, "clientType")))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            if (!_refreshTokens.TryGetValue(refreshToken, out var account))
            {
                return Error(400, InvalidToken, "Invalid token.");
            }
            _refreshTokens.Remove(refreshToken);
            return SessionFor(account, request);
        }

        private (int, object) SessionFor(Account account, JsonElement? request)
        {
            account = Final(account);
            if (account.Blocked)
            {
                return Error(403, UserIsBlocked, "User is blocked.");
            }
            if (!IsSupported(Text(request, "clientVersion")))
            {
                return Error(400, UnsupportedClientVersion, "Unsupported client version.");
            }
            var session = NewSession(account);
            var refreshToken = NewToken("rt");
            _refreshTokens[refreshToken] = account;
            return (200, new { sessionToken = session.SessionToken, refreshToken });
        }

        private (int, object) Me(string sessionToken)
        {
            if (sessionToken == null || !_sessions.TryGetValue(sessionToken, out var session))
            {
                return Error(400, InvalidToken, "Invalid token.");
            }
            return (200, new { userId = session.Account.UserId, sessionId = session.SessionId });
        }

        private (int, object) Connect(string sessionToken, JsonElement? request, bool force)
        {
            if (sessionToken == null || !_sessions.TryGetValue(sessionToken, out var session))
            {
                return Error(401, InvalidToken, "Invalid session token.");
            }
            var deviceId = DeviceId(request);
            if (deviceId == null)
            {
                return (400, new { code = CouldntGenerateDeviceId.ToString(), message = "Couldn't generate device id with passed params." });
            }

            var target = Final(session.Account);
            var guest = AccountOfDevice(deviceId) ?? NewAccount(deviceId);
            if (Final(guest) == target)
            {
                return Error(400, MergeUserToItself, "Merge to itself.");
            }
            if (guest.Blocked)
            {
                return force ? Error(400, MergeWithAlreadyDeletedUser, "Merge with blocked user.") : Error(400, LinkWithAlreadyDeletedUser, "Link with blocked user.");
            }
            if (!force && guest.LinkedTo != null)
            {
                return Error(400, LinkWithPreviousLinkedUser, "Already linked to another user.");
            }
            if (target.Links >= ConnectLimit)
            {
                return Error(400, MergeLimitWasReached, "Reached merge limit.");
            }

            guest.LinkedTo = target;
            target.Links++;
            return (204, null);
        }

        private bool IsSupported(string clientVersion)
        {
            if (string.IsNullOrEmpty(MinimumClientVersion))
            {
                return true;
            }
            return Version.TryParse(clientVersion, out var version) && version >= Version.Parse(MinimumClientVersion);
        }

        /// <summary>The device's own (guest) account, made on its first registration.</summary>
        private Account AccountOfDevice(string deviceId) => _devices.TryGetValue(deviceId, out var account) ? account : null;

        /// <summary>The account that a linked account now signs in to.</summary>
        private static Account Final(Account account)
        {
            while (account.LinkedTo != null)
            {
                account = account.LinkedTo;
            }
            return account;
        }

        private Account NewAccount(string deviceId)
        {
            var account = new Account((_nextUserId++).ToString());
            _accounts[account.UserId] = account;
            _devices[deviceId] = account;
            return account;
        }

        private Session NewSession(Account account)
        {
            var session = new Session(account, Guid.NewGuid().ToString("N"), NewToken("st"));
            _sessions[session.SessionToken] = session;
            return session;
        }

        private static string NewToken(string kind) => kind + "-" + Guid.NewGuid().ToString("N");

        private static (int, object) Error(int status, string code, string message) => (status, new { code, message });

        private static string DeviceId(JsonElement? request)
        {
            var udid = Text(request, "udid");
            var guid = Text(request, "guid");
            return !string.IsNullOrEmpty(udid) ? "udid:" + udid : !string.IsNullOrEmpty(guid) ? "guid:" + guid : null;
        }

        private static JsonElement? Parse(string body)
        {
            try
            {
                var root = JsonDocument.Parse(string.IsNullOrEmpty(body) ? "null" : body).RootElement;
                return root.ValueKind == JsonValueKind.Object ? root : (JsonElement?)null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static string Text(JsonElement? request, string field) =>
            request.HasValue && request.Value.TryGetProperty(field, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;

        private sealed class Account
        {
            public Account(string userId)
            {
                UserId = userId;
            }

            public string UserId { get; }
            public bool Blocked { get; set; }
            public Account LinkedTo { get; set; }
            public int Links { get; set; }
        }

        private sealed class Session
        {
            public Session(Account account, string sessionId, string sessionToken)
            {
                Account = account;
                SessionId = sessionId;
                SessionToken = sessionToken;
            }

            public Account Account { get; }
            public string SessionId { get; }
            public string SessionToken { get; }
        }
    }
}
