/*
 * Registers the social sharing pieces in the Autofac container: SocialSharingService answers
 * requests for ISharingService, and SocialSharingSettings resolves as itself so the service's
 * constructor can receive it.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Sharing.Service;
using BRITEVEX.Sharing.Social.Service;
using BRITEVEX.Sharing.Social.Settings;

namespace BRITEVEX.Sharing.Social.Bootstrapper
{
    public class SocialSharingBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialSharingService>().As<ISharingService>();
            builder.RegisterType<SocialSharingSettings>().AsSelf();
        }
    }
}
