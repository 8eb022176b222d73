/*
 * Builds the Lucy Casino Map wheel container on top of BonusGameConfigurationV1Base. It reuses the
 * MyDearPuppyTaxiWheel start and click models and action builder, and pairs them with
 * LucyCasinoMapWheelDataBuilder and a generic one-click input processor. The scene path and
 * resource mapping come from LucyCasinoMapWheelConstants. Once created, the container receives an
 * action factory provider holding the event bus publisher and the wheel rotation animation built
 * by SectorWheelRotationAnimationProvider.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Builders;
using OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.WheelLucyCasinoMap.BonusGameContainer.Builders;

namespace BRITEVEX.WheelLucyCasinoMap.BonusGameContainer
{
    public class LucyCasinoMapWheelConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Used only to build the action factory provider in GetBonusGameContainer.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;
        
        public LucyCasinoMapWheelConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// The holder id is written as a literal here and not taken from the constants class.
        /// </summary>
        public override string HolderId => "holder_puppyGame";
        public override string AssetTag => LucyCasinoMapWheelConstants.AssetTag;

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Neither argument is read; the mini game id is 0, and the resource mapping is parsed
        /// again on every call.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // The input processor gets two templates with a {0} slot and the root id;
            // string.Format("item_{0}", 0) gives item_0, which is SpinButtonId in the constants.
            MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel> bonusGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel>(new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel>(
                    0,
                    new[] { LucyCasinoMapWheelConstants.MiniGameResourcePath },
                    ResourceMappingUtils.ParseDictionary(LucyCasinoMapWheelConstants.ResourceIdMapping),
                    new LucyCasinoMapWheelDataBuilder(),
                    new MyDearPuppyTaxiWheelActionBuilder(),
                    new MiniGameOneClickInputProcessor<MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel>("item_{0}",
                        LucyCasinoMapWheelConstants.RootId,
                        "interact_item_{0}")),
                    null);
            
            // A new rotation dictionary is built for each container, unlike the static one the
            // Happy Paws wheel shares.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, SectorWheelRotationAnimationProvider(), "BRITEVEX.BonusGame");
            bonusGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
            return bonusGameContainer;
        }
        
        /// <summary>
        /// Keyed by WheelItemId with WheelSectorCount sectors; the constructor arguments equal the
        /// Happy Paws wheel's except the booleans after 10f and after 0.8f, which are true here.
        /// </summary>
        private static Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider()
        {
            return new Dictionary<string, ISectorWheelRotationAnimationFactory>
            {
                {
                    LucyCasinoMapWheelConstants.WheelItemId, new SectorWheelRotationAnimationFactory(
                        LucyCasinoMapWheelConstants.WheelItemId,
                        LucyCasinoMapWheelConstants.WheelSectorCount,
                        true, 4000f, 2000f, 0.36f, 3f, 2f, 10f, true, 0f, 0.8f, true, "")
                }
            };
        }
    }
}
