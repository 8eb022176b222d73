// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Respin.RespinUtils is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Respin
{
    public partial class RespinUtils
    {
        public static bool IsRespin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx r) => default;
    }
}
