using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Games.Game502.Slot.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.PowerUp.API.Contract;

namespace BRITEVEX.Machines.Games.Game502
{
    /// <summary>
    /// Configuration contract for game 502, covering reels, icon sets, jackpots, coin grab,
    /// missions and power ups.
    /// </summary>
    public interface ISlotComponents502Configuration
    {
        #region Slot params
        
        /// <summary>
        /// Maximum icons count
        /// </summary>
        int MaxIconsCount { get; }

        /// <summary>
        /// Current slot params
        /// </summary>
        SlotParams SlotParams { get; }

        /// <summary>
        /// Win line layout for this slot.
        /// </summary>
        WinLinesMapping[] WinLinesMapping { get; }

        /// <summary>
        /// One fake reels config per configured entry.
        /// </summary>
        IFakeReelsConfig[] FakeReelsConfig { get; }

        /// <summary>
        /// Custom sound actions keyed by string id; a new dictionary may be returned on each call.
        /// </summary>
        Dictionary<string, SoundActionConfig> GetCustomSoundConfig();

        #endregion

        #region IconsSets
        
        /// <summary>
        /// Id of the repeat win text node in free spins popup
        /// </summary>
        string FreeSpinsPoupupRepeatWinTextNode { get; }

        /// <summary>
        /// Id of the progressive universal feature for displaying chips in popups
        /// </summary>
        int FreeSpinsPopupProgressiveFeatureId { get; }

        /// <summary>
        /// Max amount of chips in the map progress feature
        /// </summary>
        int MaxMapProgressChipNodes { get; }

        /// <summary>
        /// Ids of special icons that have sounds
        /// </summary>
        int[] SpecialIconsWithSounds { get; }

        /// <summary>
        /// Id of the Text node in steering Item with Left Id.
        /// </summary>
        string FreeSpinsCounterTextLeftNodeId { get; }

        /// <summary>
        /// Channel for change engine
        /// </summary>
        string ChangeEngineForSweetToothEvent { get; }

        /// <summary>
        /// Id of the Text node in steering Item with Right Id.
        /// </summary>
        string FreeSpinsCounterTextRightNodeId { get; }

        /// <summary>
        /// Sweet tooth open message type
        /// </summary>
        string SweetToothTopic { get; }

        /// <summary>
        /// Event for average bet on info board
        /// </summary>
        string SweetToothAverageBetForInfoBoardEvent { get; }

        /// <summary>
        /// Sweet tooth CoinValue message type
        /// </summary>
        string SweetToothCoinValueTopic { get; }

        /// <summary>
        /// Event for sweet tooth coin value
        /// </summary>
        string SweetToothCoinValueEvent { get; }

        /// <summary>
        /// Coin grab progress update event
        /// </summary>
        string CoinGrabProgressUpdate { get; }
        
        /// <summary>
        /// Event for show sweet tooth panel
        /// </summary>
        string SweetToothShowInfoBoardEvent { get; }

        /// <summary>
        /// Default animation state id
        /// </summary>
        string AnimDefaultState { get; }

        /// <summary>
        /// Id of popup text panel used during repeated scenes.
        /// </summary>
        string RepeatWinNode { get; }

        /// <summary>
        /// Additional information for repeat win features
        /// </summary>
        Dictionary<string, string> RepeatWinFeatureData { get; }

        /// <summary>
        /// Id of repeat win feature
        /// </summary>
        int RepeatWinFeatureId { get; }

        /// <summary>
        /// Max indicators count
        /// </summary>
        int RepeatWinMaxIndicators { get; }

        /// <summary>
        /// Mystery icon ids on the fake reels that source icons are turned into; read alongside
        /// FakeReelsMysteryIconSource.
        /// </summary>
        IReadOnlyList<int> FakeReelsMysteryIconTarget { get; }
        
        /// <summary>
        /// Mystery icon ids on the fake reels that are replaced.
        /// </summary>
        IReadOnlyList<int> FakeReelsMysteryIconSource { get; }
        
        /// <summary>
        /// Chip icon ids whose value carries the total multiplier.
        /// </summary>
        List<int> ChipsIdsWithTotalMultipliers { get; }
        
        /// <summary>
        /// Sticky icons on steering from binded bonus
        /// </summary>
        List<int> SilverStickyIconIds { get; }

