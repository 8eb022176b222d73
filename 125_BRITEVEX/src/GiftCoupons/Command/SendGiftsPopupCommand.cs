/*
 * Opens the send-gift popup that matches the requested coupon type by creating a controller under
 * the caller's parent controller with the shared factories. Coins, Card and SocialMysteryGift each
 * get their own controller type, and any other type does nothing. Only the coins controller is
 * configured, with the friends it may send to and the gift-back text flag.
 */
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Controller;
using System.Threading.Tasks;

namespace BRITEVEX.GiftCoupons.Command
{
    public class SendGiftsPopupCommand : GiftCouponSafeEbCommand<SendGiftsCommandParams>
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public SendGiftsPopupCommand(
            ResponseWithTopic responseWithTopic,
            IOverlayFactory overlayFactory,
            IEventBusService busService,
            IControllerFactory controllerFactory) : base(responseWithTopic, busService)
        {
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
        }

        protected override async Task ProcessCommandInternal(SendGiftsCommandParams parameters)
        {
            if (parameters.Type == CouponType.Coins)
            {
                await parameters.ParentController.CreateAndAddController<GiftCouponSendCoinsController, Unit>(_controllerFactory, _overlayFactory, c =>
                {
                    c.WithLimitedFriendsToSend(parameters.LimitedFriendsIds);
                    c.WithGiftBackText(parameters.IsGiftBack);
                });
            }
            else if (parameters.Type == CouponType.Card)
            {
                // A view context given in the parameters takes precedence; otherwise the parent
                // controller's context is used.
                var context = parameters.ViewContext ?? parameters.ParentController.ViewContext;

                await parameters.ParentController.CreateAndAddController<GiftCouponSendCardsController, Unit>(
                    _controllerFactory, _overlayFactory, null, null, context);
            }
            else if (parameters.Type == CouponType.SocialMysteryGift)
            {
                // The mystery gift popup is created with no configuration and the default view
                // context.
                await parameters.ParentController.CreateAndAddController<GiftCouponSendMysteryController, Unit>(
                    _controllerFactory, _overlayFactory);
            }
        }
    }
}
