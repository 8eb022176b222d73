/*
 * Holds the fixed data for game 528: grid and symbol settings, the win mapping, fake reels, reel
 * syncing, icon replacement lists, personal jackpot keys, anticipation rules and icon sounds. The
 * constructor fills every get-only property once, and SlotComponents528.Configure reads them to
 * set up its components. The two static id lists are shared. The wide ids go to the wide-icon reel
 * in the fake-reel enumerator and to replacement before free spins. The regular ids go to the
 * other reels and to replacement after free spins.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using SF.Common.Screen;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using RulesConfig = BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using ReelsConfig = BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.MAAS.Machines.Games.Game528.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Games.Common.Sound;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using ReelsEngine;

namespace BRITEVEX.MAAS.Machines.Games.Game528
{
    public class PussInShoesConfiguration : ISlotsComponents528Configuration
    {
        /// <summary>
        /// These are ids 23 to 34, and all of them also appear in the SlotParams symbol list below,
        /// which covers 21 to 34.
        /// </summary>
        private static readonly IReadOnlyList<int> WideIconIds = new[] { 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };
        /// <summary>
        /// These are ids 3 to 14, used as filler on every reel except the wide-icon reel and for
        /// replacement after free spins.
        /// </summary>
        private static readonly IReadOnlyList<int> RegularIconIds = new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
        /// <summary>
        /// Reel 1 is the wide-icon reel. Reels 2 and 3 are synced to it below, and reels 1 to 3 are
        /// the ones listed for correction.
        /// </summary>
        private const int ReelWithWideIconsIndexConst = 1;

        public PussInShoesConfiguration() 
        {
            // Scatter id 1 is passed into SlotParams and is also the target icon of the first
            // anticipation config.
            ScatterIcons = new List<int>() { 1 };
            // The list has fourteen symbols, ids 21 to 34, each built with the same two further
            // values.
            SlotParams = new SlotParams(3, 5, null, ScatterIcons, null, new List<Symbol>
            {
                new Symbol(21, 1, 3),
                new Symbol(22, 1, 3),
                new Symbol(23, 1, 3),
                new Symbol(24, 1, 3),
                new Symbol(25, 1, 3),
                new Symbol(26, 1, 3),
                new Symbol(27, 1, 3),
                new Symbol(28, 1, 3),
                new Symbol(29, 1, 3),
                new Symbol(30, 1, 3),
                new Symbol(31, 1, 3),
                new Symbol(32, 1, 3),
                new Symbol(33, 1, 3),
                new Symbol(34, 1, 3)
            });
            // This single mapping is used twice: SlotComponents528 passes element 0 to the reel
            // engine config and the whole array to the win-line feature set. Its 243 is written
            // again as a literal for the bottom panel presenter, so changing one does not change
            // the other.
            WinLinesMapping = new WinLinesMapping[]
            {
                new WinLinesMapping(1, 243)
            };
            // This equals the highest icon id used in this configuration, 34, and is passed to the
            // SymbolIconModelFactory.
            TotalIconsAmount = 34;
            // These pairs go to MappedIconModelFactory. Each key occurs once, and ids without a
            // pair, such as 9, get no entry.
            IconSoundMapping = new KeyValuePair<int, int>[]
            {
                new KeyValuePair<int, int>(4, 2),
                new KeyValuePair<int, int>(5, 2),
                new KeyValuePair<int, int>(6, 2),
                new KeyValuePair<int, int>(7, 2),
                new KeyValuePair<int, int>(8, 9),
                new KeyValuePair<int, int>(10, 9),
                new KeyValuePair<int, int>(11, 9),
                new KeyValuePair<int, int>(12, 9),
                new KeyValuePair<int, int>(13, 9),
                new KeyValuePair<int, int>(14, 3)
            };
            // One config serves both regular and free-spin reels because the two mode flags are
            // combined with |. The reel order rule is the inverted one.
            FakeReelsConfigs = new IFakeReelsConfig[]
            {
                new FakeReelsConfig(
                    new ReelsConfig.DefaultReelsConfigProvider(new ReelsConfig.InvertedReelsOrderRule()),
                    new RulesConfig.DefaultRulesConfigProvider(),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder(),
                    RulesConfig.ReelsModeType.Regular | RulesConfig.ReelsModeType.FreeSpin,
                    new PussInShoesIconEnumeratorProvider(RegularIconIds, WideIconIds, ReelWithWideIconsIndexConst),
                    new FakeReelModeTypeSelector(
                        FakeReelModeTypeSelector.EmptyModifier,
                        FakeReelModeTypeSelector.EmptyModifier)
                )
            };
            // Reels 2 and 3 both follow reel 1. This list goes to
            // FreeSpinSyncedReelsActionDataBuilderComponent.
            SyncedReels = new List<SyncedReel>
            {
                new SyncedReel
                {
                    ReelNumber = 2,
                    SyncedToReelNumber = 1
                },
                new SyncedReel
                {
                    ReelNumber = 3,
                    SyncedToReelNumber = 1
                }
            };
            // Before free spins the corrector uses the wide ids and after them the regular ids.
            // These match the lists the enumerator provider uses for reel 1 and for the other
            // reels.
            IconIdsForReplacementBeforeFs = WideIconIds;
            IconIdsForReplacementAfterFs = RegularIconIds;
            ReelWithWideIconsIndex = ReelWithWideIconsIndexConst;
            // These are reels 1 to 3: the wide-icon reel and the two reels synced to it.
            ReelsForCorrection = new List<int>() { 1, 2, 3 };
            // The dictionary is keyed by machine ids 528 and 11528. The same instance goes to
            // PersonalJackpotsComponent and to the show-popup command builder.
            PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
            {
                {
                    528, new PersonalJackpotKeysDto(
                        "PussInFancyShoes",
                        "PussInFancyShoes",
                        "PussInFancyShoes_",
                        "ps")
                },
                {
                    11528, new PersonalJackpotKeysDto(
                        "PussInFancyShoesSlotoquest",
                        "PussInFancyShoesSlotoquest",
                        "PussInFancyShoesSlotoquest_",
                        "ps")
                }
            };
            // There are two anticipators on game field 0. Anticipator 0 watches scatter icon 1
            // with priority 1, and anticipator 1 watches icon 14 with priority 0. Both need only
            // one icon, and the presenter in SlotComponents528 is built for exactly these ids, 0
            // and 1.
            AnticipationConfigs = new AnticipationBaseTypeConfig[]
            {
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = new List<int>
                    {
                        1
                    },
                    PossibleIconsAmountPerReels = new List<int>
                    {
                        3,
                        3,
                        3,
                        3,
                        3
                    },
                    Priority = 1,
                    GameFieldId = 0,
                    AnticipatorId = 0,
                    IconsNumForWin = 1,
                    IconsMinNumForAnticipation = 1
                },
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = new List<int>
                    {
                        14
                    },
                    PossibleIconsAmountPerReels = new List<int>
                    {
                        3,
                        3,
                        3,
                        3,
                        3
                    },
                    Priority = 0,
                    GameFieldId = 0,
                    AnticipatorId = 1,
                    IconsNumForWin = 1,
                    IconsMinNumForAnticipation = 1
                }
            };
            // This single geometry entry is for field 0 with 5 reels, matching the five entries of
            // 3 in each PossibleIconsAmountPerReels list.
            AnticipationGameFieldsGeometryList = new List<GameFieldGeometryModel>
            {
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 0,
                    ReelsAmount = 5
                }
            };
        }
        
        /// <summary>
        /// The properties are get-only and assigned only in the constructor. The List and
        /// Dictionary values can still be changed through the references they return.
        /// </summary>
        public IReadOnlyList<int> ScatterIcons { get; }
        public SlotParams SlotParams { get; }
        public WinLinesMapping[] WinLinesMapping { get; }
        public IFakeReelsConfig[] FakeReelsConfigs { get; }
        public List<SyncedReel> SyncedReels { get; }
        public IReadOnlyList<int> IconIdsForReplacementBeforeFs { get; }
        public IReadOnlyList<int> IconIdsForReplacementAfterFs { get; }
        public IReadOnlyList<int> ReelsForCorrection { get; }
        public int ReelWithWideIconsIndex { get; }
        public Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
        public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        public List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }
        public int TotalIconsAmount { get; }
        public KeyValuePair<int, int>[] IconSoundMapping { get; }
    }
}
