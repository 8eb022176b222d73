/*
 * Configures the Eiffel Tower bonus game. It stores the constructor settings and, for each
 * bonus-game request, builds a container from them. GetBonusGameContainer wraps the three resource
 * paths, a resource-id mapping, a data builder, a new action builder and a new input processor in
 * a MiniGameSet. That set is placed in a MiniGameContainer with the scene provider, and the action
 * factory provider is attached before the container is returned. Every call creates new builders,
 * but each action builder constructor also resets the static multiplier format shared by all
 * action builders.
 */
using System;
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
using BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer
{
    public class EiffelTowerBonusConfiguration : BonusGameConfigurationBase<EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>
    {
        #region fields

        private readonly string _resourcePath;
        private readonly string _startPopupPath;
        private readonly string _endPopupPath;
        private readonly bool _needChangeTextOnStartPopup;
        private readonly bool _xRangeAfterFormat;

        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;

        #endregion

        public override string HolderId { get; }
        public override string AssetTag { get; }

        /// <summary>
        /// Keeps the Eiffel-Tower-specific settings and passes the shared services to the base
        /// class.
        /// </summary>
        public EiffelTowerBonusConfiguration(string holderId, string assetTag,
            string resourcePath, string startPopupPath, string endPopupPath, bool needChangeTextOnStartPopup,
            bool xRangeAfterFormat, IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory, Func<IInputProcessor<EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>> inputProcessorFactory,
            IBonusGameSoundSwitcher bonusGameSoundSwitcher,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            HolderId = holderId;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
            _startPopupPath = startPopupPath;
            _endPopupPath = endPopupPath;
            _needChangeTextOnStartPopup = needChangeTextOnStartPopup;
            _xRangeAfterFormat = xRangeAfterFormat;
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
        }

        /// <summary>
        /// Every call creates a new data builder, action builder and input processor. The three
        /// paths are listed in start order, with the resource path first and then the start and end
        /// popups.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>(new MiniGameSet<
                BonusGameApiPreviewDto, BonusGameApiPlayDto, EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>(
                1, new[] { _resourcePath, _startPopupPath, _endPopupPath }, GetResourceIdMapping(),
                new EiffelTowerBonusDataBuilder(bonusGameData, additionalInfo, 7),
                new EiffelTowerBonusActionBuilder(_xRangeAfterFormat, _bonusGameSoundSwitcher, _needChangeTextOnStartPopup),
                InputProcessorFactory()), MiniGameSceneProvider);

            // Attached after construction, so the container has an action factory before it is
            // returned.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

            return miniGameContainer;
        }

        /// <summary>
        /// Builds the id-to-object-path mapping from the same three paths passed to the resource
        /// list.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(EiffelTowerBonusConstants.PickLinesBonusIdMapping(_resourcePath, _startPopupPath, _endPopupPath));
        }
    }
}
