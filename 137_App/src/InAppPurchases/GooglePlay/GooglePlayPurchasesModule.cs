using Autofac;
using BRITEVEX.AutofacExtensions;

namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// 006/010's Google Play store as its callers take it: one billing service (one connection to Play) for the
    /// app over the launcher activity, the purchase service for any extra type, the product catalog, the kind of
    /// each product from Play's catalog, and the program's observer of the purchase flow.
    /// </summary>
    public class GooglePlayPurchasesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GooglePlayPurchaseObserver>().AsSelf().As<IGooglePlayPurchaseObserver>().SingleInstance();
            builder.RegisterType<GooglePlayBillingService>().SingleInstance();
            builder.RegisterType<GooglePlaySkuTypeProvider>().As<ISkuTypeProvider>().SingleInstance();
            builder.RegisterType<GooglePlayProductProvider>().As<IProductProvider>().SingleInstance();
            builder.RegisterGeneric(typeof(GooglePlayPurchaseService<>)).AsSelf().As(typeof(IPurchaseService<,>)).SingleInstance();
        }
    }
}
