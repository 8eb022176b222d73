/*
 * Registers the store feature's services, controllers, model builders, presenters, views, commands
 * and purchase result composers in an Autofac container builder. Register receives the lifetime
 * scope tag to use. Services and the dynamic assets provider get one shared instance per scope
 * carrying that tag. Controllers, views and commands are created on each resolve and left to their
 * callers to dispose, and the rest are plain per-resolve registrations. The five composers
 * registered at the end form the array that the compose purchase result command receives.
 */
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoStore.Commands;
using BRITEVEX.SlotoStore.Service;
using BRITEVEX.SlotoStore.Service.Interfaces;
using BRITEVEX.SlotoStore.View;

namespace BRITEVEX.SlotoStore.Registration
{
    using BRITEVEX.SlotoStore.Controller;
    using BRITEVEX.SlotoStore.DynamicAssets;
    using BRITEVEX.SlotoStore.DynamicAssets.Validation;
    using BRITEVEX.SlotoStore.Presenter;
    using BRITEVEX.SlotoStore.Presenter.Tiles;
    using BRITEVEX.SlotoStore.Presenter.Tiles.Factory;
    using BRITEVEX.SlotoStore.Purchase.Commands;
    using BRITEVEX.SlotoStore.Purchase.Result.Commands;
    using BRITEVEX.SlotoStore.Purchase.Result.Commands.Handlers;
    using BRITEVEX.SlotoStore.Purchase.Result.Composer;
    using BRITEVEX.SlotoStore.Service.PaymentPage;
    using BRITEVEX.SlotoStore.Service.PaymentPage.Api;
    using BRITEVEX.SlotoStore.Service.PaymentPage.Model.Builder;
    using BRITEVEX.SlotoStore.Service.PaymentPage.Validation;
    using BRITEVEX.SlotoStore.Service.StoreBonus;
    using BRITEVEX.SlotoStore.Service.StoreBonus.Model.Builder;
    using BRITEVEX.SlotoStore.View.Factory;
    using BRITEVEX.SlotoStore.View.Provider;
    using BRITEVEX.SlotoStore.View.Scroll.Factory;
    using BRITEVEX.SlotoStore.View.Tiles;
    using BRITEVEX.SlotoStore.ViewModel.Builder;
    using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
    using BRITEVEX.SlotoStore.ViewModel.Builder.Tiles;
    using BRITEVEX.SlotoStore.ViewModel.Builder.Tiles.Interfaces;

