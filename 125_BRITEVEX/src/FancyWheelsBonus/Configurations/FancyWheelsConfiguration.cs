/*
 * Configures the FancyWheels bonus game on the shared bonus-game configuration base, typed to
 * FancyWheelsStartModel and FancyWheelsClickModel. The constructor keeps the asset tag and the
 * sound switcher and passes the other services to the base. When a container is requested,
 * GetBonusGameContainer builds a mini-game set from FancyWheelsConstants, a data builder over the
 * incoming bonus data, an action builder bound to the sound switcher and an input processor from
 * the factory. It then attaches the action factory provider before returning the container.
 */
using System;
using ContentSystem.Scenes;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Builders;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models;

namespace BRITEVEX.FancyWheelsBonus.Configurations
{
    public class FancyWheelsConfiguration : BonusGameConfigurationBase<FancyWheelsStartModel, FancyWheelsClickModel>
    {
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
        private readonly string[] _resourcePaths;
        private readonly string _resourceTag;

        /// <summary>
        /// A fixed holder id that is the same for every instance, whatever the constructor
        /// receives.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";

        /// <summary>
        /// Returns the tag given to the constructor; FancyWheelsBonusModule passes a literal tag
        /// string.
        /// </summary>
        public override string AssetTag => _resourceTag;

        public FancyWheelsConfiguration(string resourceTag, string[] resourcePath, MinigameCore.Contracts.IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory, Func<MinigameCore.Contracts.IInputProcessor<FancyWheelsStartModel, FancyWheelsClickModel>> inputProcessorFactory,
            IBonusGameSoundSwitcher bonusGameSoundSwitcher, global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi, SF.Common.Utils.IExecutionStrategies executionStrategies, SceneFactory sceneFactory, BonusGame.Controller.IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _resourcePaths = resourcePath;
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
            _resourceTag = resourceTag;
        }

        protected override MinigameCore.Contracts.IMiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto> GetBonusGameContainer(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            // Each call builds a new container. The set takes 0 as its first argument and reads
            // its resource paths and id mapping from FancyWheelsConstants. InputProcessorFactory()
            // is invoked here, so each container gets whatever processor the factory returns for
            // that call.
            var gameContainer = new MinigameCore.Implementation.MiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, FancyWheelsStartModel, FancyWheelsClickModel>(
                new MinigameCore.Implementation.MiniGameSet<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, FancyWheelsStartModel, FancyWheelsClickModel>
                (
                    0, FancyWheelsConstants.BonusResourcePaths, ResourceMappingUtils.ParseDictionary(FancyWheelsConstants.ResourceIdMapping), new FancyWheelsDataBuilder(bonusGameData), 
                    new FancyWheelsActionBuilder(_bonusGameSoundSwitcher), InputProcessorFactory()), MiniGameSceneProvider);
            // The action factory provider is set after construction, before the container is
            // handed back.
            gameContainer.SetActionFactoryContainerProvider(ActionFactory);
            return gameContainer;
        }
    }
}
