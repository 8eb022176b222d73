// Stand-in for the framework's holder of the social network profile (BRITEVEX.Contracts.SocialNetwork): one instance
// for the program; it has no profile until a social login puts one in.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Social.User;
using SocialNetwork.Features;

namespace BRITEVEX.Contracts.SocialNetwork
{
    public class SocialNetworkProfileHolder : ISocialNetworkProfileProvider, ISocialNetworkProfileMutator
    {
        public SocialNetworkUser NetworkProfile { get; set; }

        public string AvatarUrl => NetworkProfile?.AvatarUrl;

        public void UpdateProfile(SocialNetworkUser profile) => NetworkProfile = profile;
    }

    public class SocialNetworkProfileModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialNetworkProfileHolder>().AsSelf().As<ISocialNetworkProfileProvider>().As<ISocialNetworkProfileMutator>().SingleInstance();
        }
    }
}
