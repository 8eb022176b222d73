/*
 * Registers the choose-promo feature's types with an Autofac container builder. The settings and
 * the command binder are single instances, while the API and the restore interactor are created
 * once per lifetime scope tagged "Authenticated". The feature starter, root controller and views
 * are externally owned, so the container never disposes them.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.API.Api;
using BRITEVEX.ChoosePromo.Command;
using BRITEVEX.ChoosePromo.Interactors;
using BRITEVEX.ChoosePromo.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.ChoosePromo.Bootstrap
{
    public class ChoosePromoBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ChoosePromoSettings>().SingleInstance();
            builder.RegisterType<ChoosePromoFeatureStarter>().As<IModuleStartable>().ExternallyOwned();
            builder.RegisterType<ChoosePromoRootController>().ExternallyOwned();

            // The binder is exposed both as IEventBusCommandsBinder and as itself, and both
            // resolve to the same single instance.
            builder.RegisterType<ChoosePromoCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            // The command has the default per-dependency lifetime, so each resolve creates a new
            // command.
            builder.RegisterType<ShowChoosePromoCommand>().As<IEventBusCommand>().AsSelf();

            builder.RegisterType<ChoosePromoShowCommandsProxy>();
            builder.RegisterType<ChoosePromoBuilder>();
            builder.RegisterType<ChoosePromoApi>().As<IChoosePromoApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ChoosePromoRestoreInteractor>().As<IChoosePromoRestoreInteractor>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            RegisterViews(builder);
        }

        /// <summary>
        /// Every view is externally owned, so whoever resolves a view must dispose it.
        /// </summary>
        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<CelebrationPopupItemView>().ExternallyOwned();
            builder.RegisterType<CelebrationPopupView>().ExternallyOwned();
            builder.RegisterType<ChoosePromoPopup>().ExternallyOwned();
            builder.RegisterType<PollVariantView>().ExternallyOwned();
        }
    }
}
