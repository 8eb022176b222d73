// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CurrentResponse
    {
        /// <summary>
        /// Every member here is static. A value set by one caller is seen by every other caller in
        /// the process until something overwrites it. The dynamic members are bound only at run
        /// time, so a wrong member access on them fails when it runs, not when it compiles.
        /// </summary>
        public static bool Bonus { get; set; }
        public static dynamic FeatureStates { get; set; }
        public static dynamic FeaturesTrigger { get; set; }
        public static int FreeSpinModeId { get; set; }
        public static dynamic FreeSpins { get; set; }
        public static int FreeSpinsAmount { get; set; }
        public static int FreeSpinsWon { get; set; }
        public static dynamic Icons { get; set; }
        public static dynamic InitialFsWinAmount { get; set; }
        public static bool IsBonus { get; set; }
        public static bool IsScatter { get; set; }
        public static dynamic Progressive { get; set; }
        public static dynamic Respin { get; set; }
        public static dynamic Spin { get; set; }
        public static int TotalFreeSpins { get; set; }
        public static dynamic ViewReels { get; set; }
    }
}
