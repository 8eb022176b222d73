/*
 * Autofac registrations for this module, grouped as starter, controllers, service with API and
 * storage, configs, command, presenters and views. The container does not dispose types marked
 * ExternallyOwned, so whoever resolves them must dispose them. Types without a lifetime call get
 * Autofac's default of a new instance per dependency.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;
using BRITEVEX.DoubleMgap.Controller;
using BRITEVEX.DoubleMgap.Service;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.DoubleMgap.API;
using BRITEVEX.DoubleMgap.Storage;
using BRITEVEX.DoubleMgap.Configs;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.DoubleMgap.Presenters;

namespace BRITEVEX.DoubleMgap.Registration
{
    public class DoubleMiniGameAfterPurchaseModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The starter is exposed only as IModuleStartable, not as its own type.
            builder.RegisterType<DoubleMiniGameAfterPurchaseModuleStarter>().As<IModuleStartable>().ExternallyOwned();
            
            builder.RegisterType<DoubleMiniGameAfterPurchaseController>().ExternallyOwned();
            builder.RegisterType<DoubleMiniGameAfterPurchaseCollectRewardController>().ExternallyOwned();
            builder.RegisterType<DoubleMiniGameAfterPurchaseBuyHandler>();

            // Registered with the default lifetime, so each consumer gets its own service
            // instance, with its own message subscriptions and cached state.
            builder.RegisterType<DoubleMiniGameAfterPurchaseService>().As<IDoubleMiniGameAfterPurchaseService>();
            builder.RegisterType<DoubleMiniGameAfterPurchaseApi>().As<IDoubleMiniGameAfterPurchaseApi>();
            // One shared instance, resolvable as itself and as any interface it implements, so
            // every consumer sees the same stored reels, multipliers and win multiplier.
            builder.RegisterType<DoubleMiniGameAfterPurchaseStorage>().AsSelf().AsImplementedInterfaces().SingleInstance();
            
            builder.RegisterType<DoubleMiniGameAfterPurchaseViewConfig>().AsSelf().AsImplementedInterfaces();

            builder.RegisterType<DoubleMiniGameAfterPurchaseViewConfig>().AsSelf().AsImplementedInterfaces();
            builder.RegisterType<DoubleMiniGameAfterPurchaseViewConfigProvider>().As<IDoubleMiniGameAfterPurchaseViewConfigProvider>();

            builder.RegisterType<ShowCoinsAnimationCommand>();

            builder.RegisterType<DoubleMiniGameAfterPurchasePresenter>().ExternallyOwned();
            builder.RegisterType<DoubleMiniGameAfterPurchaseJackpotMultipliersPresenter>().ExternallyOwned();
            builder.RegisterType<DoubleMiniGameAfterPurchaseMultipliersPresenter>().ExternallyOwned();
            builder.RegisterType<DoubleMiniGameAfterPurchaseCollectRewardPresenter>().ExternallyOwned();

            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<DoubleDoubleDoubleMiniGameAfterPurchaseView>().ExternallyOwned();
            builder.RegisterType<DoublewMiniGameAfterPurchaseCollectRewardView>().ExternallyOwned();
        }
    }
}
