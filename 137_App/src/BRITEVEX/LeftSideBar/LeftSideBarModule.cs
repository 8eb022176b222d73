using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.LeftSideBar
{
    /// <summary>
    /// The machine left side bar's module, named by ModulesRegistratorCommand. The tree holds none of the side bar's own
    /// classes: its request, panel contract and activation base are framework stand-ins, and each feature registers its
    /// own panel activation controller, so it registers nothing.
    /// </summary>
    public class LeftSideBarModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
        }
    }
}
