// Stand-in for Browser.Ng.Android's in-app browser dialog (a web view in a dialog): Show loads the page through the
// device's network (social networks' hosts go to their stand-ins, SocialNetworks.StandInRoutes), follows redirects,
// and reports each URL on the main thread as the web view does (UrlNavigating before a load, UrlNavigated after it,
// UrlNavigationFailed when it cannot load). The player acts on the page as the page's service tells: the header
// X-Player-Action "open <url>" (the player follows the page's link or button) or "close" (the player closes the
// dialog, raising Closed). A page without it waits, as a success page does, until the app closes the dialog.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Browser.Ng.Dialogs;
using Browser.Ng.Models;

namespace Browser.Ng.Android
{
    public class AndroidBrowserDialog : IBrowserDialog, IBrowserControl
    {
        public const string PlayerActionHeader = "X-Player-Action";
        private const int MaxRedirects = 20;

        private readonly string _openUrl;
        private readonly TimeSpan _timeout;
        private readonly CookieContainer _cookies;
        private volatile bool _closed;
        private bool _shown;

        public AndroidBrowserDialog(string openUrl, TimeSpan timeout, DialogMessages messages, CookieContainer cookies, Size maxSize)
        {
            _openUrl = openUrl;
            _timeout = timeout;
            _cookies = cookies;
            Messages = messages;
            MaxSize = maxSize;
        }

        public event Action Closed;
        public event Action<NavigatingEventArgs> UrlNavigating;
        public event Action<string> UrlNavigated;
        public event Action UrlNavigationFailed;

        public IBrowserControl Control => this;
        public DialogMessages Messages { get; }
        public Size MaxSize { get; }
        public Rectangle Bounds { get; set; }
        public string Url { get; private set; }
        public bool IsShown => _shown && !_closed;

        /// <summary>Shows the dialog and starts loading its page.</summary>
        public void Show()
        {
            if (_shown)
                return;
            _shown = true;
            Task.Run(() => Browse(_openUrl));
        }

        /// <summary>Dismisses the dialog; Closed is raised once.</summary>
        public void Close()
        {
            if (_closed)
                return;
            _closed = true;
            Closed?.Invoke();
        }

        private async Task Browse(string url)
        {
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = _timeout })
            {
                for (var hop = 0; hop < MaxRedirects && url != null && !_closed; hop++)
                {
                    var target = url;
                    OnMainThread(() =>
                    {
                        Url = target;
                        UrlNavigating?.Invoke(new NavigatingEventArgs(target));
                    });
                    if (_closed)
                        return;

                    HttpResponseMessage response;
                    try
                    {
                        var uri = new Uri(target);
                        var request = new HttpRequestMessage(HttpMethod.Get, SocialNetworks.StandInRoutes.Route(uri));
                        var cookieHeader = _cookies.GetCookieHeader(uri);
                        if (cookieHeader.Length > 0)
                            request.Headers.Add("Cookie", cookieHeader);
                        response = await client.SendAsync(request).ConfigureAwait(false);
                        if (response.Headers.TryGetValues("Set-Cookie", out var setCookies))
                            foreach (var setCookie in setCookies)
                                _cookies.SetCookies(uri, setCookie);
                    }
                    catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException)
                    {
                        OnMainThread(() => UrlNavigationFailed?.Invoke());
                        return;
                    }

                    using (response)
                    {
                        var status = (int)response.StatusCode;
                        if (status >= 300 && status < 400 && response.Headers.Location != null)
                        {
                            url = new Uri(new Uri(target), response.Headers.Location).ToString();
                            continue;
                        }
                        if (status >= 400)
                        {
                            OnMainThread(() => UrlNavigationFailed?.Invoke());
                            return;
                        }
                        OnMainThread(() => UrlNavigated?.Invoke(target));
                        url = null;
                        if (response.Headers.TryGetValues(PlayerActionHeader, out var actions))
                        {
                            var action = actions.First().Trim();
                            if (action == "close")
                                OnMainThread(Close);
                            else if (action.StartsWith("open ", StringComparison.Ordinal))
                                url = action.Substring("open ".Length).Trim();
                        }
                    }
                }
            }
        }

        /// <summary>The web view reports on the app's main thread; events stop once the dialog is closed.</summary>
        private void OnMainThread(Action action)
        {
            void Raise()
            {
                if (!_closed)
                    action();
            }

            var looper = global::Android.OS.Looper.MainLooper;
            if (looper?.Thread != null && looper.Thread.IsAlive)
                looper.Send(_ => Raise(), null);
            else
                Raise();
        }
    }
}
