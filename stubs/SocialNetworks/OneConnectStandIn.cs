// Stand-in for the OneConnect account service's sign-in page (the page OneConnect.IOneConnect opens in the in-app
// browser, at the setting social:oneconnect:base_url): a player with an account signs in and the page redirects to the
// app's redirect_uri with the token it issued; without an account the player cannot sign in and closes the page.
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
            if (request.Path != "authorize")
                return NotFound(request.Path);
            var player = Player;
            if (player == null)
                return LoginPage("OneConnect");
            var token = IssueToken(player, new string[0], "oneconnect");
            return Redirect(request["redirect_uri"] + "?token=" + System.Uri.EscapeDataString(token.AccessToken));
        }
    }
}
