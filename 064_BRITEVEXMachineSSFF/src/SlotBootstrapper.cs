/*
 * Creates Autofac registrations for one slot machine and applies them to an existing child
 * lifetime scope. The constructor only stores its inputs and creates a private ContainerBuilder.
 * RegisterTypes then fills that builder: UI resolver and factories, the slot data's own types,
 * shared controllers, popups and scene views, either MAAS or NRE game-API wiring, and the
 * mini-game types. It finishes by calling Update on the child scope's ComponentRegistry. Many
 * controllers and views are ExternallyOwned, so the scope does not dispose them, and the protocol
 * providers are built immediately and registered as ready-made instances.
 */
namespace BRITEVEX.Machine.SSFF
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Autofac;

    using ContentSystem.Scenes;

    using EventBus.Extensions.Commands;

    using GameNRE.Model;

    using MAAS.Machines.Bets;
    using MAAS.Machines.Command;

    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.Games.API.Api;
    using BRITEVEX.Games.API.Model;
    using BRITEVEX.MAAS.Core.Migration;
    using BRITEVEX.MAAS.Core.Networking.Provider;
    using BRITEVEX.MAAS.Machines;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Bind;
    using BRITEVEX.Machines.Composition;
    using BRITEVEX.Machines.Controllers;
    using BRITEVEX.Machines.Controllers.Events;
    using BRITEVEX.Machines.Controllers.JackpotCheat;
    using BRITEVEX.Machines.Controllers.Popups;
    using BRITEVEX.Machines.Controllers.Popups.MegaWin;
    using BRITEVEX.Machines.Controllers.PreloaderBuilder;
    using BRITEVEX.Machines.Controllers.PreloaderResults;
    using BRITEVEX.Machines.Controllers.PreloaderStrategy;
    using BRITEVEX.Machines.EventBus;
    using BRITEVEX.Machines.Load;
    using BRITEVEX.Machines.MiniGames.Infra;
    using BRITEVEX.Machines.Networking;
    using BRITEVEX.Machines.Networking.API;
    using BRITEVEX.Machines.OnBoarding.View;
    using BRITEVEX.Machines.Resources;
    using BRITEVEX.Machines.Settings;
    using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
    using BRITEVEX.Machines.Slots.Components.HigherMaxBet.Tooltips;
    using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
    using BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels;
    using BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard;
    using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup;
    using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier;
    using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core;
    using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;
    using BRITEVEX.Machines.Slots.Games.Common.ProtocolVersionProvider;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
    using BRITEVEX.Machines.Tournamania.View;
    using BRITEVEX.Machines.UI;
    using BRITEVEX.Machines.UI.Panels;
    using BRITEVEX.Machines.UI.Popups.BonusRestore;
    using BRITEVEX.Machines.UI.Popups.FreeSpinsGift;
    using BRITEVEX.Machines.UI.Popups.MachineUnlocked;
    using BRITEVEX.Machines.UI.Popups.MegaWin;
    using BRITEVEX.Machines.UI.Popups.NInRow;
    using BRITEVEX.Machines.UI.Popups.OutOfCoins;
    using BRITEVEX.Machines.UI.Popups.ShareFreespins;
    using BRITEVEX.Segmentation.API;
    using BRITEVEX.Shared.GameMode;

    #endregion

    public class SlotBootstrapper
    {
        #region Fields

        /// <summary>
        /// Created once per bootstrapper; RegisterTypes fills it, and its single Update call pushes
        /// every registration into _childScope.
        /// </summary>
        private readonly ContainerBuilder _builder;

        private readonly ISlotData _slotData;
        /// <summary>
        /// Target of the Update call, and also passed by name ("scope" or "Scope") into many
        /// constructors so those types resolve further services from this scope.
        /// </summary>
        private readonly ILifetimeScope _childScope;

        private readonly GameModel _gameInfo;

        private readonly IFeatureProvider _featureProvider;

        private readonly IMiniGameFactory _miniGameFactory;
        private readonly IPririTix _pririTix;
        private readonly MachinesContentProvider _machinesContentProvider;
        /// <summary>
        /// Must contain the keys "gameId", "contestId" and "resourceId"; a missing key throws
        /// KeyNotFoundException while RegisterCommonComponents registers SlotPreloaderStrategy.
        /// </summary>
        private readonly Dictionary<string, long> _slotInfo;
        private readonly OfflineModeOptions _standMode;
        private readonly string[] _gameIds;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Only stores its arguments and allocates the builder; nothing is registered until
        /// RegisterTypes runs.
        /// </summary>
        public SlotBootstrapper(ISlotData slotData,
            ILifetimeScope childScope,
            GameModel gameInfo,
            IFeatureProvider featureProvider,
            IMiniGameFactory miniGameFactory,
            IPririTix pririTix,
            MachinesContentProvider machinesContentProvider,
            Dictionary<string, long> slotInfo,
            OfflineModeOptions standMode,
            string[] gameIds)
        {
            _gameIds = gameIds;

            _featureProvider = featureProvider;
            _gameInfo = gameInfo;
            _builder = new ContainerBuilder();
            _slotData = slotData;
            _childScope = childScope;
            _miniGameFactory = miniGameFactory;
            _pririTix = pririTix;
            _machinesContentProvider = machinesContentProvider;
            _slotInfo = slotInfo;
            _standMode = standMode;
        }

        #endregion

        #region Public Methods and Operators

        public void RegisterTypes()
        {
            // WithParameter matches the constructor parameter by name, so "Scope" must match the
            // resolver constructor's spelling exactly, including the capital S.
            _builder.RegisterType<AutofacUiControlResolver>()
                .WithParameter("Scope", _childScope)
                .As<IUiControlResolver>();

            // As<> replaces the default self-service, so the next line registers the concrete type
            // again. Both the interface and the concrete class can then be resolved, each with its
            // own instance.
            _builder.RegisterType<HandlePostMegaWinPopupsCommand>().As<IHandlePostMegaWinPopupsCommand>();
            _builder.RegisterType<HandlePostMegaWinPopupsCommand>();

            _builder.RegisterType<MachinesProviderFactory>()
                .WithParameter("scope", _childScope);

            // The slot data adds its game-specific registrations before the common ones below.
            _slotData.RegisterSlotTypes(_builder);

            RegisterSlotComponents(_slotData.ComponentsTypes);

            // Registers the mini-game types reported by the injected factory as they are given,
            // externally owned so the child scope does not dispose them.
            _builder.RegisterTypes(_miniGameFactory.GetSupportedTypes().ToArray()).ExternallyOwned();

            _builder.RegisterType<MachinePopupSharingSettings>().InstancePerLifetimeScope();

            // Autofac allows Build or Update only once per ContainerBuilder, so RegisterTypes can
            // run only once per bootstrapper; a second call throws.
            _builder.Update(_childScope.ComponentRegistry);
        }

        #endregion

        #region Methods

        private void RegisterSlotComponents(IEnumerable<IComponentType> types)
        {
            RegisterCommonComponents(types);

            // This branch decides which IGameApi, IStartGameRequestCommand and IGameApiProvider
            // the scope gets; the common registrations above are made either way.
            if (_gameInfo.IsMaasMachine)
                RegisterMaasComponents();

            else
                RegisterNreComponents();
        }

        private void RegisterCommonComponents(IEnumerable<IComponentType> types)
        {
            // The provider was created outside this scope; ExternallyOwned keeps the scope from
            // disposing it when the scope ends.
            _builder.RegisterInstance(_machinesContentProvider).ExternallyOwned();

            _builder.RegisterType<GetTotalBetCommand>().WithParameter("scope", _childScope).AsSelf().As<IEventBusCommand>();
            _builder.RegisterType<ChangeTotalBetCommand>().WithParameter("scope", _childScope)
                .AsSelf()
                .As<IEventBusCommand>().WithParameter("scope", _childScope);

            _builder.RegisterType<BonusPreloaderStrategy>();
            _builder.RegisterType<RequestNewEngineBonusPreloaderStrategy>().WithParameter("scope", _childScope);

            _builder.RegisterType<RequestBonusXmlPreloaderStrategy>();
            _builder.RegisterType<NoRequestBonusXmlPreloaderStrategy>();
            _builder.RegisterType<NoRequestNewEngineBonusPreloaderStrategy>().WithParameter("scope", _childScope);

            // The composite is built from the collection registered under the name
            // "MiniGameFactory". It is not built from the injected _miniGameFactory, which is used
            // here only to list supported types. One composite is shared per lifetime scope.
            _builder.Register(ctx => new CompositeMiniGameFactory(ctx.ResolveNamed<IEnumerable<IMiniGameFactory>>("MiniGameFactory")))
                .As<IMiniGameFactory>()
                .InstancePerLifetimeScope();

            _builder.RegisterType<MachinesResourceFactory>().WithParameter("gameIds", _gameIds);
            _builder.RegisterType<MachinesSceneFactory>();
            _builder.RegisterType<MachinesUIFactory>().WithParameter("scope", _childScope).InstancePerLifetimeScope();

            _builder.RegisterType<PreloaderController<BonusPreloaderResultBase>>().ExternallyOwned();

            _builder.RegisterType<SlotCompositeController>().ExternallyOwned();
            _builder.RegisterType<BonusGameController>().WithParameter("scope", _childScope).ExternallyOwned();
            _builder.RegisterType<MegaWinController>().WithParameter("scope", _childScope).ExternallyOwned();

            _builder.RegisterType<PreloaderFactory>().As<IPreloaderFactory>().InstancePerLifetimeScope();

            _builder.RegisterType<MachinesExecutionStrategies>();

            _builder.RegisterType<BalanceCheckClassicController>().ExternallyOwned();
            _builder.RegisterType<BalanceCheckOnlyPiggyController>().ExternallyOwned();
            _builder.RegisterType<BalanceCheckBestValueController>().ExternallyOwned();

            _builder.RegisterType<MiniGameInitializer>().InstancePerLifetimeScope()
                .WithParameter("scope", _childScope);

            //common components
            _builder.RegisterType<ShowSimpleErrorPopupCommand>();
            _builder.RegisterType<LevelUpModelBuilder>();

            // The three long values from _slotInfo are bound by parameter name alongside the child
            // scope.
            _builder.RegisterType<SlotPreloaderStrategy>()
                .WithParameter("gameId", _slotInfo["gameId"])
                .WithParameter("contestId", _slotInfo["contestId"])
                .WithParameter("scope", _childScope)
                .WithParameter("resourceId", _slotInfo["resourceId"]);

            // Scans assemblies for types marked with MachinesSceneResourceAttribute; see the
            // overload taking a Type below.
            RegisterViews(_builder, _slotData.ComponentsInfoType);

            _builder.RegisterType<BetCalculator>().AsSelf().As<IBetCalculator>().InstancePerLifetimeScope();
            // Registering the existing GameModel instance means every consumer in the scope
            // receives this same object.
            _builder.RegisterInstance(_gameInfo).AsSelf();

            _builder.RegisterType<FeatureManagersProvider>()
                .As<IFeatureManagersUpdater>()
                .As<IFeatureAvailabilityByIdProvider>()
                .As<IManageableFeatureProvider>()
                .InstancePerLifetimeScope();

            RegisterProtocolVersionProvider(_builder);
            RegisterProtocolGameApiProvider(_builder);
            
            _builder.RegisterType<MachineScreenController>().InstancePerLifetimeScope();
            _builder.RegisterType<PreloaderFactory>().As<IPreloaderFactory>().InstancePerLifetimeScope();
            _builder.RegisterType<PreloaderController<SlotPreloaderResult>>().ExternallyOwned();

            _builder.RegisterType<MachineGamePreloaderController>().ExternallyOwned();

            // Each component is exposed under its BaseType, its own Type and any aliases. For
            // example, one alias gives count 3 and the array [BaseType, Type, alias0], while null
            // AliasTypes gives count 2. InstancePerLifetimeScope shares one instance across all
            // those services, and ExternallyOwned keeps the scope from disposing it.
            foreach (var componentType in types)
            {
                var aliasCount = componentType.AliasTypes != null ? componentType.AliasTypes.Length : 0;
                var count = aliasCount + 2;

                var aliases = new Type[count];
                aliases[0] = componentType.BaseType;
                aliases[1] = componentType.Type;

                if (aliasCount > 0) Array.Copy(componentType.AliasTypes, 0, aliases, 2, aliasCount);

                _builder.RegisterType(componentType.Type)
                    .As(aliases)
                    .InstancePerLifetimeScope()
                    .ExternallyOwned();
            }

            _builder.RegisterType<MachineUnlockedPopupController>().ExternallyOwned();
            _builder.RegisterType<MachineUnlockedNotificationController>().ExternallyOwned();
            _builder.RegisterType<ScatterRequestCommand>();
            _builder.RegisterType<BRITEVEX.Machines.Slots.Components.DownloadUnlockedGameCommand>();

            _builder.RegisterType<MachineConfigLoader>().InstancePerLifetimeScope();

            RegisterBetManagerAndDependencies(_builder);

            // The parameterless overload registers the fixed set of popups, panels and preloaders.
            RegisterViews();
        }

        private void RegisterViews()
        {
            _builder.RegisterType<ShareFreespinsPopup>().ExternallyOwned();
            _builder.RegisterType<NotEnoughCoinsPopup>().ExternallyOwned();
            _builder.RegisterType<OutOfCoinsPopup>().ExternallyOwned();
            _builder.RegisterType<NInRowPopup>().ExternallyOwned();
            _builder.RegisterType<BigWinPopup>().ExternallyOwned();
            _builder.RegisterType<MegaWinPopup>().ExternallyOwned();
            _builder.RegisterType<MachineUnlockedPopup>().ExternallyOwned();
            _builder.RegisterType<FreeSpinsGiftPopup>().ExternallyOwned();
            _builder.RegisterType<BonusRestorePopup>().ExternallyOwned();
            _builder.RegisterType<GenericBonusRestorePopup>().ExternallyOwned();
            _builder.RegisterType<BonusBottomPanel>().ExternallyOwned();
            _builder.RegisterType<FaceliftMachineBottomPanel>().ExternallyOwned();
            _builder.RegisterType<GameWrapper>().ExternallyOwned();
            _builder.RegisterType<StandaloneIntroPopup>().ExternallyOwned();
            _builder.RegisterType<SwitchGameIcon>().ExternallyOwned();
            _builder.RegisterType<OnBoardingProgressContainerView>().ExternallyOwned();

            _builder.RegisterType<DynamicSplashScreenPreloader>().ExternallyOwned();
            _builder.RegisterType<LoadingScreenPreloader>().ExternallyOwned();
            _builder.RegisterType<JackpotCheatPopup>().ExternallyOwned();

            _builder.RegisterType<LucyScratchCardPromotionMiniGameScene>().ExternallyOwned();
            _builder.RegisterType<LucyScratchCardPromotionPopup>().ExternallyOwned();

            _builder.RegisterType<LucyOnReelsPromotionPopup>().ExternallyOwned();

            _builder.RegisterType<SceneHigherMaxBet>().ExternallyOwned();

            _builder.RegisterType<GenericPayTablePopup>().ExternallyOwned();

            // Social-lift views are registered only when the game model enables the feature;
            // without the flag, resolving them from this scope fails.
            if (_gameInfo.IsSocialLiftEnabled)
            {
                _builder.RegisterType<SocialLiftOnFireLeavePopup>().ExternallyOwned();
                _builder.RegisterType<SocialLiftOnFireMultipliersView>().ExternallyOwned();
                _builder.RegisterType<SocialLiftUserItemView>().ExternallyOwned();
            }
        }

        private void RegisterMaasComponents()
        {
            _builder.RegisterType<StartGameRequestCommandMaas>()
                .As<IStartGameRequestCommand>()
                .AsSelf();

            _builder.RegisterType<MaasGameApiProvider>().As<IGameApiProvider>();

            // Wraps the NRE-keyed IGameApi together with the bet token provider and storage.
            // Consumers resolving the unkeyed IGameApi on a MAAS machine therefore get the
            // decorator, one per lifetime scope.
            _builder.Register(ctx => new MaasGameApiNreProviderDecorator(ctx.ResolveKeyed<IGameApi>(ApiType.Nre),
                                                                         ctx.Resolve<IBetTokenProvider>(),
                                                                         ctx.Resolve<IBetTokenStorage>()))
                    .As<IGameApi>()
                    .InstancePerLifetimeScope();
        }

        private void RegisterNreComponents()
        {
            // On NRE machines the unkeyed IGameApi simply forwards to the NRE-keyed one, so
            // consumers can ask for IGameApi without a key.
            _builder.Register(ctx => ctx.ResolveKeyed<IGameApi>(ApiType.Nre))
                    .As<IGameApi>()
                    .InstancePerLifetimeScope();

            _builder.RegisterType<StartGameRequestCommand>().As<IStartGameRequestCommand>().AsSelf();
            _builder.RegisterType<NreGameApiProvider>().As<IGameApiProvider>();
        }

        private void RegisterViews(ContainerBuilder builder, Type componentsInfoType)
        {
            // Combines the defined types of the assembly holding MachinesSceneResourceAttribute
            // with those of the assembly holding componentsInfoType. Union drops duplicates, so
            // when both are the same assembly each type appears once. Only types carrying the
            // attribute are registered.
            var machinesInfos = typeof(MachinesSceneResourceAttribute).GetTypeInfo().Assembly.DefinedTypes;
            var componentsInfos = componentsInfoType.GetTypeInfo().Assembly.DefinedTypes;
            var sceneInfos =
                machinesInfos.Union(componentsInfos)
                             .Where(t => t.IsDefined(typeof(MachinesSceneResourceAttribute)))
                             .Select(t => t.AsType())
                             .ToArray();

            builder.RegisterTypes(sceneInfos).ExternallyOwned();
        }

        private void RegisterProtocolVersionProvider(ContainerBuilder builder)
        {
            var protocolVersionProvider = new ProtocolVersionProvider();
            // The version map is read from the slot data for this game id once, at registration
            // time, and stored in the provider before it is registered.
            protocolVersionProvider.SetProtocolVersion(_pririTix.GetSlotData(_gameInfo.GameId).ProtocolVersionMap);

            // The same instance serves as both target and source, so a value set through
            // IProtocolVersionTarget is seen through IProtocolVersionSource.
            builder.RegisterInstance(protocolVersionProvider).As<IProtocolVersionTarget>().As<IProtocolVersionSource>()
                   .SingleInstance();
        }

        private void RegisterProtocolGameApiProvider(ContainerBuilder builder)
        {
            var protocolGameApiProvider = new ProtocolGameApiProvider();
            // The origin id is taken from the game model's LaunchSource when the provider is
            // created, before it is registered as both target and source.
            protocolGameApiProvider.SetOriginId(_gameInfo.LaunchSource);

            builder.RegisterInstance(protocolGameApiProvider).As<IProtocolGameApiTarget>().As<IProtocolGameApiSource>()
                   .SingleInstance();
        }

        private void RegisterBetManagerAndDependencies(ContainerBuilder builder)
        {
            // One NreUpdatebleBetManager per lifetime scope answers both BetManager and
            // IBetManager, so both services return the same object.
            builder.RegisterType<NreUpdatebleBetManager>().As<BetManager>().As<IBetManager>()
                .InstancePerLifetimeScope();

            // PreserveSetValues makes Autofac fill settable properties only when they still hold
            // their default value, so values set in the constructor are kept. All three services
            // share one tracker per scope.
            builder.RegisterType<ResponseTracker>().As<IResponseTracker>().As<IResponseTrackerEvent>()
                .AsSelf()
                .PropertiesAutowired(PropertyWiringOptions.PreserveSetValues)
                .InstancePerLifetimeScope();

            RegisterHigherMaxBetComponents(builder);
        }

        private void RegisterHigherMaxBetComponents(ContainerBuilder builder)
        {
            builder.RegisterType<HmbSettings>().InstancePerLifetimeScope();

            // The feature check picks the real or the fake trigger. Both are exposed under the
            // same services, so consumers resolve them the same way whichever is chosen.
            if (_featureProvider.IsSegmentIdEnabled((GameFeature)325))
            {
                builder.RegisterType<HmbFeatureEventTrigger>()
                       .AsSelf()
                       .As<IEventTriggerSource<IReadOnlyCollection<NreGameFeature>>>()
                       .As<IEventTrigger<HmbFeature>>()
                       .InstancePerLifetimeScope();
            }
            else
            {
                builder.RegisterType<FakeHmbFeatureEventTrigger>()
                       .AsSelf()
                       .As<IEventTriggerSource<IReadOnlyCollection<NreGameFeature>>>()
                       .As<IEventTrigger<HmbFeature>>()
                       .InstancePerLifetimeScope();
            }
        }

        #endregion
    }
}
