/*
 * Registers the plain legacy flow under a private name, and registers the session-tracking flow as
 * the default interface implementation with that named flow injected as its inner flow.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Legacy.Flow;

namespace BRITEVEX.Authentication.Legacy.Bootstrapper
{
    public class LegacyAuthenticationModule : IModuleBootstrapper
    {
        private const string LegacyAuthenticationFlowName = "legacy-auth-flow";

        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<LegacyAuthenticationFlow>()
                .Named<ILegacyAuthenticationFlow>(LegacyAuthenticationFlowName);
            // Without the named parameter, the inner flow would resolve back to this same
            // registration, which is circular.
            builder
                .RegisterType<SessionTrackingAuthenticationFlow>()
                .As<ILegacyAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<ILegacyAuthenticationFlow>(LegacyAuthenticationFlowName));
        }
    }
}
