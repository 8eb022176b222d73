/*
 * Wires the clans arena feature into an Autofac container: services, controllers, commands, views
 * and presenters are registered under the interfaces or concrete types their consumers ask for.
 * Register writes the core services and controllers itself, then hands the same ContainerBuilder
 * to private helpers grouped by kind of component (views, presenters, event bus commands,
 * navigation verificators, lobby and banner components, wall channel providers). Nothing is
 * resolved here; the choices that matter to a maintainer are lifetimes and ownership. Services
 * holding per-user state live once per "Authenticated" scope, two coordinators are container-wide
 * singletons, and nearly all controllers, views and presenters are built fresh on each resolution
 * and marked externally owned.
 */
using Autofac;
using Autofac.Core;
using Core.Storage;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service;
using BRITEVEX.Clans.API.InviteJoin;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Api;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Command;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Provider;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Provider;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.View;
using BRITEVEX.Clans.Arena.Banners.Controller;
using BRITEVEX.Clans.Arena.Banners.Model;
using BRITEVEX.Clans.Arena.Banners.View;
using BRITEVEX.Clans.Arena.Banners.View.Presenter;
using BRITEVEX.Clans.Arena.Builders;
using BRITEVEX.Clans.Arena.Builders.Wall.Channel;
using BRITEVEX.Clans.Arena.Challenges;
using BRITEVEX.Clans.Arena.Challenges.Arena.Command;
using BRITEVEX.Clans.Arena.Challenges.Arena.Controller;
using BRITEVEX.Clans.Arena.Challenges.Arena.Presenter;
using BRITEVEX.Clans.Arena.Challenges.Arena.View;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Command;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Provider;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.View;
using BRITEVEX.Clans.Arena.Chests;
using BRITEVEX.Clans.Arena.Chests.Api;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Api;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Controller;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Service;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Controller;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Service;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.Presenter;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.View;
using BRITEVEX.Clans.Arena.Chests.Progression.Controller;
using BRITEVEX.Clans.Arena.Chests.Progression.UI;
using BRITEVEX.Clans.Arena.Chests.RewardPage.Command;
using BRITEVEX.Clans.Arena.Chests.RewardPage.Controller;
using BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter;
using BRITEVEX.Clans.Arena.Chests.RewardPage.UI;
using BRITEVEX.Clans.Arena.Chests.Service;
using BRITEVEX.Clans.Arena.ClanCreating.Controller;
using BRITEVEX.Clans.Arena.ClanCreating.Controller.Steps;
using BRITEVEX.Clans.Arena.ClanCreating.Settings;
using BRITEVEX.Clans.Arena.ClanCreating.View;
using BRITEVEX.Clans.Arena.ClanSearching.Command;
using BRITEVEX.Clans.Arena.ClanSearching.Controller;
using BRITEVEX.Clans.Arena.ClanSearching.View;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.ClanGreatScreen;
using BRITEVEX.Clans.Arena.Controller.Error;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Interfaces.Command;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.JoinInvite.Command;
using BRITEVEX.Clans.Arena.JoinInvite.Controller;
using BRITEVEX.Clans.Arena.JoinInvite.View;
using BRITEVEX.Clans.Arena.JoinInvite.View.Presenter;
using BRITEVEX.Clans.Arena.League.MachineAnimation.Controller;
using BRITEVEX.Clans.Arena.League.MachineAnimation.UI;
using BRITEVEX.Clans.Arena.League.Service;
using BRITEVEX.Clans.Arena.Lobby.Command;
using BRITEVEX.Clans.Arena.Lobby.Controller;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.View;
using BRITEVEX.Clans.Arena.Lobby.View.KickOutPopup;
using BRITEVEX.Clans.Arena.Lobby.View.LeaveClanPopup;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.UserList;
using BRITEVEX.Clans.Arena.Messages.Controller;
using BRITEVEX.Clans.Arena.Messages.Interface;
using BRITEVEX.Clans.Arena.Messages.Service;
using BRITEVEX.Clans.Arena.Messages.View;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Content.Verificator;
using BRITEVEX.Clans.Arena.Navigation.Controller;
using BRITEVEX.Clans.Arena.Navigation.View;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;
using BRITEVEX.Clans.Arena.Navigation.View.Builder;
using BRITEVEX.Clans.Arena.Navigation.View.Presenter;
using BRITEVEX.Clans.Arena.Profile.Command;
using BRITEVEX.Clans.Arena.Provider;
using BRITEVEX.Clans.Arena.Questions.Command;
using BRITEVEX.Clans.Arena.Questions.Controller;
using BRITEVEX.Clans.Arena.Questions.View;
using BRITEVEX.Clans.Arena.Questions.View.Presenter;
using BRITEVEX.Clans.Arena.Service;
using BRITEVEX.Clans.Arena.Tutorial.Command;
using BRITEVEX.Clans.Arena.Tutorial.Controller;
using BRITEVEX.Clans.Arena.Tutorial.View;
using BRITEVEX.Clans.Arena.Tutorial.View.Presenter;
using BRITEVEX.Clans.Arena.Utils.Animation;
using BRITEVEX.Clans.Arena.Welcome.Command;
using BRITEVEX.Clans.Arena.Welcome.Controller;
using BRITEVEX.Clans.Arena.Welcome.View;
using BRITEVEX.Clans.Arena.Widget;
using BRITEVEX.ClansChallenges.API.Public.Command;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;

