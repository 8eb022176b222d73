using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.Presenter
{
    /// <summary>
    /// The send gifts popup's button: enabled while a friend is checked. Cards are chosen after the friend, so their
    /// popup shows the select button; the other kinds show the send button.
    /// </summary>
    public class SendPopupSendButtonPresenter : PresenterBase<IGiftCouponsSendButtonView>, ISendPopupPresenter
    {
        private SendGiftViewModel _viewModel = SendGiftViewModel.Empty;

        public SendPopupSendButtonPresenter(PresenterParameters parameters) : base(parameters) { }

        public Task SetViewModel(SendGiftViewModel viewModel)
        {
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
            _viewModel = viewModel;
            _viewModel.FriendSelectionChanged += OnFriendSelectionChanged;
            UpdateButton();
            return Task.CompletedTask;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
        }

        private void OnFriendSelectionChanged(SendGiftFriendViewModel friend)
        {
            UpdateButton();
        }

        private void UpdateButton()
        {
            var anyChecked = _viewModel.Friends.Any(f => f.IsChecked);
            if (_viewModel.SendingCouponType == CouponType.CardsTradable)
                View.SetSelectButtonEnabled(anyChecked);
            else
                View.SetSendButtonEnabled(anyChecked);
        }
    }
}
