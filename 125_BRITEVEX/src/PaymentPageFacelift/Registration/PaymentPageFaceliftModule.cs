/*
 * Registers the payment page services, commands, controllers and views with the Autofac container.
 * Controllers, popups and views are ExternallyOwned, so the container never disposes them and
 * whoever resolves them must. Shared services live once per lifetime scope, or once per scope
 * tagged Authenticated, and registrations with no lifetime get a new instance on each resolve.
 * Order matters only where two components register the same service, as the page skins do.
 */
using Autofac;
using EventBus.Extensions.Commands;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Api;
using PaymentPageTemplate.View.Benefits;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Contracts;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using BRITEVEX.PaymentPageFacelift.Command;
using BRITEVEX.PaymentPageFacelift.Controller;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.Builder;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.Command;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.View;
using BRITEVEX.PaymentPageFacelift.Presenter;
using BRITEVEX.PaymentPageFacelift.Presenter.ViewFactory;
using BRITEVEX.PaymentPageFacelift.Provider;
using BRITEVEX.PaymentPageFacelift.Service;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.Banner;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.PaymentPageFacelift.View.StoreBonus;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Shared.Payments.Service;

namespace BRITEVEX.PaymentPageFacelift.Registration
{
	public class PaymentPageFaceliftModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<PaymentPageFeatureInfoView>().ExternallyOwned();
			builder.RegisterType<OpenFeatureInfoTutorialCommand>().As<IOpenFeatureInfoTutorialCommand>();
			builder.RegisterType<PaymentPageFeatureInfoSkinBuilder>().As<IFeatureInfoSkinBuilder>();
			builder.RegisterType<OpenPaymentPageCommand>().As<IOpenPaymentPageCommand>();
			builder.RegisterType<OpenGemsPaymentPageFaceliftCommand>().As<IOpenGemsPageCommand>();
			// InstancePerLifetimeScope gives one API instance per scope, shared by everything
			// resolved in that scope.
			builder.RegisterType<PaymentPageTemplateApi>().As<IPaymentPageTemplateApi>().InstancePerLifetimeScope();
			builder.RegisterType<PaymentPageFaceliftAnalytics>().As<IPaymentPageFaceliftAnalytics>().InstancePerLifetimeScope();
			builder.RegisterType<PaymentPageFaceliftControllerProvider>().As<IPaymentPageFaceliftControllerProvider>().InstancePerLifetimeScope();
			// Registered only as its concrete type, which is what the after-purchase indicators
			// service and the coins costs monitor take in their constructors; one cache exists per
			// Authenticated scope, and resolving it where no enclosing scope carries that tag
			// throws.
			builder.RegisterType<PaymentPageFaceliftCacheService>().InstancePerMatchingLifetimeScope("Authenticated");
			// Shares the lifetime of the cache it subscribes to; not being externally owned, it is
			// disposed when the Authenticated scope ends, and its Dispose removes the DataUpdated
			// handler.
			builder.RegisterType<PaymentPageFaceliftAfterPurchaseBonusIndicatorsService>().As<IAfterPurchaseBonusIndicatorsService>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<PaymentPageFaceliftController>().ExternallyOwned();
			builder.RegisterType<PaymentPageOfferController>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftTrsController>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftTutorialController>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftStoreBonusController>().ExternallyOwned();
			builder.RegisterType<BuyCoinsResultCommand>();
			builder.RegisterType<BuySecondCurrencyResultCommand>();
			builder.RegisterType<BuyBoosterResultCommand>();
			// As<IEventBusCommand>().AsSelf() lets the command be resolved both by its own type
			// and among all IEventBusCommand registrations.
			builder.RegisterType<GetPaymentPageTemplateModelCommand>().As<IEventBusCommand>().AsSelf();
			builder.RegisterType<GetCachedPaymentPageCommand>().As<IEventBusCommand>().AsSelf();
			// SingleInstance means one binder for the whole container, so its binding list is
			// built only once.
			builder.RegisterType<PaymentPageCommandBinder>().As<EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance();
			builder.RegisterType<PaymentPageFaceliftDynamicConfigSettings>().As<IPaymentPageFaceliftDynamicConfigSettings>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<GetDynamicMainBenefitIconNamesCommand>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftViewFactory>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftPopupPresenter>().ExternallyOwned();
			builder.RegisterType<CreatePaymentPageBannerCommand>();
			builder.RegisterType<PaymentPageBannerController>().ExternallyOwned();
			builder.RegisterType<PaymentPageTemplateBenefitsPanelView>().ExternallyOwned();
			builder.RegisterType<CanShowPaymentPageFaceliftBannerCommand>();
			builder.RegisterType<InAppPaymentPageFaceliftBannerContentFactory>().As<IPaymentPageFaceliftBannerContentFactory>();
			builder.RegisterType<PaymentBannerPostersProvider>();
			// Both skins register as IPaymentPageSkin: resolving IEnumerable<IPaymentPageSkin>
			// yields both, while resolving a single IPaymentPageSkin yields the last registered,
			// SlotoClubPaymentPageSkin, so swapping these two lines changes that default.
			builder.RegisterType<DefaultPaymentPageSkin>().As<IPaymentPageSkin>();
			builder.RegisterType<SlotoClubPaymentPageSkin>().As<IPaymentPageSkin>();
			// The skin provider lives once per Authenticated scope, like the cache and dynamic
			// config settings.
			builder.RegisterType<PaymentPageSkinProvider>().As<IPaymentPageSkinProvider>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<MobilePaymentPagePopupFactory>().As<IPaymentPagePopupFactory>();
			RegisterViews(builder);
		}

		/// <summary>
		/// Every view here is ExternallyOwned, so its creator, not the container, ends its
		/// lifetime.
		/// </summary>
		private void RegisterViews(ContainerBuilder builder)
		{
			builder.RegisterType<PaymentPageFaceliftPopup>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftStoreBonusButtonArea>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftBannerView>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftScrollItem>().ExternallyOwned();
			builder.RegisterType<PaymentPageFaceliftSeparatorItem>().ExternallyOwned();
		}
	}
}