namespace BRITEVEX.Clans.Arena.Registration
{
  /// <summary>
  /// Holds no state; its only public member fills a ContainerBuilder, so the class can be
  /// instantiated and run any number of times, each run adding the same registrations again.
  /// </summary>
  public class ClansArenaModule : IModuleBootstrapper
  {
    /// <summary>
    /// Registration order inside this method and its helpers only matters where two registrations
    /// expose the same service, because Autofac then treats the later one as the default for a
    /// single resolve and returns all of them for IEnumerable.
    /// </summary>
    public void Register(ContainerBuilder builder)
    {
      // One ClansService instance backs all three interfaces within each "Authenticated"-tagged
      // lifetime scope, so state written through IClansUpdateService is seen through IClansService
      // and IClanStatusService. Resolving any of them from a scope that is not that tagged scope
      // or one of its children throws a DependencyResolutionException.
      builder.RegisterType<ClansService>().As<IClansService>().As<IClanStatusService>().As<IClansUpdateService>().InstancePerMatchingLifetimeScope("Authenticated");
      // The real and stub implementations are handed together with GameFeature.Ways to a project
      // extension, which decides the binding for ICompactClanService.
      builder.RegisterBasedOnFeature<ICompactClanService, CompactClanService, CompactClanServiceStub>(GameFeature.Ways);
      // With no lifetime given, Autofac's default applies: a new ClanConfig for every consumer,
      // disposed with the scope that resolved it if it is disposable.
      builder.RegisterType<ClanConfig>().As<IClanConfig>();
      builder.RegisterType<ClansApi>().As<IClansApi>();
      // Because As is given without AsSelf, ClanUserProvider can only be reached as
      // IWallUserProvider, not as its concrete type.
      builder.RegisterType<ClanUserProvider>().As<IWallUserProvider>();
      builder.RegisterType<ClanChestsApi>().As<IClanChestsApi>();
      builder.RegisterType<ClanJoinConfirmApi>().As<IClanJoinConfirmApi>();
      builder.RegisterType<ClanJoinConfirmService>().As<IClanJoinConfirmService>();
      builder.RegisterType<ClanStatusMessagesApi>().As<IClanStatusMessagesApi>();
      // The logo, status message and eligibility message services share the Authenticated-scope
      // lifetime with ClansService, so every consumer inside one such scope sees the same cached
      // state, and a new scope starts from a fresh instance.
      builder.RegisterType<ClanLogoService>().As<IClanLogoService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<ClanStatusMessagesService>().As<IClanStatusMessagesService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<ClanChestsEligibilityMessageService>().As<IClanChestsEligibilityMessageService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<ClanContentModerateApi>().As<IClanContentModerateApi>();
      builder.RegisterType<ClanContentModerateService>().As<IClanContentModerateService>();
      builder.RegisterType<LeaguePointsMessageService>().As<ILeaguePointsMessageService>().InstancePerMatchingLifetimeScope("Authenticated");

      // A single instance for the whole container, resolved from the root scope; it therefore
      // cannot take constructor dependencies registered per "Authenticated" scope, which would
      // fail to resolve there.
      builder.RegisterType<ClansArenaModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

      // ExternallyOwned means the container never disposes these controllers, so code that
      // resolves one is responsible for disposing it; combined with the default lifetime, each
      // resolve also yields a new controller.
      builder.RegisterType<ClansArenaRootController>().ExternallyOwned();
      builder.RegisterType<ClansArenaController>().ExternallyOwned();
      builder.RegisterType<ArenaRegularFlowController>().ExternallyOwned();
      builder.RegisterType<ArenaInviteFlowController>().ExternallyOwned();
      builder.RegisterType<ArenaQuickJoinFlowController>().ExternallyOwned();
      builder.RegisterType<ClanWelcomePopupController>().ExternallyOwned();
      builder.RegisterType<UpdateClientVersionPopupController>().ExternallyOwned();
      builder.RegisterType<ClanStatusMessagesController>().ExternallyOwned();
      builder.RegisterType<ClanStatusMessagesInLobbyController>().ExternallyOwned();
      // Unlike ClanLogoService above, the provider is transient and externally owned, so each
      // caller gets its own provider while the service it may depend on stays shared per scope.
      builder.RegisterType<ClanLogoProvider>().As<IClanLogoProvider>().ExternallyOwned();
      builder.RegisterType<ClanRewardPageController>().ExternallyOwned();
      builder.RegisterType<ClanInfoProvider>().As<IClanInfoProvider>().ExternallyOwned();
      builder.RegisterType<ClanCommunalChallengesAssetsProvider>().As<IClanChallengesAssetsProvider>();

      // Specifying As replaces the default self-exposure, so AsSelf is added to let callers
      // resolve OpenClanArenaCommand both through its interface and as the concrete class.
      builder.RegisterType<OpenClanArenaCommand>().As<IOpenClanArenaCommand>().AsSelf();
      builder.RegisterType<OpenClanArenaInternalCommand>().As<IOpenClanArenaInternalCommand>();
      builder.RegisterType<OpenClanWallCommand>().As<IOpenClanWallCommand>();
      builder.RegisterType<ShowOopsPopupCommand>().As<IShowOopsPopupCommand>();
      // Registered without As, these commands are reachable only by their concrete type and are
      // created anew on every resolve.
      builder.RegisterType<OpenClanWelcomePopupCommand>();
      builder.RegisterType<OpenClanLobbyPopupCommand>().As<IOpenClanLobbyPopupCommand>();
      builder.RegisterType<OpenClanSearchingPopupCommand>();
      builder.RegisterType<OpenUserProfileCommand>();
      builder.RegisterType<KickOutClanMemberCommand>();
      builder.RegisterType<OpenOopsPopupCommand>();
      builder.RegisterType<ShowClanTutorialCommand>();
      builder.RegisterType<ShowClanQuestionsCommand>();
      builder.RegisterType<ShowClanTutorialVideoCommand>();
      // Both interfaces resolve to OpenClanChallengesArenaCommand, but since the lifetime is
      // transient each resolve of either interface creates a separate instance; nothing is shared
      // between them.
      builder.RegisterType<OpenClanChallengesArenaCommand>().As<IOpenClanChallengesArenaCommand>().As<IOpenClanChallengesArenaSimpleCommand>();
      builder.RegisterType<OpenClanRewardPageCommand>().As<IOpenClanRewardPageCommand>();
      builder.RegisterType<PrepareAndOpenClanRewardCommand>().As<IPrepareAndOpenClanRewardCommand>();
      builder.RegisterType<QuickJoinToClanCommand>().As<IQuickJoinToClanCommand>();
      builder.RegisterType<OpenClanArenaSearchingPopupCommand>().As<IOpenClanArenaSearchingPopupCommand>().AsSelf();
      builder.RegisterType<OpenMascotItemsPageCommand>().As<IOpenMascotItemsPageCommand>();


      // Each of these three is exposed as IEventBusCommand, so resolving
      // IEnumerable<IEventBusCommand> in this module yields all three, while AsSelf keeps each
      // resolvable by its own type.
      builder.RegisterType<ProcessJoinClanDeeplinkCommand>().As<IEventBusCommand>().AsSelf();
      builder.RegisterType<OpenClanArenaSearchingPopupBusCommand>().As<IEventBusCommand>().AsSelf();
      builder.RegisterType<OpenClanArenaBusCommand>().As<IEventBusCommand>().AsSelf();
      // Kept as one instance for the container; the same root-scope rule as the module starter
      // applies to its constructor dependencies.
      builder.RegisterType<ClansArenaCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();

      builder.RegisterType<ClanChallengesCtaCommand>().As<IClanChallengesCtaCommand>();
      builder.RegisterType<GetClanWallUnreadCountCommand>().As<IGetClanWallUnreadCountCommand>();

      builder.RegisterType<ClanNavigationPopupController>().ExternallyOwned();
      builder.RegisterType<ClanNavigationPopupProvider>().As<IClanNavigationPopupProvider>().ExternallyOwned();
      builder.RegisterType<ClanNavigationBarButtonBuilder>().As<IClanNavigationBarButtonBuilder>();
      builder.RegisterType<ClanTutorialController>().ExternallyOwned();
      builder.RegisterType<ClanQuestionController>().ExternallyOwned();
      builder.RegisterType<ClanTutorialPagesProvider>().ExternallyOwned();

      // One ClanCreatingSettings per lifetime scope, so the creating controllers and step
      // controllers resolved within a single scope share one settings object, while a new scope
      // gets a fresh one.
      builder.RegisterType<ClanCreatingSettings>().InstancePerLifetimeScope();
      builder.RegisterType<ClanCreatingController>().ExternallyOwned();
      builder.RegisterType<ClanSearchingPopupController>().ExternallyOwned();
      builder.RegisterType<ClanCreatingFlowController>().ExternallyOwned();
      builder.RegisterType<ClanGreatScreenController>().ExternallyOwned();
      // The factory and each step controller are transient and externally owned, so every step the
      // factory produces must be disposed by its owner rather than by the container.
      builder.RegisterType<CreatingStepControllerFactory>().ExternallyOwned();
      builder.RegisterType<CreatingStepBaseController>().ExternallyOwned();
      builder.RegisterType<EmptyCreatingStepController>().ExternallyOwned();
      builder.RegisterType<ProfileCreatingStepController>().ExternallyOwned();
      builder.RegisterType<LogoCreatingStepController>().ExternallyOwned();
      builder.RegisterType<SettingsCreatingStepController>().ExternallyOwned();
      builder.RegisterType<OverviewCreatingStepController>().ExternallyOwned();
      // Left container-owned, so if InputTextWithLimitCounter is disposable the resolving scope
      // disposes it when that scope ends.
      builder.RegisterType<InputTextWithLimitCounter>();

      builder.RegisterType<ClanErrorPopupController>().ExternallyOwned();

      // Transient, so each consumer gets its own ClanLobbyService instance.
      builder.RegisterType<ClanLobbyService>().As<IClanLobbyService>();

      builder.RegisterType<LeaguePointsAnimationController>().ExternallyOwned();

      builder.RegisterType<LeaguePointsAnimationPresenter>().ExternallyOwned();
      builder.RegisterType<DeeplinkUrlBuilder>();
      // The IDirectory constructor argument is taken from the service registered under the name
      // "ImageCacheDirectory" instead of the default IDirectory registration; if no such named
      // service exists, resolving this command fails.
      builder.RegisterType<ClanSharingInviteCommand>().WithParameter(ResolvedParameter.ForNamed<IDirectory>("ImageCacheDirectory"));
      builder.RegisterType<ShowClanJoinInviteCommand>().As<IShowClanJoinInviteCommand>();

      builder.RegisterType<ClanWallUnreadMessagesCounterController>().ExternallyOwned();
      builder.RegisterType<ClanChestCycleFinishController>().ExternallyOwned();

      // ClanChestsService is transient while ChestProgressionService below is kept per
      // Authenticated scope, so only the latter holds progression state across consumers in one
      // session scope.
      builder.RegisterType<ClanChestsService>().As<IClanChestsService>();
      builder.RegisterType<ChestProgressionService>().As<IChestProgressionService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<ChestReachedPreparationService>().As<IChestReachedPreparationService>();
      builder.RegisterType<ClanChestsCycleFinishMessageService>().As<IClanChestsCycleFinishMessageService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<ChestCycleFinishMessageBundleService>().As<IChestCycleFinishMessageBundleService>();
      builder.RegisterType<ClanChestsCycleFinishApi>().As<IClanChestsCycleFinishApi>();
      builder.RegisterType<ChestsClanLobbyController>().ExternallyOwned();

      // Transient and externally owned, like the other controllers in this method.
      builder.RegisterType<ClanChallengesArenaController>().ExternallyOwned();
      builder.RegisterType<ClanSkuImagesUrlProvider>().As<IClanSkuImagesUrlProvider>();
      builder.RegisterType<ClanChestsEligibilityController>().ExternallyOwned();

      builder.RegisterType<ChestProgressionController>().ExternallyOwned();

      builder.RegisterType<ClansOpenArenaObservableController>().ExternallyOwned();
      
      builder.RegisterType<ClanTransitiveController>().ExternallyOwned();

      builder.RegisterType<ClanWidgetActivationController>().ExternallyOwned();
      builder.RegisterType<ClanWidgetController>().ExternallyOwned();

      builder.RegisterType<ClanJoinInviteController>().ExternallyOwned();
      // An open generic registration: Autofac closes ClanScrollBuilder<,> on demand for whatever
      // two type arguments a consumer requests, producing a new instance each time.
      builder.RegisterGeneric(typeof(ClanScrollBuilder<,>));

      // Autofac builds the container only after all modules have registered, so the order of these
      // helper calls affects nothing except which registration is the default where services
      // overlap.
      RegisterViews(builder);

      RegisterPresenters(builder);
      
      RegisterCommands(builder);

      RegisterVerificators(builder);

      RegisterVer2(builder);

      RegisterViewsVer2(builder);

      RegisterPresentersVer2(builder);

      // The method name is spelled as declared below.
      RigisterWallParamBuilder(builder);
    }