    public class SlotoStoreFeatureBootstrapper : IRestartableModuleBootstrapper
    {
        public void Register(string scope, ContainerBuilder builder)
        {
            // InstancePerMatchingLifetimeScope(scope) shares one instance among everything
            // resolved inside the scope tagged with scope or its child scopes. Resolving it from a
            // scope without that tag fails, and the instance is disposed when that tagged scope
            // ends.
            builder.RegisterType<SlotoStorePaymentPageService>()
                .As<ISlotoStorePaymentPageService>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<SlotoStorePaymentPageApi>()
                .As<ISlotoStorePaymentPageApi>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<SlotoStoreDataService>()
                .As<ISlotoStoreDataService>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<SlotoStoreStoreBonusService>()
                .As<ISlotoStoreStoreBonusService>()
                .InstancePerMatchingLifetimeScope(scope);

            // Registered only as its concrete type, so consumers must depend on
            // SlotoStoreActionService itself rather than on an interface.
            builder.RegisterType<SlotoStoreActionService>()
                .InstancePerMatchingLifetimeScope(scope);

            // ExternallyOwned keeps Autofac from disposing these controllers; each resolve creates
            // a new one, and whoever resolves it owns its disposal.
            builder.RegisterType<SlotoStoreRootController>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreController>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStorePopupController>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreTrsController>()
                .ExternallyOwned();

            // Builders, validators, the converter, the factories and the view provider have no
            // lifetime call, so each resolve creates a fresh instance tracked by the resolving
            // scope.
            builder.RegisterType<SlotoStorePaymentPagesModelBuilder>()
                .As<ISlotoStorePaymentPagesModelBuilder>();

            builder.RegisterType<SlotoStoreGridModelBuilder>()
                .As<ISlotoStoreGridModelBuilder>();

            builder.RegisterType<SlotoStoreNavigationBarModelBuilder>()
                .As<ISlotoStoreNavigationBarModelBuilder>();

            builder.RegisterType<SlotoStoreStoreBonusModelBuilder>()
                .As<ISlotoStoreStoreBonusModelBuilder>();

            // The tile builders are registered as ISlotoStoreTileModelBuilder; a single resolve
            // yields the last one registered, while a collection resolve yields them all.
            builder.RegisterType<SlotoStoreCoinsPPTilesBuilder>()
                .As<ISlotoStoreTileModelBuilder>();

            builder.RegisterType<SlotoStoreGemsPPTilesBuilder>()
                .As<ISlotoStoreTileModelBuilder>();

            builder.RegisterType<SlotoStoreStoreBonusTilesBuilder>()
                .As<ISlotoStoreTileModelBuilder>();

            builder.RegisterType<SlotoStorePaymentPagesValidator>()
                .As<ISlotoStorePaymentPagesValidator>();

            builder.RegisterType<SlotoStoreDynamicAssetsValidator>()
                .As<ISlotoStoreDynamicAssetsValidator>();

            builder.RegisterType<SlotoStoreConfigurationConverter>()
                .As<ISlotoStoreConfigurationConverter>();

            builder.RegisterType<SlotoStoreViewFactory>()
                .As<ISlotoStoreViewFactory>();

            builder.RegisterType<SlotoStoreScrollFactory>()
                .As<ISlotoStoreScrollFactory>();

            builder.RegisterType<SlotoStoreScrollContentFactory>()
                .As<ISlotoStoreScrollContentFactory>();

            builder.RegisterType<SlotoStoreViewProvider>()
                .As<ISlotoStoreViewProvider>();

            builder.RegisterType<SlotoStoreTilePresenterFactory>()
                .As<ISlotoStoreTilePresenterFactory>();

            // Presenters are registered as their own concrete types, with one new instance per
            // resolve that the resolving scope tracks for disposal.
            builder.RegisterType<SlotoStorePopupPresenter>();

            builder.RegisterType<SlotoStoreNavigationBarPresenter>();

            builder.RegisterType<SlotoStoreNavigationButtonPresenter>();

            builder.RegisterType<SlotoStoreAdvertisementTilePresenter>();

            builder.RegisterType<SlotoStoreStoreBonusItemPresenter>();

            builder.RegisterType<SlotoStorePaymentPageTilePresenter>();

            builder.RegisterType<SlotoStoreDynamicContentTilePresenter>();

            // View components are created per resolve and are externally owned, so their lifetime
            // is left to the code that creates them.
            builder.RegisterType<SlotoStorePopup>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreNavigationButton>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreLargeTile>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreTile>()
                .ExternallyOwned();

            builder.RegisterType<SlotoStoreSmallTile>()
                .ExternallyOwned();

            // Qualified with View.Scroll because only View.Scroll.Factory is imported; the name
            // resolves relative to the enclosing BRITEVEX.SlotoStore namespace.
            builder.RegisterType<View.Scroll.SlotoStoreScrollItem>()
                .ExternallyOwned();

            // Like the services above, the dynamic assets provider is a single instance within the
            // tagged scope, so every consumer in that scope sees the same object and its state.
            builder.RegisterType<SlotoStoreDynamicAssetsProvider>()
                .As<ISlotoStoreDynamicAssetsProvider>()
                .InstancePerMatchingLifetimeScope(scope);

            // Commands are created fresh on each resolve and are externally owned. The purchase
            // result composition command needs the composer registrations below to be resolvable.
            builder.RegisterType<FormatTimeToNextBonusTextCommand>().ExternallyOwned();
            builder.RegisterType<CollectStoreBonusCommand>().ExternallyOwned();
            builder.RegisterType<SlotoStorePurchaseCommand>().ExternallyOwned();
            builder.RegisterType< SlotoStoreComposePurchaseResultCommand>().ExternallyOwned();
            builder.RegisterType<SlotoStoreHandlePurchaseResultCommand>().ExternallyOwned();
            builder.RegisterType<SlotoStoreHandleCoinsPurchaseCommand>().ExternallyOwned();
            builder.RegisterType<SlotoStoreHandleGemsPurchaseCommand>().ExternallyOwned();
            builder.RegisterType<SlotoStoreHandleBoosterPurchaseCommand>().ExternallyOwned();

            // All five composers share the ISlotoStorePurchaseResultComposer service. Resolving an
            // array returns them in registration order, which decides which one FirstOrDefault
            // picks when two report the same SKU, while a single resolve returns the last one,
            // StarDice.
            builder.RegisterType< SlotoStorePurchaseResultComposerCoins>()
                .As<ISlotoStorePurchaseResultComposer>();

            builder.RegisterType< SlotoStorePurchaseResultComposerGems>()
                .As<ISlotoStorePurchaseResultComposer>();

            builder.RegisterType< SlotoStorePurchaseResultComposerLevelBoom>()
                .As<ISlotoStorePurchaseResultComposer>();

            builder.RegisterType< SlotoStorePurchaseResultComposerMegaBonanza>()
                .As<ISlotoStorePurchaseResultComposer>();

            builder.RegisterType< SlotoStorePurchaseResultComposerStarDice>()
                .As<ISlotoStorePurchaseResultComposer>();
        }
    }
}
