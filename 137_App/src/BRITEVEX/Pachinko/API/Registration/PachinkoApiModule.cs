using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Pachinko.API.Tooltip;

namespace BRITEVEX.Pachinko.API.Registration
{
    /// <summary>
    /// 085's pin tooltip as the pachinko pins take it (PachinkoPinTooltip.Factory); the pin that makes one
    /// disposes it. 125's PachinkoModule registers the same once it is in the build; this module goes then.
    /// </summary>
    public class PachinkoApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PachinkoPinTooltip>().As<IPachinkoPinTooltip>().ExternallyOwned();
        }
    }
}