    /// <summary>
    /// Registers the wall parameter builder as its concrete type and eleven channel providers under
    /// the one IClanWallChannelProvider service.
    /// </summary>
    private void RigisterWallParamBuilder(ContainerBuilder builder)
    {
      builder.RegisterType<ClanWallParametersBuilder>();
      // With eleven components on the same service, injecting
      // IEnumerable<IClanWallChannelProvider> yields all of them, while a single
      // IClanWallChannelProvider resolves to the last one registered here,
      // ClanWallMascotChannelProvider.
      builder.RegisterType<ClanWallCommonChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallCommonWithoutCounterChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallBonusChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallRequestChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallTradeChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallTradeSnakeChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallTradePickGameChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallChallengesChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallChallengesBonusChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallTournamentsChannelProvider>().As<IClanWallChannelProvider>();
      builder.RegisterType<ClanWallMascotChannelProvider>().As<IClanWallChannelProvider>();

    }

    /// <summary>
    /// Only one verificator is registered, so a single resolve and an IEnumerable resolve of
    /// IClanNavigationButtonVerificator both yield MascotItemsNavigationButtonVerificator in this
    /// module.
    /// </summary>
    private void RegisterVerificators(ContainerBuilder builder)
    {
      builder.RegisterType<MascotItemsNavigationButtonVerificator>().As<IClanNavigationButtonVerificator>();
    }