        /// <summary>
        /// SegmentationId progressive bar feature
        /// </summary>
        string ProgressiveBarSegmentationId { get; }

        /// <summary>
        /// Id of repeat win feature in 'choose free spins' popup
        /// </summary>
        string RepeatWinIconsFeatureSetId { get; }

        /// <summary>
        /// Id of repeat win animation in 'choose free spins' popup
        /// </summary>
        string RepeatWinIconsAnimationId { get; }
            
        /// <summary>
        /// Path to the animation of repeat win in 'choose free spins' popup
        /// </summary>
        string RepeatWinIconsResourcePath { get; }

        /// <summary>
        /// Id of the text node in steering Item with Left Id.
        /// </summary>
        string FreeSpinIndicatorAnimLeftNodeId { get; }
        
        /// <summary>
        /// Id of the text node in steering Item with Right Id.
        /// </summary>
        string FreeSpinIndicatorAnimRightNodeId { get; }

        /// <summary>
        /// Id of the additional animation panel(used in sounds setup)
        /// </summary>
        string AdditionalAnimationPanelId { get; }

        /// <summary>
        /// Id for invest wild feature.
        /// </summary>
        string WildIconsFeatureSetId { get; }

        /// <summary>
        /// Icons on the general win line.
        /// </summary>
        int[] IconsOnGeneralWinLine { get; }

        /// <summary>
        /// Message types of external bonus game
        /// </summary>
        string[] BonusGameMessageTypes { get; }
        
        /// <summary>
        /// Message type to call MissionWheel
        /// </summary>
        string MissionWheelMessageType { get; }

        /// <summary>
        /// Sweet tooth init progress
        /// </summary>
        string InitSweetToothFactoryMainProgress { get; }
        
        /// <summary>
        /// Sweet tooth change progress
        /// </summary>
        string UpdateSweetToothFactoryMainProgress { get; }

        /// <summary>
        /// Mission wheel starts right after Base game, not on CollectBonus screen.
        /// Thus cheking CollectBonus screen prematurly fires for updating chips
        /// from chipsProgress info from CollectBonus.
        /// For skip mission mode is required update only after bonus game was finished.
        /// </summary>
        string UpdateSweetToothFactoryMainProgressForSkipMission { get; }

        /// <summary>
        /// Prize wheel game id
        /// </summary>
        string PrizeWheelGameId { get; }

        /// <summary>
        /// Mission wheel game id
        /// </summary>
        string MissionWheelGameId { get; }

        /// <summary>
        /// External bonus game channel
        /// </summary>
        string ExternalBonusGameChannelId { get; }

        /// <summary>
        /// A single silver sticky icon id, next to the SilverStickyIconIds list.
        /// </summary>
        int SilverStickyIconId { get; }

        /// <summary>
        /// Indexes of FastCash icons during regular spin
        /// </summary>
        int[] FastCashIconRegularIndexes { get; }

        /// <summary>
        /// Ordinary indexes of FastCash icons
        /// </summary>
        int[] FastCashIconIndexes { get; }

        /// <summary>
        /// Indexes of FastCash icons during ReSpin
        /// </summary>
        int[] FastCashIconRespinIndexes { get; }

        /// <summary>
        /// Indexes of FastCash icons during ReSpin on fakeReels
        /// </summary>
        int[] FastCashIconFakeReelsRespinIndexes { get; }

        /// <summary>
        /// Indexes of FastCash icons which need to change the text (on fake reels)
        /// </summary>
        int[] FastCashIconFakeReelsChangeTextIndexes { get; }

        /// <summary>
        /// Target icon replace on regular spin
        /// </summary>
        int[] RegularSpinTargetIconReplace { get; }

        /// <summary>
        /// Target icon replace on respin
        /// </summary>
        int[] ReSpinTargetIconReplace { get; }

        /// <summary>
        /// Source icon replace on regular spin
        /// </summary>
        int[][] RegularSpinSourceIconReplace { get; }

        /// <summary>
        /// Source icon replace on respin
        /// </summary>
        int[][] ReSpinSourceIconReplace { get; }

