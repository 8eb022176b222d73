/*
 * Wires the clans tournaments feature into an Autofac container: the module starter, root
 * controller and builders, the event-bus entry command, the storages, the API and model-builder
 * services, and externally owned views and presenters. Register is the single entry point. It
 * registers core services first, then storages, API types and views through the private helpers,
 * and ends with the error-handling configuration. Most services carry the authenticated tag, while
 * storages use InstancePerMatchingLifetimeScope, so each authenticated scope holds one shared
 * instance of each storage.
 */
using Autofac;
using EventBus.Events.Data;
using SF.Common.Time;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.LifetimeScopeHandler;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.ClansTournaments.ClanBanner.Command;
using BRITEVEX.ClansTournaments.ClanBanner.Provider;
using BRITEVEX.ClansTournaments.ClanBanner.Presenter;
using BRITEVEX.ClansTournaments.ClanBanner.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Bootstrap;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Root;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common;
using BRITEVEX.ClansTournaments.Common.Api;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.ClansTournaments.Common.Command.Rewards;
using BRITEVEX.ClansTournaments.Common.ModelBuilder;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.ClansTournaments.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.ClansTournaments.Common.Storage;
using BRITEVEX.ClansTournaments.ErrorHandling.Bootstrap;
using BRITEVEX.ClansTournaments.Registration;
using BRITEVEX.ClansTournaments.Root;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.View;

namespace BRITEVEX.ClansTournaments.Bootstrap
{
  public class ClansTournamentsBootstrapper : IModuleBootstrapper
  {
    /// <summary>
    /// Autofac resolves a service to its last registration by default, so anything
    /// ErrorHandlingConfiguration registers at the end wins over an earlier registration of the
    /// same service; keep that call last.
    /// </summary>
    public void Register(ContainerBuilder builder)
    {
      // SingleInstance gives one starter for the container's lifetime; it is the only registration
      // here exposed as IFeatureModuleStartable.
      builder.RegisterType<ClansTournamentsModuleStarter>()
        .As<IFeatureModuleStartable>()
        .SingleInstance()
        .ConfigureTags(new []{ LifetimeScopeTags.ModuleScopeTag });

      // Registered by concrete type only and ExternallyOwned, so Autofac never disposes it and
      // cleanup rests with the code that resolves it.
      builder.RegisterType<ClansTournamentsRootController>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.RootTag);

      builder.RegisterType<ClansTournamentsArenaBuilder>().As<IClansTournamentsArenaBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsRootBuilder>().As<IClansTournamentsRootBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);      
      
      builder.RegisterType<ClansTournamentsFeatureVerificator>().As<IClansTournamentsFeatureVerificator>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      // The generic arguments give the request DTO, the UnitSerializable result and the handling
      // command; this one is tagged for the module entry scope rather than the authenticated one.
      builder
        .RegisterCommand<ShowClansTournamentsArenaDto, UnitSerializable, ShowClansTournamentsArenaEventBusCommand >("BRITEVEX.ClansTournaments", "ShowClansTournamentsArena")
        .ConfigureTags(LifetimeScopeTags.ModuleEntryTag);

      builder.RegisterType<ShowClansTournamentsArenaCommand>()
        .As<IShowClansTournamentsArenaCommand>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      // InstancePerMatchingLifetimeScope keeps one instance per scope tagged with the literal
      // "Authenticated", shared by that scope's children; Autofac throws when it is resolved
      // outside any such scope, so that string must match the tag the scope is created with.
      builder.RegisterType<ClansTournamentsArenaFeatureStorage>()
        .As<IClansTournamentsArenaFeatureStorage>()
        .InstancePerMatchingLifetimeScope("Authenticated");
      
