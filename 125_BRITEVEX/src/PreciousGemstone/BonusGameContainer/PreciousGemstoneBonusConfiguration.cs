/*
 * Configures the gem bonus on top of the shared bonus-game base class. The constructor hands the
 * scene, action, input, API, execution, scene-factory and animation-player services to the base,
 * and keeps the holder id, asset tag, three resource paths and sound switcher.
 * GetBonusGameContainer then builds a minigame container around a set that bundles the three paths
 * and the parsed resource-id mapping. The set also holds a data builder bound to the incoming
 * bonus data, an action builder sharing the sound switcher and a fresh input processor.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.PreciousGemstone.BonusGameContainer.Models;
using System;
using System.Collections.Generic;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer
{
    public class PreciousGemstoneBonusConfiguration :
        BonusGameConfigurationBase<PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>
    {
        private readonly string _resourcePath;
        private readonly string _startPopupPath;
        private readonly string _endPopupPath;
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;

        public override string HolderId { get; }
        public override string AssetTag { get; }

        public PreciousGemstoneBonusConfiguration(string holderId,
            string assetTag,
            string resourcePath,
            string startPopupPath,
            string endPopupPath,
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>> inputProcessorFactory,
            IBonusGameSoundSwitcher bonusGameSoundSwitcher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(
            miniGameSceneProvider,
            actionFactory,
            inputProcessorFactory,
            bonusGameServiceApi,
            executionStrategies,
            sceneFactory,
            animationPlayerFactory)
        {
            HolderId = holderId;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
            _startPopupPath = startPopupPath;
            _endPopupPath = endPopupPath;
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
        }

        /// <summary>
        /// Each call creates new builders and a new input processor from InputProcessorFactory, so
        /// no per-game objects carry over from one container to the next.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // The three paths listed in the set are the same ones GetResourceIdMapping uses to
            // place each element id.
            var minigame = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>(
                        miniGameId: 1,
                        new[] { _resourcePath, _startPopupPath, _endPopupPath },
                        GetResourceIdMapping(),
                        new PreciousGemstoneBonusDataBuilder(bonusGameData, additionalInfo),
                        new PreciousGemstoneBonusActionBuilder(_bonusGameSoundSwitcher),
                        InputProcessorFactory()),
                    MiniGameSceneProvider
                );
            // The action factory provider is attached after construction, before the container is
            // handed back to the base class.
            minigame.SetActionFactoryContainerProvider(ActionFactory);
            return minigame;
        }

        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // The mapping is rebuilt from the constant table and parsed again on every call.
            return ResourceMappingUtils.ParseDictionary(PreciousGemstoneBonusConstants.PickLinesBonusIdMapping(_resourcePath, _startPopupPath, _endPopupPath));
        }
    }
}