    /// <summary>
    /// Mixes two kinds of registration: event bus commands bound to names through RegisterCommand,
    /// and navigation click actions exposed through one shared interface.
    /// </summary>
    private void RegisterCommands(ContainerBuilder builder)
    {
      // These map to the "BRITEVEX.Clans" group on the event bus, one command name per call; the
      // first two type arguments are the request and response shapes. Renaming a string changes
      // the name external callers must use. UnitSerializable is the request type for commands that
      // take no input.
      builder.RegisterCommand<ClanInfoRequestDto, ClanInfoResponseDto, GetCurrentClanInfoCommandEventBusCommand>("BRITEVEX.Clans", "GetCurrentClanInfo", null);
      builder.RegisterCommand<ClansListInfoRequestArg, ClansListInfoResponseDto, GetClansListInfoEventBusCommand>("BRITEVEX.Clans", "GetClansListInfo", null);
      builder.RegisterCommand<EventBus.Events.Data.UnitSerializable, CurrentClanIdDto, GetCurrentClanIdEventBusCommand>("BRITEVEX.Clans", "GetCurrentClanId", null);
      builder.RegisterCommand<EventBus.Events.Data.UnitSerializable, ClanSkuImagesDto, GetClansSkuImagesEventBusCommand>("BRITEVEX.Clans", "GetClansSkuImages", null);
      builder.RegisterCommand<EventBus.Events.Data.UnitSerializable, IsClanLobbyOpenedResponseDto, IsClanLobbyOpenedEventBusCommand>("BRITEVEX.Clans", "IsClanLobbyOpened", null);

      // Seven click action commands share IClanNavigationClickActionCommand; an IEnumerable
      // resolve returns all seven, and a single resolve returns the last one,
      // NavigationMascotItemsButtonClickActionCommand.
      builder.RegisterType<NavigationBrowsingButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationChestRewardButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationFAQButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationProfileButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationTutorialButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationWallButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
      builder.RegisterType<NavigationMascotItemsButtonClickActionCommand>().As<IClanNavigationClickActionCommand>();
    }

