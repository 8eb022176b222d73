/*
 * Registers the Odnoklassniki-backed services that need a signed-in user: the ISocialNetwork
 * implementation is shared within each lifetime scope tagged "Authenticated", while the other two
 * types get a new instance on every resolve.
 */
namespace BRITEVEX.Social.Odnoklassniki.Bootstrap
{
    using global::SF.Common.ThridParty;
    using SocialNetwork;
    using SocialNetwork.Odnoklassniki;
    using AutofacExtensions;
    using Autofac;

    public class AuthenticatedAsOdnoklassnikiUserModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
            RegisterSocialApi(builder);
		}

		private static void RegisterSocialApi(ContainerBuilder builder)
		{
			builder.RegisterType<OdnoklassnikiSocialNetwork>().As<ISocialNetwork>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<OdnoklassnikiFeatures>().As<IOdnoklassnikiFeatures>();
			builder.RegisterType<SocialNetworkDialogLifecycleEventProvider>().As<IThirdPartyDialogLifecycleEventProvider>();
		}
	}
}
