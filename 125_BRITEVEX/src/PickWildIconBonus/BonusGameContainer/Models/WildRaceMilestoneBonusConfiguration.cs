/*
 * Supplies the base bonus-game configuration with a holder id, asset tag and the None background,
 * and builds the mini-game container for the milestone bonus. GetBonusGameContainer combines the
 * scene resource paths, the parsed resource id mapping, a data builder given this call's
 * additionalInfo, the action builder and the input processor into a MiniGameSet. It then wraps the
 * set in a MiniGameContainer and attaches an action factory provider made from the event bus
 * publisher. The publisher is used only for that provider, and a new set, container and provider
 * are created on every call.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer.Models
{
    public class WildRaceMilestoneBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public WildRaceMilestoneBonusConfiguration(IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) :
            base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId { get; } = "FeatureTopMostHolder";
        public override string AssetTag { get; } = "reaching_wild_milestones_bonus";
        public override MfeBackgroundDto MfeDescription { get; } = MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // The data builder is created anew per call with that call's additionalInfo, so one
            // call's extra info is never seen by another container.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, CalaveraMilestoneStartModel,
                CalaveraMilestoneClickModel>( 0, WildRaceMilestoneConstants.BonusResourcePaths, GetResourceIdMapping(),
                new CalaveraMilestoneBonusDataBuilder(additionalInfo), new WildRaceMilestoneBonusActionBuilder(),
                new CalaveraMilestoneBonusInputProcessor());

            var bonusGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>(miniGameSet);

            var bonusGameActionFactoryContainerProvider 
                = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);

            // The provider is attached after construction rather than passed in, and a new one is
            // made for each container.
            bonusGameContainer.SetActionFactoryContainerProvider(bonusGameActionFactoryContainerProvider);

            return bonusGameContainer;
        }

        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // The static mapping, including its bracketed item keys, is parsed again on every
            // call.
            var resourceIdMapping = WildRaceMilestoneConstants.BonusResourceIdMapping;
            return ResourceMappingUtils.ParseDictionary(resourceIdMapping);
        }
    }
}