    /// <summary>
    /// Every view here is transient and externally owned, so each resolve creates a new view and
    /// the code that requested it must dispose it.
    /// </summary>
    private void RegisterViews(ContainerBuilder builder)
    {
      builder.RegisterType<ClanWelcomePopup>().ExternallyOwned();
      // Written fully qualified because the namespace that declares JoinClanErrorPopup has no
      // using directive above.
      builder.RegisterType<BRITEVEX.Clans.Arena.View.JoinClanErrorPopup.JoinClanErrorPopup>().ExternallyOwned();
      builder.RegisterType<ClanStatusMessagePopup>().ExternallyOwned();
      builder.RegisterType<ClanKickedOutPopup>().ExternallyOwned();

      builder.RegisterType<ClanNavigationPopup>().ExternallyOwned();
      builder.RegisterType<ClanNavigationBarButton>().ExternallyOwned();
      builder.RegisterType<ClanNavigationMoreButton>().ExternallyOwned();
      builder.RegisterType<ClanNavigationMoreMenuButton>().ExternallyOwned();

      builder.RegisterType<LeaveClanPopup>().ExternallyOwned();
      builder.RegisterType<KickOutPopup>().ExternallyOwned();

      builder.RegisterType<LeaguePointsBackAnimationView>().ExternallyOwned();
      builder.RegisterType<LeaguePointsFrontAnimationView>().ExternallyOwned();

      builder.RegisterType<ClanItemView>().ExternallyOwned();
      builder.RegisterType<SearchingClanPopup>().ExternallyOwned();

      builder.RegisterType<ClanCreatingGreatPopup>().ExternallyOwned();
      builder.RegisterType<ClanCreatingPopup>().ExternallyOwned();
      builder.RegisterType<LogoIconView>().ExternallyOwned();

      builder.RegisterType<ClanChestsLobbyView>().ExternallyOwned();
      builder.RegisterType<ChestCycleFinishWinPopup>().ExternallyOwned();
      builder.RegisterType<ChestCycleFinishLosePopup>().ExternallyOwned();
      builder.RegisterType<ClanChestsEligibilityPopup>().ExternallyOwned();
      builder.RegisterType<ClanChestAchievedPopup>().ExternallyOwned();

      builder.RegisterType<ClanTutorialPopup>().ExternallyOwned();
      builder.RegisterType<ClanQuestionPopup>().ExternallyOwned();
      builder.RegisterType<ClanQuestionItem>().ExternallyOwned();

      builder.RegisterType<ClanWidgetView>().ExternallyOwned();

      builder.RegisterType<ClanRewardPagePopup>().ExternallyOwned();
      builder.RegisterType<ClanRewardChestItemView>().ExternallyOwned();

      builder.RegisterType<ClanJoinInvitePopup>().ExternallyOwned();
      
      builder.RegisterType<ClanChallengesArenaView>().ExternallyOwned();
      
      builder.RegisterType<ClanChallengesMidRewardIconView>().ExternallyOwned();
    }

