/*
 * Holds the fixed names and lookup tables the ChasingFireflies jackpot pick game uses: scene and
 * asset identifiers, reward ids, scene object and state names, and the maps that join them. A
 * reward id goes through RewardIdToWinTypeMap to a win type. WinTypeToWinAnticipationMap then
 * turns that win type into an anticipation object name, which is also a key in
 * BonusResourceIdMapping. The static dictionaries are built once, when the class is first touched.
 * A duplicate key in any initializer throws at that point, and the error surfaces as a
 * TypeInitializationException.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.ChasingFireflies
{
    public static class ChasingFirefliesBonusGameConstants
    {
        public const string AssetsTag = "chasing_fireflies_jackpot_bonus_game";
        public const string BonusGameSceneObjectPath = "JackpotPickBonus/ChasingFireflies/game/scene@.object";
        
        /// <summary>
        /// Passed to JackpotPickBonusGameDataBuilder together with RewardIdToWinTypeMap. It is
        /// escaped for a regular C# string literal, so any edit must keep both the C# escaping and
        /// the regex escaping.
        /// </summary>
        public const string JpRegexPattern = "\\\"(fireflies.*\\d)\\\"+\\s*:\\s*([0-9.]+)";
        public const string MiniJackpotRewardId = "chasingfireflies_fireflies0";
        public const string MinorJackpotRewardId = "chasingfireflies_fireflies1";
        public const string MajorJackpotRewardId = "chasingfireflies_fireflies2";
        public const string GrandJackpotRewardId = "chasingfireflies_fireflies3";
        /// <summary>
        /// Through RewardIdToWinTypeMap, the SlotoQuest ids resolve to the same four win types as
        /// the regular ids, so both sets lead to the same anticipation objects.
        /// </summary>
        public const string SlotoQuestMiniJackpotRewardId = "chasingfirefliesSQ_firefliesSQ0";
        public const string SlotoQuestMinorJackpotRewardId = "chasingfirefliesSQ_firefliesSQ1";
        public const string SlotoQuestMajorJackpotRewardId = "chasingfirefliesSQ_firefliesSQ2";
        public const string SlotoQuestGrandJackpotRewardId = "chasingfirefliesSQ_firefliesSQ3";
        
        public const string MiniJackpotWinAnticipation = "mini_win";
        public const string MinorJackpotWinAnticipation = "minor_win";
        public const string MajorJackpotWinAnticipation = "major_win";
        public const string GrandJackpotWinAnticipation = "grand_win";
        public const string SoundJackpotMatch3 = "sound_matched3";
        public const string TitleShimmer = "info_txtshimmer";

        public const string BonusVoiceOvers = "sound_random";
        public const string DefaultState = "default";
        /// <summary>
        /// The format pattern takes an index. The state pattern on the next line is the same text
        /// without the placeholder.
        /// </summary>
        public const string VoiceOversTimerPattern = "timer_{0}";
        public const string VoiceOversTimerStatePattern = "timer_";
        public const int BonusVoiceOversCount = 5;

        public const string DisposeJackpotPanelEvent = "DisposeChasingFirefliesJackpotPanel";

        public static readonly string[] BonusGameTypes = { "ChasingFireflies", 
            "ChasingFirefliesSlotoClub", "ChasingFirefliesSlotoQuest"};

        /// <summary>
        /// Returns a new dictionary on every call, so a caller may change its copy without
        /// affecting others. Each key is used both as the resource id and as the object name under
        /// the given scene path. The item entry keeps its bracketed range text exactly as written.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping(string sceneObjectPath)
        {
            return new Dictionary<string, ObjectPath>
            {
                {"game", new ObjectPath(sceneObjectPath, "game")},
                {"item_[0..18]", new ObjectPath(sceneObjectPath, "item_[0..18]")},

                {MiniJackpotWinAnticipation, new ObjectPath(sceneObjectPath, MiniJackpotWinAnticipation)},
                {MinorJackpotWinAnticipation, new ObjectPath(sceneObjectPath, MinorJackpotWinAnticipation)},
                {MajorJackpotWinAnticipation, new ObjectPath(sceneObjectPath, MajorJackpotWinAnticipation)},
                {GrandJackpotWinAnticipation, new ObjectPath(sceneObjectPath, GrandJackpotWinAnticipation)},
                
                {SoundJackpotMatch3, new ObjectPath(sceneObjectPath, SoundJackpotMatch3)},
                {TitleShimmer, new ObjectPath(sceneObjectPath, TitleShimmer)},
                {BonusVoiceOvers, new ObjectPath(sceneObjectPath, BonusVoiceOvers)},
                {"selelect_mask_sound", new ObjectPath(sceneObjectPath, "selelect_mask_sound")},

                {"reveal_sound_mini", new ObjectPath(sceneObjectPath, "reveal_sound_mini")},
                {"reveal_sound_minor", new ObjectPath(sceneObjectPath, "reveal_sound_minor")},
                {"reveal_sound_major", new ObjectPath(sceneObjectPath, "reveal_sound_major")},
                {"reveal_sound_grand", new ObjectPath(sceneObjectPath, "reveal_sound_grand")}
            };
        }
        
        /// <summary>
        /// Created once and shared by every reader. Regular and SQ panel keys point to the same
        /// four text ids; for example, "fireflies2" and "firefliesSQ2" both fill "txt_jackpot_2".
        /// </summary>
        public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo = new ChasingFirefliesBonusJackpotPanelInfo(
            "FeatureTopMostHolder",
            new Dictionary<string, string>
            {
                {"fireflies0", "txt_jackpot_0"},
                {"fireflies1", "txt_jackpot_1"},
                {"fireflies2", "txt_jackpot_2"},
                {"fireflies3", "txt_jackpot_3"},
                {"firefliesSQ0", "txt_jackpot_0"},
                {"firefliesSQ1", "txt_jackpot_1"},
                {"firefliesSQ2", "txt_jackpot_2"},
                {"firefliesSQ3", "txt_jackpot_3"},
            },
            ChasingFirefliesBonusGameConstants.DisposeJackpotPanelEvent
        );
        
        /// <summary>
        /// Trace: "chasingfireflies_fireflies2" gives "MAJOR_JACKPOT", which
        /// WinTypeToWinAnticipationMap turns into "major_win". The SQ id
        /// "chasingfirefliesSQ_firefliesSQ2" ends at the same "major_win".
        /// </summary>
        public static readonly Dictionary<string, string> RewardIdToWinTypeMap = new Dictionary<string, string>
        {
            {ChasingFirefliesBonusGameConstants.GrandJackpotRewardId, "GRAND_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.MajorJackpotRewardId, "MAJOR_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.MinorJackpotRewardId, "MINOR_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.MiniJackpotRewardId, "MINI_JACKPOT"},

            {ChasingFirefliesBonusGameConstants.SlotoQuestGrandJackpotRewardId, "GRAND_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.SlotoQuestMajorJackpotRewardId, "MAJOR_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.SlotoQuestMinorJackpotRewardId, "MINOR_JACKPOT"},
            {ChasingFirefliesBonusGameConstants.SlotoQuestMiniJackpotRewardId, "MINI_JACKPOT"}
        };
        
        public static readonly Dictionary<string, string> WinTypeToWinAnticipationMap = new Dictionary<string, string>
        {
            {"MINI_JACKPOT", MiniJackpotWinAnticipation},
            {"MINOR_JACKPOT", MinorJackpotWinAnticipation},
            {"MAJOR_JACKPOT", MajorJackpotWinAnticipation},
            {"GRAND_JACKPOT", GrandJackpotWinAnticipation},
        };
    }
}
