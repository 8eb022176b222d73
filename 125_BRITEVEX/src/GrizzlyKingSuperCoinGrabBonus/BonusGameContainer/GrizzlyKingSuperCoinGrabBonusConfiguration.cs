/*
 * Configures this bonus game for the framework. The constructor keeps the event publisher, asset
 * tag and game id, and forwards every other service to BonusGameConfigurationBase. Each
 * GetBonusGameContainer call assembles a fresh MiniGameContainer from these parts: the constants'
 * scene path and parsed id mapping, a data builder bound to the given bonus data, publisher and
 * game id, a new action builder, and an input processor from the injected factory. The base
 * class's scene provider and action factory provider are attached to that container.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using ContentSystem.Scenes;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer {
    public class GrizzlyKingSuperCoinGrabBonusConfiguration : BonusGameConfigurationBase<GrizzlyKingSuperCoinGrabBonusStartModel,
        GrizzlyKingSuperCoinGrabBonusClickModel> {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _assetsTag;
        private readonly int _gameId;

        /// <summary>
        /// The holder id comes from the constants, while AssetTag returns the tag passed to the
        /// constructor unchanged.
        /// </summary>
        public override string HolderId => GrizzlyKingSuperCoinGrabBonusConstants.BonusGameHolderId;

        public override string AssetTag {
            get { return _assetsTag; }
        }

        /// <summary>
        /// Only the publisher, asset tag and game id are kept here. Every other argument is
        /// forwarded to the base constructor in the order it arrives.
        /// </summary>
        public GrizzlyKingSuperCoinGrabBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetsTag, int gameId,
            IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(miniGameSceneProvider, actionFactory, inputProcessorFactory,
            bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory) {
            _eventBusPublisher = eventBusPublisher;
            _assetsTag = assetsTag;
            _gameId = gameId;
        }

        /// <summary>
        /// Each call builds new builders, a new processor and a new container, and additionalInfo
        /// is not read.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData,
            object additionalInfo) {
            // The mapping is parsed from the static dictionary on every call.
            // InputProcessorFactory is invoked here, so each container gets its own processor. The
            // game id given to the data builder ends up as the tracking event's MachineId.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel>(new MiniGameSet<BonusGameApiPreviewDto,
                BonusGameApiPlayDto, GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel>(0,
                GrizzlyKingSuperCoinGrabBonusConstants.BonusResourcePaths,
                ResourceMappingUtils.ParseDictionary(GrizzlyKingSuperCoinGrabBonusConstants.ResourceIdMapping),
                new GrizzlyKingSuperCoinGrabBonusDataBuilder(bonusGameData, _eventBusPublisher, _gameId),
                new GrizzlyKingSuperCoinGrabBonusActionBuilder(), InputProcessorFactory()), MiniGameSceneProvider);
            // Attaches the action factory provider held by the base class, which is the one passed
            // to the constructor as actionFactory.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
