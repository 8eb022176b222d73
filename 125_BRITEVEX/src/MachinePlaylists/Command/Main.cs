/*
 * Wires up machine playlists and the Macau bonus game. A command binder maps the
 * "InitMachinePlaylists" event-bus command to its handler type. An API client asks a request
 * conveyor for the current user's playlists. An Autofac module registers one Macau bonus
 * configuration per variant name, plus help-page popup providers tagged with the same names. Each
 * configuration then builds a fresh minigame container from data, action and input builders
 * whenever its base class asks for one.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using Core.Http;
using ContentSystem.Scenes;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.MacauBonus.BonusGameContainer;
using BRITEVEX.MacauBonus.BonusGameContainer.Builders;
using BRITEVEX.MacauBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;
using BRITEVEX.MachinePlaylists.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.MachinePlaylists.Command
{
    /// <summary>
    ///     Represents event bus command binder that is responsible for binding a set of event bus commands to corresponding
    ///     event bus business entities.
    /// </summary>
    public class MachinePlaylistsCommandsBinder : GenericCommandBinder
    {
        /// <summary>
        ///     Creates the new instance of the <see cref="MachinePlaylistsCommandsBinder" /> class.
        /// </summary>
        /// <param name="subscriber">The event bus subscriber that will be used to subscribe event bus commands.</param>
        public MachinePlaylistsCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.MachinePlaylists")
        {
            // The "InitMachinePlaylists" command name is resolved within the
            // "BRITEVEX.MachinePlaylists" scope passed to the base binder, so publishers must use
            // that scope and name.
            Bind("InitMachinePlaylists").To<InitMachinePlaylistsEventBusCommand>().Build();
        }
    }
}
namespace BRITEVEX.MachinePlaylists.API
{
    /// <summary>
    ///     The machine playlists API client interface implementation.
    /// </summary>
    public class MachinePlaylistsApi : IMachinePlaylistsApi
    {
        /// <summary>
        /// Supplies the user and session ids. They are read inside the request factory lambda, so a
        /// request uses the values current when the conveyor invokes the factory, not the values at
        /// construction.
        /// </summary>
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Executes every request this client makes, given an address, a request DTO factory and
        /// execution parameters.
        /// </summary>
        private readonly IRequestConveyor _requestConveyor;
        /// <summary>
        /// Built once in the constructor and reused by every GetMachinePlaylists call.
        /// </summary>
        private readonly IServerCommunicator _communicator;

        /// <summary>
        /// Constructor.
        /// </summary>
        public MachinePlaylistsApi(IGameSession gameSession,
                                   IRequestConveyor requestConveyor,
                                   IServerCommunicatorBuilder communicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // The communicator is configured from the "stage_data:machine_playlists_service_path"
            // key with the FrameworkV2 communicator type.
            _communicator = communicatorBuilder.Build(
                "stage_data:machine_playlists_service_path",
                ServerCommunicatorType.FrameworkV2);
        }

        /// <summary>
        /// Gets machine playlists.
        /// </summary>
        /// <returns>The task with server answer for the request.</returns>
        public Task<MachinePlaylistsDto> GetMachinePlaylists()
        {
            // The "users" segment is placed in the request path on top of the communicator's
            // configured service location.
            var address = new RpcAddress(
                _communicator,
                "users",
                RequestPlacement.Path);

            // The DTO is created through a factory rather than passed in, so each time the
            // conveyor calls the factory it builds a new UniformRequest carrying camelCase user
            // and session ids.
            return _requestConveyor.MakeRequest<MachinePlaylistsDto>(
                address,
                requestDtoFactory: () =>
                    new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                                        .WithSessionIdCamelCase(_gameSession.SessionId),
                reqParams: new RequestExecutionParams(true));
        }
    }
}
namespace BRITEVEX.MacauBonus.Registration
{
    /// <summary>
    /// Autofac module that registers every Macau bonus variant and its help popup.
    /// </summary>
    public class MacauBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Each name becomes the "type" metadata of one configuration registration. The
            // help-page providers below are tagged with these same three names in their "types"
            // metadata.
            RegisterBonus(builder, "Macau", "Macau_mfe", "MacauEvteriaQuest");
        }

        /// <summary>
        /// With an empty array no configurations are registered, but the popup registrations below
        /// still run.
        /// </summary>
        private static void RegisterBonus(ContainerBuilder builder, params string[] types)
        {
            // Under Autofac's default per-dependency lifetime, each resolution builds a new
            // configuration with its own Random, scene provider and action factory provider. Each
            // configuration's input processor lambda also yields a new MacauBonusInputProcessor on
            // every invocation.
            types.Each(type =>
                builder.Register(r => new MacauBonusConfiguration(new Random(), new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(),
                    MacauBonusConstants.SectorWheelRotationAnimationProvider, "BRITEVEX.BonusGame", null, null), () => new MacauBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                    .As<IBonusGameConfiguration>()
                    .WithMetadata("type", type)
            );

            // ExternallyOwned keeps the container from disposing resolved popups, so whoever
            // resolves one is responsible for its lifetime.
            builder.RegisterType<RulesInfoPopup>().ExternallyOwned();

            // The three providers share the id "help_page" and asset tag, and differ only in scene
            // path and the "types" metadata; "Macau" and "MacauEvteriaQuest" point at the same
            // scene, while "Macau_mfe" uses the _mfe scene.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                    r.Resolve<IOverlayFactory>(),
                    r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(),
                    "macau_bonus_help_page",
                    "WheelGameModule/LucyCasinoMacau/helpPage/game/scene_infoBtn@.object",
                    ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new string[] { "Macau" });

            // Registration for the "Macau_mfe" variant, which differs from the "Macau" one only in
            // the _mfe scene path and its "types" metadata.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                    r.Resolve<IOverlayFactory>(),
                    r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(),
                    "macau_bonus_help_page",
                    "WheelGameModule/LucyCasinoMacau/helpPage/game/scene_infoBtn_mfe@.object",
                    ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new string[] { "Macau_mfe" });

            // Reuses the plain "Macau" help scene for the "MacauEvteriaQuest" variant.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                    r.Resolve<IOverlayFactory>(),
                    r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(),
                    "macau_bonus_help_page",
                    "WheelGameModule/LucyCasinoMacau/helpPage/game/scene_infoBtn@.object",
                    ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new string[] { "MacauEvteriaQuest" });
        }
    }
}
namespace BRITEVEX.MacauBonus.BonusGameContainer
{
    /// <summary>
    /// Macau bonus configuration, typed on the Macau start and click models, that produces the
    /// minigame container for one bonus run.
    /// </summary>
    public class MacauBonusConfiguration : BonusGameConfigurationBase<MacauBonusStartModel, MacauBonusClickModel>
    {
        /// <summary>
        /// Shared by every data builder this configuration creates, so all containers built from
        /// one instance draw from the same random sequence.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// Every dependency except the Random goes to the base class; the Random is kept here for
        /// the data builder.
        /// </summary>
        public MacauBonusConfiguration(Random random,
                                   IMiniGameSceneProvider miniGameSceneProvider,
                                   IActionFactoryContainerProvider actionFactory,
                                   Func<IInputProcessor<MacauBonusStartModel, MacauBonusClickModel>> inputProcessorFactory,
                                   IBonusGameServiceV1Api bonusGameServiceApi,
                                   IExecutionStrategies executionStrategies,
                                   SceneFactory sceneFactory,
                                   IBonusGameAnimationPlayerFactory animationPlayerFactory)
                                   : base(miniGameSceneProvider,
                                          actionFactory,
                                          inputProcessorFactory,
                                          bonusGameServiceApi,
                                          executionStrategies,
                                          sceneFactory,
                                          animationPlayerFactory) => _random = random;

        /// <summary>
        /// Both identifiers are fixed, so all three registered variants report the same holder id
        /// and asset tag.
        /// </summary>
        public override string HolderId => "holder_puppyGame";

        public override string AssetTag => "macau_bonus";

        /// <summary>
        /// Builds a new container on each call, so no builder or input processor state carries over
        /// between bonus runs.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // ResourceIdMapping is parsed again on every call. InputProcessorFactory() is invoked
            // here, giving this container its own input processor, and the data builder receives
            // the bonus data and additional info unchanged.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, MacauBonusStartModel, MacauBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, MacauBonusStartModel, MacauBonusClickModel>(
                    0,
                    MacauBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(MacauBonusConstants.ResourceIdMapping),
                    new MacauBonusDataBuilder(_random, bonusGameData, additionalInfo),
                    new MacauBonusActionBuilder(),
                    InputProcessorFactory()),
                    MiniGameSceneProvider);

            // The action factory provider is attached after construction but before the container
            // is returned, so callers always receive a container that already has it set.
            container.SetActionFactoryContainerProvider(ActionFactory);

            return container;
        }
    }
}
