// Stand-in written from the program's callers: Machines.Slots.Components.Actions.Stop.SingleReelStopAction is used here but not held by this program.

namespace Machines.Slots.Components.Actions.Stop
{
    public partial class SingleReelStopAction
    {
        public SingleReelStopAction() { }
        public SingleReelStopAction(dynamic engine, int reel, global::System.Collections.Generic.List<int> arg2, dynamic delay, dynamic showAnticipator, global::ReelsEngine.BaseGame.Config.AnticipationConfig anticipationConfig, dynamic addAccelerationFromNextReel, dynamic sounds, dynamic anticipatorActivators) { }
    }
}
