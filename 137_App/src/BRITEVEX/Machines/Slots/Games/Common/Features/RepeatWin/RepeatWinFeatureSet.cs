// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin.RepeatWinFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin
{
    public partial class RepeatWinFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public override string Id => CommonConstants.RepeatWinFeatureId;
        public RepeatWinFeatureSet() { }
        public RepeatWinFeatureSet(int arg0, string arg1, string arg2, string arg3, int arg4, string arg5) { }
    }
}
