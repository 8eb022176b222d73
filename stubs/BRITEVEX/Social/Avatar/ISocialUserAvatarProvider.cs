// Stand-in for the framework's social avatar provider (BRITEVEX.Social.Avatar.ISocialUserAvatarProvider): the photo URL
// of a social network user, by the user's id on the network. The stand-in knows the signed-in social user's photo
// (ISocialNetworkProfileProvider); any other user has none (empty).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.SocialNetwork;

namespace BRITEVEX.Social.Avatar
{
    public interface ISocialUserAvatarProvider
    {
        string GetSocialUserAvatar(string userSnId);
    }

    public class SocialUserAvatarProvider : ISocialUserAvatarProvider
    {
        private readonly ISocialNetworkProfileProvider _profileProvider;

        public SocialUserAvatarProvider(ISocialNetworkProfileProvider profileProvider)
        {
            _profileProvider = profileProvider;
        }

        public string GetSocialUserAvatar(string userSnId)
        {
            var profile = _profileProvider.NetworkProfile;
            return profile != null && !string.IsNullOrEmpty(userSnId) && profile.Id == userSnId ? profile.AvatarUrl ?? string.Empty : string.Empty;
        }
    }

    public class SocialUserAvatarProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialUserAvatarProvider>().As<ISocialUserAvatarProvider>().SingleInstance();
        }
    }
}
