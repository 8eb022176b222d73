using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.PersonalOffers.Commands;
using BRITEVEX.PersonalOffers.ServerApi.Service;
using BRITEVEX.PersonalOffers.Service;

namespace BRITEVEX.PersonalOffers.Registration
{
    /// <summary>
    /// The personal offers of the signed-in session (the service and its server calls), and the commands that build an
    /// offer's view model and buy it.
    /// </summary>
    public class PersonalOffersModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PersonalOffersServerApi>().As<IPersonalOffersServerApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PersonalOffersService>().AsSelf().As<IPersonalOffersService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BuildPersonalOfferViewModelCommand>().As<IBuildPersonalOfferViewModelCommand>();
            builder.RegisterType<BuyPersonalOfferCommand>().As<IBuyPersonalOfferCommand>();
        }
    }
}
