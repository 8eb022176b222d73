/*
 * Wires the ChasingFireflies jackpot pick bonus into the bonus game framework. The overridden
 * properties supply the holder, the asset tag and no background. GetBonusGameContainer assembles a
 * single-scene mini game from ChasingFirefliesBonusGameConstants. The event bus publisher taken by
 * the constructor is kept only to give each container built later an action factory provider.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.ChasingFireflies
{
    public class ChasingFirefliesBonusGameConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public ChasingFirefliesBonusGameConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, 
                SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
                : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag => ChasingFirefliesBonusGameConstants.AssetsTag;
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // Index 0 and a one-element scene list make one game scene. The data builder gets the
            // jackpot regex, the reward-to-win-type map and this call's bonusGameData. The input
            // processor gets the "item_{0}" name pattern and the "game" object name.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(
                0, new[] { ChasingFirefliesBonusGameConstants.BonusGameSceneObjectPath }, 
                GetResourceIdMapping(),
                new JackpotPickBonusGameDataBuilder(ChasingFirefliesBonusGameConstants.JpRegexPattern, 
                        ChasingFirefliesBonusGameConstants.RewardIdToWinTypeMap, bonusGameData),
                new ChasingFirefliesJackpotPickBonusGameActionBuilder(0),
                new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(
                        "item_{0}", "game"
                ));

            // A new provider is made on each call, so containers built by one configuration never
            // share one. It is set on the container before the container is returned.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(miniGameSet);
            miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
            return miniGameContainer;
        }

        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // Builds a new name-to-ObjectPath dictionary rooted at the scene path and runs it
            // through ResourceMappingUtils.ParseDictionary before the mini game set receives it.
            return ResourceMappingUtils.ParseDictionary(
                ChasingFirefliesBonusGameConstants.BonusResourceIdMapping(
                    ChasingFirefliesBonusGameConstants.BonusGameSceneObjectPath
                )
            );
        }
    }
}
