/*
 * Registers the gift coupons' services, commands, popup controllers and presenters with Autofac.
 * Services holding the player's coupon state are scoped to the lifetime scope tagged
 * "Authenticated", so one instance is shared within that scope and a new scope brings new ones.
 * Commands are registered as themselves, so they resolve by their own type, the type each binder
 * To<T> names. The binder is one instance exposed as IEventBusCommandsBinder.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.Command;
using BRITEVEX.GiftCoupons.CommandInternal;
using BRITEVEX.GiftCoupons.Controller;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Presenter;
using BRITEVEX.GiftCoupons.Presenter.SelectCard;
using BRITEVEX.GiftCoupons.Service;
using EventBus.Extensions.Commands;

namespace BRITEVEX.GiftCoupons.Registration
{
    /// <summary>
    /// The gift coupons (125/GiftCoupons): the coupon server's calls, the coupon service and today's statistics for the
    /// signed-in session, the social request that tells friends of a gift, the send gifts popup (its controllers for coins, cards and mystery
    /// gifts, and its presenters), and the commands on the bus.
    /// </summary>
    public class GiftCouponsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // These four share one instance per "Authenticated" scope; in Autofac, resolving them
            // outside such a scope fails.
            builder.RegisterType<GiftCouponApi>().As<IGiftCouponApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<GiftCouponService>().As<IGiftCouponService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<AllCouponsStatsModelStorage>().As<IAllCouponsStatsModelStorage>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BRITEVEX.Shared.Gifts.UserCouponStatsService>().As<BRITEVEX.Shared.Gifts.IUserCouponStatsService>().InstancePerMatchingLifetimeScope("Authenticated");
            // Registered with no lifetime, these get Autofac's default: a new instance on each
            // resolve.
            builder.RegisterType<CouponStatsModelBuilder>().As<ICouponStatsModelBuilder>();
            builder.RegisterType<GiftCouponSocialTextComposer>().As<IGiftCouponSocialTextComposer>();
            builder.RegisterType<SendSocialRequestCommand>().As<ISendSocialRequestCommand>();

            builder.RegisterType<GiftCouponCollectCommand>().AsSelf();
            builder.RegisterType<CollectAllCouponsCommand>().AsSelf();
            builder.RegisterType<GetCollectingAvailabilityCommand>().AsSelf();
            builder.RegisterType<GetSendingAvailabilityCommand>().AsSelf();
            builder.RegisterType<GetCouponReceiversInfoCommand>().AsSelf();
            builder.RegisterType<SendCouponsCommand>().AsSelf();
            builder.RegisterType<InjectStatsResponseCommand>().AsSelf();
            builder.RegisterType<CreateGiftCouponCommand>().AsSelf();
            builder.RegisterType<SendGiftsPopupCommand>().AsSelf();

            // ExternallyOwned means the container does not dispose these controllers, so whoever
            // resolves one must dispose it.
            builder.RegisterType<GiftCouponSendCoinsController>().ExternallyOwned();
            builder.RegisterType<GiftCouponSendCardsController>().ExternallyOwned();
            builder.RegisterType<GiftCouponSendMysteryController>().ExternallyOwned();
            // Presenters registered without As are resolved by their concrete type, anew each
            // time.
            builder.RegisterType<SendPopupTitleTextPresenter>();
            builder.RegisterType<SendPopupScrollPresenter>();
            builder.RegisterType<SendPopupSendButtonPresenter>();
            builder.RegisterType<SendPopupSelectionLimitPresenter>();
            builder.RegisterType<SendPopupSelectAllPresenter>();
            builder.RegisterType<SendPopupToggleModePresenter>();
            builder.RegisterType<SelectCardPopupPresenter>();
            // One binder for the container's lifetime, so its bindings are made once.
            builder.RegisterType<GiftCouponsCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
