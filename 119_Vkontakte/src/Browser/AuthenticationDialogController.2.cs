/*
 * Turns the browser's arrival at the success authorization URL into a UserSession result. Each
 * navigated URL first goes to the base logging. If the URL begins with the success URL, its query
 * parameters are parsed. An access token yields a session that carries the app id given at
 * construction, with permissions taken from the state parameter when it parses and None otherwise.
 * A success URL without a token faults the task with UserAuthorizationFailedException.
 */
namespace Vkontakte.Browser
{
    using System;
    using global::Browser.Ng;
    using Vkontakte.Api;
    using Vkontakte.DTOs.Input;
    using Vkontakte.Utilities;
    using XLog;

    internal class AuthenticationDialogController : BrowserDialogController<UserSession>
    {
        private readonly string _appId;
        
        private static readonly Logger Log = LogManager.Default.GetLogger("AuthenticationDialogController");

        public AuthenticationDialogController(IBrowserPlatformServices browserProvider, string appId, IViewSettings viewSettings)
            : base(browserProvider, viewSettings)
        {
            _appId = appId;
        }

        protected override void OnUrlNavigated(string url)
        {
            base.OnUrlNavigated(url);

            // Any other URL leaves the task pending, so the dialog stays open until a later
            // navigation, a close or a failure completes it.
            if (!url.StartsWith(Constants.SuccessAuthorizationUrl))
            {
                Log.Trace("Navigated to url, that is not a success url.");
                return;
            }

            var urlInfo = QueryParamsParser.ParseQueryParameters(url);
            if (urlInfo.ContainsKey(Constants.AccessToken))
            {
                VkontaktePermissions permissions;
                // Enum.TryParse accepts member names, comma-separated flag names or a number, so
                // the state "Friends, Wall" and the state "8194" both give Friends | Wall.
                if (urlInfo.ContainsKey(Constants.State) && Enum.TryParse(urlInfo[Constants.State], out permissions))
                {
                    var result = new UserSession(_appId, urlInfo[Constants.AccessToken], permissions);
                    SetResult(result);
                }
                else
                {
                    var result = new UserSession(_appId, urlInfo[Constants.AccessToken], VkontaktePermissions.None);
                    SetResult(result);
                }
            }
            else
            {
                Log.Error("Navigated to success url, but it does not contain expected data.");
                SetException(new Exceptions.UserAuthorizationFailedException("Auth response does not contain expected data."));
            }
        }
    }
}
