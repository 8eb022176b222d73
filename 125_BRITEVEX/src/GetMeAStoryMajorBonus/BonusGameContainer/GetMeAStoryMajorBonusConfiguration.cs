/*
 * Supplies the bonus game's holder id, asset tag and empty background to the base configuration,
 * and builds the minigame container it hands back. All constructor dependencies are passed
 * straight to the base class. GetBonusGameContainer assembles a single MiniGameSet from constant
 * resource paths, a parsed resource-id mapping, a data builder seeded with the incoming bonus game
 * data, an action builder and a new input processor. It wraps that set with the scene provider,
 * then attaches the action factory provider before returning the container.
 */
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Builders;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer
{
    public class GetMeAStoryMajorBonusConfiguration : BonusGameConfigurationBase<GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>
    {
        public GetMeAStoryMajorBonusConfiguration(
            IMiniGameSceneProvider miniGameSceneProvider,
            AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainerProvider actionFactory,
            System.Func<IInputProcessor<GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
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

        public override string HolderId => "FeatureTopMostHolder";

        public override string AssetTag => "get_me_a_story_major_bonus";

        /// <summary>
        /// No background description is supplied; the shared None constant is returned instead.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // A call builds new data and action builders and invokes InputProcessorFactory again,
            // so no input processor is shared between containers. The additionalInfo argument
            // plays no part in building the container.
            var minigameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>(
                    0,
                    GetMeAStoryMajorBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(GetMeAStoryMajorBonusConstants.ResourceIdMapping),
                    new GetMeAStoryMajorBonusDataBuilder(bonusGameData),
                    new GetMeAStoryMajorBonusActionBuilder(),
                    InputProcessorFactory()), 
                MiniGameSceneProvider);
            // The action factory provider is attached after construction rather than through the
            // constructor, so it is already set on the container the caller receives.
            minigameContainer.SetActionFactoryContainerProvider(ActionFactory);
            return minigameContainer;
        }
    }
}