      builder.RegisterType<ClansTournamentsCoinsValueFormatter>()
        .As<IClansTournamentsCoinsValueFormatter>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsCollectedRewardsStatusService>()
        .As<IClansTournamentsCollectedRewardsStatusService>()
        .SingleInstance()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);       
      
      // No lifetime is set, so Autofac's default of one instance per dependency applies and each
      // consumer, such as ClanTournamentBannerPresenter, gets its own DateTimeService.
      builder.RegisterType<DateTimeService>()
        .As<IDateTimeService>();
      
      RegisterStorages(builder);
      RegisterApiCommunications( builder );
      RegisterViews( builder );

      ErrorHandlingConfiguration.ConfigureBuilder(builder);
    }

    /// <summary>
    /// Static because it touches no instance state; every storage here is scoped to the
    /// "Authenticated" lifetime scope.
    /// </summary>
    private static void RegisterStorages(ContainerBuilder builder)
    {
      // One ClansTournamentStorage object backs the read interface and both mutable interfaces, so
      // within an authenticated scope, writes through the state or assets mutable interface are
      // seen by readers of IClansTournamentStorage.
      builder.RegisterType<ClansTournamentStorage>()
        .As<IClansTournamentStorage>()
        .As<IClansTournamentStorageStateMutable>()
        .As<IClansTournamentStorageAssetsMutable>()
        .InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<TournamentParticipantsClanInfoStorage>()
        .As<ITournamentParticipantsClanInfoStorageMutable>()
        .As<ITournamentParticipantsClanInfoStorage>()
        .InstancePerMatchingLifetimeScope("Authenticated");

      // The same sharing applies here: the bundle, custom-image and SKU-image writers and the
      // external-info reader all reach one object per authenticated scope.
      builder.RegisterType<TournamentsRewardsExternalStorage>()
        .As<ITournamentsRewardsBundlesInfoStorageMutable>()
        .As<ITournamentsRewardsExternalInfoStorage>()
        .As<ITournamentsRewardsCustomImagesStorageMutable>()
        .As<ITournamentsRewardsSkuImagesStorageMutable>()
        .InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<TournamentsMembersAvatarsStorage>()
        .As<ITournamentsMembersAvatarsStorage>()
        .As<ITournamentsMembersAvatarsStorageMutable>()
        .InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<ClansTournamentsShortInfoStorage>()
        .As<IClansTournamentsShortInfoStorage>()
        .As<IClansTournamentShortInfoStorageStateMutable>()
        .InstancePerMatchingLifetimeScope("Authenticated");
    }
    
    /// <summary>
    /// None of these registrations sets an explicit lifetime beyond the authenticated tag; the
    /// banner provider is also ExternallyOwned.
    /// </summary>
    private void RegisterApiCommunications( ContainerBuilder builder )
    {
      builder.RegisterType<ClansTournamentsService>()
        .As<IClansTournamentsService>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsShortInfoService>()
        .As<IClansTournamentsShortInfoService>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsApi>()
        .As<IClansTournamentsApi>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsShortInfoApi>()
        .As<IClansTournamentsShortInfoApi>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentInfoModelBuilder>()
        .As<IClansTournamentInfoModelBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<TournamentParticipantClanInfoModelBuilder>()
        .As<ITournamentParticipantClanInfoModelBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);
      
      // ClanTournamentBannersProvider implements IDisposable, but ExternallyOwned stops Autofac
      // from calling Dispose, so whoever holds it must dispose it.
      builder.RegisterType<ClanTournamentBannersProvider>().As<IClanBannersProvider>()
        .ExternallyOwned()
          .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClanTournamentBannerModelProvider>()
        .As<IClanTournamentBannerModelProvider>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsShortInfoModelBuilder>()
        .As<IClansTournamentsShortInfoModelBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      // Its FeatureId and the banner presenters' FeatureId both come from
      // ClanTournamentBannerSettings.FeatureId, which pairs clicks with tournament banners.
      builder.RegisterType<TournamentBannerClickActionCommand>()
        .As<IClanBannerClickActionCommand>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsWinModelBuilder>()
        .As<IClansTournamentsWinModelBuilder>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType< UpdateTournamentSkuImagesCommand >()
        .As< IUpdateTournamentSkuImagesCommand >()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsGetCurrentClanIdCommand>()
        .As<IClansTournamentsGetCurrentClanIdCommand>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<GetTournamentParticipantsClanSimpleInfoCommand>()
        .As<IGetTournamentParticipantsClanSimpleInfoCommand>()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);
    }
    
    /// <summary>
    /// Every view and the banner presenter are ExternallyOwned, so the creating code disposes them;
    /// ClanTournamentBannersProvider disposes presenter Content when it abandons a cancelled batch.
    /// </summary>
    private void RegisterViews( ContainerBuilder builder )
    {
      builder.RegisterType<ClansTournamentsArenaView>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsEndedArenaView>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClansTournamentsWinPopupView>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);
      
      builder.RegisterType<ClansTournamentsMemberAvatarView>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      builder.RegisterType<ClanTournamentBannerView>()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);

      // AsSelf lets the presenter be resolved by its concrete type, which is the type argument
      // ClanTournamentBannersProvider passes to the presenter factory.
      builder.RegisterType<ClanTournamentBannerPresenter>()
        .As<IClanTournamentBannerPresenter>()
        .AsSelf()
        .ExternallyOwned()
        .ConfigureTags(LifetimeScopeTags.AuthenticatedTag);
    }
  }
}
