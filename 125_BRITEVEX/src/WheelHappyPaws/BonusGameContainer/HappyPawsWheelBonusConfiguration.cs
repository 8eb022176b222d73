/*
 * Builds the Happy Paws wheel bonus container on top of BonusGameConfigurationV1Base, which
 * receives the service api, execution strategies, scene factory and animation player factory.
 * GetBonusGameContainer takes the game id, resource paths and parsed resource mapping from
 * HappyPawsWheelBonusConstants. It combines them with a data builder, an action builder and
 * HappyPawsWheelBonusInputProcessor into a MiniGameSet and wraps that in a MiniGameContainer. It
 * then attaches an action factory provider that carries the event bus publisher and the wheel
 * rotation animation factories.
 */
using System.Collections.Generic;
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
using BRITEVEX.WheelHappyPaws.BonusGameContainer.Builders;
using BRITEVEX.WheelHappyPaws.BonusGameContainer.Model;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer
{
    public class HappyPawsWheelBonusConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Kept only to be passed to the BonusGameActionFactoryContainerProvider created in each
        /// GetBonusGameContainer call, since the base constructor does not take it.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public override string HolderId => HappyPawsWheelBonusConstants.BonusGameHolderId;
        public override string AssetTag => HappyPawsWheelBonusConstants.AssetTag;

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        public HappyPawsWheelBonusConfiguration(
            IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(
                bonusGameServiceApi,
                executionStrategies,
                sceneFactory,
                animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// Neither argument is read here; every call builds fresh builders, a fresh input processor
        /// and a fresh container.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            var bonusGameContainer =
                new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, HappyPawsWheelBonusStartModel, HappyPawsWheelBonusClickModel>(
                    new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, HappyPawsWheelBonusStartModel, HappyPawsWheelBonusClickModel>(
                        HappyPawsWheelBonusConstants.BonusGameId,
                        HappyPawsWheelBonusConstants.BonusResourcePaths,
                        GetResourceIdMapping(),
                        new HappyPawsWheelBonusDataBuilder(),
                        new HappyPawsWheelBonusActionBuilder(),
                        new HappyPawsWheelBonusInputProcessor()),
                    null);

            // The rotation provider is the static dictionary from the constants, so every
            // container built here shares the same SectorWheelRotationAnimationFactory instance.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, HappyPawsWheelBonusConstants.SectorWheelRotationAnimationProvider, "BRITEVEX.BonusGame");
            // The provider is attached after construction and before returning, so the caller only
            // ever gets a container that already has it.
            bonusGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
            return bonusGameContainer;
        }

        /// <summary>
        /// Parses the constant mapping again on every container build rather than caching the
        /// result.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(HappyPawsWheelBonusConstants.ResourceIdMapping);
        }
    }
}
