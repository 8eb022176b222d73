// Registers 064's StandModeResourceVersionHelper, which the machine's root controller resolves (in offline stand mode)
// to find whether a game's package is in the program's remote resources directory; nothing else registers it.
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using Core.Storage;

namespace BRITEVEX.Machine.SSFF
{
    public class StandModeResourceVersionHelperModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StandModeResourceVersionHelper>()
                .WithParameter(ResolvedParameter.ForNamed<IDirectory>("RemoteResourcesDirectory"));
        }
    }
}
