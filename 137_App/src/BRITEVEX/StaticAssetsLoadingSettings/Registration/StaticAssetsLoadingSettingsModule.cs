using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.StaticAssetsLoadingSettings.Registration
{
    /// <summary>
    /// 008's InnerCircle availability, which its readers (114, 125) take and nothing in the tree registers:
    /// one per signed-in session (the "Authenticated" scope, where the player's feature flags are), so the
    /// assets flag set once holds for the session.
    /// </summary>
    public class StaticAssetsLoadingSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<InnerCircleAvailableSettings>().As<IInnerCircleAvailableSettings>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
