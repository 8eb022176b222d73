// Stand-in for the game's login service, continued (GameServerStandIn.Login): registration and account linking with
// the player's Facebook account or Apple ID, the calls 070 and 069 make. A sign-in token is valid only if the sign-in
// service that issued it says whose it is: the service asks it through the function TrustSignIns gives (the Facebook
// SDK stand-in's or Sign in with Apple's registry); with none given, no token of that service is valid.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Server
{
    /// <summary>
    /// Calls: POST registration/{app}/accesstoken|openid ({facebookAccessToken, facebookOpenIdToken}) and
    /// applesignin/registration/{app}/identitytoken ({identityToken, authCode, firstName, lastName}) give a login token
    /// for the Facebook or Apple account's game account (made on its first registration, or the account it was linked
    /// to); POST {app}/accesstoken|openid ({sessionToken, facebookAccessToken, facebookOpenIdToken}) and
    /// applesignin/connect/{app}/identitytoken ({sessionToken, identityToken}) link the Facebook or Apple account to
    /// the session's account, unless it already has an account of its own. {app} is the application configuration
    /// the client names; a call without one is refused. An account of a sign-in service is kept like a device, under
    /// "service:user id"; a link counts against ConnectLimit.
    /// </summary>
    public sealed partial class LoginService
    {
        public const string Facebook = "facebook";
        public const string AppleSignIn = "applesignin";

        // Registration service codes (the client's Facebook and Apple sign-in register and connect processors).
        private const string SignInTokenExpired = "10101";
        private const string SignInUserDoesNotExist = "10106";
        private const string SignInReauthenticationRequired = "20101";

        private readonly Dictionary<string, Func<string, string>> _signInIssuers = new Dictionary<string, Func<string, string>>();

        /// <summary>
        /// The sign-in service's check of its tokens: given a token, the id of the user it was issued to, or null
        /// when the service never issued it.
        /// </summary>
        public void TrustSignIns(string service, Func<string, string> userOfToken)
        {
            lock (_lock)
            {
                _signInIssuers[service] = userOfToken;
            }
        }

        private (int, object)? AnswerFacebookOrApple(string method, string path, JsonElement? request)
        {
            var segments = path.Split('/');
            if (method != "POST")
            {
                return null;
            }
            if (segments.Length == 3 && segments[0] == "registration" && IsFacebookTokenType(segments[2]))
            {
                return RegisterWithSignIn(Facebook, segments[1], FacebookToken(request, segments[2]));
            }
            if (segments.Length == 2 && IsFacebookTokenType(segments[1]))
            {
                return ConnectWithSignIn(Facebook, segments[0], Text(request, "sessionToken"), FacebookToken(request, segments[1]));
            }
            if (segments.Length == 4 && segments[0] == AppleSignIn && segments[1] == "registration" && segments[3] == "identitytoken")
            {
                return RegisterWithSignIn(AppleSignIn, segments[2], Text(request, "identityToken"));
            }
            if (segments.Length == 4 && segments[0] == AppleSignIn && segments[1] == "connect" && segments[3] == "identitytoken")
            {
                return ConnectWithSignIn(AppleSignIn, segments[2], Text(request, "sessionToken"), Text(request, "identityToken"));
            }
            return null;
        }

        private static bool IsFacebookTokenType(string segment) => segment == "accesstoken" || segment == "openid";

        /// <summary>A limited login sends its OpenID token, a regular one its access token.</summary>
        private static string FacebookToken(JsonElement? request, string tokenType) =>
            Text(request, tokenType == "openid" ? "facebookOpenIdToken" : "facebookAccessToken");

        private (int, object) RegisterWithSignIn(string service, string application, string token)
        {
            if (string.IsNullOrEmpty(application) || string.IsNullOrEmpty(token))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            var userId = SignInUserOfToken(service, token);
            if (userId == null)
            {
                return service == Facebook
                    ? Error(400, SignInReauthenticationRequired, "The Facebook token is not valid: sign in to Facebook again.")
                    : Error(400, SignInTokenExpired, "Token has expired.");
            }

            return LoginTokenFor(service + ":" + userId);
        }

        private (int, object) ConnectWithSignIn(string service, string application, string sessionToken, string token)
        {
            if (string.IsNullOrEmpty(application) || string.IsNullOrEmpty(sessionToken) || string.IsNullOrEmpty(token))
            {
                return Error(400, InvalidRequestParams, "Invalid request parameters.");
            }
            if (!_sessions.TryGetValue(sessionToken, out var session))
            {
                return Error(400, SignInUserDoesNotExist, "User does not exist.");
            }
            var userId = SignInUserOfToken(service, token);
            if (userId == null)
            {
                return service == Facebook
                    ? Error(400, SignInReauthenticationRequired, "The Facebook token is not valid: sign in to Facebook again.")
                    : Error(400, InvalidRequestParams, "The identity token is not valid.");
            }

            return Link(session, service + ":" + userId);
        }

        private string SignInUserOfToken(string service, string token) =>
            _signInIssuers.TryGetValue(service, out var userOfToken) ? userOfToken(token) : null;
    }
}
