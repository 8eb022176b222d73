/*
 * Registers the payment screen's types in Autofac, split between a module-level set and a
 * per-builder set of presenters, interactors, storage and providers. Apart from the storage and
 * the views, each type gets Autofac's default lifetime of a new instance per resolution.
 */
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Payments.Commands;
using BRITEVEX.XHunt.Payments.Interactor;
using BRITEVEX.XHunt.Payments.Presenter;
using BRITEVEX.XHunt.Payments.Service;
using BRITEVEX.XHunt.Payments.Storage;
using BRITEVEX.XHunt.Payments.View;
using BRITEVEX.XHunt.Payments.View.Scroll;

namespace BRITEVEX.XHunt.Payments.Bootstrapper
{
    public class XHuntPaymentConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // ExternallyOwned tells Autofac not to dispose these views, so whoever holds them
            // must.
            builder.RegisterType<XHuntPaymentView>().ExternallyOwned();
            builder.RegisterType<XHuntPaymentRewardItemView>().ExternallyOwned();
            builder.RegisterType<XHuntPaymentsService>().As<IXHuntPaymentsService>();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // The view is created through ViewUtilities with no parent node and is shared within
            // the scope tied to XHuntPaymentPopupPresenter.
            builder.Register(c => ViewUtilities.CreateView<XHuntPaymentView>(c, (ContainerNode)null, null))
                .As<IXHuntPaymentView>()
                .InScopeOf(typeof(XHuntPaymentPopupPresenter));
            
            builder.RegisterType<XHuntPaymentLoadingPresenter>();
            builder.RegisterType<XHuntPaymentPopupPresenter>();
            builder.RegisterType<XHuntPaymentPresenter>();
            // One shared storage instance serves both interfaces, so rewards written through
            // IXHuntPaymentStorageMutator are what readers of IXHuntPaymentStorage see.
            builder.RegisterType<XHuntPaymentStorage>().As<IXHuntPaymentStorage>().As<IXHuntPaymentStorageMutator>().SingleInstance();
            builder.RegisterType<XHuntPaymentInteractor>().As<IXHuntPaymentInteractor>();
            builder.RegisterType<XHuntPaymentsLoadingInteractor>().As<IXHuntPaymentsLoadingInteractor>();
            builder.RegisterType<XHuntPaymentRewardsScrollBuilder>().As<IXHuntPaymentRewardsScrollBuilder>();

            builder.RegisterType<XHuntSkuTextProvider>().As<IXHuntSkuTextProvider>();
            // The command class is exposed only as IXHuntLoadPaidRewardsCommand, so callers must
            // resolve it under that interface.
            builder.RegisterType<XHuntLoadPaymentRewardsCommand>().As<IXHuntLoadPaidRewardsCommand>();
            builder.RegisterType<XHuntPaymentRewardsInteractor>().As<IXHuntPaymentRewardsInteractor>();
            builder.RegisterType<XHuntConfigProvider>().As<IXHuntConfigProvider>();
            builder.RegisterType<XHuntPaymentRewardsPresenter>();
        }
    }
}
