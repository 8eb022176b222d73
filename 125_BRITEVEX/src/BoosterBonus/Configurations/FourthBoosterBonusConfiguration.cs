/*
 * Booster bonus configuration that differs from its base only in how actions are built. The
 * constructor passes every argument to the base unchanged. Resource loading, container
 * construction and data building all come from the base class, and only the action builder
 * differs.
 */
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.BoosterBonus.BonusGameContainer;
using BRITEVEX.BoosterBonus.BonusGameContainer.Builders;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using System;
using BonusGame.Api.Service.V1;
using BRITEVEX.BoosterBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.BoosterBonus.Configurations
{
    public class FourthBoosterBonusConfiguration : BoosterBonusConfiguration
    {
        public FourthBoosterBonusConfiguration(string resourceTag, string[] resourcePath, SectorTypeMode sectorType,
            int boosterId, IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<BoosterBonusStartModel, BoosterBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(resourceTag, resourcePath, sectorType, boosterId, miniGameSceneProvider, actionFactory,
                inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }

        /// <summary>
        /// The base container build calls this virtual method, so the fourth-booster builder, made
        /// from the inherited sector type, is used for every container.
        /// </summary>
        protected override BoosterBonusActionBuilder GetActionBuilder()
        {
            return new FourthBoosterBonusActionBuilder(_sectorType);
        }
    }
}
