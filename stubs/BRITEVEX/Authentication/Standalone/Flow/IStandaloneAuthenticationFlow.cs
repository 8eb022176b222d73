// Stand-in for BRITEVEX.Authentication.Standalone.Flow.IStandaloneAuthenticationFlow, which 034's
// StandaloneAuthenticationFlow implements: the guest (device) sign-in, a target flow that callers (033's legacy flow,
// 066's migration) run without a registration service of their own.
using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.Standalone.Flow
{
    public interface IStandaloneAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
