// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.SlotConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class SlotConstants
    {
        public static dynamic DataBuilderKeys { get; set; }
    }
}