    /// <summary>
    /// Registers the lobby content controllers, slide animators and the banner pipeline; all
    /// components are externally owned except the two tweeners.
    /// </summary>
    private void RegisterVer2(ContainerBuilder builder)
    {
      builder.RegisterType<ClanLobbyContentController>().ExternallyOwned();
      builder.RegisterType<ClanMemberContentController>().ExternallyOwned();
      builder.RegisterType<ClanGuestContentController>().ExternallyOwned();
      builder.RegisterType<ClanLobbyMascotController>().ExternallyOwned();
      builder.RegisterType<VerticalSlideAnimator>().ExternallyOwned();
      // The tweeners are container-owned, unlike the animators beside them, so if they are
      // disposable the resolving scope disposes them when it ends.
      builder.RegisterType<VerticalSlideTweener>();
      builder.RegisterType<HorizontalSlideAnimator>().ExternallyOwned();
      builder.RegisterType<HorizontalSlideTweener>();
      
      builder.RegisterType<ClanBannersController>().ExternallyOwned();
      // Both banner click commands are exposed as IClanBannerClickActionCommand; an IEnumerable
      // resolve returns the two, and a single resolve returns BirthdayBannerClickActionCommand.
      builder.RegisterType<ChallengeBannerClickActionCommand>().As<IClanBannerClickActionCommand>().ExternallyOwned();
      builder.RegisterType<BirthdayBannerClickActionCommand>().As<IClanBannerClickActionCommand>().ExternallyOwned();
      // Registered only as its concrete type, so ClanDefaultBannerProvider is not included when
      // IEnumerable<IClanBannersProvider> is resolved; that collection holds just the birthday and
      // challenge providers below.
      builder.RegisterType<ClanDefaultBannerProvider>().ExternallyOwned();
      builder.RegisterType<ClanBirthdayBannerProvider>().As<IClanBannersProvider>().ExternallyOwned();
      builder.RegisterType<ClanChallengeBannersProvider>().As<IClanBannersProvider>().ExternallyOwned();
      // Transient, so every consumer of IClanBannerExpirationMonitor gets its own monitor and must
      // dispose it.
      builder.RegisterType<ClanBannerExpirationMonitor>().As<IClanBannerExpirationMonitor>().ExternallyOwned();
    }

