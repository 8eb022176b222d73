/*
 * Builds the container that runs the bonus pick game. Each call to GetBonusGameContainer puts four
 * things into one MiniGameSet: a new data builder for the given bonus data, an action builder, a
 * new input processor, and the stored resource paths and mapping. It then hands the container an
 * action factory provider built around the event bus publisher. The constructor keeps its
 * arguments in fields and creates one range formatter that every container from this configuration
 * shares, so per-game state lives only in the objects created per call.
 */
using System.Collections.Generic;
using Autofac;
using BonusGame.Api.Service.V1;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using JetBrains.Annotations;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    [UsedImplicitly]
    public class RapidChiliBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Created once in the constructor rather than injected, and passed to every action builder
        /// this configuration makes.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter;

        protected Dictionary<string, ObjectPath> BonusResourceIdMapping;
        protected string[] BonusResourcePaths;
        /// <summary>
        /// Maps a reward index to popup strings and is passed untouched to the action builder.
        /// </summary>
        private Dictionary<int, string[]> _mapRewardIndexToEndPopupData;
        private readonly IAdditionalPersonalJackpotPanelInfo _personalJackpotPanelInfo;

        public override string HolderId => "personal_jackpots_bonus_holder";
        public override string AssetTag => "rapid_chili_bonus";

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        public RapidChiliBonusConfiguration(IEventBusPublisher eventBusPublisher, Dictionary<string, ObjectPath> bonusResourceIdMapping, string[] bonusResourcePaths, Dictionary<int, string[]> mapRewardIndexToEndPopupData, IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            _simpleDigitRangeFormatter = new SimpleRangeFormatContainer();

            _mapRewardIndexToEndPopupData = mapRewardIndexToEndPopupData;

            _personalJackpotPanelInfo = personalJackpotPanelInfo;

            BonusResourceIdMapping = bonusResourceIdMapping;
            BonusResourcePaths = bonusResourcePaths;
        }

        /// <summary>
        /// A new data builder and input processor are made on each call, so their records of played
        /// and available items start fresh for each bonus game.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, RapidChiliStartModel, RapidChiliClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, RapidChiliStartModel, RapidChiliClickModel>(
                    0,
                    BonusResourcePaths,
                    GetResourceIdMapping(),
                    new RapidChiliBonusDataBuilder(bonusGameData),
                    GetActionBuilder(_simpleDigitRangeFormatter, _mapRewardIndexToEndPopupData),
                    new RapidChiliBonusInputProcessor()),
                null);

            // The container gets its action factory provider here, after construction, built from
            // the event bus publisher injected into this configuration.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }

        /// <summary>
        /// Virtual so a derived configuration can return a different action builder; it receives
        /// the shared formatter and the popup map.
        /// </summary>
        protected virtual IMinigameActionBuilder<RapidChiliStartModel, RapidChiliClickModel> GetActionBuilder(IValueFormatter simpleDigitRangeFormatter, Dictionary<int, string[]> mapRewardIndexToEndPopupData)
        {
            return new RapidChiliBonusActionBuilder(simpleDigitRangeFormatter, mapRewardIndexToEndPopupData);
        }

        /// <summary>
        /// Re-parsed from the stored mapping on each container build, so changes to
        /// BonusResourceIdMapping made after construction reach later games.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping() => ResourceMappingUtils.ParseDictionary(BonusResourceIdMapping);
    }
}
