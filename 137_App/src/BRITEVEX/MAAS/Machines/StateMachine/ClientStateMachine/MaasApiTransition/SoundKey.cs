// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition.SoundKey is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition
{
    public partial class SoundKey
    {
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Play() => default;
    }
}
