/*
 * Holds the fixed layout, identifiers, resource file paths and lookup tables for a two-team bonus
 * game laid out as four rows of ten positions. The constants are referenced by name from other
 * code and also feed two factory methods, which build dictionaries from a logical id to an
 * ObjectPath pairing a resource file with an object id. One factory targets the full game scene
 * and the other the in-room scene, and both add every row, position and holder combination through
 * nested loops so that ids built from ConcretePositionPattern resolve in either. Static tables map
 * icon names to animation and static object id prefixes, and Map1 to Map4 key icon names by
 * integer.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    using System.Collections.Generic;
    using AnimationBuilder.Implementation.ResourceProviders;
    using BRITEVEX.Contracts.Slots;
    using Data;

    /// <summary>
    /// Has only constants, static tables and static factory methods, so nothing in it needs an
    /// instance; the static dictionaries and lists are created once when the type is first used.
    /// </summary>
    public class RubyVsPearlSocialBonusGameConstants
    {
        #region Rows settings

        /// <summary>
        /// RowsCount, ColumnsCount and IconsForPositionCount drive the nested loops in both mapping
        /// methods, so changing one of them changes how many row, position and holder ids get
        /// registered.
        /// </summary>
        public const int RowsCount = 4;
        public const int ColumnsCount = 10;
        /// <summary>
        /// Number of holder objects registered under each position, giving ids holder_0 to
        /// holder_9.
        /// </summary>
        public const int IconsForPositionCount = 10;
        /// <summary>
        /// 4 rows times 10 columns gives 40, and the mappings use 40 - 1 = 39 as the upper bound in
        /// suffixes such as "pin_reel[0..39]".
        /// </summary>
        public const int WinIconPositionsCount = RowsCount * ColumnsCount;
        /// <summary>
        /// The two values are the opposite ends of the column index range 0 to ColumnsCount - 1,
        /// with the first one at the high end, 9.
        /// </summary>
        public const int FirstReelPositionIndex = 9;
        public const int LastReelPositionIndex = 0;
        #endregion

        #region Team

        /// <summary>
        /// RedTeamId and BlueTeamId are plain strings. The data builder compares entries of the
        /// server team map against BlueTeamId to set the pearl team flag.
        /// </summary>
        public const string RedTeamId = "RED";
        public const string BlueTeamId = "BLUE";

        #endregion

        #region Prefabs

        public const string InRoomSceneObjectPath = "SocialLiftModule/Bonus/game/bonusGameRoom.object";
        /// <summary>
        /// The in-game scene, items, cease fire and retrigger files are the resource files that
        /// InGameIdMapping references. The in-room method uses the separate ...GameRoom files for
        /// its scene and popups but shares ItemsObjectPath.
        /// </summary>
        public const string InGameSceneObjectPath = "SocialLiftModule/Bonus/game/scene@.object";
        public const string ItemsObjectPath = "SocialLiftModule/Bonus/game/items.object";
        public const string CeaseFirePopupPath = "SocialLiftModule/Bonus/game/ceaseFire@.object";
        public const string CeaseFirePopupInRoomPath = "SocialLiftModule/Bonus/game/ceaseFireGameRoom.object";
        public const string RetriggerPopupPath = "SocialLiftModule/Bonus/game/retrigger@.object";
        public const string RetriggerPopupInRoomPath = "SocialLiftModule/Bonus/game/retriggerGameRoom.object";

        #endregion

        #region Ids

        #region Object Ids

        public const string MainContainerId = "game";
        public const string InRoomMainContainerId = "social_bonus_room";
        public const string SpinsLeftTxtId = "txt_spins";
        public const string RedTeamMultiplierTxtId = "txt_multiplier_red";
        public const string BlueTeamMultiplierTxtId = "txt_multiplier_blue";
        public const string FreeSpinsTxtId = "txt_freeSpins";
        public const string RubyIdleAnimationStateMachineId = "ruby_idle_animation";
        public const string PearlIdleAnimationStateMachineId = "pearl_idle_animation";
        public const string RubyAnimationId = "ruby";
        public const string PearlAnimationId = "pearl";
        public const string BlueSkullStaticId = "blue_skull_static";
        public const string RedSkullStaticId = "red_skull_static";
        public const string AttackStaticId = "attack_static";
        public const string MegaAttackStaticId = "mega_attack_static";
        public const string UpgradeStaticId = "upgrade_static";
        /// <summary>
        /// RedCoinsStaticIdPattern is itself a prefix of BlueCoinsStaticIdPattern, so any check
        /// that an id starts with the red prefix also matches blue ids. Test the blue prefix first
        /// when telling them apart.
        /// </summary>
        public const string RedCoinsStaticIdPattern = "static_coins_prize_";
        public const string BlueCoinsStaticIdPattern = "static_coins_prize_blue_";
        /// <summary>
        /// Prefix completed with a numeric postfix; the mappings register it with the range suffix
        /// "[0..3]" taken from MaxCachedAttackSymbolPostfix.
        /// </summary>
        public const string AttackStaticIdPattern = "attack_static_";
        public const string MultiplierBoxBlueId = "multiplier_box_blue";
        public const string MultiplierBoxRedId = "multiplier_box_red";
        public const string RubySpeechBubblesId = "bubbles_ruby";
        public const string PearlSpeechBubblesId = "bubbles_pearl";
        public const string CeaseFirePopupId = "ceasefire_popup";
        public const string RetriggerPopupId = "retrigger_popup";
        public const string FreeSpinsId = "txt_spin";
        public const string RubyMultiplierPinId = "pin_red";
        public const string PearlMultiplierPinId = "pin_blue";
        public const string FloatingTextObjectId = "tooltip";
        #endregion

        #region Animation Ids

        public const string CaptureBlueSkullAnimId = "capture_blue_anim";
        public const string CaptureRedSkullAnimId = "capture_red_anim";
        public const string AttackSymbolAnimId = "attack_anim";
        public const string MegaAttackSymbolAnimId = "mega_attack_anim";
        public const string UpgradeSymbolAnimId = "upgrade_anim";
        /// <summary>
        /// As with the static ids, the red coins animation prefix is also the start of the blue one
        /// ("anim_coins_prize_" versus "anim_coins_prize_blue_").
        /// </summary>
        public const string RedCoinsAnimIdPattern = "anim_coins_prize_";
        public const string BlueCoinsAnimIdPattern = "anim_coins_prize_blue_";
        public const string AttackAnimIdPattern = "attack_anim_";
        public const string AttackSpeechBubbleIdPattern = "attack";
        public const string UpgradeSpeechBubbleIdPattern = "upgrade";

        #endregion

        #region Sounds Ids

        /// <summary>
        /// Each sound id is registered in InGameIdMapping against the in-game scene file only.
        /// InRoomIdMapping has no sound entries, so looking one up in the room mapping fails.
        /// </summary>
        public const string BgSoundId = "bg_sound";
        public const string StopAttackSoundId = "symbol_stop_attack_sound";
        public const string StopMegaAttackSoundId = "symbol_stop_mega_attack_sound";
        public const string StopCoinsSoundId = "symbol_stop_coins_sound";
        public const string ReelsStopSoundId = "reel_stop_sound";
        public const string ReelsSpinSoundId = "reel_spin_sound";
        /// <summary>
        /// UpgradeSoundId and CoinsUpgradeSoundId are distinct keys even though one string is the
        /// start of the other, so both can sit in the same dictionary.
        /// </summary>
        public const string UpgradeSoundId = "coins_upgrade_sound";
        public const string CoinsUpgradeSoundId = "coins_upgrade_sound_twink";
        public const string TakingPositionsSoundId = "taking_positions_team_sound";
        public const string MultiplierBoxesAnimationSoundId = "multiplier_dialogue_sound";
        public const string CoinsCollectionSoundId = "coins_collection_sound";

        #endregion
        #endregion

        #region State machine states

        /// <summary>
        /// The row, position and holder prefixes are joined with "/" and an index to form
        /// hierarchical keys, for example "row_2/pos_5/holder_0".
        /// </summary>
        public const string RowIdPattern = "row_";
        public const string PositionIdPattern = "pos_";
        public const string HolderIdPattern = "holder_";
        public const string ReelIdPattern = "reel_";
        /// <summary>
        /// Combined with "[0..39]" in both mappings, giving one range entry that covers all 40 win
        /// icon pins.
        /// </summary>
        public const string WinIconPinIdPattern = "pin_reel";
        /// <summary>
        /// Completed with RedStateId or BlueStateId to form "fly_red" and "fly_blue", which only
        /// InGameIdMapping registers.
        /// </summary>
        public const string FlyParticlePattern = "fly_";
        public const string RubyBombsPattern = "bomb_rubys_icon_";
        public const string PearlBombsPattern = "bomb_pearl_icon_";
        public const string ShowStateId = "show";
        public const string DefaultStateId = "default";
        public const string AnimStateId = "anim";
        public const string TwinkStateId = "twink";
        public const string BlueStateId = "blue";
        public const string RedStateId = "red";
        public const string SpinStateId = "spin";
        public const string SpinsStateId = "spins";
        public const string IdleStateId = "idle";
        public const string FlyStateId = "fly";
        public const string CountingStateId = "counting";
        public const string OwnHideStateId = "hide";
        public const string SimpleHideStateId = "hide_0";
        public const string StaticStateId = "static";
        /// <summary>
        /// These four ids differ only in their trailing digit, txt0 to txt3, so the digit alone
        /// separates them.
        /// </summary>
        public const string FinalRoundId = "txt0";
        public const string UpgradeAddedId = "txt1";
        public const string AttackAddedId = "txt2";
        public const string BattleIsOverId = "txt3";

        #endregion

        #region Position id pattern

        /// <summary>
        /// The format placeholders are filled in order with the row, position and holder index. For
        /// example, string.Format with 1, 3 and 7 yields "row_1/pos_3/holder_7", the same shape as
        /// the keys added by the loops in both mapping methods.
        /// </summary>
        public const string ConcretePositionPattern = "row_{0}/pos_{1}/holder_{2}";

        #endregion

        #region Icons

        public const string EmptyIcon = "EMPTY";
        /// <summary>
        /// The two icon tables below key their coin entries as this value followed by a team id
        /// ("MULTIPLIER" + "RED" = "MULTIPLIERRED"). Those keys are written as literals, so
        /// renaming CoinsIcon or a team id does not update them.
        /// </summary>
        public const string CoinsIcon = "MULTIPLIER";
        public const string AttackIcon = "ATTACK";
        public const string MegaAttackIcon = "MEGAATTACK";
        public const string UpgradeIcon = "UPGRADE";

        /// <summary>
        /// Maps an icon key to the id used for its animation object. Coins and attack values are
        /// prefixes that still need a numeric postfix, while mega attack and upgrade map to
        /// complete ids. A plain CoinsIcon key with no team suffix is absent, so indexing the
        /// dictionary with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> AnimIconsIdMap = new Dictionary<string, string>
        {
            {"MULTIPLIERRED", RedCoinsAnimIdPattern},
            {"MULTIPLIERBLUE", BlueCoinsAnimIdPattern},
            {AttackIcon, AttackAnimIdPattern},
            {MegaAttackIcon, MegaAttackSymbolAnimId},
            {UpgradeIcon, UpgradeSymbolAnimId}
        };

        /// <summary>
        /// Same keys as AnimIconsIdMap but yields static object ids; coins and attack values are
        /// again prefixes needing a postfix.
        /// </summary>
        public static Dictionary<string, string> StaticIconsIdMap = new Dictionary<string, string>
        {
            {"MULTIPLIERRED", RedCoinsStaticIdPattern},
            {"MULTIPLIERBLUE", BlueCoinsStaticIdPattern},
            {AttackIcon, AttackStaticIdPattern},
            {MegaAttackIcon, MegaAttackStaticId},
            {UpgradeIcon, UpgradeStaticId}
        };
        #endregion

        #region Another constants

        /// <summary>
        /// Appears as the upper bound of the "[0..3]" range suffix on the attack static and
        /// animation entries in both mappings.
        /// </summary>
        public const int MaxCachedAttackSymbolPostfix = 3;
        /// <summary>
        /// Appears as the upper bound of the "[0..25]" range suffix on both teams' coins static and
        /// animation entries.
        /// </summary>
        public const int MaxCachedCoinsSymbolsPostfix = 25;
        public const int MegaAttackCount = 6;
        public const int ParticleFlyTime = 300;

        /// <summary>
        /// The list holds 26 ascending values at indices 0 to 25, the same bounds as the "[0..25]"
        /// coins range suffix.
        /// </summary>
        public static readonly List<int> SocialCoinsMultipliers = new List<int>
        {
            2, 4, 5, 7, 10, 12, 15, 18, 20, 25, 50, 70, 100, 120, 150, 180,
            200, 250, 500, 700, 1000, 1200, 1500, 1800, 2000, 2500
        };

        /// <summary>
        /// One entry per column, ten in all, and symmetric around the middle. Index 0 and index 9
        /// both give 0, while indices 4 and 5 give the largest value, 200.
        /// </summary>
        public static readonly List<int> SpinStartDelayByReelMap = new List<int>
        {
            0, 50, 100, 150, 200, 200, 150, 100, 50, 0
        };

        #endregion

        #region Mapping

        /// <summary>
        /// Builds a fresh dictionary on each call, keyed by the same string that is passed as the
        /// object id. Scene objects and sounds point to the in-game scene file, symbols and their
        /// animations to the items file, and popup pieces to the cease fire or retrigger files. The
        /// loops then add 40 position entries and 400 holder entries.
        /// </summary>
        public static Dictionary<string, ObjectPath> InGameIdMapping()
        {
            // The collection initializer calls Add for each pair, so two entries with equal keys
            // would throw ArgumentException at runtime when this method runs.
            var mapping = new Dictionary<string, ObjectPath>
            {
                {MainContainerId, new ObjectPath(InGameSceneObjectPath, MainContainerId)},
                {RedTeamMultiplierTxtId, new ObjectPath(InGameSceneObjectPath, RedTeamMultiplierTxtId)},
                {BlueTeamMultiplierTxtId, new ObjectPath(InGameSceneObjectPath, BlueTeamMultiplierTxtId)},
                {MultiplierBoxBlueId, new ObjectPath(InGameSceneObjectPath, MultiplierBoxBlueId)},
                {MultiplierBoxRedId, new ObjectPath(InGameSceneObjectPath, MultiplierBoxRedId)},
                {RubySpeechBubblesId, new ObjectPath(InGameSceneObjectPath, RubySpeechBubblesId)},
                {PearlSpeechBubblesId, new ObjectPath(InGameSceneObjectPath, PearlSpeechBubblesId)},
                {RedSkullStaticId, new ObjectPath(ItemsObjectPath, RedSkullStaticId)},
                {BlueSkullStaticId, new ObjectPath(ItemsObjectPath, BlueSkullStaticId)},
                {AttackStaticId, new ObjectPath(ItemsObjectPath, AttackStaticId)},
                {
                    RedCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, RedCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    BlueCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, BlueCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    AttackStaticIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]",
                    new ObjectPath(ItemsObjectPath, AttackStaticIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]")
                },
                {UpgradeStaticId, new ObjectPath(ItemsObjectPath, UpgradeStaticId)},
                {MegaAttackStaticId, new ObjectPath(ItemsObjectPath, MegaAttackStaticId)},
                {CaptureBlueSkullAnimId, new ObjectPath(ItemsObjectPath, CaptureBlueSkullAnimId)},
                {CaptureRedSkullAnimId, new ObjectPath(ItemsObjectPath, CaptureRedSkullAnimId)},
                {AttackSymbolAnimId, new ObjectPath(ItemsObjectPath, AttackSymbolAnimId)},
                {MegaAttackSymbolAnimId, new ObjectPath(ItemsObjectPath, MegaAttackSymbolAnimId)},
                {UpgradeSymbolAnimId, new ObjectPath(ItemsObjectPath, UpgradeSymbolAnimId)},
                {
                    RedCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, RedCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    BlueCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, BlueCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    AttackAnimIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]",
                    new ObjectPath(ItemsObjectPath, AttackAnimIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]")
                },
                {SpinsLeftTxtId, new ObjectPath(InGameSceneObjectPath, SpinsLeftTxtId)},
                {WinIconPinIdPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InGameSceneObjectPath, WinIconPinIdPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {ReelIdPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InGameSceneObjectPath, ReelIdPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {RubyBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InGameSceneObjectPath, RubyBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {PearlBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InGameSceneObjectPath, PearlBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {FlyParticlePattern+RedStateId, new ObjectPath(InGameSceneObjectPath, FlyParticlePattern+RedStateId)},
                {FlyParticlePattern+BlueStateId, new ObjectPath(InGameSceneObjectPath, FlyParticlePattern+BlueStateId)},
                {BgSoundId, new ObjectPath(InGameSceneObjectPath, BgSoundId)},
                {StopAttackSoundId, new ObjectPath(InGameSceneObjectPath, StopAttackSoundId)},
                {StopMegaAttackSoundId, new ObjectPath(InGameSceneObjectPath, StopMegaAttackSoundId)},
                {StopCoinsSoundId, new ObjectPath(InGameSceneObjectPath, StopCoinsSoundId)},
                {ReelsStopSoundId, new ObjectPath(InGameSceneObjectPath, ReelsStopSoundId)},
                {ReelsSpinSoundId, new ObjectPath(InGameSceneObjectPath, ReelsSpinSoundId)},
                {CoinsUpgradeSoundId, new ObjectPath(InGameSceneObjectPath, CoinsUpgradeSoundId)},
                {UpgradeSoundId, new ObjectPath(InGameSceneObjectPath, UpgradeSoundId)},
                {TakingPositionsSoundId, new ObjectPath(InGameSceneObjectPath, TakingPositionsSoundId)},
                {MultiplierBoxesAnimationSoundId, new ObjectPath(InGameSceneObjectPath, MultiplierBoxesAnimationSoundId)},
                {CoinsCollectionSoundId, new ObjectPath(InGameSceneObjectPath, CoinsCollectionSoundId)},
                {CeaseFirePopupId, new ObjectPath(CeaseFirePopupPath, CeaseFirePopupId)},
                {RetriggerPopupId, new ObjectPath(RetriggerPopupPath, RetriggerPopupId)},
                {FreeSpinsTxtId, new ObjectPath(RetriggerPopupPath, FreeSpinsTxtId)},
                {FreeSpinsId, new ObjectPath(RetriggerPopupPath, FreeSpinsId)},
                {RubyAnimationId, new ObjectPath(InGameSceneObjectPath, RubyAnimationId)},
                {PearlAnimationId, new ObjectPath(InGameSceneObjectPath, PearlAnimationId)},
                {PearlIdleAnimationStateMachineId, new ObjectPath(InGameSceneObjectPath, PearlIdleAnimationStateMachineId)},
                {RubyIdleAnimationStateMachineId, new ObjectPath(InGameSceneObjectPath, RubyIdleAnimationStateMachineId)},
                {RubyMultiplierPinId, new ObjectPath(InGameSceneObjectPath, RubyMultiplierPinId)},
                {PearlMultiplierPinId, new ObjectPath(InGameSceneObjectPath, PearlMultiplierPinId)},
                {FloatingTextObjectId, new ObjectPath(InGameSceneObjectPath, FloatingTextObjectId)}
            };

            // For rows 0 to 3 and positions 0 to 9, the loop first adds the position key and then
            // its ten holder keys. With i = 2, j = 5 and k = 0 it adds "row_2/pos_5" and then
            // "row_2/pos_5/holder_0".
            for (int i = 0; i < RowsCount; i++)
            {
                for (int j = 0; j < ColumnsCount; j++)
                {
                    mapping.Add(RowIdPattern+i+"/"+PositionIdPattern+j, new ObjectPath(InGameSceneObjectPath, RowIdPattern+i+"/"+PositionIdPattern+j));
                    for (int k = 0; k < IconsForPositionCount; k++)
                    {
                        mapping.Add(RowIdPattern+i+"/"+PositionIdPattern+j+"/"+HolderIdPattern+k, new ObjectPath(InGameSceneObjectPath, RowIdPattern+i+"/"+PositionIdPattern+j+"/"+HolderIdPattern+k));                    
                    }
                }
            }

            // Each call builds a new dictionary, so a caller that adds or removes entries does not
            // change what later calls return.
            return mapping;
        }

        /// <summary>
        /// Mirrors InGameIdMapping, but scene ids resolve to the in-room scene file and popups to
        /// the GameRoom popup files; MainContainerId "game" also points into the room file. Team
        /// multiplier texts, boxes, speech bubbles, character animations, pins, fly particles, the
        /// spins text and all sounds are absent, so looking them up here fails.
        /// </summary>
        public static Dictionary<string, ObjectPath> InRoomIdMapping()
        {
            var mapping = new Dictionary<string, ObjectPath>
            {
                {MainContainerId, new ObjectPath(InRoomSceneObjectPath, MainContainerId)},
                {InRoomMainContainerId, new ObjectPath(InRoomSceneObjectPath, InRoomMainContainerId)},
                {RedSkullStaticId, new ObjectPath(ItemsObjectPath, RedSkullStaticId)},
                {BlueSkullStaticId, new ObjectPath(ItemsObjectPath, BlueSkullStaticId)},
                {AttackStaticId, new ObjectPath(ItemsObjectPath, AttackStaticId)},
                {RedCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, RedCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    BlueCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, BlueCoinsStaticIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {AttackStaticIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]",
                    new ObjectPath(ItemsObjectPath, AttackStaticIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]")
                },
                {UpgradeStaticId, new ObjectPath(ItemsObjectPath, UpgradeStaticId)},
                {MegaAttackStaticId, new ObjectPath(ItemsObjectPath, MegaAttackStaticId)},
                {CaptureBlueSkullAnimId, new ObjectPath(ItemsObjectPath, CaptureBlueSkullAnimId)},
                {CaptureRedSkullAnimId, new ObjectPath(ItemsObjectPath, CaptureRedSkullAnimId)},
                {AttackSymbolAnimId, new ObjectPath(ItemsObjectPath, AttackSymbolAnimId)},
                {MegaAttackSymbolAnimId, new ObjectPath(ItemsObjectPath, MegaAttackSymbolAnimId)},
                {UpgradeSymbolAnimId, new ObjectPath(ItemsObjectPath, UpgradeSymbolAnimId)},
                {
                    RedCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, RedCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    BlueCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]",
                    new ObjectPath(ItemsObjectPath, BlueCoinsAnimIdPattern+"[0.."+MaxCachedCoinsSymbolsPostfix+"]")
                },
                {
                    AttackAnimIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]",
                    new ObjectPath(ItemsObjectPath, AttackAnimIdPattern+"[0.."+MaxCachedAttackSymbolPostfix+"]")
                },
                {WinIconPinIdPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InRoomSceneObjectPath, WinIconPinIdPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {RubyBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InRoomSceneObjectPath, RubyBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {PearlBombsPattern + "[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InRoomSceneObjectPath, PearlBombsPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {ReelIdPattern+"[0.."+(WinIconPositionsCount-1)+"]", new ObjectPath(InRoomSceneObjectPath, ReelIdPattern+"[0.."+(WinIconPositionsCount-1)+"]")},
                {CeaseFirePopupId, new ObjectPath(CeaseFirePopupInRoomPath, CeaseFirePopupId)},
                {RetriggerPopupId, new ObjectPath(RetriggerPopupInRoomPath, RetriggerPopupId)},
                {FreeSpinsTxtId, new ObjectPath(RetriggerPopupInRoomPath, FreeSpinsTxtId)},
                {FreeSpinsId, new ObjectPath(RetriggerPopupInRoomPath, FreeSpinsId)},
                {FloatingTextObjectId, new ObjectPath(InRoomSceneObjectPath, FloatingTextObjectId)}
            };

            // Produces the same 440 row, position and holder keys as the in-game loops, but
            // against the in-room scene file.
            for (int i = 0; i < RowsCount; i++)
            {
                for (int j = 0; j < ColumnsCount; j++)
                {
                    mapping.Add(RowIdPattern+i+"/"+PositionIdPattern+j, new ObjectPath(InRoomSceneObjectPath, RowIdPattern+i+"/"+PositionIdPattern+j));
                    for (int k = 0; k < IconsForPositionCount; k++)
                    {
                        mapping.Add(RowIdPattern+i+"/"+PositionIdPattern+j+"/"+HolderIdPattern+k, new ObjectPath(InRoomSceneObjectPath, RowIdPattern+i+"/"+PositionIdPattern+j+"/"+HolderIdPattern+k));                    
                    }
                }
            }

            return mapping;
        }

        #endregion
        
        /// <summary>
        /// Built once with the "ObservableView" string, a one-entry id map and
        /// DisposeJackpotPanelEvent. That constant is declared further down, but it is a
        /// compile-time constant, so the initializer gets its value whatever order the fields are
        /// declared in.
        /// </summary>
        public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo
            = new RubyVsPearlSocialBonusJackpotPanelInfo("ObservableView",
                new Dictionary<string, string>{{ "rubyVsPearl0", "txt_prize" }},
                DisposeJackpotPanelEvent);

        /// <summary>
        /// These strings are plain event names; whatever sends and listens for an event must use
        /// exactly the same text.
        /// </summary>
        public const string AddJackpotPanelEvent = "PersonalJackpots.AddAdditionalPanelInfo";
        public const string RemoveJackpotPanelEvent = "PersonalJackpots.RemoveAdditionalPanelInfo";
        public const string DisposeJackpotPanelEvent = "DisposeRubyVsPearlJackpotPanel";

        #region Maps

        /// <summary>
        /// Integer keys with icon names taken from the icon constants; this table holds nine
        /// entries, all CoinsIcon. Keys run up to 42, past the last of the 40 position indices.
        /// Reading a key that is not listed through the indexer throws KeyNotFoundException, so use
        /// TryGetValue for sparse lookups.
        /// </summary>
        public static readonly Dictionary<int, string> Map1 = new Dictionary<int, string>
        {
            {2, CoinsIcon}, {5, CoinsIcon}, {12, CoinsIcon}, {16, CoinsIcon},
            {20, CoinsIcon}, {26, CoinsIcon}, {31, CoinsIcon}, {37, CoinsIcon},
            {42, CoinsIcon}
        };

        /// <summary>
        /// Twenty-one entries with ascending, non-contiguous keys from 1 to 101, mixing coins,
        /// attack and mega attack icons; no upgrade icon appears.
        /// </summary>
        public static readonly Dictionary<int, string> Map2 = new Dictionary<int, string>
        {
            {1, AttackIcon}, {5, CoinsIcon},
            {11, CoinsIcon}, {17, AttackIcon},
            {21, CoinsIcon}, {24, CoinsIcon},
            {32, AttackIcon}, {35, CoinsIcon},
            {38, CoinsIcon}, {46, MegaAttackIcon},
            {51, CoinsIcon}, {55, AttackIcon},
            {59, CoinsIcon}, {65, MegaAttackIcon},
            {71, CoinsIcon}, {75, AttackIcon},
            {81, CoinsIcon}, {85, AttackIcon},
            {89, CoinsIcon}, {96, CoinsIcon},
            {101, CoinsIcon}
        };

        /// <summary>
        /// Nineteen entries with keys from 1 to 102, and the only one of the four tables mixing
        /// coins, attack, mega attack and upgrade icons.
        /// </summary>
        public static readonly Dictionary<int, string> Map3 = new Dictionary<int, string>
        {
            {1, CoinsIcon}, {5, AttackIcon},
            {11, CoinsIcon}, {17, AttackIcon},
            {22, CoinsIcon}, {26, CoinsIcon},
            {30, UpgradeIcon}, {37, CoinsIcon},
            {46, MegaAttackIcon}, {49, CoinsIcon},
            {53, UpgradeIcon}, {59, AttackIcon},
            {64, UpgradeIcon}, {69, CoinsIcon},
            {78, AttackIcon}, {84, CoinsIcon},
            {91, CoinsIcon}, {97, CoinsIcon},
            {102, AttackIcon}
        };

        /// <summary>
        /// Twelve entries with keys from 5 to 75, holding only coins and upgrade icons.
        /// </summary>
        public static readonly Dictionary<int, string> Map4 = new Dictionary<int, string>
        {
            {5, CoinsIcon}, {10, CoinsIcon},
            {16, CoinsIcon}, {20, UpgradeIcon},
            {24, CoinsIcon}, {33, UpgradeIcon},
            {39, CoinsIcon}, {44, CoinsIcon},
            {51, CoinsIcon}, {59, UpgradeIcon},
            {69, CoinsIcon}, {75, CoinsIcon}
        };

        #endregion
    }
}
