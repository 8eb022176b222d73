/*
 * Builds the mini-game container for the coin-grab bonus game. The constructor keeps the event bus
 * publisher, asset tag and game id and hands the other services to the base class. When the base
 * asks for a container, GetBonusGameContainer wires a single mini-game set with index 0 from these
 * parts: the popup resource paths, the parsed resource id mapping, a data builder fed with the
 * current bonus data, publisher and game id, an action builder, and a new input processor from the
 * factory. It then attaches the action factory provider before returning the container.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Builders;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models;
using BonusGame.Api.Service.V1;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer
{
    /// <summary>
    /// The two type arguments tie this configuration to the coin-grab start and click models, which
    /// the input processor factory and the data and action builders must share.
    /// </summary>
    public class SweetToothFactoryCoinGrabBonusConfiguration : BonusGameConfigurationBase<SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _assetsTag;
        private readonly int _gameId;
        public override string HolderId => SweetToothFactoryCoinGrabBonusConstants.BonusGameHolderId;
        public override string AssetTag => _assetsTag;
        

        
        /// <summary>
        /// Only the publisher, asset tag and game id are kept here, because GetBonusGameContainer
        /// hands them to the data builder and AssetTag; every other argument goes to the base
        /// unchanged.
        /// </summary>
        public SweetToothFactoryCoinGrabBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetsTag, int gameId, IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory, System.Func<IInputProcessor<SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>> inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            _assetsTag = assetsTag;
            _gameId = gameId;
        }

        /// <summary>
        /// A new data builder, action builder and input processor are created on each call, so no
        /// click state carries over from one bonus game to the next.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>(
              new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>(
                0, SweetToothFactoryCoinGrabBonusConstants.BonusResourcePaths, ResourceMappingUtils.ParseDictionary(SweetToothFactoryCoinGrabBonusConstants.ResourceIdMapping),
                new SweetToothFactoryCoinGrabBonusDataBuilder(bonusGameData, _eventBusPublisher, _gameId),
                new SweetToothFactoryCoinGrabBonusActionBuilder(),
                InputProcessorFactory()),
              MiniGameSceneProvider);

            // The action factory provider is set after construction rather than through the
            // constructor, and the container is returned only once it has it.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
