/*
 * Gives the London bonus game the settings and the factory method that the shared bonus-game base
 * needs. The constructor only forwards its dependencies to the base. When the base asks for a
 * container, GetBonusGameContainer builds a mini-game set from several parts and wraps it in a
 * MiniGameContainer with the base's scene provider. The parts are the constant resource paths, a
 * parsed resource id mapping, a data builder fed with the incoming bonus data, an action builder
 * and an input processor. It then attaches the action factory provider before returning it.
 */
using System;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.LondonBonus.BonusGameContainer.Builders;
using BRITEVEX.LondonBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.LondonBonus.BonusGameContainer
{
    /// <summary>
    /// Only the two identifiers and the container recipe are specific to London; dependency storage
    /// and the rest of the lifecycle sit in the generic base.
    /// </summary>
    public class LondonBonusConfiguration : BonusGameConfigurationBase<LondonBonusStartModel, LondonBonusClickModel>
    {
        public override string HolderId { get { return "holder_puppyGame"; } }
        public override string AssetTag { get { return "london_bonus"; } }

        public LondonBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<LondonBonusStartModel, LondonBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }

        /// <summary>
        /// Both arguments go only to LondonBonusDataBuilder. The container, builders and input
        /// processor are created anew on every call, so containers from separate calls share none
        /// of these parts.
        /// </summary>
        protected override IMiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto> GetBonusGameContainer(
            global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData,
            object additionalInfo)
        {
            // The generic arguments pair the service's preview and play DTOs with this game's
            // start and click models, and the container is typed on both.
            var container = new MiniGameContainer<
                global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto,
                global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto,
                LondonBonusStartModel,
                LondonBonusClickModel>(
                    new MiniGameSet<
                        global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, 
                        global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto,
                        LondonBonusStartModel, 
                        LondonBonusClickModel>(
                            miniGameId: 3,
                            paths: LondonBonusConstants.BonusResourcePaths,
                            resourceIdMapping:
                                ResourceMappingUtils.ParseDictionary(LondonBonusConstants.ResourceIdMapping),
                            dataBuilder: new LondonBonusDataBuilder(bonusGameData, additionalInfo),
                            actionBuilder: new LondonBonusActionBuilder(),
                            inputProcessor: InputProcessorFactory()), 
                    MiniGameSceneProvider);
            // The provider is not a constructor argument, so it is attached here, before the
            // container is handed back. A caller therefore never receives a container without it.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