        /// <summary>
        /// Fake reel icon drawn using FakeIconProbabilities.
        /// </summary>
        int FakeIconId { get; }
        /// <summary>
        /// Delay before jackpot popups are shown.
        /// </summary>
        int DelayBeforeShowJackpotPopups { get; }
        /// <summary>
        /// Icon ids available per engine; the outer index is the engine.
        /// </summary>
        int[][] IconIdsPerEngine { get; }
        /// <summary>
        /// Probabilities applied to fake icon selection.
        /// </summary>
        double[] FakeIconProbabilities { get; }
        /// <summary>
        /// High and low icon ids used in fast cash replacement.
        /// </summary>
        int[] HiLowIconIds { get; }
        /// <summary>
        /// Cash slot context for the Sweet Tooth slots.
        /// </summary>
        CashSlotContext SweetToothSlotsContext { get; }
        
        /// <summary>
        /// Detect wild x2 id.
        /// </summary>
        int WildX2DetectIconId { get; }

        /// <summary>
        /// Detect wild x2 id in free spins.
        /// </summary>
        int WildX2FSDetectIconId { get; }

        /// <summary>
        /// Detect wild x3 id.
        /// </summary>
        int WildX3DetectIconId { get; }

        /// <summary>
        /// Detect wild x3 id in free spins.
        /// </summary>
        int WildX3FSDetectIconId { get; }

        /// <summary>
        /// Wild x2 id.
        /// </summary>
        int WildX2ReplaceIconId { get; }

        /// <summary>
        /// Wild x3 id.
        /// </summary>
        int WildX3ReplaceIconId { get; }

        /// <summary>
        /// Minor jackpots count.
        /// </summary>
        int MinorJpProgress { get; }

        /// <summary>
        /// Major jackpots count.
        /// </summary>
        int MajorJpProgress { get; }

        /// <summary>
        /// Grand jackpots count.
        /// </summary>
        int GrandJpProgress { get; }

        /// <summary>
        /// Low icons ids.
        /// </summary>
        int[] LowIconsIds { get; }

        /// <summary>
        /// High icons ids.
        /// </summary>
        int[] HighIconsIds { get; }

        /// <summary>
        /// Wild icons ids.
        /// </summary>
        int[] WildsInCoinGrab { get; }

        /// <summary>
        /// Low icons ids.
        /// </summary>
        int[] LowIconsIdsInCoinGrab { get; }

        /// <summary>
        /// High icons ids.
        /// </summary>
        int[] HighIconsIdsInCoinGrab { get; }

        /// <summary>
        /// Comparers Info
        /// </summary>
        GroupsIconComparerInfo[] IconComparerInfos { get; }

        /// <summary>
        /// Free spins element state names mapped to integer values.
        /// </summary>
        Dictionary<string, int> FreeSpinsElementsStateNames { get; }
        /// <summary>
        /// Resource path of the coin grab win popup.
        /// </summary>
        string WinCoinGrabPopupPath { get; }
        /// <summary>
        /// Resource path of the coin grab welcome popup.
        /// </summary>
        string WelcomeCoinGrabPopupPath { get; }
        /// <summary>
        /// Resource path of a separate welcome popup variant for coin grab.
        /// </summary>
        string Welcome15ThCoinGrabPopupPath { get; }

        /// <summary>
        /// Key - machine Id, Value - machine jackpot keys info
        /// </summary>
        Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
        /// <summary>
        /// Anticipation setups, read together with AnticipationGameFieldsGeometryList.
        /// </summary>
        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        /// <summary>
        /// Geometry of the game fields used for anticipation.
        /// </summary>
        List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }
        /// <summary>
        /// Icon ids mapped to arrays of row values.
        /// </summary>
        Dictionary<int, int[]> IconsRows { get; }

        #endregion

        #region Jackpot

        /// <summary>
        /// Ids of the minor, major and grand jackpots, also used as keys for the anticipation
        /// paths.
        /// </summary>
        int MinorJackpotId { get; }
        int MajorJackpotId { get; }
        int GrandJackpotId { get; }

        /// <summary>
        /// Anticipation resource paths, one for each jackpot tier.
        /// </summary>
        string MinorJackpotAnticipationResourcePath { get; }
        string MajorJackpotAnticipationResourcePath { get; }
        string GrandJackpotAnticipationResourcePath { get; }
        /// <summary>
        /// Keys for the combination win amount and amounts, and for respin mode.
        /// </summary>
        string CombinationWinAmount { get; }
        string CombinationAmounts { get; }
        string RespinMode { get; }

