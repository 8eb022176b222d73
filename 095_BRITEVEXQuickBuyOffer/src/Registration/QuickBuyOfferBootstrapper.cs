/*
 * Registers the quick buy offer's components for one lifetime scope whose tag the caller passes
 * in. The trigger storage, expiration monitor, data provider, presenter provider and both settings
 * classes get one instance per matching scope, shared by everything resolved inside it.
 * Controllers, views and presenters are ExternallyOwned, so Autofac creates them but leaves their
 * disposal to whoever resolves them.
 */
using Autofac;
using SF.Common.Time;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Offers.API.Service;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.PersonalOffers.ServerApi.Service;
using BRITEVEX.Payments.API.Service;
using BRITEVEX.QuickBuyOffer.Analytics;
using BRITEVEX.QuickBuyOffer.Controller;
using BRITEVEX.QuickBuyOffer.Service;
using BRITEVEX.QuickBuyOffer.View.Panel;
using BRITEVEX.QuickBuyOffer.View.Presenters;
using BRITEVEX.QuickBuyOffer.View.Widget;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.Settings;

namespace BRITEVEX.QuickBuyOffer.Registration {
	public class QuickBuyOfferBootstrapper : IRestartableModuleBootstrapper {
		public void Register(string scope, ContainerBuilder builder) {
			// Scope-wide sharing lets a trigger added by one component be read by any other
			// component in the same scope.
			builder.RegisterType<QuickBuyOfferTriggersStorage>().As<IQuickBuyOfferTriggersStorage>().InstancePerMatchingLifetimeScope(scope);
			
			builder.RegisterType<ExpirationMonitor>().As<IExpirationMonitor>().InstancePerMatchingLifetimeScope(scope);
			
			builder.RegisterType<QuickBuyOfferDataProvider>().InstancePerMatchingLifetimeScope(scope);

			builder.RegisterType<QuickBuyOfferPresenterProvider>().As<IQuickBuyOfferPresenterProvider>().InstancePerMatchingLifetimeScope(scope);
			
			// Each resolve of an ExternallyOwned type gives a new object that the container will
			// not dispose.
			builder.RegisterType<QuickBuyOfferRootController>().ExternallyOwned();
			builder.RegisterType<QuickBuyInSlotController>().ExternallyOwned();
			builder.RegisterType<QuickBuyOfferPanelController>().ExternallyOwned();
			builder.RegisterType<QuickBuyOfferWidgetController>().ExternallyOwned();
			builder.RegisterType<QuickBuyOfferPanelSettings>().InstancePerMatchingLifetimeScope(scope);
			builder.RegisterType<QuickBuyOfferTriggerSettings>().InstancePerMatchingLifetimeScope(scope);

			// No lifetime is set, so Autofac's default applies and each resolve gets a new
			// analytics instance.
			builder.RegisterType<QuickBuyOfferAnalytics>();
			
			// Views
			builder.RegisterType<QuickBuyOfferPanel>().ExternallyOwned();
			builder.RegisterType<QuickBuyOfferWidgetView>().ExternallyOwned();

			// Presenters
			builder.RegisterType<QuickBuyOfferPanelPresenter>().ExternallyOwned();
			builder.RegisterType<QuickBuyOfferWidgetPresenter>().ExternallyOwned();
		}
	}
}
