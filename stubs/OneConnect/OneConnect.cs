// Stand-in for the maker's OneConnect sign-in browser layer (Browser.Ng, OneConnect.Session,
// BRITEVEX.Shared.CompositionModules.OneConnectModuleBase): sessions kept in memory under a key (Browser.Ng's
// SessionStorage), browser services that open pages through the Android host.
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace Browser.Ng
{
    public interface IBrowserPlatformServices
    {
        /// <summary>A browser dialog that loads the URL once shown; the timeout bounds each page load.</summary>
        Dialogs.IBrowserDialog CreateBrowserDialog(string url, TimeSpan timeout, Dialogs.DialogMessages messages);

        /// <summary>Forgets the cookies the browser holds for the URL.</summary>
        Task ClearCookies(string url);
    }
}

namespace Browser.Ng.Dialogs
{
    public interface IExternalBrowser
    {
    }
}

namespace Browser.Ng.Android
{
    public class AndroidBrowserPlatformService : Browser.Ng.IBrowserPlatformServices
    {
        /// <summary>The screen the dialogs are shown on (this host's is 1080x1920).</summary>
        private static readonly Browser.Ng.Models.Size Screen = new Browser.Ng.Models.Size(1080, 1920);

        private readonly CookieContainer _cookies = new CookieContainer();

        public Browser.Ng.Dialogs.IBrowserDialog CreateBrowserDialog(string url, TimeSpan timeout, Browser.Ng.Dialogs.DialogMessages messages) =>
            new AndroidBrowserDialog(url, timeout, messages, _cookies, Screen);

        public Task ClearCookies(string url)
        {
            foreach (var cookie in _cookies.GetCookies(new Uri(url)).Cast<Cookie>())
                cookie.Expired = true;
            return Task.CompletedTask;
        }
    }

    public class AndroidExternalBrowser : Browser.Ng.Dialogs.IExternalBrowser
    {
    }
}

namespace OneConnect.Session
{
    public class OneSession : Browser.Ng.ISession
    {
        public string PathKey { get; set; }
    }
}

namespace BRITEVEX.Shared.CompositionModules
{
    /// <summary>The OneConnect services; their work runs on the scheduler given.</summary>
    public abstract class OneConnectModuleBase : IModuleBootstrapper
    {
        private readonly TaskScheduler _scheduler;

        protected OneConnectModuleBase(TaskScheduler scheduler)
        {
            _scheduler = scheduler;
        }

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterInstance(_scheduler).Named<TaskScheduler>("OneConnectScheduler");
        }
    }
}
