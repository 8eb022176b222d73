// Stand-in written from the program's callers: Monosyne.Fsm.AbstractTransition is used here but not held by this program.

namespace Monosyne.Fsm
{
    public partial class AbstractTransition
    {
        public virtual dynamic Action { get; set; }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
        public event global::System.Action<global::Monosyne.Events.Event> Triggered;
    }
}
