/*
 * Configures the Sydney pick bonus on top of the shared bonus game configuration. The constructor
 * only forwards its services to the base class, and the overrides supply the holder id, the asset
 * tag and the container factory. Each call to GetBonusGameContainer builds a fresh mini-game
 * container from four parts: the static resource paths and parsed id mapping in
 * SydneyBonusConstants, a data builder seeded with the given bonus data, an action builder, and a
 * new input processor. It then wires the action factory provider into that container.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.SydneyBonus.BonusGameContainer.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.SydneyBonus.BonusGameContainer.Models;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.SydneyBonus.BonusGameContainer
{
    public class SydneyBonusConfiguration : BonusGameConfigurationBase<SydneyBonusStartModel, SydneyBonusClickModel>
    {
        public SydneyBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<SydneyBonusStartModel, SydneyBonusClickModel>> inputProcessorFactory,
            global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }

        public override string HolderId => "holder_puppyGame";

        public override string AssetTag => "sydney_bonus";

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // The set is given index 0, and InputProcessorFactory is invoked here, so every
            // container gets its own input processor rather than a shared one.
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, SydneyBonusStartModel, SydneyBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, SydneyBonusStartModel, SydneyBonusClickModel>(
                    0,
                    SydneyBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(SydneyBonusConstants.ResourceIdMapping),
                    new SydneyBonusDataBuilder(bonusGameData, additionalInfo),
                    new SydneyBonusActionBuilder(),
                    InputProcessorFactory()),
                    MiniGameSceneProvider);
            // The provider is attached after construction rather than through the constructor, so
            // it must be set before the container is handed back.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

            return miniGameContainer;
        }
       
    }
}
