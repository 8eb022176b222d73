// Stand-in for a social network's web services, the common part of the Mail.ru, Odnoklassniki and Vkontakte stand-ins:
// an HTTP server on 127.0.0.1 (reached through SocialNetworks.StandInRoutes, the host as the first path segment) that
// knows the player's account (registered by a test, or put over HTTP: PUT /_standin/account with the account's JSON;
// the account the player would sign in with) and its friends, issues the tokens, and records each request and what the
// player posted and invited. Nothing is granted without a registered player: the sign-in page then waits for a login
// the player cannot give, and the player closes it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;

namespace SocialNetworks
{
    public abstract class SocialNetworkStandIn : IDisposable
    {
        /// <summary>The header the device's browser (Browser.Ng.Android.AndroidBrowserDialog) reads the player's next step from.</summary>
        private const string PlayerActionHeader = "X-Player-Action";
        private const string AdminPrefix = "_standin/";
        protected readonly object Sync = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<StandInRequest> _requests = new List<StandInRequest>();
        private readonly Dictionary<string, IssuedToken> _tokens = new Dictionary<string, IssuedToken>();
        private readonly Dictionary<string, IssuedToken> _refreshTokens = new Dictionary<string, IssuedToken>();
        private readonly List<SocialPost> _posts = new List<SocialPost>();
        private readonly List<SocialInvite> _invites = new List<SocialInvite>();
        private SocialAccount _player;
        private int _sequence;

        /// <summary>Listens at baseUrl (like http://127.0.0.1:5091/), or on a free port when null.</summary>
        protected SocialNetworkStandIn(string baseUrl)
        {
            BaseUrl = baseUrl == null ? $"http://127.0.0.1:{Server.GameServerStandIn.FreePort()}/" : baseUrl.TrimEnd('/') + "/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            Task.Run(Listen);
        }

        public string BaseUrl { get; }

        /// <summary>How long a token it issues lasts.</summary>
        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromDays(1);

        /// <summary>The account the player signs in with on this device (null: the player has none).</summary>
        public void RegisterPlayer(SocialAccount account)
        {
            lock (Sync)
                _player = account;
        }

        public SocialAccount Player
        {
            get { lock (Sync) return _player; }
        }

        /// <summary>The network stops accepting every token it issued (they expired on its side).</summary>
        public void ExpireTokens()
        {
            lock (Sync)
                foreach (var token in _tokens.Values)
                    token.ExpiresAt = DateTime.UtcNow;
        }

        public IReadOnlyList<StandInRequest> Requests
        {
            get { lock (Sync) return _requests.ToList(); }
        }

        /// <summary>The requests made to a path (host and path, as "api.vk.com/method/users.get").</summary>
        public IReadOnlyList<StandInRequest> RequestsTo(string path) => Requests.Where(r => r.Path == path).ToList();

        public IReadOnlyList<SocialPost> Posts
        {
            get { lock (Sync) return _posts.ToList(); }
        }

        public IReadOnlyList<SocialInvite> Invites
        {
            get { lock (Sync) return _invites.ToList(); }
        }

        /// <summary>The tokens the network accepts now.</summary>
        public IReadOnlyList<string> ValidTokens
        {
            get { lock (Sync) return _tokens.Where(t => t.Value.ExpiresAt > DateTime.UtcNow).Select(t => t.Key).ToList(); }
        }

        /// <summary>Answers a request (path = host and path, query decoded).</summary>
        protected abstract StandInResponse Answer(StandInRequest request);

        /// <summary>A new token (and refresh token) for the account, with the scopes it was granted.</summary>
        protected IssuedToken IssueToken(SocialAccount account, IEnumerable<string> scopes, string appId)
        {
            lock (Sync)
            {
                var token = new IssuedToken(NextId("t") + Guid.NewGuid().ToString("N"), NextId("r") + Guid.NewGuid().ToString("N"),
                    account, scopes.ToList(), appId, DateTime.UtcNow + TokenLifetime);
                _tokens[token.AccessToken] = token;
                _refreshTokens[token.RefreshToken] = token;
                return token;
            }
        }

        /// <summary>A new token in place of the one the refresh token belongs to, or null for a refresh token it never issued.</summary>
        protected IssuedToken Refresh(string refreshToken)
        {
            lock (Sync)
            {
                if (refreshToken == null || !_refreshTokens.TryGetValue(refreshToken, out var old))
                    return null;
                _tokens.Remove(old.AccessToken);
                _refreshTokens.Remove(refreshToken);
                var token = new IssuedToken(NextId("t") + Guid.NewGuid().ToString("N"), refreshToken, old.Account, old.Scopes, old.AppId,
                    DateTime.UtcNow + TokenLifetime);
                _tokens[token.AccessToken] = token;
                _refreshTokens[refreshToken] = token;
                return token;
            }
        }

        /// <summary>The live token, or null when it is unknown or expired.</summary>
        protected IssuedToken ValidToken(string accessToken)
        {
            lock (Sync)
                return accessToken != null && _tokens.TryGetValue(accessToken, out var token) && token.ExpiresAt > DateTime.UtcNow ? token : null;
        }

        protected SocialPost RecordPost(SocialAccount author, IDictionary<string, string> fields)
        {
            lock (Sync)
            {
                var post = new SocialPost(NextId(""), author.Id, new Dictionary<string, string>(fields));
                _posts.Add(post);
                return post;
            }
        }

