/*
 * Registers the in-game store's types with an Autofac container builder. The module starter is
 * registered as one shared instance, exposed only as IFeatureModuleStartable. Every other
 * controller, popup, analytics and converter type is registered as its own concrete type and
 * marked ExternallyOwned. With no lifetime given, each resolve creates a new instance, and the
 * container never disposes it, so whoever resolves it must release it. The types are grouped per
 * store: EvroTec, pet store, puzzle store, astrology star points and SlotoHeroes, plus the shared
 * loot-box, gems-offer and pricing controllers.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.InGameStore.Controller;
using BRITEVEX.InGameStore.View.EvroTec;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.InGameStore.View.PetStore;
using BRITEVEX.InGameStore.View.PuzzleStore;
using BRITEVEX.InGameStore.View.SlotoHeroesStore;
using BRITEVEX.InGameStore.View.StarPointsStore;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.InGameStore.Model.Astrology;
using BRITEVEX.InGameStore.View.SlotoHeroesStore.Tutorial;

namespace BRITEVEX.InGameStore.Registration
{
    public class InGameStoreModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Because of As<IFeatureModuleStartable>, this registration can be resolved only
            // through the interface, not as InGameStoreModuleStarter itself, and SingleInstance
            // makes every such resolve return the same starter.
            builder.RegisterType<InGameStoreModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            //////////////////////////////////////////////////////////////////////
            // In Game Store
            //////////////////////////////////////////////////////////////////////
            builder.RegisterType<InGameStoreRootController>().ExternallyOwned();

            // Each store follows the same pattern: a controller and a popup, with an analytics
            // type and, for some stores, a purchase-type converter registered nearby.
            builder.RegisterType<EvroTecStoreController>().ExternallyOwned();
            builder.RegisterType<EvroTecStorePopup>().ExternallyOwned();

            builder.RegisterType<EvroTecStoreAnalytics>().ExternallyOwned();

            builder.RegisterType<EvroTecTransactionSourceByPurchaseTypeConverter>().ExternallyOwned();

            builder.RegisterType<PetStoreController>().ExternallyOwned();
            builder.RegisterType<PetStorePopup>().ExternallyOwned();

            builder.RegisterType<PetStoreAnalytics>().ExternallyOwned();

            // The loot-box, gems-offer, wild-item, discount, tooltip, price and page-info
            // controllers below are not tied to one store's namespace.
            builder.RegisterType<InGameLootBoxController>().ExternallyOwned();

            builder.RegisterType<GemsOfferController>().ExternallyOwned();

            builder.RegisterType<WildItemController>().ExternallyOwned();

            builder.RegisterType<DiscountDisplayController>().ExternallyOwned();

            builder.RegisterType<PurchaseConfirmTooltipController>().ExternallyOwned();

            builder.RegisterType<AvailablePriceCalculatorController>().ExternallyOwned();

            builder.RegisterType<AvailablePagesInfoProviderController>().ExternallyOwned();

            builder.RegisterType<RandomSoundOnBoxOpenController>().ExternallyOwned();

            builder.RegisterType<PuzzleStoreController>().ExternallyOwned();
            builder.RegisterType<PuzzleStorePopup>().ExternallyOwned();

            builder.RegisterType<PuzzleStoreAnalytics>().ExternallyOwned();

            builder.RegisterType<AstrologyStarPointsStoreController>().ExternallyOwned();
            builder.RegisterType<AstrologyStarPointsStorePopup>().ExternallyOwned();

            builder.RegisterType<AstrologyStarPointsStoreAnalytics>().ExternallyOwned();
            builder.RegisterType<AstrologyLimitedOfferController>().ExternallyOwned();

            builder.RegisterType<AstrologyStarPointsStoreAnalytics>().ExternallyOwned();

            builder.RegisterType<AstrologyTransactionSourceByPurchaseTypeConverter>().ExternallyOwned();

            builder.RegisterType<SlotoHeroesStoreController>().ExternallyOwned();
            builder.RegisterType<SlotoHeroesStorePurchaseTutorial>().ExternallyOwned();
            builder.RegisterType<SlotoHeroesStorePopup>().ExternallyOwned();

            builder.RegisterType<SlotoHeroesStoreAnalytics>().ExternallyOwned();
        }
    }
}
