// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public partial class CurrentResponse
    {
        public static dynamic FreeSpins { get; set; }
        public static bool IsBonus { get; set; }
        public static bool IsScatter { get; set; }
        public static dynamic Progressive { get; set; }
        public static dynamic Spin { get; set; }
    }
}
