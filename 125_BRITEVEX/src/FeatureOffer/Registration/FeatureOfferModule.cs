/*
 * Registers the feature offer types with an Autofac container builder: controllers, commands, the
 * model builder, factories, the service, analytics, customizers, views, presenters and benefit
 * processors. Most transient types are ExternallyOwned, so the container never disposes them, and
 * their users must. The types that carry shared state use
 * InstancePerMatchingLifetimeScope("Authenticated"): one instance per scope with that tag, and
 * resolving them outside such a scope fails. Several customizer types share one interface, so
 * consumers that take an IEnumerable of it get every registration.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FeatureOffer.BenefitProcessors;
using BRITEVEX.FeatureOffer.Command;
using BRITEVEX.FeatureOffer.Controller;
using BRITEVEX.FeatureOffer.Model.Builder;
using BRITEVEX.FeatureOffer.Presenter;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup.Factory;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPurchaseResultPopup;
using BRITEVEX.FeatureOffer.Service;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.FeatureOffer.Analytics;

namespace BRITEVEX.FeatureOffer.Registration
{
  public class FeatureOfferModule : IModuleBootstrapper
  {
    /// <summary>
    /// Autofac resolves nothing until the container is built, so the order of calls here only
    /// matters among registrations of the same service.
    /// </summary>
    public void Register(ContainerBuilder builder)
    {
      RegisterControllers(builder);

      builder.RegisterType<BuyFeatureOfferCommand>().ExternallyOwned();
      builder.RegisterType<BuyWithSecondCurrencyCommand>().ExternallyOwned();
      builder.RegisterType<ScaleByMainBenefitCommand>().ExternallyOwned();

      builder.RegisterType<FeatureOfferModelBuilder>().ExternallyOwned();

      builder.RegisterType<FeatureOfferBenefitBox>().ExternallyOwned();
      // The result popups view is shared by everything in one authenticated scope, while its
      // presenter is registered per dependency below.
      builder.RegisterType<FeatureOfferPurchaseResultPopups>()
              .InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<FeatureOfferBenefitsProcessor>()
              .InstancePerMatchingLifetimeScope("Authenticated");

      // As and AsSelf on one registration mean the interface and the concrete class resolve to the
      // same instance within a scope.
      builder.RegisterType<FeatureOfferService>()
              .As<API.IFeatureOfferService>()
              .AsSelf()
              .InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<FeatureOfferPopupFactory>()
              .As<IFeatureOfferPopupFactory>()
              .InstancePerMatchingLifetimeScope("Authenticated");

      // No lifetime is given, so each resolution creates a new factory under Autofac's default
      // instance-per-dependency rule.
      builder.RegisterType<FeatureOfferPopupPresenterFactory>()
              .As<IFeatureOfferPopupPresenterFactory>();

      builder.RegisterType<FeatureOfferPopupOptionViewFactory>()
              .As<IFeatureOfferPopupOptionViewFactory>();

      builder.RegisterType<FeatureOfferAnalytics>().ExternallyOwned();

      RegisterBenefitIndicationCustomizers(builder);
      RegisterDynamicAssetCustomizers(builder);
      RegisterViews(builder);
      RegisterPresenters(builder);
      RegisterBenefitProcessors(builder);
    }

    private static void RegisterControllers(ContainerBuilder builder)
    {
      builder.RegisterType<FeatureOfferController>().ExternallyOwned();
      builder.RegisterType<BuyFeatureOfferController>().ExternallyOwned();
    }

    private static void RegisterBenefitIndicationCustomizers(ContainerBuilder builder)
    {
      // The holder is the single IFeatureOfferBenefitIndicationHolderCustomizer that presenters
      // take. The seven per-benefit customizers after it share one interface, so an IEnumerable of
      // that interface yields all seven in registration order, while a single resolution yields
      // the last one.
      builder.RegisterType<FeatureOfferBenefitIndicationHolderCustomizer>()
              .As<IFeatureOfferBenefitIndicationHolderCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferCoinsIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferDoorsTicketsIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferExtraPicksIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferHintsIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferSecondCurrencyIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferSlotoCardsIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();

      builder.RegisterType<FeatureOfferSlotoClubIndicationCustomizer>()
              .As<IFeatureOfferBenefitIndicationCustomizer>().InstancePerDependency();
    }

    private static void RegisterDynamicAssetCustomizers(ContainerBuilder builder)
    {
      // All six share IFeatureOfferDynamicAssetsCustomizer with the default lifetime. The popup
      // presenters take them as an IEnumerable, so each presenter gets a fresh instance of every
      // one.
      builder.RegisterType<FeatureOfferDynamicAssetsDefaultCustomizer>()
              .As<IFeatureOfferDynamicAssetsCustomizer>();
      builder.RegisterType<FeatureOfferRollingOfferDynamicAssetsCustomizer>()
              .As<IFeatureOfferDynamicAssetsCustomizer>();
      builder.RegisterType<FeatureOfferDecoyOfferDynamicAssetsCustomizer>()
              .As<IFeatureOfferDynamicAssetsCustomizer>();
      builder.RegisterType<FeatureOfferShinyDecoyOfferDynamicAssetsCustomizer>()
             .As<IFeatureOfferDynamicAssetsCustomizer>();
      builder.RegisterType<FeatureOfferDoubleOfferDynamicAssetsCustomizer>()
              .As<IFeatureOfferDynamicAssetsCustomizer>();
      builder.RegisterType<FeatureOfferHintOfferDynamicAssetsCustomizer>()
              .As<IFeatureOfferDynamicAssetsCustomizer>();
    }

    private static void RegisterViews(ContainerBuilder builder)
    {
      builder.RegisterType<FeatureOfferBuyPopup>().ExternallyOwned();
      builder.RegisterType<FeatureOfferRollingOfferPopup>().ExternallyOwned();
      builder.RegisterType<FeatureOfferSecondCurrencyPopup>().ExternallyOwned();
      builder.RegisterType<FeatureOfferDecoyOfferPopup>().ExternallyOwned();
      // The decoy option view is registered next to the popups because each decoy popup needs
      // three of them, and ExternallyOwned lets each resolution produce a separate instance.
      builder.RegisterType<FeatureOfferDecoyOfferOptionView>().ExternallyOwned();
      builder.RegisterType<FeatureOfferDoubleOfferPopup>().ExternallyOwned();
      builder.RegisterType<FeatureOfferHintsBuyPopup>().ExternallyOwned();
    }

    private static void RegisterPresenters(ContainerBuilder builder)
    {
      builder.RegisterType<FeatureOfferBuyPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferDecoyOfferPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferDoorsTicketsBuyPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferDoubleOfferPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferHintsBuyPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferRollingOfferPopupPresenter>().ExternallyOwned();
      builder.RegisterType<FeatureOfferSecondCurrencyPopupPresenter>().ExternallyOwned();
      // The purchase result presenter sits with the popup presenters but has its own base and
      // constructor, so it takes no dynamic asset customizers.
      builder.RegisterType<FeatureOfferPurchaseResultPopupsPresenter>().ExternallyOwned();
    }

    private static void RegisterBenefitProcessors(ContainerBuilder builder)
    {
      // Registered as an IFeatureOfferBenefitProcessor, so anything resolving an IEnumerable of
      // that interface gets this processor, once per authenticated scope.
      builder.RegisterType<FeatureOfferCasinoGuardBenefitProcessor>()
              .As<IFeatureOfferBenefitProcessor>()
              .InstancePerMatchingLifetimeScope("Authenticated");
    }
  }
}