    /// <summary>
    /// All lobby and banner views are transient and externally owned, matching RegisterViews.
    /// </summary>
    private void RegisterViewsVer2(ContainerBuilder builder)
    {
      builder.RegisterType<ClanLobbyContent>().ExternallyOwned();
      builder.RegisterType<ClanUserInfoView>().ExternallyOwned();
      builder.RegisterType<ClanUserList>().ExternallyOwned();
      builder.RegisterType<ClanUserListHeader>().ExternallyOwned();
      builder.RegisterType<ClanUserListButton>().ExternallyOwned();
      builder.RegisterType<ClanUserListEndBackground>().ExternallyOwned();
      builder.RegisterType<ClanMascotContainer>().ExternallyOwned();
      builder.RegisterType<ClanBannersView>().ExternallyOwned();
      builder.RegisterType<ClanDefaultBannerView>().ExternallyOwned();
      builder.RegisterType<ClanBirthdayBannerView>().ExternallyOwned();
      builder.RegisterType<ClanChallengeBannerView>().ExternallyOwned();
    }

    /// <summary>
    /// Every presenter here is registered as its concrete type only, apart from the three
    /// navigation presenters, which are reachable solely through their interfaces.
    /// </summary>
    private void RegisterPresenters(ContainerBuilder builder)
    {
      builder.RegisterType<ClanChestsLobbyPresenter>().ExternallyOwned();
      builder.RegisterType<ClanChestsEligibilityPresenter>().ExternallyOwned();
      builder.RegisterType<ClanChestAchievedPresenter>().ExternallyOwned();

      builder.RegisterType<ChestCycleFinishWinPresenter>().ExternallyOwned();
      builder.RegisterType<ChestCycleFinishLosePresenter>().ExternallyOwned();

      builder.RegisterType<ClanChallengesArenaPresenter>().ExternallyOwned();
      
      builder.RegisterType<ClanChallengesMidRewardIconPresenter>().ExternallyOwned();

      // Because only As is given, ClanNavigationPopupPresenter and the two presenters after it
      // cannot be resolved as their concrete classes.
      builder.RegisterType<ClanNavigationPopupPresenter>().As<IClanNavigationPopupPresenter>().ExternallyOwned();
      builder.RegisterType<ClanNavigationMoreMenuPresenter>().As<IClanNavigationMoreMenuPresenter>().ExternallyOwned();
      builder.RegisterType<ClanNavigationBarPresenter>().As<IClanNavigationBarPresenter>().ExternallyOwned();

      builder.RegisterType<ClanTutorialPresenter>().ExternallyOwned();
      builder.RegisterType<ClanQuestionPresenter>().ExternallyOwned();

      builder.RegisterType<LeaguePointsAnimationPresenter>().ExternallyOwned();

      builder.RegisterType<ClanRewardPagePresenter>().ExternallyOwned();
      builder.RegisterType<ClanRewardChestItemPresenter>().ExternallyOwned();

      builder.RegisterType<ClanInviteJoinPresenter>().ExternallyOwned();

    }
    /// <summary>
    /// Presenters with both As and AsSelf can be requested either way, but each request still
    /// builds a separate instance, so an interface consumer and a concrete-type consumer never
    /// share a presenter.
    /// </summary>
    private void RegisterPresentersVer2(ContainerBuilder builder)
    {
      builder.RegisterType<ClanLobbyContentPresenter>().As<IClanLobbyContentPresenter>().AsSelf().ExternallyOwned();
      builder.RegisterType<ClanUsersListPresenter>().As<IClanUsersListPresenter>().AsSelf().ExternallyOwned();
      
      // The only registration in this method without ExternallyOwned, so the container disposes
      // ClanUserListScrollBuilder with its scope if the type is disposable.
      builder.RegisterType<ClanUserListScrollBuilder>();
      
      builder.RegisterType<ClanLobbyBannersPresenter>().As<IClanLobbyBannersPresenter>().AsSelf().ExternallyOwned();
      // The four banner sub-presenters are reachable only through their interfaces and are created
      // anew for each banner that requests them.
      builder.RegisterType<BannerContainerPresenter>().As<IBannerContainerPresenter>().ExternallyOwned();
      builder.RegisterType<BannerExpirationTimerPresenter>().As<IBannerExpirationTimerPresenter>().ExternallyOwned();
      builder.RegisterType<BannerIndicationPresenter>().As<IBannerIndicationPresenter>().ExternallyOwned();
      builder.RegisterType<BannerLoadingAnimationPresenter>().As<IBannerLoadingAnimationPresenter>().ExternallyOwned();
      builder.RegisterType<ClanDefaultBannerPresenter>().As<IClanDefaultBannerPresenter>().AsSelf().ExternallyOwned();
      builder.RegisterType<ClanBirthdayBannerPresenter>().As<IClanBirthdayBannerPresenter>().AsSelf().ExternallyOwned();
      builder.RegisterType<ClanChallengeBannerPresenter>().As<IClanChallengeBannerPresenter>().AsSelf().ExternallyOwned();
    }
  }
}
