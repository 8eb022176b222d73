/*
 * Configures the double-comedy jackpot pick bonus as a subclass of the V1 bonus-game configuration
 * base. Construction passes four services to the base and stores the event bus publisher. When the
 * base asks for a container, GetBonusGameContainer assembles a MiniGameSet from the DoubleComedy
 * scene and its parsed resource-ID mapping. The set also gets a dramedy-keyed data builder, an
 * action builder and a multi-click input processor. The method wraps the set in a
 * MiniGameContainer with an event-bus action factory provider.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
    public class DoubleComedyBonusGameConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Used only when building the action factory provider in GetBonusGameContainer.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public DoubleComedyBonusGameConfiguration(IEventBusPublisher eventBusPublisher,
                                                 IBonusGameServiceV1Api bonusGameServiceApi,
                                                 IExecutionStrategies executionStrategies,
                                                 SceneFactory sceneFactory,
                                                 IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId
        {
            get { return "FeatureTopMostHolder"; }
        }

        public override string AssetTag
        {
            // The holder and background match the other pick bonuses; only this tag differs.
            get { return "double_comedy_jackpot_bonus_game"; }
        }

        public override MfeBackgroundDto MfeDescription
        {
            get { return MfeBackgroundConstants.None; }
        }

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // The regex, unescaped, is \"(dramedy.*\d)\"+\s*:\s*([0-9.]+). It captures a quoted
            // key that starts with dramedy and ends in a digit as group 1, and the number after
            // the colon as group 2. For example, "dramedy_1": 0.5 gives dramedy_1 and 0.5. It is
            // paired with the double-comedy reward-to-win-type map and bonusGameData. The action
            // builder is given 1200.
            var set = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(0,
                                                                                   new[]
                                                                                   {
                                                                                        "JackpotPickBonus/DoubleComedy/game/scene@.object"
                                                                                   },
                                                                                   GetResourceIdMapping(),
                                                                                   new JackpotPickBonusGameDataBuilder("\\\"(dramedy.*\\d)\\\"+\\s*:\\s*([0-9.]+)",
                                                                                                                       JackpotPickBonusGameConstants.DoubleComedyRewardIdToWinTypeMap,
                                                                                                                       bonusGameData),
                                                                                    new JackpotPickBonusGameActionBuilder(1200),
                                                                                    new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>("item_{0}", "game"));

            // Actions are logged to the event bus with the BRITEVEX.BonusGame tag.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame");

            // Wrapping the set and then setting the provider before the return makes sure the
            // returned container already carries the action factories.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(set);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }

        /// <summary>
        /// Parses the mapping text for the same scene path used in GetBonusGameContainer into a new
        /// dictionary on each call. The two path strings have to stay identical.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
               JackpotPickBonusGameConstants.BonusResourceIdMapping("JackpotPickBonus/DoubleComedy/game/scene@.object")
            );
        }
    }
}
