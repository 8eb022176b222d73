/*
 * Configures the default choose-free-spins-mode bonus for the bonus game framework. The
 * constructor forwards the shared services to BonusGameConfigurationBase and keeps the asset tag
 * and resource path. Each call to GetBonusGameContainer assembles a new mini-game container for
 * one bonus round. That container combines a MiniGameSet built from the single resource path, the
 * id-to-path mapping from ChooseFsModeBonusConstants, the default data and action builders and a
 * new input processor, and it receives the action factory provider before it is handed back.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer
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
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;
    using IExecutionStrategies = SF.Common.Utils.IExecutionStrategies;

    #endregion

    public class ChooseFsModeBonusConfiguration : BonusGameConfigurationBase<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        /// <summary>
        /// Root path of the bonus resources. It is both the only entry in the set's resource list
        /// and the prefix of every ObjectPath in the id mapping, so the two always agree.
        /// </summary>
        private readonly string _resourcePath;

        #region

        public ChooseFsModeBonusConfiguration(string assetTag, string resourcePath, IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>> inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            // AssetTag is a get-only auto-property, so this constructor is the only place it is
            // set.
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }
        #endregion

        public override string HolderId => "FeatureTopMostHolder";

        public override string AssetTag { get; }

        public MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // A new set is built on every call, so each round gets its own data builder bound to
            // that round's bonusGameData and its own input processor from the factory. The leading
            // 0 and the array holding only _resourcePath are passed through as given.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                0,
                new[]
                {
                    _resourcePath
                },
                GetResourceIdMapping(),
                new ChooseFsModeBonusDataBuilder(bonusGameData),
                new ChooseFsModeBonusActionBuilder(),
                InputProcessorFactory()
            );

            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                miniGameSet,
                MiniGameSceneProvider
                );

            // The action factory provider is attached after construction and before the return, so
            // the container is never handed out without it.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

            return miniGameContainer;
        }

        #region

        /// <summary>
        /// Builds the raw id mapping for the current resource path and returns what
        /// ResourceMappingUtils.ParseDictionary makes of it; a new dictionary is produced on each
        /// call.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(ChooseFsModeBonusConstants.PickBonusIdMapping(_resourcePath));
        }
        #endregion
    }
}
