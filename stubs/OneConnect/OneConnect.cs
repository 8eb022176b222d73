// Stand-in for the maker's OneConnect sign-in browser layer (Browser.Ng, OneConnect.Session,
// BRITEVEX.Shared.CompositionModules.OneConnectModuleBase): sessions kept in memory under a key, browser
// services that open pages through the Android host.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace Browser.Ng
{
    public interface IBrowserPlatformServices
    {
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
    }

    public class AndroidExternalBrowser : Browser.Ng.Dialogs.IExternalBrowser
    {
    }
}

namespace OneConnect.Session
{
    public class OneSession
    {
    }

    public interface ISessionStorage<T>
    {
    }

    public class SessionStorage<T> : ISessionStorage<T>
    {
        public SessionStorage(string key)
        {
            Key = key;
        }

        public string Key { get; }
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
