// Stand-in written from the program's callers: Machines.Slots.Components.Actions.FreeFall.StopReelAction is used here but not held by this program.

namespace Machines.Slots.Components.Actions.FreeFall
{
    public partial class StopReelAction
    {
        public StopReelAction() { }
        public StopReelAction(dynamic arg0, int reelIdx, dynamic arg2, dynamic arg3, dynamic arg4) { }
    }
}
