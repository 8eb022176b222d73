// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.MakeRequest is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class MakeRequest<T>
    {
        public MakeRequest() { }
        public virtual void AddTransition(dynamic respinToRegularSpin) { }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public event global::System.Action Entered;
        public MakeRequest(dynamic stm, dynamic responseHolder, string arg2) { }
        public event global::System.Action<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> ParamedEntered;
        public event global::System.Action<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> ParamedExited;
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
    }
}
