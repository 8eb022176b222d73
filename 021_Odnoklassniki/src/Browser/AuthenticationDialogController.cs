/*
 * Completes a code-based login inside a browser dialog. The base controller reports each
 * navigation, and this class checks whether it reached the success URL with a code. The code is
 * exchanged by POSTing to the login URL that UriResolver builds, and the JSON reply becomes an
 * OdnoklassnikiSession passed to SetResult. A failed exchange, an unparsable expiry, an error
 * field or a reply without the tokens ends the dialog's task through SetException instead.
 */
using System;
using System.Collections.Generic;
using Browser.Ng;
using Browser.Ng.Dialogs;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Model;
using Odnoklassniki.Old.Url;
using Odnoklassniki.Settings;
using Odnoklassniki.Utilities;
using XLog;

namespace Odnoklassniki.Browser
{
    internal class AuthenticationDialogController : BrowserDialogController<OdnoklassnikiSession>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AuthenticationDialogController");

        private readonly IOdnoklassnikiSettings _settings;
        private readonly UrlNavigationSettings _navigationSettings;
        private readonly UriResolver _uriResolver;
        private readonly OdnoklassnikiHttpClient _httpClient;

        public AuthenticationDialogController(IBrowserPlatformServices browserProvider, IOdnoklassnikiSettings settings, UrlNavigationSettings navigationSettings, UriResolver uriResolver, OdnoklassnikiHttpClient odnoklassnikiHttpClient) 
            : base(browserProvider, settings.BrowserViewSettings)
        {
            _settings = settings;
            _navigationSettings = navigationSettings;
            _uriResolver = uriResolver;
            _httpClient = odnoklassnikiHttpClient;
        }

        /// <summary>
        /// Because this method is async void, its exceptions never reach the caller's try/catch in
        /// SafeHandlingOnUrlNavigated. That is why the token exchange has its own catch and every
        /// failure path below calls SetException itself.
        /// </summary>
        protected override async void OnUrlNavigated(string url)
        {
            base.OnUrlNavigated(url);

            // Pages other than the redirect target are ignored, and the task stays pending while
            // the user moves through the login pages.
            if (!url.StartsWith(_navigationSettings.SuccessUrl))
            {
                Log.Trace("Navigated to url, that is not a success url.");
                return;
            }

            // This is only a substring test on the whole URL, so a URL that contains these letters
            // anywhere else still goes on to parsing.
            if (!url.Contains("code"))
            {
                Log.Warn("Navigated to success url, but it does not contain expected data.");
                return;
            }

            Dictionary<string, string> result;
            try
            {
                var parameters = QueryParamsParser.ParseQueryParameters(url);
                var code = parameters["code"];
                var loginUrl = _uriResolver.Login(code);
                // Exchanges the one-time code for tokens and reads the reply as a flat
                // string-to-string map.
                result = await _httpClient.SendPostRequest<Dictionary<string, string>>(loginUrl);
            }
            catch (Exception ex)
            {
                Log.Error("Could not exchange the code for tokens.");
                // An OdnoklassnikiException or one of its subtypes passes through unchanged; any
                // other exception is wrapped, keeping the original as the inner exception.
                SetException(ex as OdnoklassnikiException ?? new OdnoklassnikiBrowserException("Could not exchange the code for tokens.", ex));
                return;
            }

            // A session needs all three keys, and the error key is checked only when at least one
            // of them is missing.
            if (result.ContainsKey("access_token") && result.ContainsKey("expires_in") && result.ContainsKey("refresh_token"))
            {
                long expiryInSeconds;
                if (!long.TryParse(result["expires_in"], out expiryInSeconds))
                {
                    Log.Error($"Expiration time {result["expires_in"]} could not be parsed.");
                    SetException(new OdnoklassnikiContractException("Could not parse expiration time."));
                    return;
                }
                // The expiry is absolute UTC: a reply with expires_in 3600 received at 12:00 UTC
                // expires at 13:00 UTC.
                var token = new AccessToken(result["access_token"], DateTime.UtcNow + TimeSpan.FromSeconds(expiryInSeconds));
                var refreshToken = result["refresh_token"];
                // Permissions come from the fixed Constants.Permissions list, not from the reply,
                // and the app id becomes the session's PathKey.
                var session = new OdnoklassnikiSession(token, Constants.Permissions, refreshToken, _settings.AppId);

                Log.Debug("Authenticated session.");
                SetResult(session);
            }
            else if (result.ContainsKey("error"))
            {
                SetException(new OdnoklassnikiException(result["error"]));
            }
            else
            {
                // Reached when the reply has neither the full token set nor an error field.
                SetException(new OdnoklassnikiContractException("User was navigated on success page, but session could not be created. Url = " + _navigationSettings.LoginUrl));
            }
        }
    }
}
