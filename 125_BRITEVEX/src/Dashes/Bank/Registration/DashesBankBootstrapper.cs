/*
 * Registers the bank feature with Autofac for a named lifetime scope. The API, service, view
 * provider and model builder each get one shared instance within a lifetime scope tagged with the
 * given name. Every controller resolved there therefore sees the same IDashesBankService and its
 * BankModelUpdated event. Controllers, views, presenters and the collect command keep Autofac's
 * default of a new instance per resolve, and they are externally owned, so the container does not
 * dispose them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions.Bootstrap;
using BRITEVEX.Dashes.Bank.Api;
using BRITEVEX.Dashes.Bank.Builder;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Bank.View.Collect;
using BRITEVEX.Dashes.Bank.View.HeaderBalance;
using BRITEVEX.Dashes.Bank.View.InfoPopup;
using BRITEVEX.Dashes.Bank.View.Scroll;
using BRITEVEX.Dashes.Common.View;

namespace BRITEVEX.Dashes.Bank.Registration
{
    public class DashesBankBootstrapper
    {
        
        /// <summary>
        /// In Autofac, resolving these services outside a lifetime scope tagged with scope fails.
        /// </summary>
        public static void Register(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<DashesBankApi>().As<IDashesBankApi>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesBankService>().As<IDashesBankService>().InstancePerMatchingLifetimeScope(scope);
            // Registered as itself and as its interface, so DashesBankInScrollController, which
            // takes the concrete type, shares one instance with users of IDashesBankViewProvider
            // in the scope.
            builder.RegisterType<DashesBankViewProvider>().AsSelf().As<IDashesBankViewProvider>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesBankModelBuilder>().AsSelf().As<IDashesBankModelBuilder>()
                .InstancePerMatchingLifetimeScope(scope);
            
            builder.RegisterType<DashesBankMainController>().ExternallyOwned();
            builder.RegisterType<DashesBankInScrollController>().ExternallyOwned();
            builder.RegisterType<DashesBarInfoPopupController>().ExternallyOwned();
            builder.RegisterType<DashesBankLifeCycleController>().ExternallyOwned();
            builder.RegisterType<DashesBankCollectController>().ExternallyOwned();
            builder.RegisterType<DashesBankHeaderBalanceController>().ExternallyOwned();
            
            builder.RegisterType<DashesBankScrollItemView>().ExternallyOwned();
            builder.RegisterType<DashesBankInfoPopup>().ExternallyOwned();
            builder.RegisterType<DashesBankCollectPopup>().ExternallyOwned();
            builder.RegisterType<DashBankHeaderBalanceView>().ExternallyOwned();
            
            builder.RegisterType<DashesBankScrollItemPresenter>().ExternallyOwned();
            builder.RegisterType<DashesBankInfoPopupPresenter>().ExternallyOwned();
            builder.RegisterType<DashesBankCollectPopupPresenter>().ExternallyOwned();
            builder.RegisterType<DashBankHeaderBalancePresenter>().ExternallyOwned();
            
            builder.RegisterType<Command.DashesBankCollectCommand>().ExternallyOwned();
        }
    }
}
