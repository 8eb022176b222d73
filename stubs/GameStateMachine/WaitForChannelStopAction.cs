// Stand-in written from the program's callers: GameStateMachine.WaitForChannelStopAction is used here but not held by this program.

namespace GameStateMachine
{
    public partial class WaitForChannelStopAction
    {
        public WaitForChannelStopAction() { }
        public WaitForChannelStopAction(string arg0, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable arg1) { }
    }
}
