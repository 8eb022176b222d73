/*
 * Registers the feature's types with Autofac. The starter becomes the single IModuleStartable
 * instance, and the controllers and popup views are registered as externally owned, so the
 * container does not dispose them and whoever resolves them must.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FeaturePromoPopup.Controller;
using BRITEVEX.FeaturePromoPopup.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.FeaturePromoPopup.Registration
{
	public class FeaturePromoPopupModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<FeaturePromoPopupModuleStarter>().As<IModuleStartable>().SingleInstance();
			builder.RegisterType<FeaturePromoPopupRootController>().ExternallyOwned();
			builder.RegisterType<FeaturePromoPopupCollectController>().ExternallyOwned();
			builder.RegisterType<FeaturePromoPopupShowController>().ExternallyOwned();
			builder.RegisterType<FreeBattlesPromoPopup>().ExternallyOwned();
			builder.RegisterType<SecondCurrencyCollectBonusPopup>().ExternallyOwned();
		}
	}
}
