// Stand-in for the framework's module contract as some bootstrappers name it (BRITEVEX.AutofacExtensions.Bootstrap):
// the same contract as BRITEVEX.AutofacExtensions.IModuleBootstrapper, so the start registers these modules too.
namespace BRITEVEX.AutofacExtensions.Bootstrap
{
    public interface IModuleBootstrapper : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
    }
}
