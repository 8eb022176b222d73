/*
 * Registers the mascot feature's top-level services with the Autofac container: the module starter
 * as the feature startable, the bootstrapper, the wall feature info provider and the item view
 * factory. The three view types are registered as externally owned, so the container creates them
 * but does not dispose them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ClansMascot.Bootstrap;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.ShowItemReceived.View;
using BRITEVEX.ClansMascot.Wall;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Wall.API;

#pragma warning disable 1591
// ReSharper disable CheckNamespace

namespace BRITEVEX.ClansMascot.Registration
{
    public class ClansMascotModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ClansMascotModuleStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<ClansMascotBootstrapper>();
            builder.RegisterType<ClansMascotWallFeatureInfoProvider>().As<IWallFeatureInfoProvider>();
            builder.RegisterType<ClanMascotItemView>().ExternallyOwned();
            builder.RegisterType<MascotItemViewFactory>().As<IMascotItemViewFactory>();
            builder.RegisterType<ClansMascotItemRewardView>().ExternallyOwned();
            builder.RegisterType<MascotRewardItemView>().ExternallyOwned();
        }
    }
}
