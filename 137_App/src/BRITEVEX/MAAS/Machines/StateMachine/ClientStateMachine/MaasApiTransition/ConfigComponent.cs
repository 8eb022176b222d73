// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition.ConfigComponent is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition
{
    public partial class ConfigComponent
    {
        public static dynamic ReelConfigs { get; set; }
    }
}
