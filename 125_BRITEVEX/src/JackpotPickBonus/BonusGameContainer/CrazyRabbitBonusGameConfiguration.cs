/*
 * Configures the crazy-rabbit jackpot pick bonus on top of the V1 bonus-game configuration base,
 * which receives every constructor dependency except the event bus publisher.
 * GetBonusGameContainer combines the DanceRabbitDance scene, its resource-ID mapping, a
 * regex-driven data builder, an action builder and a multi-click input processor into a
 * MiniGameSet. It returns the set inside a MiniGameContainer that logs actions through the stored
 * publisher. The holder, asset tag and background are fixed overrides.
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
    public class CrazyRabbitBonusGameConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Kept for GetBonusGameContainer alone, where it feeds the action factory provider; the
        /// base never sees it.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public CrazyRabbitBonusGameConfiguration(IEventBusPublisher eventBusPublisher,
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
            // The asset tag is the only property value that differs from the other pick-bonus
            // configurations.
            get { return "crazy_rabbit_jackpot_bonus_game"; }
        }

        public override MfeBackgroundDto MfeDescription
        {
            get { return MfeBackgroundConstants.None; }
        }

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // Unescaped, the pattern is \"(cr.*\d)\"+\s*:\s*([0-9.]+). It accepts a quoted key
            // beginning with cr and ending in a digit, followed by a colon and a number. For
            // example, "cr2": 10 yields group 1 cr2 and group 2 10. The data builder receives this
            // pattern with the crazy-rabbit reward map and bonusGameData. The action builder gets
            // 1200, and the input processor gets the item_{0} template and the name game.
            var set = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(0,
                                                                                   new[]
                                                                                   {
                                                                                        "JackpotPickBonus/DanceRabbitDance/game/scene@.object"
                                                                                   },
                                                                                   GetResourceIdMapping(),
                                                                                   new JackpotPickBonusGameDataBuilder("\\\"(cr.*\\d)\\\"+\\s*:\\s*([0-9.]+)",
                                                                                                                       JackpotPickBonusGameConstants.CrazyRabbitRewardIdToWinTypeMap,
                                                                                                                       bonusGameData),
                                                                                    new JackpotPickBonusGameActionBuilder(1200),
                                                                                    new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>("item_{0}", "game"));

            // Actions are logged to the event bus under the BRITEVEX.BonusGame tag, like the other pick
            // rounds.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame");

            // The provider is set on the container before it is returned, so the container leaves
            // this method already wired to the event bus.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(set);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }

        /// <summary>
        /// The scene path here is the same DanceRabbitDance string used in GetBonusGameContainer,
        /// so editing one without the other would pair the scene with a mapping meant for a
        /// different scene; a fresh dictionary is parsed on each call.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
               JackpotPickBonusGameConstants.BonusResourceIdMapping("JackpotPickBonus/DanceRabbitDance/game/scene@.object")
            );
        }
    }
}
