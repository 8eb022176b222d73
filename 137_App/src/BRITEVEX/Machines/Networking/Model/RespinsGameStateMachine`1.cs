// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.RespinsGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class RespinsGameStateMachine<T>
    {
        public RespinsGameStateMachine() { }
        public virtual global::Monosyne.Fsm.BaseState BeginFreeSpins { get; set; }
        public virtual global::Monosyne.Fsm.BaseState BeginRespins { get; set; }
        protected virtual void CreateTransitions() { }
        public virtual global::Monosyne.Fsm.BaseState EndOfRespins { get; set; }
        public virtual dynamic EndRespinsToEndFreeSpin { get; set; }
        public virtual dynamic EndRespinsToFreeSpin { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Idle { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Respins { get; set; }
        public RespinsGameStateMachine(dynamic game, global::Monosyne.IFramePulse pulse, dynamic spinRequestor) { }
        public virtual global::Monosyne.Fsm.BaseState RespinsRecovery { get; set; }
        public virtual dynamic RespinsRecoveryToRespin { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Stopping { get; set; }
    }
}
