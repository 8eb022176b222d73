/*
 * Builds the controller that runs a V1 bonus game. GetController asks the subclass for the game
 * container and creates a fresh animation player. It then builds a MiniGameController around a
 * BonusGameV1Api bound to the bonus game's Guid, and wraps controller and player in an
 * interruptable wrapper. Subclasses supply the container, holder id, asset tag and MFE background.
 * The service API, execution strategies, scene factory and player factory are shared by every
 * controller this configuration builds.
 */
using System;
using ContentSystem.Scenes;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Contracts;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using BRITEVEX.BonusGame.API.V1;
using BRITEVEX.BonusGame.Common.InputProcessor;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MinigameCore.Dto;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;

namespace BRITEVEX.BonusGame.Common
{
    public abstract class BonusGameConfigurationV1Base : IBonusGameConfiguration
    {
        private readonly IBonusGameServiceV1Api _bonusGameServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly SceneFactory _sceneFactory;
        private readonly IBonusGameAnimationPlayerFactory _animationPlayerFactory;

        public abstract string HolderId { get; }
        public abstract string AssetTag { get; }

        public abstract MfeBackgroundDto MfeDescription { get; }

        protected BonusGameConfigurationV1Base(IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
        {
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
            _sceneFactory = sceneFactory;
            _animationPlayerFactory = animationPlayerFactory;
        }

        public BonusGameControllerUnitResultInterruptableWrap GetController(BonusGameData bonusGameData, object additionalInfo)
        {
            var bonusGameContainer = GetBonusGameContainer(bonusGameData, additionalInfo);
            // A new player is created on each call, and the same instance goes to both the
            // controller and the wrapper.
            var animationPlayer = _animationPlayerFactory.Create();
            var bonusGameController = CreateMiniGameController(bonusGameData.Guid, animationPlayer, bonusGameContainer);
            var wrapper = new BonusGameControllerUnitResultInterruptableWrap<BonusGameApiPlayDto>(bonusGameController, animationPlayer);
            // Besides being passed to the wrapper's constructor, the controller is also registered
            // on it through AddController.
            wrapper.AddController(bonusGameController);
            return wrapper;
        }

        protected abstract IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo);
        
        private MiniGameController<BonusGameApiPreviewDto, BonusGameApiPlayDto> CreateMiniGameController(string guid, IChannelControllable animationPlayer,
                                                                                                         IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> container)
        {
            // Each controller gets its own API object scoped to the given guid, built over the
            // shared service and execution strategies.
            var bonusGameApi = new BonusGameV1Api(guid, _bonusGameServiceApi, _executionStrategies);
            return new MiniGameController<BonusGameApiPreviewDto, BonusGameApiPlayDto>(_sceneFactory, bonusGameApi, animationPlayer, container);
        }
    }
}
