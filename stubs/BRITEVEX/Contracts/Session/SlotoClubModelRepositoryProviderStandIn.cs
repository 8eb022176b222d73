// Stand-in for the framework's club membership (BRITEVEX.Contracts.Session): the club is not in the tree; the player is
// a member only once made one (JoinClub).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Session
{
    public class SlotoClubModelRepositoryProviderStandIn : ISlotoClubModelRepositoryProvider
    {
        public bool InClub { get; private set; }

        public void JoinClub() => InClub = true;
    }

    public class SlotoClubModelRepositoryProviderStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoClubModelRepositoryProviderStandIn>().AsSelf().As<ISlotoClubModelRepositoryProvider>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
