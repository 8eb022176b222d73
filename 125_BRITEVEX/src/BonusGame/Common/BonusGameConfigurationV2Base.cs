/*
 * Base for bonus game configurations that use the V2 server API. A subclass supplies the
 * game-specific container and descriptive properties, and this class assembles everything else
 * into a runnable controller. GetController asks the subclass for the container and creates a
 * fresh animation player. It then builds a V2 API bound to the game's guid, hands the API and
 * player to a new MiniGameController, and wraps that controller together with the same animation
 * player. The service, execution strategies, scene factory and player factory are injected once
 * and shared by every controller this instance builds.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V2;
using BonusGame.Api.Service.V2;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.Conditions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.BonusGame.API.V2;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common.DataBuilder;
using BRITEVEX.BonusGame.Common.InputProcessor;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;

namespace BRITEVEX.BonusGame.Common
{
    public abstract class BonusGameConfigurationV2Base<TApiPreviewDto, TApiPlayDto> : IBonusGameConfiguration
        where TApiPreviewDto : BonusGameApiPreviewV2Dto
        where TApiPlayDto : BonusGameApiPlayV2Dto
    {
        private readonly IBonusGameServiceV2Api _bonusGameServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly SceneFactory _sceneFactory;
        private readonly IBonusGameAnimationPlayerFactory _animationPlayerFactory;

        /// <summary>
        /// Called once per GetController call with the same arguments, so additionalInfo reaches
        /// the container unchanged.
        /// </summary>
        protected abstract IMiniGameContainer<TApiPreviewDto, TApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo);

        public abstract string HolderId { get; }

        public abstract string AssetTag { get; }

        /// <summary>
        /// Tells the MFE background handler which backgrounds this game provides; returning
        /// MfeBackgroundConstants.None disables them.
        /// </summary>
        public abstract MfeBackgroundDto MfeDescription { get; }

        protected BonusGameConfigurationV2Base(IBonusGameServiceV2Api bonusGameServiceApi, 
                                               IExecutionStrategies executionStrategies,
                                               SceneFactory sceneFactory,
                                               IBonusGameAnimationPlayerFactory animationPlayerFactory)
        {
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
            _sceneFactory = sceneFactory;
            _animationPlayerFactory = animationPlayerFactory;
        }

        public BonusGameControllerUnitResultInterruptableWrap GetController(BonusGameData bonusGameData, object additionalInfo)
        {
            var miniGameContainer = GetBonusGameContainer(bonusGameData, additionalInfo);

            // A new player is created for each controller and passed both to the controller and to
            // the wrapper, so both work with the same player.
            var animationPlayer = _animationPlayerFactory.Create();

            return new BonusGameControllerUnitResultInterruptableWrap<TApiPlayDto>(CreateMiniGameController(bonusGameData.Guid, animationPlayer, miniGameContainer), animationPlayer);
        }

        private MiniGameController<TApiPreviewDto, TApiPlayDto> CreateMiniGameController(string guid, IChannelControllable animationPlayer, IMiniGameContainer<TApiPreviewDto, TApiPlayDto> container)
        {
            // A new API instance per controller keeps each one tied to the guid of its own bonus
            // game.
            var bonusGameApi = new BonusGameV2Api<TApiPreviewDto, TApiPlayDto>(guid, _bonusGameServiceApi, _executionStrategies);

            return new MiniGameController<TApiPreviewDto, TApiPlayDto>(_sceneFactory, bonusGameApi, animationPlayer, container);
        }
    }
}
