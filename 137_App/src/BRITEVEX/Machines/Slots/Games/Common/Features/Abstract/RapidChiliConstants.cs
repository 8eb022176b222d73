// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.RapidChiliConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class RapidChiliConstants
    {
        public static int AmountReelsOnGameField { get; set; }
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static int EnginesCount { get; set; }
        public static int[] FakeIconsIds { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static global::System.Collections.Generic.KeyValuePair<int, int[]>[] FakeWildReelsMapping { get; set; }
        public static int FirstNumberRapidFireIconId { get; set; }
        public static string FlyChiliSoundId { get; set; }
        public static int[] FlyIconIndexes { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, string> FsBonusTypeByMachineId { get; set; }
        public static int[] FsGameFields { get; set; }
        public static int[] GameFields { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static dynamic JackpotAnimIds { get; set; }
        public static string JackpotPanelAnimationFeatureId { get; set; }
        public static string JackpotWinAnimForBonusPattern { get; set; }
        public static string JackpotWinAnimForFreeSpinPattern { get; set; }
        public static string JackpotWinAnimForRegularSpinPattern { get; set; }
        public static dynamic LogoAnimationDown { get; set; }
        public static dynamic LogoAnimationUp { get; set; }
        public static int MinRapidIconCounterForWinAnim { get; set; }
        public static int MinRapidIconCounterForWinAnimVibration { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, string> PickBonusTypeByMachineId { get; set; }
        public static dynamic RapidFireFeatureHolderBaseGameId { get; set; }
        public static dynamic RapidFireFeatureHolderFreeSpId { get; set; }
        public static string RapidFireFeatureId { get; set; }
        public static int RapidFireIconId { get; set; }
        public static string RapidFireResourcePath { get; set; }
        public static string RapidFireSoundId { get; set; }
        public static dynamic RapidIconPattern { get; set; }
        public static dynamic SlotParams { get; set; }
        public static global::System.Collections.Generic.KeyValuePair<int, string>[] WildCounterByFreeSpinMode { get; set; }
        public static string WildIconAnimSoundId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
