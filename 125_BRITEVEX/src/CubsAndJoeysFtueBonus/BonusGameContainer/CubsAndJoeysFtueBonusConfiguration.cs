/*
 * Configures this Cubs and Joeys FTUE bonus. The constructor passes the shared services to the
 * base configuration. GetBonusGameContainer then builds a mini-game container around a set made of
 * the FTUE resources, a data builder bound to the given bonus game data, an action builder and a
 * new input processor, and attaches the action factory provider last. The click model is the plain
 * MiniGameClickModel, so clicks carry only the base click state and no bonus-specific data.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Builders;
using BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer
{
    public class CubsAndJoeysFtueBonusConfiguration 
        : BonusGameConfigurationBase<CubsAndJoeysFtueBonusStartModel, MiniGameClickModel>
    {
        /// <summary>
        /// This scene holder has the same value that the super free-spins configuration uses.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag => "cubs_and_joeys_ftue_bonus";

        /// <summary>
        /// Each argument goes to the base unchanged, which exposes the values used below as
        /// MiniGameSceneProvider, ActionFactory and InputProcessorFactory.
        /// </summary>
        public CubsAndJoeysFtueBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider, 
            IActionFactoryContainerProvider actionFactory, 
            Func<IInputProcessor<CubsAndJoeysFtueBonusStartModel, MiniGameClickModel>> inputProcessorFactory,
            global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi,
            SF.Common.Utils.IExecutionStrategies executionStrategies,
            ContentSystem.Scenes.SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) 
            : base(
                miniGameSceneProvider, 
                actionFactory, 
                inputProcessorFactory,
                bonusGameServiceApi,
                executionStrategies,
                sceneFactory,
                animationPlayerFactory)
        {
        }

        protected override IMiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto>
            GetBonusGameContainer(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            // The set gets id 0, the resource paths and a parsed object-id mapping.
            // InputProcessorFactory is invoked here, so with the factory registered in the module
            // every container gets its own new processor.
            var container = new MiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, CubsAndJoeysFtueBonusStartModel, MiniGameClickModel>(
                new MiniGameSet<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, CubsAndJoeysFtueBonusStartModel, MiniGameClickModel>(
                    0, 
                    CubsAndJoeysFtueBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(CubsAndJoeysFtueBonusConstants.ResourceIdMapping),
                    new CubsAndJoeysFtueBonusDataBuilder(bonusGameData),
                    new CubsAndJoeysFtueBonusActionBuilder(),
                    InputProcessorFactory()),
                MiniGameSceneProvider);

            // The provider is attached after construction because the container constructor
            // accepts only the set and the scene provider.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
