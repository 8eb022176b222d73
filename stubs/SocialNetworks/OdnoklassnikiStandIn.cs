// Stand-in for Odnoklassniki's sign-in (connect.ok.ru OAuth with an authorization code), token
// (api.ok.ru/oauth/token.do: code exchange and refresh) and REST API (api.ok.ru/fb.do) services, answering 021's client
// from the player's account and friends a test registers. A token is accepted only if this stand-in issued it and it
// has not expired; a code or refresh token only if it issued it (a code once).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SocialNetworks
{
    public sealed class OdnoklassnikiStandIn : SocialNetworkStandIn
    {
        private readonly Dictionary<string, Tuple<SocialAccount, string[], string>> _codes = new Dictionary<string, Tuple<SocialAccount, string[], string>>();

        private OdnoklassnikiStandIn(string baseUrl)
            : base(baseUrl)
        {
        }

        /// <summary>Starts a stand-in at baseUrl, or on a free port when null; point the app at it with the setting social:odnoklassniki:base_url.</summary>
        public static OdnoklassnikiStandIn Start(string baseUrl = null) => new OdnoklassnikiStandIn(baseUrl);

        /// <summary>How many times the app asked to refresh a session with its refresh token.</summary>
        public int Refreshes => RequestsTo("api.ok.ru/oauth/token.do").Count(r => r["grant_type"] == "refresh_token");

        protected override StandInResponse Answer(StandInRequest request)
        {
            switch (request.Path)
            {
                case "connect.ok.ru/oauth/authorize":
                    return Authorize(request);
                case "oauth.mycdn.me/blank.html":
                    return Page(string.Empty);
                case "api.ok.ru/oauth/token.do":
                    return Token(request);
                case "api.ok.ru/fb.do":
                    return Api(request);
                default:
                    return NotFound(request.Path);
            }
        }

        /// <summary>The player signs in and allows the scopes asked for, except those the account declines; the app gets a code.</summary>
        private StandInResponse Authorize(StandInRequest request)
        {
            var player = Player;
            if (player == null)
                return LoginPage("OK");
            var scopes = (request["scope"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => !player.Declines.Contains(s)).ToArray();
            var code = NextId("c") + Guid.NewGuid().ToString("N");
            lock (Sync)
                _codes[code] = Tuple.Create(player, scopes, request["client_id"]);
            return Redirect($"{request["redirect_uri"]}?code={code}");
        }

        private StandInResponse Token(StandInRequest request)
        {
            IssuedToken token = null;
            switch (request["grant_type"])
            {
                case "authorization_code":
                    Tuple<SocialAccount, string[], string> grant = null;
                    lock (Sync)
                    {
                        if (request["code"] != null && _codes.TryGetValue(request["code"], out grant))
                            _codes.Remove(request["code"]);
                    }
                    if (grant != null)
                        token = IssueToken(grant.Item1, grant.Item2, grant.Item3);
                    break;
                case "refresh_token":
                    token = Refresh(request["refresh_token"]);
                    break;
            }
            if (token == null)
                return Json(new JObject { ["error"] = "invalid_grant", ["error_description"] = "Unknown code or refresh token" }.ToString(), 400);
            return Json(new JObject
            {
                ["access_token"] = token.AccessToken,
                ["token_type"] = "session",
                ["refresh_token"] = token.RefreshToken,
                ["expires_in"] = token.ExpiresInSeconds.ToString()
            }.ToString());
        }

        private StandInResponse Api(StandInRequest request)
        {
            var token = ValidToken(request["access_token"]);
            if (token == null)
                return Json(new JObject { ["error_code"] = 102, ["error_msg"] = "PARAM_SESSION_EXPIRED : Session expired" }.ToString(), 400);
            var me = token.Account;
            switch (request["method"])
            {
                case "users.getCurrentUser":
                    return Json(UserJson(me).ToString());
                case "friends.get":
                    return Json(new JArray(me.Friends.Select(f => f.Id)).ToString());
                case "friends.getOnline":
                    return Json(new JArray(me.Friends.Where(f => f.Online).Select(f => f.Id)).ToString());
                case "friends.getAppUsers":
                    return Json(new JObject { ["uids"] = new JArray(me.Friends.Where(f => f.UsesApp).Select(f => f.Id)) }.ToString());
                case "users.getInfo":
                    var users = (request["uids"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(id => FindAccount(me, id.Trim())).Where(a => a != null);
                    return Json(new JArray(users.Select(UserJson)).ToString());
                default:
                    return Json(new JObject { ["error_code"] = 3, ["error_msg"] = "METHOD : Method is unknown" }.ToString(), 400);
            }
        }

        private static JObject UserJson(SocialAccount account) => new JObject
        {
            ["uid"] = account.Id,
            ["first_name"] = account.FirstName,
            ["last_name"] = account.LastName,
            ["name"] = account.FullName,
            ["age"] = account.Age
        };
    }
}
