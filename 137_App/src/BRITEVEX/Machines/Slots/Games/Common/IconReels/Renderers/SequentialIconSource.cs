// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.SequentialIconSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class SequentialIconSource
    {
        public SequentialIconSource() { }
        public SequentialIconSource(global::Monosyne.Size iconSize, dynamic iconModel, int[][] iconsToRotate) { }
    }
}
