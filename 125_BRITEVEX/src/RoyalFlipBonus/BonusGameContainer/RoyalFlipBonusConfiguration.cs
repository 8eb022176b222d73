/*
 * Wires the bonus game into the shared BonusGameConfigurationBase. The constructor passes the
 * engine services to the base and keeps the holder id, asset tag, three resource paths and sound
 * switcher. GetBonusGameContainer then uses them to build a MiniGameContainer around one
 * MiniGameSet. That set joins the resource paths, the element-to-path mapping from
 * RoyalFlipBonusConstants, a data builder fed with the incoming bonus data, an action builder
 * holding the sound switcher, and an input processor taken from the injected factory.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models;
using SF.Common.Utils;
using ContentSystem.Scenes;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer
{
    public class RoyalFlipBonusConfiguration 
        : BonusGameConfigurationBase<RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>
    {
        /// <summary>
        /// The three paths are used twice: as the set's resource list and as the roots of every
        /// ObjectPath in GetResourceIdMapping. Each element is looked up under the root it is
        /// mapped to.
        /// </summary>
        private readonly string _resourcePath;
        private readonly string _startPopupPath;
        private readonly string _endPopupPath;
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
        
        public override string HolderId { get; }
        public override string AssetTag { get; }

        public RoyalFlipBonusConfiguration(IEventBusPublisher eventBusPublisher,
            string holderId,
            string assetTag,
            string resourcePath,
            string startPopupPath,
            string endPopupPath,
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>> inputProcessorFactory,
            IBonusGameSoundSwitcher bonusGameSoundSwitcher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory
        ) : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi,
            executionStrategies, sceneFactory, animationPlayerFactory)
        {
            HolderId = holderId;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
            _startPopupPath = startPopupPath;
            _endPopupPath = endPopupPath;
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
        }

        /// <summary>
        /// Each call builds a new container, data builder and action builder. The input processor
        /// factory is also invoked once per call. The bonusGameData and additionalInfo values reach
        /// the game only through RoyalFlipBonusDataBuilder.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto>
            GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var miniGameContainer = new MiniGameContainer<
                BonusGameApiPreviewDto, BonusGameApiPlayDto, RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                    RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>(
                    0,
                    new[] { _resourcePath, _startPopupPath, _endPopupPath },
                    GetResourceIdMapping(),
                    new RoyalFlipBonusDataBuilder(bonusGameData, additionalInfo),
                    new RoyalFlipBonusActionBuilder(_bonusGameSoundSwitcher),
                    InputProcessorFactory()),
                MiniGameSceneProvider);
            
            // The action factory provider is set on the container before it is returned, so
            // callers get it ready to use.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

            return miniGameContainer;
        }

        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // The table is rebuilt from the constants on every call, then passed through
            // ResourceMappingUtils.ParseDictionary.
            return ResourceMappingUtils.ParseDictionary(RoyalFlipBonusConstants.ResourceMapping(_resourcePath, _startPopupPath, _endPopupPath));
        }
    }
}
