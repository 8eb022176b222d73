// Stand-in for the social framework's avatar provider (BRITEVEX.Social.Avatar): the social networks here give no
// pictures of other players, so no user has an avatar URL.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Social.Avatar
{
    public class SocialUserAvatarProvider : ISocialUserAvatarProvider
    {
        public string GetSocialUserAvatar(string socialNetworkId) => null;
    }

    public class SocialUserAvatarProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialUserAvatarProvider>().As<ISocialUserAvatarProvider>().SingleInstance();
        }
    }
}
