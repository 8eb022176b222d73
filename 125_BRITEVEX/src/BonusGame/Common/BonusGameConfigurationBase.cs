/*
 * Generic layer over the V1 configuration that fixes the start and click model types. It stores
 * the scene provider, the action-factory provider and the input-processor factory for subclasses
 * to use. The service API, execution strategies, scene factory and animation player factory go
 * straight to BonusGameConfigurationV1Base, which builds the controller. Apart from that, this
 * class only reports no MFE background.
 */
using System;
using ContentSystem.Scenes;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Contracts;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using BRITEVEX.BonusGame.API.V1;
using BRITEVEX.BonusGame.Common.InputProcessor;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MinigameCore.Dto;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;

namespace BRITEVEX.BonusGame.Common
{
    public abstract class BonusGameConfigurationBase<TStartModel, TClickModel> : BonusGameConfigurationV1Base
        where TStartModel : MiniGameStartModel
        where TClickModel : MiniGameClickModel
    {
        protected IMiniGameSceneProvider MiniGameSceneProvider;
        protected IActionFactoryContainerProvider ActionFactory;
        /// <summary>
        /// Held as a factory rather than an instance, so a caller can obtain a fresh input
        /// processor. Nothing here invokes it.
        /// </summary>
        protected Func<IInputProcessor<TStartModel, TClickModel>> InputProcessorFactory;

        protected BonusGameConfigurationBase(IMiniGameSceneProvider miniGameSceneProvider,
                                             IActionFactoryContainerProvider actionFactory, Func<IInputProcessor<TStartModel, TClickModel>> inputProcessorFactory,
                                             IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
                                             SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
                : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            MiniGameSceneProvider = miniGameSceneProvider;
            ActionFactory = actionFactory;
            InputProcessorFactory = inputProcessorFactory;
        }

        /// <summary>
        /// Fixed to MfeBackgroundConstants.None. The property stays overridable for subclasses.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;
    }
}
