/*
 * Builds the pick-items bonus's mini-game container each time GetBonusGameContainer is called. The
 * container is built from a new data builder fed that call's bonus data and extra info, a new
 * action builder and a new input processor. These are paired with the game id, the three scene
 * paths and the resource id map from ArcDeTriompheBonusConstants. The container then gets an
 * action factory provider that publishes on the event bus. The constants class ties each resource
 * id the builders use to the scene file and the object that holds it.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer
{
    /// <summary>
    /// Wires the pick-items bonus into the bonus game host, as its module registers it by type (written from the
    /// module and the sibling bonus games: Bastille, NotreDame): a new data builder, action builder and input
    /// processor for each round.
    /// </summary>
    public class ArcDeTriompheBonusConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Kept only to pass to the action factory container provider made in each
        /// GetBonusGameContainer call.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Only the publisher is stored here; the other four dependencies go to the base class
        /// unchanged.
        /// </summary>
        public ArcDeTriompheBonusConfiguration(IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// A literal string, unlike AssetTag, which comes from the constants class.
        /// </summary>
        public override string HolderId => "holder_puppyGame";
        public override string AssetTag => ArcDeTriompheBonusConstants.AssetTag;

        /// <summary>
        /// No MFE background: the shared None value from MfeBackgroundConstants.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Every call creates new builders and a new input processor, so no state from one
        /// container carries into the next.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // The type arguments pair the API's preview and play DTOs with this game's start and
            // click models. The id map is passed through ResourceMappingUtils.ParseDictionary
            // before the set gets it.
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                ArcDeTriompheBonusStartModel, ArcDeTriompheBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                    ArcDeTriompheBonusStartModel, ArcDeTriompheBonusClickModel>(
                    ArcDeTriompheBonusConstants.BonusGameId,
                    ArcDeTriompheBonusConstants.BonusResourcePaths,
                    ResourceMappingUtils.ParseDictionary(ArcDeTriompheBonusConstants.BonusResourceIdMapping),
                    new ArcDeTriompheBonusDataBuilder(bonusGameData, additionalInfo),
                    new ArcDeTriompheBonusActionBuilder(),
                    new ArcDeTriompheBonusInputProcessor()));

            // Action factories publish through the bus, so BonusGameFinishedWithPrize reaches the host.
            miniGameContainer.SetActionFactoryContainerProvider(
                new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame"));
            // The provider is set before the container is returned, so the caller never sees a
            // container without it.
            return miniGameContainer;
        }
    }

    /// <summary>
    /// The scenes and the ids the input processor and action builder name. The paths and the asset tag follow the
    /// sibling bonus games' (guessed: no file names them).
    /// </summary>
    public static class ArcDeTriompheBonusConstants
    {
        /// <summary>
        /// The game id passed as the first argument of the MiniGameSet.
        /// </summary>
        public const int BonusGameId = 1;
        public const string AssetTag = "arc_de_triomphe_bonus";

        /// <summary>
        /// All three scenes sit in the same PickItems/ArcDeTriomphe/game folder, and each path
        /// keeps the "@.object" suffix as it stands.
        /// </summary>
        public const string BonusResourcePath = "PickItems/ArcDeTriomphe/game/scene@.object";
        public const string StartPopupResourcePath = "PickItems/ArcDeTriomphe/game/scene_start@.object";
        public const string EndPopupResourcePath = "PickItems/ArcDeTriomphe/game/scene_end@.object";

        /// <summary>
        /// The main scene comes first, then the start popup and then the end popup; this array is
        /// the set's list of resource paths.
        /// </summary>
        public static readonly string[] BonusResourcePaths = { BonusResourcePath, StartPopupResourcePath, EndPopupResourcePath };

        /// <summary>
        /// Each key maps to an ObjectPath of scene file and object name, and here every object name
        /// equals its key. The key therefore only selects the scene: popup and button ids go to the
        /// start or end popup scene, and game objects go to the main scene. Range texts such as
        /// [0..35] and [0..5] stay literal in both key and name.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { "start_popup", new ObjectPath(StartPopupResourcePath, "start_popup") },
            { "btn_start", new ObjectPath(StartPopupResourcePath, "btn_start") },
            { "end_popup", new ObjectPath(EndPopupResourcePath, "end_popup") },
            { "first_visit_ticket", new ObjectPath(EndPopupResourcePath, "first_visit_ticket") },
            { "btn_backToGame", new ObjectPath(EndPopupResourcePath, "btn_backToGame") },
            { "txt_totalWin", new ObjectPath(EndPopupResourcePath, "txt_totalWin") },
            { "formula_txt", new ObjectPath(EndPopupResourcePath, "formula_txt") },
            { "total_prize", new ObjectPath(EndPopupResourcePath, "total_prize") },
            { "game", new ObjectPath(BonusResourcePath, "game") },
            { "average_bet", new ObjectPath(BonusResourcePath, "average_bet") },
            { "average_bet_label", new ObjectPath(BonusResourcePath, "average_bet_label") },
            { "picks_left", new ObjectPath(BonusResourcePath, "picks_left") },
            { "btn_moreInfo", new ObjectPath(BonusResourcePath, "btn_moreInfo") },
            { "btn_close", new ObjectPath(BonusResourcePath, "btn_close") },
            { "helpPage", new ObjectPath(BonusResourcePath, "helpPage") },
            { "item_[0..35]", new ObjectPath(BonusResourcePath, "item_[0..35]") },
            { "txt_multiplier_[0..35]", new ObjectPath(BonusResourcePath, "txt_multiplier_[0..35]") },
            { "set_[0..5]", new ObjectPath(BonusResourcePath, "set_[0..5]") }
        };
    }
}
