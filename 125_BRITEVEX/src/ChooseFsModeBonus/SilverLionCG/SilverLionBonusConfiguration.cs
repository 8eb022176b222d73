/*
 * Bonus configuration for the SilverLion game that assembles its mini-game container. The
 * constructor hands the shared services to the base class and keeps the asset tag and scene path.
 * GetBonusGameContainer combines the SilverLion data builder, the action builder, a fresh input
 * processor and the resource mapping into a single mini-game set. It wraps that set with the scene
 * provider and then attaches the action factory provider.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.SilverLionCG.Builders;
using BRITEVEX.ChooseFsModeBonus.SilverLionCG.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.ChooseFsModeBonus.SilverLionCG
{
    /// <summary>
    /// Registered by ChooseFsModeBonusModule under four type names, all sharing this one
    /// configuration.
    /// </summary>
    public class SilverLionBonusConfiguration : BonusGameConfigurationBase<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        private readonly string _resourcePath;

        public SilverLionBonusConfiguration(string assetTag, string resourcePath,
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>> inputProcessorFactory,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) :
            base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi,
                executionStrategies, sceneFactory, animationPlayerFactory)
        {
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }

        /// <summary>
        /// Fixed holder name, independent of the asset tag or scene path.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag { get; }
        /// <summary>
        /// A plain property, not an override, that always returns the None background constant.
        /// </summary>
        public MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto>
            GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // One set with id 0 over a single resource path. The data builder receives this call's
            // bonusGameData and InputProcessorFactory is invoked here, so each container gets a
            // new processor.
            var bonusGameContainer = 
                new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                    new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>(
                        0,
                        new[] { _resourcePath },
                        GetResourceIdMapping(),
                        new SilverLionCGBonusDataBuilder(bonusGameData),
                        new SilverLionBonusActionBuilder(),
                        InputProcessorFactory()
                    ),
                    MiniGameSceneProvider
                );
            // The action factory provider is attached after construction because the container's
            // constructor takes only the set and the scene provider.
            bonusGameContainer.SetActionFactoryContainerProvider(ActionFactory);
            return bonusGameContainer;
        }

        /// <summary>
        /// Builds the object-path dictionary for the configured scene path anew on each call and
        /// passes it to ResourceMappingUtils.ParseDictionary.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(SilverLionBonusConstants.PickBonusIdMapping(_resourcePath));
        }
    }
}
