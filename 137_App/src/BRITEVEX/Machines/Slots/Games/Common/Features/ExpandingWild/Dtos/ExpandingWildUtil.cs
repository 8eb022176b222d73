// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos.ExpandingWildUtil is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos
{
    public partial class ExpandingWildUtil
    {
        public static dynamic GetExpandedInfos(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, int arg1) => default;
    }
}
