/*
 * Registers the daily treat feature in Autofac: a single module starter, then controllers,
 * presenters, popups, services, customizers, commands and analytics. Most types are
 * ExternallyOwned, so the container does not dispose them and whoever resolves them must. The
 * service, API and analytics are shared within each lifetime scope tagged "Authenticated", and the
 * seven customizers share one interface so that consumers can receive them all as an array.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MyDailyTreat.Analytics;
using BRITEVEX.MyDailyTreat.API;
using BRITEVEX.MyDailyTreat.Command;
using BRITEVEX.MyDailyTreat.Controller;
using BRITEVEX.MyDailyTreat.Model.Builder;
using BRITEVEX.MyDailyTreat.Presenter.Calendar;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer;
using BRITEVEX.MyDailyTreat.Service;
using BRITEVEX.MyDailyTreat.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.MyDailyTreat.Registration
{
    public class MyDailyTreatModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One instance per container, exposed only as IFeatureModuleStartable.
            builder.RegisterType<MyDailyTreatModuleStarter>().As<IFeatureModuleStartable>().ExternallyOwned().SingleInstance();

            // Controllers
            builder.RegisterType<MyDailyTreatRootController>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatDailyFlowController>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectRewardPopupController>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectRewardPopupPresenter>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCalendarGiftsPresenter>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCalendarMotionPresenter>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectRewardPopup>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCalendarPopupController>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatAssetPreloadController>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCalendarPopup>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatFinishMonthPopup>().ExternallyOwned();

            // Service
            builder.RegisterType<MyDailyTreatService>().As<IMyDailyTreatService>().InstancePerMatchingLifetimeScope("Authenticated");
            // Resolving this or the service outside a scope tagged "Authenticated" makes Autofac
            // throw; within one such scope, every resolve gets the same instance.
            builder.RegisterType<MyDailyTreatApi>().As<IMyDailyTreatApi>().InstancePerMatchingLifetimeScope("Authenticated");
            // Default lifetime: a new builder on each resolve, disposed with its scope if it is
            // disposable.
            builder.RegisterType<MyDailyTreatModelsBuilder>().As<IMyDailyTreatModelsBuilder>();

            // Collect rewards
            builder.RegisterType<MyDailyTreatCollectCoinsCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            // Each customizer is added under the same interface. Resolving
            // IMyDailyTreatCollectCustomizer[] yields all seven in registration order, while a
            // single resolve gets only the last one registered, Gems.
            builder.RegisterType<MyDailyTreatCollectMegaBonanzaCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectDashPointsCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectStarDiceCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectLevelBoomCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectSlotoClubPointsCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatCollectGemsCustomizer>().As<IMyDailyTreatCollectCustomizer>().ExternallyOwned();

            // Commands
            builder.RegisterType<MyDailyTreatPrepareAssetsCommand>().ExternallyOwned();
            // Commands are concrete ExternallyOwned types, with a new instance on each resolve.
            builder.RegisterType<MyDailyTreatRequestModelCommand>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatShowRewardCommand>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatGiftCollectionCommand>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatShowCalendarCommand>().ExternallyOwned();
            builder.RegisterType<MyDailyTreatShowFinishMonthCommand>().ExternallyOwned();
            // Analytics shares the "Authenticated" scope lifetime with the service and the API.
            builder.RegisterType<MyDailyTreatAnalytics>().As<IMyDailyTreatAnalytics>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