        /// <summary>
        /// Anticipation resource path looked up by jackpot id.
        /// </summary>
        Dictionary<int, string> JackpotAnticipationResourcePaths { get; }
        /// <summary>
        /// Upper bound on jackpot items restored.
        /// </summary>
        int MaxJackpotRestoringItems { get; }

        /// <summary>
        /// Icon ids that trigger detection.
        /// </summary>
        int[] DetectIconsIds { get; }

        /// <summary>
        /// Builder configurations for icon replacement.
        /// </summary>
        IconReplacementBuilderConfiguration[] ChangeIconIds { get; }

        /// <summary>
        /// Icon ids for jackpots. It may differ between game modes.
        /// </summary>
        int[] JackpotIds { get; }

        #endregion

        #region Coin grab

        /// <summary>
        /// Defines how much coins player must gather on one coin grab round.
        /// </summary>
        int CoinGrabProgression { get; }

        /// <summary>
        /// Total count of chips nodes under the 'ChipsCollection' holder in MegaInfoBoard.
        /// </summary>
        int MaxChipsNodes { get; }

        /// <summary>
        /// Open coin grab panel topic.
        /// </summary>
        string SweetToothCoinGrabTopic { get; }

        /// <summary>
        /// Open coin grab panel event.
        /// </summary>
        string SweetToothCoinGrabEvent { get; }

        /// <summary>
        /// End coin grab panel topic.
        /// </summary>
        string SweetToothCoinGrabFinishTopic { get; }

        /// <summary>
        /// End coin grab panel event.
        /// </summary>
        string SweetToothFinishCoinGrabEvent { get; }

        /// <summary>
        /// Open bonus game panel by topic.
        /// </summary>
        string SweetToothStartBonusGameTopic { get; }

        /// <summary>
        /// Open bonus game panel event.
        /// </summary>
        string SweetToothStartBonusGameEvent { get; }
        /// <summary>
        /// Notification carrying the average bet for the coin grab factory.
        /// </summary>
        string SweetToothFactoryCoinGrabAverageBetNotification { get; }

        /// <summary>
        /// Game field ids.
        /// </summary>
        int[] GameFields { get; }

        /// <summary>
        /// Message id sent when coin grab progression ends.
        /// </summary>
        string EndCoinGrabProgressionMessageId { get; }

        /// <summary>
        /// Resource path of the coin grab info board.
        /// </summary>
        string CoinGrabInfoBoardPath { get; }

        #endregion

        #region Missions

        /// <summary>
        /// Missions segmentation channel.
        /// </summary>
        string MissionChannelId { get; }
        /// <summary>
        /// Keys that read the mission id, spin limit and goal limit from mission data.
        /// </summary>
        string MissionIdKey { get; }
        string SpinLimitKey { get; }
        string GoalLimitKey { get; }

        /// <summary>
        /// Holder Id for mission message.
        /// </summary>
        string MissionPanelNodeId { get; }
        /// <summary>
        /// Animation states of the mission panel: show, anim and static.
        /// </summary>
        string MissionPanelShowStateId { get; }
        string MissionPanelAnimStateId { get; }
        string MissionPanelStaticStateId { get; }
        /// <summary>
        /// Node that plays the mission sound.
        /// </summary>
        string MissionSoundNodeId { get; }
        /// <summary>
        /// Mission id for collecting wilds.
        /// </summary>
        int CollectWildsMissionId { get; }
        
        #endregion
        #region Power up

        /// <summary>
        /// Power up settings, with the container ids for its button and visibility.
        /// </summary>
        IPowerUpConfiguration PowerUpConfiguration { get; }

        string PowerUpButtonContainerId { get; }
        string PowerUpVisibilityContainerId { get; }

        #endregion

        /// <summary>
        /// Event that disposes the jackpot panel.
        /// </summary>
        string DisposeJackpotPanelEvent { get; }

        /// <summary>
        /// Extra info for the personal jackpot panel.
        /// </summary>
        IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo { get; }

        /// <summary>
        /// Events sent at the start and end of a power up.
        /// </summary>
        string SweetToothStartPowerUpEvent { get; }
        string SweetToothEndPowerUpEvent { get; }
    }
}
