// Stand-in for the OneConnect account service's sign-in page (the page OneConnect.IOneConnect opens in the in-app
// browser, at the setting social:oneconnect:base_url): a player with an account signs in and the page redirects to the
// app's redirect_uri with the token it issued; without an account the player cannot sign in and closes the page.
// GET userinfo?token= says whose a token is (the account's id), for the game's server.
namespace SocialNetworks
{
    public sealed class OneConnectStandIn : SocialNetworkStandIn
    {
        private OneConnectStandIn(string baseUrl)
            : base(baseUrl)
        {
        }

        /// <summary>Starts a stand-in at baseUrl, or on a free port when null; point the app at it with the setting social:oneconnect:base_url.</summary>
        public static OneConnectStandIn Start(string baseUrl = null) => new OneConnectStandIn(baseUrl);

        protected override StandInResponse Answer(StandInRequest request)
        {
            if (request.Path == "userinfo")
                return UserInfo(request);
            if (request.Path != "authorize")
                return NotFound(request.Path);
            var player = Player;
            if (player == null)
                return LoginPage("OneConnect");
            var token = IssueToken(player, new string[0], "oneconnect");
            return Redirect(request["redirect_uri"] + "?token=" + System.Uri.EscapeDataString(token.AccessToken));
        }

        /// <summary>Whose token this is (as the game's server asks): the account's id, for a token this service issued and that has not expired.</summary>
        private StandInResponse UserInfo(StandInRequest request)
        {
            var token = ValidToken(request["token"]);
            if (token == null)
                return Json("{\"error\":\"invalid_token\"}", 401);
            return Json(new Newtonsoft.Json.Linq.JObject { ["id"] = token.Account.Id }.ToString());
        }
    }
}
