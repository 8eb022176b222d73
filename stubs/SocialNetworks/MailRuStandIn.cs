// Stand-in for Mail.ru's sign-in (connect.mail.ru OAuth), token (appsmail.ru/oauth/token), REST API
// (www.appsmail.ru/platform/api) and invite popup (www.appsmail.ru/platform/japi) services, answering 019's client
// from the player's account and friends a test registers. A token is accepted only if this stand-in issued it and it
// has not expired; a post or share needs its scope (guestbook, stream) to have been granted at sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SocialNetworks
{
    public sealed class MailRuStandIn : SocialNetworkStandIn
    {
        private static readonly int[] PictureSizes = { 22, 32, 40, 50, 128, 180, 190 };
        private static readonly string[] NotPostFields = { "app_id", "method", "session_key", "sig", "secure", "uid" };

        private MailRuStandIn(string baseUrl)
            : base(baseUrl)
        {
        }

        /// <summary>Starts a stand-in at baseUrl, or on a free port when null; point the app at it with the setting social:mailru:base_url.</summary>
        public static MailRuStandIn Start(string baseUrl = null) => new MailRuStandIn(baseUrl);

        protected override StandInResponse Answer(StandInRequest request)
        {
            switch (request.Path)
            {
                case "connect.mail.ru/oauth/authorize":
                    return Authorize(request);
                case "connect.mail.ru/oauth/success.html":
                    return Page(string.Empty);
                case "appsmail.ru/oauth/token":
                    return RefreshToken(request);
                case "www.appsmail.ru/platform/api":
                    return Api(request);
                case "www.appsmail.ru/platform/japi":
                    return InvitePopup(request);
                case "www.appsmail.ru/platform/japi/invite":
                    return SendInvites(request);
                default:
                    return NotFound(request.Path);
            }
        }

        /// <summary>The player signs in and allows the scopes asked for, except those the account declines.</summary>
        private StandInResponse Authorize(StandInRequest request)
        {
            var player = Player;
            if (player == null)
                return LoginPage("Mail.ru");
            var scopes = (request["scope"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => !player.Declines.Contains(s));
            var token = IssueToken(player, scopes, request["client_id"]);
            return Redirect($"{request["redirect_uri"]}#access_token={token.AccessToken}&expires_in={token.ExpiresInSeconds}" +
                            $"&refresh_token={token.RefreshToken}&x_mailru_vid={player.Id}");
        }

        private StandInResponse RefreshToken(StandInRequest request)
        {
            var token = request["grant_type"] == "refresh_token" ? Refresh(request["refresh_token"]) : null;
            if (token == null)
                return Json(new JObject { ["error"] = "invalid_grant" }.ToString(), 400);
            return Json(new JObject
            {
                ["access_token"] = token.AccessToken,
                ["refresh_token"] = token.RefreshToken,
                ["expires_in"] = token.ExpiresInSeconds,
                ["x_mailru_vid"] = token.Account.Id
            }.ToString());
        }

        private StandInResponse Api(StandInRequest request)
        {
            // Only session_key is checked here; the sig and app_id parameters are never verified,
            // whereas Mail.ru's REST API rejects a request whose signature does not match.
            var token = ValidToken(request["session_key"]);
            if (token == null)
                return Error(102, "Session expired or is invalid", 400);
            var me = token.Account;
            switch (request["method"])
            {
                case "users.getInfo":
                    var ids = request["uids"];
                    var users = ids == null ? new[] { me } : ids.Split(',').Select(id => FindAccount(me, id)).Where(a => a != null);
                    return Json(new JArray(users.Select(UserJson)).ToString());
                case "friends.get":
                    return Friends(request, me.Friends);
                case "friends.getAppUsers":
                    return Friends(request, me.Friends.Where(f => f.UsesApp));
                case "friends.getOnline":
                    return Friends(request, me.Friends.Where(f => f.Online));
                case "users.hasAppPermission":
                    var permission = request["ext_perm"];
                    return Json(new JObject { [permission ?? string.Empty] = token.Scopes.Contains(permission) ? 1 : 0 }.ToString());
                case "guestbook.post":
                    if (!token.Scopes.Contains("guestbook"))
                        return Error(200, "Permission to post to the guestbook is denied", 400);
                    return Json(new JObject { ["post"] = RecordPost(me, PostFields(request)).Id }.ToString());
                case "stream.share":
                    if (!token.Scopes.Contains("stream"))
                        return Error(200, "Permission to share to the stream is denied", 400);
                    return Json(new JObject { ["history_id"] = RecordPost(me, PostFields(request)).Id }.ToString());
                default:
                    return Error(3, "Unknown method " + request["method"], 400);
            }
        }

        /// <summary>The invite popup lists the friends who do not use the app; the player invites those the account picks, then closes it.</summary>
        private StandInResponse InvitePopup(StandInRequest request)
        {
            var token = ValidToken(request["session_key"]);
            if (token == null || request["method"] != "jsapi.popup" || request["template"] != "friends.invite")
                return Page("This popup is not available.", "close");
            var me = token.Account;
            var list = string.Join(string.Empty, me.Friends.Where(f => !f.UsesApp).Select(f => $"<li>{f.FullName}</li>"));
            var picked = me.Invites.Where(id => me.Friends.Any(f => f.Id == id)).ToList();
            return Page($"<ul>{list}</ul>", picked.Count == 0
                ? "close"
                : $"open https://www.appsmail.ru/platform/japi/invite?session_key={token.AccessToken}&uids={string.Join(",", picked)}");
        }

        private StandInResponse SendInvites(StandInRequest request)
        {
            var token = ValidToken(request["session_key"]);
            if (token == null)
                return Page("Your session has expired.", "close");
            foreach (var id in (request["uids"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (FindAccount(token.Account, id) != null)
                    RecordInvite(token.Account, id);
            return Page("Invitations sent.", "close");
        }

        private static StandInResponse Friends(StandInRequest request, IEnumerable<SocialAccount> friends) =>
            Json(request["ext"] == "1"
                ? new JArray(friends.Select(UserJson)).ToString()
                : new JArray(friends.Select(f => f.Id)).ToString());

        private static Dictionary<string, string> PostFields(StandInRequest request) =>
            request.Query.AllKeys.Where(k => k != null && !NotPostFields.Contains(k)).ToDictionary(k => k, k => request.Query[k]);

        private static JObject UserJson(SocialAccount account)
        {
            var json = new JObject
            {
                ["uid"] = account.Id,
                ["first_name"] = account.FirstName,
                ["last_name"] = account.LastName,
                ["nick"] = account.Nick,
                ["sex"] = account.Gender == "male" ? 0 : account.Gender == "female" ? 1 : 2,
                ["friends_count"] = account.Friends.Count,
                ["is_online"] = account.Online ? 1 : 0,
                ["app_installed"] = account.UsesApp ? 1 : 0,
                ["has_pic"] = account.PictureUrl != null ? "1" : "0",
                ["location"] = new JObject
                {
                    ["country"] = account.Country == null ? null : new JObject { ["name"] = account.Country },
                    ["city"] = account.City == null ? null : new JObject { ["name"] = account.City }
                }
            };
            if (account.PictureUrl != null)
            {
                foreach (var size in PictureSizes)
                    json["pic_" + size] = $"{account.PictureUrl}?size={size}";
                json["pic_small"] = $"{account.PictureUrl}?size=45";
                json["pic"] = $"{account.PictureUrl}?size=90";
                json["pic_big"] = account.PictureUrl;
            }
            return json;
        }

        private static StandInResponse Error(int code, string message, int status) =>
            Json(new JObject { ["error"] = new JObject { ["error_code"] = code, ["error_msg"] = message } }.ToString(), status);
    }
}
