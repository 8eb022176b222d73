// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsConstants
    {
        /// <summary>
        /// Typed dynamic, as are FiveInRowExcludedIcons, JackpotAnticipationResourcePaths,
        /// SlotParams and SyncedReels, so member access on them is bound at run time and a wrong
        /// member name fails only when that code runs.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static dynamic FiveInRowExcludedIcons { get; set; }
        /// <summary>
        /// Same int[] shape that the GlamorousDiamondsReplacer constructor takes and keeps as its
        /// FsGameFields.
        /// </summary>
        public static int[] FsGameFields { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> GameFieldGeometry { get; set; }
        public static dynamic JackpotAnticipationResourcePaths { get; set; }
        /// <summary>
        /// Matches the last parameter of the GlamorousDiamondsJackpotWinAnticipationFeatureSet
        /// constructor; being static and settable, every reader sees the value set last.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping[] ReelMapping { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic SyncedReels { get; set; }
    }
}
