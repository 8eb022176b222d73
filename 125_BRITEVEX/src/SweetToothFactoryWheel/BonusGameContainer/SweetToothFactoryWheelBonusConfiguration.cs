/*
 * Configures the wheel bonus game for the generic bonus-game base class. HolderId and AssetTag
 * return constants, and the constructor passes every dependency unchanged to the base.
 * GetBonusGameContainer builds a MiniGameSet from the bonus game id, the resource paths, the
 * parsed resource id mapping, new data and action builders and an input processor from the
 * factory. It then wraps that set in a MiniGameContainer with the scene provider and attaches the
 * action factory before returning it.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Builders;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer
{
    public class SweetToothFactoryWheelBonusConfiguration : BonusGameConfigurationBase<SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>
    {
        public override string HolderId
        {
            get { return SweetToothFactoryWheelConstants.BonusGameHolderId; }
        }

        public override string AssetTag
        {
            get { return SweetToothFactoryWheelConstants.AssetsTag; }
        }

        public SweetToothFactoryWheelBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>> inputProcessorFactory,
            global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            global::ContentSystem.Scenes.SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {

        }

        /// <summary>
        /// Each call creates new builders and calls InputProcessorFactory once, so every container
        /// gets its own input processor instance.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto>
            GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var minigameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>(
                SweetToothFactoryWheelConstants.BonusGameId,
                SweetToothFactoryWheelConstants.BonusResourcePaths,
                GetResourceIdMapping(),
                new SweetToothFactoryWheelBonusDataBuilder(),
                new SweetToothFactoryWheelBonusActionBuilder(),
                InputProcessorFactory());

            var miniGame = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>(minigameSet, MiniGameSceneProvider);
            // The base class's ActionFactory is attached to the new container before it is handed
            // back to the caller.
            miniGame.SetActionFactoryContainerProvider(this.ActionFactory);

            return miniGame;
        }

        /// <summary>
        /// The constant table is parsed again on every call. Some of its keys hold range patterns
        /// such as [0..6], and ResourceMappingUtils is left to handle them.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(SweetToothFactoryWheelConstants.ResourceIdMapping);
        }
    }
}