        protected void RecordInvite(SocialAccount from, string to)
        {
            lock (Sync)
                _invites.Add(new SocialInvite(from.Id, to));
        }

        /// <summary>The player or one of the player's friends, by id.</summary>
        protected SocialAccount FindAccount(SocialAccount signedIn, string id) =>
            signedIn.Id == id ? signedIn : signedIn.Friends.FirstOrDefault(f => f.Id == id);

        protected string NextId(string prefix)
        {
            lock (Sync)
                return prefix + (++_sequence);
        }

        protected static StandInResponse Json(string json, int status = 200) =>
            new StandInResponse { Status = status, Body = json, ContentType = "application/json" };

        protected static StandInResponse Redirect(string location) =>
            new StandInResponse { Status = 302, Headers = { ["Location"] = location } };

        /// <summary>A page; playerAction tells the player's next step on it ("close", or "open &lt;url&gt;").</summary>
        protected static StandInResponse Page(string html, string playerAction = null)
        {
            var page = new StandInResponse { Status = 200, Body = "<html><body>" + html + "</body></html>", ContentType = "text/html" };
            if (playerAction != null)
                page.Headers[PlayerActionHeader] = playerAction;
            return page;
        }

        /// <summary>The sign-in page when the player has no account: the player cannot sign in and closes it.</summary>
        protected static StandInResponse LoginPage(string networkName) =>
            Page($"<form><h1>{networkName}</h1><input name=\"login\"/><input name=\"password\" type=\"password\"/></form>", "close");

        protected static StandInResponse NotFound(string path) => Json("{\"error\":\"no such page: " + path + "\"}", 404);

        /// <summary>PUT /_standin/account (body: the account's JSON, as SocialAccount) registers the player, as RegisterPlayer does.</summary>
        private StandInResponse Administer(StandInRequest request)
        {
            if (request.Method != "PUT" || request.Path != AdminPrefix + "account")
                return Json("{\"error\":\"unknown stand-in command\"}", 400);
            RegisterPlayer(JsonConvert.DeserializeObject<SocialAccount>(request.Body));
            return Json(request.Body);
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
                body = reader.ReadToEnd();
            var rawPath = context.Request.Url.AbsolutePath.Trim('/');
            var request = new StandInRequest(context.Request.HttpMethod, Uri.UnescapeDataString(rawPath),
                HttpUtility.ParseQueryString(context.Request.Url.Query), body, DateTime.UtcNow);
            var administered = request.Path.StartsWith(AdminPrefix, StringComparison.Ordinal);
            if (!administered)
                lock (Sync)
                    _requests.Add(request);

            StandInResponse answer;
            try
            {
                answer = administered ? Administer(request) : Answer(request);
            }
            catch (Exception e)
            {
                answer = Json("{\"error\":\"" + e.GetType().Name + "\"}", 500);
            }

            var response = context.Response;
            response.StatusCode = answer.Status;
            foreach (var header in answer.Headers)
                response.AddHeader(header.Key, header.Value);
            var bytes = Encoding.UTF8.GetBytes(answer.Body ?? string.Empty);
            response.ContentType = answer.ContentType ?? "text/plain";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }


        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>A token the network issued: whose it is, what it grants, and until when.</summary>
        protected class IssuedToken
        {
            public IssuedToken(string accessToken, string refreshToken, SocialAccount account, IReadOnlyList<string> scopes, string appId, DateTime expiresAt)
            {
                AccessToken = accessToken;
                RefreshToken = refreshToken;
                Account = account;
                Scopes = scopes;
                AppId = appId;
                ExpiresAt = expiresAt;
            }

            public string AccessToken { get; }
            public string RefreshToken { get; }
            public SocialAccount Account { get; }
            public IReadOnlyList<string> Scopes { get; }
            public string AppId { get; }
            public DateTime ExpiresAt { get; set; }

            public int ExpiresInSeconds => (int)Math.Max(0, Math.Round((ExpiresAt - DateTime.UtcNow).TotalSeconds));
        }
    }

    /// <summary>A request the stand-in got: Path is host and path ("connect.mail.ru/oauth/authorize").</summary>
    public sealed class StandInRequest
    {
        public StandInRequest(string method, string path, NameValueCollection query, string body, DateTime receivedAt)
        {
            Method = method;
            Path = path;
            Query = query;
            Body = body;
            ReceivedAt = receivedAt;
        }

        public string Method { get; }
        public string Path { get; }
        public NameValueCollection Query { get; }
        public string Body { get; }
        public DateTime ReceivedAt { get; }

        public string this[string name] => Query[name];
    }

    public sealed class StandInResponse
    {
        public int Status { get; set; }
        public string Body { get; set; }
        public string ContentType { get; set; }
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
    }

    /// <summary>A post the player made on the network, with the fields it was given.</summary>
    public sealed class SocialPost
    {
        public SocialPost(string id, string authorId, IReadOnlyDictionary<string, string> fields)
        {
            Id = id;
            AuthorId = authorId;
            Fields = fields;
        }

        public string Id { get; }
        public string AuthorId { get; }
        public IReadOnlyDictionary<string, string> Fields { get; }
    }

    /// <summary>An invitation to the app the player sent a friend.</summary>
    public sealed class SocialInvite
    {
        public SocialInvite(string fromId, string toId)
        {
            FromId = fromId;
            ToId = toId;
        }

        public string FromId { get; }
        public string ToId { get; }
    }
}
