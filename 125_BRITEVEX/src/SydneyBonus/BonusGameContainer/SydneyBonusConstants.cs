/*
 * Holds the names, format patterns, numbers and lookup maps that the bonus game models and views
 * share. String constants name scene objects, animation states and sounds, and the patterns are
 * format strings filled with an index or face name. ResourceIdMapping turns a logical id into an
 * ObjectPath inside one of three scene resources. SydneyBonusData reads ItemCoinsMap and
 * InitialSelectedItem to pick coin faces, and SydneyBonusClickModel compares picks left against
 * MaxLivesCount. Every member is const or static, so no instance is needed.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.SydneyBonus.BonusGameContainer.Models;

namespace BRITEVEX.SydneyBonus.BonusGameContainer
{   
    public class SydneyBonusConstants
    {
        /// <summary>
        /// The three scene resources, in game, welcome popup and end popup order. It reads only
        /// const fields, so placing it above their declarations needs no particular initialization
        /// order.
        /// </summary>
        public static readonly string[] BonusResourcePaths =
        {
            BonusGameResourcePath,
            BonusGameWelcomePopupsResourcePath,
            BonusGameEndPopupsResourcePath
        };

        /// <summary>
        /// Numeric id of this bonus game and the holder object name it is placed under.
        /// </summary>
        public const int BonusGameId = 0;
        public const string BonusGameHolderId = "holder_puppyGame";
        /// <summary>
        /// The game, welcome popup and end popup scene paths; every ResourceIdMapping entry uses
        /// one of these three as its first argument, so a renamed scene file is changed here once.
        /// </summary>
        public const string BonusGameResourcePath = "PickBonus/LucyCasinoSydney/game/scene@.object";
        public const string BonusGameWelcomePopupsResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_start@.object";
        public const string BonusGameEndPopupsResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_end@.object";
        /// <summary>
        /// Help page scenes for the regular and the MFE launch mode; neither is part of
        /// ResourceIdMapping.
        /// </summary>
        public const string HelpPagePath = "PickBonus/LucyCasinoSydney/helpPage/game/scene_infoBtn@.object";
        public const string HelpPageMfePath = "PickBonus/LucyCasinoSydney/helpPage/game/scene_infoBtn_mfe@.object";
        /// <summary>
        /// Asset tag of the main game; the help page has its own tag further down.
        /// </summary>
        public const string AssetsTag = "sydney_bonus";

        /// <summary>
        /// Object and state names for the main scene and the popups; WelcomePopup, EndPopup and
        /// PopupStartButton are also ResourceIdMapping keys.
        /// </summary>
        public const string Main = "main";
        public const string TransitionState = "transition";
        public const string DefaultState = "default";
        public const string GameState = "game";
        public const string PlayState = "play";
        public const string WelcomePopup = "start_popup";
        public const string EndPopup = "end_popup";
        /// <summary>
        /// Keys for the popups' bonus_games objects. Both point to an object named bonus_games, but
        /// in different scenes, so the keys must differ to stay unique in the map.
        /// </summary>
        public const string WelcomePopupBonusGames = "welcome_bonus_games";
        public const string EndPopupBonusGames = "end_bonus_games";
        public const string PopupStartButton = "btn_start";
        
        /// <summary>
        /// End popup objects; all four are ResourceIdMapping keys that resolve inside the end popup
        /// scene.
        /// </summary>
        public const string EndPopupTotalPrizeTextId = "txt_totalWin";
        public const string EndPopupButton = "btn_backToGame";
        public const string FormulaId = "total_prize";
        public const string EndPopupBgSound = "sound_bg_amazing";
        /// <summary>
        /// State names for the bet display.
        /// </summary>
        public const string BetState = "bet";
        public const string AverageBetState = "average_bet";

        // Help page
        public const int InfoButtonInputId = 0;
        /// <summary>
        /// Help page object and its own asset tag, kept apart from the main game tag.
        /// </summary>
        public const string HelpPageId = "help_page";
        public const string HelpPageAssetsTag = "sydney_bonus_help_page";

        // Common
        public const string DisableState = "disable";
        /// <summary>
        /// Two separate disable names, disable and disabled, exist, so use the one the target
        /// object actually defines.
        /// </summary>
        public const string ItemDisabledState = "disabled";
        
        /// <summary>
        /// Tail face states: animated, dimmed and static. The strings are the object state names
        /// exactly as spelled, so they must not be corrected here alone.
        /// </summary>
        public const string TailAnimState = "tail_anim";
        public const string TailDimmedState = "tail_dimed";
        public const string TailStaticState = "tail_static";
        
        /// <summary>
        /// Head face states, in the same three forms as the tail states above.
        /// </summary>
        public const string HeadAnimState = "head_anim";
        public const string HeadDimmedState = "head_dimed";
        public const string HeadStaticState = "head_static";

        /// <summary>
        /// Visibility states plus the named sydney state.
        /// </summary>
        public const string HideState = "hide";
        public const string SydneyState = "sydney";
        public const string ShowState = "show";

        public const string UpState = "up";

        /// <summary>
        /// Full lives count. SydneyBonusClickModel marks a lost round whenever picks left fall
        /// below it: 2 gives IsLostRound true, while 3 gives false.
        /// </summary>
        public const int MaxLivesCount = 3;

        /// <summary>
        /// Formula text object in the end popup. The pattern takes three values through string
        /// formatting: 2, 5 and 10 give 2 x 5 = 10. The argument order is set by the caller.
        /// </summary>
        public const string EndPopupFormulaId = "formula_txt";
        public const string EndPopupFormulaPattern = "{0} x {1} = {2}";

        // Multipliers Gauge
        public const string MultiplierAnimId = "multiplier_box_anim";
        /// <summary>
        /// Multiplier gauge box animations; both are main-scene ResourceIdMapping keys.
        /// </summary>
        public const string TotalPrizeAnimId = "total_prize_box_anim";

        /// <summary>
        /// Gauge text objects; all three are main-scene ResourceIdMapping keys.
        /// </summary>
        public const string MultiplierTextId = "multiplier_txt";
        public const string TotalPrizeTextId = "total_prize_txt";
        public const string BetTitleId = "average_bet_txt";

        /// <summary>
        /// Gauge states for the MFE and the regular bonus, plus the bet text object, which is also
        /// a main-scene key.
        /// </summary>
        public const string MfeBonusState = "mfe_bonus";
        public const string RegularBonusState = "regular_bonus";
        public const string BetTextId = "average_bet";

        // Coins
        public const string CoinsPattern = "coin_{0}";

        /// <summary>
        /// Face names used to build coin states. CoinsStateMap translates coin enum values into
        /// them, and CoinsPattern with index 1 gives coin_1, inside the coin_[0..1] mapping range.
        /// </summary>
        public const string HeadState = "head";
        public const string TailState = "tail";
        /// <summary>
        /// Takes two face names: head then tail gives anim_head_tail.
        /// </summary>
        public const string CoinAnimStatePattern = "anim_{0}_{1}";

        /// <summary>
        /// Turns a SydneyBonusCoinState into a face name. Only Head and Tail have entries, so
        /// indexing with any other value throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<SydneyBonusCoinState, string> CoinsStateMap = new Dictionary<SydneyBonusCoinState, string>
        {
            {SydneyBonusCoinState.Head, HeadState},
            {SydneyBonusCoinState.Tail, TailState}
        };

        /// <summary>
        /// Coin end states per selected item id. SydneyBonusData indexes this map with the selected
        /// id, so any id other than 0 to 3 throws KeyNotFoundException. Each array has two entries,
        /// which fixes the coin count at two and matches the coin_[0..1] range. Entry 1 is a fresh
        /// array, so both of its states hold the enum's default value. Example: item 3 gives coin 0
        /// ending Tail and coin 1 ending Head.
        /// </summary>
        public static Dictionary<int, SydneyBonusCoinState[]> ItemCoinsMap = new Dictionary<int, SydneyBonusCoinState[]>
        {
            {
                0, new[]
                {
                    SydneyBonusCoinState.Tail,
                    SydneyBonusCoinState.Tail
                }
            },
            {1, new SydneyBonusCoinState[2]},
            {
                2, new[]
                {
                    SydneyBonusCoinState.Head,
                    SydneyBonusCoinState.Tail
                }
            },
            {
                3, new[]
                {
                    SydneyBonusCoinState.Tail,
                    SydneyBonusCoinState.Head
                }
            },
        };

        /// <summary>
        /// Lives object and its per-life state patterns: index 2 gives life_2 and life_2_remove.
        /// </summary>
        public const string LivesId = "life";
        public const string LivesStatePattern = "life_{0}";
        public const string LivesRemoveStatePattern = "life_{0}_remove";

        /// <summary>
        /// Stair object pattern. Its mapping key is multiplier_[0..7], but the object it points to
        /// is named multiplayer_[0..7], so lookups use the key spelling.
        /// </summary>
        public const string StairsPattern = "multiplier_{0}";

        /// <summary>
        /// Animation objects and the shared anim state; the multiplier and total prize text
        /// animations are both main-scene keys.
        /// </summary>
        public const string MultiplierTextAnimId = "multiplier_txt_anim";

        public const string AnimState = "anim";

        public const string TotalPrizeTextAnimId = "total_prize_txt_anim";

        /// <summary>
        /// With index 3 this gives multiplier_txt_3, within the multiplier_txt_[0..7] key range,
        /// whose object name is spelled multiplayer_txt.
        /// </summary>
        public const string MultiplierTextAnimPattern = "multiplier_txt_{0}";

        /// <summary>
        /// Info button, glow and paddle objects. The glow pin pattern with 4 gives
        /// multiplayer_holder_4, within the multiplayer_holder_[0..7] key range.
        /// </summary>
        public const string InfoButtonId = "interact_item_0";
        public const string MultiplierGlowPinPattern = "multiplayer_holder_{0}";
        public const string MultiplierGlow = "progress_bar_glow";
        public const string PaddleId = "paddle";

        /// <summary>
        /// Timing values for prize updates, glow moves and coin sounds. The coin land delay is
        /// twice the toss delay.
        /// </summary>
        public const int TotalPrizeUpdateDelay = 500;
        public const int MoveMultiplierGlowDuration = 1000;
        public const int CoinsLandSoundDelay = 2000;
        public const int CoinsTossedSoundDelay = 1000;
        public const string BgGlow = "bg_glow";

        // Common
        public const string TailCoins = "tail_coins";
        /// <summary>
        /// Coin pile objects. The mapping writes their keys as the same literal strings, so
        /// changing a value here must be matched there.
        /// </summary>
        public const string HeadCoins = "head_coins";

        /// <summary>
        /// Ids of the tail and head items. In ItemCoinsMap, item 0 gives two Tail coins, while item
        /// 1 gives two default-valued states.
        /// </summary>
        public const int TailItemId = 0;
        public const int HeadItemId = 1;

        /// <summary>
        /// Item object pattern: 2 gives item_2, the top of the item_[0..2] mapping range. Idle and
        /// hit are the item states.
        /// </summary>
        public const string ItemPattern = "item_{0}";
        
        public const string IdleState = "idle";
        public const string HitState = "hit";

        // End popup MFE BonusMania  
        public const string BonusManiaWelcome = "welcome_bonus_mfe";
        /// <summary>
        /// MFE popup keys. Welcome and end both point to an object named bonus_mfe, each in its own
        /// scene, so distinct keys keep them apart.
        /// </summary>
        public const string BonusManiaEnd = "end_bonus_mfe";
        public const string BonusManiaState = "bonus_mania";
        public const string BackToGameMfe = "mfe_btn";
        public const string BackToGameMfeState = "mfe";
        
        // Welcome popup MFE bonus
        public const string BonusState = "bonus";

        /// <summary>
        /// Item used when no response item is marked selected; 2 maps to coin 0 ending Head and
        /// coin 1 ending Tail in ItemCoinsMap.
        /// </summary>
        public const int InitialSelectedItem = 2;

        /// <summary>
        /// Maps a logical id to an ObjectPath built from one of three scene paths and an object
        /// name. Most keys equal their object name; the bonus_games, bonus_mfe and multiplier
        /// entries differ. The collection initializer adds entries one at a time, so a repeated key
        /// throws ArgumentException during type initialization and makes every use of this class
        /// fail. Bracketed range keys such as coin_[0..1] are stored exactly as written.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {
                    Main, new ObjectPath(
                        BonusGameResourcePath,
                        Main
                    )
                },
                {
                    WelcomePopup, new ObjectPath(
                        BonusGameWelcomePopupsResourcePath,
                        WelcomePopup
                    )
                },
                {
                    WelcomePopupBonusGames, new ObjectPath(
                        BonusGameWelcomePopupsResourcePath,
                        "bonus_games"
                    )
                },
                {
                    PopupStartButton, new ObjectPath(
                        BonusGameWelcomePopupsResourcePath,
                        PopupStartButton
                    )
                },
                {
                    EndPopup, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        EndPopup
                    )
                },
                {
                    EndPopupTotalPrizeTextId, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        EndPopupTotalPrizeTextId
                    )
                },
                {
                    EndPopupButton, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        EndPopupButton
                    )
                },
                {
                    EndPopupBgSound, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        EndPopupBgSound
                    )
                },
                {
                    FormulaId, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        FormulaId
                    )
                },
                {
                    EndPopupBonusGames, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        "bonus_games"
                    )
                },
                {
                    "item_[0..2]", new ObjectPath(
                        BonusGameResourcePath,
                        "item_[0..2]"
                    )
                },
                {
                    EndPopupFormulaId, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        EndPopupFormulaId
                    )
                },
                {
                    MultiplierAnimId, new ObjectPath(
                        BonusGameResourcePath,
                        MultiplierAnimId
                    )
                },
                {
                    TotalPrizeAnimId, new ObjectPath(
                        BonusGameResourcePath,
                        TotalPrizeAnimId
                    )
                },
                
                {
                    "coin_[0..1]", new ObjectPath(
                        BonusGameResourcePath,
                        "coin_[0..1]"
                    )
                },
                {
                    "multiplier_[0..7]", new ObjectPath(
                        BonusGameResourcePath,
                        "multiplayer_[0..7]"
                    )
                },
                {
                    "multiplayer_holder_[0..7]", new ObjectPath(
                        BonusGameResourcePath,
                        "multiplayer_holder_[0..7]"
                    )
                },
                {
                    LivesId, new ObjectPath(
                        BonusGameResourcePath,
                        LivesId
                    )
                },
                {
                    BetTitleId, new ObjectPath(
                        BonusGameResourcePath,
                        BetTitleId
                    )
                },
                {
                    BetTextId, new ObjectPath(
                        BonusGameResourcePath,
                        BetTextId
                    )
                },
                {
                    MultiplierTextId, new ObjectPath(
                        BonusGameResourcePath,
                        MultiplierTextId
                    )
                },
                {
                    TotalPrizeTextId, new ObjectPath(
                        BonusGameResourcePath,
                        TotalPrizeTextId
                    )
                },
                {
                    MultiplierTextAnimId, new ObjectPath(
                        BonusGameResourcePath,
                        MultiplierTextAnimId
                    )
                },
                {
                    TotalPrizeTextAnimId, new ObjectPath(
                        BonusGameResourcePath,
                        TotalPrizeTextAnimId
                    )
                },
                {
                    "multiplier_txt_[0..7]", new ObjectPath(
                        BonusGameResourcePath,
                        "multiplayer_txt_[0..7]"
                    )
                },
                {
                    InfoButtonId, new ObjectPath(
                        BonusGameResourcePath,
                        InfoButtonId
                    )
                },
                {
                    MultiplierGlow, new ObjectPath(
                        BonusGameResourcePath,
                        MultiplierGlow
                    )
                },
                {
                    BgGlow, new ObjectPath(
                        BonusGameResourcePath,
                        BgGlow
                    )
                },
                {
                    "tail_coins", new ObjectPath(
                        BonusGameResourcePath,
                        "tail_coins"
                    )
                },
                {
                    "head_coins", new ObjectPath(
                        BonusGameResourcePath,
                        "head_coins"
                    )
                },
                {
                    PaddleId, new ObjectPath(
                        BonusGameResourcePath,
                        PaddleId
                    )
                },
                {
                    BonusManiaWelcome, new ObjectPath(
                        BonusGameWelcomePopupsResourcePath,
                        "bonus_mfe"
                    )
                },
                {
                    BonusManiaEnd, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        "bonus_mfe"
                    )
                },
                {
                    "sounds/sound_bg", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/sound_bg"
                    )
                },
                {
                    "sounds/prize_ladder_highlights", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/prize_ladder_highlights"
                    )
                },
                {
                    "sounds/multiplier_numbers_filled", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/multiplier_numbers_filled"
                    )
                },
                {
                    "sounds/lives_reset", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/lives_reset"
                    )
                },
                {
                    "sounds/coins_tossed", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/coins_tossed"
                    )
                },
                {
                    "sounds/start_spin", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/start_spin"
                    )
                },
                {
                    "sounds/total_prize_added", new ObjectPath(
                        BonusGameResourcePath,
                        "sounds/total_prize_added"
                    )
                },
                {
                    BackToGameMfe, new ObjectPath(
                        BonusGameEndPopupsResourcePath,
                        BackToGameMfe
                    )
                }
            };
        
        /// <summary>
        /// Sound ids. Each one equals a main-scene key in ResourceIdMapping, so a rename must
        /// change both places.
        /// </summary>
        public const string MultiplierNumbersFilledSound = "sounds/multiplier_numbers_filled";
        public const string LivesResetSound = "sounds/lives_reset";
        public const string CoinsTossedSound = "sounds/coins_tossed";
        public const string StartSpinSound = "sounds/start_spin";
        public const string TotalPrizeAddedSound = "sounds/total_prize_added";
        public const string BgSound = "sounds/sound_bg";
        public const string PrizeLadderLightsSound = "sounds/prize_ladder_highlights";
    }
}
