/*
 * Registers the in-app module's commands, view factory, clan image banner types and views with the
 * Autofac container. The clan banner types and the views are marked externally owned, so the
 * container does not dispose them and whoever resolves them has to.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Client.Core.Di;
using BRITEVEX.Client.Core.Unity;
using BRITEVEX.InApp.API.Factory;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.Command;
using BRITEVEX.InApp.Factory;
using BRITEVEX.InApp.View;
using BRITEVEX.InApp.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.InApp.ClanBanner.Provider;
using BRITEVEX.InApp.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.InApp.ClanBanner.View;

namespace BRITEVEX.InApp.Registration
{
    public class InAppModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            #region COMMANDS

            // These registrations carry no lifetime setting, so Autofac creates a new instance on
            // each resolution.
            builder.RegisterType<PullUserMessagesForSpecifiedTriggerCommand>()
                .As<IPullUserMessagesForSpecifiedTriggerCommand>();
            builder.RegisterType<DefineInAppActionByTouchAreaCommand>()
                .As<IDefineInAppActionByTouchAreaCommand>();
            builder.RegisterType<SendInAppUserActionRequestCommand>()
                .As<ISendInAppUserActionRequestCommand>();

            #endregion

            #region FACTORIES

            builder.RegisterType<InAppViewFactory>()
                .As<IInAppViewFactory>();

            #endregion

            #region CLAN BANNER

            // AsSelf also exposes the concrete type, which is the type the provider passes to the
            // presenter factory.
            builder.RegisterType<ClanImageBannerPresenter>()
                .As<IClanImageBannerPresenter>()
                .AsSelf()
                .ExternallyOwned();

            builder.RegisterType<ClanImageBannersProvider>()
                .As<IClanBannersProvider>()
                .ExternallyOwned();

            builder.RegisterType<ClanImageBannerWasShownHandlerCommand>()
                .As<IClanBannerWasShownHandlerCommand>()
                .ExternallyOwned();

            builder.RegisterType<ClanImageBannerClickActionCommand>()
                .As<IClanBannerClickActionCommand>()
                .ExternallyOwned();

            #endregion
            
            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Views are registered only under their concrete types, which is how InAppViewFactory
            // and ClanImageBannersProvider ask for them.
            builder.RegisterType<InAppCoinsContainerItem>().ExternallyOwned();
            builder.RegisterType<ClanImageBannerView>().ExternallyOwned();
        }
    }
}
