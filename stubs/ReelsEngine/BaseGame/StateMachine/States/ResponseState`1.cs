// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.ResponseState is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class ResponseState<T>
    {
        public virtual void AddTransition(dynamic respinTransition) { }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public event global::System.Action Entered;
        public event global::System.Action Entering;
        public event global::System.Action Exited;
        public event global::System.Action<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> ParamedEntered;
        public event global::System.Action<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> ParamedExited;
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
    }
}
