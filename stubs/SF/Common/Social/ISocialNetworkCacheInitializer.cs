// Stand-in for the framework's social-data cache start (SF.Common.Social.ISocialNetworkCacheInitializer): after a sign-in
// with a network profile, the login fills the cache with that profile (SocialNetworkCacheInitializer.Profile).
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using SocialNetwork.Features;

namespace SF.Common.Social
{
    public interface ISocialNetworkCacheInitializer
    {
        Task Initialize(SocialNetworkUser profile);
    }

    public class SocialNetworkCacheInitializer : ISocialNetworkCacheInitializer
    {
        public SocialNetworkUser Profile { get; private set; }

        public Task Initialize(SocialNetworkUser profile)
        {
            Profile = profile;
            return Task.CompletedTask;
        }
    }

    public class SocialNetworkCacheInitializerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialNetworkCacheInitializer>().AsSelf().As<ISocialNetworkCacheInitializer>().SingleInstance();
        }
    }
}
