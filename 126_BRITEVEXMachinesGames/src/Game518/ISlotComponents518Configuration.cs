/*
 * Configuration contract for slot game 518. It covers an external config path, precog feature ids,
 * scatter and wild lists, win lines, icon replacement, popup paths, anticipation data, fast cash
 * respin tables and jackpot mappings. Every member is a getter except AppearProbability and
 * BetMultiplier, which also have setters. Code holding this interface can therefore change those
 * two values, while the rest stay fixed from its view.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;

namespace BRITEVEX.Machines.Games.Game518
{
    public interface ISlotComponents518Configuration
    {
        string ExternalConfigPath { get; }
        double AppearProbability { get; set; }
        double BetMultiplier { get; set; }

        /// <summary>
        /// Seven string ids for the precog feature: feature, resource path, holder, nodes and
        /// animation sets.
        /// </summary>
        string PrecogFeatureId { get; }
        string PrecogResourcePath { get; }
        string PrecogHolderId { get; }
        string PrecogWitchNodeId { get; }
        string PrecogDelayNodeId { get; }
        string PrecogDelaySetId { get; }
        string PrecogAnimationSetId { get; }

        /// <summary>
        /// Scatter and wild ids are List&lt;int&gt;, so the interface exposes mutable lists.
        /// </summary>
        List<int> ScatterIcons { get; }

        List<int> WildIcons { get; }

        SlotParams SlotParams { get; }

        WinLinesMapping[] WinLinesMapping { get; }

        /// <summary>
        /// Pair array: repeated keys and ordered entries are allowed, unlike a dictionary.
        /// </summary>
        KeyValuePair<int, int>[] SoundMapping { get; }

        int[] SpecialIconsIds { get; }

        IconReplacementBuilderConfiguration[] ChangeIconIds { get; }

        int DelayBeforeWildAnimation { get; }

        string FreeSpinsStartPath { get; }

        string FreeSpinsRetriggerPath { get; }
        
        string FreeSpinsWinPath { get; }

        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }
        
        string AnticipatorBonusPattern { get; }
        int[] AnticipatorBonusIds { get; }
        int TimeoutMegaWinPopup { get; }
        int DelayBetweenCoinGrabSpins { get; }
        Dictionary<string, int> BackgroundStateNames { get; }

        string FinishAnimationPopupPath { get; }
        string GrandJackpotPopupPath { get; }
        string WelcomeCoinGrabPopupPath { get; }
        string WinCoinGrabPopupPath { get; }

        #region Fast cash respin

        int[] FastCashIconIndexes { get; }

        /// <summary>
        /// Indexes of FastCash icons during regular spin
        /// </summary>
        int[] FastCashIconRegularIndexes { get; }

        /// <summary>
        /// Indexes of FastCash icons during ReSpin
        /// </summary>
        int[] FastCashIconRespinIndexes { get; }

        int[] RegularSpinTargetIconReplace { get; }

        /// <summary>
        /// Jagged arrays: each inner array may have its own length.
        /// </summary>
        int[][] RegularSpinSourceIconReplace { get; }

        int[] ReSpinTargetIconReplace { get; }

        int[][] ReSpinSourceIconReplace { get; }

        int FakeIconId { get; }

        int[][] IconIdsPerEngine { get; }

        double[] FakeIconProbabilities { get; }

        int[] HiLowIconIds { get; }

        CashSlotContext WitchinWinsSlotsContext { get; }

        /// <summary>
        /// A second respin source table, separate from ReSpinSourceIconReplace and named as
        /// excluding fast cash icons.
        /// </summary>
        int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; }

        /// <summary>
        /// Order of processing (priority) indexes of Fast cash icons.
        /// </summary>
        int[] FastCashPriorityIndexes { get; }

        int[] WitchIconIds { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        string CoinsGrabIconsAnimationFeatureId { get; }
        string CoinsGrabLightningFeatureHolderId { get; }
        string CoinsGrabIconsAnimationPath { get; }
        string IconsAnimationSound { get; }
        string ValueRevealSoundId { get; }
        string JackpotRevealSoundId { get; }
        string ShowRsStateId { get; }
        string InitialAnimationSetId { get; }
        string DisposeSetId { get; }
        string RevealState { get; }
        string IntroState { get; }
        string GlowState { get; }

        #endregion

        /// <summary>
        /// Int-keyed jackpot key data, one PersonalJackpotKeysDto per key.
        /// </summary>
        Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
        int[] JackpotIconIds { get; }
        /// <summary>
        /// Jackpot icon ids appear both as a flat array and as an int-to-string mapping.
        /// </summary>
        Dictionary<int, string> JackpotIconIdsMapping { get; }

        /// <summary>
        /// Key - index, Value - icon Id.
        /// </summary>
        Dictionary<int, int> IconIndexFastCashJackpots { get; }
    }
}
