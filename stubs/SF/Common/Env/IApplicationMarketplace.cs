// Stand-in for the framework's app-store access (SF.Common.Env.IApplicationMarketplace): the store's name, and opening
// the app's page in the store so the player can update. The device stand-in opens nothing; it counts the openings.
using Autofac;
using BRITEVEX.AutofacExtensions;
using XLog;

namespace SF.Common.Env
{
    public interface IApplicationMarketplace
    {
        string Name { get; }

        void OpenUpdatePage();
    }

    public class ApplicationMarketplace : IApplicationMarketplace
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ApplicationMarketplace));

        public string Name => "store";

        public int UpdatePageOpenings { get; private set; }

        public void OpenUpdatePage()
        {
            UpdatePageOpenings++;
            Log.Info("Opening the app's update page in the store.");
        }
    }

    public class ApplicationMarketplaceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationMarketplace>().AsSelf().As<IApplicationMarketplace>().SingleInstance();
        }
    }
}
