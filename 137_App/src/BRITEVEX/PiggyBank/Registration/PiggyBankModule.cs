/*
 * Registers the piggy bank's parts with Autofac under three lifetimes. The starter is a single
 * instance for the container. The server API, service and settings are one per "Authenticated"
 * scope, so everything resolved in one signed-in session shares one piggy state, and a new session
 * starts with fresh instances. The view factory, text provider and commands get no lifetime call,
 * so each resolve yields a new instance. The controllers and views are ExternallyOwned.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PiggyBank.Api;
using BRITEVEX.PiggyBank.API.Api;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.Command;
using BRITEVEX.PiggyBank.Controller;
using BRITEVEX.PiggyBank.Service;
using BRITEVEX.PiggyBank.TextProvider;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Factory;
using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.PiggyBank.View.Pinata;
using BRITEVEX.PiggyBank.View.Promo;
using BRITEVEX.PiggyBank.View.Utils;

namespace BRITEVEX.PiggyBank.Registration
{
    /// <summary>
    /// The piggy bank (125/PiggyBank), named by ModulesRegistratorCommand: its starter, server calls, service and
    /// settings, commands, controllers, and the views the view factory builds.
    /// </summary>
    public class PiggyBankModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One starter for the root container. It outlives sign-ins and is exposed only as
            // IFeatureModuleStartable.
            builder.RegisterType<PiggyFeatureModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            // The server calls and the player's piggies belong to the signed-in session.
            builder.RegisterType<PiggyBankServiceApi>().As<IPiggyBankApi>().As<IPiggyBankServiceApi>().InstancePerMatchingLifetimeScope("Authenticated");
            // The service holds Data and the popup flag. Because it is per session, a new sign-in
            // resolves a new service whose Data is null until its first refresh. Within one scope,
            // the single PiggyBankServiceApi instance answers both IPiggyBankApi and
            // IPiggyBankServiceApi.
            builder.RegisterType<PiggyBankService>().As<IPiggyBankService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PiggyBankSettings>().As<IPiggyBankSettings>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PiggyBankViewFactory>().As<IPiggyBankViewFactory>();
            builder.RegisterType<PiggyBankPopupTextProvider>().As<IPiggyBankPopupTextProvider>();

            // AsSelf plus the interface lets callers resolve either the concrete command or its
            // contract. Each resolve gives a new instance either way.
            builder.RegisterType<BuyBreakPiggyBankCommand>().AsSelf().As<IBuyBreakPiggyBankCommand>();
            builder.RegisterType<ShowPiggyBankInfoPopupCommand>().AsSelf().As<IShowPiggyBankInfoPopupCommand>();
            builder.RegisterType<BreakPiggyFromRewardCommand>().AsSelf().As<IBreakPiggyFromRewardCommand>();
            builder.RegisterType<BreakPiggyFromRecoveryCommand>().AsSelf().As<IBreakPiggyBankFromRecoveryCommand>();
            // These are resolvable only by their own class, as PiggyBankViewFactory takes
            // CreatePiggyPromoViewCommand.
            builder.RegisterType<BreakPiggyFromBonusCommand>();
            builder.RegisterType<ReplayBreakPiggyBankCommand>();
            builder.RegisterType<ShowPiggyTutorialPopupCommand>();
            builder.RegisterType<GetPiggyBankAssetsCommand>();
            builder.RegisterType<CreatePiggyPromoViewCommand>();

            // ExternallyOwned means the lifetime scope does not dispose these on its end. Whoever
            // resolves them must dispose them.
            builder.RegisterType<PiggyBankIndicatorController>().ExternallyOwned();
            builder.RegisterType<BuyBreakPiggyBankController>().ExternallyOwned();
            builder.RegisterType<PiggyBankQuickBuyController>().ExternallyOwned();

            builder.RegisterType<BuyBreakPiggyBankPopup>().ExternallyOwned();
            builder.RegisterType<PiggyBankInfoPopup>().ExternallyOwned();
            builder.RegisterType<PiggyBankButtonView>().ExternallyOwned();
            builder.RegisterType<PiggyPinataButtonView>().ExternallyOwned();
            builder.RegisterType<PiggyPinataButtonViewPresenter>().ExternallyOwned();
            builder.RegisterType<PiggyPinataPopup>().ExternallyOwned();
            builder.RegisterType<PiggyPinataPopupPresenter>().ExternallyOwned();
            builder.RegisterType<PinataBreakPresenter>().ExternallyOwned();
            builder.RegisterType<PiggyPromoView>().ExternallyOwned();
            builder.RegisterType<PiggyPromoViewPresenter>().ExternallyOwned();
        }
    }
}
