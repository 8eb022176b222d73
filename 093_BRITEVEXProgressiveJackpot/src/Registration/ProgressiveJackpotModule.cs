/*
 * Registers the service, model builder and API client with Autofac, each exposed only through its
 * interface. ExternallyOwned stops the container from disposing these instances. No lifetime is
 * set, so Autofac's default gives a new instance per resolution.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ProgressiveJackpot.API.Service;
using BRITEVEX.ProgressiveJackpot.Api;
using BRITEVEX.ProgressiveJackpot.Model;
using BRITEVEX.ProgressiveJackpot.Service;

namespace BRITEVEX.ProgressiveJackpot.Registration
{
    public class ProgressiveJackpotModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ProgressiveJackpotService>()
                .As<IProgressiveJackpotService>()
                .ExternallyOwned();

            builder.RegisterType<ProgressiveJackpotModelBuilder>()
                .As<IProgressiveJackpotModelBuilder>()
                .ExternallyOwned();

            builder.RegisterType<ProgressiveJackpotApi>()
                .As<IProgressiveJackpotApi>()
                .ExternallyOwned();
        }
    }
}
