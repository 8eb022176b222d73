/*
 * Registers the promo module with Autofac: the interactor is resolved through
 * ITrophiesPromoInteractor, while the promo presenter and the timer presenter are registered by
 * their concrete types.
 */
using Autofac;
using BRITEVEX.Trophies.Promotions.Interactor;
using BRITEVEX.Trophies.Promotions.Presenter;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.Trophies.Promotions.Bootstrapper
{
    public static class PromotionsConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesPromoInteractor>()
                .As<ITrophiesPromoInteractor>();

            builder.RegisterType<TrophiesPromoPresenter>();
            builder.RegisterType<TimerPresenter>();
        }
    }
}
