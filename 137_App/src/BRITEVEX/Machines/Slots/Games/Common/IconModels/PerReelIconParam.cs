// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconModels.PerReelIconParam is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconModels
{
    public partial class PerReelIconParam
    {
        public PerReelIconParam() { }
        public PerReelIconParam(int regularScatterIconIndex, string regularScatterIconGraphicsId, string empty, int[] fiveReelsArray) { }
        public PerReelIconParam(int arg0, string arg1, string empty, int arg3, int arg4, int arg5, int arg6, int arg7) { }
    }
}
