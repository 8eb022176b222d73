/*
 * Configures one booster bonus game. The constructor keeps a resource tag, resource paths, a
 * sector type and a booster id. On request, it builds a mini-game container from the resource
 * paths, the resource-id mapping parsed for this booster, a fresh data builder, an action builder
 * and an input processor. The container is then linked to the scene provider and action factory
 * held by the base class. GetActionBuilder is the one hook subclasses override to change how
 * actions are built while keeping the rest of the container setup.
 */
using System;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.BoosterBonus.BonusGameContainer;
using BRITEVEX.BoosterBonus.BonusGameContainer.Builders;
using BRITEVEX.BoosterBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.BoosterBonus.Configurations
{
    public class BoosterBonusConfiguration: BonusGameConfigurationBase<BoosterBonusStartModel, BoosterBonusClickModel>
    {
        readonly string[] _resourcePaths;
        readonly string _resourceTag;
        /// <summary>
        /// Protected so subclasses can hand the same sector type to their own action builder.
        /// </summary>
        protected readonly SectorTypeMode _sectorType;
        private readonly int _boosterId;

        /// <summary>
        /// Arguments are stored without checks, so a null or wrong value only shows up when a
        /// container is built.
        /// </summary>
        public BoosterBonusConfiguration(
            string resourceTag, string[] resourcePath, SectorTypeMode sectorType, int boosterId, IMiniGameSceneProvider miniGameSceneProvider, 
            IActionFactoryContainerProvider actionFactory, 
            Func<IInputProcessor<BoosterBonusStartModel, BoosterBonusClickModel>> inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _resourcePaths = resourcePath;
            _resourceTag = resourceTag;
            _sectorType = sectorType;
            _boosterId = boosterId;
        }

        /// <summary>
        /// Every booster configuration reports this same holder, whatever its tag or id.
        /// </summary>
        public override string HolderId
        {
            get { return "FeatureTopMostHolder"; }
        }

        /// <summary>
        /// The tag given at registration, so each registered booster names its own assets.
        /// </summary>
        public override string AssetTag { get { return _resourceTag; } }

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // _boosterId indexes ResourceIdMappings, so every id used at registration needs an
            // entry there; id 2, for example, parses the third mapping.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, BoosterBonusStartModel, BoosterBonusClickModel>(
                0,
                _resourcePaths,
                AnimationBuilder.Implementation.ResourceMappingUtils.ParseDictionary(BoosterBonusBonusConstants.ResourceIdMappings[_boosterId]), 
                new BoosterBonusDataBuilder(),
                GetActionBuilder(),
                InputProcessorFactory());

            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, BoosterBonusStartModel, BoosterBonusClickModel>(miniGameSet, MiniGameSceneProvider);
            // The action factory provider is attached after construction and before the container
            // is handed out.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);
            return miniGameContainer;
        }

        /// <summary>
        /// Virtual and called on every container build, so an override changes the actions of each
        /// new container.
        /// </summary>
        protected virtual BoosterBonusActionBuilder GetActionBuilder()
        {
            return new BoosterBonusActionBuilder(_sectorType);
        }
    }
}
