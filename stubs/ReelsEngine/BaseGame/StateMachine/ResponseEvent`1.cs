// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.ResponseEvent is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class ResponseEvent<T>
    {
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx Response { get; set; }
    }
}
