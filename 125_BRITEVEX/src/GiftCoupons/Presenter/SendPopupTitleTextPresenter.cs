/*
 * Chooses the send popup's title from the view model, and for cards and mystery gifts also a line
 * showing the send limit.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.Presenter
{
	public class SendPopupTitleTextPresenter : PresenterBase<IGiftCouponsSendTitleView>, ISendPopupPresenter
	{
		public SendPopupTitleTextPresenter(PresenterParameters parameters) : base(parameters) { }

		public Task SetViewModel(SendGiftViewModel viewModel)
		{
			// Gift-back is checked first, so it gets the gift-back title whatever the coupon type
			// and shows no limit text.
			if (viewModel.IsGiftBack)
			{
				View.SetTitle(View.TitleGiftBackText);
			}
			else if (viewModel.SendingCouponType == CouponType.Money)
			{
				View.SetTitle(View.TitleSendCoinsText);
			}
			else if (viewModel.SendingCouponType == CouponType.CardsTradable)
			{
				View.SetTitle(View.TitleSendSlotoCardsText);
				View.ShowLimitText(string.Format(View.LimitSendCardsText, viewModel.SelectionLimit));
			}
			else if (viewModel.SendingCouponType == CouponType.Mystery)
			{
				View.SetTitle(View.TitleSendMysteryText);

				// The mystery limit text is resolved from the art node by key with SelectionLimit,
				// then formatted with SelectionLimit again.
				var limitText = View.TextResolver
					.InitFromArt(View.LimitTitleNode, "limitTxt_you_can_send_0_more_mystery_gifts_today_{0}")
					.Resolve(viewModel.SelectionLimit);

				View.ShowLimitText(string.Format(limitText, viewModel.SelectionLimit));
			}

			// A type that matches none of the branches leaves the title and limit text untouched.
			return Task.CompletedTask;
		}
	}
}
