// Stand-in for Vkontakte's sign-in (oauth.vk.com, implicit grant: the token comes back in the redirect's fragment) and
// web API (api.vk.com/method/<name>, answers wrapped in {"response":...} or {"error":...}), answering 119's client from
// the player's account and friends a test registers. A token is accepted only if this stand-in issued it and it has
// not expired (otherwise error 5, "User authorization failed"); a wall post needs the wall scope.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SocialNetworks
{
    public sealed class VkontakteStandIn : SocialNetworkStandIn
    {
        private const long WallScope = 8192;

        /// <summary>Vkontakte's scope names and their bits, as the sign-in page's scope mask carries them.</summary>
        public static readonly IReadOnlyDictionary<string, long> Scopes = new Dictionary<string, long>
        {
            ["notify"] = 1, ["friends"] = 2, ["photos"] = 4, ["audio"] = 8, ["video"] = 16, ["stories"] = 64, ["pages"] = 128,
            ["status"] = 1024, ["notes"] = 2048, ["messages"] = 4096, ["wall"] = WallScope, ["ads"] = 32768, ["offline"] = 65536,
            ["docs"] = 131072, ["groups"] = 262144, ["notifications"] = 524288, ["stats"] = 1048576, ["email"] = 4194304,
            ["market"] = 134217728
        };

        private VkontakteStandIn(string baseUrl)
            : base(baseUrl)
        {
        }

        /// <summary>Starts a stand-in at baseUrl, or on a free port when null; point the app at it with the setting social:vkontakte:base_url.</summary>
        public static VkontakteStandIn Start(string baseUrl = null) => new VkontakteStandIn(baseUrl);

        private int _signIns;

        /// <summary>How many times the player went through the sign-in page and got a token.</summary>
        public int SignIns
        {
            get { lock (Sync) return _signIns; }
        }

        protected override StandInResponse Answer(StandInRequest request)
        {
            if (request.Path == "oauth.vk.com/authorize")
                return Authorize(request);
            if (request.Path == "oauth.vk.com/blank.html")
                return Page(string.Empty);
            const string methods = "api.vk.com/method/";
            if (request.Path.StartsWith(methods, StringComparison.Ordinal))
                return Api(request.Path.Substring(methods.Length), request);
            return NotFound(request.Path);
        }

        /// <summary>The player signs in and allows the scope asked for, less what the account declines.</summary>
        private StandInResponse Authorize(StandInRequest request)
        {
            var player = Player;
            if (player == null)
                return LoginPage("VK");
            long.TryParse(request["scope"], out var asked);
            var declined = player.Declines.Where(Scopes.ContainsKey).Aggregate(0L, (mask, name) => mask | Scopes[name]);
            var token = IssueToken(player, new[] { (asked & ~declined).ToString() }, request["client_id"]);
            lock (Sync)
                _signIns++;
            return Redirect($"{request["redirect_uri"]}#access_token={token.AccessToken}&expires_in={token.ExpiresInSeconds}" +
                            $"&user_id={player.Id}&state={Uri.EscapeDataString(request["state"] ?? string.Empty)}");
        }

        private StandInResponse Api(string method, StandInRequest request)
        {
            var token = ValidToken(request["access_token"]);
            if (token == null)
                return Error(5, "User authorization failed: invalid access_token (4).");
            var me = token.Account;
            var granted = long.Parse(token.Scopes.Single());
            switch (method)
            {
                case "users.get":
                    var ids = request["user_ids"];
                    var users = ids == null ? new[] { me } : ids.Split(',').Select(id => FindAccount(me, id)).Where(a => a != null);
                    return Response(new JArray(users.Select(UserJson)));
                case "account.getProfileInfo":
                    return Response(new JObject { ["first_name"] = me.FirstName, ["last_name"] = me.LastName, ["sex"] = Sex(me) });
                case "friends.get":
                    return Response(Items(me.Friends.Select(f => (JToken)UserJson(f)).ToList()));
                case "apps.getFriendsList":
                    // "request": friends who play, for app requests; "invite": friends who do not, for invitations.
                    var playing = request["type"] == "request";
                    var friends = me.Friends.Where(f => f.UsesApp == playing).ToList();
                    return Response(Items(request["extended"] == "1"
                        ? friends.Select(f => (JToken)new JObject { ["id"] = long.Parse(f.Id), ["first_name"] = f.FirstName, ["last_name"] = f.LastName }).ToList()
                        : friends.Select(f => (JToken)long.Parse(f.Id)).ToList()));
                case "account.getAppPermissions":
                    return Response(granted);
                case "wall.post":
                    if ((granted & WallScope) == 0)
                        return Error(15, "Access denied: no access to call this method");
                    var post = RecordPost(me, new Dictionary<string, string>
                    {
                        ["owner_id"] = request["owner_id"] ?? me.Id,
                        ["message"] = request["message"],
                        ["attachments"] = request["attachments"]
                    });
                    return Response(new JObject { ["post_id"] = long.Parse(post.Id) });
                case "apps.sendRequest":
                    if (FindAccount(me, request["user_id"]) == null)
                        return Error(100, "One of the parameters specified was missing or invalid: user_id");
                    RecordInvite(me, request["user_id"]);
                    return Response(long.Parse(NextId(string.Empty)));
                default:
                    return Error(3, "Unknown method passed.");
            }
        }

        private static JObject UserJson(SocialAccount account)
        {
            var json = new JObject
            {
                ["id"] = long.Parse(account.Id),
                ["first_name"] = account.FirstName,
                ["last_name"] = account.LastName,
                ["nickname"] = account.Nick ?? string.Empty,
                ["sex"] = Sex(account),
                ["online"] = account.Online ? 1 : 0
            };
            if (account.City != null)
                json["city"] = new JObject { ["id"] = 1, ["title"] = account.City };
            if (account.Country != null)
                json["country"] = new JObject { ["id"] = 1, ["title"] = account.Country };
            if (account.PictureUrl != null)
            {
                json["photo_50"] = $"{account.PictureUrl}?size=50";
                json["photo_100"] = $"{account.PictureUrl}?size=100";
            }
            return json;
        }

        private static int Sex(SocialAccount account) => account.Gender == "female" ? 1 : account.Gender == "male" ? 2 : 0;

        private static JObject Items(IList<JToken> items) => new JObject { ["count"] = items.Count, ["items"] = new JArray(items) };

        private static StandInResponse Response(JToken data) => Json(new JObject { ["response"] = data }.ToString());

        private static StandInResponse Error(int code, string message) =>
            Json(new JObject { ["error"] = new JObject { ["error_code"] = code, ["error_msg"] = message, ["request_params"] = new JArray() } }.ToString());
    }
}
