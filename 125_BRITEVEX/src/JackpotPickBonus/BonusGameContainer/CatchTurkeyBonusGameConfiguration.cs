/*
 * Configures the catch-turkey jackpot pick bonus by overriding a V1 bonus-game configuration base.
 * The constructor passes the service API, execution strategies, scene factory and animation player
 * factory to the base and keeps only the event bus publisher. GetBonusGameContainer builds a
 * MiniGameSet from one scene path, the resource-ID mapping, a data builder, an action builder and
 * a multi-click input processor. It then wraps the set in a MiniGameContainer whose action factory
 * provider uses the stored publisher. The three property overrides return fixed values.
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
    public class CatchTurkeyBonusGameConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Read only in GetBonusGameContainer, where it becomes the publisher of the action factory
        /// provider; the base class takes the other dependencies.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public CatchTurkeyBonusGameConfiguration(IEventBusPublisher eventBusPublisher,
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
            // Only this tag sets this configuration apart from the other pick bonuses, which share
            // the same holder and background values.
            get { return "catch_turkey_jackpot_bonus_game"; }
        }

        public override MfeBackgroundDto MfeDescription
        {
            get { return MfeBackgroundConstants.None; }
        }

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // With the C# escapes removed the pattern is \"(catchTurkey.*\d)\"+\s*:\s*([0-9.]+).
            // It matches a quoted key that starts with catchTurkey and ends in a digit, then a
            // colon and a number. For the text "catchTurkey_3": 2.5, group 1 is catchTurkey_3 and
            // group 2 is 2.5. The pattern goes to the data builder together with the catch-turkey
            // reward-to-win-type map and bonusGameData.
            var set = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(0,
                                                                                   new[]
                                                                                   {
                                                                                        "JackpotPickBonus/CatchTurkey/game/scene@.object"
                                                                                   },
                                                                                   GetResourceIdMapping(),
                                                                                   new JackpotPickBonusGameDataBuilder("\\\"(catchTurkey.*\\d)\\\"+\\s*:\\s*([0-9.]+)",
                                                                                                                       JackpotPickBonusGameConstants.CatchTurkeyRewardIdToWinTypeMap,
                                                                                                                       bonusGameData),
                                                                                    new JackpotPickBonusGameActionBuilder(1200),
                                                                                    new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>("item_{0}", "game"));

            // Action logging goes to the event bus under the BRITEVEX.BonusGame tag. The second argument
            // is passed as null on purpose.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame");

            // The set is wrapped first and the provider is attached before returning, so the
            // caller never receives a container without the event-bus action factories.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(set);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }

        /// <summary>
        /// Builds a new dictionary on every call from the mapping text for the scene path used in
        /// GetBonusGameContainer. Both copies of that path must change together.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
               JackpotPickBonusGameConstants.BonusResourceIdMapping("JackpotPickBonus/CatchTurkey/game/scene@.object")
            );
        }
    }
}
