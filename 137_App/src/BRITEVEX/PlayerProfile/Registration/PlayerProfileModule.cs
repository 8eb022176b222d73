/*
 * Registers the player profile with Autofac: a single starter as IFeatureModuleStartable, the
 * profile's controllers, and its api, service, model builder and commands. It also adds the
 * inner-circle benefits registrations and the stash and trophies tabs. Each tab registers its
 * facade as an ISubFeatureFacade; PlayerProfileModelBuilder takes every facade as an array, and
 * that is how a tab gets a page. Lifetimes differ: whoever resolves a controller owns it, a few
 * services live once per "Authenticated" scope, and the rest are made anew on each resolve.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.Api;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Command;
using BRITEVEX.PlayerProfile.Controller;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Bootstrapper;
using BRITEVEX.PlayerProfile.Model.Builder;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.Stash;
using BRITEVEX.PlayerProfile.Stash.Command;
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Controller;
using BRITEVEX.PlayerProfile.Stash.Model.Builder;
using BRITEVEX.PlayerProfile.Stash.Presenter;
using BRITEVEX.PlayerProfile.Stash.Presenter.Tooltip;
using BRITEVEX.PlayerProfile.Stash.View.Binding;
using BRITEVEX.PlayerProfile.Trophies;
using BRITEVEX.PlayerProfile.Trophies.Commands;
using BRITEVEX.PlayerProfile.Trophies.Controller;
using BRITEVEX.PlayerProfile.Trophies.Model.Builder;
using BRITEVEX.PlayerProfile.Trophies.Services;
using BRITEVEX.PlayerProfile.Trophies.UI.Scroll;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Navigation;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.PlayerProfile.View.Binding;

namespace BRITEVEX.PlayerProfile.Registration
{
    /// <summary>
    /// The player profile (125's PlayerProfile and its shared tab contracts, 091): the starter that opens the profile on
    /// "BRITEVEX.PlayerProfile"/"OpenPlayerProfile", its controllers, the profile service and its api, the left panel's and home
    /// page's bindings, the inner-circle benefits page, and the stash (089) and trophies (090) tabs, whose parts register
    /// nothing.
    /// </summary>
    public class PlayerProfileModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // SingleInstance gives one starter for the whole container, whatever scope resolves
            // it.
            builder.RegisterType<PlayerProfileModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // Autofac does not dispose ExternallyOwned controllers when their scope ends; the code
            // that resolves one must dispose it. They are registered as their own class only.
            builder.RegisterType<PlayerProfileRootController>().ExternallyOwned();
            builder.RegisterType<PlayerProfileLoadController>().ExternallyOwned();
            builder.RegisterType<PlayerProfileNavigationController>().ExternallyOwned();
            builder.RegisterType<PlayerProfileHomeController>().ExternallyOwned();
            builder.RegisterType<PlayerProfileLeftPanelController>().ExternallyOwned();

            // One api per lifetime scope tagged "Authenticated". Resolving it with no such scope
            // enclosing the request throws a DependencyResolutionException.
            builder.RegisterType<PlayerProfileApi>().As<IPlayerProfileApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Registrations without a lifetime are instance-per-dependency: each resolve builds a
            // new object, so any state one of them keeps is not shared with another resolve.
            builder.RegisterType<PlayerProfileService>().As<IPlayerProfileService>();
            builder.RegisterType<PlayerProfileModelBuilder>().As<IPlayerProfileModelBuilder>();
            builder.RegisterType<ProfileGetPageDetailsCommand>().As<IProfileGetPageDetailsCommand>();
            builder.RegisterType<ShowMaintenancePopupCommand>().As<IShowMaintenancePopupCommand>();
            // Registered as their own class, so they are resolved by class, not through an
            // interface.
            builder.RegisterType<OpenMachineCommand>();
            builder.RegisterType<PlayerProfileNavigationExecutor>();
            builder.RegisterType<PlayerProfileAnalyticsService>().As<IPlayerProfileAnalyticsService>();
            builder.RegisterType<PlayerProfileHomeItemsBindingBuilder>().As<IPlayerProfileHomeItemsBindingBuilder>();
            builder.RegisterType<PlayerProfileNavigationBindingBuilder>().As<IPlayerProfileNavigationBindingBuilder>();
            builder.RegisterType<SF.Common.Time.DelayWrapper>().As<SF.Common.Time.IDelayWrapper>();

            // Adds the inner-circle benefits page's registrations to the same builder.
            PlayerProfileInnerCircleBenefitsConfiguration.ConfigureBuilder(builder);

            // The stash tab: its page, the presenters that fill its items (by their SKU, a starter kit by its artwork, a
            // starter kit's tooltip with its cards), and the starter kits' rewards and artwork.
            builder.RegisterType<StashFacade>().As<ISubFeatureFacade>().InstancePerLifetimeScope();
            // Like the profile controllers, the stash page controller is disposed by whoever
            // resolves it, not by Autofac.
            builder.RegisterType<StashPageController>().ExternallyOwned();
            builder.RegisterType<StashPageModelBuilder>().As<IStashPageModelBuilder>();
            builder.RegisterType<StarterKitCollectiblesModelBuilder>();
            builder.RegisterType<PlayerProfileStashDetailedBindingBuilder>();
            // There are three IStashItemPresenter registrations. An array or IEnumerable of them
            // gets all three in this order, while resolving a single IStashItemPresenter gives the
            // last one, the tooltip presenter.
            builder.RegisterType<StashRegularItemPresenter>().As<IStashItemPresenter>();
            builder.RegisterType<StashStarterKitItemPresenter>().As<IStashItemPresenter>();
            builder.RegisterType<StashStarterKitTooltipPresenter>().As<IStashItemPresenter>();
            builder.RegisterType<UpdateAssetsStashItemViewPresenter>();
            builder.RegisterType<PlayerProfileStashTooltipUpdatePresenter>();
            builder.RegisterType<PlayerProfileStashSlotoCardsTooltipItemPresenter>();
            builder.RegisterType<GetStarterKitRewardsCommand>();
            builder.RegisterType<LoadStarterKitAssetsCommand>();
            builder.RegisterType<LoadStarterKitEssentialAssetsCommand>();
            // There is one assets config for the container. The provider below is one per
            // "Authenticated" scope, so each new such scope builds its own.
            builder.RegisterType<StarterKitDynamicAssetsConfig>().SingleInstance();
            builder.RegisterType<StarterKitDynamicAssetsProvider>().InstancePerMatchingLifetimeScope("Authenticated");

            // The trophies tab.
            builder.RegisterType<TrophiesFacade>().As<ISubFeatureFacade>().InstancePerLifetimeScope();
            // The trophies page controller is externally owned as well, so whoever resolves it
            // must dispose it.
            builder.RegisterType<TrophiesPageController>().ExternallyOwned();
            builder.RegisterType<TrophiesScrollModelBuilder>().As<ITrophiesScrollModelBuilder>();
            builder.RegisterType<TrophiesShortModelBuilder>().As<ITrophiesShortModelBuilder>();
            builder.RegisterType<TrophiesPageScrollBuilder>().As<ITrophiesPageScrollBuilder>();
            // The events aggregator and the machine spins storage live once per "Authenticated"
            // scope, so everything resolved inside one such scope shares them.
            builder.RegisterType<TrophiesEventsAggregator>().As<ITrophiesEventsAggregator>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TrophiesMachineSpinsStorage>().InstancePerMatchingLifetimeScope("Authenticated");
            // The spins provider, filter, analytics and commands below are built anew on each
            // resolve.
            builder.RegisterType<TrophiesMachineSpinsProvider>().As<ITrophiesMachineSpinsProvider>();
            builder.RegisterType<TrophiesMachineFilter>().As<ITrophiesMachineFilter>();
            builder.RegisterType<TrophiesProfileAnalytics>().As<ITrophiesProfileAnalytics>();
            builder.RegisterType<GetTrophiesMachineBalance>().As<IGetTrophiesMachineBalance>();
            builder.RegisterType<OpenTrophiesMachineCommand>().As<IOpenTrophiesMachineCommand>();
            builder.RegisterType<OpenInfoScreenCommand>().As<IOpenInfoScreenCommand>();
        }
    }
}
