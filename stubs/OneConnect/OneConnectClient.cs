// Stand-in for the OneConnect SDK's client (OneConnect.IOneConnect): signs the player in to the account service in the
// in-app browser (Browser.Ng) at the setting social:oneconnect:base_url. The account's sign-in page redirects to
// oneconnect://signed-in?token=... once the player signed in, or ?error=... ; the token is kept as the device's
// OneConnect session (ISessionStorage<OneSession>). Closing the dialog is a cancel; a page that cannot load is no
// connection. Nothing is granted unless the account service gives a token.
using System;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using Browser.Ng;
using Browser.Ng.Dialogs;
using BRITEVEX.AutofacExtensions;
using OneConnect.Exceptions;
using SF.Common.Settings;

namespace OneConnect
{
    public class OneConnectClient : IOneConnect
    {
        public const string BaseUrlSetting = "social:oneconnect:base_url";
        public const string RedirectUri = "oneconnect://signed-in";
        private static readonly TimeSpan PageTimeout = TimeSpan.FromSeconds(30);

        private readonly IBrowserPlatformServices _browser;
        private readonly ApplicationSettingsProvider _settings;

        public OneConnectClient(IBrowserPlatformServices browser, ApplicationSettingsProvider settings)
        {
            _browser = browser;
            _settings = settings;
        }

        /// <summary>The token of the last sign-in on this device (null when signed out).</summary>
        public string Token { get; private set; }

        public Task<OneConnectId> Authenticate()
        {
            var baseUrl = (_settings.GetString(BaseUrlSetting) ?? "https://accounts.oneconnect.invalid/").TrimEnd('/');
            var url = baseUrl + "/authorize?redirect_uri=" + Uri.EscapeDataString(RedirectUri);
            var result = new TaskCompletionSource<OneConnectId>(TaskCreationOptions.RunContinuationsAsynchronously);
            var dialog = _browser.CreateBrowserDialog(url, PageTimeout, new DialogMessages());
            dialog.Control.UrlNavigating += e =>
            {
                if (e.Url == null || !e.Url.StartsWith(RedirectUri, StringComparison.OrdinalIgnoreCase))
                    return;
                var query = HttpUtility.ParseQueryString(new Uri(e.Url).Query);
                var token = query["token"];
                if (!string.IsNullOrEmpty(token))
                {
                    Token = token;
                    result.TrySetResult(new OneConnectId(token));
                }
                else
                {
                    result.TrySetException(new OneConnectExitCodeException(query["error"] ?? "no token"));
                }
                dialog.Close();
            };
            dialog.Control.UrlNavigationFailed += () =>
            {
                result.TrySetException(new OneConnectNoInternetException());
                dialog.Close();
            };
            dialog.Closed += () => result.TrySetException(new OneConnectUserCanceledException());
            dialog.Show();
            return result.Task;
        }

        public Task Logout()
        {
            Token = null;
            return Task.CompletedTask;
        }
    }

    public class OneConnectClientModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectClient>().AsSelf().As<IOneConnect>().SingleInstance();
        }
    }
}
