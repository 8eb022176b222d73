/*
 * Registers the VKontakte social network services with Autofac; the ISocialNetwork implementation
 * is shared within the lifetime scope tagged "Authenticated", so resolving it outside such a scope
 * fails, while the features and dialog lifecycle provider get a new instance on every resolve.
 */
using Autofac;
using SF.Common.Logging;
using SF.Common.ThridParty;
using BRITEVEX.AutofacExtensions;
using SocialNetwork;
using SocialNetwork.Vkontakte;
using Vkontakte;
using Vkontakte.Api;

namespace BRITEVEX.Social.Vkontakte.Bootstrap
{
    public class AuthenticatedAsVkontakteUserModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterSocialApi(builder);
        }

        private static void RegisterSocialApi(ContainerBuilder builder)
        {
            builder.RegisterType<VkontakteSocialNetwork>().As<ISocialNetwork>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<VkontakteFeatures>().As<IVkontakteFeatures>();
            builder.RegisterType<SocialNetworkDialogLifecycleEventProvider>().As<IThirdPartyDialogLifecycleEventProvider>();
        }
    }
}
