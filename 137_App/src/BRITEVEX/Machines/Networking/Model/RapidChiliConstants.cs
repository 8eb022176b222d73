// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.RapidChiliConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class RapidChiliConstants
    {
        public static string BonusGameFeatureIdentifier { get; set; }
        public static global::System.Collections.Generic.IReadOnlyList<int> FakeIconsIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, string> FsBonusTypeByMachineId { get; set; }
        public static string JackpotPanelAnimationFeatureId { get; set; }
        public static string JackpotWinAnimForBonusPattern { get; set; }
        public static int MysteryIconId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.DestinationWithProbability[] MysterySymbolsReplaceBaseProbabilities { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.DestinationWithProbability[] MysterySymbolsReplaceFsProbabilities { get; set; }
        public static dynamic PickBonusTypeByMachineId { get; set; }
        public static string RapidFireFeatureId { get; set; }
        public static string TryRestorePersoalJackpotBonusGame { get; set; }
    }
}
