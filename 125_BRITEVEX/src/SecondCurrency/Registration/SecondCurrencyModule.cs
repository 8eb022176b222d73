/*
 * Registers the second-currency feature with Autofac. Services and the feature starter get one
 * instance per Authenticated lifetime scope. The balance service resolves to the real or stub
 * implementation depending on the SlotoBucks feature. Controllers and the balance view are
 * externally owned, so the container does not dispose them. Commands get a new instance per
 * resolve, and GetCurrencyBalanceCommand is bound to the SecondCurrency event source.
 */
using Autofac;

using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Command;
using BRITEVEX.SecondCurrency.Contracts;
using BRITEVEX.SecondCurrency.Controller;
using BRITEVEX.SecondCurrency.Interface;
using BRITEVEX.SecondCurrency.Service;
using BRITEVEX.SecondCurrency.View;
using BRITEVEX.Segmentation.API;

using IModuleStartable = BRITEVEX.Orchestrator.Registration.IModuleStartable;

namespace BRITEVEX.SecondCurrency.Registration
{
    public class SecondCurrencyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SecondCurrencyFeatureStarter>().As<IModuleStartable>()
                .InstancePerMatchingLifetimeScope(Lifetime.Authenticated);
            // Both implementations sit behind ISecondCurrencyBalanceService, so consumers such as
            // the controllers do not branch on the SlotoBucks feature.
            builder.RegisterBasedOnFeature<ISecondCurrencyBalanceService
                    , SecondCurrencyBalanceService
                    , SecondCurrencyBalanceServiceStub>(GameFeature.SlotoBucks)
                .InstancePerMatchingLifetimeScope(Lifetime.Authenticated);
            builder.RegisterType<SecondCurrencySpendingService>().As<ISecondCurrencySpendingService>()
                .InstancePerMatchingLifetimeScope(Lifetime.Authenticated);
            builder.RegisterType<SecondCurrencyPaymentSystem>().As<ISecondCurrencyPaymentSystem>()
                .InstancePerMatchingLifetimeScope(Lifetime.Authenticated);
            builder.RegisterType<SecondCurrencyApi>().As<ISecondCurrencyApi>()
                .InstancePerMatchingLifetimeScope(Lifetime.Authenticated);
            builder.RegisterType<SecondCurrencySpendingCommand>();
            // Externally owned: these are disposed by their parent controllers and containers, not
            // by the Autofac scope.
            builder.RegisterType<SecondCurrencyViewController>().ExternallyOwned();
            builder.RegisterType<SecondCurrencyBalanceController>().ExternallyOwned();
            builder.RegisterType<SecondCurrencyRootController>().ExternallyOwned();
            builder.RegisterType<SecondCurrencyBalanceView>().ExternallyOwned();
            builder.RegisterType<AddSecondCurrencyButtonCommand>().As<IAddSecondCurrencyButtonCommand>();
            builder.RegisterType<SecondCurrencyFlyAnimationCommand>().As<ISecondCurrencyFlyAnimationCommand>();
            // Registered as its concrete type because SecondCurrencyViewController fetches it by
            // class from the command factory.
            builder.RegisterType<UpdateCurrencyViewByIdCommand>();
            // Makes GetCurrencyBalanceCommand answer "GetCurrencyBalance" requests on the
            // SecondCurrency source with a CurrencyBalanceDto.
            builder.RegisterCommand<GetCurrencyBalanceArgsDto, CurrencyBalanceDto, GetCurrencyBalanceCommand>(GameEventSource.SecondCurrency,
                "GetCurrencyBalance");
        }
    }
}
