// Stand-in for BRITEVEX.Authentication.Standalone.Connect.Flow (IStandaloneConnectFlow, IStandaloneForceConnectFlow),
// which 034's StandaloneConnectFlow and StandaloneForceConnectFlow implement: link the device's guest account to the
// signed-in account, plainly or by force.
using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.Standalone.Connect.Flow
{
    public interface IStandaloneConnectFlow : ITargetConnectFlow
    {
    }

    public interface IStandaloneForceConnectFlow : ITargetConnectFlow
    {
    }
}
