/*
 * Configures the Lucy Cruise bonus wheel for the version-2 bonus game base class. The injected
 * services are passed up unchanged, and the class supplies a holder id, an asset tag, resource
 * paths, sector wheel rotation animation factories and a resource id mapping, all taken from
 * LucyCruiseBonusWheelConstants. GetActionBuilder returns a new LucyCruiseBonusWheelActionBuilder,
 * built from the given bonus game data, on every call.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Service.V2;
using ContentSystem.Scenes;
using EventBus;
using LucyCruiseBonusWheel.Builders;
using LucyCruiseBonusWheel.Models;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;


namespace LucyCruiseBonusWheel
{
    public class LucyCruiseWheelBonusConfiguration : BonusGameConfigurationV2<LucyCruiseBonusWheelStartDto,
        LucyCruiseBonusWheelClickDto>
    {
        
        private IDictionary<string, ISectorWheelRotationAnimationFactory>
            _sectorWheelRotationAnimationProviders;

        /// <summary>
        /// Fixed holder id handed to the base configuration.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";

        public override string AssetTag => "lucy_cruise_bonus_wheel";

        public LucyCruiseWheelBonusConfiguration(
            IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV2Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(
            eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }

        protected override string[] ResourcePaths => LucyCruiseBonusWheelConstants.BonusResourcePaths;

        /// <summary>
        /// Read straight from LucyCruiseBonusWheelConstants on each access.
        /// </summary>
        protected override IDictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProviders =>
            LucyCruiseBonusWheelConstants.SectorWheelRotationAnimationProvider;

        /// <summary>
        /// Each read calls GetResourceIdMapping, which parses the constant mapping again.
        /// </summary>
        protected override Dictionary<string, ObjectPath> ResourceMapping =>
            GetResourceIdMapping();

        /// <summary>
        /// The additionalInfo argument is not used.
        /// </summary>
        protected override IMinigameActionBuilder<MiniGameStartV2Model<LucyCruiseBonusWheelStartDto>,
            MiniGameClickV2Model<LucyCruiseBonusWheelStartDto,
                LucyCruiseBonusWheelClickDto>>
            GetActionBuilder(BonusGameData bonusGameData, object additionalInfo) =>
            new LucyCruiseBonusWheelActionBuilder(bonusGameData);

        /// <summary>
        /// Turns the raw ResourceIdMapping constant into ObjectPath entries keyed by string, using
        /// ResourceMappingUtils.ParseDictionary.
        /// </summary>
        private static Dictionary<string, ObjectPath>
            GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(LucyCruiseBonusWheelConstants.ResourceIdMapping);
        }
    }
}
