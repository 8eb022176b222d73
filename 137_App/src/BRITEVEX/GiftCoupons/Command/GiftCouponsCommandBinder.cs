/*
 * Maps each event name on the gift coupons topic to the command type that handles it. The base
 * binder is given the subscriber and the topic, and each Bind chain ends with Build.
 */
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.GiftCoupons.Command
{
    /// <summary>
    /// The gift coupons' commands on their topic ("BRITEVEX.GiftCoupons", which some callers name "SM.GiftCoupons"),
    /// under the event names their callers send.
    /// </summary>
    public class GiftCouponsCommandBinder : GenericCommandBinder
    {
        public const string Topic = "BRITEVEX.GiftCoupons";

        /// <summary>
        /// All bindings are made in the constructor, so they exist as soon as the container creates
        /// the binder, which the module registers as a single instance.
        /// </summary>
        public GiftCouponsCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, Topic)
        {
            // These names are the strings callers publish, so renaming one here without its
            // callers leaves their event without this command.
            Bind("CollectUserGift").To<GiftCouponCollectCommand>().Build();
            Bind("CollectAllCoupons").To<CollectAllCouponsCommand>().Build();
            Bind("GetCollectingAvailability").To<GetCollectingAvailabilityCommand>().Build();
            Bind("GetSendingAvailability").To<GetSendingAvailabilityCommand>().Build();
            Bind("GetCouponReceiversInfo").To<GetCouponReceiversInfoCommand>().Build();
            Bind("SendGiftCoupons").To<SendCouponsCommand>().Build();
            Bind("InjectStatsResponse").To<InjectStatsResponseCommand>().Build();
            Bind("CreateGiftCoupon").To<CreateGiftCouponCommand>().Build();
            Bind("ShowSendGiftsPopup").To<SendGiftsPopupCommand>().Build();
        }
    }
}
