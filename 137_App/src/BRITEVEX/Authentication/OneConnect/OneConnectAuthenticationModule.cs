using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication.OneConnect
{
    /// <summary>
    /// The OneConnect sign-in's services, which 068's OneConnect adapter composes (its flow, named
    /// "one-auth-flow-service", and the OneConnect connect flow). The OneConnect register and connect calls are
    /// in no part of the tree, so there is nothing to register yet: the adapter's flow resolves once they come.
    /// </summary>
    public class OneConnectAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
        }
    }
}
