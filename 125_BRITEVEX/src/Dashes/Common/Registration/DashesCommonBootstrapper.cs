/*
 * Registers the feature's common services with an Autofac builder. These are an assets loader and
 * a bundle-preparing command that the container does not dispose. A sync-context provider is
 * created fresh for each resolution. The spins sync context is exposed as IDashesSyncContext, so
 * the provider's IDashesSyncContext[] receives it.
 */
using Autofac;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Sync;

namespace BRITEVEX.Dashes.Common.Registration
{
    public class DashesCommonBootstrapper
    {
        public static void Register(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<DashesAssetsLoader>();
            builder.RegisterType<DashesPrepareBundlesCommand>().ExternallyOwned();
            builder.RegisterType<DashesSyncContextProvider>()
                .As<IDashesSyncContextProvider>()
                .InstancePerDependency();
            builder.RegisterType<DashesSpinsSyncContext>()
                .As<IDashesSyncContext>();
        }
    }
}
