/*
 * Holds the shared string keys, numbers and lookup tables for four pick-style jackpot bonus games,
 * with one regex pattern, asset tag, scene path and reward-id map per game. A reward id, such as
 * group 1 of a regex match, becomes a win type through that game's reward map. The win type then
 * picks an animation state through WinTypeToWinStateMap or WinTypeToDimmedStateMap and a sound id
 * through WinTypeToSoundIdMap. BonusResourceIdMapping pairs element and sound ids with one game's
 * scene path so they can be resolved inside that scene.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
    /// <summary>
    /// Members are constants or static tables. The static readonly dictionaries are built once and
    /// shared by every caller, and readonly only fixes the reference, so an Add or assignment made
    /// through one caller is seen by all of them.
    /// </summary>
    public static class JackpotPickBonusGameConstants
    {
        // JP regex patterns
        public const string DoubleComedyJpRegexPattern = @"\""(dramedy.*\d)\""+\s*:\s*([0-9.]+)";
        /// <summary>
        /// Each of these verbatim patterns reads as \"(prefix.*\d)\"+\s*:\s*([0-9.]+): a quoted key
        /// that starts with the game's prefix and ends in a digit, then a colon and a number made
        /// of digits and dots. Group 1 is the key and group 2 the number, so "crazyrabbit_cr2":
        /// 120.5 gives crazyrabbit_cr2 and 120.5. The keys take the same form as the reward ids
        /// further down.
        /// </summary>
        public const string CrazyRabbitJpRegexPattern = @"\""(cr.*\d)\""+\s*:\s*([0-9.]+)";
        public const string DuckyStrikeJpRegexPattern = @"\""(duckystrikes.*\d)\""+\s*:\s*([0-9.]+)";
        public const string CatchTurkeyJpRegexPattern = @"\""(catchTurkey.*\d)\""+\s*:\s*([0-9.]+)";

        // Assets tags
        public const string DoubleComedyAssetsTag = "double_comedy_jackpot_bonus_game";
        public const string CrazyRabbitAssetsTag = "crazy_rabbit_jackpot_bonus_game";
        public const string DuckyStrikeAssetsTag = "ducky_strike_jackpot_bonus_game";
        public const string CatchTurkeyAssetsTag = "catch_turkey_jackpot_bonus_game";

        /// <summary>
        /// Also a resource key in BonusResourceIdMapping, and the same "game" segment that appears
        /// in every scene path below.
        /// </summary>
        public const string MainSceneId = "game"; 
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        
        // bonus-game scene object paths
        public const string DoubleComedyBonusGameSceneObjectPath = "JackpotPickBonus/DoubleComedy/game/scene@.object";
        /// <summary>
        /// Pass one of these paths to BonusResourceIdMapping to get the resource paths for that
        /// game's scene.
        /// </summary>
        public const string CrazyRabbitBonusGameSceneObjectPath = "JackpotPickBonus/DanceRabbitDance/game/scene@.object";
        public const string DuckyStrikeBonusGameSceneObjectPath = "JackpotPickBonus/DuckyStrike/game/scene@.object";
        public const string CatchTurkeyBonusGameSceneObjectPath = "JackpotPickBonus/CatchTurkey/game/scene@.object";
        
        /// <summary>
        /// Builds a new dictionary on every call, so each caller gets its own copy to change. Every
        /// key is paired with an ObjectPath made from the given scene path and that same key, so
        /// BonusResourceIdMapping(DuckyStrikeBonusGameSceneObjectPath)[SoundBg] holds the path for
        /// bg_sound in the DuckyStrike scene. Ranged keys such as item_[0..11] are passed through
        /// as literal text and are not expanded here. The initializer calls Add, so a repeated key
        /// would throw ArgumentException on each call. The method can name constants declared
        /// further down because consts need no ordering.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping(string sceneObjectPath) => new Dictionary<string, ObjectPath>
        {
            {MainSceneId, new ObjectPath(sceneObjectPath, MainSceneId)},
            {"item_[0..11]", new ObjectPath(sceneObjectPath, "item_[0..11]")},
            {PicksCounterAnimationId, new ObjectPath(sceneObjectPath, PicksCounterAnimationId)},
            {PicksCounterTextId, new ObjectPath(sceneObjectPath, PicksCounterTextId)},
            {"random_sound_[0..2]", new ObjectPath(sceneObjectPath, "random_sound_[0..2]")},
            {"fly_[0..3]", new ObjectPath(sceneObjectPath, "fly_[0..3]")},
            {"pin_[0..11]", new ObjectPath(sceneObjectPath, "pin_[0..11]")},
            
            // sounds
            {SoundSelectMask, new ObjectPath(sceneObjectPath, SoundSelectMask)},
            {SoundBg, new ObjectPath(sceneObjectPath, SoundBg)},
            {SoundIdleMask, new ObjectPath(sceneObjectPath, SoundIdleMask)},
            {SoundCoinsReveal, new ObjectPath(sceneObjectPath, SoundCoinsReveal)},
            {SoundMiniJackpotReveal, new ObjectPath(sceneObjectPath, SoundMiniJackpotReveal)},
            {SoundMinorJackpotReveal, new ObjectPath(sceneObjectPath, SoundMinorJackpotReveal)},
            {SoundMajorJackpotReveal, new ObjectPath(sceneObjectPath, SoundMajorJackpotReveal)},
            {SoundGrandJackpotReveal, new ObjectPath(sceneObjectPath, SoundGrandJackpotReveal)},
            {SoundChainReveal, new ObjectPath(sceneObjectPath, SoundChainReveal)}
        };

        // animation states
        public const string IntroAnimationStateName = "intro";
        public const string InGameAnimationStateName = "ingame";
        public const string ShowStateName = "show";

        public const string DefaultStateName = "default";

        public const string FlyStateName = "fly";

        // elements names
        public const string ItemNamePattern = "item_";
        /// <summary>
        /// These prefixes, like RandomSoundContainerIdPattern, are the start of a ranged key in
        /// BonusResourceIdMapping: item_ for item_[0..11], pin_ for pin_[0..11] and fly_ for
        /// fly_[0..3].
        /// </summary>
        public const string ItemPinCenterNamePattern = "pin_";
        public const string ChainParticleItemIdPattern = "fly_";

        /// <summary>
        /// WinStateNamePattern and DimmedStateNamePattern are the prefixes of the win and dim
        /// values in the two win-type tables. The index after the prefix runs 0 to 5 in the order
        /// mini, minor, major, grand, coins, chain.
        /// </summary>
        public const string WinStateNamePattern = "win";
        public const string DimmedStateNamePattern = "dim";
        /// <summary>
        /// A string.Format pattern, so formatting it with "2" gives dim2_reveal.
        /// WinTypeToDimmedStateMap also appends it unformatted to a win type to build its reveal
        /// keys.
        /// </summary>
        public const string DimmedRevealStateNamePattern = "dim{0}_reveal";

        /// <summary>
        /// The start of the random_sound_[0..2] resource key.
        /// </summary>
        public const string RandomSoundContainerIdPattern = "random_sound_";
        public const string RandomVoiceOverStateIdPattern = "sound_vo_";

        /// <summary>
        /// Both ids are also resource keys in BonusResourceIdMapping.
        /// </summary>
        public const string PicksCounterAnimationId = "picks_anim";
        public const string PicksCounterTextId = "txt_picks";

        // sounds
        public const string SoundSelectMask = "selelect_mask_sound";
        /// <summary>
        /// These sound ids, with SoundSelectMask above, are all keys in BonusResourceIdMapping.
        /// Apart from the select, background and idle sounds, their text is also repeated as
        /// literals in WinTypeToSoundIdMap, so a renamed reveal sound must be changed in both
        /// places.
        /// </summary>
        public const string SoundBg = "bg_sound";
        public const string SoundIdleMask = "idle_masks_sound";
        public const string SoundCoinsReveal = "credit_reveal_sound";
        public const string SoundMiniJackpotReveal = "reveal_sound_mini";
        public const string SoundMinorJackpotReveal = "reveal_sound_minor";
        public const string SoundMajorJackpotReveal = "reveal_sound_major";
        public const string SoundGrandJackpotReveal = "reveal_sound_grand";
        public const string SoundChainReveal = "double_sparkle_sound";

        public const int VoiceOversCount = 8;
        public const int VoiceOversContainersCount = 3;

        // popup constants
        public const string PopupTypePropertyKey = "type";
        public const string MiniGameEndPopupType = "MiniGameEnd";
        public const string MiniGamePopupTextId = "text_0";
        public const string MiniGameTimedJackpotPopupProperty = "miniGameTimedJackpotPopup";
        public const string PopupShowTimePropertyKey = "popupShowTime";

        /// <summary>
        /// Plain integers with no unit given in this class. DuckyStrike has its own chain particle
        /// value, 400 against the shared 1200.
        /// </summary>
        public const int ChainReactionParticleFlyTime = 1200;
        public const int DuckyStrikeChainReactionParticleFlyTime = 400;
        public const int FinishAnimationDelay = 1500;

        /// <summary>
        /// Gives the win state for a win type. Tracing a reward: dramedy_dramedy0 maps to
        /// GRAND_JACKPOT in DoubleComedyRewardIdToWinTypeMap, which maps to win3 here, dim3 in the
        /// dimmed table and reveal_sound_grand in WinTypeToSoundIdMap.
        /// </summary>
        public static readonly Dictionary<string, string> WinTypeToWinStateMap = new Dictionary<string, string>
        {
            {"MINI_JACKPOT", "win0"},
            {"MINOR_JACKPOT", "win1"},
            {"MAJOR_JACKPOT", "win2"},
            {"GRAND_JACKPOT", "win3"},
            {"COINS", "win4"},
            {"CHAIN", "win5"}
        };
        /// <summary>
        /// Ten entries: the six plain dim states, plus four reveal entries for the jackpot types
        /// only. A reveal key is the win type joined to the unformatted pattern, so the key is the
        /// literal text MINI_JACKPOTdim{0}_reveal and its value is the formatted dim0_reveal. COINS
        /// and CHAIN have no reveal entry, so appending the pattern to them finds nothing.
        /// </summary>
        public static readonly Dictionary<string, string> WinTypeToDimmedStateMap = new Dictionary<string, string>
        {
            {"MINI_JACKPOT", "dim0"},
            {"MINOR_JACKPOT", "dim1"},
            {"MAJOR_JACKPOT", "dim2"},
            {"GRAND_JACKPOT", "dim3"},
            {"COINS", "dim4"},
            {"CHAIN", "dim5"},
            {
                "MINI_JACKPOT" + DimmedRevealStateNamePattern,
                string.Format("dim{0}_reveal", "0")
            },
            {
                "MINOR_JACKPOT" + DimmedRevealStateNamePattern,
                string.Format("dim{0}_reveal", "1")
            },
            {
                "MAJOR_JACKPOT" + DimmedRevealStateNamePattern,
                string.Format("dim{0}_reveal", "2")
            },
            {
                "GRAND_JACKPOT" + DimmedRevealStateNamePattern,
                string.Format("dim{0}_reveal", "3")
            },
        };

        /// <summary>
        /// Maps each reward id to a win-type key of the tables above. The trailing digit runs
        /// opposite to the state index: dramedy_dramedy0 is GRAND_JACKPOT (win3) and
        /// dramedy_dramedy3 is MINI_JACKPOT (win0), and the SlotoClub and SlotoQuest ids keep that
        /// order. COINS_MULTIPLIER and CHAIN are reward types, with the same text as
        /// CoinsMultiplierRewardType and ChainReactionWinRewardType, and they map to COINS and
        /// CHAIN.
        /// </summary>
        public static readonly Dictionary<string, string> DoubleComedyRewardIdToWinTypeMap =
            new Dictionary<string, string>
            {
                {"dramedy_dramedy0", "GRAND_JACKPOT"},
                {"dramedy_dramedy1", "MAJOR_JACKPOT"},
                {"dramedy_dramedy2", "MINOR_JACKPOT"},
                {"dramedy_dramedy3", "MINI_JACKPOT"},
                {"dramedySlotoClub_dramedySlotoClub0", "GRAND_JACKPOT"},
                {"dramedySlotoClub_dramedySlotoClub1", "MAJOR_JACKPOT"},
                {"dramedySlotoClub_dramedySlotoClub2", "MINOR_JACKPOT"},
                {"dramedySlotoClub_dramedySlotoClub3", "MINI_JACKPOT"},
                {"dramedySlotoQuest_dramedySlotoQuest0", "GRAND_JACKPOT"},
                {"dramedySlotoQuest_dramedySlotoQuest1", "MAJOR_JACKPOT"},
                {"dramedySlotoQuest_dramedySlotoQuest2", "MINOR_JACKPOT"},
                {"dramedySlotoQuest_dramedySlotoQuest3", "MINI_JACKPOT"},
                {"COINS_MULTIPLIER", "COINS"},
                {"CHAIN", "CHAIN"}
            };

        /// <summary>
        /// Same layout as the Double Comedy map: three id families of four jackpots each, plus the
        /// two reward-type entries, fourteen keys in all.
        /// </summary>
        public static readonly Dictionary<string, string> CrazyRabbitRewardIdToWinTypeMap =
            new Dictionary<string, string>
            {
                {"crazyrabbit_cr0", "GRAND_JACKPOT"},
                {"crazyrabbit_cr1", "MAJOR_JACKPOT"},
                {"crazyrabbit_cr2", "MINOR_JACKPOT"},
                {"crazyrabbit_cr3", "MINI_JACKPOT"},
                {"crazyrabbitSlotoClub_crazyrabbitSlotoClub0", "GRAND_JACKPOT"},
                {"crazyrabbitSlotoClub_crazyrabbitSlotoClub1", "MAJOR_JACKPOT"},
                {"crazyrabbitSlotoClub_crazyrabbitSlotoClub2", "MINOR_JACKPOT"},
                {"crazyrabbitSlotoClub_crazyrabbitSlotoClub3", "MINI_JACKPOT"},
                {"crazyrabbitSlotoQuest_crazyrabbitSlotoQuest0", "GRAND_JACKPOT"},
                {"crazyrabbitSlotoQuest_crazyrabbitSlotoQuest1", "MAJOR_JACKPOT"},
                {"crazyrabbitSlotoQuest_crazyrabbitSlotoQuest2", "MINOR_JACKPOT"},
                {"crazyrabbitSlotoQuest_crazyrabbitSlotoQuest3", "MINI_JACKPOT"},
                {"COINS_MULTIPLIER", "COINS"},
                {"CHAIN", "CHAIN"}
            };
        
        /// <summary>
        /// Same fourteen-key layout, with the catchTurkey prefixes and the same 0-is-grand to
        /// 3-is-mini order.
        /// </summary>
        public static readonly Dictionary<string, string> CatchTurkeyRewardIdToWinTypeMap =
            new Dictionary<string, string>
            {
                {"catchTurkey_catchTurkey0", "GRAND_JACKPOT"},
                {"catchTurkey_catchTurkey1", "MAJOR_JACKPOT"},
                {"catchTurkey_catchTurkey2", "MINOR_JACKPOT"},
                {"catchTurkey_catchTurkey3", "MINI_JACKPOT"},
                {"catchTurkeySlotoClub_catchTurkeySlotoClub0", "GRAND_JACKPOT"},
                {"catchTurkeySlotoClub_catchTurkeySlotoClub1", "MAJOR_JACKPOT"},
                {"catchTurkeySlotoClub_catchTurkeySlotoClub2", "MINOR_JACKPOT"},
                {"catchTurkeySlotoClub_catchTurkeySlotoClub3", "MINI_JACKPOT"},
                {"catchTurkeySlotoQuest_catchTurkeySlotoQuest0", "GRAND_JACKPOT"},
                {"catchTurkeySlotoQuest_catchTurkeySlotoQuest1", "MAJOR_JACKPOT"},
                {"catchTurkeySlotoQuest_catchTurkeySlotoQuest2", "MINOR_JACKPOT"},
                {"catchTurkeySlotoQuest_catchTurkeySlotoQuest3", "MINI_JACKPOT"},
                {"COINS_MULTIPLIER", "COINS"},
                {"CHAIN", "CHAIN"}
            };

        /// <summary>
        /// Only two id families here, the base ids and the SQ ids, so there are ten keys. An id
        /// with no entry has no win type, and the Dictionary indexer throws KeyNotFoundException
        /// for it.
        /// </summary>
        public static readonly Dictionary<string, string> DuckyStrikeRewardIdToWinTypeMap =
            new Dictionary<string, string>
            {
                {"duckystrikes_duckystrikes0", "GRAND_JACKPOT"},
                {"duckystrikes_duckystrikes1", "MAJOR_JACKPOT"},
                {"duckystrikes_duckystrikes2", "MINOR_JACKPOT"},
                {"duckystrikes_duckystrikes3", "MINI_JACKPOT"},
                {"duckystrikesSQ_duckystrikesSQ0", "GRAND_JACKPOT"},
                {"duckystrikesSQ_duckystrikesSQ1", "MAJOR_JACKPOT"},
                {"duckystrikesSQ_duckystrikesSQ2", "MINOR_JACKPOT"},
                {"duckystrikesSQ_duckystrikesSQ3", "MINI_JACKPOT"},
                {"COINS_MULTIPLIER", "COINS"},
                {"CHAIN", "CHAIN"}
            };

        /// <summary>
        /// Gives the reveal sound for a win type. Every value has the text of one of the Sound
        /// constants: COINS gives credit_reveal_sound, the text of SoundCoinsReveal. Each value is
        /// also a key in BonusResourceIdMapping, so an id found here can be looked up there.
        /// </summary>
        public static readonly Dictionary<string, string> WinTypeToSoundIdMap = new Dictionary<string, string>
        {
            {"COINS", "credit_reveal_sound"},
            {"MINI_JACKPOT", "reveal_sound_mini"},
            {"MINOR_JACKPOT", "reveal_sound_minor"},
            {"MAJOR_JACKPOT", "reveal_sound_major"},
            {"GRAND_JACKPOT", "reveal_sound_grand"},
            {"CHAIN", "double_sparkle_sound"}
        };

        /// <summary>
        /// COINS_MULTIPLIER and CHAIN are keys in all four reward maps. GOODS is a key in none of
        /// them.
        /// </summary>
        public const string CoinsMultiplierRewardType = "COINS_MULTIPLIER";
        public const string GeneralJackpotWinRewardType = "GOODS";
        public const string ChainReactionWinRewardType = "CHAIN";

        /// <summary>
        /// Same text as the keys of the three win-type tables. The sixth key, CHAIN, is held by
        /// ChainReactionWinRewardType.
        /// </summary>
        public const string MiniJackpotWinType = "MINI_JACKPOT";
        public const string MinorJackpotWinType = "MINOR_JACKPOT";
        public const string MajorJackpotWinType = "MAJOR_JACKPOT";
        public const string GrandJackpotWinType = "GRAND_JACKPOT";
        public const string CoinsWinType = "COINS";

        /// <summary>
        /// The reward-id constants repeat the reward-map keys as literals, and the maps do not
        /// refer to them. Changing an id here leaves the map unchanged, so the two must be edited
        /// together.
        /// </summary>
        public const string DoubleComedyGrandJackpotRewardId = "dramedy_dramedy0";
        public const string DoubleComedyMajorJackpotRewardId = "dramedy_dramedy1";
        public const string DoubleComedyMinorJackpotRewardId = "dramedy_dramedy2";
        public const string DoubleComedyMiniJackpotRewardId = "dramedy_dramedy3";
        
        public const string DoubleComedySlotoClubGrandJackpotRewardId = "dramedySlotoClub_dramedySlotoClub0";
        public const string DoubleComedySlotoClubMajorJackpotRewardId = "dramedySlotoClub_dramedySlotoClub1";
        public const string DoubleComedySlotoClubMinorJackpotRewardId = "dramedySlotoClub_dramedySlotoClub2";
        public const string DoubleComedySlotoClubMiniJackpotRewardId = "dramedySlotoClub_dramedySlotoClub3";
        
        public const string DoubleComedySlotoQuestGrandJackpotRewardId = "dramedySlotoQuest_dramedySlotoQuest0";
        public const string DoubleComedySlotoQuestMajorJackpotRewardId = "dramedySlotoQuest_dramedySlotoQuest1";
        public const string DoubleComedySlotoQuestMinorJackpotRewardId = "dramedySlotoQuest_dramedySlotoQuest2";
        public const string DoubleComedySlotoQuestMiniJackpotRewardId = "dramedySlotoQuest_dramedySlotoQuest3"; 

        public const string CrazyRabbitGrandJackpotRewardId = "crazyrabbit_cr0";
        public const string CrazyRabbitMajorJackpotRewardId = "crazyrabbit_cr1";
        public const string CrazyRabbitMinorJackpotRewardId = "crazyrabbit_cr2";
        public const string CrazyRabbitMiniJackpotRewardId = "crazyrabbit_cr3";
        
        public const string CrazyRabbitSlotoClubGrandJackpotRewardId = "crazyrabbitSlotoClub_crazyrabbitSlotoClub0";
        public const string CrazyRabbitSlotoClubMajorJackpotRewardId = "crazyrabbitSlotoClub_crazyrabbitSlotoClub1";
        public const string CrazyRabbitSlotoClubMinorJackpotRewardId = "crazyrabbitSlotoClub_crazyrabbitSlotoClub2";
        public const string CrazyRabbitSlotoClubMiniJackpotRewardId = "crazyrabbitSlotoClub_crazyrabbitSlotoClub3";
        
        public const string CrazyRabbitSlotoQuestGrandJackpotRewardId = "crazyrabbitSlotoQuest_crazyrabbitSlotoQuest0";
        public const string CrazyRabbitSlotoQuestMajorJackpotRewardId = "crazyrabbitSlotoQuest_crazyrabbitSlotoQuest1";
        public const string CrazyRabbitSlotoQuestMinorJackpotRewardId = "crazyrabbitSlotoQuest_crazyrabbitSlotoQuest2";
        public const string CrazyRabbitSlotoQuestMiniJackpotRewardId = "crazyrabbitSlotoQuest_crazyrabbitSlotoQuest3";
        
        public const string CatchTurkeyGrandJackpotRewardId = "catchTurkey_catchTurkey0";
        public const string CatchTurkeyMajorJackpotRewardId = "catchTurkey_catchTurkey1";
        public const string CatchTurkeyMinorJackpotRewardId = "catchTurkey_catchTurkey2";
        public const string CatchTurkeyMiniJackpotRewardId = "catchTurkey_catchTurkey3";
        
        public const string CatchTurkeySlotoClubGrandJackpotRewardId = "catchTurkeySlotoClub_catchTurkeySlotoClub0";
        public const string CatchTurkeySlotoClubMajorJackpotRewardId = "catchTurkeySlotoClub_catchTurkeySlotoClub1";
        public const string CatchTurkeySlotoClubMinorJackpotRewardId = "catchTurkeySlotoClub_catchTurkeySlotoClub2";
        public const string CatchTurkeySlotoClubMiniJackpotRewardId = "catchTurkeySlotoClub_catchTurkeySlotoClub3";
        
        public const string CatchTurkeySlotoQuestGrandJackpotRewardId = "catchTurkeySlotoQuest_catchTurkeySlotoQuest0";
        public const string CatchTurkeySlotoQuestMajorJackpotRewardId = "catchTurkeySlotoQuest_catchTurkeySlotoQuest1";
        public const string CatchTurkeySlotoQuestMinorJackpotRewardId = "catchTurkeySlotoQuest_catchTurkeySlotoQuest2";
        public const string CatchTurkeySlotoQuestMiniJackpotRewardId = "catchTurkeySlotoQuest_catchTurkeySlotoQuest3";
        
        public const string DuckyStrikeGrandJackpotRewardId = "duckystrikes_duckystrikes0";
        public const string DuckyStrikeMajorJackpotRewardId = "duckystrikes_duckystrikes1";
        public const string DuckyStrikeMinorJackpotRewardId = "duckystrikes_duckystrikes2";
        public const string DuckyStrikeMiniJackpotRewardId = "duckystrikes_duckystrikes3";
        
        /// <summary>
        /// DuckyStrike's second family uses the SQ text, matching DuckyStrikeRewardIdToWinTypeMap,
        /// where the other games use SlotoClub and SlotoQuest text.
        /// </summary>
        public const string DuckyStrikeSlotoQuestGrandJackpotRewardId = "duckystrikesSQ_duckystrikesSQ0";
        public const string DuckyStrikeSlotoQuestMajorJackpotRewardId = "duckystrikesSQ_duckystrikesSQ1";
        public const string DuckyStrikeSlotoQuestMinorJackpotRewardId = "duckystrikesSQ_duckystrikesSQ2";
        public const string DuckyStrikeSlotoQuestMiniJackpotRewardId = "duckystrikesSQ_duckystrikesSQ3";
    }  
}
