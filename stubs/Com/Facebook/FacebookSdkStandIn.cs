// Stand-in for Facebook's sign-in and Graph service that the Android SDK talks to: it holds the account the player
// would sign in with (set by a test's own call), the permissions that player grants, the tokens it issued and what
// was shared. It never signs anyone in by itself: with no registered account every login dialog is cancelled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Facebook
{
    /// <summary>A Facebook account as the service knows it. Friends are accounts too.</summary>
    public sealed class FacebookAccount
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        /// <summary>"male", "female", other text or null, as Graph returns it.</summary>
        public string Gender { get; set; }
        public string PictureUrl { get; set; }
        /// <summary>Whether this account uses the app (Graph's me/friends lists only those).</summary>
        public bool UsesApp { get; set; }
        /// <summary>Permissions this player accepts when a dialog asks for them; the rest are declined.</summary>
        public ISet<string> AcceptedPermissions { get; set; } = new HashSet<string>();
        public IList<FacebookAccount> Friends { get; set; } = new List<FacebookAccount>();
        public IList<string> LikedPages { get; set; } = new List<string>();
    }

    public static class FacebookSdkStandIn
    {
        static readonly object Sync = new object();
        static FacebookAccount _account;
        static readonly HashSet<string> Granted = new HashSet<string>();
        static readonly HashSet<string> Declined = new HashSet<string>();
        static readonly Dictionary<string, FacebookAccount> Tokens = new Dictionary<string, FacebookAccount>();
        static readonly List<Java.Lang.Object> SharedContent = new List<Java.Lang.Object>();
        static int _sequence;

        /// <summary>The account the player signs in with in Facebook's login dialog on this device.</summary>
        public static void RegisterUser(FacebookAccount account)
        {
            lock (Sync)
            {
                _account = account;
                Granted.Clear();
                Declined.Clear();
            }
        }

        /// <summary>Forgets the account, its grants and tokens, and signs the SDK out.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                _account = null;
                Granted.Clear();
                Declined.Clear();
                Tokens.Clear();
                SharedContent.Clear();
                DeferredAppLink = null;
            }
            AccessToken.CurrentAccessToken = null;
        }

        /// <summary>The app link Facebook holds for this install (an ad click before install), or null.</summary>
        public static string DeferredAppLink { get; set; }

        /// <summary>What the share dialogs posted.</summary>
        public static IReadOnlyList<Java.Lang.Object> Shared { get { lock (Sync) return SharedContent.ToList(); } }

        /// <summary>The login dialog: the player accepts what the account accepts; with no account the dialog is cancelled (null).</summary>
        internal static Login.LoginResult LogIn(ICollection<string> requested)
        {
            lock (Sync)
            {
                if (_account == null)
                    return null;
                var recentlyGranted = requested.Where(p => _account.AcceptedPermissions.Contains(p)).ToList();
                var recentlyDenied = requested.Where(p => !_account.AcceptedPermissions.Contains(p)).ToList();
                Granted.UnionWith(recentlyGranted);
                Declined.ExceptWith(recentlyGranted);
                Declined.UnionWith(recentlyDenied.Where(p => !Granted.Contains(p)));
                return new Login.LoginResult(IssueToken(), recentlyGranted, recentlyDenied);
            }
        }

        /// <summary>Data-access reauthorization: a new token for the signed-in account, or null (cancelled) when there is none.</summary>
        internal static Login.LoginResult Reauthorize()
        {
            lock (Sync)
            {
                var current = AccessToken.CurrentAccessToken;
                if (_account == null || current == null || !Tokens.TryGetValue(current.Token, out var owner) || owner != _account)
                    return null;
                return new Login.LoginResult(IssueToken(), new List<string>(), new List<string>());
            }
        }

        static AccessToken IssueToken()
        {
            // Unlike tokens from Facebook, a token here is valid only within this process: it is
            // known only through the Tokens table, and Reset clears that table.
            var token = new AccessToken("EAAB" + Guid.NewGuid().ToString("N"), _account.Id, Granted.ToList(), Declined.ToList(),
                DateTime.UtcNow.AddDays(60), DateTime.UtcNow.AddDays(90));
            Tokens[token.Token] = _account;
            AccessToken.CurrentAccessToken = token;
            return token;
        }

        /// <summary>
        /// Facebook's answer to a server asking whose a token is (the game's login service checks the tokens it is
        /// sent this way): the id of the account the token was issued to, or null for a token Facebook never issued.
        /// </summary>
        public static string UserOfToken(string token)
        {
            lock (Sync)
                return token != null && Tokens.TryGetValue(token, out var owner) ? owner.Id : null;
        }

        internal static string NextId(string prefix)
        {
            lock (Sync) return prefix + (++_sequence);
        }

        internal static FacebookAccount SignedInAccount()
        {
            var current = AccessToken.CurrentAccessToken;
            lock (Sync)
                return current != null && !current.IsExpired && Tokens.TryGetValue(current.Token, out var owner) ? owner : null;
        }

        internal static void RecordShare(Java.Lang.Object content)
        {
            lock (Sync) SharedContent.Add(content);
        }

        /// <summary>Answers a Graph request from the account, grants and friends given to the stand-in.</summary>
        internal static GraphResponse Answer(GraphRequest request)
        {
            FacebookAccount me;
            string[] granted, declined;
            lock (Sync)
            {
                var token = request.AccessToken?.Token;
                if (token == null || request.AccessToken.IsExpired || !Tokens.TryGetValue(token, out me))
                    return GraphResponse.Failure(request, 190, "Invalid OAuth access token.", FacebookRequestError.Category.LoginRecoverable);
                granted = Granted.ToArray();
                declined = Declined.ToArray();
            }

            var p = request.Parameters;
            // The request's HTTP method is not checked, so every method on a path gets the same
            // answer, while Graph treats methods differently.
            switch (request.GraphPath)
            {
                case "me":
                    return GraphResponse.Of(request, MeJson(me, p.GetString("fields") ?? "id,name", granted, declined));
                case "me/permissions":
                    return GraphResponse.Of(request, new Org.Json.JSONObject().Put("data", PermissionsJson(granted, declined)));
                case "me/friends":
                    if (!granted.Contains("user_friends"))
                        return GraphResponse.Of(request, new Org.Json.JSONObject().Put("data", new Org.Json.JSONArray()));
                    return GraphResponse.Of(request, FriendsPage(me.Friends.Where(f => f.UsesApp).ToList(), me.Friends.Count,
                        p.GetString("fields") ?? "id,name", p.ContainsKey("limit") ? p.GetInt("limit") : 25, p.GetString("after"), request.Version));
                case "me/invitable_friends":
                    var excluded = (p.GetString("excluded_ids") ?? "").Trim('[', ']').Split(',').Select(s => s.Trim().Trim('\'', '"'));
                    var invitable = me.Friends.Where(f => !f.UsesApp && !excluded.Contains(f.Id)).ToList();
                    return GraphResponse.Of(request, FriendsPage(invitable, invitable.Count, p.GetString("fields") ?? "id,name",
                        p.ContainsKey("limit") ? p.GetInt("limit") : 25, null, request.Version));
                case "me/staging_resources":
                    if (!(p.Get("file") is Android.Graphics.Bitmap image))
                        return GraphResponse.Failure(request, 100, "(#100) Missing file", FacebookRequestError.Category.Other);
                    RecordShare(image);
                    return GraphResponse.Of(request, new Org.Json.JSONObject().Put("uri", "fbstaging://graph.facebook.com/staging_resources/" + NextId("MDExO")));
                default:
                    return GraphResponse.Failure(request, 2500, "Unknown path components: /" + request.GraphPath, FacebookRequestError.Category.Other);
            }
        }

        static Org.Json.JSONObject MeJson(FacebookAccount me, string fields, string[] granted, string[] declined)
        {
            var json = new Org.Json.JSONObject();
            foreach (var field in SplitFields(fields))
            {
                var name = FieldName(field);
                switch (name)
                {
                    case "friends":
                        var friendFields = field.Contains("{") ? field.Substring(field.IndexOf('{') + 1).TrimEnd('}') : "id";
                        var limit = LimitOf(field) ?? 25;
                        json.Put("friends", granted.Contains("user_friends")
                            ? FriendsPage(me.Friends.Where(f => f.UsesApp).ToList(), me.Friends.Count, friendFields, limit, null, null)
                            : new Org.Json.JSONObject().Put("data", new Org.Json.JSONArray()));
                        break;
                    case "permissions":
                        json.Put("permissions", new Org.Json.JSONObject().Put("data", PermissionsJson(granted, declined)));
                        break;
                    case "likes":
                        if (granted.Contains("user_likes"))
                        {
                            var likes = new Org.Json.JSONArray();
                            foreach (var page in me.LikedPages)
                                likes.Put(new Org.Json.JSONObject().Put("id", page));
                            json.Put("likes", new Org.Json.JSONObject().Put("data", likes));
                        }
                        break;
                    case "email":
                        if (granted.Contains("email") && me.Email != null) json.Put("email", me.Email);
                        break;
                    case "gender":
                        if (granted.Contains("user_gender") && me.Gender != null) json.Put("gender", me.Gender);
                        break;
                    default:
                        // Any field not handled above, other than id, name, first_name and
                        // last_name, is silently left out (picture included). Graph instead
                        // rejects an unknown field with error 100.
                        var value = AccountField(me, name);
                        if (value != null) json.Put(name, value);
                        break;
                }
            }
            return json;
        }

        static Org.Json.JSONObject FriendsPage(IList<FacebookAccount> friends, int totalCount, string fields, int limit, string after, string version)
        {
            // Cursors here are the Base64 text of a plain offset. For example, "MTA=" decodes to
            // "10", so the page starts at the eleventh friend. Graph's own cursors are opaque, and
            // int.Parse fails on any cursor this method did not make.
            var start = after == null ? 0 : int.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(after)));
            var page = friends.Skip(start).Take(Math.Max(limit, 1)).ToList();
            var data = new Org.Json.JSONArray();
            foreach (var friend in page)
            {
                var item = new Org.Json.JSONObject();
                foreach (var name in SplitFields(fields).Select(FieldName))
                {
                    if (name == "picture")
                    {
                        if (friend.PictureUrl != null)
                            item.Put("picture", new Org.Json.JSONObject().Put("data", new Org.Json.JSONObject().Put("url", friend.PictureUrl)));
                    }
                    else if (name == "installed")
                        item.Put("installed", friend.UsesApp);
                    else if (AccountField(friend, name) != null)
                        item.Put(name, AccountField(friend, name));
                }
                data.Put(item);
            }
            var json = new Org.Json.JSONObject().Put("data", data).Put("summary", new Org.Json.JSONObject().Put("total_count", totalCount));
            if (page.Count > 0)
            {
                var end = start + page.Count;
                var paging = new Org.Json.JSONObject().Put("cursors", new Org.Json.JSONObject()
                    .Put("before", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(start.ToString())))
                    .Put("after", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(end.ToString()))));
                if (end < friends.Count)
                    paging.Put("next", $"https://graph.facebook.com/{version}/me/friends?limit={limit}&after=" +
                        Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(end.ToString())));
                json.Put("paging", paging);
            }
            return json;
        }

        static Org.Json.JSONArray PermissionsJson(string[] granted, string[] declined)
        {
            var data = new Org.Json.JSONArray();
            foreach (var permission in granted)
                data.Put(new Org.Json.JSONObject().Put("permission", permission).Put("status", "granted"));
            foreach (var permission in declined)
                data.Put(new Org.Json.JSONObject().Put("permission", permission).Put("status", "declined"));
            return data;
        }

        static string AccountField(FacebookAccount account, string name)
        {
            switch (name)
            {
                case "id": return account.Id;
                case "name": return account.Name;
                case "first_name": return account.FirstName;
                case "last_name": return account.LastName;
                default: return null;
            }
        }

        /// <summary>Splits "a,b.limit(5){c,d},e" at the top-level commas.</summary>
        static IEnumerable<string> SplitFields(string fields)
        {
            int depth = 0, start = 0;
            for (var i = 0; i <= fields.Length; i++)
            {
                if (i == fields.Length || (fields[i] == ',' && depth == 0))
                {
                    var field = fields.Substring(start, i - start).Trim();
                    if (field.Length > 0) yield return field;
                    start = i + 1;
                }
                else if (fields[i] == '{' || fields[i] == '(') depth++;
                else if (fields[i] == '}' || fields[i] == ')') depth--;
            }
        }

        static string FieldName(string field) => new string(field.TakeWhile(c => c != '.' && c != '{').ToArray()).Trim();

        static int? LimitOf(string field)
        {
            var at = field.IndexOf(".limit(", StringComparison.Ordinal);
            if (at < 0) return null;
            var start = at + ".limit(".Length;
            return int.Parse(field.Substring(start, field.IndexOf(')', start) - start));
        }
    }
}
