/*
 * Configures the wheel bonus game for the bonus-game framework. The constructor passes the shared
 * services to the base and keeps the holder id, asset tag, resource paths and wheel id. When the
 * base asks for a container, GetBonusGameContainer builds a MiniGameSet from the resource paths,
 * the resource mapping for this wheel id, a data builder bound to the given bonus data, a new
 * action builder and a freshly made input processor. It then attaches the action factory provider
 * to the container.
 */
namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Configurations
{
    #region Using Directives

    using System;

    using global::BonusGame.Api.Service.V1;

    using Builders;

    using Models;

    using SF.Common.Utils;

    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.BonusGame.Common.Contracts;
    using BRITEVEX.BonusGame.Controller;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;

    using ContentSystem.Scenes;

    #endregion

    public class Episodes2WheelBonusConfiguration : BonusGameConfigurationBase<Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>
    {
        /// <summary>
        /// Handed unchanged to each MiniGameSet built by GetBonusGameContainer.
        /// </summary>
        private readonly string[] _resourcePaths;

        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
        /// <summary>
        /// Selects which entry of Episodes2WheelBonusConstants.ResourceIdMappings is parsed into
        /// the resource id map.
        /// </summary>
        private readonly int _wheelId;
        public override string HolderId { get; }

        public override string AssetTag { get; }

        /// <summary>
        /// HolderId and AssetTag are fixed here and exposed through the base's abstract properties.
        /// </summary>
        public Episodes2WheelBonusConfiguration(string holderId,
                                                string assetTag,
                                                string[] resourcePaths,
                                                int wheelId,
                                                IMiniGameSceneProvider miniGameSceneProvider,
                                                IActionFactoryContainerProvider actionFactory,
                                                Func<IInputProcessor<Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>> inputProcessorFactory,
                                                IBonusGameSoundSwitcher bonusGameSoundSwitcher,
                                                IBonusGameServiceV1Api bonusGameServiceApi,
                                                IExecutionStrategies executionStrategies,
                                                SceneFactory sceneFactory,
                                                IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            HolderId = holderId;
            AssetTag = assetTag;
            _resourcePaths = resourcePaths;
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
            _wheelId = wheelId;
        }

        /// <summary>
        /// Each call creates a new data builder, action builder and input processor, so no builder
        /// state is shared between containers. additionalInfo is not read.
        /// </summary>
        protected override IMiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto> GetBonusGameContainer(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            var container = new MiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto,
                                                  global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto,
                                                  Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>(
                                                                                                                new MiniGameSet <global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>(
                                                                                                                                                                                                                                 0,
                                                                                                                                                                                                                                 _resourcePaths,
                                                                                                                                                                                                                                 ResourceMappingUtils.ParseDictionary(Episodes2WheelBonusConstants.ResourceIdMappings[_wheelId]),
                                                                                                                                                                                                                                 new Episodes2WheelBonusDataBuilder(bonusGameData), 
                                                                                                                                                                                                                                 new Episodes2WheelBonusActionBuilder() as IMinigameActionBuilder<Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>, 
                                                                                                                                                                                                                                 InputProcessorFactory()), 
                                                                                                                MiniGameSceneProvider);

            // The container constructor takes only the set and the scene provider, so the action
            // factory provider is attached afterwards, before the container is returned.
            container.SetActionFactoryContainerProvider(ActionFactory);

            return container;
        }
    }
}
