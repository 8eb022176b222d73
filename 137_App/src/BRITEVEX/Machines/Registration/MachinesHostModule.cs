using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machine.SSFF;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.Load;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Shared.GameMode;
using Core.Storage;
using Monosyne.Storage;
using SF.Common.Settings;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>
    /// The start's registration of the machines: 125's composition module (its optional flag keeps it from the start's
    /// scan of parameterless modules), the machine tables and mini-game tables of 126's module by their contracts (every
    /// "PririTix" and every "MiniGameFactory" registration composed, as 064's slot bootstrapper does for the
    /// mini-games in a machine's scope; a machine's slot data built by the components of the scope it is asked in), what 064's slot root controller takes from the session (the scope its machine's scope is
    /// begun in, the game packages under the content root: "game{id}.zip", or the folder "game{id}" for V3
    /// resources), and the lobby's machines host, which loads a machine when "BRITEVEX.Shared:Games"/"SwitchGame"
    /// asks for it.
    /// </summary>
    public class MachinesHostModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            new MachinesCompositionModule().Register(builder);

            builder.Register(c => new CompositePririTix(c.ResolveNamed<IEnumerable<IPririTix>>("PririTix")))
                .As<IPririTix>().ExternallyOwned().InstancePerLifetimeScope();
            builder.RegisterType<ComponentFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotContextInitializer>().As<ISlotContextInitializer>();
            builder.Register(c => new CompositeMiniGameFactory(c.ResolveNamed<IEnumerable<IMiniGameFactory>>("MiniGameFactory")))
                .As<IMiniGameFactory>().InstancePerLifetimeScope();

            builder.RegisterType<GameScopeOwner>().InstancePerMatchingLifetimeScope("Authenticated")
                .OnActivated(e => e.Instance.GameScope = e.Context.Resolve<ILifetimeScope>());
            builder.RegisterType<OfflineModeOptions>().SingleInstance();
            builder.RegisterType<GetJackpotEligibilityApiProxy>();
            builder.RegisterType<Monosyne.ScreenManager>().SingleInstance();
            // One per session: the slot root controller inits it with the machine's config folder, and the machine tables in the
            // machine's own scope load its data-driven machines' package config from it (each scope had its own, never inited).
            builder.RegisterType<ArtEngine.Base.ArtEngine.Loader.ConfigLoader>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MachineGamerSettings>();
            builder.RegisterType<GameContentHierarchyBuilder>();
            builder.Register(c => new GameContentProvider(c.Resolve<Monosyne.Game>(), c.Resolve<GameContentHierarchyBuilder>(),
                GamesDirectory(c), GamesDirectory(c)));
            builder.Register(c => new GameContentProviderV3(new FileStorage(GamesDirectory(c).Path), c.Resolve<GameContentHierarchyBuilder>(),
                GamesDirectory(c)));

            // Each machine's scope has its own NRE game client (its machine session's service info from its start-game answer).
            builder.RegisterType<BRITEVEX.GameNRE.NreGameApi>().InstancePerLifetimeScope();
            // ... and its own count of reconnects after a lost connection (its service components set it up).
            builder.RegisterType<BRITEVEX.MAAS.Core.Migration.ConnectionLostErrorHandler>().InstancePerLifetimeScope();

            // Each machine's scope has its own events aggregator and snapshot interactor (the session has one too).
            builder.RegisterType<MachinesEventAggregator>().InstancePerLifetimeScope();
            builder.RegisterType<BRITEVEX.Jackpot.API.Parameters.SnapshotInteractor>().As<BRITEVEX.Jackpot.API.Parameters.ISnapshotInteractor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ContentSystem.Scenes.MultiPathResolver>().As<ContentSystem.Scenes.IMultiPathResolver>().SingleInstance();
            builder.RegisterType<BRITEVEX.CommonViews.Splash.TrsSessionStateProvider>().As<BRITEVEX.CommonViews.Splash.ITrsSessionStateProvider>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BRITEVEX.Machines.Contracts.Operations.SharingAvailabilityProvider>()
                .As<BRITEVEX.Machines.Contracts.Operations.ISharingAvailabilityProvider>().SingleInstance();
            builder.RegisterType<BRITEVEX.InGameNotifications.API.Contracts.Repository.InGameNotificationsRepository>()
                .As<BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<InGameNotificationsCommandBinder>().As<global::EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<AddInGameNotificationsCommand>().AsSelf();
            // The machines activity's launch ("LaunchGame"), which no file bound.
            builder.RegisterType<BRITEVEX.Machines.EventBus.MachinesLaunchBinder>().As<global::EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<BRITEVEX.Machines.EventBus.LaunchGameCommand>().AsSelf();
            // ... and the saga's island step's launch ("LaunchMachine"), which no file answered.
            builder.RegisterCommand<BRITEVEX.Machines.EventBus.LaunchMachineParams, global::EventBus.Events.Data.UnitSerializable,
                BRITEVEX.Machines.EventBus.LaunchMachineCommand>("BRITEVEX.Machines", "LaunchMachine");
            builder.RegisterType<BRITEVEX.Machines.LevelUp.LevelUpPopupAllower>().AsSelf().As<BRITEVEX.Machines.LevelUp.ILevelUpPopupAllower>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameProxy>();
            builder.RegisterType<BRITEVEX.Jackpot.API.Dto.ShowCashLinkWinPopupProxy>();
            builder.RegisterType<BRITEVEX.Machines.Constants.RateUsStoreIntervalRequester>();
            // The slot screen's in-app messages controller, and the in-app messages' providers its base is given.
            builder.RegisterType<BRITEVEX.Machines.InApps.SlotInAppMessageController>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.Shared.InApp.Providers.InAppsProvider>().SingleInstance();
            builder.RegisterType<BRITEVEX.Shared.InApp.Providers.InAppsSettings>().SingleInstance();
            builder.RegisterType<BRITEVEX.Shared.InApp.Providers.InAppExpirationMonitor>().SingleInstance();
            builder.RegisterType<SlotRootController>().ExternallyOwned();
            builder.RegisterType<MachinesHostController>().ExternallyOwned();
            builder.RegisterType<MachinesTopPanelController>().ExternallyOwned();
            builder.RegisterType<MachinesHostStarter>().As<IFeatureModuleStartable>().SingleInstance();
        }

        private static IDirectory GamesDirectory(IComponentContext c) =>
            new FileSystemDirectory(c.Resolve<ApplicationSettingsProvider>().GetString(ContentSystem.ContentSystemModule.ContentRootSetting)
                                    ?? Path.Combine(AppContext.BaseDirectory, "Content"));
    }
}
