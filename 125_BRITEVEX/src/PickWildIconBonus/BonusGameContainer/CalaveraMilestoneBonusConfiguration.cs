/*
 * Registers the milestone pick bonus with the bonus game framework. It supplies a fixed holder id,
 * the asset tag and no background. Its factory method wires the data builder, action builder and
 * input processor into a mini-game set and then into a container. The per-game additional info is
 * handed to the data builder, which parses it as JSON. The event bus publisher taken by the
 * constructor is used only to create the action factory provider attached to each container.
 */
#region

using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;

#endregion

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    public class CalaveraMilestoneBonusConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// This is kept only to build a BonusGameActionFactoryContainerProvider for every new
        /// container.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public CalaveraMilestoneBonusConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi,
                                                   IExecutionStrategies executionStrategies,
                                                   SceneFactory sceneFactory,
                                                   IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId { get { return "FeatureTopMostHolder"; } }

        public override string AssetTag { get { return "reaching_milestones_bonus"; } }

        public override MfeBackgroundDto MfeDescription { get { return MfeBackgroundConstants.None; } }

        /// <summary>
        /// Each call creates new builder and processor instances, so the round index and
        /// played-item list held by the data builder belong to one container only. The resource
        /// paths and the parsed id mapping come from CalaveraMilestoneConstants.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var minigameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>(0,
                                                                                                                                                       CalaveraMilestoneConstants.BonusResourcePaths, GetResourceIdMapping(),
                                                                                                                                                       new CalaveraMilestoneBonusDataBuilder(additionalInfo),
                                                                                                                                                       new CalaveraMilestoneBonusActionBuilder(),
                                                                                                                                                       new CalaveraMilestoneBonusInputProcessor());
            var minigameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>(minigameSet, null);
            var actionFactoryProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);
            // The provider is attached before the container is returned, so callers always receive
            // a container with it set.
            minigameContainer.SetActionFactoryContainerProvider(actionFactoryProvider);
            return minigameContainer;
        }

        /// <summary>
        /// Each call converts the static mapping again through
        /// ResourceMappingUtils.ParseDictionary. That mapping includes the range-style keys such as
        /// step_0_item_[0..10].
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(CalaveraMilestoneConstants.BonusResourceIdMapping);
        }   
    }
}
