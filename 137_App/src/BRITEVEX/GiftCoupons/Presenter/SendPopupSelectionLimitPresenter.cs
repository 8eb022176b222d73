/*
 * Enforces the selection limit after the fact. Each check or uncheck arrives through the view
 * model's FriendSelectionChanged, and a check that pushes the count past SelectionLimit is undone
 * and explained in a tooltip. SetViewModel moves the subscription to the new model, and disposing
 * the view drops it.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.Presenter
{
    /// <summary>
    /// Keeps the checked friends within the popup's selection limit: a friend checked past it is unchecked again and
    /// the limit tooltip tells how many may be chosen (the mystery gift's in its plural form).
    /// </summary>
    public class SendPopupSelectionLimitPresenter : PresenterBase<IGiftCouponSendingLimitView>, ISendPopupPresenter
    {
        private SendGiftViewModel _viewModel = SendGiftViewModel.Empty;

        public SendPopupSelectionLimitPresenter(PresenterParameters parameters) : base(parameters) { }

        public Task SetViewModel(SendGiftViewModel viewModel)
        {
            // Unsubscribing first stops a replaced model from still calling this presenter. The
            // initial Empty model gives the first call something to unsubscribe from.
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
            _viewModel = viewModel;
            _viewModel.FriendSelectionChanged += OnFriendSelectionChanged;
            return Task.CompletedTask;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
        }

        private void OnFriendSelectionChanged(SendGiftFriendViewModel friend)
        {
            // Unchecks are ignored. With a limit of 3, checking a fourth friend counts 4 > 3, so
            // it is unchecked again. That uncheck raises the event once more, but it returns here
            // as unchecked.
            if (!friend.IsChecked || _viewModel.Friends.Count(f => f.IsChecked) <= _viewModel.SelectionLimit)
                return;

            friend.IsChecked = false;
            View.ShowLimitTooltip(LimitText(_viewModel.SelectionLimit));
        }

        private string LimitText(int limit)
        {
            if (_viewModel.SendingCouponType == CouponType.Mystery)
            {
                var text = View.TextResolver
                    .InitFromArt(View.TooltipTextsNode, "tooltipTxt_you_can_send_more_mystery_gifts_today_{0}")
                    .Resolve(limit);
                return string.Format(text, limit);
            }

            return string.Format(View.ToolTipCanSendOnlyCoinAtOnceText, limit);
        }
    }
}
