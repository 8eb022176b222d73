/*
 * Configures the GrandSumo choose-free-spins bonus. The constructor passes the shared services to
 * BonusGameConfigurationBase and keeps the asset tag and resource path. Each call to
 * GetBonusGameContainer assembles a new mini-game container. That container is made from a
 * MiniGameSet wired with the GrandSumo data and action builders, the id mapping from
 * GrandSumoChooseFsBonusConstants (whose sound entry is sound_intro) and a fresh input processor,
 * and it is given the action factory provider before it is returned.
 */
namespace BRITEVEX.ChooseFsModeBonus.GrandSumo
{
    #region

    using System;
    using System.Collections.Generic;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using global::BonusGame.Api.Service.V1;
    using ContentSystem.Scenes;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
    using BRITEVEX.BonusGame.Backgrounds;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.BonusGame.Controller;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.ChooseFsModeBonus.GrandSumo.Builders;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;
    using SF.Common.Utils;
    using IExecutionStrategies = SF.Common.Utils.IExecutionStrategies;

    #endregion

    public class GrandSumoBonusConfiguration : BonusGameConfigurationBase<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        /// <summary>
        /// Base path of the GrandSumo resources, used both as the set's only resource entry and as
        /// the prefix of every mapped ObjectPath.
        /// </summary>
        private readonly string _resourcePath;

        #region

        public GrandSumoBonusConfiguration(string assetTag, string resourcePath, IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>> inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            // Stored here because AssetTag has no setter.
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }
        #endregion

        public override string HolderId => "FeatureTopMostHolder";

        public override string AssetTag { get; }

        /// <summary>
        /// Always reports MfeBackgroundConstants.None.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // Built anew on each call: GrandSumoBonusDataBuilder is bound to this round's
            // bonusGameData and InputProcessorFactory is invoked once, so rounds do not share a
            // data builder or an input processor.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                0,
                new[]
                {
                    _resourcePath
                },
                GetResourceIdMapping(),
                new GrandSumoBonusDataBuilder(bonusGameData),
                new GrandSumoBonusActionBuilder(),
                InputProcessorFactory()
            );

            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                miniGameSet,
                MiniGameSceneProvider
            );

            // Attached before the return so the container is never handed out without an action
            // factory provider.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

            return miniGameContainer;
        }

        #region

        /// <summary>
        /// Parses the GrandSumo raw mapping for _resourcePath with
        /// ResourceMappingUtils.ParseDictionary; each call yields a new result.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(GrandSumoChooseFsBonusConstants.PickBonusIdMapping(_resourcePath));
        }
        #endregion
    }
}
