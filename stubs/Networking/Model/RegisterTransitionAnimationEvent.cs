// Stand-in written from the program's callers: Networking.Model.RegisterTransitionAnimationEvent is used here but not held by this program.

namespace Networking.Model
{
    public partial class RegisterTransitionAnimationEvent
    {
        public RegisterTransitionAnimationEvent() { }
        public RegisterTransitionAnimationEvent(string arg0, string arg1, global::System.Action arg2) { }
    }
}
