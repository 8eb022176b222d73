using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.LeftSideBar
{
    /// <summary>
    /// The machine left side bar's module, named by ModulesRegistratorCommand: the side bar the machines host gives each
    /// machine. Its request, panel contract and activation base are framework stand-ins, and each feature registers its
    /// own panel activation controller.
    /// </summary>
    public class LeftSideBarModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LeftSideBarController>().ExternallyOwned();
        }
    }
}
