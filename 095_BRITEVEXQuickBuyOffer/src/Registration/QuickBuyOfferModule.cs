/*
 * Root registration for the feature: exposes the starter as IFeatureModuleStartable and the
 * bootstrapper by its own type, while the per-scope registrations live in the bootstrapper.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.QuickBuyOffer.Registration {
	public class QuickBuyOfferModule : IModuleBootstrapper {
		public void Register(ContainerBuilder builder) {
			builder.RegisterType<QuickBuyOfferModuleStarter>().As<IFeatureModuleStartable>();
			builder.RegisterType<QuickBuyOfferBootstrapper>();
		}
	}
}
