/*
 * Registers the game module's types with Autofac for a restartable module. Controllers,
 * presenters, views and popups are ExternallyOwned, so the container builds them but never
 * disposes them. The data builder, API, both services and the state holder use
 * InstancePerMatchingLifetimeScope(scope). Every resolve within the lifetime scope tagged with
 * that name therefore shares one instance, and a new scope yields fresh ones. Commands keep
 * Autofac's defaults.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SilverLion.Api;
using BRITEVEX.SilverLion.Command;
using BRITEVEX.SilverLion.Controller;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Presenter;
using BRITEVEX.SilverLion.Service;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.AreYouSurePopup;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.View.Popup;

namespace BRITEVEX.SilverLion.Registration
{
    public class SilverLionBootstrapper : IRestartableModuleBootstrapper
    {
        /// <summary>
        /// scope is the tag of the lifetime scope the shared registrations bind to; Autofac throws
        /// when they are resolved outside a scope carrying that tag.
        /// </summary>
        public void Register(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<SilverLionTapGameRootController>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameFlowController>().ExternallyOwned();
            builder.RegisterType<SilverLionTriggerGamePopupController>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameBuyPremiumController>().ExternallyOwned();
            builder.RegisterType<SilverLionTapsGameDataBuilder>().InstancePerMatchingLifetimeScope(scope);
            // As<> exposes only the interface, so consumers must ask for ISilverLionTapGameApi
            // rather than the concrete class.
            builder.RegisterType<SilverLionTapGameApi>().As<ISilverLionTapGameApi>()
                    .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SilverLionTapsGameService>().As<ISilverLionTapsGameService>()
                    .InstancePerMatchingLifetimeScope(scope);
            // AsSelf lets consumers resolve the concrete trigger service. With one instance per
            // scope, all of them subscribe to the same events.
            builder.RegisterType<SilverLionTriggerGameService>().AsSelf().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SilverLionTapsGamePresenter>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameRoarPresenter>().ExternallyOwned();
            builder.RegisterType<SilverLionTapsGameTransitionPresenter>().ExternallyOwned();   
            builder.RegisterType<SilverLionTapGameTooltipPresenter>().ExternallyOwned();   
            builder.RegisterType<TriggerSilverLionGamePopup>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameView>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameInfoPopup>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameAreYouSurePopup>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameErrorPopup>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGamePremiumBgView>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameGirlsAnimView>().ExternallyOwned();
            builder.RegisterType<SilverLionTapGameTransitionLogoView>().ExternallyOwned();
            // With no lifetime given, each resolve creates a new command. Autofac disposes any
            // disposable one with its scope.
            builder.RegisterType<SilverLionLoadAssetsCommand>();
            builder.RegisterType<SilverLionTapGameParseSkuInfoCommand>();
            builder.RegisterType<SilverLionPreparePremiumRoundRestoringCommand>();
            builder.RegisterType<SilverLionShowErrorPopupCommand>();
            builder.RegisterType<SilverLionTapGamePrepareGameManiaIconCommand>();
            builder.RegisterType<SilverLionTapGameStateHolder>().InstancePerMatchingLifetimeScope(scope);
        }
    }
}
