/*
 * Builds the minigame container for the Sweet Tooth prize wheel bonus. GetBonusGameContainer packs
 * the bonus resource paths, a resource-id mapping parsed from constants, a data builder, an action
 * builder and an input processor from InputProcessorFactory into a MiniGameSet. It wraps that set
 * in a MiniGameContainer together with the scene provider, then attaches the action factory
 * provider before returning the container. All dependencies are passed straight to the base class
 * and are read back through its protected members. HolderId and AssetTag are fixed strings, the
 * same for every instance.
 */
using System;
using System.Collections.Generic;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Builders;
using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;

namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer
{
    public class SweetToothPrizeWheelBonusConfiguration :
        BonusGameConfigurationBase<SweetToothPrizeWheelBonusStartModel, SweetToothPrizeWheelBonusClickModel>
    {
        public SweetToothPrizeWheelBonusConfiguration(IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<SweetToothPrizeWheelBonusStartModel, SweetToothPrizeWheelBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(
            miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies,
            sceneFactory, animationPlayerFactory)
        {
        }

        /// <summary>
        /// Each call builds a new set and container and invokes InputProcessorFactory at that
        /// moment, so the input processor comes from whatever that delegate returns on this call.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            var container =
                new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothPrizeWheelBonusStartModel,
                    SweetToothPrizeWheelBonusClickModel>(
                    new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothPrizeWheelBonusStartModel,
                        SweetToothPrizeWheelBonusClickModel>(0,
                        SweetToothPrizeWheelConstants.BonusResourcePaths,
                        GetResourceIdMapping(),
                        new SweetToothPrizeWheelBonusDataBuilder(),
                        new SweetToothPrizeWheelBonusActionBuilder(),
                        InputProcessorFactory()), MiniGameSceneProvider);
            // The action factory provider is attached after construction because the container
            // constructor takes only the game set and the scene provider.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }

        /// <summary>
        /// Constant holder and asset tag values; any change here must match the names used by the
        /// scene content.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag => "sweet_tooth_prize_wheel";

        /// <summary>
        /// Parses the constant mapping text again on every call; nothing is cached between
        /// containers.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(SweetToothPrizeWheelConstants.ResourceIdMapping);
        }
    }
}
