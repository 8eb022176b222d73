/*
 * Configures an Autofac ContainerBuilder with every service, view, presenter and command used by
 * the dashes bar feature. The DashPoints API registrations come first, followed by the text
 * provider and settings, which are shared per tagged scope. Asset configurations are registered
 * under both their concrete type and a common interface. Controllers and views are marked
 * externally owned so the container never disposes them. Presenters and commands use Autofac's
 * default lifetime, which creates a new instance on each resolve.
 */
using Autofac;
using BRITEVEX.Dashes.Bar.Assets;
using BRITEVEX.Dashes.Bar.Command;
using BRITEVEX.Dashes.Bar.Controller;
using BRITEVEX.Dashes.Bar.TextProvider;
using BRITEVEX.Dashes.Bar.View.Collect;
using BRITEVEX.Dashes.Bar.View.InfoPopup;
using BRITEVEX.Dashes.Bar.View.MilestoneProgress;
using BRITEVEX.Dashes.Bar.View.PurchasePanel;
using BRITEVEX.Dashes.Bar.View.PurchasePopup;
using BRITEVEX.Dashes.Bar.View.RewardsScroll;
using BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem;
using BRITEVEX.Dashes.Bar.View.RewardsScroll.Tooltip;
using BRITEVEX.Dashes.Bar.View.Timer;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.DashPoints.API.Register;

namespace BRITEVEX.Dashes.Bar.Registration
{
    public class DashesBarBootstrapper
    {
        /// <summary>
        /// scope is the lifetime-scope tag. Services registered with
        /// InstancePerMatchingLifetimeScope(scope) resolve only inside a scope carrying that tag,
        /// and they share one instance within it.
        /// </summary>
        public static void Register(string scope, ContainerBuilder builder)
        {
            // Registers the generic DashPoints API services for this feature, using
            // DashBarDashesApiInfoProvider as the type argument and the same scope tag.
            DashPointsApiBootstrapper<DashBarDashesApiInfoProvider>.Register(scope, builder);
            
            // One text provider per tagged scope, so every presenter in that scope shares the same
            // instance, including any state that Setup loads into it.
            builder.RegisterType<DashesBarRewardsTextProvider>().As<IDashesBarRewardsTextProvider>().InstancePerMatchingLifetimeScope(scope);
            
            builder.RegisterType<DashesBarSettings>().As<IDashesBarSettings>().InstancePerMatchingLifetimeScope(scope);
            
            // All three configurations are exposed as IDashesAssetsConfiguration. Resolving
            // IEnumerable of that interface yields all three, while resolving a single
            // IDashesAssetsConfiguration gives the last registered one. Each can also be resolved
            // by its concrete type.
            builder.RegisterType<DashesBarArenaAssetsConfiguration>().AsSelf().As<IDashesAssetsConfiguration>();
            builder.RegisterType<DashesBarInfoPopupAssetsConfiguration>().AsSelf().As<IDashesAssetsConfiguration>();
            builder.RegisterType<DashesBarMaxOfferAssetsConfiguration>().AsSelf().As<IDashesAssetsConfiguration>();
            
            // ExternallyOwned means disposing the lifetime scope does not dispose these
            // controllers. Whoever resolves them must dispose them.
            builder.RegisterType<DashesBarArenaViewController>().ExternallyOwned();
            builder.RegisterType<DashesBarTimerController>().ExternallyOwned();
            builder.RegisterType<DashesBarMilestoneProgressController>().ExternallyOwned();
            builder.RegisterType<DashesBarScrollController>().ExternallyOwned();
            builder.RegisterType<DashesBarPurchasePanelController>().ExternallyOwned();
            builder.RegisterType<DashesBarPurchasePopupController>().ExternallyOwned();
            builder.RegisterType<DashesBarInfoPopupActivationController>().ExternallyOwned();
            builder.RegisterType<DashesBarInfoPopupController>().ExternallyOwned();
            builder.RegisterType<DashesBarRestoringController>().ExternallyOwned();
            builder.RegisterType<DashesBarMilestoneReachedController>().ExternallyOwned();
            builder.RegisterType<DashesBarHighlightRewardsTabController>().ExternallyOwned();

            builder.RegisterType<DashesBarTimerView>().ExternallyOwned();
            builder.RegisterType<DashesBarPurchasePanelView>().ExternallyOwned();
            builder.RegisterType<DashesBarMilestoneProgressView>().ExternallyOwned();
            builder.RegisterType<DashesBarScrollView>().ExternallyOwned();
            builder.RegisterType<DashesBarScrollItemView>().ExternallyOwned();
            builder.RegisterType<DashesBarScrollBankHolderView>().ExternallyOwned();
            builder.RegisterType<DashesBarTooltipView>().ExternallyOwned();
            builder.RegisterType<DashesBarPurchasePanelView>().ExternallyOwned();
            builder.RegisterType<DashesBarPurchasePopupView>().ExternallyOwned();
            builder.RegisterType<DashesBarInfoPopup>().ExternallyOwned();
            builder.RegisterType<DashesInfoPageDot>().ExternallyOwned();
            builder.RegisterType<DashesInfoPageArrow>().ExternallyOwned();

            // Presenters get the default per-dependency lifetime, so a fresh presenter is created
            // every time one is resolved.
            builder.RegisterType<DashesBarTimerPresenter>();
            builder.RegisterType<DashesBarPurchasePanelPresenter>();
            builder.RegisterType<DashesBarMilestoneProgressPresenter>();
            builder.RegisterType<DashesBarScrollPresenter>();
            builder.RegisterType<DashesBarScrollTooltipPresenter>();
            builder.RegisterType<DashBarScrollMilestoneItemPresenter>();
            builder.RegisterType<DashBarScrollPremiumItemPresenter>();
            builder.RegisterType<DashBarScrollRegularItemPresenter>();
            builder.RegisterType<DashesBarPurchasePopupPresenter>();
            builder.RegisterType<DashesBarScrollItemDynamicImagesPresenter>();
            builder.RegisterType<DashesBarInfoPopupPresenter>();
            // The collect presenter is resolvable only through its base type
            // DashesFeatureCollectPopupPresenterBase, not as DashesBarCollectPopupPresenter.
            builder.RegisterType<DashesBarCollectPopupPresenter>().As<DashesFeatureCollectPopupPresenterBase>().ExternallyOwned();
            
            builder.RegisterType<DashesBarGetDashMaxPaymentOptionCommand>();
            builder.RegisterType<DashesBarPurchaseDashMaxCommand>();
            
            // One images provider per lifetime scope, but it stays externally owned, so the
            // container will not dispose it when the scope ends.
            builder.RegisterType<DashesBarScrollItemImagesProvider>().As<IDashesBarScrollItemImagesProvider>().ExternallyOwned().InstancePerLifetimeScope();
        }
    }
}
