/*
 * Configures the super free-spins bonus. The constructor only hands the shared services to the
 * base configuration. GetBonusGameContainer builds a mini-game container from a set of this
 * bonus's constants, a data builder bound to the current bonus game data, the action builder and a
 * new input processor, and then attaches the action factory provider. Its click model carries the
 * free-spins reward that the action builder later dispatches.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Builders;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer
{
    public class CubsAndJoeysSuperFsBonusConfiguration
        : BonusGameConfigurationBase<CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>

    {
        /// <summary>
        /// Same value as BonusGameHolderId in the constants class.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";
        /// <summary>
        /// Resolves to cubs_and_joeys_fs_super_bonus.
        /// </summary>
        public override string AssetTag => CubsAndJoeysSuperFsBonusConstants.AssetTag;

        /// <summary>
        /// Every argument is passed through unchanged; the base exposes them as
        /// MiniGameSceneProvider, ActionFactory and InputProcessorFactory, which are used below.
        /// </summary>
        public CubsAndJoeysSuperFsBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>> inputProcessorFactory,
            global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi,
            SF.Common.Utils.IExecutionStrategies executionStrategies,
            ContentSystem.Scenes.SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : 
           
            base(miniGameSceneProvider, 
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
            // The set combines the bonus id, the resource paths, the id-to-ObjectPath mapping
            // parsed from the constants, a data builder holding this call's bonus game data, and a
            // processor created now from the factory.
            var container = new MiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>(
                new MiniGameSet<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>(
                    CubsAndJoeysSuperFsBonusConstants.BonusGameId, 
                    CubsAndJoeysSuperFsBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(CubsAndJoeysSuperFsBonusConstants.ResourceIdMapping),
                    new CubsAndJoeysSuperFsBonusDataBuilder(bonusGameData),
                    new CubsAndJoeysSuperFsBonusActionBuilder(),
                    InputProcessorFactory()),
                MiniGameSceneProvider);

            // The provider is attached after construction because the container constructor
            // accepts only the set and the scene provider.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
