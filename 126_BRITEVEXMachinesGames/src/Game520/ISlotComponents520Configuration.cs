/*
 * Declares the get-only values an implementing class must supply for one game: slot parameters,
 * icon indexes and ids, replacement tables for regular spins and respins, fake-reel and reel-mode
 * settings, jackpot ids, and many string ids and paths for animations, sounds, popups and nodes.
 * The interface holds no logic and has no default members, so every implementer supplies all of
 * them. Only the properties are read-only, and callers that get an array or dictionary can still
 * change its contents.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520 {
    public interface ISlotComponents520Configuration {
        SlotParams SlotParams { get; }

        SlotParams IndependentSlotParams { get; }

        int ScatterIconIndex { get; }

        int WildIconIndex { get; }

        int WildIconBgExpandedIndex { get; }

        int WildIconFsExpandedIndex { get; }

        /// <summary>
        /// Unlike a dictionary, a KeyValuePair array keeps its entry order and may repeat a key, so
        /// a lookup must scan the array and decide which duplicate wins.
        /// </summary>
        KeyValuePair<int, int>[] IconSoundMapping { get; }

        int MaxIconCount { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        Size FieldSize { get; }

        MultiEngineReelMapping[] ReelMapping { get; }

        CashSlotContext CashSlotContext { get; }

        int[] RegularSpinTargetIconReplace { get; }

        /// <summary>
        /// This is a jagged array, so each inner array may have its own length and any inner array
        /// may be null, and callers should not assume a rectangular shape.
        /// </summary>
        int[][] RegularSpinSourceIconReplace { get; }

        int[] ReSpinTargetIconReplace { get; }

        int[][] ReSpinSourceIconReplace { get; }

        int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; }

        /// <summary>
        /// Reading a missing key through the indexer throws KeyNotFoundException, and TryGetValue
        /// avoids that when a key may be absent.
        /// </summary>
        Dictionary<int, int> CoinsGrabIconsAnimationMapping { get; }

        int FakeIconId { get; }

        int[] HiLowIconIds { get; }

        int[] FastCashIconRegularIndexes { get; }

        int[] FastCashIconRespinIndexes { get; }

        int[] FastCashIconFakeReelsChangeTextIndexes { get; }

        int[] FastCashIconFakeReelsRespinIndexes { get; }

        int[] ExpandingWilds { get; }

        int[] FastCashIconIndexes { get; }

        /// <summary>
        /// Nothing in the type makes these doubles sum to one or stay within any range.
        /// </summary>
        double[] FakeIconProbabilities { get; }

        int[] FastCashGlowIconIndexes { get; }

        /// <summary>
        /// The outer length of this per-engine array need not equal ReelEngineCount or the length
        /// of ReelMapping, because nothing here ties them together.
        /// </summary>
        int[][] IconIdsPerEngine { get; }

        int[] JackpotIconIds { get; }

        IFakeReelsConfig[] FakeReelsConfig { get; }

        Dictionary<string, int> IndependentReelsModeIds { get; }

        /// <summary>
        /// This has the same ordered shape as IconSoundMapping and also allows duplicate keys.
        /// </summary>
        KeyValuePair<int, int>[] IconMapping { get; }

        string WelcomeCoinGrabPopupPath { get; }

        string CoinGlowResourcePath { get; }

        string CoinGlowFeatureId { get; }

        string CoinGlowAnimationKey { get; }

        string CoinsGrabTwinkIconsAnimation { get; }

        ICashReelsModeIdSelector ReelsModeIdSelector { get; }

        string ChipsCounterPattern { get; }

        string LocksPattern { get; }

        int ReelEngineCount { get; }

        int[] NoLinesEnginesIndexes { get; }

        string RespinMode { get; }

        string StartSetId { get; }

        int[] SuperMultiCoinGrabRespin { get; }

        int[]  MultiCoinGrabRespin { get; }

        string GoinGrabStartIconAnimation { get; }

        int[]  SuperMultiCoinGrabEngineIndexes { get; }

        int[] RandomIconReplaceTargetIds { get; }

        string InnerCircleNode { get; }

        string InnerCircleButton { get; }

        string TooltipIcNode { get; }

        string TooltipIcButton { get; }

        string PositionPattern { get; }

        string SparkRenderId { get; }

        string TwinkRed { get; }

        string TwinkGold { get; }

        string CoinGrabCoinsPath { get; }

        string CoinGrabTallyPath { get; }

        string WinCoinGrabPopupPath { get; }

        string CoinsGrabFeatureHolderCoinId { get; }

        string ShowGoldState { get; }

        string ShowState { get; }

        string TxtFastCashId { get; }

        string TxtFastCashJackpotId { get; }

        string ExplosionRightId { get; }

        string CounterRightId { get; }

        string RespinsModeKey { get; }

        string LongLightningAnimRenderId { get; }

        string MediumLightningAnimRenderId { get; }

        string ShortLightningAnimRenderId { get; }

        string SoundTwinkRedCoins { get; }

        string SoundTwinkGoldCoins { get; }

        string SoundTwinkJackpotCoins { get; }

        /// <summary>
        /// The values are arrays, so a key that is found may still map to an empty or null array.
        /// </summary>
        Dictionary<int, int[]> PositionsByGameFieldId { get; }

        int[] LongLightningAnimationPositions { get; }

        int[] MediumLightningAnimationPositions { get; }

        int[] ShortLightningAnimationPositions { get; }

        Dictionary<int, string> CoinGrabWelcomePopupStates { get; }

        string SoundCoinGrabTriggerRed { get; }

        string SoundCoinGrabTriggerGold { get; }

        /// <summary>
        /// The same missing-key behaviour as the other dictionaries here applies when a machine id
        /// is not present.
        /// </summary>
        Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
        
        /// <summary>
        /// These are four separate jackpot ids, and the interface does not require them to differ
        /// or to match the keys in IconIndexFastCashJackpots.
        /// </summary>
        int GrandJackpotId { get; }

        int MajorJackpotId { get; }

        int MinorJackpotId { get; }

        int MiniJackpotId { get; }

        Dictionary<int, int> IconIndexFastCashJackpots { get; }

        string GrandJackpotEmphasize { get; }

        string ChainAnimation { get; }

        string Flames { get; }

        string GrandSumoGong { get; }

        string GongResourcePath { get; }

        string GongHolder { get; }

        string GongStatic { get; }

        string ReelAccelerationSoundNodeId { get; }
    }
}
