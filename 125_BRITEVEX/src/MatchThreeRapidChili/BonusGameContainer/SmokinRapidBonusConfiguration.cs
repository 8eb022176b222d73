/*
 * Configures the Smokin Rapid variant of the Rapid Chili bonus. It passes its own resources and
 * panel info to the base configuration and overrides three hooks: the asset tag, the holder id and
 * the action builder factory. GetActionBuilder hands the stored panel info to
 * SmokinRapidBonusActionBuilder, which uses it to add and remove the personal jackpot panel.
 */
using System.Collections.Generic;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    public class SmokinRapidBonusConfiguration : RapidChiliBonusConfiguration
    {
        private readonly IAdditionalPersonalJackpotPanelInfo _personalJackpotPanelInfo;

        public SmokinRapidBonusConfiguration(
            IEventBusPublisher eventBusPublisher,
            Dictionary<string, ObjectPath> bonusResourceIdMapping,
            string[] bonusResourcePaths,
            Dictionary<int, string[]> mapRewardIndexToEndPopupData,
            IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo, IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(
            eventBusPublisher, bonusResourceIdMapping, bonusResourcePaths, mapRewardIndexToEndPopupData,
            personalJackpotPanelInfo, bonusGameServiceApi, executionStrategies, sceneFactory,
            animationPlayerFactory)
        {
            // After the base constructor has run, the inherited mapping and paths are set again
            // from the same arguments.
            BonusResourceIdMapping = bonusResourceIdMapping;
            BonusResourcePaths = bonusResourcePaths;
            _personalJackpotPanelInfo = personalJackpotPanelInfo;
        }

        public override string AssetTag => "smokin_rapid_bonus";

        /// <summary>
        /// This resolves to the hiding constant in SmokinRapidConstants, FeatureTopMostHolder, not
        /// to the base value personal_jackpots_bonus_holder.
        /// </summary>
        public override string HolderId => SmokinRapidConstants.BonusGameHolderId;

        protected override IMinigameActionBuilder<RapidChiliStartModel, RapidChiliClickModel> GetActionBuilder(
            IValueFormatter simpleDigitRangeFormatter, Dictionary<int, string[]> mapRewardIndexToEndPopupData)
        {
            // The formatter and the popup map come from the caller of this hook; only the panel
            // info comes from this instance.
            return new SmokinRapidBonusActionBuilder(simpleDigitRangeFormatter, mapRewardIndexToEndPopupData,
                _personalJackpotPanelInfo);
        }
    }
}
