/*
 * Holds the ids, state names, format patterns, timings and resource paths used by the action
 * builder and the configuration. It also holds the table that ties each element id to the scene
 * file that contains it. The pattern strings are filled by string.Format with combination, item or
 * feature ids, so renaming an id or state here changes the names that the animations look up.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.BastilleBonus.BonusGameContainer
{
    public class BastilleBonusConstants
    {
        /// <summary>
        /// Passed to MiniGameSet as the game's id.
        /// </summary>
        public const int BonusGameId = 5;
        public const int ItemsCount = 5;
        /// <summary>
        /// Length of the pause between the total multiplier count-up and the end sequence, passed
        /// to General.Delay.
        /// </summary>
        public const int DelayBeforeFinishPopup = 3000;
        
        public const string AssetTag = "bastille_bonus";      
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        
        public const string BonusMainElement = "main";
        
        public const string TitleId = "txt_touch_anywhere";
        /// <summary>
        /// Used both as a resource key and as the state put on total_prize for slot launches.
        /// </summary>
        public const string AverageBetId = "average_bet";
        public const string TotalMultiplierId = "total_multiplier";
        
        public const string StartPopupId = "start_popup";
        public const string EndPopupId = "end_popup";
        
        public const string StartButtonId = "btn_start";
        public const string BackToGameButtonId = "btn_backToGame";
        
        public const string PickStampsTextId = "txt_pick_stamps";
        public const string AverageBetLabelId = "average_bet_label";
        public const string TicketId = "first_visit_ticket";
        /// <summary>
        /// State name put on average_bet_label and on total_prize for non-slot launches.
        /// </summary>
        public const string BetStateId = "bet";
        public const string TotalPrizeId = "total_prize";
        
        /// <summary>
        /// Filled with a combination id to name that combination's multiplier text.
        /// </summary>
        public const string MultiplierIdPattern = "txt_multiplier_{0}";
        /// <summary>
        /// The first slot takes the combination id and the second the feature id; combination 3
        /// with feature 1 gives item_set_3_1.
        /// </summary>
        public const string ItemSetPattern = "item_set_{0}_{1}";
        /// <summary>
        /// These fix the feature index at 0 to 4 and are used only to build the mapping keys below.
        /// </summary>
        public const string  ItemSetPattern0 = "item_set_{0}_0";
        public const string  ItemSetPattern1 = "item_set_{0}_1";
        public const string  ItemSetPattern2 = "item_set_{0}_2";
        public const string  ItemSetPattern3 = "item_set_{0}_3";
        public const string  ItemSetPattern4 = "item_set_{0}_4";
        public const string RowPattern = "row_{0}";
        public const string ShinePattern = "shine_{0}";
        public const string LightningPattern = "lightning_{0}";
        
        /// <summary>
        /// State patterns filled with a feature id, so each item or set goes into the state of the
        /// feature it revealed.
        /// </summary>
        public const string StaticStatePattern = "static_{0}";
        public const string WinStatePattern = "win_{0}";
        public const string DimStatePattern = "dim_{0}";
        /// <summary>
        /// State waited on by each matched feature set of the winning row.
        /// </summary>
        public const string WinAllStateId = "win_all";

        /// <summary>
        /// Exclusive upper bounds for Random.Next(1, n): start voice-overs pick timer_1 to timer_7
        /// and in-game ones timer_1 to timer_9.
        /// </summary>
        public const int StartVoiceOversAmount = 8;
        public const int InGameVoiceOversAmount = 10;
        /// <summary>
        /// Pause before each voice-over state change.
        /// </summary>
        public const int DelayBeforeVo = 100;
        /// <summary>
        /// BuildClickAnimation uses these same two ids as literal strings, so renaming one here
        /// also needs that literal changed.
        /// </summary>
        public const string StartVoiceOvers = "sound_randomSet_0";
        public const string InGameVoiceOvers = "sound_randomSet_1";
        /// <summary>
        /// A voice-over element's state is timer_ followed by the picked number; the bare prefix
        /// below is what the click animation passes to WaitActiveState.
        /// </summary>
        public const string VoiceOversTimerPattern = "timer_{0}";
        public const string VoiceOversTimerStatePattern = "timer_";
        
        public const string BgSound = "sound_background";
        public const string PickRevealSound = "sound_pick_reveal";
        
        /// <summary>
        /// Main game scene; most of the mapped elements are taken from it.
        /// </summary>
        public const string BonusResourcePath =
            "MatchCombination/Bastille/game/scene@.object";
        public const string StartPopupResourcePath =
            "MatchCombination/Bastille/game/scene_start@.object";
        public const string EndPopupResourcePath =
            "MatchCombination/Bastille/game/scene_end@.object";
        
        /// <summary>
        /// The order is main scene, start popup, end popup; the array is handed to MiniGameSet as
        /// the game's resource paths.
        /// </summary>
        public static string[] BonusResourcePaths = new string[3]
        {
            BonusResourcePath,
            StartPopupResourcePath,
            EndPopupResourcePath
        };


        /// <summary>
        /// Maps each element id used in the animations to an ObjectPath made of its scene file and
        /// an object name equal to the id. The start popup and its button come from the start
        /// scene. The end popup, ticket, back button, total win, formula and total prize come from
        /// the end scene, and every other element comes from the main scene. Keys ending in a
        /// bracketed range such as [0..9] are built with the same patterns the builder fills with
        /// ids, and the dictionary goes through ResourceMappingUtils.ParseDictionary before use.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {
                    StartPopupId,
                    new ObjectPath(
                        StartPopupResourcePath,
                        StartPopupId)
                },
                {
                    StartButtonId,
                    new ObjectPath(
                        StartPopupResourcePath,
                        StartButtonId)
                },
                {
                    EndPopupId, 
                    new ObjectPath(
                        EndPopupResourcePath, 
                        EndPopupId)
                },
                {
                    TicketId,
                    new ObjectPath(
                        EndPopupResourcePath,
                        TicketId)
                },
                {
                    BackToGameButtonId, 
                    new ObjectPath(
                        EndPopupResourcePath,
                        BackToGameButtonId)
                },
                {
                    "txt_totalWin",
                    new ObjectPath(
                        EndPopupResourcePath,
                        "txt_totalWin")
                },
                {
                    "formula_txt",
                    new ObjectPath(
                        EndPopupResourcePath,
                        "formula_txt")
                },
                {
                    TotalPrizeId,
                    new ObjectPath(
                        EndPopupResourcePath,
                        TotalPrizeId)
                },
                {
                    PickStampsTextId, 
                    new ObjectPath(
                        BonusResourcePath,
                        PickStampsTextId)
                },
                {
                    BonusMainElement, 
                    new ObjectPath(
                        BonusResourcePath,
                        BonusMainElement)
                },
                {
                    TitleId, 
                    new ObjectPath(
                        BonusResourcePath,
                        TitleId)
                },
                {
                    AverageBetId,
                    new ObjectPath(
                        BonusResourcePath,
                        AverageBetId)
                },
                {
                    TotalMultiplierId,
                    new ObjectPath(
                        BonusResourcePath,
                        TotalMultiplierId)
                },
                {
                    AverageBetLabelId,
                    new ObjectPath(
                        BonusResourcePath,
                        AverageBetLabelId)
                },
                {
                    $"btn_moreInfo",
                    new ObjectPath(
                        BonusResourcePath,
                        $"btn_moreInfo")
                },
                {
                    $"btn_close",
                    new ObjectPath(
                        BonusResourcePath,
                        $"btn_close")
                },
                {
                    "helpPage",
                    new ObjectPath(
                        BonusResourcePath,
                        "helpPage")
                },
                {
                    BgSound,
                    new ObjectPath(
                        BonusResourcePath,
                        BgSound)
                },
                {
                    PickRevealSound, 
                    new ObjectPath(
                        BonusResourcePath,
                        PickRevealSound)
                },
                {
                    StartVoiceOvers,
                    new ObjectPath(
                        BonusResourcePath,
                        StartVoiceOvers)
                },
                {
                    InGameVoiceOvers,
                    new ObjectPath(
                        BonusResourcePath,
                        InGameVoiceOvers)
                },
                {
                    string.Format("item_{0}", "[0..4]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format("item_{0}", "[0..4]"))
                },
                {
                    string.Format(MultiplierIdPattern, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(MultiplierIdPattern, "[0..9]"))
                },
                {
                    string.Format(ItemSetPattern0, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ItemSetPattern0, "[0..9]"))
                },
                {
                    string.Format(ItemSetPattern1, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ItemSetPattern1, "[0..9]"))
                },
                {
                    string.Format(ItemSetPattern2, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ItemSetPattern2, "[0..9]"))
                },
                {
                    string.Format(ItemSetPattern3, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ItemSetPattern3, "[0..9]"))
                },
                {
                    string.Format(ItemSetPattern4, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ItemSetPattern4, "[0..9]"))
                },
                {
                    string.Format(RowPattern, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(RowPattern, "[0..9]"))
                },
                {
                    string.Format(ShinePattern, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(ShinePattern, "[0..9]"))
                },
                {
                    string.Format(LightningPattern, "[0..9]"),
                    new ObjectPath(
                        BonusResourcePath,
                        string.Format(LightningPattern, "[0..9]"))
                }    
            };
    }
}
